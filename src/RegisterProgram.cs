using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Microsoft.VisualBasic;

namespace Stock_Analysis
{
    /// <summary>
    /// Child form that shows the trial days left and takes a name and key to register the
    /// program. The trial lasts 30 days from the first use; the first-use date and any name and
    /// key entered are kept in Registration.csv in Form1's ConfigPath folder, one "name,value" line
    /// each (FirstUse,yyyy-MM-dd / Name,... / Key,...). Only the licence server can register
    /// the program, and here that is the stand-in in stubs/Licence, which always refuses.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class RegisterProgram : System.Windows.Forms.Form
    {

        #region **********  RegisterProgram Specific Variables  **********
        private Label _lbl_Name;
        private Label _lbl_Key;
        private Label _lbl_Days;
        private TextBox _txt_Name;
        private TextBox _txt_Key;
        private Button _Btn_Register;
        private Button _Btn_Close;

        public virtual Label lbl_Name
        {
            get
            {
                return _lbl_Name;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl_Name = value;
            }
        }

        public virtual Label lbl_Key
        {
            get
            {
                return _lbl_Key;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl_Key = value;
            }
        }

        public virtual Label lbl_Days
        {
            get
            {
                return _lbl_Days;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl_Days = value;
            }
        }

        public virtual TextBox txt_Name
        {
            get
            {
                return _txt_Name;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txt_Name = value;
            }
        }

        public virtual TextBox txt_Key
        {
            get
            {
                return _txt_Key;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txt_Key = value;
            }
        }

        public virtual Button Btn_Register
        {
            get
            {
                return _Btn_Register;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Btn_Register = value;
            }
        }

        public virtual Button Btn_Close
        {
            get
            {
                return _Btn_Close;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Btn_Close = value;
            }
        }
        #endregion

        #region  **********  RegisterProgram Specific Functions  **********
        public RegisterProgram() : base()
        {
            //This call is required by the Windows Form Designer.
            this.InitializeComponent();
            SetupUserInterface();

            // The days left are worked out again each time the window is shown.
            VisibleChanged += (s, e) =>
            {
                if (Visible)
                    ShowRegistration();
            };
        }

        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RegisterProgram
            // 
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(460, 230);
            Name = "RegisterProgram";
            Text = "Register Program";
            ResumeLayout(false);
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        #endregion


        // Declare the Variables for this Form
        private const int TrialDays = 30;
        private const string DateFormat = "yyyy-MM-dd";
        private string EnteredName = "";
        private string EnteredKey = "";
        private bool Registered = false;

        /// <summary>
        /// The key entered once the licence server has accepted it, else "Trial". Form1 takes any
        /// other value than "Trial" as registered (title, About), so a refused key is not given out.
        /// </summary>
        public string Regkey => Registered ? EnteredKey : "Trial";

        /// <summary>The name entered, or "Trial User" when none has been entered.</summary>
        public string RegName => EnteredName.Length > 0 ? EnteredName : "Trial User";

        /// <summary>
        /// Trial days left: 30 minus the whole days since the first use, below 1 once the trial
        /// has run out. Set by LoadRegistrationData.
        /// </summary>
        public int DaysToRegister { get; private set; } = TrialDays;

        /// <summary>The same per-user folder as Form1's ConfigPath, ending in a separator.</summary>
        public readonly string ConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + @"StockTrader\Config\";

        private string RegistrationFile => ConfigPath + "Registration.csv";

        /// <summary>
        /// Reads Registration.csv, writing today as the first-use date when it has none, and
        /// returns true only when the licence server accepts the name and key entered.
        /// </summary>
        public bool LoadRegistrationData()
        {
            string file = RegistrationFile;
            Common_Procedures.CheckFolderExists(file);
            Dictionary<string, string> values = ReadRegistration(file);

            if (!values.ContainsKey("FirstUse"))
            {
                values["FirstUse"] = DateTime.Today.ToString(DateFormat, CultureInfo.InvariantCulture);
                WriteRegistration(file, values);
            }

            // A first-use date that cannot be read counts as long ago, so the trial has run out.
            DateTime firstUse;
            if (!DateTime.TryParseExact(values["FirstUse"], DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out firstUse))
                firstUse = DateTime.MinValue;
            // A first-use date in the future gives no more than the 30 days.
            DaysToRegister = Math.Min(TrialDays, TrialDays - (DateTime.Today - firstUse.Date).Days);

            EnteredName = values.ContainsKey("Name") ? values["Name"] : "";
            EnteredKey = values.ContainsKey("Key") ? values["Key"] : "";

            // The licence server is asked only when a key was entered.
            Registered = EnteredKey.Length > 0 && LicenceServer.Validate(EnteredName, EnteredKey);
            return Registered;
        }

        private static Dictionary<string, string> ReadRegistration(string file)
        {
            var values = new Dictionary<string, string>();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    // Only the first comma separates, so a name may contain commas.
                    string[] parts = line.Split(new[] { ',' }, 2);
                    if (parts.Length == 2)
                        values[parts[0].Trim()] = parts[1].Trim();
                }
            }
            return values;
        }

        private static void WriteRegistration(string file, Dictionary<string, string> values)
        {
            var lines = new List<string>();
            foreach (var pair in values)
                lines.Add(pair.Key + "," + pair.Value);
            File.WriteAllLines(file, lines);
        }

        public void SetupUserInterface()
        {
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            // Set again after the border style, which can take the frame out of the client area.
            ClientSize = new Size(460, 230);
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            var font = new Font("Segoe UI", 12F, FontStyle.Bold);

            lbl_Days = new Label()
            {
                Left = 20,
                Top = 15,
                Width = 420,
                Height = 30,
                Font = font,
                TextAlign = ContentAlignment.MiddleCenter
            };

            lbl_Name = new Label() { Left = 20, Top = 60, Width = 80, Height = 30, Font = font, Text = "Name" };
            txt_Name = new TextBox() { Left = 110, Top = 60, Width = 330, Font = font };

            lbl_Key = new Label() { Left = 20, Top = 105, Width = 80, Height = 30, Font = font, Text = "Key" };
            txt_Key = new TextBox() { Left = 110, Top = 105, Width = 330, Font = font };

            // set up button to register with the name and key entered
            Btn_Register = new Button() { Left = 110, Top = 160, Width = 150, Height = 40 };
            Btn_Register.BackColor = Color.LawnGreen;
            Btn_Register.Font = font;
            Btn_Register.Text = "Register";

            // set up button to close the window
            Btn_Close = new Button() { Left = 290, Top = 160, Width = 150, Height = 40 };
            Btn_Close.BackColor = Color.Red;
            Btn_Close.Font = font;
            Btn_Close.Text = "Close";

            Controls.Add(lbl_Days);
            Controls.Add(lbl_Name);
            Controls.Add(txt_Name);
            Controls.Add(lbl_Key);
            Controls.Add(txt_Key);
            Controls.Add(Btn_Register);
            Controls.Add(Btn_Close);

            Btn_Register.Click += Btn_Register_Clicked;
            Btn_Close.Click += Btn_Close_Clicked;
        }

        /// <summary>Fills the text boxes and the label from Registration.csv.</summary>
        private void ShowRegistration()
        {
            LoadRegistrationData();
            txt_Name.Text = EnteredName;
            txt_Key.Text = EnteredKey;
            ShowStatus();
        }

        /// <summary>Shows the trial days left, or that the trial has expired or the program is registered.</summary>
        private void ShowStatus()
        {
            if (Registered)
                lbl_Days.Text = "Registered to " + RegName;
            else if (DaysToRegister > 0)
                lbl_Days.Text = "Trial days left: " + DaysToRegister;
            else
                lbl_Days.Text = "The trial period has expired.";
        }

        public void Btn_Register_Clicked(object sender, EventArgs e)
        {
            string file = RegistrationFile;
            Common_Procedures.CheckFolderExists(file);
            Dictionary<string, string> values = ReadRegistration(file);
            values["Name"] = txt_Name.Text.Trim();
            values["Key"] = txt_Key.Text.Trim();
            WriteRegistration(file, values);

            // LoadRegistrationData asks the licence server with the name and key just stored.
            if (!LoadRegistrationData())
            {
                Interaction.MsgBox("The registration was refused." + "\r\n" + "The program stays in trial mode.", MsgBoxStyle.Exclamation, "Register Program");
            }
            ShowStatus();
        }

        public void Btn_Close_Clicked(object sender, EventArgs e)
        {
            this.Close();
        }

    }  // End of Class
}   // End of Namespace
