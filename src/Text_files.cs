/*
 * Supplies fixed help and reference text for a stock-charting program. Each public static method
 * builds one string from literals, using "\r\n" for line breaks, and returns it typed as object.
 * No method takes arguments, reads a field or changes shared state, so the methods can be called
 * in any order and any number of times, and every call gives back the same text. Callers that need
 * a string must cast the result or call ToString on it. Several texts repeat the same paragraph
 * word for word, so rewording it in one method leaves the copies in the other methods unchanged.
 */
using System;
using System.Linq;

namespace Stock_Analysis
{
    /// <summary>
    /// Holds no instance data, and every member except the constructor is static. Callers reach
    /// each text through the class name, and creating an instance gives them nothing extra.
    /// </summary>
    public class Text_files
    {
        /// <summary>
        /// Public and empty, so the class can still be instantiated, although none of the text
        /// methods needs an object to be called.
        /// </summary>
        public Text_files()
        {
            // No constructor needed 
        }

        /// <summary>
        /// Returns a one-sentence prompt for a check box. Like every text method here, it is
        /// declared as object rather than string, so putting the result into a string-typed
        /// property needs a cast or a ToString call. The text mentions buy and sell points, but
        /// this method only returns words and does not read or set any chart option.
        /// </summary>
        public static object BUY()
        {
            // A single line with no "\r\n", so it shows as one line unless the control that
            // displays it wraps the text.
            return "Check this box to display Buy and Sell Points.";
        }

        /// <summary>
        /// Returns a one-sentence prompt for a zoom check box. Calling it has no effect on any
        /// graph, because it only produces the string.
        /// </summary>
        public static object Zoom()
        {
            return "Check this box to Zoom Graph Area.";
        }

        /// <summary>
        /// Builds a four-line text. The first line is a title, and the next three hold the
        /// paragraph that also appears, word for word, in MACD, ADX, RSI and OBV.
        /// </summary>
        public static object VOL()
        {
            // Each later piece starts with "\r\n" instead of ending with one, so the text has no
            // trailing line break. The breaks fall in the middle of one sentence, which keeps each
            // shown line short. The second line ends with a space before its break.
            return "Trading Volumes" +
                "\r\nUse in conjunction with Bollinger Bands to " +
                "\r\nidentify potential overbought/oversold conditions," +
                "\r\ntrend strength, and breakout opportunities.";
        }

        /// <summary>
        /// Returns a one-sentence prompt for a crosshair check box. Like BUY and Zoom, the method
        /// has no side effect.
        /// </summary>
        public static object xHairs()
        {
            return "Check this box to enable CrossHairs.";
        }

        /// <summary>
        /// Returns one sentence about showing the day and price at a chart point. Like the other
        /// short prompts, it has no line break.
        /// </summary>
        public static object PV()
        {
            return "Display Day and Price at chart Point.";
        }

        /// <summary>
        /// Returns a help text in sections on the slope of a moving average. Each section starts
        /// with a symbol-marked heading, and a doubled "\r\n" puts a blank line between most
        /// entries.
        /// </summary>
        public static object MAS()
        {
            // The text reads the slope against zero: above zero is bullish, below is bearish, and
            // near zero is sideways. For example, a moving average that rises from 50.0 to 50.5
            // has a positive change and reads as an uptrend, while one that falls from 50.5 to
            // 50.0 reads as a downtrend. The title appears twice, once plain and once after a
            // symbol. The text ends with two "\r\n" in a row, so any text appended after it starts
            // below a blank line.
            return "Moving Average Slope\r\n" +
                "📊 Moving Average Slope — How to Interpret\r\n" +
                "\r\n" +
                "🔹 What it shows\r\n" +
                "\r\n" +
                "The Moving Average Slope measures how fast a moving average is rising or falling.\r\n" +
                "\r\n" +
                "Positive slope → Uptrend 📈\r\n" +
                "\r\n" +
                "Negative slope → Downtrend 📉\r\n" +
                "\r\n" +
                "Near zero → Sideways / consolidation\r\n" +
                "\r\n" +
                "🔹 How to read the graph\r\n" +
                "✅ Above zero line\r\n" +
                "\r\n" +
                "Market is trending up\r\n" +
                "\r\n" +
                "The higher the slope → the stronger the uptrend\r\n" +
                "\r\n" +
                "✅ Below zero line\r\n" +
                "\r\n" +
                "Market is trending down\r\n" +
                "\r\n" +
                "The lower the slope → the stronger the downtrend\r\n" +
                "\r\n" +
                "✅ Around zero\r\n" +
                "\r\n" +
                "Market is flat or ranging\r\n" +
                "\r\n" +
                "Weak or no clear trend\r\n" +
                "\r\n" +
                "🔹 Strength of trend\r\n" +
                "\r\n" +
                "Steep slope → strong momentum\r\n" +
                "\r\n" +
                "Shallow slope → weak trend\r\n" +
                "\r\n" +
                "Flattening slope → trend losing strength\r\n" +
                "\r\n" +
                "🔹 Key signals\r\n" +
                "🔼 Slope crosses above zero\r\n" +
                "\r\n" +
                "Potential start of an uptrend\r\n" +
                "\r\n" +
                "🔽 Slope crosses below zero\r\n" +
                "\r\n" +
                "Potential start of a downtrend\r\n" +
                "\r\n" +
                "⚠ Slope starts to flatten\r\n" +
                "\r\n" +
                "Trend may be slowing or reversing\r\n" +
                "\r\n" +
                "🔹 How to use it\r\n" +
                "\r\n" +
                "Combine with Moving Averages\r\n" +
                "\r\n" +
                "e.g. SMA crossover + positive slope = stronger signal\r\n" +
                "\r\n" +
                "Use with ADX\r\n" +
                "\r\n" +
                "Rising slope + high ADX = strong trend\r\n" +
                "\r\n" +
                "Avoid trading when slope is near zero (sideways market)\r\n" +
                "\r\n" +
                "🔹 Quick summary\r\n" +
                "\r\n" +
                "Above 0 → bullish\r\n" +
                "\r\n" +
                "Below 0 → bearish\r\n" +
                "\r\n" +
                "Increasing slope → strengthening trend\r\n" +
                "\r\n" +
                "Decreasing slope → weakening trend\r\n" +
                "\r\n" +
                "🔹 Tip\r\n" +
                "Moving Average Slope works best as a trend confirmation tool, not a standalone signal.\r\n" +
                "\r\n";
        }

        /// <summary>
        /// Returns a single word and a full stop, with no line break.
        /// </summary>
        public static object Vx()
        {
            return "Volume.";
        }

        /// <summary>
        /// Like Vx, returns one word and a full stop, with no line break.
        /// </summary>
        public static object Mb()
        {
            return "Market.";
        }

        /// <summary>
        /// Like Vx and Mb, returns one word and a full stop, with no line break.
        /// </summary>
        public static object Fs()
        {
            return "Funny.";
        }

        /// <summary>
        /// Returns a short help text on the 7-day simple moving average. Its wording matches SMA20
        /// and SMA30 except for the period number and a leading space, so a change to the shared
        /// wording has to be made in all three methods.
        /// </summary>
        public static object SMA7()
        {
            // Worked example of the rule in the text: with SMA7 at 25.00, a close of 25.40 is
            // above it and reads as a short-term uptrend, and a close of 24.60 reads as a
            // short-term downtrend. By the SMA formula in Manual, closes of 10, 11, 12, 13, 14, 15
            // and 16 sum to 91, and 91 divided by 7 gives an SMA7 of 13.
            return " 7-day Simple Moving Average.\r\n" +
                "  Identify the Short-Term Trend\r\n" +
                "\r\n" +
                "Price above SMA7 → short-term uptrend\r\n" +
                "\r\n" +
                "Price below SMA7 → short-term downtrend\r\n" +
                "\r\n" +
                "It smooths out daily noise and gives a clearer direction.";
        }

