/*
 * Shows a small always-on-top loading window with a marquee progress bar and a text label, and
 * starts the application with Form1 as its main form. The designer code builds the controls. The
 * Load handler then replaces the placeholder label text, and SetMessage can later rewrite the
 * label as two lines.
 */
using System.Windows.Forms;

namespace Stock_Analysis
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class frmLoading : System.Windows.Forms.Form
    {
        public frmLoading() : base()
        {
            // The handler runs only when the form first loads, after InitializeComponent below has
            // created Label1 and ProgressBar1.
            Load += (s, e) => frm_Loading();

            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                // InitializeComponent never assigns components, so this check keeps Dispose from
                // throwing on null.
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
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            ProgressBar1 = new System.Windows.Forms.ProgressBar();
            Label1 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // ProgressBar1
            // 
            ProgressBar1.Location = new System.Drawing.Point(12, 64);
            ProgressBar1.Name = "ProgressBar1";
            ProgressBar1.Size = new System.Drawing.Size(166, 23);
            ProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            ProgressBar1.TabIndex = 0;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            Label1.Location = new System.Drawing.Point(12, 9);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(60, 21);
            Label1.TabIndex = 1;
            Label1.Text = "Label1";
            Label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmLoading
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(190, 99);
            ControlBox = false;
            Controls.Add(Label1);
            Controls.Add(ProgressBar1);
            Name = "frmLoading";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = " ";
            ResumeLayout(false);
            PerformLayout();

        }

        internal virtual System.Windows.Forms.ProgressBar ProgressBar1 { get; set; }

        internal virtual System.Windows.Forms.Label Label1 { get; set; }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;


        #region **********  Form3 Specific Functions  **********
        public void frm_Loading()
        {
            // Display the form
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            TopMost = true;
            string Message = "Loading Trading Data\r\nPlease Wait";
            ProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            Label1.Text = Message;
        }
        #endregion

        public void SetMessage(string line1, string line2)
        {
            // The CR-LF pair splits the label, so ("A", "B") shows A above B.
            Label1.Text = line1 + "\r\n" + line2;
        }
    }
}

namespace Stock_Analysis
{
    internal static class Program
    {
        [System.STAThread]
        private static void Main()
        {
            // Both calls must come before any window is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until Form1 closes, which then ends the program.
            Application.Run(My.MyProject.Forms.Form1);
        }
    }
}
