/*
 * Tests downloading daily prices into one CSV file per company under LoadTradingData.DataPath, and
 * the Add Companies window. Program puts a provider and a list of "Name,code" entries on the
 * default Form1, which ProcessQueue then reads; every written price row must match Row. The Add
 * Companies tests open the window from the menu and fill its two text boxes. They then run
 * Check_Company and click Add, Delete or Exit by button text, checking Companies.csv and the
 * companies combo box afterwards. Message-box answers are queued with Ui.Answer before the action
 * that shows the box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Stock_Analysis.My;
using Xunit;

namespace Stock_Analysis.Tests
{
    /// <summary>
    /// Price downloads from the three providers (served by the market-data stand-in) and the Add
    /// Companies window.
    /// </summary>
    public class TradingDataTests
    {
        /// <summary>
        /// A price row is a yyyy-MM-dd date, four unsigned integer or decimal prices, and a
        /// whole-number volume; the header does not match it.
        /// </summary>
        private static readonly Regex Row = new Regex(@"^\d{4}-\d\d-\d\d,\d+(\.\d+)?,\d+(\.\d+)?,\d+(\.\d+)?,\d+(\.\d+)?,\d+$");

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from a reset scratch
        /// area.
        /// </summary>
        public TradingDataTests() => Scratch.Reset();

        private static string PriceFile(string company) => LoadTradingData.DataPath + company + ".csv";

        /// <summary>
        /// Changes the shared default Form1 that ProcessQueue reads; the file is named after the
        /// part before the comma, so "Apple,aapl.us" ends up in Apple.csv.
        /// </summary>
        private static Form1 Program(string provider, params string[] companies)
        {
            Form1 form = MyProject.Forms.Form1;
            form.APIProvider = provider;
            form.Companies = companies.ToList();
            return form;
        }

        [Fact]
        public void ProcessQueue_WritesAYearForANewCompanyThenAppendsOnlyTheMissingDays() => Ui.Run(async () =>
        {
            Form1 form = Program("Stooq", "Apple,aapl.us");
            form.NewDataRequested = true;
            await LoadTradingData.ProcessQueue();
            string[] rows = File.ReadAllLines(PriceFile("Apple"));
            Assert.Equal(LoadTradingData.Header, rows[0]);
            // About one year of trading days plus the header line.
            Assert.InRange(rows.Length, 250, 265);
            Assert.All(rows.Skip(1), row => Assert.Matches(Row, row));
            // Compares both values at once: the request flag is cleared and the last update is
            // today.
            Assert.Equal((false, DateTime.Today), (form.NewDataRequested, form.LastUpdate));

            // Drops the last four days, so the second run must add back exactly those rows after
            // the kept ones and leave the file equal to the first download.
            File.WriteAllLines(PriceFile("Apple"), rows.Take(rows.Length - 4));
            await LoadTradingData.ProcessQueue();
            Assert.Equal(rows, File.ReadAllLines(PriceFile("Apple")));
        });

        [Theory]
        [InlineData("Stooq")]
        [InlineData("AlphaVantage")]
        [InlineData("Tiingo")]
        public void EachProvidersAnswer_EndsUpInTheSameRowForm(string provider) => Ui.Run(async () =>
        {
            Program(provider, "Microsoft,msft.us");
            await LoadTradingData.ProcessQueue();
            string[] rows = File.ReadAllLines(PriceFile("Microsoft")).Skip(1).ToArray();
            // The wide range accepts answers that are shorter than a full year.
            Assert.InRange(rows.Length, 90, 265);
            Assert.All(rows, row => Assert.Matches(Row, row));
            // Rows start with ISO dates, so an ordinal sort that changes nothing means ascending
            // date order, whatever order the provider sent.
            Assert.Equal(rows.OrderBy(row => row, StringComparer.Ordinal), rows);
        });

        [Fact]
        public void AnUnknownCode_GetsAStatusThatIsNotOkAndNoFile() => Ui.Run(async () =>
        {
            Form1 form = Program("Stooq", "Nothing,zzzz.us");
            // The status check is tested directly, and then the queue must skip the company
            // without creating its file.
            Assert.NotEqual(HttpStatusCode.OK, await form.GetCompanyStatusCode("Nothing,zzzz.us"));
            await LoadTradingData.ProcessQueue();
            Assert.False(File.Exists(PriceFile("Nothing")));
        });

        private static AddCompany OpenAddCompanies(Form1 form, string name, string code)
        {
            Ui.MenuItem(form, "Add Companies").PerformClick();
            // Single fails unless exactly one Add Companies window is open.
            AddCompany window = Application.OpenForms.OfType<AddCompany>().Single();
            TextBox[] boxes = window.Controls.OfType<TextBox>().ToArray();
            // This relies on control order: the first text box holds the name and the second holds
            // the code.
            boxes[0].Text = name;
            boxes[1].Text = code;
            return window;
        }

        private static Button ButtonOf(Form window, string text) => window.Controls.OfType<Button>().Single(b => b.Text == text);

        [Fact]
        public void AddCompanies_ChecksTheCodeAddsTheCompanyAndDeletesIt() => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            AddCompany window = OpenAddCompanies(form, "IBM", "ibm.us");
            await window.Check_Company();
            string[] rows = File.ReadAllLines(PriceFile("IBM"));
            Assert.All(rows, row => Assert.Matches(Row, row));
            // A second check writes the same year again, not a copy after it.
            await window.Check_Company();
            // The file must be the same year of rows, not doubled.
            Assert.Equal(rows, File.ReadAllLines(PriceFile("IBM")));
            ButtonOf(window, "Add").PerformClick();
            ButtonOf(window, "Exit").PerformClick();
            // Add followed by Exit puts the company into Form1's combo box.
            Assert.Contains("IBM", form.cmb_Companies.Items.Cast<string>());

            window = OpenAddCompanies(form, "IBM", "ibm.us");
            // Yes answers the already-listed prompt, which is what enables Delete.
            Ui.Answer("Yes");
            await window.Check_Company();
            ButtonOf(window, "Delete").PerformClick();
            ButtonOf(window, "Exit").PerformClick();
            Assert.DoesNotContain("IBM", form.cmb_Companies.Items.Cast<string>());
        });

        [Fact]
        public void AddCompanies_TellsACompanyFromOneWhoseNameHoldsItsName() => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            string list = LoadTradingData.DataPath + @"Companies\Companies.csv";
            // Adds a listed company whose name begins with Meta, so the check must not count Meta
            // as already listed just because of the shared text.
            File.AppendAllLines(list, new[] { "Meta Materials,mmat.us" });
            Ui.Answer("No");
            AddCompany window = OpenAddCompanies(form, "Meta", "meta.us");
            await window.Check_Company();
            ButtonOf(window, "Add").PerformClick();
            ButtonOf(window, "Exit").PerformClick();
            // Add writes Meta as its own line.
            Assert.Contains("Meta,meta.us", File.ReadAllLines(list));

            Ui.Answer("Yes");
            window = OpenAddCompanies(form, "Meta", "meta.us");
            await window.Check_Company();
            ButtonOf(window, "Delete").PerformClick();
            Assert.DoesNotContain("Meta,meta.us", File.ReadAllLines(list));
            // Deleting Meta must leave the similar-named line in place.
            Assert.Contains("Meta Materials,mmat.us", File.ReadAllLines(list));
        });

        [Fact]
        public void AddCompanies_EnterOnAListedCompanyAnsweredNo_LeavesDeleteOff() => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            AddCompany window = OpenAddCompanies(form, "Apple", "aapl.us");
            Ui.Answer("No");
            // Calls the key handler directly with Enter instead of sending real keystrokes.
            window.KeyUp_Handler(window, new KeyEventArgs(Keys.Enter));
            Assert.False(ButtonOf(window, "Delete").Enabled);
        });

        [Fact]
        public void AddCompanies_WritesTheCompanyWhenTheListFileIsMissing() => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            string list = LoadTradingData.DataPath + @"Companies\Companies.csv";
            // With the list file gone, Add must create it holding only the new line.
            File.Delete(list);
            AddCompany window = OpenAddCompanies(form, "IBM", "ibm.us");
            await window.Check_Company();
            ButtonOf(window, "Add").PerformClick();
            Assert.Equal(new[] { "IBM,ibm.us" }, File.ReadAllLines(list));
        });

        [Fact]
        public void AddCompaniesCheck_SendsTheProvidersKey() => Ui.Run(async () =>
        {
            // Port 0 lets the operating system choose a free port, and LocalEndpoint then gives
            // the address actually bound.
            var provider = new TcpListener(IPAddress.Loopback, 0);
            provider.Start();
            // Saved here so the finally block can restore it for the tests that follow.
            string dataUrl = Environment.GetEnvironmentVariable("STOCKTRADER_DATA_URL");
            Environment.SetEnvironmentVariable("STOCKTRADER_DATA_URL", "http://" + provider.LocalEndpoint);
            try
            {
                Form1 form = Program("Tiingo");
                form.APIKey = "my-key";
                var window = new AddCompany();
                // The window is built directly, without the menu, and prepared with an empty
                // argument before its boxes are filled.
                window.NewCompany("");
                TextBox[] boxes = window.Controls.OfType<TextBox>().ToArray();
                boxes[0].Text = "Nvidia";
                boxes[1].Text = "nvda.us";
                // Answers a message box the check may raise when the connection closes without a
                // reply.
                Ui.Answer("OK");
                // Not awaited yet, because the request has to be accepted first or the check would
                // wait on a connection nobody accepts.
                Task check = window.Check_Company();
                using (TcpClient request = await provider.AcceptTcpClientAsync())
                    Assert.Contains("&token=my-key ", new StreamReader(request.GetStream()).ReadLine());
                await check;
            }
            finally
            {
                // Restored even when the test fails, so later tests reach their usual data
                // address.
                Environment.SetEnvironmentVariable("STOCKTRADER_DATA_URL", dataUrl);
                provider.Stop();
            }
        });

        [Theory]
        [InlineData("AlphaVantage")]
        [InlineData("Tiingo")]
        public void AddCompaniesCheck_WritesTheJsonProvidersAnswerInTheRowForm(string provider) => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            // Switches the provider after start-up, so the check fetches from a provider that
            // answers in JSON.
            form.APIProvider = provider;
            AddCompany window = OpenAddCompanies(form, "Nvidia", "nvda.us");
            await window.Check_Company();
            string[] rows = File.ReadAllLines(PriceFile("Nvidia"));
            Assert.InRange(rows.Length, 90, 265);
            Assert.All(rows, row => Assert.Matches(Row, row));
        });

        [Fact]
        public void AddCompaniesCheck_OfAnUnknownCodeWritesNoFile() => Ui.Run(async () =>
        {
            Form1 form = await Ui.Start();
            AddCompany window = OpenAddCompanies(form, "Nothing", "zzzz.us");
            await window.Check_Company();
            Assert.False(File.Exists(PriceFile("Nothing")));
            // A failed check leaves Add disabled.
            Assert.False(ButtonOf(window, "Add").Enabled);

            // After a good check, a failed one turns Add off again.
            TextBox[] boxes = window.Controls.OfType<TextBox>().ToArray();
            boxes[0].Text = "IBM";
            boxes[1].Text = "ibm.us";
            await window.Check_Company();
            boxes[0].Text = "Nothing";
            boxes[1].Text = "zzzz.us";
            await window.Check_Company();
            Assert.False(ButtonOf(window, "Add").Enabled);
        });
    }
}