        /// <summary>
        /// Same layout and wording as SMA7 with the period changed to 20. Its title starts with a
        /// space, as SMA7's does, while SMA30's title does not, so the three titles are not
        /// indented the same when shown.
        /// </summary>
        public static object SMA20()
        {
            // The text also calls this longer average short-term. By the Manual formula, the value
            // is the sum of the last 20 closes divided by 20, so 20 closes summing to 500 give an
            // SMA20 of 25.
            return " 20-day Simple Moving Average.\r\n" +
                "  Identify the Short-Term Trend\r\n" +
                "\r\n" +
                "Price above SMA20 → short-term uptrend\r\n" +
                "\r\n" +
                "Price below SMA20 → short-term downtrend\r\n" +
                "\r\n" +
                "It smooths out daily noise and gives a clearer direction.";
        }

        /// <summary>
        /// Same wording as SMA7 and SMA20 with the period changed to 30. Its title has no leading
        /// space.
        /// </summary>
        public static object SMA30()
        {
            // By the Manual formula, 30 closes summing to 1,500 give an SMA30 of 50. A close of 51
            // is then above it and reads as a short-term uptrend.
            return "30-day Simple Moving Average.\r\n" +
                "  Identify the Short-Term Trend\r\n" +
                "\r\n" +
                "Price above SMA30 → short-term uptrend\r\n" +
                "\r\n" +
                "Price below SMA30 → short-term downtrend\r\n" +
                "\r\n" +
                "It smooths out daily noise and gives a clearer direction.";
        }

        /// <summary>
        /// Returns a numbered help text on why the daily closing price matters. It lists the
        /// indicators that use the close and how a close near the day's high or low is read.
        /// </summary>
        public static object Closing()
        {
            // The numbered headings use keycap digit symbols. Each one is a digit followed by
            // combining characters, so it takes more than one char in a C# string. Counting or
            // cutting this text by char index therefore does not match the characters shown on
            // screen. Several lines end with a space before "\r\n".
            return " Daily Closing Prices\r\n" +
                "1️⃣ Most Important Daily Reference Price\r\n" +
                "\r\n" +
                "The closing price is considered the official\r\n" +
                "price for the trading day.\r\n" +
                "\r\n" +
                "Used to evaluate performance\r\n" +
                "\r\n" +
                "Reported in news and financial summaries\r\n" +
                "\r\n" +
                "2️⃣ Basis for Technical Indicators\r\n" +
                "\r\n" +
                "Many indicators use the closing price because \r\n" +
                "it reflects the final consensus of traders:\r\n" +
                "\r\n" +
                "Moving averages (SMA20, SMA30, SMA200)\r\n" +
                "\r\n" +
                "RSI, MACD, Williams %R\r\n" +
                "\r\n" +
                "Bollinger Bands\r\n" +
                "\r\n" +
                "OBV (uses closing direction)\r\n" +
                "\r\n" +
                "Closing data is more stable & meaningful \r\n" +
                "than intraday spikes.\r\n" +
                "\r\n" +
                "3️⃣ Determines Profits/Losses\r\n" +
                "\r\n" +
                "End-of-day position value & portfolio \r\n" +
                "calculations often use the closing price.\r\n" +
                "\r\n" +
                "4️⃣ Market Sentiment Signal\r\n" +
                "\r\n" +
                "The closing price shows where traders \r\n" +
                "want to hold positions overnight — \r\n" +
                "often a stronger signal than intraday movement.\r\n" +
                "\r\n" +
                "Close near day high → bullish sentiment\r\n" +
                "\r\n" +
                "Close near day low → bearish sentiment.";
        }

        /// <summary>
        /// Returns three lines that describe what the bands measure. The wording is close to the
        /// shared paragraph in VOL, MACD, ADX, RSI and OBV but not identical, so a search for that
        /// exact paragraph will not find this text.
        /// </summary>
        public static object Bollinger()
        {
            // Band arithmetic from the Manual formula: with a 20-day average of 50 and a standard
            // deviation of 2, the upper band is 50 + 2 × 2 = 54 and the lower band is 50 − 4 = 46.
            // The last two pieces each start with "\r\n", and the third line begins with a space.
            return "Bollinger Bands are used to measure price volatility " +
                "\r\nand help identify potential overbought/oversold" +
                "\r\n conditions, trend strength, and breakout opportunities.";
        }

        /// <summary>
        /// Returns a numbered help text on Williams %R, covering its zones, momentum shifts, trend
        /// exhaustion and entry timing.
        /// </summary>
        public static object Williams()
        {
            // The zones in the text run from 0 down to −100. A reading of −10 falls in the
            // overbought band (0 to −20), −90 falls in the oversold band (−80 to −100), and −50
            // falls in neither. The trend section uses the same two bands, so a change to one
            // band's limits has to be repeated there.
            return "Williams %R is a momentum oscillator that\r\n" +
                " measures how close the current price is to\r\n" +
                "the recent highest high and lowest low.\r\n" +
                "\r\n" +
                "1️⃣ Identify Overbought/Oversold Conditions\r\n" +
                "\r\n" +
                "0 to -20 → Overbought (price may pull back)\r\n" +
                "\r\n" +
                "-80 to -100 → Oversold (price may bounce)\r\n" +
                "\r\n" +
                "It tells you where price is within the recent\r\n" +
                "trading range.\r\n" +
                "\r\n" +
                "2️⃣ Measure Momentum & Price Reversals\r\n" +
                "\r\n" +
                "Williams %R shows when momentum is slowing \r\n" +
                "or reversing:\r\n" +
                "\r\n" +
                "Moving up from oversold\r\n" +
                "→ bullish momentum shift\r\n" +
                "\r\n" +
                "Moving down from overbought \r\n" +
                "→ bearish momentum shift\r\n" +
                "\r\n" +
                "3️⃣ Spot Trend Exhaustion\r\n" +
                "\r\n" +
                "If price keeps rising but %R begins falling \r\n" +
                "→ potential weakening bullish trend\r\n" +
                "\r\n" +
                "Likewise for falling price.\r\n" +
                "\r\n" +
                "4️⃣ Better Entries/Exits in Trends\r\n" +
                "\r\n" +
                "In strong trends:\r\n" +
                "\r\n" +
                "Uptrend: buy when %R dips into \r\n" +
                "oversold (-80 to -100) and turns up\r\n" +
                "\r\n" +
                "Downtrend: sell or short when %R \r\n" +
                "rises into overbought (0 to -20) and turns down\r\n" +
                "\r\n" +
                "It helps time entries more precisely \r\n" +
                "than RSI in trending markets.";
        }

        /// <summary>
        /// Returns a help text on the parabolic stop-and-reverse dots. It covers which side of the
        /// price the dots sit on and what a flip to the other side means.
        /// </summary>
        public static object PSAR()
        {
            // Step example from the PSAR formula in Manual: with a previous PSAR of 48, an extreme
            // point of 52 and AF 0.02, the new PSAR is 48 + 0.02 × 4 = 48.08. AF starts at 0.02
            // and rises by 0.02 per period, so it reaches its 0.2 cap after nine increases. The
            // headings in this text are numbered 1 and then 3.
            return " Potential Trend Reversals.\r\n" +
                "\r\n" +
                "1️⃣ Identify Trend Direction\r\n" +
                "\r\n" +
                "Dots below price → uptrend\r\n" +
                "\r\n" +
                "Dots above price → downtrend\r\n" +
                "\r\n" +
                "In an uptrend, the PSAR rises \r\n" +
                "under price — suggesting where a \r\n" +
                "stop could follow price upward.\r\n" +
                "\r\n" +
                "In a downtrend, it falls above \r\n" +
                "price — trailing downward.\r\n" +
                "\r\n" +
                "It helps traders lock in profits \r\n" +
                "during trends.\r\n" +
                "\r\n" +
                "3️⃣ Spot Potential Reversals\r\n" +
                "\r\n" +
                "When dots 'flip' sides:\r\n" +
                "\r\n" +
                "From below to above\r\n" +
                "price → bearish reversal signal\r\n" +
                "\r\n" +
                "From above to below \r\n" +
                "price → bullish reversal signal\r\n" +
                "\r\n" +
                "This flip often happens early\r\n" +
                "in trend changes — sometimes \r\n" +
                "too early in choppy markets.";
        }

