namespace RegistryWizard
{
	/// <summary>
	/// A list entry bound to a combo box: the key (CLSID or connection) and the name shown.
	/// </summary>
	public class SIPDesc
	{
		private string clsid;
		private string name;

		public SIPDesc(string clsid, string name)
		{
			this.clsid = clsid;
			this.name = name;
		}

		public string getClsid
		{
			get { return clsid; }
		}

		public string getName
		{
			get { return name; }
		}
	}
}
