/*
 * Lets a user add a company, given by name and ticker code, to a companies list CSV under the
 * local application data folder, or remove it from that list. NewCompany builds the controls and
 * shows the form. Pressing Enter with both boxes filled runs Check_Company, which looks the name
 * up in the list. When the name is absent, it asks a price provider for recent daily prices and
 * writes them to a per-company CSV. Check_Company leaves Add or Delete enabled: Add calls
 * SaveCompany, which appends a name,code line, and Delete calls DeleteCompany, which rewrites the
 * list without that name. The Exists flag and the two buttons' Enabled states are the state these
 * methods share, and SaveCompany and DeleteCompany each end by clearing both boxes and disabling
 * both buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Stock_Analysis
    {
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class AddCompany : Form
        {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Field initializers run before this body, so ConfigPath is already set when
        /// SettingsFilePath is built from it. DefaultAPI is filled once here from Code, Startdate
        /// and EndDate as they stand at construction, with Code still null and both dates empty,
        /// and it is not rebuilt when they change. Check_Company builds its own request addresses
        /// instead.
        /// </summary>
        public AddCompany() : base()
            {
            SettingsFilePath = System.IO.Path.Combine(ConfigPath, "StockTraderConfig.csv");
            DefaultAPI = $"https://stooq.com/q/d/l/?s={Code}&i=d&d1={Startdate:yyyyMMdd}&d2={EndDate:yyyyMMdd}";
            InitializeComponent();
            }
        /// <summary>
        /// Root of the per-company price files and of the Companies\Companies.csv list; the
        /// trailing separator lets a file name be appended directly.
        /// </summary>
        public string DataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + System.IO.Path.DirectorySeparatorChar + @"StockTrader\Data\";
        public string APIPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + System.IO.Path.DirectorySeparatorChar + @"StockTrader\API\Companies.csv";
        public string ConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + System.IO.Path.DirectorySeparatorChar + @"StockTrader\Config\";
        public string SettingsFilePath;
        public string MyAPI = "Stooq";
        public string DefaultAPI;
        private string Startdate = "", EndDate = "";

        /// <summary>
        /// Shared result flag: Check_Company sets it when the typed name is already on the list,
        /// SaveCompany and DeleteCompany set it to report whether their write finished, and
        /// DeleteCompany returns it.
        /// </summary>
        public bool Exists = false;
        public string Code;

        bool FileSaved = false;

        /// <summary>
        /// Each control below is a private field behind a property whose setter is marked
        /// Synchronized, so an assignment takes a lock on this form instance; the getters take no
        /// lock.
        /// </summary>
        private System.Windows.Forms.Label _lbl_Name;

        private System.Windows.Forms.Label lbl_Name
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

        private System.Windows.Forms.Label _lbl_Code;

        private System.Windows.Forms.Label lbl_Code
            {
            get
                {
                return _lbl_Code;
                }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
                {
                _lbl_Code = value;
                }
            }

        private System.Windows.Forms.TextBox _Txt_Name;

        private System.Windows.Forms.TextBox Txt_Name
            {
            get
                {
                return _Txt_Name;
                }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
                {
                _Txt_Name = value;
                }
            }

        private System.Windows.Forms.TextBox _txt_Code;          

        private System.Windows.Forms.TextBox txt_Code
            {
            get
                {
                return _txt_Code;
                }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
                {
                _txt_Code = value;
                }
            }

        private System.Windows.Forms.Button _Btn_Add;

        private System.Windows.Forms.Button Btn_Add
            {
            get
                {
                return _Btn_Add;
                }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
                {
                    _Btn_Add = value;
                }
            }

        private System.Windows.Forms.Button _Btn_Delete;

        private System.Windows.Forms.Button Btn_Delete
            {
            get
                {
                return _Btn_Delete;
                }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
                {
                _Btn_Delete = value;
                }
            }

        private System.Windows.Forms.Button _Btn_Exit;

        private System.Windows.Forms.Button Btn_Exit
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


        private System.Windows.Forms.Button _Btn_Test;

        private System.Windows.Forms.Button Btn_Test
            {
            get
                {
                return _Btn_Test;
                }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
                {
                _Btn_Test = value;
                }
            }
        private System.Windows.Forms.Label _lbl_Example;

        private System.Windows.Forms.Label lbl_Example
            {
            get
                {
                return _lbl_Example;
                }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
                {
                _lbl_Example = value;
                }
            }

        /// <summary>
        /// base.Dispose runs in finally, so the form's own cleanup happens even when disposing the
        /// component container throws; the container is disposed only when disposing is true and it
        /// exists.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
            {
            try
                {
                if (disposing && components is not null)
                    {
                    components.Dispose();
                    }
                }
            finally
                {
                base.Dispose(disposing);
                }
            }

        /// <summary>
        /// Sets only the form's scaling, size, caption and ControlBox; with ControlBox off the
        /// title bar has no close button, so the Exit button is the way out. The controls
        /// themselves are built in NewCompany, which calls this again and then overrides the size.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
            {
            this.SuspendLayout();
            // 
            // AddCompany
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.ControlBox = false;
            this.Name = "AddCompany";
            this.Text = "Edit Companies";
            this.ResumeLayout(false);

            }
        /// <summary>
        /// Builds the entry controls at fixed positions and shows the form without blocking, so the
        /// caller keeps running and always gets null back. The width grows with the length of
        /// Company: 8 pixels per character plus 370, never under 650. For example, 20 characters
        /// give 530, which is raised to 650, while 50 characters give 770; a null Company counts as
        /// length 0.
        /// </summary>
        public object NewCompany(string Company)
            {
            // InitializeComponent already ran in the constructor; running it again resets the
            // client size to 800 by 450 and the caption, and the lines below then set the real
            // size.
            InitializeComponent();

            Text = "Edit Companies";
            Width = Strings.Len(Company) * 8 + 370;
            if (Width < 650)
                Width = 650;
            Height = 260;
            StartPosition = FormStartPosition.CenterParent;

            //'lbl_Name
            //
            this.lbl_Name = new System.Windows.Forms.Label
                {
                Left = 20,
                Top = 30,
                Width = 200,
                Height = 30,
                ForeColor = System.Drawing.Color.Black,
                BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D,
                AutoSize = false,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Font = new System.Drawing.Font("Arial", 12F, FontStyle.Bold),
                Visible = true,
                Text = "Company Name"
            };
            this.Controls.Add(lbl_Name);
            

            //'lbl_Code
            //
            lbl_Code = new Label
            {
                Left = 20,
                Top = 70,
                Width = 200,
                Height = 30,
                ForeColor = Color.Black,
                BorderStyle = BorderStyle.Fixed3D,
                AutoSize = false,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Arial", 12F, FontStyle.Bold),
                Visible = true,
                Text = "Company Code"
            };
            this.Controls.Add(lbl_Code);
            

            //'Btn_Add
            //
            this.Btn_Add = new Button
                {
                Left = 450,
                Top = 120,
                Width = 100,
                Height = 30,
                ForeColor = System.Drawing.Color.Green,
                AutoSize = false,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Arial", 12F, FontStyle.Bold),
                Visible = true,
                Text = "Add"
            };
            this.Controls.Add(Btn_Add);
            // Add, Delete and Exit sit in one column at x 450, 30 pixels apart, each wired to its
            // own click handler.
            this.Btn_Add.Click += new System.EventHandler(this.Btn_Add_Click);
            

            //'Btn_Delete
            //
            this.Btn_Delete = new Button
                {
                Left = 450,
                Top = 150,
                Width = 100,
                Height = 30,
                ForeColor = System.Drawing.Color.Red,
                AutoSize = false,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Arial", 12F, FontStyle.Bold),
                Visible = true,
                Text = "Delete"
            };
            this.Controls.Add(Btn_Delete);
            this.Btn_Delete.Click += new System.EventHandler(this.Btn_Delete_Click);
            

            // 'Btn_Exit
            // 
            this.Btn_Exit = new Button
                {
                Left = 450,
                Top = 180,
                Width = 100,
                Height = 30,
                ForeColor = System.Drawing.Color.Red,
                AutoSize = false,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Arial", 12F, FontStyle.Bold),
                Visible = true,
                Text = "Exit"
            };
            this.Controls.Add(Btn_Exit);
            this.Btn_Exit.Click += new EventHandler(this.Btn_Exit_Click);
            

            //'lbl_Example
            //
            string ExampleString = "Example" + "\r\n" +
                        " Name =  Apple" + "\r\n" +
                        "Code  =  aapl.us";
            // The example text spans three lines, so this label is 90 pixels tall against 30 for
            // the single-line labels.
            lbl_Example = new System.Windows.Forms.Label
                {
                Left = 20,
                Top = 120,
                Width = 200,
                Height = 90,
                ForeColor = System.Drawing.Color.Black,
                BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D,
                AutoSize = false,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Font = new System.Drawing.Font("Arial", 12F),
                Visible = true,
                Text = ExampleString
            };
            this.Controls.Add(lbl_Example);
            

            //'Txt_Name
            //
            this.Txt_Name = new System.Windows.Forms.TextBox
                {
                Left = 250,
                Top = 30,
                Height = 30,
                ForeColor = System.Drawing.Color.Black,
                BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D,
                AutoSize = false,
                Font = new System.Drawing.Font("Arial", 12F, FontStyle.Bold),
                Visible = true
            };
            this.Controls.Add(this.Txt_Name);
            this.Txt_Name.Width = 300;
            

            // 'txt_Code
            // 
            this.txt_Code = new System.Windows.Forms.TextBox
                {
                Left = 250,
                Top = 70,
                Width = 250,
                Height = 30,
                ForeColor = Color.Green,
                BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D,
                AutoSize = false,
                Font = new System.Drawing.Font("Arial", 12F, FontStyle.Bold),
                Visible = true
            };
            this.Controls.Add(txt_Code);
            
            // Both boxes share one key handler, so Enter in either box can start the provider
            // check.
            Txt_Name.KeyUp += KeyUp_Handler;
            txt_Code.KeyUp += KeyUp_Handler;

            // Both buttons start off and only a check turns one on, so nothing can be saved or
            // deleted before Check_Company has run.
            this.Btn_Add.Enabled = false;
            this.Btn_Delete.Enabled = false;

            this.Txt_Name.Select();

            // Show is modeless, so this method returns as soon as the form appears; the key and
            // button handlers do the rest of the work.
            Show();
            return default;
            }

        /// <summary>
        /// One line of the companies list as a value: the name field and the code field, in the
        /// order SaveCompany writes them.
        /// </summary>
        public struct Companies
            {
            public string Name;
            public string Code;
            }

        /// <summary>
        /// Decides which button to offer for the typed name and code. A name already on the list
        /// ends the check once the user has answered whether to delete it. Otherwise the code is
        /// sent to the current price provider, with a switch to another provider on an empty reply.
        /// A usable reply is turned into dated rows and written to DataPath plus the name plus
        /// .csv, so the price file exists before Add is pressed. Every exit after the loading form
        /// is shown closes that form and restores the cursor.
        /// </summary>
        public async Task Check_Company()
            {
            // Provider and key are read from Form1 each time a check runs; myAPIProvider is a
            // local copy, so switching providers during retries leaves Form1's setting unchanged.
            string myAPIProvider = Stock_Analysis.My.MyProject.Forms.Form1.APIProvider;
            string key = Stock_Analysis.My.MyProject.Forms.Form1.APIKey;
            string checkurl = "";
            string Tick = "";
            // Counts provider swaps made after empty replies; the retry logic allows at most two.
            int Rotate = 0;
            // Holds the last reply's trimmed body, which the parse step after the loop reads.
            string jsonString = "";

            StringBuilder stringBuilder = new StringBuilder();
            string csvPath = DataPath + @"Companies\Companies.csv";
            Common_Procedures.CheckFolderExists(csvPath);
            Tick = txt_Code.Text;
            // The form's own Name property carries the company name from here on, and later names
            // the price file.
            this.Name = Txt_Name.Text;
            Exists = false;
            // Both buttons are off until this check decides again, so a failed check does not
            // leave Add on from an earlier one.
            Btn_Add.Enabled = false;
            Btn_Delete.Enabled = false;

            try
                {
                // A missing list file is not an error here: the lookup is skipped and the provider
                // check runs.
                if (File.Exists(csvPath))
                    {
                    using var reader = new StreamReader(csvPath);
                    while (!reader.EndOfStream)
                        {
                        var line = reader.ReadLine();
                        // The typed name matches a line whose name field is the same name, case
                        // ignored. For example, "Apple" matches "Apple,aapl.us" but "App" does
                        // not. Only the first matching line is acted on because of the break below.
                        if (Operators.CompareString(Strings.UCase(Strings.Split(line, ",")[0]), Strings.UCase(this.Name), false) == 0)
                            {
                            Exists = true;
                            // DefaultButton2 makes No the default, so pressing Enter at this
                            // prompt keeps the company on the list.
                            if (Interaction.MsgBox(this.Name + " is already on the Companies list" + "\r\n" +
                                             "Do you want to DELETE " + this.Name, MsgBoxStyle.YesNo | MsgBoxStyle.Question | MsgBoxStyle.DefaultButton2, null) == MsgBoxResult.Yes)
                                {
                                this.Btn_Add.Enabled = false;
                                this.Btn_Delete.Enabled = true;
                                this.Btn_Delete.Select();
                                }

                            else
                                {
                                // On No, the boxes are cleared and both buttons stay off, so the
                                // user starts again with a new name.
                                reader.Close();
                                this.Txt_Name.Text = "";
                                this.txt_Code.Text = "";
                                this.Txt_Name.Select();
                                this.Cursor = Cursors.Default;
                                this.Btn_Add.Enabled = false;
                                this.Btn_Delete.Enabled = false;
                                }
                            break;
                            }
                        }

                    reader.Close();
                    }
                }

            catch (Exception ex)
                {
                {
                    // A read failure ends the check before any request is sent, and no loading
                    // form is open yet to close.
                    Interaction.MsgBox(ex.Message, MsgBoxStyle.Critical, "Error reading Companies file");
                    Exists = false;
                    this.Cursor = Cursors.Default;
                    return;
                }
                }
            // A listed name never reaches a provider, whichever answer was given; if Delete was
            // enabled, that button is the user's next step.
            if (Exists)
                {
                return;
                }
            Stock_Analysis.My.MyProject.Forms.frmLoading.Show();
            Stock_Analysis.My.MyProject.Forms.frmLoading.SetMessage("Checking Code", "Please wait");
            // DoEvents lets the loading form paint before the first await hands control back to
            // the message loop.
            System.Windows.Forms.Application.DoEvents();

            // Each pass builds an address for the current provider and sends it. A continue starts
            // another pass after a provider switch, and break leaves once a reply is accepted.
            while (true)
                {
                try
                    {

                    // The wait cursor is set on this form. The error path below resets it and
                    // closes the loading form.
                    this.Cursor = Cursors.WaitCursor;
                    // A new client is made for each pass and disposed when the pass ends,
                    // including when continue starts the next one.
                    using (HttpClient client = new HttpClient())
                        {
                        // Every request carries a browser-style User-Agent header.
                        client.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0");
                        // The symbol is converted on each pass, so after a switch the code is
                        // rewritten for the new provider.
                        string convertedTick = LoadTradingData.ConvertSymbol(Tick, myAPIProvider);

                        if (Operators.CompareString(myAPIProvider, "AlphaVantage", false) == 0)
                            {
                            // outputsize=compact asks AlphaVantage for only its latest 100 daily
                            // points, not a full year.
                            checkurl = $"https://www.alphavantage.co/query?function=TIME_SERIES_DAILY&symbol={convertedTick}&outputsize=compact&apikey={key}";

                            }
                        else if (Operators.CompareString(myAPIProvider, "Tiingo", false) == 0)
                            {
                            // The Tiingo range runs from 365 days before today through today.
                            Startdate = Conversions.ToString(DateTime.Today.AddDays(-365.0));
                            EndDate = Conversions.ToString(DateTime.Today);
                            checkurl = $"https://api.tiingo.com/tiingo/daily/{convertedTick}/prices?startDate={Startdate:yyyyMMdd}&endDate={EndDate:yyyyMMdd}&token={key}";
                            }
                        else if (Operators.CompareString(myAPIProvider, "Stooq", false) == 0)
                            {
                            // The same year of daily prices, as CSV in the form of DefaultAPI.
                            checkurl = $"https://stooq.com/q/d/l/?s={convertedTick}&i=d&d1={DateTime.Today.AddDays(-365.0):yyyyMMdd}&d2={DateTime.Today:yyyyMMdd}";
                            }

                        try
                            {
                            // The address goes through LoadTradingData.ProviderUrl before the
                            // request, and the body is read whatever the status code, so an error
                            // reply is judged by its text below.
                            var checkresponse = await client.GetAsync(LoadTradingData.ProviderUrl(checkurl));
                            bool success = checkresponse.IsSuccessStatusCode;
                            jsonString = await checkresponse.Content.ReadAsStringAsync();
                            jsonString = jsonString.Trim();

                            // When the reply contains this phrase, the check switches to Tiingo
                            // and asks again; this switch does not count toward Rotate.
                            if (Strings.InStr(jsonString, "We have detected your API key", CompareMethod.Binary) != 0)
                                {
                                myAPIProvider = "Tiingo";
                                continue;
                                }
                            // An empty or "[]" reply swaps between Tiingo and AlphaVantage at most
                            // twice. Starting on Tiingo, a first empty reply sets Rotate to 1 and
                            // tries AlphaVantage, a second sets it to 2 and goes back to Tiingo,
                            // and a third falls through. For Stooq, Rotate still rises, but
                            // neither branch matches, so there is no retry.
                            if (string.IsNullOrWhiteSpace(jsonString) || (Operators.CompareString(jsonString.Trim(), "[]", false) == 0))
                                {
                                if (Rotate < 2)
                                    {
                                    Rotate += 1;
                                    checked
                                        {
                                        if (Operators.CompareString(myAPIProvider, "Tiingo", false) == 0)
                                            {
                                            myAPIProvider = "AlphaVantage";
                                            continue;
                                            }
                                        if (Operators.CompareString(myAPIProvider, "AlphaVantage", false) == 0)
                                            {
                                            myAPIProvider = "Tiingo";
                                            continue;
                                            }
                                        }
                                    }
                                }
                            }

                        catch (Exception ex)
                            {
                            {
                                // A failed request or read shows the message and ends the check,
                                // closing the loading form and restoring the cursor.
                                Stock_Analysis.My.MyProject.Forms.frmLoading.Close();
                                this.Cursor = Cursors.Default;
                                Interaction.MsgBox(ex.Message, MsgBoxStyle.ApplicationModal, null);
                                return;
                                }
                            }
                        }

                    // CompareString counts null and an empty string as equal, so an empty reply
                    // that survived the rotation ends the check here.
                    if (Operators.CompareString(jsonString, null, false) == 0)
                        {
                        {
                            Stock_Analysis.My.MyProject.Forms.frmLoading.Close();
                            this.Cursor = Cursors.Default;
                            Interaction.MsgBox("Invalid Company or Key", MsgBoxStyle.ApplicationModal, null);
                        }

                        {
                            Exists = false;
                            return;
                        }
                        }


                    // A "[]" reply left after the swaps is not empty, so it also reaches this
                    // point. Add is enabled here, before the reply is parsed, and a parse failure
                    // below does not turn it back off.
                    Btn_Add.Enabled = true;
                    Btn_Delete.Enabled = false;
                    break;
                    }

                catch (Exception ex)
                    {
                    // Failures outside the request itself, such as in symbol conversion or
                    // building the client, end the check here the same way.
                    this.Cursor = Cursors.Default;
                    Stock_Analysis.My.MyProject.Forms.frmLoading.Close();
                    Interaction.MsgBox(ex.Message, MsgBoxStyle.ApplicationModal, null);
                    return;
                    }
                }

            // The provider that produced the accepted reply, after any switches, picks the parser;
            // each branch appends rows as date,open,high,low,close,volume.
            try
                {
                stringBuilder.Clear();

                if (Operators.CompareString(myAPIProvider, "AlphaVantage", false) == 0)
                {

                    using var json = JsonDocument.Parse(jsonString);
                    var root = json.RootElement;
                    var timeSeries = root.GetProperty("Time Series (Daily)");

                    // Reverse flips the reply's order; AlphaVantage lists its newest day first, so
                    // the rows come out oldest first.
                    foreach (var entry in timeSeries.EnumerateObject().Reverse())
                        {
                        string date = entry.Name;
                        var values = entry.Value;
                        // The prices and the volume are read as JSON strings and copied as text,
                        // with no number parsing.
                        string open = values.GetProperty("1. open").GetString();
                        string high = values.GetProperty("2. high").GetString();
                        string low = values.GetProperty("3. low").GetString();
                        string close = values.GetProperty("4. close").GetString();
                        string volume = values.GetProperty("5. volume").GetString();
                        // date is the key's text, and a format specifier has no effect on a
                        // string, so the date is written exactly as the key holds it.
                        stringBuilder.AppendLine($"{date:yyyy-MM-dd},{open},{high},{low},{close},{volume}");
                        }
                }

                if (Operators.CompareString(myAPIProvider, "Tiingo", false) == 0)
                {

                    using var json = JsonDocument.Parse(jsonString);
                    var root = json.RootElement;
                    // The Tiingo reply is read as a top-level array holding one object per day.
                    var timeSeries = root.EnumerateArray();

                    foreach (var entry in timeSeries)
                        {
                        // DateTime.Parse reads the value with the current culture and keeps the
                        // service's UTC day, which local time would move back a day west of UTC.
                        // The date is then written back in yyyy-MM-dd form.
                        DateTime date = DateTime.Parse( entry.GetProperty("date").GetString(), null, System.Globalization.DateTimeStyles.AdjustToUniversal);
                        // A missing field makes GetProperty throw, and a non-numeric one makes
                        // GetDecimal or GetInt64 throw; either ends the check in the catch below
                        // before the file is written.
                        decimal open = entry.GetProperty("open").GetDecimal();
                        decimal high = entry.GetProperty("high").GetDecimal();
                        decimal low = entry.GetProperty("low").GetDecimal();
                        decimal close = entry.GetProperty("close").GetDecimal();
                        long volume = entry.GetProperty("volume").GetInt64();
                        stringBuilder.AppendLine($"{date:yyyy-MM-dd},{open},{high},{low},{close},{volume}");
                        }
                }

                if (Operators.CompareString(myAPIProvider, "Stooq", false) == 0)
                {
                    // Stooq's CSV rows are already in the file's row form; its header is left out.
                    foreach (string row in LoadTradingData.ToRows(jsonString, myAPIProvider))
                        stringBuilder.AppendLine(row);
                }

                // The price file takes the company name, the same text that goes into the list, so
                // a list line and its price file share a name.
                string path = DataPath + this.Name + ".csv";
                Common_Procedures.CheckFolderExists(path);
                if (!File.Exists(path))
                    {
                    File.Create(path).Dispose();
                    }
                // The writer overwrites the file, so a check run again for the same company
                // leaves one year of rows, not a second copy after the first.
                using (StreamWriter csv = new StreamWriter(path, false))
                    {
                    // With one builder as the only value, Join has nothing to separate, so the
                    // builder's text is written as built, each row already ended by AppendLine.
                    csv.Write(string.Join(Environment.NewLine, stringBuilder));
                    stringBuilder.Clear();
                    }
                }

            catch (Exception ex)
                {
                {
                    // Parse failures, such as an AlphaVantage reply without a "Time Series
                    // (Daily)" object, end here with the price file untouched.
                    this.Cursor = Cursors.Default;
                    Stock_Analysis.My.MyProject.Forms.frmLoading.Close();
                    Interaction.MsgBox(ex.Message, MsgBoxStyle.ApplicationModal, null);
                    return;
                    }
                }
            global::Stock_Analysis.My.MyProject.Forms.frmLoading.Close();
            this.Cursor = Cursors.Default;
            }

        /// <summary>
        /// Appends the typed name and code as one name,code line to the companies list, then resets
        /// the form for the next entry whether or not the write succeeded. It does no duplicate
        /// check of its own: Add is enabled only by a check that found the name absent. The result
        /// is always null.
        /// </summary>
        object SaveCompany()
            {
            string record;
            string Companies_File;

            record = "";
            Companies_File = DataPath + @"Companies\Companies.csv";
            Common_Procedures.CheckFolderExists(Companies_File);
            bool CompaniesFileExists = global::Stock_Analysis.My.MyProject.Computer.FileSystem.FileExists(Companies_File);
            string Name = Txt_Name.Text;
            string Code = txt_Code.Text;

            try
                {
                // When the list file is missing, this call creates it empty. The entered company
                // is then written in either case.
                if (!CompaniesFileExists)
                    {
                    File.Create(Companies_File).Close();
                    }

                    {
                        record = Name + "," + Code;
                        // Ensure the file ends with a newline
                        if (File.Exists(Companies_File))
                            {
                            string content = File.ReadAllText(Companies_File);
                            // An empty file is left as it is, so the first record goes on the
                            // first line. A file ending in "Apple,aapl.us" with no line break gets
                            // one first, so the new record starts on its own line. A file ending
                            // in a bare line feed does not end with NewLine on Windows, so a break
                            // is added there too, which leaves a blank line that DeleteCompany's
                            // rewrite later drops.
                            if (content.Length > 0 && !content.EndsWith(Environment.NewLine))
                                {
                                File.AppendAllText(Companies_File, Environment.NewLine);
                                }
                            }
                        // The writer opens in append mode, so existing lines are kept, and
                        // WriteLine ends the record with NewLine, which the next save's ending
                        // check relies on.
                        using (var writer = new StreamWriter(Companies_File, true))
                            {
                            writer.WriteLine(record);
                            }
                        Exists = true;
                        }
                }

            catch (Exception ex)
                {
                ProjectData.SetProjectError(ex);
                {
                    Interaction.MsgBox(ex.Message, MsgBoxStyle.Critical, "Error saving Companies file");
                    Exists = false;
                    ProjectData.ClearProjectError();
                    }
                }

            // The reset runs after success and failure alike, so both buttons end up off and a new
            // check is needed before the next action.
            this.Cursor = Cursors.Default;
            Btn_Add.Enabled = false;
            Btn_Delete.Enabled = false;
            Txt_Name.Text = "";
            txt_Code.Text = "";
            this.Txt_Name.Select();
            return default;
            }

        /// <summary>
        /// Removes every line whose name field matches Name, case ignored, by reading the whole
        /// list into memory and writing the kept lines back over the file. Returns true, through
        /// Exists, when the rewrite finished, and false when reading or writing threw; a missing
        /// list file makes the reader throw, so it gives false.
        /// </summary>
        object DeleteCompany(string Name)
            {
            string record = "";

            string Companies_File = DataPath + "Companies\\Companies.csv";
            Common_Procedures.CheckFolderExists(Companies_File);

            // Code is set from its box, but only the name decides which lines are dropped.
            Code = txt_Code.Text;
            List<string> lines = new List<string>();
            try
                {
                using (var reader = new StreamReader(Companies_File))
                    {
                    while (!reader.EndOfStream)
                        {
                        record = reader.ReadLine();

                        // This uses the same name rule as the existence check, so only the line
                        // whose name field is the name is dropped. Blank lines are dropped too,
                        // which means the rewrite also compacts the file.
                        if (Operators.CompareString(Strings.UCase(Strings.Split(record, ",")[0]), Strings.UCase(Name), false) != 0)
                            {
                            if (!string.IsNullOrWhiteSpace(record))
                                {
                                lines.Add(record);
                            }
                            }
                        }
                    reader.Close();
                    }
                // The file is rewritten only after the whole read has finished, so a failure while
                // reading leaves the list unchanged.
                using (var writer = new StreamWriter(Companies_File, false))
                    {
                    foreach (string line in lines)
                        {
                        writer.WriteLine(line);
                        }
                    writer.Close();
                    }
                Exists = true;
                }


            catch (Exception ex)
                {
                ProjectData.SetProjectError(ex);
                {
                    Interaction.MsgBox(ex.Message, MsgBoxStyle.Critical, "Error reading Companies file");
                    Exists = false;
                    ProjectData.ClearProjectError();
                }
                }

            // As in SaveCompany, the boxes are cleared and both buttons turned off whatever the
            // outcome.
            Txt_Name.Text ="";
            txt_Code.Text = "";
            Btn_Add.Enabled = false;
            Btn_Delete.Enabled = false;
            this.Txt_Name.Select();

            return Exists;
            }


      /// <summary>
      /// Runs on key release in either text box. It is async void so the key event can await the
      /// check. Enter moves focus to the next control, and a check then runs only when both boxes
      /// hold text.
      /// </summary>
      public async void KeyUp_Handler(System.Object sender, KeyEventArgs e)
            {

            e.Handled = true;
            Keys key = e.KeyCode;
            int KeyAscii = (int)key;
            // & binds tighter than |, and a key code cannot be both 9 and 13, so only Enter, code
            // 13, passes this test.
            if (KeyAscii == 13 | KeyAscii == 9 & KeyAscii == 13)
                {
                // ProcessTabKey(true) moves focus to the next control in tab order, as the Tab key
                // would.
                ProcessTabKey(true);

                // A check runs only when a name and a code have been typed. Otherwise focus goes
                // back to the name box when that is empty.
                if ((Operators.CompareString(txt_Code.Text, "", false) != 0 & Operators.CompareString(Txt_Name.Text, "", false) != 0) == true)
                    {
                    // The check enables Delete when the user chose to delete a listed company
                    // and Add after a good reply; a No or a failed check enables neither. Focus
                    // goes to the button the check enabled.
                    await Check_Company();
                    if (Btn_Delete.Enabled)
                        {
                        Btn_Add.Enabled = false;
                        Btn_Delete.Enabled = true;
                        Btn_Delete.Select();

                        }
                    else if (Btn_Add.Enabled)
                        {
                        Btn_Add.Enabled = true;
                        Btn_Delete.Enabled = false;
                        Btn_Add.Select();

                        }



                    }
                if ((Operators.CompareString(Txt_Name.Text, "", false) == 0) == true)

                    {
                    Txt_Name.Select();

                    }

                }
            }

        /// <summary>
        /// The typed name is carried in the form's Name property, the same property Check_Company
        /// sets. Delete is enabled only after the user confirmed deletion at Check_Company's
        /// prompt.
        /// </summary>
        public void Btn_Delete_Click(object sender, EventArgs e)
            {
            Name = Txt_Name.Text;
            Code = txt_Code.Text;
            DeleteCompany(Name);
            this.Txt_Name.Select();

            }
        //'-------------------  Button Add Click ---------------------------------

        public async void Btn_Add_Click(object sender, EventArgs e)
        {
            // Add is enabled only after a check has accepted a reply, by which point the price
            // file has normally been written; this step adds the list line.
            SaveCompany();
        }

        //'------------------------------------------------------------------------------------
        private void Btn_Exit_Click(object sender, EventArgs e)
            {
            // Closing the form does not undo a price file or list line already written.
            this.Close();
            }

        /// <summary>
        /// Groups a provider's name, its url and its key as one value.
        /// </summary>
        public struct My_API
            {
            public string Name;
            public string url;
            public string Key;
            }
        }
    }
