using System;
using System.Collections.Generic;

namespace Stock_Analysis
{
    /// <summary>
    /// The technical indicators, worked out with the formulas listed in Text_files.Manual. Every
    /// list runs oldest day first, and every indicator returns one value per input day, so value i
    /// is plotted at x = i. Days whose look-back is not filled yet are float.NaN; a period longer
    /// than the data therefore gives all NaN.
    /// </summary>
    public static class Technical_Indicators
    {
        /// <summary>
        /// A relative slope (least-squares slope / |mean|) inside ±SidewaysBand counts as
        /// SIDEWAYS: 0.0005 is a change of 0.05% of the mean per day, about 10% over 200 days.
        /// </summary>
        private const double SidewaysBand = 0.0005;

        /// <summary>
        /// SMA = Sum(ClosingPrices over N periods) / N. The first N − 1 days are NaN.
        /// </summary>
        public static List<float> SMA(List<float> prices, int period)
        {
            var result = new List<float>();
            for (int i = 0; i <= prices.Count - 1; i++)
            {
                if (i < period - 1)
                {
                    result.Add(float.NaN);
                }
                else
                {
                    float sum = 0f;
                    for (int k = i - period + 1; k <= i; k++)
                        sum = sum + prices[k];
                    result.Add(sum / period);
                }
            }

            return result;
        }

        /// <summary>
        /// EMA(today) = Close(today) * K + EMA(yesterday) * (1 − K), K = 2 / (N + 1). The first
        /// day is seeded with the first price, so no day is NaN.
        /// </summary>
        public static List<float> EMA(List<float> prices, int period)
        {
            var result = new List<float>();
            float K = 2f / (period + 1);
            for (int i = 0; i <= prices.Count - 1; i++)
            {
                if (i == 0)
                    result.Add(prices[0]);
                else
                    result.Add(prices[i] * K + result[i - 1] * (1 - K));
            }

            return result;
        }

        /// <summary>
        /// RSI = 100 − 100 / (1 + RS), RS = AverageGain / AverageLoss, both simple averages over
        /// the last N day-to-day changes. The first N days (fewer than N changes) are NaN, and a
        /// window with no loss gives 100.
        /// </summary>
        public static List<float> RSI(List<float> close, int period)
        {
            var result = new List<float>();
            for (int i = 0; i <= close.Count - 1; i++)
            {
                if (i < period)
                {
                    result.Add(float.NaN);
                    continue;
                }

                float gains = 0f;
                float losses = 0f;
                for (int k = i - period + 1; k <= i; k++)
                {
                    float change = close[k] - close[k - 1];
                    if (change > 0)
                        gains = gains + change;
                    else
                        losses = losses - change;
                }

                if (losses == 0)
                {
                    result.Add(100f);
                }
                else
                {
                    float RS = (gains / period) / (losses / period);
                    result.Add(100f - 100f / (1f + RS));
                }
            }

            return result;
        }

        /// <summary>
        /// ROC = ((Close(today) − Close(N periods ago)) / Close(N periods ago)) * 100. The first N
        /// days are NaN.
        /// </summary>
        public static List<float> ROC(List<float> close, int period)
        {
            var result = new List<float>();
            for (int i = 0; i <= close.Count - 1; i++)
            {
                if (i < period)
                    result.Add(float.NaN);
                else
                    result.Add((close[i] - close[i - period]) / close[i - period] * 100f);
            }

            return result;
        }

        /// <summary>
        /// OBV starts at 0 on the first day; each later day adds its volume when the close rose,
        /// subtracts it when the close fell and keeps the previous value when it is unchanged.
        /// </summary>
        public static List<float> OBV(List<float> close, List<float> volume)
        {
            var result = new List<float>();
            for (int i = 0; i <= close.Count - 1; i++)
            {
                if (i == 0)
                    result.Add(0f);
                else if (close[i] > close[i - 1])
                    result.Add(result[i - 1] + volume[i]);
                else if (close[i] < close[i - 1])
                    result.Add(result[i - 1] - volume[i]);
                else
                    result.Add(result[i - 1]);
            }

            return result;
        }

        /// <summary>
        /// ATR = SMA(TrueRange, N). The first N − 1 days are NaN.
        /// </summary>
        public static List<float> ATR(List<float> high, List<float> low, List<float> close, int period)
        {
            return SMA(TrueRange(high, low, close), period);
        }

        /// <summary>
        /// TrueRange = Max(High − Low, |High − Close(previous)|, |Low − Close(previous)|). The first
        /// day has no previous close, so its true range is High − Low.
        /// </summary>
        private static List<float> TrueRange(List<float> high, List<float> low, List<float> close)
        {
            var result = new List<float>();
            for (int i = 0; i <= high.Count - 1; i++)
            {
                float tr = high[i] - low[i];
                if (i > 0)
                {
                    tr = Math.Max(tr, Math.Abs(high[i] - close[i - 1]));
                    tr = Math.Max(tr, Math.Abs(low[i] - close[i - 1]));
                }

                result.Add(tr);
            }

            return result;
        }