        /// <summary>
        /// Returns a numbered help text on the exponential moving average. It covers trend bias,
        /// faster reaction than an SMA, support and resistance, and slope as a measure of momentum.
        /// </summary>
        public static object EMA()
        {
            // Worked value from the Manual formula: for N = 12, K = 2/13 ≈ 0.154. With yesterday's
            // EMA at 100 and today's close at 110, the EMA becomes 110 × 0.154 + 100 × 0.846 ≈
            // 101.54, a smaller move than the close made. The last three lines have no blank lines
            // between them, unlike the rest of the text.
            return " Exponential Moving Average.\r\n" +
                "\r\n" +
                "1️⃣ Identify Trend Direction\r\n" +
                "\r\n" +
                "Price above EMA → uptrend bias\r\n" +
                "\r\n" +
                "Price below EMA → downtrend bias\r\n" +
                "\r\n" +
                "Common EMAs:\r\n" +
                "\r\n" +
                "EMA12 & EMA26 (used in MACD)\r\n" +
                "\r\n" +
                "EMA9 (MACD signal line)\r\n" +
                "\r\n" +
                "EMA20, EMA50, EMA200 for chart trend \r\n" +
                "structure\r\n" +
                "\r\n" +
                "2️⃣ React Faster to Price Changes\r\n" +
                "\r\n" +
                "EMA responds quicker than SMA,\r\n" +
                "making it useful for:\r\n" +
                "\r\n" +
                "Short-term trading\r\n" +
                "\r\n" +
                "Fast-moving markets\r\n" +
                "\r\n" +
                "Early trend entry signals\r\n" +
                "\r\n" +
                "3️⃣ Support & Resistance\r\n" +
                "\r\n" +
                "EMAs often act as dynamic support\r\n" +
                "and resistance:\r\n" +
                "\r\n" +
                "Price pulls back to EMA and bounces\r\n" +
                "→ trend still strong\r\n" +
                "\r\n" +
                "Price breaks through EMA\r\n" +
                "→ trend weakening or reversing\r\n" +
                "\r\n" +
                "Common setups:\r\n" +
                "\r\n" +
                "EMA20 or EMA21 — swing traders\r\n" +
                "\r\n" +
                "EMA50 — medium-term support\r\n" +
                "\r\n" +
                "EMA200 — long-term trend line\r\n" +
                "\r\n" +
                "4️⃣ Momentum & Trend Strength\r\n" +
                "\r\n" +
                "Rising EMA slope → momentum increasing\r\n" +
                "Flattening EMA → consolidation\r\n" +
                "Falling EMA → momentum decreasing";
        }

        /// <summary>
        /// Returns a short list of what MACD is used for, followed by the Bollinger paragraph that
        /// also appears in VOL, ADX, RSI and OBV.
        /// </summary>
        public static object MACD()
        {
            // Line arithmetic from Manual: an EMA12 of 51.2 and an EMA26 of 50.0 give a MACD line
            // of 1.2. If the 9-period signal line is 0.9, the histogram is 1.2 − 0.9 = 0.3, and
            // its positive sign means the MACD line is above the signal line.
            return " MACD (Moving Average Convergence Divergence) is \r\n" +
                "a trend-following momentum indicator used to identify:\r\n" +
                "\r\n" +
                "✅ Trend direction\r\n" +
                "✅ Trend strength\r\n" +
                "✅ Momentum shifts\r\n" +
                "✅ Potential reversals\r\n" +
                "Use in conjunction with Bollinger Bands to " +
                "\r\nidentify potential overbought/oversold conditions," +
                "\r\ntrend strength, and breakout opportunities.";
        }

        /// <summary>
        /// Returns a help text that opens with the shared Bollinger paragraph and then explains ADX
        /// as a measure of trend strength rather than direction. It ends with an example of
        /// skipping a trade.
        /// </summary>
        public static object ADX()
        {
            // Thresholds in the text: above 25 counts as strong and below 20 as weak, so a value
            // such as 22 falls in neither band. DX from the Manual formula: +DI of 30 and −DI of
            // 10 give 100 × |20 / 40| = 50. The title starts with four spaces, and most entries
            // are separated by a doubled "\r\n".
            return "    Average Directional Index.\r\n" +
                "Use in conjunction with Bollinger Bands to " +
                "\r\nidentify potential overbought/oversold conditions," +
                "\r\ntrend strength, and breakout opportunities." +
                "\r\n" +
                "\r\n" +
                "The ADX (Average Directional Index) " +
                "\r\nis a trend-strength indicator." +
                "\r\n" +
                "Its purpose is not to show trend direction," +
                "\r\n" +
                "but to measure how strong a trend is," +
                "\r\n" +
                "whether up or down." +
                "\r\n" +
                "\r\n" +
                "✅ Main Purpose of ADX" +
                "\r\n" +
                "1️⃣ Measure Trend Strength" +
                "\r\n" +
                "\r\n" +
                "ADX > 25 → Strong trend (up or down)" +
                "\r\n" +
                "\r\n" +
                "ADX < 20 → Weak/no trend (sideways market)" +
                "\r\n" +
                "\r\n" +
                "ADX rising → Trend gaining strength" +
                "\r\n" +
                "\r\n" +
                "ADX falling → Trend losing strength" +
                "\r\n" +
                "\r\n" +
                "It helps you decide when to trade trends," +
                "\r\n" +
                "and when to stay out because price is choppy." +
                "\r\n" +
                "\r\n" +
                "🎯 Why ADX Matters" +
                "\r\n" +
                "\r\n" +
                "Many indicators give false signals " +
                "\r\n" +
                "in sideways markets." +
                "\r\n" +
                "ADX filters them out." +
                "\r\n" +
                "\r\n" +
                "Example:" +
                "\r\n" +
                "\r\n" +
                "MACD says 'buy'" +
                "\r\n" +
                "\r\n" +
                "RSI looks good" +
                "\r\n" +
                "\r\n" +
                "But ADX < 20 → skip trade, trend too weak " +
                "\r\n" +
                "→ avoid whipsaw";
        }

