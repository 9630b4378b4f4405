using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace Stock_Analysis.Tests
{
    /// <summary>
    /// The indicators on small series worked out by hand with the formulas of Text_files.Manual.
    /// </summary>
    public class IndicatorTests
    {
        private const float N = float.NaN;

        private static List<float> L(params float[] values) => values.ToList();

        // NaN expected means NaN; other values to 3 decimals.
        private static void Same(IList<float> actual, params float[] expected)
        {
            Assert.Equal(expected.Length, actual.Count);
            for (int i = 0; i < expected.Length; i++)
            {
                if (float.IsNaN(expected[i]))
                    Assert.True(float.IsNaN(actual[i]), "day " + i + " should be NaN, is " + actual[i]);
                else
                    Assert.Equal(expected[i], actual[i], 3);
            }
        }

        [Fact]
        public void MovingAverages_SMA_EMA_MACD()
        {
            var prices = L(10, 11, 12, 13, 14);
            Same(Technical_Indicators.SMA(prices, 3), N, N, 11, 12, 13);
            Same(Technical_Indicators.SMA(prices, 10), N, N, N, N, N);
            // EMA(3): K = 0.5, seeded with 10: 10, 10.5, 11.25, 12.125, 13.0625.
            List<float> ema3 = Technical_Indicators.EMA(prices, 3);
            Same(ema3, 10, 10.5f, 11.25f, 12.125f, 13.0625f);
            // EMA(7): K = 0.25: 10, 10.25, 10.6875, 11.265625, 11.94921875.
            List<float> ema7 = Technical_Indicators.EMA(prices, 7);
            Same(ema7, 10, 10.25f, 10.6875f, 11.265625f, 11.949219f);
            // MACD = EMA(3) − EMA(7) = 0, 0.25, 0.5625, 0.859375, 1.11328125; signal = EMA(MACD, 3)
            // with K = 0.5: 0, 0.125, 0.34375, 0.6015625, 0.857421875.
            var macd = ema3.Select((v, i) => v - ema7[i]).ToList();
            Same(macd, 0, 0.25f, 0.5625f, 0.859375f, 1.113281f);
            Same(Technical_Indicators.EMA(macd, 3), 0, 0.125f, 0.34375f, 0.601563f, 0.857422f);
        }

        [Fact]
        public void Momentum_RSI_ROC_Stochastic_WilliamsR()
        {
            var close = L(10, 11, 10, 12, 13, 14);
            var high = close.Select(c => c + 1).ToList(); // 11 12 11 13 14 15
            var low = close.Select(c => c - 1).ToList();  //  9 10  9 11 12 13
            // Changes +1 −1 +2 +1 +1. Day 3: gains 3, losses 1, RS = 3, RSI = 100 − 100/4 = 75;
            // day 4: −1 +2 +1, again 75; day 5: +2 +1 +1, no loss, 100.
            Same(Technical_Indicators.RSI(close, 3), N, N, N, 75, 75, 100);
            // (12 − 10)/10 = 20%, (13 − 11)/11 = 18.18%, (14 − 10)/10 = 40%.
            Same(Technical_Indicators.ROC(close, 3), N, N, N, 20, 18.182f, 40);
            // Day 2: HH 12, LL 9, close 10; day 3: HH 13, LL 9, close 12; day 4: HH 14, LL 9,
            // close 13; day 5: HH 15, LL 11, close 14.
            Same(Technical_Indicators.Stochastic(high, low, close, 3), N, N, 100f / 3, 75, 80, 75);
            Same(Technical_Indicators.WilliamsR(high, low, close, 3), N, N, -200f / 3, -25, -20, -25);
        }

        [Fact]
        public void Volatility_ATR_ADX_CCI()
        {
            var high = L(12, 13, 14, 13, 15);
            var low = L(10, 11, 12, 10, 12);
            var close = L(11, 12, 13, 11, 14);
            // TrueRange: 2 (High − Low), 2, 2, max(3, 0, |10 − 13|) = 3, max(3, |15 − 11|, 1) = 4.
            Same(Technical_Indicators.ATR(high, low, close, 3), N, N, 2, 7f / 3, 3);
            // TypicalPrice 11, 12, 13, 34/3, 41/3. Day 2: SMA 12, MeanDev 2/3, CCI = 1/(0.015 * 2/3)
            // = 100. Day 3: SMA 109/9, MeanDev 16/27, CCI = (−7/9)/(0.015 * 16/27) = −87.5. Day 4:
            // SMA 38/3, MeanDev 8/9, CCI = 1/(0.015 * 8/9) = 75. Equal prices give 0.
            Same(Technical_Indicators.CCI(high, low, close, 3), N, N, 100, -87.5f, 75);
            Same(Technical_Indicators.CCI(L(5, 5, 5), L(5, 5, 5), L(5, 5, 5), 3), N, N, 0);

            // ADX(3) on 15 days: NaN for the first 2N − 1 = 5 days, then within 0..100.
            var h = L(10, 12, 11, 13, 12, 15, 14, 13, 16, 15, 14, 17, 13, 12, 14);
            var l = h.Select(v => v - 2).ToList();
            var c = h.Select(v => v - 1).ToList();
            List<float> adx = Technical_Indicators.ADX(h, l, c, 3);
            Assert.Equal(15, adx.Count);
            Assert.All(adx.Take(5), v => Assert.True(float.IsNaN(v)));
            Assert.All(adx.Skip(5), v => Assert.InRange(v, 0f, 100f));
            // A steady rise has −DM = 0 every day, so DX = 100 and ADX = 100.
            var up = Enumerable.Range(0, 10).Select(i => 10f + i).ToList();
            var adxUp = Technical_Indicators.ADX(up, up.Select(v => v - 2).ToList(), up.Select(v => v - 1).ToList(), 3);
            Assert.All(adxUp.Skip(5), v => Assert.Equal(100f, v, 3));
            // A period longer than the data gives all NaN.
            Assert.All(Technical_Indicators.ADX(h, l, c, 200), v => Assert.True(float.IsNaN(v)));
        }

        [Fact]
        public void OBV_AddsOnRiseSubtractsOnFall()
        {
            // 0; up +200; flat 200; down −400 → −200; up +500 → 300.
            Same(Technical_Indicators.OBV(L(10, 11, 11, 9, 12), L(100, 200, 300, 400, 500)), 0, 200, 200, -200, 300);
        }

        [Fact]
        public void PSAR_FlipsFromBelowLowsToAboveHighs()
        {
            var high = L(10, 11, 12, 13, 14, 13, 12, 11, 10, 9);
            var low = high.Select(v => v - 2).ToList();
            // Step 0.02, start 0.02, max 0.2, in the caller's order. Day 1: 8 + 0.02 * (10 − 8) =
            // 8.04. The SAR climbs to 10.178 on day 7, above that day's low of 9, so it reverses to
            // the last EP, 14. Day 8: 14 + 0.02 * (9 − 14) = 13.9; new low 8, AF 0.04; day 9:
            // 13.9 + 0.04 * (8 − 13.9) = 13.664.
            float[] sar = Technical_Indicators.PSAR(high, low, 0.02f, 0.02f, 0.2f);
            Assert.Equal(10, sar.Length);
            Assert.Equal(8f, sar[0], 3);
            Assert.Equal(8.04f, sar[1], 3);
            for (int i = 0; i <= 6; i++)
                Assert.True(sar[i] <= low[i], "day " + i + " below the low");
            for (int i = 7; i <= 9; i++)
                Assert.True(sar[i] >= high[i], "day " + i + " above the high");
            Assert.Equal(14f, sar[7], 3);
            Assert.Equal(13.9f, sar[8], 3);
            Assert.Equal(13.664f, sar[9], 3);
        }

        [Fact]
        public void Slope_And_Trend()
        {
            var ma = L(N, N, 10, 11, 13, 16, 20);
            // Slopes over 2 days: NaN until both ends exist, then 3/2, 5/2, 7/2; averaged over 2.
            Same(Technical_Indicators.MovingAverageSlope(ma, 2, 2), N, N, N, N, 1.5f, 2, 3);
            // A period longer than the data averages the slopes there are.
            Same(Technical_Indicators.MovingAverageSlope(ma, 2, 200), N, N, N, N, 1.5f, 2, 2.5f);

            Assert.Equal("UP", Technical_Indicators.TrendDirection(L(N, N, 10, 11, 12, 13)));
            Assert.Equal("DOWN", Technical_Indicators.TrendDirection(L(13, 12, 11, 10)));
            // Slope −0.0002 on a mean of 10.
            Assert.Equal("SIDEWAYS", Technical_Indicators.TrendDirection(L(10, 10.001f, 9.999f, 10)));
            Assert.Equal("", Technical_Indicators.TrendDirection(L(N, 10)));
        }

        [Fact]
        public void TrimList_KeepsNewest()
        {
            var list = new List<int> { 1, 2, 3, 4, 5 };
            Common_Procedures.TrimList(list, 10);
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, list);
            Common_Procedures.TrimList(list, 3);
            Assert.Equal(new[] { 3, 4, 5 }, list);
            Common_Procedures.TrimList(list, -1);
            Assert.Empty(list);
        }

        [Fact]
        public void AddSignalsToChart_PlacesBuyAndSellOnTheNextDay() => Ui.Run(() =>
        {
            var chart = new Chart();
            chart.ChartAreas.Add("c1MAS");
            // Signal k is day k + 1: buy at day 2 (0.5 − 0), sell at day 4 (0 − 0.25); the buy of
            // k = 4 would be day 5, past the value lists, and is skipped.
            Common_Procedures.AddSignalsToChart(chart, new List<int> { 0, 1, 0, -1, 1 },
                L(0, 0, 0.5f, 0, 0), L(0, 0, 0, 0, 0.25f), "c1MAS");
            Series buy = chart.Series["c1MASBuy"];
            Series sell = chart.Series["c1MASSell"];
            Assert.Equal("c1MAS", buy.ChartArea);
            DataPoint b = Assert.Single(Ui.Points(buy));
            Assert.Equal(2d, b.XValue);
            Assert.Equal(0.5d, b.YValues[0], 3);
            DataPoint s = Assert.Single(Ui.Points(sell));
            Assert.Equal(4d, s.XValue);
            Assert.Equal(-0.25d, s.YValues[0], 3);
        });
    }
}
