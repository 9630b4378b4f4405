/*
 * Computes Bollinger bands from closing prices and draws them as three lines per company: a black
 * middle, a green upper and a red lower. A window of Period closes slides along the list, and each
 * step yields the window mean plus and minus three population standard deviations. Each value is
 * plotted at the X of the window's last day and appended to c1yValues or c2yValues. Company 2 is
 * handled inside the company 1 branch and starts from whatever Period company 1 ended with.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Stock_Analysis;

public partial class Form1 : Form
{
    /// <summary>
    /// Period is capped at 50, and a zero or negative value becomes 7.
    /// </summary>
    private void Plot_BollingerBands(int Period)
    {
        if (Period > 50)
        {
            Period = 50;
        }
        Days = (int)(End_Date - Start_Date).TotalDays;

        if (Period <= 0)
        {
            Period = 7;
        }

        if (Chart1.ChartAreas.IndexOf("Area1") == -1)
            Chart1.ChartAreas.Add("Area1");
        Chart1.ChartAreas["Area1"].AxisY.Title = Company1;
        // ToList iterates over a copy, so series can be removed from Chart1.Series inside the
        // loop. Only series whose ChartArea is Area1 and whose name starts with c1Bollinger are
        // removed.
        foreach (var x in Chart1.Series.ToList())
        {
            if (x.ChartArea == "Area1" && x.Name.StartsWith("c1Bollinger") == true)
            {
                Chart1.Series.Remove(x);
            }
        }

        var closes = lst_c1Closing;

        // Company 1 needs at least four closes. With fewer, or a null list, nothing is drawn and
        // the company 2 block nested inside this branch is skipped as well.
        if (closes != null && closes.Count > 0 && closes.Count > 3)
        {
            // When the window does not fit, it shrinks to one less than the close count. For
            // example, 10 closes with Period 20 give Period 9 and two windows, ending at days 8
            // and 9.
            if (closes.Count <= Period)
            {
                int xc = closes.Count - 1;
                if (xc < 3)
                    return;
                Period = xc;
            }

            var lstUpperBollingerbands = new List<float>();
            var lstMovingAverage = new List<float>();
            var lstLowerBollingerBands = new List<float>();

            // Whether the series exist is checked on the middle series only, so the three series
            // must be created and removed together.
            if (Chart1.Series.IndexOf("c1Bollinger_Middle") == -1)
            {
                // Create a new series for Middle moving average
                Chart1.Series.Add("c1Bollinger_Upper");
                Chart1.Series.Add("c1Bollinger_Middle");
                Chart1.Series.Add("c1Bollinger_Lower");
            }

            Chart1.Series["c1Bollinger_Middle"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            Chart1.Series["c1Bollinger_Middle"].Color = Color.Black;
            Chart1.Series["c1Bollinger_Middle"].BorderWidth = 2;

            Chart1.Series["c1Bollinger_Upper"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            Chart1.Series["c1Bollinger_Upper"].Color = Color.Green;
            Chart1.Series["c1Bollinger_Upper"].BorderWidth = 2;

            Chart1.Series["c1Bollinger_Lower"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            Chart1.Series["c1Bollinger_Lower"].Color = Color.Red;
            Chart1.Series["c1Bollinger_Lower"].BorderWidth = 2;

            var StdDeviationMultiplier = 3f;  // multiplier of the standard deviation

            int StartForCalculated = Period - 1;
            // Each window holds the Period closes ending at i, and the deviation divides by
            // Period. For closes 1, 2, 3 with Period 3: average 2, variance 2/3, deviation about
            // 0.816, upper about 4.449, lower about -0.449.
            for (int i = StartForCalculated; i <= closes.Count - 1; i++)
            {
                int Start = i - Period + 1;
                var window = closes.GetRange(Start, Period);
                float Average = window.Average();
                double StandardDeviation = Math.Sqrt(window.Average(v => Math.Pow(v - Average, 2)));
                lstMovingAverage.Add(Average);
                float xx = (float)(Average + (StdDeviationMultiplier * StandardDeviation));
                lstUpperBollingerbands.Add(xx);
                xx = (float)(Average - (StdDeviationMultiplier * StandardDeviation));
                lstLowerBollingerBands.Add(xx);
            }

            if (c1yValues == null)
            {
                c1yValues = new List<float>();
            }

            for (int i = 0; i <= lstMovingAverage.Count - 1; i++)
            {
                // The X offset aligns each band value with the last day of its window, so the
                // first point sits at Period - 1 rather than 0.
                var ix = StartForCalculated + i;
                Chart1.Series["c1Bollinger_Middle"].Points.AddXY(ix, lstMovingAverage[i]);
                // c1yValues gains three values per day, in the order middle, upper, lower.
                c1yValues.Add(lstMovingAverage[i]);
                Chart1.Series["c1Bollinger_Upper"].Points.AddXY(ix, lstUpperBollingerbands[i]);
                c1yValues.Add(lstUpperBollingerbands[i]);
                Chart1.Series["c1Bollinger_Lower"].Points.AddXY(ix, lstLowerBollingerBands[i]);
                c1yValues.Add(lstLowerBollingerBands[i]);
            }

            // Days keeps the larger of the calendar span and the close count.
            if (Days <= lst_c1Closing.Count)
            {
                Days = lst_c1Closing.Count;
            }
            Chart1.ChartAreas["Area1"].AxisY.Title = Company1;
            Chart1.ChartAreas["Area1"].AxisX.Title = "Bollinger Bands.\r\nShowing " + Days + " Days";

            // Period here is the value company 1 left behind, including any shrink to fit its
            // close count.
            if (Company_2 == true)
            {
                if (Chart1.ChartAreas.IndexOf("Area2") == -1)
                {
                    Chart1.ChartAreas.Add("Area2");
                    Chart1.ChartAreas["Area2"].AxisY.Title = Company2;
                }

                if (Chart1.Series.IndexOf("c2Bollinger_Middle") == -1)
                {
                    // Create a new series for Middle moving average
                    Chart1.Series.Add("c2Bollinger_Upper");
                    Chart1.Series.Add("c2Bollinger_Middle");
                    Chart1.Series.Add("c2Bollinger_Lower");

                    // ChartArea is set only when the series are first created. Later calls keep
                    // the series and clear their points below instead of removing them.
                    Chart1.Series["c2Bollinger_Upper"].ChartArea = "Area2";
                    Chart1.Series["c2Bollinger_Middle"].ChartArea = "Area2";
                    Chart1.Series["c2Bollinger_Lower"].ChartArea = "Area2";
                }
                Chart1.Series["c2Bollinger_Middle"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                Chart1.Series["c2Bollinger_Middle"].Color = Color.Black;
                Chart1.Series["c2Bollinger_Middle"].BorderWidth = 2;

                Chart1.Series["c2Bollinger_Upper"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                Chart1.Series["c2Bollinger_Upper"].Color = Color.Green;
                Chart1.Series["c2Bollinger_Upper"].BorderWidth = 2;

                Chart1.Series["c2Bollinger_Lower"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                Chart1.Series["c2Bollinger_Lower"].Color = Color.Red;
                Chart1.Series["c2Bollinger_Lower"].BorderWidth = 2;
                Chart1.Series["c2Bollinger_Middle"].Points.Clear();
                Chart1.Series["c2Bollinger_Upper"].Points.Clear();
                Chart1.Series["c2Bollinger_Lower"].Points.Clear();

                closes = lst_c2Closing;

                // Company 2 needs three closes. If the window then shrinks below 3, Period becomes
                // 0 and nothing is plotted: 3 closes with Period 20 give 2, then 0, yet the titles
                // below are still set.
                if (closes != null && closes.Count >= 3)
                {
                    if (closes.Count <= Period)
                    {
                        Period = closes.Count - 1;
                        if (Period < 3)
                            Period = 0;
                    }

                    if (Period >= 3)
                    {
                        lstUpperBollingerbands = new List<float>();
                        lstMovingAverage = new List<float>();
                        lstLowerBollingerBands = new List<float>();

                        StartForCalculated = Period - 1;

                        for (int i = StartForCalculated; i <= closes.Count - 1; i++)
                        {
                            int Start = i - Period + 1;
                            var window = closes.GetRange(Start, Period);
                            float Average = window.Average();
                            double StandardDeviation = Math.Sqrt(window.Average(v => Math.Pow(v - Average, 2)));
                            lstMovingAverage.Add(Average);
                            float xx = (float)(Average + (StdDeviationMultiplier * StandardDeviation));
                            lstUpperBollingerbands.Add(xx);
                            xx = (float)(Average - (StdDeviationMultiplier * StandardDeviation));
                            lstLowerBollingerBands.Add(xx);
                        }

                        if (c2yValues == null)
                        {
                            c2yValues = new List<float>();
                        }

                        for (int i = 0; i <= lstMovingAverage.Count - 1; i++)
                        {
                            int X = StartForCalculated + i;
                            Chart1.Series["c2Bollinger_Middle"].Points.AddXY(X, lstMovingAverage[i]);
                            c2yValues.Add(lstMovingAverage[i]);
                            Chart1.Series["c2Bollinger_Upper"].Points.AddXY(X, lstUpperBollingerbands[i]);
                            c2yValues.Add(lstUpperBollingerbands[i]);
                            Chart1.Series["c2Bollinger_Lower"].Points.AddXY(X, lstLowerBollingerBands[i]);
                            c2yValues.Add(lstLowerBollingerBands[i]);
                        }
                    }
                }

                // Days may grow further from the company 2 count, but the Area1 title has already
                // been written with the earlier value.
                if (lst_c2Closing != null && Days <= lst_c2Closing.Count)
                {
                    Days = lst_c2Closing.Count;
                }
                Chart1.ChartAreas["Area2"].AxisY.Title = Company2;
                Chart1.ChartAreas["Area2"].AxisX.Title = "Bollinger Bands.\r\nShowing " + Days + " Days";

            }
        }
    }
}