        /// <summary>
        /// Returns a help text on RSI. It opens with the shared Bollinger paragraph, then covers
        /// overbought and oversold levels, momentum, trend confirmation, divergence and a table of
        /// zones.
        /// </summary>
        public static object RSI()
        {
            // Worked RSI from the Manual formula: an average gain of 2 and an average loss of 1
            // give RS = 2, so RSI = 100 − 100/3 ≈ 66.7, which falls in the 50–70 bullish band. A
            // tab separates the header words in each small table. In the divergence rows, the tab
            // is followed directly by "\r\n", so each row's meaning starts on the next line. How
            // far a tab moves the text depends on the display control. The final tip uses a
            // typographic apostrophe.
            return "    Relative Strength Index (RSI)." +
                "\r\nUse in conjunction with Bollinger Bands to " +
                "\r\nidentify potential overbought/oversold conditions," +
                "\r\ntrend strength, and breakout opportunities." +
                "\r\n" +
                "\r\n" +
                "✅ Main Purpose of RSI" +
                "\r\n" +
                "1️⃣ Identify Overbought & Oversold" +
                "\r\n" +
                "\r\n" +
                "RSI > 70 → Overbought (price may pull back or pause)" +
                "\r\n" +
                "\r\n" +
                "RSI < 30 → Oversold (price may bounce or reverse)" +
                "\r\n" +
                "\r\n" +
                "It helps detect exhaustion in price moves." +
                "\r\n" +
                "\r\n" +
                "2️⃣ Spot Momentum Shifts" +
                "\r\n" +
                "\r\n" +
                "RSI rising = increasing bullish momentum" +
                "\r\n" +
                "RSI falling = increasing bearish momentum" +
                "\r\n" +
                "\r\n" +
                "Good early warning of trend changes." +
                "\r\n" +
                "\r\n" +
                "3️⃣ Confirm Trends" +
                "\r\n" +
                "\r\n" +
                "RSI stays above 50 in uptrends" +
                "\r\n" +
                "\r\n" +
                "RSI stays below 50 in downtrends" +
                "\r\n" +
                "\r\n" +
                "50 level = momentum balance point" +
                "\r\n" +
                "\r\n" +
                "4️⃣ Detect Divergence" +
                "\r\n" +
                "\r\n" +
                "When price and RSI disagree:" +
                "\r\n" +
                "\r\n" +
                "Type" +
                "\t" +
                "Meaning" +
                "\r\n" +
                "Bullish divergence" +
                "\t\r\n" +
                "Price lower low, RSI higher low " +
                "\r\n" +
                "→ possible reversal up" +
                "\r\n" +
                "\r\n" +
                "Bearish divergence" +
                "\t\r\n" +
                "Price higher high, RSI lower high" +
                "\r\n" +
                "→ possible reversal down" +
                "\r\n" +
                "\r\n" +
                "Strong reversal signals, especially on higher timeframes." +
                "\r\n" +
                "\r\n" +
                "🎯 Key RSI Zones" +
                "\r\n" +
                "RSI Value" +
                "\t" +
                "Interpretation" +
                "\r\n" +
                "\r\n" +
                "70 | Overbought" +
                "\r\n" +
                "50–70 | Bullish momentum" +
                "\r\n" +
                "30–50 | Bearish momentum" +
                "\r\n" +
                "<30 | Oversold" +
                "\r\n" +
                "\r\n" +
                " Tip" +
                "\r\n" +
                "\r\n" +
                "RSI can stay overbought/oversold in strong trends — don’t use it alone.";
        }

        /// <summary>
        /// Returns a numbered help text on the Stochastic Oscillator. It covers the 80 and 20
        /// levels, %K and %D crossings, divergence, and how readings behave in strong trends.
        /// </summary>
        public static object SO()
        {
            // %K from the Manual formula: a close of 47 with a lowest low of 40 and a highest high
            // of 50 gives (7 / 10) × 100 = 70. %D is the 3-period SMA of %K, so %K values of 70,
            // 80 and 90 give a %D of 80, above the text's overbought line of 80 only if it rises
            // further.
            return "Stochastic Oscillator (SO) \r\n" +
                "\r\n" +
                "✅ Purpose of the Stochastic Oscillator (SO)" +
                "\r\n" +
                "\r\n" +
                "The Stochastic Oscillator is a momentum " +
                "\r\n" +
                "indicator that compares the current " +
                "\r\n" +
                "closing price to the high–low range over" +
                "\r\n" +
                "a set period (commonly 14 periods)." +
                "\r\n" +
                "\r\n" +
                "Its main purposes are:" +
                "\r\n" +
                "\r\n" +
                "1️⃣ Identify Overbought & Oversold Levels" +
                "\r\n" +
                "\r\n" +
                "SO > 80 → Overbought (trend may pause or reverse)" +
                "\r\n" +
                "\r\n" +
                "SO < 20 → Oversold (bounce/reversal possible)" +
                "\r\n" +
                "\r\n" +
                "Similar to RSI, but more sensitive and reacts faster." +
                "\r\n" +
                "\r\n" +
                "2️⃣ Detect Momentum Shifts" +
                "\r\n" +
                "\r\n" +
                "Stochastic shows when momentum is accelerating or" +
                "\r\n" +
                "weakening — often before price turns." +
                "\r\n" +
                "\r\n" +
                "%K crossing above %D → bullish momentum" +
                "\r\n" +
                "\r\n" +
                "%K crossing below %D → bearish momentum" +
                "\r\n" +
                "\r\n" +
                "(%K = fast line, %D = smoothed line)" +
                "\r\n" +
                "\r\n" +
                "3️⃣ Spot Trend Exhaustion & Reversals" +
                "\r\n" +
                "\r\n" +
                "If price makes a new high but Stochastics" +
                "\r\n" +
                "makes a lower high → trend weakening " +
                "\r\n" +
                "(bearish divergence)" +
                "\r\n" +
                "Opposite for bullish divergence." +
                "\r\n" +
                "\r\n" +
                "4️⃣ Confirm Trend Strength & Pullbacks" +
                "\r\n" +
                "\r\n" +
                "In strong uptrends:" +
                "\r\n" +
                "\r\n" +
                "SO may stay near 80+ for long periods" +
                "\r\n" +
                "\r\n" +
                "Dips toward oversold (20 area) and" +
                "\r\n" +
                "turning up = buy signal" +
                "\r\n" +
                "\r\n" +
                "In strong downtrends:" +
                "\r\n" +
                "\r\n" +
                "SO may stay under 20 for long periods" +
                "\r\n" +
                "\r\n" +
                "Rallies toward 80 then turning down " +
                "\r\n" +
                "= sell signal.";
        }

        /// <summary>
        /// Returns a numbered help text on the Rate of Change, covering momentum, extreme values,
        /// divergence and trend confirmation.
        /// </summary>
        public static object ROC()
        {
            // Worked ROC from Manual: a close of 105 today against 100 ten periods earlier gives
            // ((105 − 100) / 100) × 100 = 5, a positive value that the text reads as rising price.
            // A close of 95 gives −5. The last line starts with a slash, continuing the line
            // above.
            return " Rate of Change (ROC)." +
                "\r\n" +
                "\r\n" +
                "✅ Main Purpose of ROC" +
                "\r\n" +
                "1️⃣ Measure Momentum" +
                "\r\n" +
                "\r\n" +
                "Positive ROC → price is rising" +
                "\r\n" +
                "\r\n" +
                "Negative ROC → price is falling" +
                "\r\n" +
                "\r\n" +
                "The larger the absolute value, the stronger" +
                "\r\n" +
                "the momentum." +
                "\r\n" +
                "\r\n" +
                "2️⃣ Identify Overbought & Oversold Conditions" +
                "\r\n" +
                "\r\n" +
                "Extremely high ROC → price may be " +
                "\r\n" +
                "overextended (overbought)" +
                "\r\n" +
                "\r\n" +
                "Extremely low ROC → price may be oversold" +
                "\r\n" +
                "\r\n" +
                "Unlike RSI or Stochastic, ROC is purely" +
                "\r\n" +
                "rate-based, not relative to a range." +
                "\r\n" +
                "\r\n" +
                "3️⃣ Spot Divergence" +
                "\r\n" +
                "\r\n" +
                "Price makes new high, ROC makes " +
                "\r\n" +
                "lower high → bearish divergence " +
                "\r\n" +
                "→ trend weakening" +
                "\r\n" +
                "\r\n" +
                "Price makes new low, ROC makes " +
                "\r\n" +
                "higher low → bullish divergence " +
                "\r\n" +
                "→ potential reversal" +
                "\r\n" +
                "\r\n" +
                "4️⃣ Confirm Trend Strength" +
                "\r\n" +
                "\r\n" +
                "Rising ROC in an uptrend" +
                "\r\n" +
                "→ strong bullish momentum" +
                "\r\n" +
                "\r\n" +
                "Falling ROC in a downtrend " +
                "\r\n" +
                "→ strong bearish momentum" +
                "\r\n" +
                "\r\n" +
                "ROC near zero → trend losing strength" +
                "\r\n" +
                "/ sideways market";
        }

