using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Stock_Analysis.Tests
{
    public class TradingEngineTests
    {
        /// <summary>Judges made-up days: high and low 1 either side of the close, volume 1000 but the last day's.</summary>
        private static TradingEngine.Verdict Judge(IEnumerable<float> closes, float lastVolume = 1000)
        {
            var close = closes.ToList();
            var volume = close.Select(c => 1000f).ToList();
            volume[volume.Count - 1] = lastVolume;
            TradingEngine.Verdict verdict = null;
            Ui.Run(() =>
            {
                using (var engine = new TradingEngine())
                    verdict = engine.Judge(close, close.Select(c => c + 1).ToList(), close.Select(c => c - 1).ToList(), volume);
            });
            return verdict;
        }

        private static IEnumerable<float> Rising(int days) => Enumerable.Range(0, days).Select(i => 100f + i);

        [Fact]
        public void AllFiveConditionsGiveBuy()
        {
            // A rise, a three-day dip that takes MACD under its signal line, then a jump on high volume.
            var v = Judge(Rising(60).Concat(new[] { 158f, 157f, 156f, 180f }), 3000);
            Assert.True(v.PriceAboveSMA30 && v.SMA7AboveSMA20AboveSMA30 && v.ADXAbove20 && v.MACDCrossesPositive && v.VolumeAboveAverage);
            Assert.Equal((10, "Strong Bullish", "Look for BUY opportunities", "BUY"), (v.Score, v.Band, v.Action, v.Signal));
        }

        [Fact]
        public void SMA7CrossingBelowSMA20GivesSell()
        {
            // SMA7 136 > SMA20 129.5 the day before; the drop to 60 puts SMA7 (819 + 60) / 7 under SMA20 (2470 + 60) / 20.
            var v = Judge(Rising(40).Concat(new[] { 60f }));
            Assert.Equal("SELL", v.Signal);
        }

        [Fact]
        public void SteadyRiseWithoutCrossOrVolumeGivesHoldModerateBullish()
        {
            var v = Judge(Rising(60));
            Assert.False(v.MACDCrossesPositive || v.VolumeAboveAverage);
            Assert.Equal((6, "Moderate Bullish", "Early entry possible", "HOLD"), (v.Score, v.Band, v.Action, v.Signal));
        }

        [Fact]
        public void FewerThanThirtyDaysIsNotEnoughData()
        {
            Assert.False(Judge(Rising(29)).EnoughData);
        }
    }
}