        /// <summary>
        /// DX = 100 * |(+DI − −DI) / (+DI + −DI)| and ADX = EMA(DX, N).
        /// +DM = High − previous High and −DM = previous Low − Low, each counted only when it is
        /// positive and larger than the other (else 0). +DI and −DI are normalised by the true
        /// range: +DI = 100 * EMA(+DM, N) / EMA(TR, N), and likewise −DI. Each day's +DM and −DM
        /// are at most its true range and at most one of them is non-zero, so +DI + −DI ≤ 100 and
        /// DX and ADX stay between 0 and 100.
        /// The day-to-day moves start on day 1, DI and DX count from day N (N moves), and ADX from
        /// day 2N − 1 (N values of DX); earlier days are NaN.
        /// </summary>
        public static List<float> ADX(List<float> high, List<float> low, List<float> close, int period)
        {
            var result = new List<float>();
            var plusDM = new List<float>();
            var minusDM = new List<float>();
            var tr = new List<float>();
            List<float> trueRange = TrueRange(high, low, close);
            // The move lists start on day 1: entry j belongs to day j + 1.
            for (int i = 1; i <= high.Count - 1; i++)
            {
                float up = high[i] - high[i - 1];
                float down = low[i - 1] - low[i];
                plusDM.Add(up > 0 && up > down ? up : 0f);
                minusDM.Add(down > 0 && down > up ? down : 0f);
                tr.Add(trueRange[i]);
            }

            List<float> plusEMA = EMA(plusDM, period);
            List<float> minusEMA = EMA(minusDM, period);
            List<float> trEMA = EMA(tr, period);
            // DX from day N on: dx entry m belongs to day N + m.
            var dx = new List<float>();
            for (int j = period - 1; j <= plusDM.Count - 1; j++)
            {
                float plusDI = trEMA[j] == 0 ? 0f : 100f * plusEMA[j] / trEMA[j];
                float minusDI = trEMA[j] == 0 ? 0f : 100f * minusEMA[j] / trEMA[j];
                float sum = plusDI + minusDI;
                dx.Add(sum == 0 ? 0f : 100f * Math.Abs((plusDI - minusDI) / sum));
            }

            List<float> adx = EMA(dx, period);
            for (int i = 0; i <= high.Count - 1; i++)
            {
                int m = i - period;
                if (m < period - 1)
                    result.Add(float.NaN);
                else
                    result.Add(adx[m]);
            }

            return result;
        }

        /// <summary>
        /// CCI = (TypicalPrice − SMA(TypicalPrice)) / (0.015 * MeanDeviation), with TypicalPrice =
        /// (High + Low + Close) / 3 and MeanDeviation = the average of |TypicalPrice − SMA| over
        /// the same N days. A mean deviation of 0 gives 0; the first N − 1 days are NaN.
        /// </summary>
        public static List<float> CCI(List<float> high, List<float> low, List<float> close, int period)
        {
            var result = new List<float>();
            var tp = new List<float>();
            for (int i = 0; i <= high.Count - 1; i++)
                tp.Add((high[i] + low[i] + close[i]) / 3f);
            List<float> sma = SMA(tp, period);
            for (int i = 0; i <= tp.Count - 1; i++)
            {
                if (i < period - 1)
                {
                    result.Add(float.NaN);
                    continue;
                }

                float dev = 0f;
                for (int k = i - period + 1; k <= i; k++)
                    dev = dev + Math.Abs(tp[k] - sma[i]);
                float meanDev = dev / period;
                if (meanDev == 0)
                    result.Add(0f);
                else
                    result.Add((tp[i] - sma[i]) / (0.015f * meanDev));
            }

            return result;
        }

        /// <summary>
        /// %K = (Close − LowestLow) / (HighestHigh − LowestLow) * 100 over the last N days. The
        /// first N − 1 days are NaN.
        /// </summary>
        public static List<float> Stochastic(List<float> high, List<float> low, List<float> close, int period)
        {
            var result = new List<float>();
            for (int i = 0; i <= close.Count - 1; i++)
            {
                if (i < period - 1)
                {
                    result.Add(float.NaN);
                    continue;
                }

                float hh = HighestHigh(high, i, period);
                float ll = LowestLow(low, i, period);
                result.Add((close[i] - ll) / (hh - ll) * 100f);
            }

            return result;
        }