        /// <summary>
        /// Returns a numbered help text on On-Balance Volume. It opens with the shared Bollinger
        /// paragraph, then covers trend confirmation, divergence, accumulation and distribution,
        /// breakouts, and pairing OBV with other indicators.
        /// </summary>
        public static object OBV()
        {
            // Running total from the Manual rule: starting at 1,000,000, a higher close on volume
            // of 50,000 gives 1,050,000, a lower close gives 950,000, and an unchanged close
            // leaves 1,000,000. Only the direction of the close matters, not how far it moved.
            return "    On-Balance Volume (OBV)." +
                "\r\nUse in conjunction with Bollinger Bands to " +
                "\r\nidentify potential overbought/oversold conditions," +
                "\r\ntrend strength, and breakout opportunities." +
                "\r\n" +
                "\r\n" +
                "✅ Main Purpose of OBV" +
                "\r\n" +
                "\r\n" +
                "1️⃣ Confirm Trend Strength" +
                "\r\n" +
                "\r\n" +
                "Price rising + OBV rising " +
                "\r\n" +
                "→ strong bullish trend" +
                "\r\n" +
                "\r\n" +
                "Price falling + OBV falling " +
                "\r\n" +
                "→ strong bearish trend" +
                "\r\n" +
                "\r\n" +
                "Volume confirms that the trend " +
                "\r\n" +
                "is supported by market participation." +
                "\r\n" +
                "\r\n" +
                "2️⃣ Spot Divergences" +
                "\r\n" +
                "\r\n" +
                "Price rising, OBV falling → trend" +
                "\r\n" +
                "may be weakening → possible reversal" +
                "\r\n" +
                "\r\n" +
                "Price falling, OBV rising → bearish trend " +
                "\r\n" +
                "losing momentum → potential upside" +
                "\r\n" +
                "\r\n" +
                "Divergences can provide early warning" +
                "\r\n" +
                "signals before price reacts." +
                "\r\n" +
                "\r\n" +
                "3️⃣ Detect Accumulation / Distribution" +
                "\r\n" +
                "\r\n" +
                "OBV increasing while price flat " +
                "\r\n" +
                "→ accumulation (buyers quietly building positions)" +
                "\r\n" +
                "\r\n" +
                "OBV decreasing while price flat " +
                "\r\n" +
                "→ distribution (sellers offloading positions)" +
                "\r\n" +
                "\r\n" +
                "This helps identify hidden market " +
                "\r\n" +
                "moves before price breakout." +
                "\r\n" +
                "\r\n" +
                "4️⃣ Confirm Breakouts" +
                "\r\n" +
                "\r\n" +
                "Price breaks key resistance or support" +
                "\r\n" +
                "\r\n" +
                "OBV rising in sync → breakout is " +
                "\r\n" +
                "more likely to succeed" +
                "\r\n" +
                "\r\n" +
                "OBV flat or declining → breakout" +
                "\r\n" +
                "may fail (false breakout)" +
                "\r\n" +
                "\r\n" +
                "5️⃣ Complement Other Indicators" +
                "\r\n" +
                "\r\n" +
                "OBV doesn’t indicate overbought/oversold." +
                "\r\n" +
                "\r\n" +
                "It works best with:" +
                "\r\n" +
                "SMA/EMA → trend direction" +
                "\r\n" +
                "MACD → momentum" +
                "\r\n" +
                "ADX → trend strength" +
                "\r\n" +
                "\r\n" +
                "This adds volume confirmation to your " +
                "\r\n" +
                "price-based signals.";
        }

        /// <summary>
        /// Returns a short list of what CCI is used for. The text begins with a space and then a
        /// single quote, and both characters are part of the returned string.
        /// </summary>
        public static object CCI()
        {
            // CCI from the Manual formula: with a high of 12, a low of 9 and a close of 10.5, the
            // typical price is 31.5 / 3 = 10.5. If the SMA of the typical price is 10 and the mean
            // deviation is 0.5, then CCI = 0.5 / (0.015 × 0.5) ≈ 66.7.
            return " 'Commodity Channel Index (CCI) " +
                "\r\n" +
                "\r\n" +
                "CCI is a technical indicator used to identify:" +
                "\r\n" +
                "\r\n" +
                "✅ Overbought / oversold levels" +
                "\r\n" +
                "✅ Trend reversals" +
                "\r\n" +
                "✅ Momentum strength" +
                "\r\n" +
                "✅ Early entry/exit points in trending or ranging markets";
        }

        /// <summary>
        /// Returns a numbered help text on Average True Range, covering volatility, stop placement,
        /// breakouts, trailing stops and pairing ATR with other indicators.
        /// </summary>
        public static object ATR()
        {
            // True range from the Manual formula: a high of 52, a low of 50 and a previous close
            // of 47 give max(2, 5, 3) = 5, so the gap from the previous close counts, not just the
            // day's range. Stop rule from the text: an entry of 50, an ATR of 2 and a multiplier
            // of 1.5 put a long stop at 50 − 3 = 47.
            return " Average True Range (ATR)." +
                "\r\n" +
                "\r\n" +
                "The ATR (Average True Range) is a " +
                "\r\n" +
                "volatility indicator that measures" +
                "\r\n" +
                "the degree of price movement over " +
                "\r\n" +
                "a given period, regardless of direction." +
                "\r\n" +
                "\r\n" +
                "It does not indicate trend direction" +
                "\r\n" +
                "or momentum — it purely quantifies " +
                "\r\n" +
                "how much the price is moving." +
                "\r\n" +
                "\r\n" +
                "✅ Main Purpose of ATR" +
                "\r\n" +
                "1️⃣ Measure Volatility" +
                "\r\n" +
                "\r\n" +
                "High ATR → price is moving strongly " +
                "\r\n" +
                "(high volatility)" +
                "\r\n" +
                "\r\n" +
                "Low ATR → price is quiet " +
                "\r\n" +
                "(low volatility, consolidation)" +
                "\r\n" +
                "\r\n" +
                "ATR expands during breakouts or trending" +
                "\r\n" +
                "periods and contracts during ranges." +
                "\r\n" +
                "\r\n" +
                "2️⃣ Position Sizing & Risk Management" +
                "\r\n" +
                "\r\n" +
                "Traders often use ATR to determine " +
                "\r\n" +
                "stop-loss placement:" +
                "\r\n" +
                "\r\n" +
                "Wider ATR → wider stops needed to " +
                "\r\n" +
                "avoid being stopped out" +
                "\r\n" +
                "\r\n" +
                "Smaller ATR → tighter stops possible" +
                "\r\n" +
                "\r\n" +
                "It helps adjust trade size to" +
                "\r\n" +
                "market conditions." +
                "\r\n" +
                "\r\n" +
                "3️⃣ Identify Potential Breakouts" +
                "\r\n" +
                "\r\n" +
                "ATR spikes → likely strong moves ahead" +
                "\r\n" +
                "\r\n" +
                "ATR squeeze → low volatility →" +
                "\r\n" +
                "breakout possible soon" +
                "\r\n" +
                "\r\n" +
                "Used to detect volatility " +
                "\r\n" +
                "contraction/expansion patterns." +
                "\r\n" +
                "\r\n" +
                "4️⃣ Trailing Stops" +
                "\r\n" +
                "\r\n" +
                "ATR-based trailing stops adjust " +
                "\r\n" +
                "for market volatility:" +
                "\r\n" +
                "\r\n" +
                "Stop = Entry ± (ATR × multiplier)" +
                "\r\n" +
                "\r\n" +
                "Keeps you in trends while allowing " +
                "\r\n" +
                "normal price fluctuations" +
                "\r\n" +
                "\r\n" +
                "5️⃣ Complement Trend Indicators" +
                "\r\n" +
                "\r\n" +
                "ATR is often combined with:" +
                "\r\n" +
                "\r\n" +
                "SMA / EMA → trend direction" +
                "\r\n" +
                "\r\n" +
                "MACD / RSI → momentum confirmation" +
                "\r\n" +
                "\r\n" +
                "Bollinger Bands → volatility pattern" +
                "\r\n" +
                "\r\n" +
                "Helps avoid trading in quiet, choppy markets.";
        }

