using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Stock_Analysis.My;

namespace Stock_Analysis
{
    public partial class Form1 : Form
    {
        private async void form1_Load(object sender, EventArgs e)
        {
            SetUpUserInterface(sender, e);
            VersionNumber = Application.ProductVersion;
            CheckRegistration();
            LoadCompanies();
            MyProject.Forms.frmLoading.Show();
            Application.DoEvents();
            await Load_StartUp_Data();
            await LoadThis();
            PlotChart();
            MyProject.Forms.frmLoading.Close();
        }

        /// <summary>
        /// Reads the state saved by Save_State: one name,value line each. Without a file the
        /// provider is Stooq and every flag is false.
        /// </summary>
        public ConfigData Restore_State()
        {
            object config = new ConfigData();
            APIProvider = "Stooq";
            if (File.Exists(SettingsFilePath))
            {
                foreach (string line in File.ReadAllLines(SettingsFilePath))
                {
                    string[] pair = line.Split(new char[] { ',' }, 2);
                    if (pair.Length < 2)
                        continue;
                    if (pair[0] == "APIProvider")
                        APIProvider = pair[1];
                    else if (pair[0] == "APIKey")
                        APIKey = pair[1];
                    else if (pair[0] == "Company1")
                        Company1 = pair[1];
                    else if (pair[0] == "LastUpdate")
                        LastUpdate = DateTime.ParseExact(pair[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    else if (pair[0] == "chMAS")
                        chMAS = bool.Parse(pair[1]);
                    else
                        typeof(ConfigData).GetField(pair[0])?.SetValue(config, bool.Parse(pair[1]));
                }
            }
            return (ConfigData)config;
        }

        /// <summary>
        /// Saves the provider, its key, the shown company, the last update and every chart flag
        /// (the ConfigData fields have the names of Form1's flags).
        /// </summary>
        public void Save_State()
        {
            var lines = new List<string>
            {
                "APIProvider," + APIProvider,
                "APIKey," + APIKey,
                "Company1," + Company1,
                "LastUpdate," + LastUpdate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
            };
            foreach (FieldInfo flag in typeof(ConfigData).GetFields(BindingFlags.Public | BindingFlags.Instance))
                lines.Add(flag.Name + "," + typeof(Form1).GetField(flag.Name).GetValue(this));
            lines.Add("chMAS," + chMAS);
            Common_Procedures.CheckFolderExists(SettingsFilePath);
            File.WriteAllLines(SettingsFilePath, lines);
        }

        private void OnExitClicked(object sender, EventArgs e)
        {
            Save_State();
            Close();
        }

        /// <summary>
        /// Closing with the window's X ends the program without saving: the state saved by the last
        /// File/Exit stays as it was.
        /// </summary>
        private void form1_formClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// The first click enters compare mode: the next company picked becomes Company2
        /// (SelectCompany). A click in compare mode leaves it, as ChangeRegion does.
        /// </summary>
        private void CompareButtonClicked(object sender, EventArgs e)
        {
            if (Company_2 == false)
            {
                Company_2 = true;
                return;
            }
            Company_2 = false;
            lb_c2Dates.Items.Clear();
            lb_c2Dates.Visible = false;
            CompareButton.Text = "Compare Companies";
            Chart1.ChartAreas.Remove(Area2);
            PlotChart();
        }

        private void OnTradingEngineClicked(object sender, EventArgs e)
        {
            MyProject.Forms.TradingEngine.Show();
        }

        private new void HelpButtonClicked(object sender, EventArgs e)
        {
            var manual = new Form() { Text = "Manual", Width = SX(1100), Height = SY(900), StartPosition = FormStartPosition.CenterScreen };
            manual.Controls.Add(new TextBox()
            {
                Multiline = true,
                ReadOnly = true,
                // Not a tab stop, so the text is not selected when the window opens.
                TabStop = false,
                ScrollBars = ScrollBars.Both,
                WordWrap = false,
                Dock = DockStyle.Fill,
                Font = new Font("Consolas", 11f),
                Text = Conversions.ToString(Text_files.Manual())
            });
            manual.Show();
        }

        private void OnCompaniesClicked(object sender, EventArgs e)
        {
            var addCompany = new AddCompany();
            // Added or deleted companies show in the list once the window closes.
            addCompany.FormClosed += (s, ev) => LoadCompanies();
            addCompany.NewCompany(Company1);
        }

        private async void LoadNewTradingData()
        {
            await RequestNewTradingData();
            await LoadThis();
            PlotChart();
        }

        private void OnProvidersClicked()
        {
            tb_Provider.Text = "Data provider:  " + APIProvider;
            ProviderPanel.Visible = true;
            ProviderPanel.BringToFront();
        }

        private void Stooq_Clicked()
        {
            SetProvider("Stooq");
            APIKey = "";
            Save_State();
        }

        private void av_Clicked()
        {
            SetProvider("AlphaVantage");
            GetKey("https://www.alphavantage.co/support/#api-key");
        }

        private void Tiingo_Clicked()
        {
            SetProvider("Tiingo");
            GetKey("https://www.tiingo.com/account/api/token");
        }

        /// <summary>
        /// Form2 asks for the provider's key, with a link to the page that gives it, and saves it.
        /// </summary>
        private void GetKey(string keyPage)
        {
            var keyForm = new Form2();
            keyForm.GetAccessKey(keyPage);
            keyForm.Show();
        }

        /// <summary>
        /// Hides the provider panel and shows the new provider at the end of the title.
        /// </summary>
        private void SetProvider(string provider)
        {
            APIProvider = provider;
            ProviderPanel.Visible = false;
            int at = Text.IndexOf("Stock data provided by  ");
            if (at >= 0)
                Text = Text.Substring(0, at) + "Stock data provided by  " + APIProvider;
        }

        private void ToolTipsClicked(object sender, EventArgs e)
        {
            ToolTip1.Active = !ToolTip1.Active;
            ((ToolStripMenuItem)sender).Checked = ToolTip1.Active;
        }

        private void OnRegisterClicked(object sender, EventArgs e)
        {
            MyProject.Forms.RegisterProgram.ShowDialog();
            CheckRegistration();
        }

        private void OnAboutClicked(object sender, EventArgs e)
        {
            string registration = regkey == "Trial"
                ? "Unregistered trial, " + Conversions.ToString(MyProject.Forms.RegisterProgram.DaysToRegister) + " days left"
                : "Registered to " + RegName;
            Interaction.MsgBox("Stock Market Analyzer\r\nVersion " + VersionNumber + "\r\n" + registration + "\r\nStock data provided by " + APIProvider, MsgBoxStyle.Information, "About");
        }

        private void MASClicked(object sender, EventArgs e)
        {
            chMAS = cb_MAS.Checked;
            PlotChart();
        }

        private void cb_volume_CheckedChanged(object sender, EventArgs e)
        {
            ChVolume = cb_Volume.Checked;
            PlotChart();
        }

        private void cb_MACD_CheckedChanged(object sender, EventArgs e)
        {
            ChMACD = cb_MACD.Checked;
            PlotChart();
        }

        /// <summary>
        /// The provider's answer for a Name,Code record's code over the last week; a provider that
        /// cannot be reached answers ServiceUnavailable.
        /// </summary>
        public async Task<HttpStatusCode> GetCompanyStatusCode(string Company)
        {
            try
            {
                using (HttpResponseMessage response = await LoadTradingData.Request(Company.Split(',')[1], DateTime.Today.AddDays(-7), DateTime.Today))
                    return response.StatusCode;
            }
            catch (HttpRequestException)
            {
                return HttpStatusCode.ServiceUnavailable;
            }
        }
    }
}
