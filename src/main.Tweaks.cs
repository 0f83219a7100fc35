/*
 * Loads registry settings into the form's check boxes and combo boxes, and writes check box
 * choices back to fixed registry values. Each getCB method takes a key path and a value name as
 * objects and converts them to strings. It then opens that key under one hive, reads the value,
 * sets its own controls and closes the key. It always returns null, so callers see its result only
 * on the form. The SetCB methods carry their own key paths and value names and write values chosen
 * by a check box, and in one case by a combo box's text. Every registry call sits in a try block
 * whose catch shows the exception message in a message box and then returns normally, so one
 * failing setting does not stop the caller from going on to the next.
 */
namespace RegistryWizard
{
    using System;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using OpenNETCF.Win32;

    public partial class main : Form
    {
        /// <summary>
        /// Reads a number under the local machine hive into CheckBox15. IntegerType.FromObject
        /// turns an absent value into 0, so a missing value clears the box and any nonzero number
        /// checks it. A string that is not a number throws, and the catch reports it.
        /// </summary>
        public object getCB15(object mkey, object mitem)
        {
            object result = null;
            try
            {
                // CreateSubKey opens the key or creates it when it is missing, so reading a
                // setting can leave a new, empty key behind. getCB29 to getCB31 use OpenSubKey
                // instead.
                RegistryKey key = Registry.LocalMachine.CreateSubKey(StringType.FromObject(mkey));
                if (key == null)
                {
                    this.CheckBox15.Checked = false;
                }
                else if (IntegerType.FromObject(key.GetValue(StringType.FromObject(mitem))) == 0)
                {
                    this.CheckBox15.Checked = false;
                }
                else
                {
                    this.CheckBox15.Checked = true;
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Reads a code string under the current user hive and sets two controls from it. ComboBox5
        /// selects the item that matches the code, and CheckBox16 shows whether a code other than 0
        /// is set. For example, "040c" matches the case-ignoring test for index 5 and checks the
        /// box. An absent value matches no code, selects item 0 and leaves the box clear.
        /// </summary>
        public object getCB16(object mkey, object mitem)
        {
            object result = null;
            try
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(StringType.FromObject(mkey));
                if (key == null)
                {
                    this.CheckBox16.Checked = false;
                    this.ComboBox5.SelectedIndex = 0;
                }
                else
                {
                    // The raw object is kept rather than converted, because the codes are matched
                    // as text and the later test must still see an absent value as null.
                    object objectValue = key.GetValue(StringType.FromObject(mitem));
                    // Codes with letters are compared ignoring case, as SetCB16 writes "041d" and
                    // "081d". The order of ComboBox5's items must match indexes 1 to 11 here, as in
                    // SetCB16, and item 0 serves as the fallback for an unknown code.
                    if (ObjectType.ObjTst(objectValue, "0809", false) == 0)
                    {
                        this.ComboBox5.SelectedIndex = 1;
                    }
                    else if (ObjectType.ObjTst(objectValue, "0409", false) == 0)
                    {
                        this.ComboBox5.SelectedIndex = 2;
                    }
                    else if (ObjectType.ObjTst(objectValue, "0407", false) == 0)
                    {
                        this.ComboBox5.SelectedIndex = 3;
                    }
                    else if (ObjectType.ObjTst(objectValue, "0419", false) == 0)
                    {
                        this.ComboBox5.SelectedIndex = 4;
                    }
                    else if (ObjectType.ObjTst(objectValue, "040C", true) == 0)
                    {
                        this.ComboBox5.SelectedIndex = 5;
                    }
                    else if (ObjectType.ObjTst(objectValue, "0410", false) == 0)
                    {
                        this.ComboBox5.SelectedIndex = 6;
                    }
                    else if (ObjectType.ObjTst(objectValue, "040A", true) == 0)
                    {
                        this.ComboBox5.SelectedIndex = 7;
                    }
                    else if (ObjectType.ObjTst(objectValue, "041D", true) == 0)
                    {
                        this.ComboBox5.SelectedIndex = 8;
                    }
                    else if (ObjectType.ObjTst(objectValue, "081D", true) == 0)
                    {
                        this.ComboBox5.SelectedIndex = 9;
                    }
                    else if (ObjectType.ObjTst(objectValue, "040B", true) == 0)
                    {
                        this.ComboBox5.SelectedIndex = 10;
                    }
                    else if (ObjectType.ObjTst(objectValue, "0414", false) == 0)
                    {
                        this.ComboBox5.SelectedIndex = 11;
                    }
                    else
                    {
                        this.ComboBox5.SelectedIndex = 0;
                    }
                    // An absent value or 0 clears the box. Comparing with the string "0" keeps a
                    // code with letters, such as "040C", from being converted to a number.
                    if ((objectValue == null) || (ObjectType.ObjTst(objectValue, "0", false) == 0))
                    {
                        this.CheckBox16.Checked = false;
                    }
                    else
                    {
                        this.CheckBox16.Checked = true;
                    }
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Checks CheckBox17 only when the value compares equal to 2. An absent value or any other
        /// value clears it. A missing key also clears it.
        /// </summary>
        public object getCB17(object mkey, object mitem)
        {
            object result = null;
            try
            {
                RegistryKey key = Registry.LocalMachine.CreateSubKey(StringType.FromObject(mkey));
                if (key == null)
                {
                    this.CheckBox17.Checked = false;
                }
                else
                {
                    object objectValue = key.GetValue(StringType.FromObject(mitem));
                    // BitOrObj receives both Boolean results already computed and returns them
                    // combined as an object. BooleanType.FromObject turns that object back into a
                    // bool for the if.
                    if (BooleanType.FromObject(ObjectType.BitOrObj(objectValue == null, ObjectType.ObjTst(objectValue, 2, false) != 0)))
                    {
                        this.CheckBox17.Checked = false;
                    }
                    else if (ObjectType.ObjTst(objectValue, 2, false) == 0)
                    {
                        this.CheckBox17.Checked = true;
                    }
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Maps the value onto CheckBox18 and ComboBox7. A value of 0, or an absent value read as
        /// 0, clears the box and selects item 0. The numbers 0x1000, 0x2000 and 0x4000 select items
        /// 1 to 3. These are the same three numbers SetCB5 writes from ComboBox6 indexes 0 to 2,
        /// shifted by one here; for example, 0x2000 (8192) selects item 2.
        /// </summary>
        public object getCB18(object mkey, object mitem)
        {
            object result = null;
            try
            {
                RegistryKey key = Registry.LocalMachine.CreateSubKey(StringType.FromObject(mkey));
                if (key == null)
                {
                    this.CheckBox18.Checked = false;
                }
                else
                {
                    int num = IntegerType.FromObject(key.GetValue(StringType.FromObject(mitem)));
                    if (num == 0)
                    {
                        this.CheckBox18.Checked = false;
                        this.ComboBox7.SelectedIndex = 0;
                    }
                    else
                    {
                        switch (num)
                        {
                            case 0x1000:
                                this.ComboBox7.SelectedIndex = 1;
                                break;

                            case 0x2000:
                                this.ComboBox7.SelectedIndex = 2;
                                break;

                            case 0x4000:
                                this.ComboBox7.SelectedIndex = 3;
                                break;

                            default:
                                this.ComboBox7.SelectedIndex = 0;
                                break;
                        }
                        // Runs for every nonzero value, so a number the switch does not know still
                        // checks the box while item 0 stays selected.
                        this.CheckBox18.Checked = true;
                    }
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Checks CheckBox19 when the stored string begins with \Storage Card. That text is exactly
        /// 13 characters, the length passed to Strings.Left. The comparison is binary, so letter
        /// case must match. A shorter string or any other prefix leaves the box unchecked.
        /// </summary>
        public object getCB19(object mkey, object mitem)
        {
            object result = null;
            try
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(StringType.FromObject(mkey));
                if (key == null)
                {
                    this.CheckBox19.Checked = false;
                }
                else if (StringType.StrCmp(Strings.Left(StringType.FromObject(key.GetValue(StringType.FromObject(mitem))), 13), @"\Storage Card", false) == 0)
                {
                    this.CheckBox19.Checked = true;
                }
                else
                {
                    this.CheckBox19.Checked = false;
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// The mapping is inverted: a value of 1 clears CheckBox20, and every other number checks
        /// it, including an absent value read as 0.
        /// </summary>
        public object getCB20(object mkey, object mitem)
        {
            object result = null;
            try
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(StringType.FromObject(mkey));
                if (key == null)
                {
                    this.CheckBox20.Checked = false;
                }
                else if (IntegerType.FromObject(key.GetValue(StringType.FromObject(mitem))) == 1)
                {
                    this.CheckBox20.Checked = false;
                }
                else
                {
                    this.CheckBox20.Checked = true;
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Defaults to checked: a missing key or an absent value checks CheckBox21, and a value of
        /// 0 clears it. Any other value matches neither branch and leaves the box in its earlier
        /// state.
        /// </summary>
        public object getCB21(object mkey, object mitem)
        {
            object result = null;
            try
            {
                RegistryKey key = Registry.LocalMachine.CreateSubKey(StringType.FromObject(mkey));
                if (key == null)
                {
                    this.CheckBox21.Checked = true;
                }
                else
                {
                    object objectValue = key.GetValue(StringType.FromObject(mitem));
                    if (objectValue == null)
                    {
                        this.CheckBox21.Checked = true;
                    }
                    else if (ObjectType.ObjTst(objectValue, 0, false) == 0)
                    {
                        this.CheckBox21.Checked = false;
                    }
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Reads an identifier string from the current user key and builds a class key path by
        /// prefixing it with \CLSID\. It opens that path under the classes root with CreateSubKey,
        /// so the path is created if it is missing. ComboBox8 is then pointed at the identifier
        /// through SelectedValue, which selects the item whose value member equals it.
        /// </summary>
        public object getCB22(object mkey, object mitem)
        {
            object result = null;
            RegistryKey key2 = null;
            try
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(StringType.FromObject(mkey));
                if (key == null)
                {
                    this.CheckBox22.Checked = false;
                }
                else
                {
                    // StrCatObj joins the prefix and the stored object as strings; for example, an
                    // identifier X gives the path \CLSID\X.
                    object clsidPath = ObjectType.StrCatObj(@"\CLSID\", key.GetValue(StringType.FromObject(mitem)));
                    key2 = Registry.ClassesRoot.CreateSubKey(StringType.FromObject(clsidPath));
                    string sImage = StringType.FromObject(key2.GetValue(""));
                    // The same stored value is read again here, so the combo shows the identifier
                    // whose class key was just opened. Refresh then redraws the control.
                    this.ComboBox8.SelectedValue = key.GetValue(StringType.FromObject(mitem));
                    this.ComboBox8.Refresh();
                }
                key2.Close();
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Sets CheckBox23 only for two numbers: 1 checks it, and 0 clears it (an absent value also
        /// reads as 0). Any other number leaves the box as it was.
        /// </summary>
        public object getCB23(object mkey, object mitem)
        {
            object result = null;
            try
            {
                RegistryKey key = Registry.LocalMachine.CreateSubKey(StringType.FromObject(mkey));
                if (key == null)
                {
                    this.CheckBox23.Checked = false;
                }
                else
                {
                    int num = IntegerType.FromObject(key.GetValue(StringType.FromObject(mitem)));
                    if (num == 1)
                    {
                        this.CheckBox23.Checked = true;
                    }
                    else if (num == 0)
                    {
                        this.CheckBox23.Checked = false;
                    }
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Uses the same mapping as getCB23, for CheckBox24: 1 checks the box, 0 or an absent value
        /// clears it, and other numbers change nothing.
        /// </summary>
        public object getCB24(object mkey, object mitem)
        {
            object result = null;
            try
            {
                RegistryKey key = Registry.LocalMachine.CreateSubKey(StringType.FromObject(mkey));
                if (key == null)
                {
                    this.CheckBox24.Checked = false;
                }
                else
                {
                    int num = IntegerType.FromObject(key.GetValue(StringType.FromObject(mitem)));
                    if (num == 1)
                    {
                        this.CheckBox24.Checked = true;
                    }
                    else if (num == 0)
                    {
                        this.CheckBox24.Checked = false;
                    }
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Sets CheckBox25 and ComboBox9 from three known values. A value of 0, or an absent value,
        /// clears the box and selects item 2. A value of 8 checks the box and selects item 0, and
        /// 0x10 (16) checks it and selects item 1. Any other value matches no case and leaves both
        /// controls as they were.
        /// </summary>
        public object getCB25(object mkey, object mitem)
        {
            object result = null;
            try
            {
                RegistryKey key = Registry.LocalMachine.CreateSubKey(StringType.FromObject(mkey));
                if (key == null)
                {
                    this.CheckBox25.Checked = false;
                }
                else
                {
                    switch (IntegerType.FromObject(key.GetValue(StringType.FromObject(mitem))))
                    {
                        case 0:
                            this.CheckBox25.Checked = false;
                            this.ComboBox9.SelectedIndex = 2;
                            break;

                        case 8:
                            this.CheckBox25.Checked = true;
                            this.ComboBox9.SelectedIndex = 0;
                            break;

                        case 0x10:
                            this.CheckBox25.Checked = true;
                            this.ComboBox9.SelectedIndex = 1;
                            break;
                    }
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Unlike getCB23, only 1 checks CheckBox26, and every other number clears it, so an
        /// unexpected value shows as off.
        /// </summary>
        public object getCB26(object mkey, object mitem)
        {
            object result = null;
            try
            {
                RegistryKey key = Registry.LocalMachine.CreateSubKey(StringType.FromObject(mkey));
                if (key == null)
                {
                    this.CheckBox26.Checked = false;
                }
                else
                {
                    int num = IntegerType.FromObject(key.GetValue(StringType.FromObject(mitem)));
                    if (num == 1)
                    {
                        this.CheckBox26.Checked = true;
                    }
                    else
                    {
                        this.CheckBox26.Checked = false;
                    }
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Uses the same rule as getCB26, for CheckBox27: 1 checks the box and every other number
        /// clears it.
        /// </summary>
        public object getCB27(object mkey, object mitem)
        {
            object result = null;
            try
            {
                RegistryKey key = Registry.LocalMachine.CreateSubKey(StringType.FromObject(mkey));
                if (key == null)
                {
                    this.CheckBox27.Checked = false;
                }
                else
                {
                    int num = IntegerType.FromObject(key.GetValue(StringType.FromObject(mitem)));
                    if (num == 1)
                    {
                        this.CheckBox27.Checked = true;
                    }
                    else
                    {
                        this.CheckBox27.Checked = false;
                    }
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Uses the same rule as getCB26, for CheckBox28: 1 checks the box and every other number
        /// clears it.
        /// </summary>
        public object getCB28(object mkey, object mitem)
        {
            object result = null;
            try
            {
                RegistryKey key = Registry.LocalMachine.CreateSubKey(StringType.FromObject(mkey));
                if (key == null)
                {
                    this.CheckBox28.Checked = false;
                }
                else
                {
                    int num = IntegerType.FromObject(key.GetValue(StringType.FromObject(mitem)));
                    if (num == 1)
                    {
                        this.CheckBox28.Checked = true;
                    }
                    else
                    {
                        this.CheckBox28.Checked = false;
                    }
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Uses OpenSubKey, which opens a key without creating it. A missing key returns null,
        /// clears CheckBox29 and leaves the registry unchanged. The null test before Close is
        /// needed for that case.
        /// </summary>
        public object getCB29(object mkey, object mitem)
        {
            object result = null;
            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(StringType.FromObject(mkey));
                if (key == null)
                {
                    this.CheckBox29.Checked = false;
                }
                else
                {
                    int num = IntegerType.FromObject(key.GetValue(StringType.FromObject(mitem)));
                    if (num == 1)
                    {
                        this.CheckBox29.Checked = true;
                    }
                    else
                    {
                        this.CheckBox29.Checked = false;
                    }
                }
                if (key != null)
                {
                    key.Close();
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// Runs only when the Connections flag is set; otherwise it returns null without touching
        /// CheckBox30. It reads the fixed value AlwaysOn from a subkey named after the connection
        /// chosen in ComboBox10. That value reads as 0 when absent and so clears the box; only 1
        /// checks it.
        /// </summary>
        public object getCB30(object mkey, object mitem)
        {
            object result = null;
            if (this.Connections)
            {
                // Appends the combo text as one more path level. For example, mkey A and combo
                // text B give the path A\B. The reassigned mkey is only a local copy of the
                // argument.
                mkey = ObjectType.StrCatObj(ObjectType.StrCatObj(mkey, @"\"), this.ComboBox10.Text);
                try
                {
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(StringType.FromObject(mkey));
                    if (key == null)
                    {
                        this.CheckBox30.Checked = false;
                    }
                    else
                    {
                        int num = IntegerType.FromObject(key.GetValue("AlwaysOn"));
                        if (num == 1)
                        {
                            this.CheckBox30.Checked = true;
                        }
                        else
                        {
                            this.CheckBox30.Checked = false;
                        }
                    }
                    if (key != null)
                    {
                        key.Close();
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message.ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// Like getCB30, but for the connection chosen in ComboBox11 and CheckBox31, and it reads the
        /// connection's "Enabled" value, which SetCB31 writes.
        /// </summary>
        public object getCB31(object mkey, object mitem)
        {
            object result = null;
            if (this.Connections)
            {
                // The path is built from ComboBox11 here, so this check box and CheckBox30 can
                // each show a different connection.
                mkey = ObjectType.StrCatObj(ObjectType.StrCatObj(mkey, @"\"), this.ComboBox11.Text);
                try
                {
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(StringType.FromObject(mkey));
                    if (key == null)
                    {
                        this.CheckBox31.Checked = false;
                    }
                    else
                    {
                        // An absent Enabled value reads as 0 and clears the box, like any value
                        // other than 1.
                        int num = IntegerType.FromObject(key.GetValue("Enabled"));
                        if (num == 1)
                        {
                            this.CheckBox31.Checked = true;
                        }
                        else
                        {
                            this.CheckBox31.Checked = false;
                        }
                    }
                    if (key != null)
                    {
                        key.Close();
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message.ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// Writes AniType as an int under the local machine hive: 0 when CheckBox1 is checked, and
        /// 6 when it is not.
        /// </summary>
        private void SetCB1()
        {
            string regkey = @"SYSTEM\GWE\Menu";
            string name = "AniType";
            int checkedValue = 0;
            int uncheckedValue = 6;
            try
            {
                RegistryKey key = Registry.LocalMachine.CreateSubKey(regkey);
                if (key != null)
                {
                    if (this.CheckBox1.Checked)
                    {
                        key.SetValue(name, checkedValue);
                    }
                    else
                    {
                        key.SetValue(name, uncheckedValue);
                    }
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
        }

        /// <summary>
        /// With CheckBox2 checked, writes the whole-number part of ComboBox1's text as the limit.
        /// Otherwise it writes the default limit string.
        /// </summary>
        private void SetCB2()
        {
            string regkey = @"SYSTEM\GDI\GLYPHCACHE";
            string name = "limit";
            // StringType.FromInteger gives decimal text, so 0x2000 is stored as the string 8192.
            string defaultLimit = StringType.FromInteger(0x2000);
            try
            {
                RegistryKey key = Registry.LocalMachine.CreateSubKey(regkey);
                if (key != null)
                {
                    if (this.CheckBox2.Checked)
                    {
                        // Conversion.Int truncates the combo text, so "4096.7" becomes "4096". The
                        // limit is stored as a string, not a DWORD; an empty or non-numeric entry
                        // throws here, and the catch reports it.
                        string limit = StringType.FromObject(Conversion.Int(this.ComboBox1.Text));
                        key.SetValue(name, limit);
                    }
                    else
                    {
                        key.SetValue(name, defaultLimit);
                    }
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
        }

        /// <summary>
        /// When checked, writes the two rate mask values as the ints 1 and 8. When unchecked,
        /// writes the first mask as the string "1" rather than a number, and removes the second.
        /// </summary>
        private void SetCB3()
        {
            string regkey = @"COMM\TNETWLN1\PARMS";
            try
            {
                RegistryKey key = Registry.LocalMachine.CreateSubKey(regkey);
                if (key != null)
                {
                    if (this.CheckBox3.Checked)
                    {
                        key.SetValue("dot11SupportedRateMask", 1);
                        key.SetValue("dot11SupportedRateMaskG", 8);
                    }
                    else
                    {
                        key.SetValue("dot11SupportedRateMask", "1");
                        // The false argument makes DeleteValue do nothing, instead of throwing,
                        // when the value is already absent.
                        key.DeleteValue("dot11SupportedRateMaskG", false);
                    }
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
        }

        /// <summary>
        /// The mapping is inverted and the values are stored as strings: checked writes "0" and
        /// unchecked writes "1".
        /// </summary>
        private void SetCB4()
        {
            string regkey = @"System\GDI\ClearTypeSettings";
            string name = "OffOnRotation";
            string checkedValue = "0";
            string uncheckedValue = "1";
            try
            {
                RegistryKey key = Registry.LocalMachine.CreateSubKey(regkey);
                if (key != null)
                {
                    if (this.CheckBox4.Checked)
                    {
                        key.SetValue(name, checkedValue);
                    }
                    else
                    {
                        key.SetValue(name, uncheckedValue);
                    }
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
        }

        /// <summary>
        /// Maps ComboBox6's selection to a number that is written to two keys. When CheckBox5 is
        /// checked, that number goes to both CacheSize and ReplStoreCacheSize, and EnableCache is
        /// set to 1. For example, index 1 writes 8192 to both. When the box is unchecked, all three
        /// values are set to 0 whatever the selection is.
        /// </summary>
        private void SetCB5()
        {
            string regkey;
            string filterKey;
            string name;
            string cacheSizeName;
            string enableCacheName;
            int value;
            int enabled;
            RegistryKey key;
            // SelectedIndex is -1 when nothing is selected, which lands in the default case and
            // gives 0. A checked box then enables the cache with both numbers at 0.
            int selectedIndex = this.ComboBox6.SelectedIndex;
            regkey = @"System\StorageManager\FATFS";
            cacheSizeName = "CacheSize";
            switch (selectedIndex)
            {
                case 0:
                    value = 0x1000;
                    break;

                case 1:
                    value = 0x2000;
                    break;

                case 2:
                    value = 0x4000;
                    break;

                default:
                    value = 0;
                    break;
            }
            enableCacheName = "EnableCache";
            enabled = 1;
            filterKey = @"System\StorageManager\Filters\fsreplxfilt";
            name = "ReplStoreCacheSize";
            try
            {
                if (this.CheckBox5.Checked)
                {
                    key = Registry.LocalMachine.CreateSubKey(regkey);
                    // The same number goes to CacheSize here and to ReplStoreCacheSize below, so
                    // the two always match after a checked save.
                    key.SetValue(cacheSizeName, value);
                    key.Close();
                    key = Registry.LocalMachine.CreateSubKey(regkey);
                    key.SetValue(enableCacheName, enabled);
                    key.Close();
                    // Each FATFS write goes through a freshly opened key that is closed before the
                    // next key is opened. The filter key opened here stays open until after the
                    // branch.
                    key = Registry.LocalMachine.CreateSubKey(filterKey);
                    key.SetValue(name, value);
                }
                else
                {
                    key = Registry.LocalMachine.CreateSubKey(regkey);
                    key.SetValue(cacheSizeName, 0);
                    key.Close();
                    key = Registry.LocalMachine.CreateSubKey(regkey);
                    key.SetValue(enableCacheName, 0);
                    key.Close();
                    key = Registry.LocalMachine.CreateSubKey(filterKey);
                    key.SetValue(name, 0);
                }
                // Closes the filter key opened last in whichever branch ran; both FATFS keys were
                // already closed inside the branch.
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
        }

        /// <summary>
        /// Checked removes AutoDomain altogether, with no error if it is already absent. Unchecked
        /// writes a fixed domain string as its value.
        /// </summary>
        private void SetCB6()
        {
            string regkey = @"Software\Microsoft\Pocket MSN";
            string name = "AutoDomain";
            try
            {
                RegistryKey key = Registry.LocalMachine.CreateSubKey(regkey);
                if (key != null)
                {
                    if (this.CheckBox6.Checked)
                    {
                        key.DeleteValue(name, false);
                    }
                    else
                    {
                        key.SetValue(name, "@hotmail.com");
                    }
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
        }

        /// <summary>
        /// Under the current user hive, checked writes EnableIndicator as 1 and unchecked writes 0.
        /// </summary>
        private void SetCB7()
        {
            string regkey = @"ControlPanel\Keybd";
            string name = "EnableIndicator";
            try
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(regkey);
                if (key != null)
                {
                    if (this.CheckBox7.Checked)
                    {
                        key.SetValue(name, 1);
                    }
                    else
                    {
                        key.SetValue(name, 0);
                    }
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
        }

        /// <summary>
        /// The mapping is inverted: checked writes ShowSim as 0 and unchecked writes 1, under the
        /// current user hive.
        /// </summary>
        private void SetCB8()
        {
            string regkey = @"ControlPanel\Phone";
            string name = "ShowSim";
            try
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(regkey);
                if (key != null)
                {
                    if (this.CheckBox8.Checked)
                    {
                        key.SetValue(name, 0);
                    }
                    else
                    {
                        key.SetValue(name, 1);
                    }
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
        }

        /// <summary>
        /// Under the local machine hive, checked writes EnableDifferGprsEdgeIcon as the int 1 and
        /// unchecked writes 0.
        /// </summary>
        private void SetCB9()
        {
            string regkey = @"Drivers\BuiltIn\RIL";
            string name = "EnableDifferGprsEdgeIcon";
            try
            {
                RegistryKey key = Registry.LocalMachine.CreateSubKey(regkey);
                if (key != null)
                {
                    if (this.CheckBox9.Checked)
                    {
                        key.SetValue(name, 1);
                    }
                    else
                    {
                        key.SetValue(name, 0);
                    }
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
        }

        /// <summary>
        /// Under the local machine hive, checked writes SMSNoSentMsg as 1 and unchecked writes 0.
        /// </summary>
        private void SetCB10()
        {
            string regkey = @"Software\Microsoft\Inbox\Settings";
            string name = "SMSNoSentMsg";
            try
            {
                RegistryKey key = Registry.LocalMachine.CreateSubKey(regkey);
                if (key != null)
                {
                    if (this.CheckBox10.Checked)
                    {
                        key.SetValue(name, 1);
                    }
                    else
                    {
                        key.SetValue(name, 0);
                    }
                }
                key.Close();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString());
            }
        }
    }
}