        /// <summary>
        /// Returns a guide to reading a trend score from 0 to 10. Nothing here computes a score;
        /// the method only explains how to read one.
        /// </summary>
        public static object Trend_Scores()
        {
            // The five bands (0–1, 2–3, 4–5, 6–7 and 8–10) cover every whole number from 0 to 10
            // with no overlap, so a score of 7 falls in the moderate bullish band and a score of 8
            // in the strong one. A fractional score such as 7.5 lies between two bands. The text
            // ends with "\r\n", and the Neutral heading follows the line above it without a blank
            // line.
            return "📊 HOW TO INTERPRET TREND SCORES" +
                "\r\n" +
                "\r\n" +
                "🟢 Strong Bullish (8–10)" +
                "\r\n" +
                "Trend is strong and confirmed" +
                "\r\n" +
                "👉 Action:" +
                "\r\n" +
                "Look for BUY opportunities" +
                "\r\n" +
                "Hold existing positions" +
                "\r\n" +
                "\r\n" +
                "🟡 Moderate Bullish (6–7)" +
                "\r\n" +
                "Trend forming, but not fully confirmed" +
                "\r\n" +
                "👉 Action:" +
                "\r\n" +
                "Early entry possible" +
                "\r\n" +
                "Watch for confirmation" +
                "\r\n" +
                "⚪ Neutral (4–5)" +
                "\r\n" +
                "No clear trend (sideways market)" +
                "\r\n" +
                "👉 Action:" +
                "\r\n" +
                "Avoid trend strategies" +
                "\r\n" +
                "Consider mean reversion instead" +
                "\r\n" +
                "\r\n" +
                "🟠 Moderate Bearish (2–3)" +
                "\r\n" +
                "Weak downtrend forming" +
                "\r\n" +
                "👉 Action:" +
                "\r\n" +
                "Be cautious with longs" +
                "\r\n" +
                "Watch for breakdown" +
                "\r\n" +
                "\r\n" +
                "🔴 Strong Bearish (0–1)" +
                "\r\n" +
                "Strong downtrend" +
                "\r\n" +
                "👉 Action:" +
                "\r\n" +
                "Look for SELL / short" +
                "\r\n" +
                "Avoid buying" +
                "\r\n" +
                "\r\n" +
                "🧠 Key insight" +
                "\r\n" +
                "👉 The score is not a signal by itself" +
                "\r\n" +
                "It tells you:" +
                "\r\n" +
                "How strong is the current trend?" +
                "\r\n" +
                "🚀 Best way to use it (very important)" +
                "\r\n" +
                "✔️ Combine with signals" +
                "\r\n" +
                "\r\n" +
                "Example:" +
                "\r\n" +
                "\r\n" +
                "Trend Score = 9" +
                "\r\n" +
                "AND RSI crosses up" +
                "\r\n" +
                "→ STRONG BUY" +
                "\r\n" +
                "✔️ Filter bad trades" +
                "\r\n" +
                "Trend Score = 3" +
                "\r\n" +
                "→ Ignore breakout signals" + "\r\n";
        }

        /// <summary>
        /// Returns a numbered help text on pivot points, covering support and resistance levels,
        /// market bias, entries and exits, price targets and timeframes. Two lines use a
        /// typographic apostrophe.
        /// </summary>
        public static object PP()
        {
            // Levels from the Manual formula: with a high of 12, a low of 9 and a close of 10.5,
            // PP = 10.5, R1 = 21 − 9 = 12, S1 = 21 − 12 = 9, R2 = 10.5 + 3 = 13.5 and S2 = 10.5 −
            // 3 = 7.5. By the bias rule in this text, a price of 11 then sits above PP and reads
            // as bullish.
            return "Pivot Points (PP)." +
                "\r\n" +
                "\r\n" +
                "Pivot Points are used to identify key " +
                "\r\n" +
                "support and resistance " +
                "\r\n" +
                "levels based on the previous period’s " +
                "\r\n" +
                "price action." +
                "\r\n" +
                "\r\n" +
                "✅ Main Purpose of Pivot Points (PP)" +
                "\r\n" +
                "1️⃣ Identify Potential " +
                "\r\n" +
                "Support & Resistance Levels" +
                "\r\n" +
                "\r\n" +
                "The main pivot point (PP) acts " +
                "\r\n" +
                "as the primary price level" +
                "\r\n" +
                "\r\n" +
                "Additional levels (R1, R2, S1, S2, etc.) " +
                "\r\n" +
                "indicate possible resistance (R) " +
                "\r\n" +
                "and support (S) zones" +
                "\r\n" +
                "\r\n" +
                "Traders use these levels to anticipate " +
                "\r\n" +
                "price reaction points" +
                "\r\n" +
                "\r\n" +
                "2️⃣ Determine Market Bias" +
                "\r\n" +
                "\r\n" +
                "Price above PP → bullish bias" +
                "\r\n" +
                "\r\n" +
                "Price below PP → bearish bias" +
                "\r\n" +
                "\r\n" +
                "It’s a quick way to assess intraday" +
                "\r\n" +
                "or short-term sentiment." +
                "\r\n" +
                "\r\n" +
                "3️⃣ Guide Entry & Exit Points" +
                "\r\n" +
                "\r\n" +
                "Buy near support (S1, S2) with " +
                "\r\n" +
                "stop slightly below" +
                "\r\n" +
                "\r\n" +
                "Sell near resistance (R1, R2) with " +
                "\r\n" +
                "stop slightly above" +
                "\r\n" +
                "\r\n" +
                "Combine with other indicators for confirmation " +
                "\r\n" +
                "(RSI, MACD, ADX, etc.)" +
                "\r\n" +
                "\r\n" +
                "4️⃣ Measure Potential Price Moves" +
                "\r\n" +
                "\r\n" +
                "R1/R2 and S1/S2 give target zones " +
                "\r\n" +
                "for breakout or reversal" +
                "\r\n" +
                "\r\n" +
                "Helps in risk/reward calculations" +
                "\r\n" +
                "\r\n" +
                "5️⃣ Useful for Any Timeframe" +
                "\r\n" +
                "\r\n" +
                "Daily pivot points → intraday trading" +
                "\r\n" +
                "\r\n" +
                "Weekly/monthly pivots → swing trading" +
                "\r\n" +
                "\r\n" +
                "Pivot points work because many" +
                "\r\n" +
                "traders watch the same levels, " +
                "\r\n" +
                "so they often become self-fulfilling.";
        }

