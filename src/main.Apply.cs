/*
 * Writes device registry settings from the states of the form's check boxes and combo boxes, with
 * one SetCB method per option, and fills the lists that some of those methods read from. After a
 * confirmation, the apply menu handler calls every SetCB method in numeric order and then shows
 * the reset dialog. Most setters open or create their key with CreateSubKey, pick a value from a
 * check box (often combined with a combo box index), write it, close the key, and show any
 * exception in a message box so the next setter still runs. GetSIPmethods, GetConnections and
 * GetConnections2 scan the registry to fill ComboBox8, ComboBox10 and ComboBox11, the shared lists
 * Sips, Conns and Conns2, and the Connections flag; SetCB22, SetCB30 and SetCB31 then read their
 * selections from those boxes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using OpenNETCF.Win32;


namespace RegistryWizard
{
	public partial class main : System.Windows.Forms.Form
	{
		#region Set-functions

		/// <summary>
		/// Enable/Disable Horizontal ScrollBar Height
		/// </summary>
		private void SetCB11()
		{
			// The key sits under HKEY_LOCAL_MACHINE and is created if it is absent, so the write
			// never depends on the key already existing.
			string regkey = @"System\GWE";

			try
			{
				RegistryKey oKey = Registry.LocalMachine.CreateSubKey(regkey); 
				if (oKey != null)
				{ 
					// The combo index is offset by 6: index 0 gives 6 and index 4 gives 10. With
					// no selection the index is -1, which gives 5. This value is used only when
					// the box is checked.
					int valnew= ComboBox2.SelectedIndex + 6;							
					
					if (CheckBox11.Checked == true)
					{
						oKey.SetValue("cyHScr",valnew); 
					}
					else
					{ // Restore Default value
						oKey.SetValue("cyHScr",13);
					}					
				}
				oKey.Close(); 
			}
			catch(System.Exception ex)
			{	
				// Catching here means a failure in this setting does not stop the later setters
				// that MenuItem2_Click runs after this one.
				MessageBox.Show(ex.Message.ToString());				
			}

		}


		/// <summary>
		/// Enable/Disable Vertical ScrollBar Width
		/// </summary>
		private void SetCB12()
		{

			string regkey = @"System\GWE";

			try
			{
				RegistryKey oKey = Registry.LocalMachine.CreateSubKey(regkey); 
				if (oKey != null)
				{ 
					// The same offset of 6 applies here, but to ComboBox3 and the cxVScr value, so
					// index 2 writes 8.
					int valnew= ComboBox3.SelectedIndex + 6;							
					
					if (CheckBox12.Checked == true)
					{
						oKey.SetValue("cxVScr",valnew); 
					}
					else
					{ // Restore Default value
						oKey.SetValue("cxVScr",13);
					}					
				}
				oKey.Close(); 
			}
			catch(System.Exception ex)
			{	
				MessageBox.Show(ex.Message.ToString());				
			}

		}


		/// <summary>
		/// Enable/Disable Task Button Size
		/// </summary>
		private void SetCB13()
		{
			
			string regkey = @"Software\Microsoft\Shell";

			int valnew;

			// Indexes 0 to 3 map to the same number. Any other index, including -1 when nothing is
			// selected, falls back to 0.
			switch(ComboBox4.SelectedIndex)
			{
				case 0: valnew = 0; break;
				case 1: valnew = 1; break;
				case 2: valnew = 2; break;
				case 3: valnew = 3; break;
				default: valnew= 0; break;
			}

			try
			{
				// Set Value
				RegistryKey oKey = Registry.LocalMachine.CreateSubKey(regkey);
				if (oKey != null)
				{
					// Nothing is written when the box is unchecked, so whatever TBOpt value was
					// there before stays in place.
					if (CheckBox13.Checked == true)
					{
						oKey.SetValue("TBOpt",valnew);						
					}					
				}
				oKey.Close(); 
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message.ToString());
			}
		}
		/// <summary>
		/// Enable/Disable Remote Desktop Port
		/// </summary>
		private void SetCB14()
		{
			string regkey = @"Software\Microsoft\Terminal Server Client\Default";
			int valnew;

			
			try
			{
				// This key is under HKEY_CURRENT_USER, so the port applies only to the current
				// user's Remote Desktop client defaults.
				RegistryKey oKey = Registry.CurrentUser.CreateSubKey(regkey); 

				if (oKey != null)
				{ 
					if (CheckBox14.Checked == true)
					{
						// An entry that is no number throws here, and the catch reports it.
						valnew = int.Parse(TextBox1.Text);
						// The port is stored as an integer, so an entry of "3390" becomes the
						// number 3390.
						oKey.SetValue("Server Port",valnew); 
					}
					else
					{ // Restore Default value
						oKey.SetValue("Server Port",3389); //3389 decimal =0D3D hex
					}
				}
				oKey.Close(); 
			}
			catch(System.Exception ex)
			{	
				MessageBox.Show(ex.Message.ToString());			
				return;
			}
		}

		/// <summary>
		/// Enable/Disable hidden Bluetooth service "OBEX"
		/// </summary>
		private void SetCB15()
		{
			string regkey = @"Software\Microsoft\Obex";

			try
			{
				RegistryKey oKey = Registry.LocalMachine.CreateSubKey(regkey); 
				if (oKey != null)
				{ 
					// The check box maps directly to IsEnabled: checked writes 1 and unchecked
					// writes 0.
					if (CheckBox15.Checked == true)
					{
						oKey.SetValue("IsEnabled",1); 
					}
					else
					{ // Restore Default value
						oKey.SetValue("IsEnabled",0);
					}					
				}
				oKey.Close(); 
			}
			catch(System.Exception ex)
			{	
				MessageBox.Show(ex.Message.ToString());				
				return;	
			}
		}

		/// <summary>
		/// Set Keyboard Language
		/// </summary>
		private void SetCB16()
		{	
			// Index 0 means "no change". The method returns before any key is opened, so Locale is
			// left as it is.
			int valnew=ComboBox5.SelectedIndex;

			string kblyt=null;
			string regkey = @"ControlPanel\Keybd";

			if (valnew==0) { return;}
			// Indexes 1 to 11 each select a four-character hex string. Any index above 11 leaves
			// kblyt null.
			if (valnew==1) { kblyt="0809";}
			if (valnew==2) { kblyt="0409";}
			if (valnew==3) { kblyt="0407";}
			if (valnew==4) { kblyt="0419";}
			if (valnew==5) { kblyt="040C";}
			if (valnew==6) { kblyt="0410";}
			if (valnew==7) { kblyt="040A";}
			if (valnew==8) { kblyt="041d";}
			if (valnew==9) { kblyt="081d";}
			if (valnew==10) { kblyt="040B";}
			if (valnew==11) { kblyt="0414";}

			try
			{
				RegistryKey oKey = Registry.CurrentUser.CreateSubKey(regkey); 
				if (oKey != null)
				{ 					
					// Locale is written only when the box is checked. Unchecking does not restore
					// any earlier value.
					if (CheckBox16.Checked == true) { oKey.SetValue("Locale",kblyt); }
				}
				oKey.Close(); 
			}
			catch(System.Exception ex)
			{	
				MessageBox.Show(ex.Message.ToString());
				return;
			}

		}


		/// <summary>
		/// Hide GPS Control Panel applet
		/// </summary>
		private void SetCB17()
		{	

			string regkey = @"ControlPanel\GPS Settings";

			// When checked, Group is set to 2. When unchecked, Group is removed (the false
			// argument keeps a missing value from throwing) and Hide is set to 1. The checked
			// branch does not touch Hide.
			int valnew=2;

			try
			{
				RegistryKey oKey = Registry.LocalMachine.CreateSubKey(regkey); 
				if (oKey != null)
				{ 
					if (CheckBox17.Checked == true) {oKey.SetValue("Group",valnew); }
					else { oKey.DeleteValue("Group", false);
						oKey.SetValue("Hide", 1);}						
				}
				oKey.Close(); 
			}
			catch(System.Exception ex)
			{	
				MessageBox.Show(ex.Message.ToString());				
				return;
			}

		}


		/// <summary>
		/// Change Character set of System Font
		/// </summary>
		private void SetCB18()
		{	

			string regkey = @"System\GDI\SYSFNT";	

			RegistryKey oKey;

			int val1=ComboBox7.SelectedIndex;
			int valnew;			
			// Indexes 1, 2 and 3 give 4096, 8192 and 16384. Index 0 and any other index give 0,
			// which is also the value written when the box is unchecked.
			switch(val1)
			{
				case (0): valnew=0; break;
				case (1): valnew=4096; break;
				case (2): valnew=8192; break;
				case (3): valnew=16384; break;
				default: valnew=0; break;
			}
	

			try
			{
				oKey = Registry.LocalMachine.CreateSubKey(regkey); 
				if (oKey != null)
				{ 
					if (CheckBox18.Checked == true) {oKey.SetValue("CS",valnew); }
					else { oKey.SetValue("CS",0); }						
				}

				oKey.Close(); 
			}
			catch(System.Exception ex)
			{	
				MessageBox.Show(ex.Message.ToString());				
				return;
			}

		}



		/// <summary>
		/// Save IE cached information to storage card
		/// </summary>
		private void SetCB19()
		{	
			string regkey = @"Software\Microsoft\Windows\CurrentVersion\Explorer\shell Folders";

			RegistryKey oKey;

			string value1, value2;
			// When checked, the Cache value points to the storage card path; when unchecked it
			// points to the path under the guest profile.
			value1="\\Storage Card\\Temporary Internet Files";
			value2="\\Windows\\Profiles\\guest\\Temporary Internet Files";

			try
			{
				oKey = Registry.CurrentUser.CreateSubKey(regkey); 
				if (oKey != null)
				{ 
					if (CheckBox19.Checked == true) {oKey.SetValue("Cache",value1); }
					else { oKey.SetValue("Cache",value2);}						
				}

				oKey.Close(); 
			}
			catch(System.Exception ex)
			{	
				MessageBox.Show(ex.Message.ToString());				
				return;
			}

		}

		/// <summary>
		/// Enable Play Background sounds in IE
		/// </summary>
		private void SetCB20()
		{	
			string regkey = @"Software\Microsoft\Internet Explorer\Main";

			try
			{
				RegistryKey oKey = Registry.CurrentUser.CreateSubKey(regkey); 
				if (oKey != null)
				{ 
					// The mapping is inverted: checked writes 0 and unchecked writes 1.
					if (CheckBox20.Checked == true) {oKey.SetValue("Play_Background_Sounds",0); }
					else { oKey.SetValue("Play_Background_Sounds",1);}						
				}

				oKey.Close(); 
			}
			catch(System.Exception ex)
			{	
				MessageBox.Show(ex.Message.ToString());				
				return;
			}

		}



		/// <summary>
		/// Enable/Disable volume buttons as HW function keys
		/// </summary>
		private void SetCB21()
		{

			int i, entryCount;
			
			// Every value is moved between these two keys. Checked moves values from PIEPlug into
			// PIEPlugOrg, and unchecked moves them back. The value names are the same in both
			// keys.
			string pieplug="SOFTWARE\\HTC\\PIEPlug";
			string pieplugorg="SOFTWARE\\HTC\\PIEPlugOrg";
			RegistryKey keyTargetFrom, keyTargetTo;
			object keyValue;

			try
			{

				// Enabling RockerMenu
				if (CheckBox21.Checked==true)
				{ 
					
					keyTargetFrom = Registry.LocalMachine.CreateSubKey(pieplug);
					keyTargetTo  = Registry.LocalMachine.CreateSubKey(pieplugorg);
				
					if (keyTargetFrom == null)
					{
						CheckBox21.Checked=true;
					}
					else
					{
						// The names are read into an array before the loop starts, so the deletes
						// inside the loop do not change the list being iterated.
						string[] entryNames = keyTargetFrom.GetValueNames();
						entryCount = entryNames.Length;

						for (i = 0; i <= entryCount - 1; i++)
						{
							// Each value is copied to the target before it is deleted from the
							// source. If the copy throws, the value stays in the source. A second
							// run with the same check state finds the source empty and moves
							// nothing.
							keyValue = keyTargetFrom.GetValue(entryNames[i]);
							keyTargetTo.SetValue(entryNames[i],keyValue);
							keyTargetFrom.DeleteValue(entryNames[i]);
						}

					}
				}


				// Disabling RockerMenu
				else
				{ 
					
					keyTargetTo  = Registry.LocalMachine.CreateSubKey(pieplug);
					keyTargetFrom = Registry.LocalMachine.CreateSubKey(pieplugorg);
					
					if (keyTargetFrom == null)
					{
						CheckBox21.Checked=true;
					}
					else
					{
						string[] entryNames = keyTargetFrom.GetValueNames();
						entryCount = entryNames.Length;

						for (i = 0; i <= entryCount - 1; i++)
						{
							keyValue = keyTargetFrom.GetValue(entryNames[i]);
							keyTargetTo.SetValue(entryNames[i],keyValue);
							keyTargetFrom.DeleteValue(entryNames[i]);
						}
					}
				}							


				// Both keys are closed after either branch, because each branch assigns both
				// variables.
				keyTargetFrom.Close(); 
				keyTargetTo.Close(); 
			
			}
			catch(System.Exception ex)
			{	
				MessageBox.Show(ex.Message.ToString());				
			}
		}

		
		/// <summary>
		/// Set the SIP input method 
		/// </summary>
		private void SetCB22()
		{
			string regkey, regval;
			RegistryKey oKey;
			
			// Because GetSIPmethods set ValueMember to getClsid, this is the CLSID of the chosen
			// SIPDesc. It is null when nothing is selected.
			object newval=ComboBox8.SelectedValue;

			regkey=@"ControlPanel\SIP";
			regval="DefaultIM";

			try
			{
				oKey = Registry.CurrentUser.CreateSubKey(regkey);
				if (oKey != null)
				{
					if (CheckBox22.Checked == true)
					{
						// The dialog shows the CLSID. Only Ok writes DefaultIM; Cancel and an
						// unchecked box leave the value unchanged.
						if (Interaction.MsgBox("Your default Input Method will be set to CLSID: " + System.Convert.ToString(newval), 
							MsgBoxStyle.OkCancel,"Warning")==MsgBoxResult.Ok)
						{oKey.SetValue(regval,newval);}						
					}					
				}
				oKey.Close(); 
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message.ToString());
			}
		}
		
		/// <summary>
		/// Allow installation from unsigned applications
		/// </summary>
		private void SetCB23()
		{	
			string regkey = @"Security\Policies\Policies";


			try
			{
				RegistryKey oKey = Registry.LocalMachine.CreateSubKey(regkey); 
				if (oKey != null)
				{ 
					// When checked the policy value is set to 1, and when unchecked it is set to
					// 0.
					if (CheckBox23.Checked == true) {oKey.SetValue("0000101a",1); }
					else { oKey.SetValue("0000101a",0);}						
				}

				oKey.Close(); 
			}
			catch(System.Exception ex)
			{	
				MessageBox.Show(ex.Message.ToString());				
				return;
			}

		}



		/// <summary>
		/// Enable/Disable MetaKeys
		/// </summary>
		private void SetCB24()
		{	
			string regkey = @"SOFTWARE\Microsoft\Internet Explorer\Navigation";


			try
			{
				RegistryKey oKey = Registry.LocalMachine.CreateSubKey(regkey); 
				if (oKey != null)
				{ 
					// Checked writes 1 and unchecked writes 0 to the 4-Way Nav value under
					// HKEY_LOCAL_MACHINE.
					if (CheckBox24.Checked == true) {oKey.SetValue("4-Way Nav",1); }
					else { oKey.SetValue("4-Way Nav",0);}						
				}

				oKey.Close(); 
			}
			catch(System.Exception ex)
			{	
				MessageBox.Show(ex.Message.ToString());				
				return;
			}

		}



		/// <summary>
		/// Enable/Disable HOME key
		/// </summary>
		private void SetCB25()
		{	
			string regkey = @"ControlPanel\Phone";


			try
			{
				RegistryKey oKey = Registry.LocalMachine.CreateSubKey(regkey); 
				if (oKey != null)
				{ 
					if (CheckBox25.Checked == true) 
					{
						// Index 0 writes 8, index 1 writes 16 and index 2 writes 0. Any other
						// index writes nothing while the box is checked.
						if (ComboBox9.SelectedIndex ==0) {oKey.SetValue("Flags2",8); }
						else if(ComboBox9.SelectedIndex ==1) {oKey.SetValue("Flags2",16);}
						else if(ComboBox9.SelectedIndex ==2) {oKey.SetValue("Flags2",0);}
					}
					else { oKey.SetValue("Flags2",0);}						
				}

				oKey.Close(); 
			}
			catch(System.Exception ex)
			{	
				MessageBox.Show(ex.Message.ToString());				
				return;
			}

		}


		/// <summary>
		/// Enable/Disable Timezone tabpage
		/// </summary>
		private void SetCB26()
		{	
			string regkey = @"Software\OEM\Phonesetting";


			try
			{
				RegistryKey oKey = Registry.LocalMachine.CreateSubKey(regkey); 
				if (oKey != null)
				{ 
					// The check box maps directly to ShowTimeZonesPage as 1 or 0.
					if (CheckBox26.Checked == true) {oKey.SetValue("ShowTimeZonesPage",1); }
					else { oKey.SetValue("ShowTimeZonesPage",0);}						
				}
				oKey.Close();
			}
			catch(System.Exception ex)
			{	
				MessageBox.Show(ex.Message.ToString());				
				return;
			}

		}


		/// <summary>
		/// Enable/Disable Hidden Engineeringmode feature
		/// </summary>
		private void SetCB27()
		{	
			string regkey = @"Software\HTC\EngineerMode";				
			
			try
			{
				RegistryKey oKey = Registry.LocalMachine.CreateSubKey(regkey); 
				if (oKey != null)
				{ 
					// The check box maps directly to BuildInEngineeringModeApp as 1 or 0.
					if (CheckBox27.Checked == true) {oKey.SetValue("BuildInEngineeringModeApp",1); }
					else { oKey.SetValue("BuildInEngineeringModeApp",0);}						
				}
				oKey.Close();
			}
			catch(System.Exception ex)
			{	
				MessageBox.Show(ex.Message.ToString());				
				return;
			}

		}


		/// <summary>
		/// Enable/Disable Wireless Networks on Today screen
		/// </summary>
		private void SetCB28()
		{	
			
			// In a verbatim string, doubled quotes produce literal quote characters, so the last
			// path segment is "Wireless" with its quotes.
			string regkey = @"Software\Microsoft\Today\Items\""Wireless""";
			string valnew = "Enabled";

			// The key is opened outside both try blocks, so an exception from CreateSubKey or
			// Close is not caught in this method.
			RegistryKey oKey = Registry.LocalMachine.CreateSubKey(regkey); 
			if(CheckBox28.Checked==true)
			{
				try
				{
					// A missing Enabled value, or one equal to 0, is treated as "no item yet". In
					// that case the whole set of item values is written. Otherwise only Enabled is
					// set to 1.
					object enabledValue=oKey.GetValue("Enabled");

					// Check if OS contains the "Wireless Network" tab.
					// If keyvalue == NULL or 0 -> tab does not exist!
					if (enabledValue == null || enabledValue.Equals(0))
					{
						//Create the "Wireless Network" tab
						oKey.SetValue("Enabled",1);
						oKey.SetValue("Type",5);
						oKey.SetValue("Order",0);
						oKey.SetValue("Flags",0);
						oKey.SetValue("Options",0);
						oKey.SetValue("DLL","netui.dll");
					}
					else
					{
						oKey.SetValue(valnew,1);  
					}
				}
				catch(System.Exception ex)
				{	
					MessageBox.Show(ex.Message.ToString());				
				}
			}
			else
			{
				try
				{
					// Unchecking only sets Enabled to 0. The other item values written above stay
					// in the key.
					oKey.SetValue(valnew,0);  
				}
				catch(System.Exception ex)
				{	
					MessageBox.Show(ex.Message.ToString());				
				}
			}
			oKey.Close();
		}

		/// <summary>
		/// Disable/Enable f/Hsdpa icon when roaming
		/// </summary>
		private void SetCB29()
		{	
			// The check box maps directly to DisableRoamingIndicator as 1 or 0.
			string regkey = @"Drivers\BuiltIn\RIL";				
            
			try
			{
				RegistryKey oKey = Registry.LocalMachine.CreateSubKey(regkey); 
				if (oKey != null)
				{ 
					if (CheckBox29.Checked == true) {oKey.SetValue("DisableRoamingIndicator",1); }
					else { oKey.SetValue("DisableRoamingIndicator",0);}						
				}
				oKey.Close();
			}
			catch(System.Exception ex)
			{	
				MessageBox.Show(ex.Message.ToString());				
				return;
			}

		}


		/// <summary>
		/// Set default Connection (QoS)
		/// </summary>
		private void SetCB30()
		{	
			string regkey = @"Comm\ConnMgr\Providers\{7C4B7A38-5FF7-4bc1-80F6-5DA7870BB1AA}\Connections";
			string regval="AlwaysOn";

			// The key path ends with the connection name chosen in ComboBox10. For example, the
			// text Work gives ...\Connections\Work.
			regkey = regkey + '\\' + ComboBox10.Text;
			// With no connection in the list the path would be the Connections key itself.
			if (ComboBox10.Text == "") { return;}

			try
			{
				RegistryKey oKey = Registry.LocalMachine.CreateSubKey(regkey); 
				if (oKey != null)
				{ 
					// AlwaysOn is written as 1 or 0 on that connection's key, which is created if
					// it does not exist.
					if (CheckBox30.Checked == true) {oKey.SetValue(regval,1); }
					else { oKey.SetValue(regval,0);}						
				}
				oKey.Close();
			}
			catch(System.Exception ex)
			{	
				MessageBox.Show(ex.Message.ToString());				
			}

		}


		
		/// <summary>
		/// Set Address Connection (QoS)
		/// </summary>
		private void SetCB31()
		{	
			string regkey = @"Comm\ConnMgr\Providers\{7C4B7A38-5FF7-4bc1-80F6-5DA7870BB1AA}\Connections";
			string regval="Enabled";

			// This uses the same path scheme as SetCB30 but takes the name from ComboBox11. An
			// empty selection returns before any key is opened.
			regkey = regkey + '\\' + ComboBox11.Text;
			if (ComboBox11.Text == "") { return;}

			try
			{
				RegistryKey oKey = Registry.LocalMachine.CreateSubKey(regkey); 
				if (oKey != null)
				{ 
					// GetConnections and GetConnections2 list only connections whose Enabled is 1.
					// A connection written with 0 here therefore drops out of both boxes on their
					// next scan.
					if (CheckBox31.Checked == true) {oKey.SetValue(regval,1); }
					else { oKey.SetValue(regval,0);}						
				}
				oKey.Close();
			}
			catch(System.Exception ex)
			{	
				MessageBox.Show(ex.Message.ToString());				
			}

		}
		#endregion


		#region Form Events
		/// <summary>
		/// Exit Application and changes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MenuItem3_Click(object sender, System.EventArgs e)
		{
			// Only Ok exits. Cancel returns to the form without applying anything.
			if (Interaction.MsgBox("Do you really want to quit?", MsgBoxStyle.OkCancel, "Warning") == MsgBoxResult.Ok) 
			{
				// Close the programme 
				Application.Exit();
			}
		}

		/// <summary>
		/// Run all functions and reset the device
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MenuItem2_Click(object sender, System.EventArgs e)
		{
			
			// Cancel leaves the registry untouched. Ok applies every setting and then shows the
			// reset screen.
			if (Interaction.MsgBox("OK to activate changes and soft reset the device?", (MsgBoxStyle.OkCancel | MsgBoxStyle.Critical), "Soft Resetting") == MsgBoxResult.Ok)
			{
				// The setters run one after another. A setter that catches its own exception shows
				// it and lets the rest continue.
				SetCB1();
				SetCB2();
				SetCB3();
				SetCB4();
				SetCB5();
				SetCB6();
				SetCB7();
				SetCB8();
				SetCB9();
				SetCB10();
				SetCB11();
				SetCB12();
				SetCB13();
				SetCB14();
				SetCB15();
				SetCB16();
				SetCB17();
				SetCB18();
				SetCB19();
				SetCB20();
				SetCB21();
				SetCB22();
				SetCB23();
				SetCB24();
				SetCB25();
				SetCB26();
				SetCB27();
				SetCB28();
				SetCB29();
				SetCB30();
				SetCB31();
				
				// Show reset screen
				reset newInstance=new reset();
				// ShowDialog blocks until the reset form closes.
				newInstance.ShowDialog();
				newInstance=null;
			}


		}


		/// <summary>
		/// Show Info Form
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MenuItem4_Click(object sender, System.EventArgs e)
		{
			// The info form is shown modally and the handler waits until it closes.
			info newInstance=new info();
			newInstance.ShowDialog();
			newInstance=null;
		}

		#endregion

		#region Supply functions
		/// <summary>
		/// Check Installed input methodes
		/// </summary>
		private void GetSIPmethods()
		{
			int keyCount, subKeyCount, i;
			string aKeyname, cVal;

			string CLID="CLSID";
			RegistryKey aKey,bKey;

			ArrayList nr=new ArrayList();
			ArrayList Keys=new ArrayList();
			

			// This opens HKEY_CLASSES_ROOT\CLSID. Each of its subkeys is one class, named by its
			// CLSID.
			aKey=Registry.ClassesRoot.CreateSubKey(CLID);	
	
			string[] entryNames = aKey.GetSubKeyNames();
			keyCount = entryNames.Length;
			cVal="";

			// For each class key, the code looks for a direct subkey named IsSIPInputMethod. The
			// comparison is exact and case-sensitive.
			for (i = 0; i <= keyCount- 1; i++)
			{
				aKeyname = CLID +'\\'+ entryNames[i];
				bKey = Registry.ClassesRoot.CreateSubKey(aKeyname); 
				string[] entryNames2 = bKey.GetSubKeyNames();
				subKeyCount=entryNames2.Length;
				int j;
				for (j = 0; j <= subKeyCount-1; j++)
				{
					if (entryNames2[j] == "IsSIPInputMethod")
					{
						inhoud=entryNames[i];						
						// The display name is the class key's default value read by SIPname. It
						// becomes an empty string when SIPname returns null.
						inhoud=System.Convert.ToString(SIPname(aKeyname));						
						// A matching class is added both to ComboBox8.Items and to Sips as a
						// SIPDesc pairing its CLSID with its display name.
						nr.Add(entryNames[i]);
						Keys.Add(inhoud);
						ComboBox8.Items.Add(inhoud);
						Sips.Add(new SIPDesc(entryNames[i],inhoud));
					}
				}
				bKey.Close();
			}
			aKey.Close();
			// The combo box is bound to Sips after the scan. getClsid serves as the value and
			// getName as the text, and SetCB22 reads the value back through SelectedValue.
			ComboBox8.ValueMember="getClsid";
			ComboBox8.DisplayMember="getName";
			ComboBox8.DataSource=Sips;

		}

		/// <summary>
		/// Checks connections in the ConnMgr (QoS), set corresponding indicator
		/// and fill combo boxes on Tab4 which personal connection state can be altered
		/// </summary>
		private void GetConnections()
		{
			// Check HKLM:\Comm\ConnMgr\Providers\{7C4B7A38-5FF7-4bc1-80F6-5DA7870BB1AA}\Connections

			int keyCount;
			ArrayList Keys=new ArrayList();
			ArrayList nr=new ArrayList();

			string regkey, aKeyname, cVal;

			int i;

			regkey = @"Comm\ConnMgr\Providers\{7C4B7A38-5FF7-4bc1-80F6-5DA7870BB1AA}\Connections";

			RegistryKey bKey = null;

			try
			{
				// The key is opened read-only. If it is missing, the GetSubKeyNames call fails and
				// control goes to the catch, which shows the same message as the empty case.
				RegistryKey oKey = Registry.LocalMachine.OpenSubKey(regkey);
			
				string[] entryNames = oKey.GetSubKeyNames();
				keyCount = entryNames.Length;

				// With no connection subkeys, the Connections flag is cleared, both combo boxes
				// are emptied and the user is told before the method returns.
				if (keyCount == 0)
				{
					Connections=false;
					ComboBox10.Items.Clear(); 
					ComboBox11.Items.Clear(); 
					Interaction.MsgBox("No connections defined!",MsgBoxStyle.Information ,"Warning");
					return;
				}


				Connections=true;

				for (i = 0; i <= keyCount - 1; i++)
				{	
					aKeyname = regkey +'\\'+ entryNames[i];
					bKey = Registry.LocalMachine.CreateSubKey(aKeyname); 
					// Convert.ToInt32 turns a missing Enabled value into 0, so only connections
					// whose Enabled is exactly 1 are listed.
					if (Convert.ToInt32(bKey.GetValue("Enabled")) == 1)
					{
						cVal=entryNames[i];
						nr.Add(entryNames[i]);
						Keys.Add(cVal);
						// Each enabled connection goes into both combo boxes and into Conns. The
						// name serves as both its key and its display text.
						ComboBox10.Items.Add(cVal);	
						ComboBox11.Items.Add(cVal);	
						Conns.Add(new SIPDesc(entryNames[i],cVal));
					}
				}				

				// Only ComboBox10 is bound here, to Conns. ComboBox11 gets its binding from
				// GetConnections2.
				ComboBox10.DisplayMember="getName";
				ComboBox10.DataSource=Conns;

				oKey.Close(); 
				bKey.Close(); 

				oKey.Dispose();
				bKey.Dispose();	
			

			}
			catch(System.Exception ex)
			{	
				// On any failure, the user sees the "no connections" message and both boxes are
				// cleared. The Connections flag keeps whatever value it had before.
				Interaction.MsgBox("No connections defined!",MsgBoxStyle.Information ,"Warning");
				//catch no registry value, msg to user
				
				ComboBox10.Items.Clear(); 
				ComboBox11.Items.Clear(); 
			}
		}


		/// <summary>
		/// Checks enabled connections in the ConnMgr (QoS) and fills the combo box
		/// in which their state can be altered
		/// </summary>
		private void GetConnections2()
		{
			// Check HKLM:\Comm\ConnMgr\Providers\{7C4B7A38-5FF7-4bc1-80F6-5DA7870BB1AA}\Connections

			int keyCount;
			ArrayList Keys=new ArrayList();
			ArrayList nr=new ArrayList();

			string regkey, aKeyname, cVal;

			int i;

			regkey = @"Comm\ConnMgr\Providers\{7C4B7A38-5FF7-4bc1-80F6-5DA7870BB1AA}\Connections";

			RegistryKey bKey = null;

			try
			{
				// This runs the same scan as GetConnections but shows no message box, and it fills
				// only ComboBox11 and Conns2.
				RegistryKey oKey = Registry.LocalMachine.OpenSubKey(regkey);
			
				string[] entryNames = oKey.GetSubKeyNames();
				keyCount = entryNames.Length;

				if (keyCount == 0)
				{
					// Even though this method fills only ComboBox11, both boxes are cleared when
					// no connections exist.
					Connections=false;
					ComboBox10.Items.Clear(); 
					ComboBox11.Items.Clear(); 
					return;
				}


				Connections=true;

				for (i = 0; i <= keyCount - 1; i++)
				{	
					aKeyname = regkey +'\\'+ entryNames[i];
					bKey = Registry.LocalMachine.CreateSubKey(aKeyname); 
					if (Convert.ToInt32(bKey.GetValue("Enabled")) == 1)
					{
						cVal=entryNames[i];
						nr.Add(entryNames[i]);
						Keys.Add(inhoud);
						ComboBox11.Items.Add(cVal);	
						Conns2.Add(new SIPDesc(entryNames[i],cVal));
					}
				}				
				
				// ComboBox11 is bound to Conns2 and shows each entry's getName.
				ComboBox11.DisplayMember="getName";
				ComboBox11.DataSource=Conns2;
				

				oKey.Close(); 
				bKey.Close(); 

				oKey.Dispose();
				bKey.Dispose();	
			

			}
			catch(System.Exception ex)
			{	
				// A failure is silent here: both boxes are cleared and nothing is shown to the
				// user.
				ComboBox10.Items.Clear(); 
				ComboBox11.Items.Clear(); 
				
			}
		}

		/// <summary>
		/// Gets the name of the input method
		/// </summary>
		/// <param name="mKey"></param>
		/// <returns></returns>
		private object SIPname(object mKey)
		{
			RegistryKey aKey;
			object bVal,  result=null;

			try
			{
				// The argument is a path under HKEY_CLASSES_ROOT such as CLSID\{...}.
				aKey=Registry.ClassesRoot.CreateSubKey(System.Convert.ToString(mKey));				
				// The empty name reads the key's default value, which is the class's display name.
				bVal=aKey.GetValue("");

				result=bVal;

				aKey.Close();
			}
			catch(System.Exception ex)
			{	
				MessageBox.Show(ex.Message.ToString());				
			}

			// The result is null when the default value is absent or the read threw; in the second
			// case the error has already been shown.
			return result;
		}


		/// <summary>
		/// Show warning about Char set settings
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ComboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The selected item is converted to a number and compared with 32768. Only that value
			// triggers the warning.
			if (Convert.ToDouble(ComboBox1.SelectedItem) == 32768)
			{
				// The button the user picks is not read, so both Ok and Cancel just close the
				// warning and keep the selection.
				Interaction.MsgBox("This setting might not work correctly on every device",MsgBoxStyle.OkCancel ,"Warning");
			}

			return;
		}
		#endregion
	}
}
