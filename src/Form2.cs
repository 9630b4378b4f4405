using Stock_Analysis;
using Microsoft.VisualBasic;
using Stock_Analysis.My;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Http;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;


namespace Stock_Analysis
{
    /// <summary>
    /// Child form that asks for a market-data service key and hands it to Form1 to be saved for
    /// later runs.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class Form2 : System.Windows.Forms.Form
    {

        // This is a child form to get an API Key for historic loads and realtime data from FMP

        #region **********  Form2 Specific Variables  **********
        private Label _lbl_GetKey;
        private Button _Btn_Save = new Button();
        private Button _Btn_Exit = new Button();
        private TextBox _txt_APIKey;
        private Label _lbl_ClickGetkey;
        private Label _lbl_APIKey;

        public virtual Label lbl_GetKey
        {
            get
            {
                return _lbl_GetKey;
            }
            // Synchronized locks the form instance for the setter, so only one thread at a time
            // replaces this field; reads are not locked.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl_GetKey = value;
            }
        }

        public virtual Button Btn_Save
        {
            get
            {
                return _Btn_Save;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Btn_Save = value;
            }
        }

        public virtual Button Btn_Exit
        {
            get
            {
                return _Btn_Exit;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Btn_Exit = value;
            }
        }

        public virtual TextBox txt_APIKey
        {
            get
            {
                return _txt_APIKey;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txt_APIKey = value;
            }
        }

        public virtual Label lbl_ClickGetkey
        {
            get
            {
                return _lbl_ClickGetkey;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl_ClickGetkey = value;
            }
        }

        public virtual Label lbl_APIKey
        {
            get
            {
                return _lbl_APIKey;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lbl_APIKey = value;
            }
        }

        #endregion

        #region  **********  Form2 Specific Functions  **********
        /// <summary>
        /// Shared folder for all users, ending in a separator so file names can be appended
        /// directly.
        /// </summary>
        public string DefaultLongPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + "SMA" + Path.DirectorySeparatorChar;

        /// <summary>
        /// Per-user folder, also ending in a separator.
        /// </summary>
        public string DefaultConfigPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + "SMA" + Path.DirectorySeparatorChar;

        public Form2() : base()
        {
            //This call is required by the Windows Form Designer.
            this.InitializeComponent();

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

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Form2
            // 
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 450);
            Name = "Form2";

            Text = "Form2";
            ResumeLayout(false);

        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        #endregion


        // Declare the Variables for this Form
        private string APIKEY = "YOUR_API_KEY";
        public string New_Url;


        /// <summary>
        /// Must run before the form is shown, because it sets the url that SetupUserInterface puts
        /// on the link label and builds every control.
        /// </summary>
        public void GetAccessKey(string url)
        {

            New_Url = url;

            this.Text = "Get API Key";
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            // Kept on top so the key prompt is not lost behind the main window.
            TopMost = true;

            // Replaces the FixedDialog style set just above; the last assignment is the one that
            // applies.
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;

            // Define the size of the form and location on screen
            Size = new Size(270, 180);
            // Font defines the Editable text located in the Textbox
            this.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            // Centres the form on the primary screen's working area; with a 270 pixel wide form on
            // a 1920 pixel area, Left is 960 - 135 = 825.
            var screen = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            StartPosition = FormStartPosition.Manual;
            Left = (screen.Width / 2) - (Width / 2);
            Top = (screen.Height / 2) - (Height / 2);

            SetupUserInterface();
        }