        /// <summary>
        /// Returns the program's user manual as one string. It covers the indicator groups,
        /// choosing and adding companies, data providers, date ranges, how state is saved on exit,
        /// and the formula behind each indicator. The menu names and save behaviour it describes
        /// are only words here, so changes to those features elsewhere need this text updated by
        /// hand.
        /// </summary>
        public static object Manual()
        {
            // Each formula line starts with an apostrophe, which is part of the displayed text.
            // Items 5 and 14 both describe MACD, and item 14 fixes the periods at 12, 26 and 9.
            // Items 1 to 12 are indented two spaces and items 13 and 14 three. The text starts
            // with a line of spaces and ends with a single space. Company codes in the add-company
            // example include a market suffix after a dot.
            return "         " +
                "\r\n" +
                "              STOCK   MARKET   ANALYZER" +
                "\r\n" +
                "\r\n" +
                "  Stock Market Analyzer (SMA) displays in graphical form " +
                "\r\n" +
                "  the daily fluctuations in a chosen companies shares." +
                "\r\n" +
                "\r\n" +
                "  There is a comprehensive choice of  Technical indicators; including:" +
                "\r\n" +
                "\r\n" +
                "     Trend Strength Indicators  SMA7, SMA20, SMA30, EMA, PSAR, ADX," +
                "\r\n" +
                "\r\n" +
                "     Volatility Indicators:  Bollinger Bands,  ATR" +
                "\r\n" +
                "\r\n" +
                "     Momentum Indicators:  RSI, MACD, SO, ROC, Williams %R" +
                "\r\n" +
                "\r\n" +
                "     Support/Resistance Indicators:  PP, CCI" +
                "\r\n" +
                "\r\n" +
                "     Volume Indicators:  OBV, Volume MA" +
                "\r\n" +
                "\r\n" +
                "  The indicators can be displayed individually, or in groups, for comparing" +
                "\r\n" +
                "  two or more trends." +
                "\r\n" +
                "\r\n" +
                "  The user can select which companies stock to analyze from a list of included companies." +
                "\r\n" +
                "  Additional companies can be added if desired." +
                "\r\n" +
                "\r\n" +
                "  By default a free data provider is used (Stooq). However the user can choose from a short" +
                "\r\n" +
                "  list of other providers.  Most of these require a subscription, so are not free." +
                "\r\n" +
                "\r\n" +
                "  Providers other than those which are included can be added by the user," +
                "\r\n" +
                "\r\n" +
                "  The user can select the date range for the displayed data, from a few days, to years." +
                "\r\n" +
                "  this is limited only by the range of data supplied by the data provider." +
                "\r\n" +
                "\r\n" +
                "  Using Stock Market Analyzer." +
                "\r\n" +
                "\r\n" +
                "  SMA requires no setting up, just install the program and start checking  trends for some" +
                "\r\n" +
                " common companies." +
                "\r\n" +
                "\r\n" +
                "  If you want to check the companies in your portfolio you must add them to the list of companies." +
                "\r\n" +
                "\r\n" +
                "  To do this, Click 'Settings' on the top menu, and select 'Add Companies'" +
                "\r\n" +
                "  This will display the Add Companies form." +
                "\r\n" +
                "  there are two items to enter." +
                "\r\n" +
                "     The Company name:  eg 'APPLE' and" +
                "\r\n" +
                "     The Company Stock market code: eg 'AAPL.us'" +
                "\r\n" +
                "  The company name is not important, but obviously it should be meaningfull." +
                "\r\n" +
                "  The company code must be correct,  however the case is not significant." +
                "\r\n" +
                "\r\n" +
                "  Once you have entered the name and code, and clicked 'Add' the entries are checked," +
                "\r\n" +
                "  to ensure the code is correct.  If it is, the company  is added to the companies list." +
                "\r\n" +
                "\r\n" +
                " When you exit the program by using the EXIT button on the top menu, the program state is saved." +
                "\r\n" +
                "  In this case when you reload the program it will be as it was the last time you used it." +
                "\r\n" +
                " When you close the program by clicking the X button at the top right, the state is not saved, but the previously saved state is retained." +
                "\r\n" +
                "\r\n" +
                "  For your information, here are the formulae used by each Technical Indicator." +
                "\r\n" +
                "\r\n" +
                " " + "\r\n" +
                "  1. SMA — Simple Moving Average" + "\r\n" +
                "  'Formula:" + "\r\n" +
                "  ' SMA = Sum(ClosingPrices over N periods) / N" + "\r\n" +
                "\r\n" +
                "  2. EMA — Exponential Moving Average" + "\r\n" +
                "  'Formula:" + "\r\n" +
                "  ' EMA(today) = (Close(today) * K) + (EMA(yesterday) * (1 - K))" + "\r\n" +
                "  ' K = 2 / (N + 1)" + "\r\n" +
                "  ' N = number of periods" + "\r\n" +
                "\r\n" +
                "  3. Bollinger Bands" + "\r\n" +
                "  'Formula:" + "\r\n" +
                "  ' MiddleBand = SMA(N)" + "\r\n" +
                "  ' UpperBand = MiddleBand + (StdDev(N) * 2)" + "\r\n" +
                "  ' LowerBand = MiddleBand - (StdDev(N) * 2)" + "\r\n" +
                "  ' StdDev(N) = Standard deviation of closing prices over N periods" + "\r\n" +
                "\r\n" +
                "  4. RSI — Relative Strength Index" + "\r\n" +
                "  'Formula:" + "\r\n" +
                "  ' 1. Calculate Average Gain and Average Loss over N periods:" + "\r\n" +
                "  '    AverageGain = Sum(Gains over N periods) / N" + "\r\n" +
                "  '    AverageLoss = Sum(Losses over N periods) / N" + "\r\n" +
                "  '" + "\r\n" +
                "  ' 2. Compute Relative Strength (RS):" + "\r\n" +
                "  '    RS = AverageGain / AverageLoss" + "\r\n" +
                "  '" + "\r\n" +
                "  ' 3. Compute RSI:" + "\r\n" +
                "  '    RSI = 100 - (100 / (1 + RS))" + "\r\n" +
                "\r\n" +
                "  5. MACD — Moving Average Convergence Divergence" + "\r\n" +
                "  'Formula:" + "\r\n" +
                "  ' MACD Line = EMA(FastPeriod) - EMA(SlowPeriod)" + "\r\n" +
                "  ' Signal Line = EMA(MACD Line, SignalPeriod)" + "\r\n" +
                "  ' Histogram = MACD Line - Signal Line" + "\r\n" +
                "\r\n" +
                "  6. ADX — Average Directional Index" + "\r\n" +
                "  'Formula:" + "\r\n" +
                "  ' DX = 100 * ABS( (+DI - -DI) / (+DI + -DI) )" + "\r\n" +
                "  ' ADX = EMA(DX, N)" + "\r\n" +
                "  ' +DI = 100 * EMA((High - PreviousHigh), N)" + "\r\n" +
                "  ' -DI = 100 * EMA((PreviousLow - Low), N)" + "\r\n" +
                "\r\n" +
                "  7. ROC — Rate of Change" + "\r\n" +
                "  'Formula:" + "\r\n" +
                "  ' ROC = ((Close(today) - Close(N periods ago)) / Close(N periods ago)) * 100" + "\r\n" +
                "\r\n" +
                "  8. PSAR — Parabolic Stop and Reverse" + "\r\n" +
                "  'Formula:" + "\r\n" +
                "  ' PSAR(new) = PSAR(previous) + AF * (EP - PSAR(previous))" + "\r\n" +
                "  '" + "\r\n" +
                "  ' Where:" + "\r\n" +
                "  '  AF = Acceleration Factor (starts at 0.02, increases by 0.02 each period, max 0.2)" + "\r\n" +
                "  '  EP = Extreme Point (highest high for uptrend, lowest low for downtrend)" + "\r\n" +
                "  '" + "\r\n" +
                "  ' Trend Reversal:" + "\r\n" +
                "  '  - If price crosses PSAR, trend reverses" + "\r\n" +
                "  '  - Reset PSAR to last EP and AF to starting value" + "\r\n" +
                "\r\n" +
                "  9. CCI — Commodity Channel Index" + "\r\n" +
                "  'Formula:" + "\r\n" +
                "  ' CCI = (TypicalPrice – SMA(TypicalPrice)) / (0.015 * MeanDeviation)" + "\r\n" +
                "  ' TypicalPrice = (High + Low + Close) / 3" + "\r\n" +
                "  ' MeanDeviation = Average of |TypicalPrice - SMA(TypicalPrice)|" + "\r\n" +
                "\r\n" +
                "  10. OBV — On Balance Volume" + "\r\n" +
                "  'Formula:" + "\r\n" +
                "  ' If Close(today) > Close(yesterday): OBV = OBV(previous) + Volume(today)" + "\r\n" +
                "  ' If Close(today) < Close(yesterday): OBV = OBV(previous) - Volume(today)" + "\r\n" +
                "  ' If Close(today) = Close(yesterday): OBV = OBV(previous)" + "\r\n" +
                "\r\n" +
                "  11. ATR — Average True Range" + "\r\n" +
                "  'Formula:" + "\r\n" +
                "  ' TrueRange = Max(High - Low, ABS(High - Close(previous)), ABS(Low - Close(previous)))" + "\r\n" +
                "  ' ATR = SMA(TrueRange, N periods)" + "\r\n" +
                "\r\n" +
                "  12. Pivot Points (PP)" + "\r\n" +
                "  'Formula:" + "\r\n" +
                "  ' PP = (High + Low + Close) / 3" + "\r\n" +
                "  ' Resistance1 = (2 * PP) - Low" + "\r\n" +
                "  ' Support1 = (2 * PP) - High" + "\r\n" +
                "  ' Resistance2 = PP + (High - Low)" + "\r\n" +
                "  ' Support2 = PP - (High - Low)" + "\r\n" +
                "\r\n" +
                "  13. Stochastic Oscillator (SO)" + "\r\n" +
                "   'Purpose: Measures momentum(overbought / oversold)." + "\r\n" +
                "   'Formula:" + "\r\n" +
                "   ' %K = (Close – LowestLow) / (HighestHigh – LowestLow) * 100 %D = SMA(%K, 3)" + "\r\n" +
                "\r\n" +
                "   14.  Moving Average Convergence Divergence. (MACD)" + "\r\n" +
                "\r\n" +
                "   'Purpose: Measures momentum And trend direction." + "\r\n" +
                "   'Formula:MACD = EMA(12) – EMA(26)" + "\r\n" +
                "   'Signal = EMA(9) of MACD" + "\r\n" +
                "   'Histogram = MACD – Signal" + "\r\n" +
                " ";
        }

