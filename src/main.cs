/*
 * Reads a set of device registry values when the form loads and shows each one as the state of
 * checkboxes, combo boxes and a text box. main_Load checks the device model, asks the user to
 * confirm (Cancel ends the process), records the AKU level in the shared Module1.AKU and
 * Module1.AKUversion fields, then runs the getCB readers through GetCurrentSettings. Each reader
 * opens one key with CreateSubKey (which creates the key if it is absent), reads a value, maps it
 * to control state and shows any exception in a message box instead of letting it propagate.
 * GetAKU must run before GetCurrentSettings, because getCB13 branches on Module1.AKU. The readers
 * return an object that the caller here ignores.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using OpenNETCF.Win32;

namespace RegistryWizard
{
	public partial class main : Form
	{
		/// <summary>
		/// Startup runs in a fixed order: model check, then the confirmation prompt, then AKU
		/// detection, then connection lookups, then reading current settings, and finally enabling
		/// or disabling the controls that depend on the AKU level.
		/// </summary>
		private void main_Load(Object sender, System.EventArgs e)
		{
			Module1.versie = "1.0V";
			GetSIPmethods();
			// getModelID stores its result in the oeminfo field rather than returning it, so the
			// field is read on the next line only after this call has filled it.
			getModelID("System", "ModelID"); //haalt oeminfo op
			string devino = oeminfo;
			// Any identifier other than the three listed only produces a warning, and loading
			// continues afterwards.
			if (!((devino == "WIZA200" || devino == "WIZARD" || devino == "WIZA100"))) {
				Interaction.MsgBox("Warning, your device seems not to be a HTC Wizard. It identifies as: " + devino + "\r\nCompatability can not be guaranteed!", MsgBoxStyle.Critical, "Warning!");
			}
			MsgBoxResult answer = Interaction.MsgBox("This program makes changes to the registry. As a result your device might become unusable and requires a hard-reset! Continue?", MsgBoxStyle.Critical | MsgBoxStyle.OkCancel, "Warning!");
			// Cancel ends the whole process at once, so no settings are read and the form never
			// appears.
			if ((answer == MsgBoxResult.Cancel))
				Environment.Exit(0);
			// Module1.AKU must be set before GetCurrentSettings runs, because getCB13 takes a
			// different path on AKU2 devices.
			GetAKU();
			GetConnections();
			GetConnections2();
			GetCurrentSettings(); //haal huidige instelling op met een reeks getCB routines
			// The AKU string sets a first guess at which controls are usable, and the AKUversion
			// checks below can override it.
			if (Module1.AKU == "AKU2") {
				CheckBox13.Enabled = false;
				ComboBox4.Enabled = false;
				CheckBox28.Enabled = true;
			} else {
				CheckBox13.Enabled = true;
				ComboBox4.Enabled = true;
				CheckBox28.Enabled = false;
			}
			// The numeric version takes precedence over the string. For example, ".2.3.1" makes
			// AKU "AKU2", which first disables CheckBox13 and ComboBox4, but AKUversion 2.3 then
			// enables them again. ".2.0" gives 2 and leaves them disabled, and ".1.0" gives 1 and
			// enables them.
			if ((Module1.AKUversion == 2.3)) {
				CheckBox13.Enabled = true;
				ComboBox4.Enabled = true;
			}
			else if ((Module1.AKUversion == 2)) {
				CheckBox13.Enabled = false;
				ComboBox4.Enabled = false;
			}
			else if ((Module1.AKUversion < 2)) {
				CheckBox13.Enabled = true;
				ComboBox4.Enabled = true;
			}
		}
		/// <summary>
		/// Reads the Aku string under System\Versions in the local-machine hive and sets the shared
		/// Module1.AKU label and Module1.AKUversion number from it. Any failure only produces a
		/// warning, and the Module1 fields keep whatever values they had before.
		/// </summary>
		public void GetAKU()
		{
			string 	subkey;
			String name="Aku";
			subkey = "System\\Versions";
			
			try {
				RegistryKey rkTest = Registry.LocalMachine.CreateSubKey(subkey);
				if(rkTest == null)
				{
					CheckBox1.Checked = false;
				}
				else
				{
					object o = rkTest.GetValue(name);
					// The text shown to the user is characters 2 to 6 of the value (Mid is
					// 1-based). For example, ".2.3.1" gives "2.3.1".
					object build = Strings.Mid(Conversions.ToString(o), 2, 5);
					// Characters 2-4 are read as a number with "." as its decimal point, whatever the
					// culture, so ".2.3.1" gives 2.3. An empty or non-numeric value throws, which the
					// catch reports as an undetermined version.
					Module1.AKUversion =Double.Parse(Strings.Mid(Conversions.ToString(o),2,3), System.Globalization.CultureInfo.InvariantCulture);
					// Only the single character after the first one decides the AKU label.
					o = Strings.Mid(Conversions.ToString(o), 2, 1);
					// The late-bound comparison turns the string into a number, so "2" or anything
					// higher becomes AKU2, and "1" becomes AKU1. A non-digit character throws and
					// ends up in the catch.
					if (Operators.CompareObject(o, 2, false) >= 0)
					{
						Interaction.MsgBox(Operators.ConcatenateObject(Operators.ConcatenateObject("This device has AKU ", build), " installed. Some options will be disabled."), MsgBoxStyle.Information, "Information");
						Module1.AKU="AKU2";
					}
					else
					{
						Interaction.MsgBox("This device has not AKU2.x installed.", MsgBoxStyle.Information, "Information");
						Module1.AKU="AKU1";
					}
				}
				rkTest.Close();
			}
			catch(Exception exx)
			{
				Interaction.MsgBox("AKU version cannot be determined.", MsgBoxStyle.OkOnly, "Warning");
			}
		}
		
		/// <summary>
		/// Each call reads one registry value and sets the matching controls. The hive (local
		/// machine or current user) is chosen inside each reader, not here.
		/// </summary>
		public void GetCurrentSettings()
		{
			
			getCB1("SYSTEM\\GWE\\menu", "Anitype");
			
			//glyphsize
			getCB2("SYSTEM\\GDI\\GLYPHCACHE", "limit");
			
			//wifi G
			getCB3("COMM\\TNETWLN1\\PARMS", "dot11SupportedRateMaskG");
			
			//clearfont
			getCB4("System\\GDI\\ClearTypeSettings", "OffOnRotation");
			
			//benchmarkcache
			getCB5("System\\StorageManager\\FATFS", "EnableCache");
			
			//hotmail
			getCB6("Software\\Microsoft\\Pocket MSN", "AutoDomain");
			
			//Capslock
			getCB7("ControlPanel\\Keybd", "EnableIndicator");
			
			//Simdummy
			getCB8("ControlPanel\\Phone", "ShowSIM");
			
			//gprsedge
			getCB9("Drivers\\BuiltIn\\RIL", "EnableDifferGprsEdgeIcon");
			
			//smsnoconfirm
			getCB10("Software\\Microsoft\\Inbox\\Settings", "SMSNoSentMsg");
			
			//hscroelarge
			getCB11("System\\GWE", "cyHScr");
			
			//vscrolllarge
			getCB12("System\\GWE", "cxVScr");
			
			//aero65
			getCB13("Software\\Microsoft\\Shell", "TBOpt");
			
			//changerdp
			getCB14("Software\\Microsoft\\Terminal Server Client\\Default", "Server Port");
			
			//bluetooth
			getCB15("Software\\Microsoft\\Obex", "IsEnabled");
			
			//KeybLCD
			getCB16("ControlPanel\\Keybd", "Locale");
			
			//gps
			getCB17("ControlPanel\\GPS Settings", "Group");
			
			//clearanti
			getCB18("System\\GDI\\SYSFNT", "CS");
			
			//cachesize
			getCB19("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\shell Folders", "Cache");
			
			//audio
			getCB20("Software\\Microsoft\\Internet Explorer\\Main", "Play_Background_Sounds");
			
			//webre
			getCB21("Software\\HTC\\PIEPlug", "WebStub");
			
			//defaultime
			getCB22("ControlPanel\\Sip", "DefaultIM");
			
			//camera
			getCB23("Security\\Policies\\Policies", "0000101a");
			
			//4waytosoftkeys
			getCB24("SOFTWARE\\Microsoft\\Internet Explorer\\Navigation", "4-Way Nav");
			
			//hardkeyd
			getCB25("ControlPanel\\Phone", "Flags2");
			
			//timezone
			getCB26("Software\\OEM\\Phonesetting", "ShowTimeZonesPage");
			
			//engmod
			getCB27("SOFTWARE\\HTC\\EngineerMode", "BuildInEngineeringModeApp");
			
			//wlantoday
			getCB28("SOFTWARE\\Microsoft\\Today\\Items\\\"Wireless\"", "Enabled");
			
			//roaming
			getCB29("Drivers\\BuiltIn\\RIL", "DisableRoamingIndicator");
			
			// ******connectionsettings
			if ((Connections == true))
			{
				// The two connection readers run only when the Connections flag is true. Both
				// receive an empty value name.
				getCB30("Comm\\ConnMgr\\Providers\\{7C4B7A38-5FF7-4bc1-80F6-5DA7870BB1AA}\\Connections", "");
				getCB31("Comm\\ConnMgr\\Providers\\{7C4B7A38-5FF7-4bc1-80F6-5DA7870BB1AA}\\Connections", "");
			}
		}
		
		/// <summary>
		/// Fills the oeminfo field from a value in the current-user hive and always returns false.
		/// The value is passed to ToString, so a missing value does not throw at this point.
		/// </summary>
		public object getModelID(object mkey, object mitem)
		{
			try
			{
				RegistryKey rkTest = Registry.CurrentUser.CreateSubKey(Conversions.ToString(mkey));
				if(rkTest != null)
				{
					String var = Conversions.ToString(rkTest.GetValue(Conversions.ToString(mitem)));
					oeminfo = var;
				}
				rkTest.Close();
			}
			catch(Exception exx)
			{
				MessageBox.Show(exx.Message.ToString());
			}
			return false;
		}
		
		/// <summary>
		/// Unchecks CheckBox1 only when the value is exactly 6. A missing value converts to 0 under
		/// VB conversion rules, which leaves the box checked.
		/// </summary>
		public object getCB1(object mkey, object mitem)
		{
			object result = default(object);
			try
			{
				RegistryKey rkTest = Registry.LocalMachine.CreateSubKey(Conversions.ToString(mkey));
				if(rkTest == null)
				{
					CheckBox1.Checked = false;
				}
				else
				{
					// ToLong throws on text that is not numeric, and the catch then shows the
					// message while CheckBox1 keeps its state.
					long value = Conversions.ToLong(rkTest.GetValue(Conversions.ToString(mitem)));
					if((value == 6))
						CheckBox1.Checked = false;
					else
						CheckBox1.Checked = true;
				}
				rkTest.Close();
			}
			catch(Exception exx)
			{
				MessageBox.Show(exx.Message.ToString());
			}
			return result;
		}
		
		/// <summary>
		/// Maps the glyph cache limit to CheckBox2 and ComboBox1. 32768 and 16384 check the box,
		/// while 8192 and 4096 leave it unchecked. Any other value is shown as 4096, unchecked.
		/// </summary>
		public object getCB2(object mkey, object mitem)
		{
			object result = default(object);
			try
			{
				RegistryKey rkTest = Registry.LocalMachine.CreateSubKey(Conversions.ToString(mkey));
				if(rkTest == null)
				{
					CheckBox2.Checked = false;
				}
				else
				{
					var size = rkTest.GetValue(Conversions.ToString(mitem));
					if (Operators.ConditionalCompareObjectEqual(size, 32768, TextCompare: false))
					{
						CheckBox2.Checked = true;
						ComboBox1.SelectedItem = "32768";
					}
					else if (Operators.ConditionalCompareObjectEqual(size, 16384, TextCompare: false))
					{
						CheckBox2.Checked = true;
						ComboBox1.SelectedItem = "16384";
					}
					else if (Operators.ConditionalCompareObjectEqual(size, 8192, TextCompare: false))
					{
						CheckBox2.Checked = false;
						ComboBox1.SelectedItem = "8192";
					}
					else if (Operators.ConditionalCompareObjectEqual(size, 4096, TextCompare: false))
					{
						// The 4096 case closes the key itself and returns false instead of the
						// null result that every other path returns.
						CheckBox2.Checked = false;
						ComboBox1.SelectedItem = "4096";
						rkTest.Close();
						return false;
					}
					else
					{
						CheckBox2.Checked = false;
						ComboBox1.SelectedItem = "4096";
					}
				}
				rkTest.Close();
			}
			catch(Exception exx)
			{
				MessageBox.Show(exx.Message.ToString());
			}
			return result;
		}
		
		/// <summary>
		/// Checks CheckBox3 only when the value equals 8. The comparison is numeric, so a string
		/// "8" matches as well.
		/// </summary>
		public object getCB3(object mkey, object mitem)
		{
			object result = default(object);
			try
			{
				RegistryKey rkTest = Registry.LocalMachine.CreateSubKey(Conversions.ToString(mkey));
				if(rkTest == null)
				{
					CheckBox3.Checked = false;
				}
				else
				{
					var etat = rkTest.GetValue(Conversions.ToString(mitem));
					if (Operators.ConditionalCompareObjectEqual(etat, 8, TextCompare: false))
						CheckBox3.Checked = true;
					else
						CheckBox3.Checked = false;
				}
				rkTest.Close();
			}
			catch(Exception exx)
			{
				MessageBox.Show(exx.Message.ToString());
			}
			return result;
		}
		
		/// <summary>
		/// A missing value comes back as null, which the late-bound comparison treats as 0, so it
		/// checks CheckBox4.
		/// </summary>
		public object getCB4(object mkey, object mitem)
		{
			object result = default(object);
			try
			{
				RegistryKey rkTest = Registry.LocalMachine.CreateSubKey(Conversions.ToString(mkey));
				if(rkTest == null)
				{
					CheckBox4.Checked = false;
				}
				else
				{
					// When the value is neither 1 nor 0, CheckBox4 keeps its current state.
					var etat = rkTest.GetValue(Conversions.ToString(mitem));
					if (Operators.ConditionalCompareObjectEqual(etat, 1, TextCompare: false))
						CheckBox4.Checked = false;
					else if (Operators.ConditionalCompareObjectEqual(etat, 0, TextCompare: false))
						CheckBox4.Checked = true;
				}
				rkTest.Close();
			}
			catch(Exception exx)
			{
				MessageBox.Show(exx.Message.ToString());
			}
			return result;
		}
		
		/// <summary>
		/// Reads two values from the same key: the one named by the caller, which drives CheckBox5,
		/// and CacheSize, which drives ComboBox6.
		/// </summary>
		public object getCB5(object mkey, object mitem)
		{
			object result = default(object);
			string mvar2 = "CacheSize";
			try
			{
				RegistryKey rkTest = Registry.LocalMachine.CreateSubKey(Conversions.ToString(mkey));
				if(rkTest == null)
				{
					CheckBox5.Checked = false;
				}
				else
				{
					var mvar1 = rkTest.GetValue(Conversions.ToString(mitem));
					var cachesize = rkTest.GetValue(mvar2);
					// CacheSize 4096, 8192 and 16384 map to indexes 0, 1 and 2. Any other size
					// falls back to index 0.
					if (Operators.ConditionalCompareObjectEqual(cachesize, 4096, TextCompare: false))
					{
						ComboBox6.SelectedIndex = 0;
					}
					else if (Operators.ConditionalCompareObjectEqual(cachesize, 8192, TextCompare: false))
					{
						ComboBox6.SelectedIndex = 1;
					}
					else if (Operators.ConditionalCompareObjectEqual(cachesize, 16384, TextCompare: false))
					{
						ComboBox6.SelectedIndex = 2;
					}
					else 
					{
						ComboBox6.SelectedIndex = 0;
						// Unchecking here has no lasting effect, because the enable-flag test just
						// below sets CheckBox5 on every path.
						CheckBox5.Checked = false;
					}
					// CheckBox5 ends up checked only when the caller's value equals 1.
					if (Operators.ConditionalCompareObjectEqual(mvar1, 1, TextCompare: false))
						CheckBox5.Checked = true;
					else
						CheckBox5.Checked = false;
				}
				rkTest.Close();
			}
			catch(Exception exx)
			{
				MessageBox.Show(exx.Message.ToString());
			}
			return result;
		}
		
		/// <summary>
		/// CheckBox6 is unchecked only when the value matches the literal domain string exactly,
		/// with case counted. Any other value, including a missing one, checks it.
		/// </summary>
		public object getCB6(object mkey, object mitem)
		{
			object result = default(object);
			try
			{
				RegistryKey rkTest = Registry.LocalMachine.CreateSubKey(Conversions.ToString(mkey));
				if(rkTest == null)
				{
					CheckBox6.Checked = false;
				}
				else
				{
					var mvar = rkTest.GetValue(Conversions.ToString(mitem));
					if (Operators.ConditionalCompareObjectEqual(mvar, "@hotmail.com", TextCompare: false))
						CheckBox6.Checked = false;
					else
						CheckBox6.Checked = true;
				}
				rkTest.Close();
			}
			catch(Exception exx)
			{
				MessageBox.Show(exx.Message.ToString());
			}
			return result;
		}
		
		/// <summary>
		/// Reads from the current-user hive. The comparison with "1" is numeric when the stored
		/// value is a number, so both 1 and "1" check CheckBox7.
		/// </summary>
		public object getCB7(object mkey, object mitem)
		{
			object result = default(object);
			try
			{
				RegistryKey rkTest = Registry.CurrentUser.CreateSubKey(Conversions.ToString(mkey));
				if(rkTest == null)
				{
					CheckBox7.Checked = false;
				}
				else
				{
					var mvar = rkTest.GetValue(Conversions.ToString(mitem));
					if (Operators.ConditionalCompareObjectEqual(mvar, "1", TextCompare: false))
						CheckBox7.Checked = true;
					else
						CheckBox7.Checked = false;
				}
				rkTest.Close();
			}
			catch(Exception exx)
			{
				MessageBox.Show(exx.Message.ToString());
			}
			return result;
		}
		
		/// <summary>
		/// Also uses the current-user hive. A value of 0 checks CheckBox8; a missing value compares
		/// as 0 and checks it too.
		/// </summary>
		public object getCB8(object mkey, object mitem)
		{
			object result = default(object);
			try
			{
				RegistryKey rkTest = Registry.CurrentUser.CreateSubKey(Conversions.ToString(mkey));
				if(rkTest == null)
				{
					CheckBox8.Checked = false;
				}
				else
				{
					var mvar = rkTest.GetValue(Conversions.ToString(mitem));
					if (Operators.ConditionalCompareObjectEqual(mvar, 0, TextCompare: false))
						CheckBox8.Checked = true;
					else
						CheckBox8.Checked = false;
				}
				rkTest.Close();
			}
			catch(Exception exx)
			{
				MessageBox.Show(exx.Message.ToString());
			}
			return result;
		}
		
		/// <summary>
		/// Every value except one that compares equal to "0" checks CheckBox9. Both a stored 0 and
		/// a stored "0" leave it unchecked.
		/// </summary>
		public object getCB9(object mkey, object mitem)
		{
			object result = default(object);
			try
			{
				RegistryKey rkTest = Registry.LocalMachine.CreateSubKey(Conversions.ToString(mkey));
				if(rkTest == null)
				{
					CheckBox9.Checked = false;
				}
				else
				{
					var mvar = rkTest.GetValue(Conversions.ToString(mitem));
					if (Operators.ConditionalCompareObjectEqual(mvar, "0", TextCompare: false))
						CheckBox9.Checked = false;
					else
						CheckBox9.Checked = true;
				}
				rkTest.Close();
			}
			catch(Exception exx)
			{
				MessageBox.Show(exx.Message.ToString());
			}
			return result;
		}
		
		/// <summary>
		/// Unchecks CheckBox10 when the value is 0 or missing, and checks it for anything else.
		/// </summary>
		public object getCB10(object mkey, object mitem)
		{
			object result = default(object);
			try
			{
				RegistryKey rkTest = Registry.LocalMachine.CreateSubKey(Conversions.ToString(mkey));
				if(rkTest == null)
				{
					CheckBox10.Checked = false;
				}
				else
				{
					var mvar = rkTest.GetValue(Conversions.ToString(mitem));
					if ((Conversions.ToBoolean(Operators.OrObject(Operators.ConditionalCompareObjectEqual(mvar, 0, TextCompare: false), mvar == null))))
					{
						CheckBox10.Checked = false;
					}
					else {
						CheckBox10.Checked = true;
					}
				}
				rkTest.Close();
			}
			catch(Exception exx)
			{
				MessageBox.Show(exx.Message.ToString());
			}
			return result;
		}
		
		/// <summary>
		/// Any readable value checks CheckBox11. Only the combo box text depends on the value: 6 to
		/// 15 select the matching text, for example 9 selects "9", and anything else, such as 20 or
		/// a missing value, selects "13".
		/// </summary>
		public object getCB11(object mkey, object mitem)
		{
			object result = default(object);
			try
			{
				RegistryKey rkTest = Registry.LocalMachine.CreateSubKey(Conversions.ToString(mkey));
				if(rkTest == null)
				{
					// When the key cannot be opened, the box is unchecked but the combo box still
					// shows the default "13".
					CheckBox11.Checked = false;
					ComboBox2.SelectedItem = "13";
				}
				else
				{
					var mvar = rkTest.GetValue(Conversions.ToString(mitem));
					if (Operators.ConditionalCompareObjectEqual(mvar, 13, TextCompare: false))
					{
						CheckBox11.Checked = true;
						ComboBox2.SelectedItem = "13";
					}
					else {
						CheckBox11.Checked = true;
						var scrollmod = mvar;
						if (Operators.ConditionalCompareObjectEqual(scrollmod, 6, TextCompare: false))
						{
							ComboBox2.SelectedItem = "6";
						}
						else if (Operators.ConditionalCompareObjectEqual(scrollmod, 7, TextCompare: false))
						{
							ComboBox2.SelectedItem = "7";
						}
						else if (Operators.ConditionalCompareObjectEqual(scrollmod, 8, TextCompare: false))
						{
							ComboBox2.SelectedItem = "8";
						}
						else if (Operators.ConditionalCompareObjectEqual(scrollmod, 9, TextCompare: false))
						{
							ComboBox2.SelectedItem = "9";
						}
						else if (Operators.ConditionalCompareObjectEqual(scrollmod, 10, TextCompare: false))
						{
							ComboBox2.SelectedItem = "10";
						}
						else if (Operators.ConditionalCompareObjectEqual(scrollmod, 11, TextCompare: false))
						{
							ComboBox2.SelectedItem = "11";
						}
						else if (Operators.ConditionalCompareObjectEqual(scrollmod, 12, TextCompare: false))
						{
							ComboBox2.SelectedItem = "12";
						}
						else if (Operators.ConditionalCompareObjectEqual(scrollmod, 13, TextCompare: false))
						{
							ComboBox2.SelectedItem = "13";
						}
						else if (Operators.ConditionalCompareObjectEqual(scrollmod, 14, TextCompare: false))
						{
							ComboBox2.SelectedItem = "14";
						}
						else if (Operators.ConditionalCompareObjectEqual(scrollmod, 15, TextCompare: false))
						{
							ComboBox2.SelectedItem = "15";
						}
						else 
						{
							ComboBox2.SelectedItem = "13";
						}
					}
				}
				rkTest.Close();
			}
			catch(Exception exx)
			{
				MessageBox.Show(exx.Message.ToString());
			}
			return result;
		}
		
		/// <summary>
		/// Same mapping as getCB11 for the vertical size, feeding CheckBox12 and ComboBox3. A
		/// missing value is tested explicitly and shows "13".
		/// </summary>
		public object getCB12(object mkey, object mitem)
		{
			object result = default(object);
			try
			{
				RegistryKey rkTest = Registry.LocalMachine.CreateSubKey(Conversions.ToString(mkey));
				if(rkTest == null)
				{
					CheckBox12.Checked = false;
				}
				else
				{
					var mvar = rkTest.GetValue(Conversions.ToString(mitem));
					if ((Conversions.ToBoolean(Operators.OrObject(Operators.ConditionalCompareObjectEqual(mvar, 13, TextCompare: false), mvar == null))))
					{
						CheckBox12.Checked = true;
						ComboBox3.SelectedItem = "13";
					}
					else {
						CheckBox12.Checked = true;
						var scrollmod = mvar;
						if (Operators.ConditionalCompareObjectEqual(scrollmod, 6, TextCompare: false))
						{
							ComboBox3.SelectedItem = "6";
						}
						else if (Operators.ConditionalCompareObjectEqual(scrollmod, 7, TextCompare: false))
						{
							ComboBox3.SelectedItem = "7";
						}
						else if (Operators.ConditionalCompareObjectEqual(scrollmod, 8, TextCompare: false))
						{
							ComboBox3.SelectedItem = "8";
						}
						else if (Operators.ConditionalCompareObjectEqual(scrollmod, 9, TextCompare: false))
						{
							ComboBox3.SelectedItem = "9";
						}
						else if (Operators.ConditionalCompareObjectEqual(scrollmod, 10, TextCompare: false))
						{
							ComboBox3.SelectedItem = "10";
						}
						else if (Operators.ConditionalCompareObjectEqual(scrollmod, 11, TextCompare: false))
						{
							ComboBox3.SelectedItem = "11";
						}
						else if (Operators.ConditionalCompareObjectEqual(scrollmod, 12, TextCompare: false))
						{
							ComboBox3.SelectedItem = "12";
						}
						else if (Operators.ConditionalCompareObjectEqual(scrollmod, 13, TextCompare: false))
						{
							ComboBox3.SelectedItem = "13";
						}
						else if (Operators.ConditionalCompareObjectEqual(scrollmod, 14, TextCompare: false))
						{
							ComboBox3.SelectedItem = "14";
						}
						else if (Operators.ConditionalCompareObjectEqual(scrollmod, 15, TextCompare: false))
						{
							ComboBox3.SelectedItem = "15";
						}
						else 
						{
							ComboBox3.SelectedItem = "13";
						}
					}
				}
				rkTest.Close();
			}
			catch(Exception exx)
			{
				MessageBox.Show(exx.Message.ToString());
			}
			return result;
		}
		
		/// <summary>
		/// Behaviour depends on Module1.AKU, so GetAKU must have run first.
		/// </summary>
		public object getCB13(object mkey, object mitem)
		{
			object result = default(object);
			if (Module1.AKU == "AKU2")
			{
				// On AKU2 devices this reader opens the key for writing and deletes the named
				// value. Passing false stops DeleteValue from throwing when the value is absent.
				// It then returns without touching CheckBox13 or ComboBox4.
				RegistryKey rkTest = Registry.LocalMachine.OpenSubKey(Conversions.ToString(mkey), true);
				// If the key does not exist, the AKU2 path falls through to the normal read below.
				// This block sits outside the try, so an exception here reaches main_Load.
				if (rkTest != null)
				{
					rkTest.DeleteValue(Conversions.ToString(mitem), false);
					rkTest.Close();
					return result;
				}
			}
			try
			{
				RegistryKey rkTest = Registry.LocalMachine.CreateSubKey(Conversions.ToString(mkey));
				if(rkTest == null)
				{
					CheckBox13.Checked = false;
				}
				else
				{
					var mvar = rkTest.GetValue(Conversions.ToString(mitem));
					// Both branches do the same thing: the box is checked and the stored number
					// becomes the combo index. A missing value gives index 0, and a number outside
					// the list's range throws into the catch.
					if (Operators.ConditionalCompareObjectEqual(mvar, 1, TextCompare: false))
					{
						CheckBox13.Checked = true;
						ComboBox4.SelectedIndex = Conversions.ToInteger(mvar);
					}
					else 
					{
						CheckBox13.Checked = true;
						ComboBox4.SelectedIndex = Conversions.ToInteger(mvar);
					}
				}
				rkTest.Close();
			}
			catch(Exception exx)
			{
				MessageBox.Show(exx.Message.ToString());
			}
			return result;
		}
		
		/// <summary>
		/// Reads the remote desktop port from the current-user hive into CheckBox14 and TextBox1.
		/// </summary>
		public object getCB14(object mkey, object mitem)
		{
			object result = default(object);
			try
			{
				RegistryKey rkTest = Registry.CurrentUser.CreateSubKey(Conversions.ToString(mkey));
				if(rkTest == null)
				{
					CheckBox14.Checked = false;
				}
				else
				{
					var mvar = rkTest.GetValue(Conversions.ToString(mitem));
					// A missing value or 3389 (as a number or a string) counts as the default: the
					// box is unchecked and "3389" is shown. Any other port, such as 3390, checks
					// the box and shows "3390".
					if ((Conversions.ToBoolean(Operators.OrObject(mvar == null, Operators.ConditionalCompareObjectEqual(mvar, "3389", TextCompare: false)))))
					{
						CheckBox14.Checked = false;
						TextBox1.Text = "3389";
					} else {
						CheckBox14.Checked = true;
						TextBox1.Text = Conversions.ToString(mvar);
					}
				}
				rkTest.Close();
			}
			catch(Exception exx)
			{
				MessageBox.Show(exx.Message.ToString());
			}
			return result;
		}


	}
}
