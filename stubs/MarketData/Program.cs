// Market-data stand-in: a small local HTTP server that answers like the three price
// services (Stooq CSV, AlphaVantage JSON, Tiingo JSON), for running and testing the
// program without internet. Point the program at it with
//     STOCKTRADER_DATA_URL=http://127.0.0.1:5055
// Start it from the repository root with
//     dotnet run --project stubs/MarketData            (port 5055)
//     dotnet run --project stubs/MarketData -- 5056    (another port)
// Known symbols are read from symbols.txt beside the program. Every daily bar is computed
// from the symbol and the date only, so the same day always gives the same bar.

using System.Globalization;
using System.Net;
using System.Text;

int port = 5055;
if (args.Length > 0 && (!int.TryParse(args[0], out port) || port < 1 || port > 65535))
{
    Console.Error.WriteLine($"Usage: MarketData [port]   (got '{args[0]}')");
    return 1;
}

var symbols = LoadSymbols(Path.Combine(AppContext.BaseDirectory, "symbols.txt"));
string prefix = $"http://127.0.0.1:{port}/";
var listener = new HttpListener();
listener.Prefixes.Add(prefix);
listener.Start();
Console.WriteLine($"MarketData stand-in listening on {prefix}");

while (true)
{
    HttpListenerContext context;
    try { context = await listener.GetContextAsync(); }
    catch (Exception ex) { Console.Error.WriteLine($"Accept failed: {ex.Message}"); continue; }
    _ = Task.Run(() => Handle(context, symbols));
}

static HashSet<string> LoadSymbols(string path)
{
    var set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    foreach (var raw in File.ReadAllLines(path))
    {
        string line = raw.Trim();
        if (line.Length > 0 && !line.StartsWith('#')) set.Add(Normalise(line));
    }
    return set;
}

// "AAPL", "aapl.us" and "Aapl.US" all become "aapl". Only a trailing ".us" is removed.
static string Normalise(string symbol)
{
    string s = symbol.Trim().ToLowerInvariant();
    return s.EndsWith(".us") ? s[..^3] : s;
}

static void Handle(HttpListenerContext context, HashSet<string> symbols)
{
    var response = context.Response;
    try
    {
        var request = context.Request;
        string path = request.Url!.AbsolutePath.TrimEnd('/');
        var query = request.QueryString;
        (int status, string type, string body) reply = (404, "", "");

        if (request.HttpMethod != "GET") { }
        else if (path == "/q/d/l")
        {
            string sym = Normalise(query["s"] ?? "");
            if (symbols.Contains(sym))
                reply = (200, "text/csv", Stooq(sym, ParseDate(query["d1"]), ParseDate(query["d2"])));
        }
        else if (path == "/query")
        {
            string ticker = (query["symbol"] ?? "").Trim();
            bool daily = string.Equals(query["function"], "TIME_SERIES_DAILY", StringComparison.OrdinalIgnoreCase);
            bool full = string.Equals(query["outputsize"], "full", StringComparison.OrdinalIgnoreCase);
            if (daily && symbols.Contains(Normalise(ticker)))
                reply = (200, "application/json", AlphaVantage(Normalise(ticker), ticker, full));
        }
        else
        {
            // /tiingo/daily/{ticker}/prices
            string[] parts = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 4 && parts[0] == "tiingo" && parts[1] == "daily" && parts[3] == "prices")
            {
                string sym = Normalise(Uri.UnescapeDataString(parts[2]));
                if (symbols.Contains(sym))
                    reply = (200, "application/json", Tiingo(sym, ParseDate(query["startDate"]), ParseDate(query["endDate"])));
            }
        }

        response.StatusCode = reply.status;
        byte[] bytes = Encoding.UTF8.GetBytes(reply.body);
        if (reply.type.Length > 0) response.ContentType = reply.type + "; charset=utf-8";
        response.ContentLength64 = bytes.Length;
        response.OutputStream.Write(bytes);
    }
    catch (Exception ex)
    {
        Console.Error.WriteLine($"Request {context.Request.Url} failed: {ex.Message}");
        try { response.StatusCode = 500; } catch { /* headers already sent */ }
    }
    finally
    {
        try { response.Close(); } catch { /* client went away */ }
    }
}

