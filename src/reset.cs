using System;
using System.Drawing;
using System.Windows.Forms;

namespace RegistryWizard
{
	/// <summary>
	/// Tells the user that the device is soft-reset now, then resets it.
	/// </summary>
	public class reset : Form
	{
		private Timer resetTimer = new Timer();

		public reset()
		{
			Label message = new Label();
			message.Text = "The changes are made. Your device is soft-reset now...";
			message.SetBounds(10, 10, 220, 40);
			Text = "Soft Resetting";
			ClientSize = new Size(240, 60);
			Controls.Add(message);
			resetTimer.Interval = 1000;
			resetTimer.Tick += new EventHandler(resetTimer_Tick);
			resetTimer.Start();
		}

		/// <summary>
		/// The first tick closes the screen, the next resets the device. Reset after the screen's own
		/// loop has ended, Application.Exit also ends the program's loop under Mono.
		/// </summary>
		private void resetTimer_Tick(object sender, EventArgs e)
		{
			if (Visible)
			{
				Close();
				return;
			}
			resetTimer.Stop();
			Device.SoftReset();
		}
	}
}