        /// <summary>
        /// Returns a long text on a conservative trading policy. It gives ten numbered rules, then
        /// an example entry and exit model, and ends with a closing rule on surviving losses.
        /// </summary>
        public static object TradingStrategies()
        {
            // Checks on the numbers in the text: 1–2% of a 100,000 portfolio is 1,000–2,000; a buy
            // at 20 with a stop at 18.80 risks 1.20, which is 6%; and a fall from 100 to 50 needs
            // a gain of 50, or 100% of 50, to recover. Names followed by parentheses, such as
            // SMA30() and RSI(), are plain text in the string and call nothing. The string pieces
            // start at the left margin instead of being indented.
            return
"  A commonly accepted conservative share-trading policy Is built around capital preservation first, profits second. The goal Is steady long-term growth while avoiding large drawdowns." + "\r\n" +
"\r\n" +
"Here 's a widely used Conservative Share Trading Policy." + "\r\n" +
"\r\n" +
"1. Trade Only Quality Companies" + "\r\n" +
"\r\n" +
"Focus on:" + "\r\n" +
"Large-cap, established businesses" + "\r\n" +
"Consistent earnings" + "\r\n" +
"Strong balance sheets" + "\r\n" +
"Positive cash flow" + "\r\n" +
"Reasonable debt" + "\r\n" +
"\r\n" +
"Examples in Australia might include companies in the ASX 20–50 rather than speculative microcaps." + "\r\n" +
"\r\n" +
"2. Never Risk Too Much on One Trade" + "\r\n" +
"\r\n" +
"A Common rule:" + "\r\n" +
"Risk no more than 1–2% of total portfolio value per trade." + "\r\n" +
"\r\n" +
"Example:" + "\r\n" +
"Portfolio = $100,000" + "\r\n" +
"Maximum risk per trade = $1,000–$2,000" + "\r\n" +
"This prevents one bad trade from causing serious damage." + "\r\n" +
"\r\n" +
"3. Always Use Stop Losses" + "\r\n" +
"\r\n" +
"Conservative traders define the exit before entering." + "\r\n" +
"\r\n" +
"Typical methods:" + "\r\n" +
"Fixed percentage stop (e.g. 5–8%)" + "\r\n" +
"Technical stop below support/SMA" + "\r\n" +
"ATR volatility stop" + "\r\n" +
"\r\n" +
"Example:" + "\r\n" +
"BUY at $20" + "\r\n" +
"Stop at $18.80" + "\r\n" +
"Maximum loss = 6%" + "\r\n" +
"\r\n" +
"4. Avoid Overtrading" + "\r\n" +
"\r\n" +
"Conservative policies usually prefer:" + "\r\n" +
"Fewer high quality trades" + "\r\n" +
"Longer holding periods" + "\r\n" +
"Confirmation before entry" + "\r\n" +
"\r\n" +
"This reduces:" + "\r\n" +
"Emotional trading" + "\r\n" +
"Brokerage costs" + "\r\n" +
"False signals" + "\r\n" +
"\r\n" +
"5. Diversify" + "\r\n" +
"\r\n" +
"Avoid concentrating capital into one stock Or sector." + "\r\n" +
"Typical guideline" + "\r\n" +
"No more than 10–15% in a single company" + "\r\n" +
"Spread across industries" + "\r\n" +
"\r\n" +
"6. Trade With the Trend" + "\r\n" +
"\r\n" +
"A classic conservative rule" + "\r\n" +
"Only BUY when the long-term trend Is upward." + "\r\n" +
"Often measured using" + "\r\n" +
"50-day SMA above 200-day SMA" + "\r\n" +
"Price above 200-day moving average" + "\r\n" +
"Higher highs And higher lows" + "\r\n" +
"\r\n" +
"7. Preserve Cash During Weak Markets" + "\r\n" +
"\r\n" +
"Conservative traders do Not feel compelled to always be invested." + "\r\n" +
"Many reduce exposure when:" + "\r\n" +
"Major indexes fall below long-term averages" + "\r\n" +
"Volatility spikes" + "\r\n" +
"ADX weakens while downside momentum increases" + "\r\n" +
"Holding cash is considered a position." + "\r\n" +
"\r\n" +
"8. Use Confirmation Indicators:" + "\r\n" +
"\r\n" +
"Avoid entering on a single signal." + "\r\n" +
"Typical conservative combination:" + "\r\n" +
"Trend confirmation(SMA)" + "\r\n" +
"Momentum confirmation(MACD() / RSI())" + "\r\n" +
"Strength confirmation(ADX)" + "\r\n" +
"Volume confirmation(OBV() / Volume)" + "\r\n" +
"\r\n" +
"9. Keep a Trading Journal" + "\r\n" +
"\r\n" +
"Track:" + "\r\n" +
"Entry reason" + "\r\n" +
"Exit reason" + "\r\n" +
"Risk/reward" + "\r\n" +
"Emotional state" + "\r\n" +
"Indicator conditions" + "\r\n" +
"This Is one of the biggest separators between disciplined And emotional traders." + "\r\n" +
"\r\n" +
"10. Prioritize Risk/Reward" + "\r\n" +
"\r\n" +
"Many conservative traders require at least Minimum 1:2 risk/reward ratio" + "\r\n" +
"\r\n" +
"Example:   Risking $1 To potentially make $2+" + "\r\n" +
"\r\n" +
"This allows profitability even with modest win rates." + "\r\n" +
"\r\n" +
"Example Conservative Entry Model:" + "\r\n" +
"A very traditional conservative long-entry setup might be" + "\r\n" +
"\r\n" +
"BUY only when" + "\r\n" +
"Price > SMA30()" + "\r\n" +
"SMA7 > SMA20() > SMA30()" + "\r\n" +
"ADX > 20" + "\r\n" +
"MACD crosses positive" + "\r\n" +
"Volume above average" + "\r\n" +
"Exit when" + "\r\n" +
"SMA7 crosses below SMA20" + "\r\n" +
"ADX weakens significantly" + "\r\n" +
"Stop loss triggered" + "\r\n" +
"\r\n" +
"The Most Important Conservative Rule" + "\r\n" +
"\r\n" +
"SURVIVE FIRST." + "\r\n" +
"\r\n" +
"Most successful long-term traders are Not the ones who make the biggest gains" + "\r\n" +
"they are the ones who avoid catastrophic losses." + "\r\n" +
"\r\n" +
"A portfolio that drops 50% must gain 100% just to recover." + "\r\n" +
"\r\n" +
"Some well known conservative investing/trading philosophies come from:" + "\r\n" +
"Warren Buffett:     capital preservation And quality businesses" + "\r\n" +
"Benjamin Graham:    margin of safety" + "\r\n" +
"William O'Neil:     trend + earnings + volume confirmation" + "\r\n";
        }

        /// <summary>
        /// Takes no arguments and returns a string with no characters, typed as object like every
        /// other method in the class.
        /// </summary>
        public static object Blank2()
        {
            return "";
        }
    }
}
