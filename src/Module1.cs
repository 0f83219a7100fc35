namespace RegistryWizard
{
	/// <summary>
	/// Values shared by the forms: the program's version and the device's AKU.
	/// </summary>
	public static class Module1
	{
		public static string versie;
		public static string AKU;
		public static double AKUversion;
	}
}
