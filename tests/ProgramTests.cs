/*
 * Tests the main window end to end by starting Form1 and then working its indicator check boxes,
 * company list, date list, compare button, menu items and mouse. Each test checks the resulting
 * chart series, annotations, settings file and price files against values worked out here with
 * Technical_Indicators from the form's own price lists. The price files, the companies file under
 * LoadTradingData.DataPath and the settings file are shared state that tests rewrite to set up
 * stale, missing, short or unwanted data. Indicator series are compared point by point, with each
 * point's X value used as an index into the expected list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Stock_Analysis.My;
using Xunit;
using static Stock_Analysis.Technical_Indicators;

namespace Stock_Analysis.Tests
{
    /// <summary>
    /// The main window's jobs, through Form1 as the program starts it, with prices from the
    /// market-data stand-in.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this reset runs before each one.
        /// </summary>
        public ProgramTests() => Scratch.Reset();

        /// <summary>
        /// DataPath is joined to the company name with no separator, so "Apple" becomes DataPath +
        /// "Apple.csv"; DataPath must therefore end with one.
        /// </summary>
        private static string PriceFile(string company) => LoadTradingData.DataPath + company + ".csv";

        /// <summary>
        /// A Form1 is built only to learn SettingsFilePath. Each line is one "Name,Value" setting,
        /// and WriteAllLines replaces whatever was saved before, so the next start sees exactly
        /// these lines.
        /// </summary>
        private static void SaveState(params string[] lines)
        {
            var form = new Form1();
            Common_Procedures.CheckFolderExists(form.SettingsFilePath);
            File.WriteAllLines(form.SettingsFilePath, lines);
        }

        /// <summary>
        /// NotEmpty comes first so that an undrawn series fails instead of passing with nothing to
        /// check. A point whose XValue is 5 is compared with expected[5] to three decimal places,
        /// so the series must use indices, not dates, as X.
        /// </summary>
        private static void AssertValues(Series series, IList<float> expected)
        {
            Assert.NotEmpty(Ui.Points(series));
            foreach (DataPoint point in Ui.Points(series))
                Assert.Equal(expected[(int)point.XValue], point.YValues[0], 3);
        }

        [Fact]
        public void Start_DownloadsPricesOnceADayAndListsTheCompanies() => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            Assert.Equal(new[] { "Apple,aapl.us", "Microsoft,msft.us", "Amazon,amzn.us" }, form.Companies);
            Assert.Equal(3, form.cmb_Companies.Items.Count);
            Assert.Equal(DateTime.Today, form.LastUpdate);
            string[] rows = File.ReadAllLines(PriceFile("Apple"));
            Assert.InRange(rows.Length, 240, 270);
            Assert.Contains(form.Company1, new[] { "Apple", "Microsoft", "Amazon" });

            // Exit saves the day of the update, so a second start that day downloads nothing.
            Ui.MenuItem(form, "Exit").PerformClick();
            // The newest row is removed so that a download would show up as the row coming back; a
            // length still one short proves the second start fetched nothing.
            File.WriteAllLines(PriceFile("Apple"), rows.Take(rows.Length - 1));
            await Ui.Start();
            Assert.Equal(rows.Length - 1, File.ReadAllLines(PriceFile("Apple")).Length);
        });

        [Fact]
        public void Start_RestoresTheSavedCompanyAndDrawsItsClosingPricesWithATrendArrow() => Ui.Run(async () =>
        {
            // LastUpdate is written as today in yyyy-MM-dd form. Like the day Exit saves in the
            // first test, it keeps the start from downloading.
            SaveState("APIProvider,Stooq", "Company1,Microsoft", "LastUpdate," + DateTime.Today.ToString("yyyy-MM-dd"), "ChClosing,True");
            Form1 form = await Ui.Start();
            Assert.True(Ui.Box(form, "Closing").Checked);
            Assert.Equal("Microsoft", form.Chart1.ChartAreas["Area1"].AxisY.Title);
            // The header row is skipped and column 4 of each row is the close. The form holds only
            // the newest closes, so the file's tail of the same length must equal lst_c1Closing.
            var closes = File.ReadAllLines(PriceFile("Microsoft")).Skip(1).Select(row => float.Parse(row.Split(',')[4])).ToList();
            Assert.Equal(closes.Skip(closes.Count - form.lst_c1Closing.Count), form.lst_c1Closing);
            AssertValues(form.Chart1.Series["SMA_Close"], SMA(form.lst_c1Closing, 30));
            // The three results of TrendDirection map to their arrows. Any other result makes the
            // dictionary indexer throw KeyNotFoundException, which fails the test.
            string arrow = new Dictionary<string, string> { ["UP"] = "▲", ["SIDEWAYS"] = "▶", ["DOWN"] = "▼" }[TrendDirection(form.lst_c1Closing)];
            Assert.Contains(form.Chart1.Annotations.OfType<TextAnnotation>(), a => a.Text.StartsWith(arrow));
        });

        [Fact]
        public void PickingACompany_LoadsItsPricesAndRedraws() => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            Ui.Box(form, "Closing").Checked = true;
            Ui.Pick(form, "Amazon");
            // IndexOf is tested first so the title is never read from an Area1 that is not there
            // yet.
            await Ui.Until(() => form.Chart1.ChartAreas.IndexOf("Area1") >= 0 && form.Chart1.ChartAreas["Area1"].AxisY.Title == "Amazon");
            Assert.Equal("Amazon", form.Company1);
            Assert.Equal(float.Parse(File.ReadAllLines(PriceFile("Amazon")).Last().Split(',')[4]), form.lst_c1Closing.Last());

            // A company without a price file gets it downloaded, and the new prices are shown.
            File.Delete(PriceFile("Apple"));
            Ui.Pick(form, "Apple");
            await Ui.Until(() => form.Chart1.ChartAreas.IndexOf("Area1") >= 0 && form.Chart1.ChartAreas["Area1"].AxisY.Title == "Apple");
            Assert.Equal(float.Parse(File.ReadAllLines(PriceFile("Apple")).Last().Split(',')[4]), form.lst_c1Closing.Last());
        });

        [Fact]
        public void PickingACompanyWithNoRecentData_OffersToDropItFromTheList() => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            Ui.Box(form, "Closing").Checked = true;
            string[] rows = File.ReadAllLines(PriceFile("Amazon"));
            // Cutting the newest 30 rows leaves the file without recent prices. The added "Amazon
            // Fresh" row shares Amazon's code, so it shows whether removal goes by name or by
            // code.
            File.WriteAllLines(PriceFile("Amazon"), rows.Take(rows.Length - 30));
            File.AppendAllLines(LoadTradingData.DataPath + @"Companies\Companies.csv", new[] { "Amazon Fresh,amzn.us" });
            Ui.Answer("No", "OK");
            Ui.Pick(form, "Amazon");
            await Ui.Until(() => !form.cmb_Companies.Items.Contains("Amazon"));
            // Only the "Amazon" row is gone and "Amazon Fresh" with the same code is kept, so
            // companies are dropped by name.
            Assert.Equal(new[] { "Apple,aapl.us", "Microsoft,msft.us", "Amazon Fresh,amzn.us" }, File.ReadAllLines(LoadTradingData.DataPath + @"Companies\Companies.csv"));
        });

        [Fact]
        public void DroppingTheLastCompanyWithNoRecentData_ShowsNoError() => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            File.WriteAllLines(LoadTradingData.DataPath + @"Companies\Companies.csv", new[] { "Amazon,amzn.us" });
            // With Amazon as the only company, dropping it leaves the list empty, which is the
            // case that must end without an error box.
            form.LoadCompanies();
            string[] rows = File.ReadAllLines(PriceFile("Amazon"));
            File.WriteAllLines(PriceFile("Amazon"), rows.Take(rows.Length - 30));
            // Only the question is answered: an error box would stay open and the pick never end.
            Ui.Answer("No");
            Ui.Pick(form, "Amazon");
            await Ui.Until(() => form.cmb_Companies.Items.Count == 0);
            // Empty here means the companies file now has zero lines.
            Assert.Empty(File.ReadAllLines(LoadTradingData.DataPath + @"Companies\Companies.csv"));
        });

        /// <summary>
        /// Each row gives the box to tick, the series it must draw and a function that works out
        /// the expected values from the form's lists once the box is ticked. The MACD row subtracts
        /// EMA 26 from EMA 12 point by point; Zip stops at the shorter list.
        /// </summary>
        public static IEnumerable<object[]> Indicators()
        {
            object[] Row(string box, string series, Func<Form1, IList<float>> expected) => new object[] { box, series, expected };
            yield return Row("Closing", "SMA_Close", f => SMA(f.lst_c1Closing, 30));
            yield return Row("SMA7", "SMA_7", f => SMA(f.lst_c1Closing, 7));
            yield return Row("SMA20", "SMA_20", f => SMA(f.lst_c1Closing, 20));
            yield return Row("SMA30", "SMA_30", f => SMA(f.lst_c1Closing, 30));
            yield return Row("Bollinger", "c1Bollinger_Middle", f => SMA(f.lst_c1Closing, 7));
            yield return Row("ATR", "ATR", f => ATR(f.lst_c1high, f.lst_c1low, f.lst_c1Closing, 14));
            yield return Row("PSAR", "c1sPSAR", f => PSAR(f.lst_c1high, f.lst_c1low, 0.02f, 0.02f, 0.2f));
            yield return Row("EMA", "EMA", f => EMA(f.lst_c1Closing, 14));
            yield return Row("ROC", "ROC", f => ROC(f.lst_c1Closing, 14));
            yield return Row("OBV", "OBV", f => OBV(f.lst_c1Closing, f.lst_c1volume));
            yield return Row("RSI", "RSI", f => RSI(f.lst_c1Closing, 14));
            yield return Row("ADX", "ADX", f => ADX(f.lst_c1high, f.lst_c1low, f.lst_c1Closing, 14));
            yield return Row("SO", "SO", f => Stochastic(f.lst_c1high, f.lst_c1low, f.lst_c1Closing, 14));
            yield return Row("CCI", "CCI", f => CCI(f.lst_c1high, f.lst_c1low, f.lst_c1Closing, 14));
            yield return Row("Williams%R", "c1Williams", f => WilliamsR(f.lst_c1high, f.lst_c1low, f.lst_c1Closing, 14));
            yield return Row("Moving Average Slope", "c1MAS", f => MovingAverageSlope(SMA(f.lst_c1Closing, 7), 2, 7));
            yield return Row("Volume", "c1Vol", f => f.lst_c1volume);
            yield return Row("MACD", "c1MACDArea_MACD", f => EMA(f.lst_c1Closing, 12).Zip(EMA(f.lst_c1Closing, 26), (fast, slow) => fast - slow).ToList());
        }

        /// <summary>
        /// xUnit runs this once for every row of Indicators.
        /// </summary>
        [Theory]
        [MemberData(nameof(Indicators))]
        public void EachIndicatorBox_DrawsItsIndicatorForTheShownCompany(string box, string series, Func<Form1, IList<float>> expected) => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            Ui.Box(form, box).Checked = true;
            AssertValues(form.Chart1.Series[series], expected(form));
        });

        [Fact]
        public void Bollinger_OnACompanyWithFewerPricesThanThePeriod_DrawsBandsOverTheDaysThereAre() => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            string[] rows = File.ReadAllLines(PriceFile("Amazon"));
            // Take(1) keeps the header, so the file is left with six price rows.
            File.WriteAllLines(PriceFile("Amazon"), rows.Take(1).Concat(rows.Skip(rows.Length - 6)));
            Ui.Box(form, "Bollinger").Checked = true;
            Ui.Pick(form, "Amazon");
            await Ui.Until(() => form.Chart1.ChartAreas.IndexOf("Area1") >= 0 && form.Chart1.ChartAreas["Area1"].AxisY.Title == "Amazon");
            Assert.InRange(form.lst_c1Closing.Count, 4, 7);
            // The period falls to one less than the number of closes, so six closes give an SMA of
            // period 5 instead of the usual 7.
            AssertValues(form.Chart1.Series["c1Bollinger_Middle"], SMA(form.lst_c1Closing, form.lst_c1Closing.Count - 1));
        });

        [Fact]
        public void BuySell_MarksWhereSma7CrossesSma30() => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            Ui.Box(form, "Buy/Sell").Checked = true;
            Ui.Box(form, "Closing").Checked = true;
            // gap[i] is SMA 7 minus SMA 30 at day i. A buy at X = 10 needs gap[9] < 0 and gap[10]
            // > 0, and a sell needs the opposite signs.
            List<float> gap = SMA(form.lst_c1Closing, 7).Zip(SMA(form.lst_c1Closing, 30), (fast, slow) => fast - slow).ToList();
            Series buys = form.Chart1.Series["Area1Buy"], sells = form.Chart1.Series["Area1Sell"];
            Assert.NotEmpty(Ui.Points(buys).Concat(Ui.Points(sells)));
            Assert.All(Ui.Points(buys), p => Assert.True(gap[(int)p.XValue - 1] < 0 && gap[(int)p.XValue] > 0));
            Assert.All(Ui.Points(sells), p => Assert.True(gap[(int)p.XValue - 1] > 0 && gap[(int)p.XValue] < 0));
        });

        [Fact]
        public void CrossHairsPointsAndToolTip_FollowTheMouse() => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            Ui.Box(form, "Closing").Checked = true;
            Ui.Box(form, "X Hairs").Checked = true;
            Ui.Box(form, "Points").Checked = true;
            ChartArea area = form.Chart1.ChartAreas["Area1"];
            DataPoint point = form.Chart1.Series["SMA_Close"].Points[100];
            // The point at index 100 is turned into pixels through the chart's own axis
            // conversions, so the mouse lands exactly on it.
            int x = (int)area.AxisX.ValueToPixelPosition(100), y = (int)area.AxisY.ValueToPixelPosition(point.YValues[0]);
            string tip = null;
            // Multicast handlers run in the order they were added, and this one is added after the
            // form's, so it records the text the form's handler set.
            form.Chart1.GetToolTipText += (s, e) => tip = e.Text;

            // Away from the line the cross hairs and the value label go to the nearest point.
            List<DataPoint> points = Ui.Points(form.Chart1.Series["SMA_Close"]);
            // Squared pixel distance from the mouse, which sits 30 pixels below the point; points
            // with NaN values are left out because they are never drawn.
            double Distance(DataPoint p) => Math.Pow(area.AxisX.ValueToPixelPosition(p.XValue) - x, 2) + Math.Pow(area.AxisY.ValueToPixelPosition(p.YValues[0]) - y - 30, 2);
            DataPoint nearest = points.Where(p => !double.IsNaN(p.YValues[0])).OrderBy(Distance).First();
            Ui.MouseMove(form.Chart1, x, y + 30);
            Assert.Equal(nearest.XValue, area.CursorX.Position, 3);
            Assert.Contains(form.Chart1.Annotations.OfType<TextAnnotation>(), a => a.Text.Contains("Price " + nearest.YValues[0].ToString("F2")));

            // On the point the chart's tool tip shows its values.
            Ui.MouseMove(form.Chart1, x, y);
            Assert.Equal("X: 100, Y: " + point.YValues[0].ToString("F2"), tip);
        });

        [Fact]
        public void TwoClicksInTheDateList_RedrawTheChartOverThatRangeOfAtLeast16Days() => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            Ui.Box(form, "SMA7").Checked = true;
            // The date list is the only ListBox on pnl_Main, and Single fails if there is ever
            // more than one.
            ListBox dates = form.pnl_Main.Controls.OfType<ListBox>().Single();
            // Every range takes two clicks: the first picks one end and the second the other.
            void ClickDate(int index) { dates.SelectedIndex = index; Ui.Click(dates); }
            ClickDate(40);
            ClickDate(10);
            // Indices 40 and 10 take in 40 - 10 + 1 = 31 dates. Index 0 is the newest, so item 10
            // is the range's last date.
            Assert.Equal(31, form.Chart1.Series["SMA_7"].Points.Count);
            Assert.Equal(DateTime.Parse((string)dates.Items[10]), form.lst_dates.Last());

            ClickDate(20);
            ClickDate(15);
            // Indices 20 and 15 span only 6 dates, so the range grows from index 20 to index 4, 16
            // days later, which gives 17 points.
            Assert.Equal(17, form.Chart1.Series["SMA_7"].Points.Count);

            // Near the oldest date the range ends later instead, still at 16 days past its start.
            int oldest = dates.Items.Count - 1;
            ClickDate(oldest);
            ClickDate(oldest - 2);
            Assert.Equal(17, form.Chart1.Series["SMA_7"].Points.Count);
            // From the oldest index the range runs 16 days forward to oldest - 16, whichever later
            // date was clicked.
            Assert.Equal(DateTime.Parse((string)dates.Items[oldest - 16]), form.lst_dates.Last());

            // A month-first culture gives the same range.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // en-US reads dates month first. Getting 31 points again shows the list's dates are
            // read back the same way under either culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                ClickDate(40);
                ClickDate(10);
                // The finally restores the thread's culture so that later tests on this thread
                // parse as before.
                Assert.Equal(31, form.Chart1.Series["SMA_7"].Points.Count);
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        });

        [Fact]
        public void CompareCompanies_AddsASecondAreaUntilRemoved() => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            Ui.Box(form, "Closing").Checked = true;
            form.CompareButton.PerformClick();
            string second = form.cmb_Companies.Items.Cast<string>().First(name => name != form.Company1);
            Ui.Pick(form, second);
            await Ui.Until(() => form.Chart1.ChartAreas.IndexOf("Area2") >= 0);
            // While a second company is shown, the button offers to remove it by name.
            Assert.Equal("Remove " + second, form.CompareButton.Text);
            Assert.Equal(second, form.Chart1.ChartAreas["Area2"].AxisY.Title);
            Assert.NotEmpty(Ui.Points(form.Chart1.Series["c2SMA_Close"]));

            form.CompareButton.PerformClick();
            Assert.Equal("Compare Companies", form.CompareButton.Text);
            // A second click removes Area2 and turns the button's text back.
            Assert.Equal(-1, form.Chart1.ChartAreas.IndexOf("Area2"));
        });

        /// <summary>Starts with one box ticked and compares with another company until its series is drawn.</summary>
        private static async Task<Form1> StartComparing(string box, string secondSeries)
        {
            Form1 form = await Ui.Start();
            Ui.Box(form, box).Checked = true;
            form.CompareButton.PerformClick();
            Ui.Pick(form, form.cmb_Companies.Items.Cast<string>().First(name => name != form.Company1));
            // The wait ends only when the named series of the second company exists.
            await Ui.Until(() => form.Chart1.Series.IndexOf(secondSeries) >= 0);
            return form;
        }

        [Fact]
        public void CompareCompanies_WorksOutTheSecondSlopeAndItsSignalsAsTheFirst() => Ui.Run(async () =>
        {
            Form1 form = await StartComparing("Moving Average Slope", "c2MAS");
            List<float> slope = MovingAverageSlope(SMA(form.lst_c2Closing, 7), 2, 7);
            AssertValues(form.Chart1.Series["c2MAS"], slope);
            List<DataPoint> signals = Ui.Points(form.Chart1.Series["c2MASBuy"]).Concat(Ui.Points(form.Chart1.Series["c2MASSell"])).ToList();
            Assert.NotEmpty(signals);
            // Every buy or sell mark sits on the slope line at its own index, so the signals were
            // worked out from the second company's slope.
            Assert.All(signals, p => Assert.Equal(slope[(int)p.XValue], p.YValues[0], 3));
        });

        [Fact]
        public void CompareCompanies_ARangeTooShortForTheSlope_DrawsVolumeAndWilliamsOnce() => Ui.Run(async () =>
        {
            Form1 form = await StartComparing("Volume", "c2Vol");
            Ui.Box(form, "Williams%R").Checked = true;
            Ui.Box(form, "Moving Average Slope").Checked = true;
            // 17 days: the slope asks for 20, goes back 200 days and redraws.
            ListBox dates = form.pnl_Main.Controls.OfType<ListBox>().Single();
            void ClickDate(int index) { dates.SelectedIndex = index; Ui.Click(dates); }
            ClickDate(20);
            ClickDate(10);
            // Each count equals its list's count, so after the redraw every series holds one pass
            // of points and not two.
            Assert.Equal(form.lst_c1volume.Count, form.Chart1.Series["c1Vol"].Points.Count);
            Assert.Equal(form.lst_c2volume.Count, form.Chart1.Series["c2Vol"].Points.Count);
            Assert.Equal(form.lst_c1Closing.Count, form.Chart1.Series["c1Williams"].Points.Count);
            Assert.Equal(form.lst_c2Closing.Count, form.Chart1.Series["c2Williams"].Points.Count);
        });

        [Fact]
        public void ReLoadTradingData_BringsAStaleFileUpToDate() => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            string path = PriceFile(form.Company1);
            string[] rows = File.ReadAllLines(path);
            // Dropping the three newest rows makes the file stale. Waiting for the old length and
            // then comparing every row shows the reload appends exactly the missing days in the
            // same format.
            File.WriteAllLines(path, rows.Take(rows.Length - 3));
            Ui.MenuItem(form, "ReLoad Trading Data").PerformClick();
            await Ui.Until(() => File.ReadAllLines(path).Length == rows.Length);
            Assert.Equal(rows, File.ReadAllLines(path));
        });

        [Fact]
        public void SelectDataProvider_AsksForAKeyAndLaterDownloadsUseThatProvider() => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            Ui.MenuItem(form, "Select Data Provider").PerformClick();
            Ui.MenuItem(form, "Tiingo").PerformClick();
            Form2 keyForm = Application.OpenForms.OfType<Form2>().Single();
            // The key typed character by character: focus stays in the box.
            keyForm.txt_APIKey.Text = "m";
            Assert.True(keyForm.txt_APIKey.Focused);
            keyForm.txt_APIKey.Text = "my-key";
            keyForm.Btn_Save.PerformClick();
            Assert.Equal("Tiingo", form.APIProvider);
            Assert.Contains("APIKey,my-key", File.ReadAllLines(form.SettingsFilePath));
            Assert.EndsWith("Tiingo", form.Text);

            // The next download goes to Tiingo's daily prices path with the ticker in upper case
            // and without ".us"; the using disposes the response.
            using (var answer = await LoadTradingData.Request("aapl.us", DateTime.Today.AddDays(-7), DateTime.Today))
                Assert.StartsWith("/tiingo/daily/AAPL/prices", answer.RequestMessage.RequestUri.AbsolutePath);

            Ui.MenuItem(form, "Stooq").PerformClick();
            // Going back to Stooq clears the saved key and records the provider in the settings
            // file.
            Assert.Equal("", form.APIKey);
            Assert.Contains("APIProvider,Stooq", File.ReadAllLines(form.SettingsFilePath));
        });

        [Fact]
        public void ShowToolTips_SwitchesTheBoxesHelpOnAndOff() => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            var item = (ToolStripMenuItem)Ui.MenuItem(form, "Show Tool Tips");
            // ToolTip1 is a private field of Form1 read by reflection, so renaming it makes
            // GetField return null and the test fail.
            var toolTip = (ToolTip)typeof(Form1).GetField("ToolTip1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
            Assert.False(toolTip.Active);
            item.PerformClick();
            Assert.True(toolTip.Active && item.Checked);
            // The RSI box's help text is the same text that Text_files.RSI gives.
            Assert.Equal(Text_files.RSI(), toolTip.GetToolTip(Ui.Box(form, "RSI")));
            item.PerformClick();
            Assert.False(toolTip.Active || item.Checked);
        });

        [Fact]
        public void TradingEngine_JudgesTheShownCompany() => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            Ui.MenuItem(form, "Trading Engine").PerformClick();
            TradingEngine engine = Application.OpenForms.OfType<TradingEngine>().Single();
            // The same four lists are judged again here, so the report must show exactly this
            // score and signal.
            TradingEngine.Verdict verdict = engine.Judge(form.lst_c1Closing, form.lst_c1high, form.lst_c1low, form.lst_c1volume);
            Assert.StartsWith(form.Company1, engine.txt_Result.Text);
            // The expected text has two spaces after the colon and the score out of 10, as the
            // report writes it.
            Assert.Contains("Trend Score:  " + verdict.Score + " / 10", engine.txt_Result.Text);
            Assert.EndsWith("Verdict:  " + verdict.Signal, engine.txt_Result.Text);
        });

        [Fact]
        public void Manual_ShowsTheManualText() => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            Ui.MenuItem(form, "Manual").PerformClick();
            // The manual window is found by its title, and it must hold exactly one TextBox.
            Form manual = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Manual");
            Assert.Equal(Text_files.Manual(), manual.Controls.OfType<TextBox>().Single().Text);
        });

        [Fact]
        public void ExitSavesTheStateAndTheNextStartRestoresIt() => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            Ui.Box(form, "RSI").Checked = true;
            Ui.Box(form, "Moving Average Slope").Checked = true;
            Ui.Pick(form, "Microsoft");
            await Ui.Until(() => form.Company1 == "Microsoft");
            Ui.MenuItem(form, "Exit").PerformClick();
            Assert.True(form.IsDisposed);

            var next = new Form1();
            // A fresh Form1 reads back what Exit saved. Closing was never ticked in this test, so
            // ChClosing stays false.
            Form1.ConfigData state = next.Restore_State();
            Assert.True(state.ChRSI);
            Assert.False(state.ChClosing);
            Assert.True(next.chMAS);
            // The tuple compares company, provider and day of the last update in one assertion.
            Assert.Equal(("Microsoft", "Stooq", DateTime.Today), (next.Company1, next.APIProvider, next.LastUpdate));

            // Closing with the window's X keeps what Exit saved.
            form = await Ui.Start();
            Ui.Box(form, "RSI").Checked = false;
            form.Close();
            // RSI was unticked before the window was closed, yet ChRSI is still true, so closing
            // this way saves nothing over what Exit wrote.
            Assert.True(new Form1().Restore_State().ChRSI);
        });
    }
}
