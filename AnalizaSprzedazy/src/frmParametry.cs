/*
 * Lets the user choose which columns appear on a printout and whether it prints in landscape, and
 * keeps those choices per user in the registry. The Load event fills the eighteen check boxes and
 * two radio buttons from integer values under a key built from DataInterface.AppRegistryPath.
 * Clicking OK writes the same nineteen value names back, as 0 or 1. Cancel closes the form through
 * its DialogResult without touching the registry. The two handlers share only the key path and the
 * value names, so a name changed in one must be changed in the other.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AnalizaSprzedazy;
using Microsoft.Win32;

#endregion

namespace AnalizaSprzedazy
{
    /// <summary>
    /// Description of frmParametry.
    /// </summary>
    public class frmParametry : Form
    {
        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The twelve RozchodN boxes map one-to-one to the registry values "Rozchod1" to
        /// "Rozchod12". Each is unticked when its value is absent.
        /// </summary>
        private CheckBox chRozchod1;
        private CheckBox chRozchod2;
        private CheckBox chRozchod3;
        private CheckBox chRozchod4;
        private CheckBox chRozchod5;
        private CheckBox chRozchod6;
        private CheckBox chRozchod7;
        private CheckBox chRozchod8;
        private CheckBox chRozchod9;
        private CheckBox chRozchod10;
        private CheckBox chRozchod11;
        private CheckBox chRozchod12;
        /// <summary>
        /// These six boxes are ticked when their value is absent.
        /// </summary>
        private CheckBox chStanBiezacy;
        private CheckBox chPrzychod;
        private CheckBox chRozchodRazem;
        private CheckBox chStanPoczatkowy;
        private CheckBox chSymbol;
        private CheckBox chNazwa;
        /// <summary>
        /// Its Checked state is the only orientation the OK handler saves, under
        /// "OrientacjaPozioma".
        /// </summary>
        private RadioButton rbPoziom;
        /// <summary>
        /// Set on load only as the opposite of rbPoziom and never saved itself.
        /// </summary>
        private RadioButton rbPion;
        /// <summary>
        /// Both radio buttons sit in this box, so WinForms lets only one of them be checked at a
        /// time.
        /// </summary>
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        /// <summary>
        /// This is the form's AcceptButton with DialogResult.OK, so pressing Enter also runs
        /// CmdOKClick and then closes the form.
        /// </summary>
        private Button cmdOK;
        /// <summary>
        /// This is the CancelButton, so Escape closes the form the same way, with nothing saved.
        /// </summary>
        private Button cmdCancel;

        /// <summary>
        /// The constructor only builds the controls. The registry is read on Load, so the form
        /// shows whatever is stored when it is displayed, not when it was constructed.
        /// </summary>
        public frmParametry()
        {
            // Besides the layout, this wires Load to FrmParametryLoad and the OK button's Click to
            // CmdOKClick.
            InitializeComponent();
           
        }


        /// <summary>
        /// Reads the column and orientation choices saved per user under the current user's hive
        /// and applies them before the dialog is shown.
        /// </summary>
        void FrmParametryLoad(object sender, EventArgs e)
        {
            RegistryKey key = null;

            // The same path is built in the OK handler; both must stay identical or saved choices
            // will not be restored.
            string keyName = DataInterface.AppRegistryPath + "\\Parametry\\Wydruk";
            // One variable is reused for all nineteen reads, which is why each read first resets
            // it to that column's default.
            int value = 0;

            // Opened read-only here; if the key is missing it is created so later loads find it,
            // and a null result leaves every control at its designer state.
            key = Registry.CurrentUser.OpenSubKey(keyName);

            // CreateSubKey also creates any missing parent keys on the path. The key it returns
            // can be written, though this handler only reads.
            if (key == null)
                key = Registry.CurrentUser.CreateSubKey(keyName);

            if (key != null)
            {
                // Each value is reset before reading because GetValue returns it as the default
                // when the name is absent; the first six columns default to shown, the twelve
                // issue columns to hidden.
                value = 1;
                // If the stored value is not a number, TryParse writes 0 to value, so a corrupt
                // entry unticks the box instead of keeping the default of 1.
                Int32.TryParse(key.GetValue("Symbol", value).ToString(), out value);
                // Any nonzero number ticks the box. A stored 1 or 7 gives true, and 0 gives false.
                chSymbol.Checked = (value == 0 ? false : true);
                value = 1;
                Int32.TryParse(key.GetValue("Nazwa", value).ToString(), out value);
                chNazwa.Checked = (value == 0 ? false : true);
                value = 1;
                Int32.TryParse(key.GetValue("StanPoczatkowy", value).ToString(), out value);
                chStanPoczatkowy.Checked = (value == 0 ? false : true);
                value = 1;
                Int32.TryParse(key.GetValue("RozchodRazem", value).ToString(), out value);
                chRozchodRazem.Checked = (value == 0 ? false : true);
                value = 1;
                Int32.TryParse(key.GetValue("Przychod", value).ToString(), out value);
                chPrzychod.Checked = (value == 0 ? false : true);
                value = 1;
                Int32.TryParse(key.GetValue("StanBiezacy", value).ToString(), out value);
                chStanBiezacy.Checked = (value == 0 ? false : true);
                // From here the reset value is 0. On a freshly created key with no values,
                // Rozchod1 reads back 0 and its box stays unticked.
                value = 0;
                Int32.TryParse(key.GetValue("Rozchod1", value).ToString(), out value);
                chRozchod1.Checked = (value == 0 ? false : true);
                value = 0;
                Int32.TryParse(key.GetValue("Rozchod2", value).ToString(), out value);
                chRozchod2.Checked = (value == 0 ? false : true);
                value = 0;
                Int32.TryParse(key.GetValue("Rozchod3", value).ToString(), out value);
                chRozchod3.Checked = (value == 0 ? false : true);
                value = 0;
                Int32.TryParse(key.GetValue("Rozchod4", value).ToString(), out value);
                chRozchod4.Checked = (value == 0 ? false : true);
                value = 0;
                Int32.TryParse(key.GetValue("Rozchod5", value).ToString(), out value);
                chRozchod5.Checked = (value == 0 ? false : true);
                value = 0;
                Int32.TryParse(key.GetValue("Rozchod6", value).ToString(), out value);
                chRozchod6.Checked = (value == 0 ? false : true);
                value = 0;
                Int32.TryParse(key.GetValue("Rozchod7", value).ToString(), out value);
                chRozchod7.Checked = (value == 0 ? false : true);
                value = 0;
                Int32.TryParse(key.GetValue("Rozchod8", value).ToString(), out value);
                chRozchod8.Checked = (value == 0 ? false : true);
                value = 0;
                Int32.TryParse(key.GetValue("Rozchod9", value).ToString(), out value);
                chRozchod9.Checked = (value == 0 ? false : true);
                value = 0;
                Int32.TryParse(key.GetValue("Rozchod10", value).ToString(), out value);
                chRozchod10.Checked = (value == 0 ? false : true);
                value = 0;
                Int32.TryParse(key.GetValue("Rozchod11", value).ToString(), out value);
                chRozchod11.Checked = (value == 0 ? false : true);
                value = 0;
                Int32.TryParse(key.GetValue("Rozchod12", value).ToString(), out value);
                chRozchod12.Checked = (value == 0 ? false : true);

                value = 0;
                // Any nonzero value means landscape; absent or unparsable values give portrait.
                // Both buttons are set explicitly so exactly one is checked.
                Int32.TryParse(key.GetValue("OrientacjaPozioma", value).ToString(), out value);
                // A stored 0 or a missing value goes to the portrait branch. A stored 1 goes to
                // the landscape branch.
                if (value == 0)
                {
                    rbPoziom.Checked = false;
                    rbPion.Checked = true;
                }
                else
                {
                    rbPoziom.Checked = true;
                    rbPion.Checked = false;
                }
                // The key is closed only inside the null check, since there is no handle to
                // release when opening and creating both returned null.
                key.Close();
            }
        }

        /// <summary>
        /// Runs only on OK; Cancel has no handler, so closing with it keeps the registry unchanged.
        /// The form closes through the button's DialogResult after this returns.
        /// </summary>
        void CmdOKClick(object sender, EventArgs e)
        {
            RegistryKey key = null;

            // This path must match the one built in the load handler character for character.
            string keyName = DataInterface.AppRegistryPath + "\\Parametry\\Wydruk";

            // Must open writable (second argument true); a read-only key would make SetValue
            // throw.
            key = Registry.CurrentUser.OpenSubKey(keyName, true);

            // The key that CreateSubKey returns has write access, so the SetValue calls below work
            // whichever branch supplied the key.
            if (key == null)
                key = Registry.CurrentUser.CreateSubKey(keyName);

            // If neither call returned a key, nothing is saved and the form still closes with
            // DialogResult.OK.
            if (key != null)
            {
                // Values are written as integers 0 or 1, matching the parse in the load handler,
                // which reads any nonzero as checked.
                key.SetValue("Symbol", (chSymbol.Checked ? 1 : 0));
                key.SetValue("Nazwa", (chNazwa.Checked ? 1 : 0));
                key.SetValue("StanPoczatkowy", (chStanPoczatkowy.Checked ? 1 : 0));
                key.SetValue("RozchodRazem", (chRozchodRazem.Checked ? 1 : 0));
                key.SetValue("Przychod", (chPrzychod.Checked ? 1 : 0));
                key.SetValue("StanBiezacy", (chStanBiezacy.Checked ? 1 : 0));
                // The Rozchod names follow the check box numbers. Renaming one here but not in the
                // load handler would make that column read back as hidden on the next open.
                key.SetValue("Rozchod1", (chRozchod1.Checked ? 1 : 0));
                key.SetValue("Rozchod2", (chRozchod2.Checked ? 1 : 0));
                key.SetValue("Rozchod3", (chRozchod3.Checked ? 1 : 0));
                key.SetValue("Rozchod4", (chRozchod4.Checked ? 1 : 0));
                key.SetValue("Rozchod5", (chRozchod5.Checked ? 1 : 0));
                key.SetValue("Rozchod6", (chRozchod6.Checked ? 1 : 0));
                key.SetValue("Rozchod7", (chRozchod7.Checked ? 1 : 0));
                key.SetValue("Rozchod8", (chRozchod8.Checked ? 1 : 0));
                key.SetValue("Rozchod9", (chRozchod9.Checked ? 1 : 0));
                key.SetValue("Rozchod10", (chRozchod10.Checked ? 1 : 0));
                key.SetValue("Rozchod11", (chRozchod11.Checked ? 1 : 0));
                key.SetValue("Rozchod12", (chRozchod12.Checked ? 1 : 0));
                // Only the landscape flag is stored; portrait is implied by 0, so rbPion needs no
                // value of its own.
                key.SetValue("OrientacjaPozioma", (rbPoziom.Checked ? 1 : 0));
                // Closing the key releases its handle and flushes the values just written.
                key.Close();
            }
        }

        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when called from Dispose, not from a finalizer.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            // This runs whether or not disposing is true, so the form's own window resources are
            // released on both paths.
            base.Dispose(disposing);
        }



        /// <summary>
        /// Tab order runs down the left column of check boxes, then the right column; the OK button
        /// is the accept button and Cancel the cancel button.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmParametry));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chRozchod12 = new System.Windows.Forms.CheckBox();
            this.chRozchod11 = new System.Windows.Forms.CheckBox();
            this.chRozchod10 = new System.Windows.Forms.CheckBox();
            this.chRozchod9 = new System.Windows.Forms.CheckBox();
            this.chRozchod8 = new System.Windows.Forms.CheckBox();
            this.chRozchod7 = new System.Windows.Forms.CheckBox();
            this.chRozchod6 = new System.Windows.Forms.CheckBox();
            this.chRozchod5 = new System.Windows.Forms.CheckBox();
            this.chRozchod4 = new System.Windows.Forms.CheckBox();
            this.chRozchod3 = new System.Windows.Forms.CheckBox();
            this.chRozchod2 = new System.Windows.Forms.CheckBox();
            this.chRozchod1 = new System.Windows.Forms.CheckBox();
            this.chStanBiezacy = new System.Windows.Forms.CheckBox();
            this.chPrzychod = new System.Windows.Forms.CheckBox();
            this.chRozchodRazem = new System.Windows.Forms.CheckBox();
            this.chStanPoczatkowy = new System.Windows.Forms.CheckBox();
            this.chNazwa = new System.Windows.Forms.CheckBox();
            this.chSymbol = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbPion = new System.Windows.Forms.RadioButton();
            this.rbPoziom = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(318, 43);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 25);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "&Anuluj";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(318, 12);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 25);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "&OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.CmdOKClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chRozchod12);
            this.groupBox1.Controls.Add(this.chRozchod11);
            this.groupBox1.Controls.Add(this.chRozchod10);
            this.groupBox1.Controls.Add(this.chRozchod9);
            this.groupBox1.Controls.Add(this.chRozchod8);
            this.groupBox1.Controls.Add(this.chRozchod7);
            this.groupBox1.Controls.Add(this.chRozchod6);
            this.groupBox1.Controls.Add(this.chRozchod5);
            this.groupBox1.Controls.Add(this.chRozchod4);
            this.groupBox1.Controls.Add(this.chRozchod3);
            this.groupBox1.Controls.Add(this.chRozchod2);
            this.groupBox1.Controls.Add(this.chRozchod1);
            this.groupBox1.Controls.Add(this.chStanBiezacy);
            this.groupBox1.Controls.Add(this.chPrzychod);
            this.groupBox1.Controls.Add(this.chRozchodRazem);
            this.groupBox1.Controls.Add(this.chStanPoczatkowy);
            this.groupBox1.Controls.Add(this.chNazwa);
            this.groupBox1.Controls.Add(this.chSymbol);
            this.groupBox1.Location = new System.Drawing.Point(2, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(310, 230);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Widoczność kolumn na wydruku";
            // 
            // chRozchod12
            // 
            this.chRozchod12.AutoSize = true;
            this.chRozchod12.Location = new System.Drawing.Point(164, 203);
            this.chRozchod12.Name = "chRozchod12";
            this.chRozchod12.Size = new System.Drawing.Size(133, 17);
            this.chRozchod12.TabIndex = 17;
            this.chRozchod12.Text = "Rozchód - kolumna 12";
            this.chRozchod12.UseVisualStyleBackColor = true;
            // 
            // chRozchod11
            // 
            this.chRozchod11.AutoSize = true;
            this.chRozchod11.Location = new System.Drawing.Point(164, 180);
            this.chRozchod11.Name = "chRozchod11";
            this.chRozchod11.Size = new System.Drawing.Size(133, 17);
            this.chRozchod11.TabIndex = 16;
            this.chRozchod11.Text = "Rozchód - kolumna 11";
            this.chRozchod11.UseVisualStyleBackColor = true;
            // 
            // chRozchod10
            // 
            this.chRozchod10.AutoSize = true;
            this.chRozchod10.Location = new System.Drawing.Point(164, 157);
            this.chRozchod10.Name = "chRozchod10";
            this.chRozchod10.Size = new System.Drawing.Size(133, 17);
            this.chRozchod10.TabIndex = 15;
            this.chRozchod10.Text = "Rozchód - kolumna 10";
            this.chRozchod10.UseVisualStyleBackColor = true;
            // 
            // chRozchod9
            // 
            this.chRozchod9.AutoSize = true;
            this.chRozchod9.Location = new System.Drawing.Point(164, 134);
            this.chRozchod9.Name = "chRozchod9";
            this.chRozchod9.Size = new System.Drawing.Size(127, 17);
            this.chRozchod9.TabIndex = 14;
            this.chRozchod9.Text = "Rozchód - kolumna 9";
            this.chRozchod9.UseVisualStyleBackColor = true;
            // 
            // chRozchod8
            // 
            this.chRozchod8.AutoSize = true;
            this.chRozchod8.Location = new System.Drawing.Point(164, 111);
            this.chRozchod8.Name = "chRozchod8";
            this.chRozchod8.Size = new System.Drawing.Size(127, 17);
            this.chRozchod8.TabIndex = 13;
            this.chRozchod8.Text = "Rozchód - kolumna 8";
            this.chRozchod8.UseVisualStyleBackColor = true;
            // 
            // chRozchod7
            // 
            this.chRozchod7.AutoSize = true;
            this.chRozchod7.Location = new System.Drawing.Point(164, 88);
            this.chRozchod7.Name = "chRozchod7";
            this.chRozchod7.Size = new System.Drawing.Size(127, 17);
            this.chRozchod7.TabIndex = 12;
            this.chRozchod7.Text = "Rozchód - kolumna 7";
            this.chRozchod7.UseVisualStyleBackColor = true;
            // 
            // chRozchod6
            // 
            this.chRozchod6.AutoSize = true;
            this.chRozchod6.Location = new System.Drawing.Point(10, 203);
            this.chRozchod6.Name = "chRozchod6";
            this.chRozchod6.Size = new System.Drawing.Size(127, 17);
            this.chRozchod6.TabIndex = 8;
            this.chRozchod6.Text = "Rozchód - kolumna 6";
            this.chRozchod6.UseVisualStyleBackColor = true;
            // 
            // chRozchod5
            // 
            this.chRozchod5.AutoSize = true;
            this.chRozchod5.Location = new System.Drawing.Point(10, 180);
            this.chRozchod5.Name = "chRozchod5";
            this.chRozchod5.Size = new System.Drawing.Size(127, 17);
            this.chRozchod5.TabIndex = 7;
            this.chRozchod5.Text = "Rozchód - kolumna 5";
            this.chRozchod5.UseVisualStyleBackColor = true;
            // 
            // chRozchod4
            // 
            this.chRozchod4.AutoSize = true;
            this.chRozchod4.Location = new System.Drawing.Point(10, 157);
            this.chRozchod4.Name = "chRozchod4";
            this.chRozchod4.Size = new System.Drawing.Size(127, 17);
            this.chRozchod4.TabIndex = 6;
            this.chRozchod4.Text = "Rozchód - kolumna 4";
            this.chRozchod4.UseVisualStyleBackColor = true;
            // 
            // chRozchod3
            // 
            this.chRozchod3.AutoSize = true;
            this.chRozchod3.Location = new System.Drawing.Point(10, 134);
            this.chRozchod3.Name = "chRozchod3";
            this.chRozchod3.Size = new System.Drawing.Size(127, 17);
            this.chRozchod3.TabIndex = 5;
            this.chRozchod3.Text = "Rozchód - kolumna 3";
            this.chRozchod3.UseVisualStyleBackColor = true;
            // 
            // chRozchod2
            // 
            this.chRozchod2.AutoSize = true;
            this.chRozchod2.Location = new System.Drawing.Point(10, 111);
            this.chRozchod2.Name = "chRozchod2";
            this.chRozchod2.Size = new System.Drawing.Size(127, 17);
            this.chRozchod2.TabIndex = 4;
            this.chRozchod2.Text = "Rozchód - kolumna 2";
            this.chRozchod2.UseVisualStyleBackColor = true;
            // 
            // chRozchod1
            // 
            this.chRozchod1.AutoSize = true;
            this.chRozchod1.Location = new System.Drawing.Point(10, 88);
            this.chRozchod1.Name = "chRozchod1";
            this.chRozchod1.Size = new System.Drawing.Size(127, 17);
            this.chRozchod1.TabIndex = 3;
            this.chRozchod1.Text = "Rozchód - kolumna 1";
            this.chRozchod1.UseVisualStyleBackColor = true;
            // 
            // chStanBiezacy
            // 
            this.chStanBiezacy.AutoSize = true;
            this.chStanBiezacy.Location = new System.Drawing.Point(164, 65);
            this.chStanBiezacy.Name = "chStanBiezacy";
            this.chStanBiezacy.Size = new System.Drawing.Size(87, 17);
            this.chStanBiezacy.TabIndex = 11;
            this.chStanBiezacy.Text = "Stan bieżący";
            this.chStanBiezacy.UseVisualStyleBackColor = true;
            // 
            // chPrzychod
            // 
            this.chPrzychod.AutoSize = true;
            this.chPrzychod.Location = new System.Drawing.Point(164, 42);
            this.chPrzychod.Name = "chPrzychod";
            this.chPrzychod.Size = new System.Drawing.Size(70, 17);
            this.chPrzychod.TabIndex = 10;
            this.chPrzychod.Text = "Przychód";
            this.chPrzychod.UseVisualStyleBackColor = true;
            // 
            // chRozchodRazem
            // 
            this.chRozchodRazem.AutoSize = true;
            this.chRozchodRazem.Location = new System.Drawing.Point(164, 19);
            this.chRozchodRazem.Name = "chRozchodRazem";
            this.chRozchodRazem.Size = new System.Drawing.Size(106, 17);
            this.chRozchodRazem.TabIndex = 9;
            this.chRozchodRazem.Text = "Rozchód - razem";
            this.chRozchodRazem.UseVisualStyleBackColor = true;
            // 
            // chStanPoczatkowy
            // 
            this.chStanPoczatkowy.AutoSize = true;
            this.chStanPoczatkowy.Location = new System.Drawing.Point(10, 65);
            this.chStanPoczatkowy.Name = "chStanPoczatkowy";
            this.chStanPoczatkowy.Size = new System.Drawing.Size(108, 17);
            this.chStanPoczatkowy.TabIndex = 2;
            this.chStanPoczatkowy.Text = "Stan początkowy";
            this.chStanPoczatkowy.UseVisualStyleBackColor = true;
            // 
            // chNazwa
            // 
            this.chNazwa.AutoSize = true;
            this.chNazwa.Location = new System.Drawing.Point(10, 42);
            this.chNazwa.Name = "chNazwa";
            this.chNazwa.Size = new System.Drawing.Size(94, 17);
            this.chNazwa.TabIndex = 1;
            this.chNazwa.Text = "Nazwa towaru";
            this.chNazwa.UseVisualStyleBackColor = true;
            // 
            // chSymbol
            // 
            this.chSymbol.AutoSize = true;
            this.chSymbol.Location = new System.Drawing.Point(10, 19);
            this.chSymbol.Name = "chSymbol";
            this.chSymbol.Size = new System.Drawing.Size(95, 17);
            this.chSymbol.TabIndex = 0;
            this.chSymbol.Text = "Symbol towaru";
            this.chSymbol.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbPion);
            this.groupBox2.Controls.Add(this.rbPoziom);
            this.groupBox2.Location = new System.Drawing.Point(2, 244);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(310, 54);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Orientacja wydruku";
            // 
            // rbPion
            // 
            this.rbPion.AutoSize = true;
            this.rbPion.Location = new System.Drawing.Point(39, 23);
            this.rbPion.Name = "rbPion";
            this.rbPion.Size = new System.Drawing.Size(65, 17);
            this.rbPion.TabIndex = 0;
            this.rbPion.TabStop = true;
            this.rbPion.Text = "pionowa";
            this.rbPion.UseVisualStyleBackColor = true;
            // 
            // rbPoziom
            // 
            this.rbPoziom.AutoSize = true;
            this.rbPoziom.Location = new System.Drawing.Point(164, 23);
            this.rbPoziom.Name = "rbPoziom";
            this.rbPoziom.Size = new System.Drawing.Size(64, 17);
            this.rbPoziom.TabIndex = 1;
            this.rbPoziom.TabStop = true;
            this.rbPoziom.Text = "pozioma";
            this.rbPoziom.UseVisualStyleBackColor = true;
            // 
            // frmParametry
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(399, 305);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmParametry";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Parametry";
            this.Load += new System.EventHandler(this.FrmParametryLoad);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
