using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using Stock_Analysis.My;

namespace Stock_Analysis
{
    /// <summary>
    /// Keeps each company's daily prices in DataPath + Name + ".csv", rows
    /// yyyy-MM-dd,Open,High,Low,Close,Volume oldest first, downloaded from the selected provider.
    /// </summary>
    public static class LoadTradingData
    {
        public const string Header = "Date,Open,High,Low,Close,Volume";

        private static readonly HttpClient Client = CreateClient();

        public static string DataPath => Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + @"StockTrader\Data\";

        private static HttpClient CreateClient()
        {
            var client = new HttpClient();
            // Some data services refuse requests that have no User-Agent header.
            client.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0");
            return client;
        }

        /// <summary>
        /// Brings every company's file up to today, then records the update on the main form.
        /// </summary>
        public static async Task ProcessQueue()
        {
            Form1 form = MyProject.Forms.Form1;
            Task[] tasks = await form.CheckCompanyData();
            await Task.WhenAll(tasks);
            form.NewDataRequested = false;
            form.LastUpdate = DateTime.Today;
        }

        /// <summary>
        /// Whether the file's last row is no older than the last weekday before today.
        /// </summary>
        public static Task<bool> Task_CheckCompaniesCurrentData(List<Task> tasks, string path)
        {
            DateTime lastWeekday = DateTime.Today.AddDays(-1);
            while (lastWeekday.DayOfWeek == DayOfWeek.Saturday || lastWeekday.DayOfWeek == DayOfWeek.Sunday)
                lastWeekday = lastWeekday.AddDays(-1);
            Task<bool> task = Task.FromResult(string.CompareOrdinal(LastDate(File.ReadAllLines(path)), lastWeekday.ToString("yyyy-MM-dd")) >= 0);
            tasks.Add(task);
            return task;
        }

        /// <summary>
        /// Downloads the days after the file's last row up to today for a Name,Code record, or a
        /// year back into a new file, and adds the download's task to the list.
        /// </summary>
        public static Task Task_GetCompanyData(List<Task> tasks, string company)
        {
            Task task = GetCompanyData(company.Split(','));
            tasks.Add(task);
            return task;
        }

        private static async Task GetCompanyData(string[] company)
        {
            string path = DataPath + company[0] + ".csv";
            bool fileExists = File.Exists(path);
            string lastDate = fileExists ? LastDate(File.ReadAllLines(path)) : "";
            DateTime from = lastDate == "" ? DateTime.Today.AddDays(-365) : DateTime.ParseExact(lastDate, "yyyy-MM-dd", CultureInfo.InvariantCulture).AddDays(1);
            if (from > DateTime.Today)
                return;
            List<string> rows;
            using (HttpResponseMessage response = await Request(company[1], from, DateTime.Today))
            {
                response.EnsureSuccessStatusCode();
                rows = ToRows(await response.Content.ReadAsStringAsync(), MyProject.Forms.Form1.APIProvider);
            }
            rows = rows.Where(row => string.CompareOrdinal(row.Substring(0, 10), lastDate) > 0).ToList();
            Common_Procedures.CheckFolderExists(path);
            if (fileExists)
                File.AppendAllLines(path, rows);
            else
                File.WriteAllLines(path, new[] { Header }.Concat(rows));
        }

        /// <summary>
        /// The date of the last price row, or "" when there is none.
        /// </summary>
        private static string LastDate(IEnumerable<string> lines)
        {
            string last = lines.LastOrDefault(line => line.Length >= 10 && char.IsDigit(line[0]));
            return last == null ? "" : last.Substring(0, 10);
        }

        /// <summary>
        /// Asks the current provider for a code's daily prices from one date to another.
        /// </summary>
        public static Task<HttpResponseMessage> Request(string code, DateTime from, DateTime to)
        {
            string provider = MyProject.Forms.Form1.APIProvider;
            string key = MyProject.Forms.Form1.APIKey;
            string symbol = ConvertSymbol(code, provider);
            string url;
            if (provider == "AlphaVantage")
                url = $"https://www.alphavantage.co/query?function=TIME_SERIES_DAILY&symbol={symbol}&outputsize=compact&apikey={key}";
            else if (provider == "Tiingo")
                url = $"https://api.tiingo.com/tiingo/daily/{symbol}/prices?startDate={from:yyyy-MM-dd}&endDate={to:yyyy-MM-dd}&token={key}";
            else
                url = $"https://stooq.com/q/d/l/?s={symbol}&i=d&d1={from:yyyyMMdd}&d2={to:yyyyMMdd}";
            return Client.GetAsync(ProviderUrl(url));
        }

        /// <summary>
        /// Turns a provider's answer into file rows, oldest first.
        /// </summary>
        public static List<string> ToRows(string answer, string provider)
        {
            var rows = new List<string>();
            if (provider == "AlphaVantage")
            {
                using (JsonDocument json = JsonDocument.Parse(answer))
                {
                    foreach (JsonProperty day in json.RootElement.GetProperty("Time Series (Daily)").EnumerateObject().Reverse())
                    {
                        JsonElement v = day.Value;
                        rows.Add($"{day.Name},{v.GetProperty("1. open").GetString()},{v.GetProperty("2. high").GetString()},{v.GetProperty("3. low").GetString()},{v.GetProperty("4. close").GetString()},{v.GetProperty("5. volume").GetString()}");
                    }
                }
            }
            else if (provider == "Tiingo")
            {
                using (JsonDocument json = JsonDocument.Parse(answer))
                {
                    foreach (JsonElement day in json.RootElement.EnumerateArray())
                    {
                        string[] values = new[] { "open", "high", "low", "close" }.Select(name => day.GetProperty(name).GetDecimal().ToString(CultureInfo.InvariantCulture)).ToArray();
                        rows.Add($"{day.GetProperty("date").GetString().Substring(0, 10)},{string.Join(",", values)},{day.GetProperty("volume").GetInt64()}");
                    }
                }
            }
            else
            {
                rows.AddRange(answer.Split('\n').Select(line => line.Trim()).Where(line => line.Length > 0 && !line.StartsWith("Date")));
            }
            return rows;
        }

        /// <summary>
        /// Stooq takes the code as entered in lower case ("aapl.us"); AlphaVantage and Tiingo take
        /// the bare ticker in upper case ("AAPL").
        /// </summary>
        public static string ConvertSymbol(string code, string provider)
        {
            code = code.Trim();
            if (provider == "AlphaVantage" || provider == "Tiingo")
            {
                if (code.EndsWith(".us", StringComparison.OrdinalIgnoreCase))
                    code = code.Substring(0, code.Length - 3);
                return code.ToUpperInvariant();
            }
            return code.ToLowerInvariant();
        }

        /// <summary>
        /// The setting STOCKTRADER_DATA_URL (e.g. http://127.0.0.1:5055) sends every provider
        /// request to that address instead, keeping the provider's path and query.
        /// </summary>
        public static string ProviderUrl(string url)
        {
            string dataUrl = Environment.GetEnvironmentVariable("STOCKTRADER_DATA_URL");
            if (string.IsNullOrEmpty(dataUrl))
                return url;
            return dataUrl.TrimEnd('/') + url.Substring(url.IndexOf('/', url.IndexOf("//") + 2));
        }
    }
}
