/*
 * Drives the main form end to end against a registry given as .reg-style text. Each test builds a
 * Phone from that text, starts and handles the form inside phone.Run, then checks the texts
 * gathered in phone.Boxes and the sections read back with phone.Section. Wizard gives the base
 * registry that every test extends or trims. After an Apply click the tests wait with phone.Pump
 * until the form is disposed, and only then read the registry.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RegistryWizard.Tests
{
	/// <summary>
	/// Each job of the program, from its start, on a phone registry of the test's own.
	/// </summary>
	public class JobTests
	{
		/// <summary>
		/// CLSIDs of the two input methods in Wizard; ComboBox8 is expected to list them in this
		/// order, under the names given as their default values.
		/// </summary>
		internal const string Keyboard = "{42429667-ae04-11d0-a4f8-00aa00a749b9}";
		internal const string Letters = "{42429690-ae04-11d0-a4f8-00aa00a749b9}";
		/// <summary>
		/// Its subkeys become the entries of ComboBox10 and ComboBox11; the no-connections test
		/// cuts the registry text at its first section.
		/// </summary>
		internal const string ConnectionsKey = @"HKEY_LOCAL_MACHINE\Comm\ConnMgr\Providers\{7C4B7A38-5FF7-4bc1-80F6-5DA7870BB1AA}\Connections";

		/// <summary>
		/// A Wizard with AKU 2.3, two input methods (Letters the default) and two enabled connections,
		/// the first of them not always on.
		/// </summary>
		internal static string Wizard(string aku = ".2.3.1", string model = "WIZA200") =>
			"[HKEY_CURRENT_USER\\System]\r\n\"ModelID\"=\"" + model + "\"\r\n" +
			"[HKEY_LOCAL_MACHINE\\System\\Versions]\r\n\"Aku\"=\"" + aku + "\"\r\n" +
			"[HKEY_CLASSES_ROOT\\CLSID\\" + Keyboard + "]\r\n@=\"Keyboard\"\r\n" +
			"[HKEY_CLASSES_ROOT\\CLSID\\" + Keyboard + "\\IsSIPInputMethod]\r\n" +
			"[HKEY_CLASSES_ROOT\\CLSID\\" + Letters + "]\r\n@=\"Letter Recognizer\"\r\n" +
			"[HKEY_CLASSES_ROOT\\CLSID\\" + Letters + "\\IsSIPInputMethod]\r\n" +
			"[HKEY_CURRENT_USER\\ControlPanel\\Sip]\r\n\"DefaultIM\"=\"" + Letters + "\"\r\n" +
			"[" + ConnectionsKey + "\\Internet]\r\n\"Enabled\"=dword:00000001\r\n\"AlwaysOn\"=dword:00000000\r\n" +
			"[" + ConnectionsKey + "\\MMS]\r\n\"Enabled\"=dword:00000001\r\n\"AlwaysOn\"=dword:00000001\r\n";

		/// <summary>
		/// Extra sections on top of Wizard set the glyph cache limit, the keyboard locale and
		/// indicator, and a nonzero AniType; the form must show each of them after Start.
		/// </summary>
		[Fact]
		public void StartShowsTheCurrentSettings()
		{
			Phone phone = new Phone(Wizard() +
				"[HKEY_LOCAL_MACHINE\\SYSTEM\\GDI\\GLYPHCACHE]\r\n\"limit\"=\"16384\"\r\n" +
				"[HKEY_CURRENT_USER\\ControlPanel\\Keybd]\r\n\"Locale\"=\"0407\"\r\n\"EnableIndicator\"=dword:00000001\r\n" +
				"[HKEY_LOCAL_MACHINE\\SYSTEM\\GWE\\Menu]\r\n\"AniType\"=dword:00000006\r\n");
			phone.Run(() =>
			{
				main form = phone.Start();
				Assert.Equal(new[] { "Keyboard", "Letter Recognizer" }, form.ComboBox8.Items.Cast<SIPDesc>().Select(s => s.getName));
				// ComboBox8 shows names, but its SelectedValue is the CLSID, so the default input
				// method is matched by CLSID.
				Assert.Equal(Letters, form.ComboBox8.SelectedValue);
				Assert.Equal(new[] { "Internet", "MMS" }, form.ComboBox10.Items.Cast<SIPDesc>().Select(s => s.getName));
				Assert.Equal(new[] { "Internet", "MMS" }, form.ComboBox11.Items.Cast<SIPDesc>().Select(s => s.getName));
				// Internet, the first connection, has AlwaysOn 0 and Enabled 1, which these two
				// boxes mirror.
				Assert.False(form.CheckBox30.Checked);
				Assert.True(form.CheckBox31.Checked);
				Assert.True(form.CheckBox2.Checked);
				Assert.Equal("16384", form.ComboBox1.SelectedItem);
				// Locale 0407 maps to index 3 of ComboBox5, the German entry, and ticks
				// CheckBox16.
				Assert.Equal(3, form.ComboBox5.SelectedIndex);
				Assert.True(form.CheckBox16.Checked);
				Assert.True(form.CheckBox7.Checked);
				// AniType 6 is nonzero, so menu animations count as on and the box stays clear.
				Assert.False(form.CheckBox1.Checked);
				// AKU 2.3.1 keeps the task button size row enabled; SettingsTests also covers AKU
				// 2.0.
				Assert.True(form.CheckBox13.Enabled);
				form.Close();
			});
			// Boxes keeps the order shown: the registry warning first, then the AKU notice, which
			// shows the Aku value without its leading dot.
			Assert.Equal(new[] {
				"This program makes changes to the registry. As a result your device might become unusable and requires a hard-reset! Continue?",
				"This device has AKU 2.3.1 installed. Some options will be disabled." }, phone.Boxes);
		}

		[Fact]
		public void ApplyWritesTheControlsAndResetsThePhone()
		{
			Phone phone = new Phone(Wizard());
			StringWriter output = new StringWriter();
			// Console output is redirected so the reset text can be checked, and the finally
			// restores it even if an assertion inside Run fails.
			TextWriter console = Console.Out;
			Console.SetOut(output);
			try
			{
				phone.Run(() =>
				{
					main form = phone.Start();
					form.CheckBox1.Checked = true;
					form.CheckBox11.Checked = true;
					// Item "10" is written as dword 0000000a, as checked below.
					form.ComboBox2.SelectedItem = "10";
					form.CheckBox16.Checked = true;
					// Index 11 is the Norwegian entry, which is expected to be written as Locale
					// 0414.
					form.ComboBox5.SelectedIndex = 11;
					form.CheckBox22.Checked = true;
					// Index 0 is Keyboard, so DefaultIM changes from Letters to Keyboard and a box
					// names the new CLSID.
					form.ComboBox8.SelectedIndex = 0;
					form.CheckBox30.Checked = true;
					form.MenuItem2.PerformClick();
					phone.Pump(() => form.IsDisposed);
				});
			}
			finally
			{
				Console.SetOut(console);
			}
			Assert.Contains("OK to activate changes and soft reset the device?", phone.Boxes);
			Assert.Contains("Your default Input Method will be set to CLSID: " + Keyboard, phone.Boxes);
			Assert.Contains("soft-reset", output.ToString());
			Assert.Contains("\"AniType\"=dword:00000000", phone.Section(@"HKEY_LOCAL_MACHINE\SYSTEM\GWE\Menu"));
			Assert.Contains("\"cyHScr\"=dword:0000000a", phone.Section(@"HKEY_LOCAL_MACHINE\System\GWE"));
			Assert.Contains("\"Locale\"=\"0414\"", phone.Section(@"HKEY_CURRENT_USER\ControlPanel\Keybd"));
			Assert.Contains("\"DefaultIM\"=\"" + Keyboard + "\"", phone.Section(@"HKEY_CURRENT_USER\ControlPanel\Sip"));
			Assert.Contains("\"AlwaysOn\"=dword:00000001", phone.Section(ConnectionsKey + "\\Internet"));
		}

		/// <summary>
		/// A non-numeric port gives a parse error whose message is shown, yet the other entries are
		/// still written: limit ends at 8192, and the GPS applet stays hidden with CheckBox17
		/// clear.
		/// </summary>
		[Fact]
		public void ApplyReportsAnEntryThatIsNoNumberAndWritesTheRest()
		{
			Phone phone = new Phone(Wizard() + "[HKEY_LOCAL_MACHINE\\SYSTEM\\GDI\\GLYPHCACHE]\r\n\"limit\"=\"abc\"\r\n");
			phone.Run(() =>
			{
				main form = phone.Start();
				form.CheckBox14.Checked = true;
				form.TextBox1.Text = "abc";
				form.MenuItem2.PerformClick();
				phone.Pump(() => form.IsDisposed);
			});
			Assert.Contains("Input string was not in a correct format.", phone.Boxes);
			Assert.Contains("\"limit\"=\"8192\"", phone.Section(@"HKEY_LOCAL_MACHINE\SYSTEM\GDI\GLYPHCACHE"));
			Assert.Contains("\"Hide\"=dword:00000001", phone.Section(@"HKEY_LOCAL_MACHINE\ControlPanel\GPS Settings"));
		}

		/// <summary>
		/// Answer picks the reply to each box: Cancel keeps the form visible, OK hides it, and both
		/// clicks ask the same question.
		/// </summary>
		[Fact]
		public void QuitAsksFirst()
		{
			Phone phone = new Phone(Wizard());
			phone.Run(() =>
			{
				main form = phone.Start();
				phone.Answer = text => "Cancel";
				form.MenuItem3.PerformClick();
				Assert.True(form.Visible);
				phone.Answer = text => "OK";
				form.MenuItem3.PerformClick();
				Assert.False(form.Visible);
			});
			Assert.Equal(2, phone.Boxes.Count(text => text == "Do you really want to quit?"));
		}

		/// <summary>
		/// Clicking Info must put a text holding the program name and 1.0V into Boxes.
		/// </summary>
		[Fact]
		public void InfoShowsTheVersion()
		{
			Phone phone = new Phone(Wizard());
			phone.Run(() =>
			{
				main form = phone.Start();
				form.MenuItem4.PerformClick();
				form.Close();
			});
			Assert.Contains(phone.Boxes, text => text.Contains("Registry Wizard") && text.Contains("1.0V"));
		}

		/// <summary>
		/// Picking 32768 fires SelectedIndexChanged on ComboBox1, and its warning must be the last
		/// box shown.
		/// </summary>
		[Fact]
		public void ChoosingTheLargestGlyphCacheWarns()
		{
			Phone phone = new Phone(Wizard());
			phone.Run(() =>
			{
				main form = phone.Start();
				form.ComboBox1.SelectedItem = "32768";
				form.Close();
			});
			Assert.Equal("This setting might not work correctly on every device", phone.Boxes.Last());
		}

		[Fact]
		public void StartWarnsOfAnotherModelAndOfNoConnections()
		{
			string foreign = Wizard(model: "XYZ100");
			// The text is cut before the first connections section, so no connection exists, and
			// the model id is XYZ100.
			Phone phone = new Phone(foreign.Substring(0, foreign.IndexOf("[" + ConnectionsKey)));
			phone.Run(() =>
			{
				main form = phone.Start();
				Assert.Empty(form.ComboBox10.Items);
				form.Close();
			});
			// The model warning comes first and begins with a line ending in CRLF.
			Assert.StartsWith("Warning, your device seems not to be a HTC Wizard. It identifies as: XYZ100\r\n", phone.Boxes[0]);
			Assert.Contains("No connections defined!", phone.Boxes);
		}
	}
}