        public void SetupUserInterface()
        {
            // Controls are created anew on every call, so calling this twice adds a second set of
            // controls and handlers.
            lbl_ClickGetkey = new Label()
            {
                Left = 40,
                Top = 20,
                Width = 300,
                Text = "Click link below to open Web Site."
            };
            lbl_ClickGetkey.Font = new Font("Segoe UI", 12F, FontStyle.Bold);

            lbl_GetKey = new Label()
            {
                AutoSize = true,
                Text = New_Url
            };
            lbl_GetKey.Font = new Font("Segoe UI", 12F, FontStyle.Bold);

            // Centres the link under the label above it using the link's preferred width, which
            // depends on the url text and font, so New_Url must be set before this point.
            lbl_GetKey.Left = lbl_ClickGetkey.Left + (lbl_ClickGetkey.Width - lbl_GetKey.PreferredWidth) / 2;
            lbl_GetKey.Top = lbl_ClickGetkey.Top + lbl_ClickGetkey.Height + 5;
            lbl_GetKey.ForeColor = Color.Blue;
            lbl_GetKey.Cursor = Cursors.Hand;
            // The new font copies the bold font set above but with only the underline style, so
            // the link is drawn underlined and not bold.
            lbl_GetKey.Font = new Font(lbl_GetKey.Font, FontStyle.Underline);


            // use click event to open label name in web
            lbl_GetKey.Click += (a, s) =>
            {
                GetKey_Clicked();
            };

            txt_APIKey = new TextBox() { Left = 30, Top = 100, Width = 300, AutoSize = true};
            txt_APIKey.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            // lblAPIKey
            // 

            lbl_APIKey = new Label()
            {
                Left = 30,
                Top = 80,
                Width = 300,
                AutoSize = true,
                Text = "Copy and Paste the API Key here"
            };

            lbl_APIKey.Font = new Font("Segoe UI", 12F, FontStyle.Bold);

            // Centres the caption over the text box, then moves the box below the caption with a 5
            // pixel gap, which overrides its initial Top of 100.
            lbl_APIKey.Left = txt_APIKey.Left + (txt_APIKey.Width - lbl_APIKey.PreferredWidth) / 2;
            txt_APIKey.Top = lbl_APIKey.Top + lbl_APIKey.Height + 5;

            // set up button to exit without saving
            Btn_Exit = new Button() { Left = 30, Top = 150 };
            Btn_Exit.AutoSize = true;
            Btn_Exit.BackColor = Color.Red;
            Btn_Exit.Text = "Exit without Saving";

            // set up button to exit with saving 
            Btn_Save = new Button() { Left = 207, Top = 150 };
            Btn_Save.AutoSize = true;
            Btn_Save.BackColor = Color.LawnGreen;
            Btn_Save.Text = "Save and  Exit";

            Controls.Add(lbl_ClickGetkey);
            Controls.Add(lbl_GetKey);
            Controls.Add(txt_APIKey);
            Controls.Add(lbl_APIKey);
            Controls.Add(Btn_Save);
            Controls.Add(Btn_Exit);

            Btn_Save.Click += Btn_Save_Clicked;
            Btn_Exit.Click += Btn_Exit_Clicked;
            txt_APIKey.TextChanged += txt_APIKey_Changed;

            // Save stays disabled until text is entered, so an untouched box cannot be saved;
            // clearing the text afterwards disables it again.
            Btn_Save.Enabled = false;
            Btn_Exit.Enabled = true;

            txt_APIKey.Focus();
        }

        /// <summary>
        /// UseShellExecute is needed so the url opens in the default browser rather than being run
        /// as a program.
        /// </summary>
        private void GetKey_Clicked()
        {

            var psi = new System.Diagnostics.ProcessStartInfo(New_Url)
            {
                UseShellExecute = true
            };
            System.Diagnostics.Process.Start(psi);
        }
        // Enable "Save/Exit" Button Once Text is Entered
        public void txt_APIKey_Changed(object sender, System.EventArgs e)
        {
            // Focus stays in the box, so a key can be typed character by character; Save is
            // enabled only while the box holds some text.
            Btn_Save.Enabled = txt_APIKey.Text != "";
        }

        public void Btn_Exit_Clicked(object sender, System.EventArgs e)
        {

            // No is the default button, so pressing Enter keeps the form open; any answer other
            // than No closes it.
            if (Interaction.MsgBox("Are you sure", MsgBoxStyle.Question | MsgBoxStyle.YesNo | MsgBoxStyle.DefaultButton2, "Exit without saving.") != MsgBoxResult.No)
            {
                this.Dispose();
            }
        }

        public void Btn_Save_Clicked(object sender, System.EventArgs e)
        {
            // The key is stored without trimming or validation; the text box always has some
            // content here because Save is enabled only while it has.
            Stock_Analysis.My.MyProject.Forms.Form1.APIKey = this.txt_APIKey.Text;

            // save setting for future use when program re-runs
            Stock_Analysis.My.MyProject.Forms.Form1.Save_State();

            // Disposal is queued with BeginInvoke so the form is not destroyed while its own click
            // handler is still running.
            BeginInvoke((Action)(() => Dispose()));
        }

    }  // End of Class
}   // End of Namespace
