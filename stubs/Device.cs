// Stand-in for the phone's soft reset, a device call that can't be had here. It says on standard
// output that the phone is soft-reset, then ends the program as the reset would.
using System;
using System.Windows.Forms;

namespace RegistryWizard
{
	public static class Device
	{
		public static void SoftReset()
		{
			Console.WriteLine("The phone is soft-reset now.");
			Application.Exit();
		}
	}
}
