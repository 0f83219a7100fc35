/*
 * Builds the info dialog in code: a bold name label, a version label reading Module1.versie, and
 * an OK button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RegistryWizard
{
	/// <summary>
	/// Shows the program's name and version.
	/// </summary>
	public class info : Form
	{
		public info()
		{
			Label name = new Label();
			Label version = new Label();
			Button ok = new Button();
			name.Text = "Registry Wizard";
			name.Font = new Font(name.Font, FontStyle.Bold);
			name.SetBounds(10, 10, 220, 20);
			version.Text = "Version " + Module1.versie;
			version.SetBounds(10, 35, 220, 20);
			ok.Text = "OK";
			// DialogResult lets OK close the dialog when it is shown modally, and AcceptButton
			// below makes Enter press OK as well.
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(80, 65, 80, 25);
			Text = "Info";
			ClientSize = new Size(240, 100);
			Controls.AddRange(new Control[] { name, version, ok });
			AcceptButton = ok;
		}
	}
}
