using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace RegistryWizard
{
	public partial class main : Form
	{
		private System.ComponentModel.IContainer components = null;

		internal MainMenu MainMenu1;
		internal MenuItem MenuItem2, MenuItem3, MenuItem4;
		internal TabControl TabControl1;
		internal TabPage TabPage1, TabPage2, TabPage3, Tab4;
		internal CheckBox CheckBox1, CheckBox2, CheckBox3, CheckBox4, CheckBox5, CheckBox6, CheckBox7, CheckBox8,
			CheckBox9, CheckBox10, CheckBox11, CheckBox12, CheckBox13, CheckBox14, CheckBox15, CheckBox16,
			CheckBox17, CheckBox18, CheckBox19, CheckBox20, CheckBox21, CheckBox22, CheckBox23, CheckBox24,
			CheckBox25, CheckBox26, CheckBox27, CheckBox28, CheckBox29, CheckBox30, CheckBox31;
		internal ComboBox ComboBox1, ComboBox2, ComboBox3, ComboBox4, ComboBox5, ComboBox6, ComboBox7, ComboBox8,
			ComboBox9, ComboBox10, ComboBox11;
		internal TextBox TextBox1;

		/// <summary>
		/// The device's model id, set by getModelID.
		/// </summary>
		private string oeminfo;
		/// <summary>
		/// True when the ConnMgr lists connections.
		/// </summary>
		private bool Connections;
		private string inhoud;
		/// <summary>
		/// Lists of SIPDesc bound to ComboBox8 (input methods), ComboBox10 and ComboBox11 (connections).
		/// </summary>
		private ArrayList Sips = new ArrayList();
		private ArrayList Conns = new ArrayList();
		private ArrayList Conns2 = new ArrayList();

		public main()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			MainMenu1 = new MainMenu(components);
			MenuItem2 = new MenuItem("Apply && Reset");
			MenuItem3 = new MenuItem("Quit");
			MenuItem4 = new MenuItem("Info");
			MainMenu1.MenuItems.AddRange(new MenuItem[] { MenuItem2, MenuItem3, MenuItem4 });
			MenuItem2.Click += new EventHandler(MenuItem2_Click);
			MenuItem3.Click += new EventHandler(MenuItem3_Click);
			MenuItem4.Click += new EventHandler(MenuItem4_Click);

			TabControl1 = new TabControl();
			TabControl1.Dock = DockStyle.Fill;
			TabPage1 = new TabPage("System");
			TabPage2 = new TabPage("Display");
			TabPage3 = new TabPage("Extra");
			Tab4 = new TabPage("Connections");
			TabControl1.TabPages.AddRange(new TabPage[] { TabPage1, TabPage2, TabPage3, Tab4 });

			ComboBox1 = List("4096", "8192", "16384", "32768");
			ComboBox2 = List("6", "7", "8", "9", "10", "11", "12", "13", "14", "15");
			ComboBox3 = List("6", "7", "8", "9", "10", "11", "12", "13", "14", "15");
			ComboBox4 = List("Small (0)", "Medium (1)", "Large (2)", "Extra large (3)");
			ComboBox5 = List("Leave as it is", "English (UK)", "English (US)", "German", "Russian", "French",
				"Italian", "Spanish", "Swedish", "Swedish (Finland)", "Finnish", "Norwegian");
			ComboBox6 = List("4096", "8192", "16384");
			ComboBox7 = List("Default (0)", "0x1000", "0x2000", "0x4000");
			ComboBox8 = List();
			ComboBox9 = List("Flags2 8", "Flags2 16", "Flags2 0");
			ComboBox10 = List();
			ComboBox11 = List();
			ComboBox1.SelectedIndexChanged += new EventHandler(ComboBox1_SelectedIndexChanged);
			TextBox1 = new TextBox();

			CheckBox1 = Row(TabPage1, 0, "Menu animations off", null);
			CheckBox2 = Row(TabPage1, 1, "Larger glyph cache", ComboBox1);
			CheckBox3 = Row(TabPage1, 2, "WiFi 802.11g rates", null);
			CheckBox4 = Row(TabPage1, 3, "ClearType on rotation", null);
			CheckBox5 = Row(TabPage1, 4, "FAT file system cache", ComboBox6);
			CheckBox6 = Row(TabPage1, 5, "No Hotmail auto domain", null);
			CheckBox7 = Row(TabPage1, 6, "Caps lock indicator", null);
			CheckBox8 = Row(TabPage1, 7, "Hide SIM contacts", null);
			CheckBox9 = Row(TabPage1, 8, "GPRS/EDGE icons differ", null);
			CheckBox10 = Row(TabPage1, 9, "No SMS sent message", null);
			CheckBox11 = Row(TabPage2, 0, "Horizontal scroll bar height", ComboBox2);
			CheckBox12 = Row(TabPage2, 1, "Vertical scroll bar width", ComboBox3);
			CheckBox13 = Row(TabPage2, 2, "Task button size", ComboBox4);
			CheckBox14 = Row(TabPage2, 3, "Remote Desktop port", TextBox1);
			CheckBox15 = Row(TabPage2, 4, "Bluetooth OBEX service", null);
			CheckBox16 = Row(TabPage2, 5, "Keyboard language", ComboBox5);
			CheckBox17 = Row(TabPage2, 6, "Show GPS settings applet", null);
			CheckBox18 = Row(TabPage2, 7, "System font character set", ComboBox7);
			CheckBox19 = Row(TabPage2, 8, "IE cache on storage card", null);
			CheckBox20 = Row(TabPage2, 9, "IE background sounds", null);
			CheckBox21 = Row(TabPage3, 0, "Volume keys as function keys", null);
			CheckBox22 = Row(TabPage3, 1, "Default input method", ComboBox8);
			CheckBox23 = Row(TabPage3, 2, "Allow unsigned applications", null);
			CheckBox24 = Row(TabPage3, 3, "4-way navigation keys", null);
			CheckBox25 = Row(TabPage3, 4, "HOME key", ComboBox9);
			CheckBox26 = Row(TabPage3, 5, "Time zone page", null);
			CheckBox27 = Row(TabPage3, 6, "Engineering mode", null);
			CheckBox28 = Row(TabPage3, 7, "Wireless on Today screen", null);
			CheckBox29 = Row(TabPage3, 8, "No roaming indicator", null);
			CheckBox30 = Row(Tab4, 0, "Always on", ComboBox10);
			CheckBox31 = Row(Tab4, 1, "Enabled", ComboBox11);

			Text = "Registry Wizard";
			ClientSize = new Size(380, 300);
			Menu = MainMenu1;
			Controls.Add(TabControl1);
			Load += new EventHandler(main_Load);
		}

		/// <summary>
		/// A drop-down list holding the given items.
		/// </summary>
		private static ComboBox List(params object[] items)
		{
			ComboBox list = new ComboBox();
			list.DropDownStyle = ComboBoxStyle.DropDownList;
			list.Items.AddRange(items);
			return list;
		}

		/// <summary>
		/// Puts a check box with its caption on the given row of the page, with the control that
		/// holds its value beside it.
		/// </summary>
		private static CheckBox Row(TabPage page, int row, string caption, Control field)
		{
			CheckBox box = new CheckBox();
			box.Text = caption;
			box.SetBounds(6, 6 + 26 * row, 210, 24);
			page.Controls.Add(box);
			if (field != null)
			{
				field.SetBounds(222, 6 + 26 * row, 140, 24);
				page.Controls.Add(field);
			}
			page.AutoScroll = true;
			return box;
		}
	}
}
