/*
 * Starts the program by running the main form until it closes.
 */
using System;
using System.Windows.Forms;

namespace RegistryWizard
{
	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			Application.Run(new main());
		}
	}
}
