using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Stock_Analysis
{
    // NOTE: This Partial Form1 contains the generated UI design code
    public partial class Form1 : System.Windows.Forms.Form
    {
        public void SetUpUserInterface(object sender, EventArgs e)
        {
            this.AutoScaleMode = AutoScaleMode.None;

            CreateForm();
            // Add Provider Panel
            ProviderPanel = new Panel() { Top = SY(300), Left = SX(630), Width = SX(350), Height = SY(100), BorderStyle = BorderStyle.FixedSingle,
                Visible = false };
            this.pnl_Main.Controls.Add(ProviderPanel);
            tb_Provider = new RichTextBox();
            tb_Provider.Dock = DockStyle.Fill;
            ProviderPanel.Controls.Add(tb_Provider);
            var toolStrip1 = new ToolStrip();
            toolStrip1.BackColor = ColourGreen is Color green ? green : default(Color);
            toolStrip1.Font = new Font("Segoe UI", 12f, System.Drawing.FontStyle.Bold);

            // FILE
            var fileButton = new ToolStripDropDownButton("File");
            fileButton.Alignment = ToolStripItemAlignment.Left;
            toolStrip1.Items.Add(fileButton);
            fileButton.DropDownItems.Add(new ToolStripSeparator());
            fileButton.DropDownItems.Add("Exit", null, new EventHandler(OnExitClicked));

            // CENTRE - SPACER
            toolStrip1.Items.Add(Common_Procedures.CreateSpacer("Left", 25));

            // Compare Companies
            CompareButton = new ToolStripDropDownButton("Compare Companies");
            CompareButton.Alignment = ToolStripItemAlignment.Left;
            toolStrip1.Items.Add(CompareButton);
            CompareButton.Click += CompareButtonClicked;
            toolStrip1.Items.Add(Common_Procedures.CreateSpacer("Left", 40));
            toolStrip1.Items.Add(Common_Procedures.CreateSpacer("Left", 50));
            // Trading engine
            btn_TradingEngine = new ToolStripDropDownButton("Trading Engine");
            btn_TradingEngine.Alignment = ToolStripItemAlignment.Left;
            toolStrip1.Items.Add(btn_TradingEngine);
            btn_TradingEngine.Click += OnTradingEngineClicked;
            // Manual
            var manual = new ToolStripDropDownButton("Manual");
            manual.Alignment = ToolStripItemAlignment.Right;
            toolStrip1.Items.Add(manual);
            manual.Click += HelpButtonClicked;

            var functionsButton = new ToolStripDropDownButton("Functions");
            functionsButton.Alignment = ToolStripItemAlignment.Right;
            toolStrip1.Items.Add(Common_Procedures.CreateSpacer("Right", 50));
            toolStrip1.Items.Add(functionsButton);
            var CompaniesButton = new ToolStripMenuItem("Add Companies", null, new EventHandler(OnCompaniesClicked));
            var ReLoadButton = new ToolStripDropDownButton("ReLoad Trading Data", null,
                (s, ev) => { LoadNewTradingData();  });
            functionsButton.DropDownItems.Add(CompaniesButton);
            functionsButton.DropDownItems.Add(new ToolStripSeparator());
            functionsButton.DropDownItems.Add(ReLoadButton);
            functionsButton.DropDownItems.Add(new ToolStripSeparator());
            var dataProviders = new ToolStripMenuItem("Select Data Provider", null, (s, ev) => { OnProvidersClicked(); });
            functionsButton.DropDownItems.Add(dataProviders);
            functionsButton.DropDownItems.Add(new ToolStripSeparator());
            var toolTips = new ToolStripMenuItem("Show Tool Tips", null, new EventHandler(ToolTipsClicked));
            functionsButton.DropDownItems.Add(toolTips);

            functionsButton.DropDownItems.Add(new ToolStripSeparator());
            Register = new ToolStripMenuItem("Register Program", null, new EventHandler(OnRegisterClicked));
            var about = new ToolStripMenuItem("About", null, new EventHandler(OnAboutClicked));
            functionsButton.DropDownItems.Add(Register);
            functionsButton.DropDownItems.Add(new ToolStripSeparator());
            functionsButton.DropDownItems.Add(about);

            // data providers
            dataProviders.Alignment = ToolStripItemAlignment.Right;
            dataProviders.DropDownDirection = ToolStripDropDownDirection.Left;
            dataProviders.DropDownItems.Add("Alpha Vantage").Click += (s, ev) => { av_Clicked(); };
            dataProviders.DropDownItems.Add("Tiingo").Click += (s, ev) => { Tiingo_Clicked(); };
            dataProviders.DropDownItems.Add("Stooq").Click += (s, ev) => { Stooq_Clicked(); };

            // Chart
            // PRIMARY CHART
            Chart1 = new Chart() { Dock = DockStyle.Fill, BackColor = Color.WhiteSmoke};
            ChartPanel1.Controls.Add(Chart1);

            //Company Selection
            var cmbLabel = new Label() { Left = SX(80), Top = SY(60), Width = SX(200), Text = "Select Company" };
            pnl_Main.Controls.Add(cmbLabel);
            cmb_Companies = new ComboBox();
            cmb_Companies.Left = SX(20);
            cmb_Companies.Top = SY(90);
            cmb_Companies.Width = SX(250);
            cmb_Companies.DropDownHeight = SY(900);
            pnl_Main.Controls.Add(cmb_Companies);
            cmb_Companies.SelectionChangeCommitted += SelectCompany;

            lb_c1Dates = new ListBox()
            {
                Left = SX(20),
                Top = SY(150),
                Width = SX(130),
                Height = SY(800),
                Font = new Font("Arial", 12f, System.Drawing.FontStyle.Bold),
                Text = "",
                Visible = true
            };
            pnl_Main.Controls.Add(lb_c1Dates);
            lb_c1Dates.Click += (s, ev) => SelectDateRange();

            // list of assorted data or info
            lv_Markets = new ListView()
            {
                Left = SX(1184),
                Top = SY(180),
                Width = SX(142),
                Height = SY(500),
                Font = new Font("Arial", 12f, System.Drawing.FontStyle.Bold),
                Text = "",
                Visible = false,
                View = View.Details,
                FullRowSelect = true,
                GridLines = true
            };
            pnl_Main.Controls.Add(lv_Markets);
            lv_Markets.BringToFront();
            lv_Markets.Columns.Clear();
            lv_Markets.Columns.Add("Key", 60);
            lv_Markets.Columns.Add("Value", 60);

            foreach (var item in Common_Procedures.Markets)
            {
                var marketItem = new ListViewItem(item.Key);
                marketItem.SubItems.Add(item.Value.Item2);
                lv_Markets.Items.Add(marketItem);
            }
            toolStrip1.Dock = DockStyle.Top;
            pnl_Main.Controls.Add(toolStrip1);
            ToolTip1 = new ToolTip();
            // Set up the delays for the ToolTip.

            ToolTip1.InitialDelay = 500; //time in milliseconds to wait before displaying the ToolTip
            ToolTip1.ReshowDelay = 1000; // time in milliseconds to wait before displaying another tooltip as you move between the controls
            ToolTip1.ShowAlways = false; // don't show tooltips when the form is inactive
            ToolTip1.Active = false;
            // CHECKBOXES
            // X Hairs
            cb_CrossHairs = new CheckBox() { Left = SX(550), Top = SY(50), Text = "X Hairs" };
            pnl_Main.Controls.Add(cb_CrossHairs);
            cb_CrossHairs.CheckedChanged += cb_Crosshairs_CheckedChanged;
            TxtFile = Conversions.ToString(Text_files.xHairs()); //read the reference file for cross hairs tooltip
            ToolTip1.SetToolTip(this.cb_CrossHairs, TxtFile);

            //Point Values
            cb_PointValues = new CheckBox() { Left = SX(550), Top = SY(75), Text = "Points" };
            pnl_Main.Controls.Add(cb_PointValues);
            cb_PointValues.CheckedChanged += cb_PointValues_CheckedChanged;
            TxtFile = Conversions.ToString(Text_files.PV());
            ToolTip1.SetToolTip(this.cb_PointValues, TxtFile);
            //Buy Sell
            cb_Buy = new CheckBox() { Left = SX(550), Top = SY(100), Text = "Buy/Sell" };
            pnl_Main.Controls.Add(cb_Buy);
            cb_Buy.CheckedChanged += cb_Buy_CheckedChanged;
            TxtFile = Conversions.ToString(Text_files.BUY()); //ToolTip reference file
            ToolTip1.SetToolTip(this.cb_Buy, TxtFile);

            // Closing
            cb_Closing = new CheckBox() { Left = SX(700), Top = SY(50), Text = "Closing" };
            pnl_Main.Controls.Add(cb_Closing);
            cb_Closing.CheckedChanged += cb_Closing_CheckedChanged;
            TxtFile = Conversions.ToString(Text_files.Closing());
            ToolTip1.SetToolTip(this.cb_Closing, TxtFile);
            // SMA7
            cb_SMA7 = new CheckBox() { Left = SX(700), Top = SY(75), Text = "SMA7" };
            pnl_Main.Controls.Add(cb_SMA7);
            cb_SMA7.CheckedChanged += cb_SMA7_CheckedChanged;
            TxtFile = Conversions.ToString(Text_files.SMA7());
            ToolTip1.SetToolTip(this.cb_SMA7, TxtFile);
            // SMA20
            cb_SMA20 = new CheckBox() { Left = SX(700), Top = SY(100), Text = "SMA20" };
            pnl_Main.Controls.Add(cb_SMA20);
            cb_SMA20.CheckedChanged += cb_SMA20_CheckedChanged;
            TxtFile = Conversions.ToString(Text_files.SMA20());
            ToolTip1.SetToolTip(this.cb_SMA20, TxtFile);
            // SMA30
            cb_SMA30 = new CheckBox() { Left = SX(700), Top = SY(125), Text = "SMA30" };
            pnl_Main.Controls.Add(cb_SMA30);
            cb_SMA30.CheckedChanged += cb_SMA30_CheckedChanged;
            TxtFile = Conversions.ToString(Text_files.SMA30());
            ToolTip1.SetToolTip(this.cb_SMA30, TxtFile);
            // Bollingers
            cb_boll = new CheckBox() { Left = SX(850), Top = SY(50), Text = "Bollinger" };
            pnl_Main.Controls.Add(cb_boll);
            cb_boll.CheckedChanged += cb_Boll_CheckedChanged;
            TxtFile = Conversions.ToString(Text_files.Bollinger());
            ToolTip1.SetToolTip(this.cb_boll, TxtFile);
            // ATR
            cb_ATR = new CheckBox() { Left = SX(850), Top = SY(75), Text = "ATR" };
            pnl_Main.Controls.Add(cb_ATR);
            cb_ATR.CheckedChanged += cb_ATR_CheckedChanged;
            TxtFile = Conversions.ToString(Text_files.ATR());
            ToolTip1.SetToolTip(this.cb_ATR, TxtFile);
            // PSAR
            cb_PSAR = new CheckBox() { Left = SX(850), Top = SY(100), Text = "PSAR" };
            pnl_Main.Controls.Add(cb_PSAR);
            cb_PSAR.CheckedChanged += cb_PSAR_CheckedChanged;
            TxtFile = Conversions.ToString(Text_files.PSAR());
            ToolTip1.SetToolTip(this.cb_PSAR, TxtFile);

            // EMA
            cb_EMA = new CheckBox() { Left = SX(850), Top = SY(125), Text = "EMA" };
            pnl_Main.Controls.Add(cb_EMA);
            cb_EMA.CheckedChanged += cb_EMA_CheckedChanged;
            TxtFile = Conversions.ToString(Text_files.EMA());
            ToolTip1.SetToolTip(this.cb_EMA, TxtFile);
            // ROC
            cb_ROC = new CheckBox() { Left = SX(1000), Top = SY(50), Text = "ROC" };
            pnl_Main.Controls.Add(cb_ROC);
            cb_ROC.CheckedChanged += cb_ROC_CheckedChanged;
            TxtFile = Conversions.ToString(Text_files.ROC());
            ToolTip1.SetToolTip(this.cb_ROC, TxtFile);

            // OBV
            cb_OBV = new CheckBox() { Left = SX(1000), Top = SY(75), Text = "OBV" };
            pnl_Main.Controls.Add(cb_OBV);
            cb_OBV.CheckedChanged += cb_OBV_CheckedChanged;
            TxtFile = Conversions.ToString(Text_files.OBV());
            ToolTip1.SetToolTip(this.cb_OBV, TxtFile);

            // RSI
            cb_RSI = new CheckBox() { Left = SX(1000), Top = SY(100), Text = "RSI" };
            pnl_Main.Controls.Add(cb_RSI);
            cb_RSI.CheckedChanged += cb_RSI_CheckedChanged;
            TxtFile = Conversions.ToString(Text_files.RSI());
            ToolTip1.SetToolTip(this.cb_RSI, TxtFile);

            // ADX
            cb_ADX = new CheckBox() { Left = SX(1000), Top = SY(125), Text = "ADX" };
            pnl_Main.Controls.Add(cb_ADX);
            cb_ADX.CheckedChanged += cb_ADX_CheckedChanged;
            TxtFile = Conversions.ToString(Text_files.ADX());
            ToolTip1.SetToolTip(this.cb_ADX, TxtFile);

            // STOC_OSC
            cb_SO = new CheckBox() { Left = SX(1150), Top = SY(50), Text = "SO" };
            pnl_Main.Controls.Add(cb_SO);
            cb_SO.CheckedChanged += cb_SO_CheckedChanged;
            TxtFile = Conversions.ToString(Text_files.SO());
            ToolTip1.SetToolTip(this.cb_SO, TxtFile);

            // CCI
            cb_CCI = new CheckBox() { Left = SX(1150), Top = SY(75), Text = "CCI" };
            pnl_Main.Controls.Add(cb_CCI);
            cb_CCI.CheckedChanged += cb_CCI_CheckedChanged;
            TxtFile = Conversions.ToString(Text_files.CCI());
            ToolTip1.SetToolTip(this.cb_CCI, TxtFile);

            // Williams CheckBox
            cb_WR = new CheckBox() { Left = SX(1300), Top = SY(50), Text = "Williams%R" };
            pnl_Main.Controls.Add(cb_WR);
            cb_WR.CheckedChanged += cb_Williams_CheckedChanged;
            TxtFile = Conversions.ToString(Text_files.Williams());
            ToolTip1.SetToolTip(this.cb_WR, TxtFile);
            // Moving Average Slope
            cb_MAS = new CheckBox() { Left = SX(1300), Top = SY(75), Text = "Moving Average Slope", Font = this.Font };
            cb_MAS.Font = new Font(this.cb_MAS.Font, System.Drawing.FontStyle.Bold);
            cb_MAS.AutoSize = true;
            pnl_Main.Controls.Add(cb_MAS);
            cb_MAS.CheckedChanged += MASClicked;
            TxtFile = Conversions.ToString(Text_files.MAS());
            ToolTip1.SetToolTip(this.cb_MAS, TxtFile);

            // Volume
            cb_Volume = new CheckBox() { Left = SX(1300), Top = SY(100), Text = "Volume" };
            pnl_Main.Controls.Add(cb_Volume);
            cb_Volume.CheckedChanged += cb_volume_CheckedChanged;
            TxtFile = Conversions.ToString(Text_files.VOL());
            ToolTip1.SetToolTip(this.cb_Volume, TxtFile);
            // MACD
            cb_MACD = new CheckBox() { Left = SX(1300), Top = SY(125), Text = "MACD" };
            pnl_Main.Controls.Add(cb_MACD);
            cb_MACD.CheckedChanged += cb_MACD_CheckedChanged;
            TxtFile = Conversions.ToString(Text_files.MACD());
            ToolTip1.SetToolTip(this.cb_MACD, TxtFile);
            this.Chart1.MouseMove += Chart_MouseMove;
            this.Chart1.GetToolTipText += Chart1_GetToolTipText;
            this.FormClosing += form1_formClosing;
            // Retrieve Last saved UI configuration
            try
            {
                AppConfig = Restore_State();
                ChBuy = AppConfig.ChBuy;
                ChVolume = AppConfig.ChVolume;
                ChSM7 = AppConfig.ChSM7;
                ChSM20 = AppConfig.ChSM20;
                ChSM30 = AppConfig.ChSM30;
                ChClosing = AppConfig.ChClosing;
                ChBoll = AppConfig.ChBoll;
                ChWIL = AppConfig.ChWIL;
                ChPSAR = AppConfig.ChPSAR;
                ChEMA = AppConfig.ChEMA;
                ChMACD = AppConfig.ChMACD;
                ChADX = AppConfig.ChADX;
                ChRSI = AppConfig.ChRSI;
                ChSO = AppConfig.ChSO;
                ChROC = AppConfig.ChROC;
                ChOBV = AppConfig.ChOBV;
                ChATR = AppConfig.ChATR;
                ChPP = AppConfig.ChPP;
                ChCCI = AppConfig.ChCCI;
                CrossHairs = AppConfig.CrossHairs;
                PointValues = AppConfig.PointValues;
                ResetCheckBoxes();
            }
            catch (Exception ex)
            {
            }

            // configure all checkboxes 
            foreach (Control ctrl in pnl_Main.Controls)
            {
                if (ctrl is CheckBox)
                {
                    ctrl.Font = new Font(ctrl.Font, System.Drawing.FontStyle.Bold);
                }
            }
        }

        /// <summary>
        /// Fills the company list from DataPath\Companies\Companies.csv, one Name,Code record a
        /// line; on the first start that file is copied from the list shipped with the program.
        /// </summary>
        public void LoadCompanies()
        {
            string path = LoadTradingData.DataPath + @"Companies\Companies.csv";
            if (!File.Exists(path))
            {
                Common_Procedures.CheckFolderExists(path);
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Companies.csv"), path);
            }
            Companies = File.ReadAllLines(path).Where(line => line.Contains(",")).ToList();
            cmb_Companies.Items.Clear();
            foreach (string company in Companies)
                cmb_Companies.Items.Add(company.Split(',')[0]);
        }
    }
}