        /// <summary>
        /// %R = (HighestHigh − Close) / (HighestHigh − LowestLow) * −100 over the last N days, so
        /// it runs from 0 (close at the high) to −100 (close at the low). The first N − 1 days are
        /// NaN.
        /// </summary>
        public static List<float> WilliamsR(List<float> high, List<float> low, List<float> close, int period)
        {
            var result = new List<float>();
            for (int i = 0; i <= close.Count - 1; i++)
            {
                if (i < period - 1)
                {
                    result.Add(float.NaN);
                    continue;
                }

                float hh = HighestHigh(high, i, period);
                float ll = LowestLow(low, i, period);
                result.Add((hh - close[i]) / (hh - ll) * -100f);
            }

            return result;
        }

        private static float HighestHigh(List<float> high, int last, int period)
        {
            float hh = high[last];
            for (int k = last - period + 1; k <= last; k++)
                hh = Math.Max(hh, high[k]);
            return hh;
        }

        private static float LowestLow(List<float> low, int last, int period)
        {
            float ll = low[last];
            for (int k = last - period + 1; k <= last; k++)
                ll = Math.Min(ll, low[k]);
            return ll;
        }

        /// <summary>
        /// PSAR(new) = PSAR(previous) + AF * (EP − PSAR(previous)). The first day starts an
        /// uptrend with PSAR = first low and EP = first high. AF starts at start and rises by step
        /// at each new extreme (a higher high in an uptrend, a lower low in a downtrend) up to max.
        /// When the price crosses PSAR the trend reverses: PSAR is reset to the last EP, EP to the
        /// day's extreme and AF to start. One value per day.
        /// </summary>
        public static float[] PSAR(List<float> high, List<float> low, float step, float start, float max)
        {
            var result = new float[high.Count];
            if (high.Count == 0)
                return result;

            bool upTrend = true;
            float sar = low[0];
            float ep = high[0];
            float af = start;
            result[0] = sar;
            for (int i = 1; i <= high.Count - 1; i++)
            {
                sar = sar + af * (ep - sar);
                if (upTrend)
                {
                    if (low[i] < sar)
                    {
                        upTrend = false;
                        sar = ep;
                        ep = low[i];
                        af = start;
                    }
                    else if (high[i] > ep)
                    {
                        ep = high[i];
                        af = Math.Min(af + step, max);
                    }
                }
                else
                {
                    if (high[i] > sar)
                    {
                        upTrend = true;
                        sar = ep;
                        ep = high[i];
                        af = start;
                    }
                    else if (low[i] < ep)
                    {
                        ep = low[i];
                        af = Math.Min(af + step, max);
                    }
                }

                result[i] = sar;
            }

            return result;
        }

        /// <summary>
        /// Slope of a moving average: (ma[i] − ma[i − lookback]) / lookback, smoothed by averaging
        /// the last `period` slopes that exist (fewer at the start). Days where the moving average
        /// or the day lookback earlier has no value are NaN.
        /// </summary>
        public static List<float> MovingAverageSlope(List<float> ma, int lookback, int period)
        {
            var slopes = new List<float>();
            for (int i = 0; i <= ma.Count - 1; i++)
            {
                if (i < lookback)
                    slopes.Add(float.NaN);
                else
                    slopes.Add((ma[i] - ma[i - lookback]) / lookback); // NaN when either is NaN
            }

            var result = new List<float>();
            for (int i = 0; i <= slopes.Count - 1; i++)
            {
                if (float.IsNaN(slopes[i]))
                {
                    result.Add(float.NaN);
                    continue;
                }

                float sum = 0f;
                int n = 0;
                for (int k = Math.Max(0, i - period + 1); k <= i; k++)
                {
                    if (!float.IsNaN(slopes[k]))
                    {
                        sum = sum + slopes[k];
                        n = n + 1;
                    }
                }

                result.Add(sum / n);
            }

            return result;
        }

        /// <summary>
        /// "UP", "SIDEWAYS" or "DOWN" from the least-squares slope of the values against their day
        /// number (NaN days skipped), taken relative to the mean: slope / |mean| beyond
        /// ±SidewaysBand is UP or DOWN, inside it SIDEWAYS. Fewer than two values give "".
        /// </summary>
        public static string TrendDirection(List<float> values)
        {
            int n = 0;
            double sumX = 0, sumY = 0;
            for (int i = 0; i <= values.Count - 1; i++)
            {
                if (float.IsNaN(values[i]))
                    continue;
                n = n + 1;
                sumX = sumX + i;
                sumY = sumY + values[i];
            }

            if (n < 2)
                return "";

            double meanX = sumX / n;
            double meanY = sumY / n;
            double sxy = 0, sxx = 0;
            for (int i = 0; i <= values.Count - 1; i++)
            {
                if (float.IsNaN(values[i]))
                    continue;
                sxy = sxy + (i - meanX) * (values[i] - meanY);
                sxx = sxx + (i - meanX) * (i - meanX);
            }

            double relative = (sxy / sxx) / Math.Abs(meanY);
            if (relative > SidewaysBand)
                return "UP";
            if (relative < -SidewaysBand)
                return "DOWN";
            return "SIDEWAYS";
        }
    }
}