// Reads yyyy-MM-dd, yyyyMMdd and dd/MM/yyyy (also d/M/yyyy, and MM/dd/yyyy when the day is
// over 12); any time part after a space or 'T' is ignored. Null when missing or unreadable.
static DateTime? ParseDate(string? text)
{
    if (string.IsNullOrWhiteSpace(text)) return null;
    string s = text.Trim().Split(' ', 'T')[0];
    string[] formats = { "yyyy-MM-dd", "yyyyMMdd", "dd/MM/yyyy", "d/M/yyyy", "MM/dd/yyyy", "M/d/yyyy", "dd.MM.yyyy", "yyyy/MM/dd" };
    if (DateTime.TryParseExact(s, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
        return date.Date;
    Console.Error.WriteLine($"Unreadable date '{text}', using the default");
    return null;
}

// Weekdays from start to end (both included), oldest first, never after today.
static List<DateTime> Weekdays(DateTime? start, DateTime? end)
{
    DateTime today = DateTime.Today;
    DateTime last = end ?? today;
    if (last > today) last = today;
    DateTime first = start ?? today.AddYears(-1);
    var days = new List<DateTime>();
    for (var d = first; d <= last; d = d.AddDays(1))
        if (d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday) days.Add(d);
    return days;
}

// The last `count` weekdays up to today, oldest first.
static List<DateTime> LastWeekdays(int count)
{
    var days = new List<DateTime>();
    for (var d = DateTime.Today; days.Count < count; d = d.AddDays(-1))
        if (d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday) days.Add(d);
    days.Reverse();
    return days;
}

static string Stooq(string sym, DateTime? from, DateTime? to)
{
    var sb = new StringBuilder("Date,Open,High,Low,Close,Volume\n");
    foreach (var day in Weekdays(from, to))
    {
        var b = Bar.For(sym, day);
        sb.Append($"{day:yyyy-MM-dd},{F(b.Open)},{F(b.High)},{F(b.Low)},{F(b.Close)},{b.Volume}\n");
    }
    return sb.ToString();
}

static string AlphaVantage(string sym, string ticker, bool full)
{
    var days = LastWeekdays(full ? 500 : 100);
    days.Reverse(); // newest first
    var sb = new StringBuilder();
    sb.Append("{\n    \"Meta Data\": {\n");
    sb.Append("        \"1. Information\": \"Daily Prices (open, high, low, close) and Volumes\",\n");
    sb.Append($"        \"2. Symbol\": \"{ticker.ToUpperInvariant()}\",\n");
    sb.Append($"        \"3. Last Refreshed\": \"{(days.Count > 0 ? days[0].ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : "")}\",\n");
    sb.Append($"        \"4. Output Size\": \"{(full ? "Full size" : "Compact")}\",\n");
    sb.Append("        \"5. Time Zone\": \"US/Eastern\"\n    },\n");
    sb.Append("    \"Time Series (Daily)\": {");
    for (int i = 0; i < days.Count; i++)
    {
        var b = Bar.For(sym, days[i]);
        sb.Append(i == 0 ? "\n" : ",\n");
        sb.Append($"        \"{days[i]:yyyy-MM-dd}\": {{\"1. open\": \"{F4(b.Open)}\", \"2. high\": \"{F4(b.High)}\", ");
        sb.Append($"\"3. low\": \"{F4(b.Low)}\", \"4. close\": \"{F4(b.Close)}\", \"5. volume\": \"{b.Volume}\"}}");
    }
    sb.Append(days.Count > 0 ? "\n    }\n}\n" : "}\n}\n");
    return sb.ToString();
}

static string Tiingo(string sym, DateTime? from, DateTime? to)
{
    var items = Weekdays(from, to).Select(day =>
    {
        var b = Bar.For(sym, day);
        return $"{{\"date\":\"{day:yyyy-MM-dd}T00:00:00.000Z\",\"open\":{F(b.Open)},\"high\":{F(b.High)}," +
               $"\"low\":{F(b.Low)},\"close\":{F(b.Close)},\"volume\":{b.Volume}}}";
    });
    return "[" + string.Join(",", items) + "]";
}

static string F(double v) => v.ToString("0.00", CultureInfo.InvariantCulture);
static string F4(double v) => v.ToString("0.0000", CultureInfo.InvariantCulture);

// One daily bar, computed only from the symbol and the date.
record Bar(double Open, double High, double Low, double Close, long Volume)
{
    public static Bar For(string sym, DateTime day)
    {
        double basePrice = 20 + Hash(sym + "|base") % 38001 / 100.0;       // 20 .. 400
        double phase = Hash(sym + "|phase") % 10000 / 10000.0 * 2 * Math.PI;
        double phase2 = Hash(sym + "|phase2") % 10000 / 10000.0 * 2 * Math.PI;
        double Shape(DateTime d)
        {
            double n = (d - new DateTime(2000, 1, 1)).TotalDays;
            return basePrice * (1 + 0.15 * Math.Sin(n / 40 + phase) + 0.05 * Math.Sin(n / 9 + phase2));
        }

        ulong h = Hash(sym + "|" + day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        double Unit(int shift) => (h >> shift & 0xFFFF) / 65535.0;          // 0 .. 1 from 16 bits of h

        double close = Math.Round(Shape(day) * (1 + 0.02 * (Unit(0) - 0.5)), 2);
        double open = Math.Round(Shape(day.AddDays(-1)) * (1 + 0.02 * (Unit(16) - 0.5)), 2);
        double high = Math.Max(Math.Max(open, close), Math.Round(Math.Max(open, close) * (1 + 0.015 * Unit(32)), 2));
        double low = Math.Min(Math.Min(open, close), Math.Round(Math.Min(open, close) * (1 - 0.015 * Unit(48)), 2));
        long volume = 1_000_000 + (long)(Hash(sym + "|vol|" + day.ToString("yyyyMMdd", CultureInfo.InvariantCulture)) % 49_000_001);
        return new Bar(open, high, low, close, volume);
    }

    // FNV-1a, 64 bit: stable across runs and machines (string.GetHashCode is not),
    // followed by a final bit mix so that texts differing in one character spread well.
    static ulong Hash(string text)
    {
        ulong h = 14695981039346656037UL;
        foreach (byte b in Encoding.UTF8.GetBytes(text)) { h ^= b; h *= 1099511628211UL; }
        h ^= h >> 33; h *= 0xff51afd7ed558ccdUL;
        h ^= h >> 33; h *= 0xc4ceb9fe1a85ec53UL;
        return h ^ (h >> 33);
    }
}
