/*
 * Checks that values survive a round trip: an Apply with no control touched must write back what
 * Start read. It also checks that the AKU version decides whether the task button size row is
 * enabled. Both tests reuse JobTests.Wizard and its connections key.
 */
using Xunit;

namespace RegistryWizard.Tests
{
	/// <summary>
	/// Start and Apply on a plain phone registry leave the phone's settings as they were.
	/// </summary>
	public class SettingsTests
	{
		/// <summary>
		/// Both locales must come back unchanged; three boxes means only the two start messages and
		/// the reset question appeared, with the reset question last.
		/// </summary>
		[Theory]
		[InlineData("0414")]
		[InlineData("081d")]
		public void ApplyWithoutAChangeKeepsTheSettings(string locale)
		{
			Phone phone = new Phone(JobTests.Wizard() +
				"[HKEY_LOCAL_MACHINE\\System\\GWE]\r\n\"cyHScr\"=dword:00000008\r\n" +
				"[HKEY_CURRENT_USER\\ControlPanel\\Keybd]\r\n\"Locale\"=\"" + locale + "\"\r\n");
			phone.Run(() =>
			{
				main form = phone.Start();
				form.MenuItem2.PerformClick();
				phone.Pump(() => form.IsDisposed);
			});
			Assert.Equal(3, phone.Boxes.Count);
			Assert.Equal("OK to activate changes and soft reset the device?", phone.Boxes[2]);
			Assert.Contains("\"cyHScr\"=dword:00000008", phone.Section(@"HKEY_LOCAL_MACHINE\System\GWE"));
			Assert.Contains("\"Locale\"=\"" + locale + "\"", phone.Section(@"HKEY_CURRENT_USER\ControlPanel\Keybd"));
			Assert.Contains("\"Enabled\"=dword:00000001", phone.Section(JobTests.ConnectionsKey + "\\Internet"));
			Assert.Contains("\"Hide\"=dword:00000001", phone.Section(@"HKEY_LOCAL_MACHINE\ControlPanel\GPS Settings"));
		}

		[Theory]
		[InlineData(".2.3.1", true)]
		[InlineData(".2.0.0", false)]
		public void TaskButtonSizeIsOffOnAku20(string aku, bool enabled)
		{
			// AKU .2.0.0 disables both the check box and ComboBox4, while .2.3.1 leaves them
			// enabled.
			Phone phone = new Phone(JobTests.Wizard(aku));
			phone.Run(() =>
			{
				main form = phone.Start();
				Assert.Equal(enabled, form.CheckBox13.Enabled);
				Assert.Equal(enabled, form.ComboBox4.Enabled);
				form.Close();
			});
		}
	}
}
