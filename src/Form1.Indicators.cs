/*
 * Draws two indicators on Chart1 for one or two companies: Bollinger bands built from closing
 * prices, and Parabolic SAR built from highs and lows. Each method handles company 1 in "Area1".
 * When Company_2 is true, it repeats the same steps for company 2 in "Area2" using the c2 lists.
 * Both methods share form state: the price lists, Days, the loop field i, and the c1yValues and
 * c2yValues lists, which collect every plotted indicator value. Series names carry a c1 or c2
 * prefix so each company's series can be found, cleared or replaced on the next call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Stock_Analysis
{
    public partial class Form1
    {
        /// <summary>
        /// Computes a rolling mean and population standard deviation over each window of Period
        /// closing prices. It then draws three lines per company: the mean in black, the mean plus
        /// three deviations in green, and the mean minus three deviations in red. A Period of zero
        /// or less falls back to 30. With fewer closing values than Period, the loops never run and
        /// the band series stay empty.
        /// </summary>
        private void PlotBollingerBands(int Period)
        {
            // Inside checked, integer overflow in the Days arithmetic or the loop counters throws
            // OverflowException instead of wrapping.
            checked
            {
                // Days starts as the calendar span of the date range and is raised below to the
                // number of closing values when that count is at least as large. For example, a
                // 30-day span with 40 closes shows 40, while a 50-day span with 40 closes stays at
                // 50.
                Days = (End_Date - Start_Date).Days;
                if (Period <= 0)
                {
                    Period = 30;
                }

                if (Chart1.ChartAreas.IndexOf("Area1") == -1)
                {
                    Chart1.ChartAreas.Add("Area1");
                }

                Chart1.ChartAreas["Area1"].AxisY.Title = Company1;

                if (Chart1.ChartAreas.IndexOf("Area1") == -1)
                {
                    Chart1.ChartAreas.Add("Area1");
                }

                // Iterates over a copied list so series can be removed without changing the
                // collection being enumerated. Removing the old company 1 band series means the
                // check below normally recreates all three with no points left from a previous
                // call.
                foreach (var series in Chart1.Series.ToList())
                {
                    if (string.Compare(series.ChartArea, "Area1", false) == 0 && series.Name.StartsWith("c1Bollinger"))
                    {
                        Chart1.Series.Remove(series);
                    }
                }

                // YV refers to the same list as lst_c1Closing, and nothing here modifies it.
                List<float> YV = lst_c1Closing;
                List<float> BolUpper = new List<float>();
                List<float> Middle = new List<float>();
                List<float> BolLower = new List<float>();

                if (Chart1.Series.IndexOf("c1Bollinger_Middle") == -1)
                {
                    Chart1.Series.Add("c1Bollinger_Upper");
                    Chart1.Series.Add("c1Bollinger_Middle");
                    Chart1.Series.Add("c1Bollinger_Lower");
                }

                Chart1.Series["c1Bollinger_Middle"].ChartType = SeriesChartType.Line;
                Chart1.Series["c1Bollinger_Middle"].Color = Color.Black;
                Chart1.Series["c1Bollinger_Middle"].BorderWidth = 2;

                Chart1.Series["c1Bollinger_Upper"].ChartType = SeriesChartType.Line;
                Chart1.Series["c1Bollinger_Upper"].Color = Color.Green;
                Chart1.Series["c1Bollinger_Upper"].BorderWidth = 2;

                Chart1.Series["c1Bollinger_Lower"].ChartType = SeriesChartType.Line;
                Chart1.Series["c1Bollinger_Lower"].Color = Color.Red;
                Chart1.Series["c1Bollinger_Lower"].BorderWidth = 2;

                // Each outer band sits this many standard deviations from the mean.
                float StdDeviationMultiplier = 3;
                // The first full window ends at index Period - 1, so window k covers closes k to k
                // + Period - 1 and its results land at position k in the three band lists. For
                // Period 3 and closes 10, 12, 14: mean 12, variance (4 + 0 + 4) / 3 ≈ 2.667,
                // deviation ≈ 1.633, upper ≈ 16.90, lower ≈ 7.10.
                for (i = Period - 1; i <= YV.Count - 1; i++)
                {
                    var Level = YV.Skip(i - Period + 1).Take(Period).ToList();
                    float mean = Level.Average();
                    // Divides by Period rather than Period - 1, which gives the population
                    // deviation of the window.
                    double stdDev = Math.Sqrt(Level.Average(v => Math.Pow(v - mean, 2)));
                    Middle.Add(mean);
                    BolUpper.Add((float)(mean + StdDeviationMultiplier * stdDev));
                    BolLower.Add((float)(mean - StdDeviationMultiplier * stdDev));
                }

                var XAxis = Chart1.ChartAreas["Area1"].AxisX;
                // Each band point is placed at x = i, the index of the last close in its window.
                // This keeps the bands on the same index axis as the prices, with the first point
                // Period - 1 positions in.
                for (i = Period - 1; i <= YV.Count - 1; i++)
                {
                    Chart1.Series["c1Bollinger_Middle"].Points.AddXY(i, Middle[i - Period + 1]);
                    // c1yValues gets three values per window, one for each band; it is appended to
                    // here, never cleared.
                    c1yValues.Add(Middle[i - Period + 1]);
                    Chart1.Series["c1Bollinger_Upper"].Points.AddXY(i, BolUpper[i - Period + 1]);
                    c1yValues.Add(BolUpper[i - Period + 1]);
                    Chart1.Series["c1Bollinger_Lower"].Points.AddXY(i, BolLower[i - Period + 1]);
                    c1yValues.Add(BolLower[i - Period + 1]);
                }

                if (Days <= lst_c1Closing.Count)
                {
                    Days = lst_c1Closing.Count;
                }

                Chart1.ChartAreas["Area1"].AxisY.Title = Company1;
                Chart1.ChartAreas["Area1"].AxisX.Title = $"Bollinger Bands.\r\nShowing {Conversions.ToString(Days)} Days";

                // Company 2 repeats the same steps with lst_c2Closing, the c2Bollinger series and
                // "Area2".
                if (Company_2 == true)
                {
                    if (Chart1.ChartAreas.IndexOf("Area2") == -1)
                    {
                        Chart1.ChartAreas.Add("Area2");
                        Chart1.ChartAreas["Area2"].AxisY.Title = Company2;
                    }

                    YV = lst_c2Closing;

                    if (Chart1.ChartAreas.Count > 4)
                    {
                        string A = Chart1.ChartAreas[Chart1.ChartAreas.Count - 1].Name;
                    }

                    if (Chart1.ChartAreas.IndexOf("Area2") == -1)
                    {
                        ChartArea CA = new ChartArea("Area2");
                        Chart1.ChartAreas.Add(CA);
                    }

                    foreach (var series in Chart1.Series.ToList())
                    {
                        if (string.Compare(series.ChartArea, "Area2", false) == 0 && series.Name.StartsWith("c2Bollinger"))
                        {
                            Chart1.Series.Remove(series);
                        }
                    }

                    BolUpper = new List<float>();
                    Middle = new List<float>();
                    BolLower = new List<float>();

                    // The company 2 series are bound to "Area2" when created, which is what the
                    // removal loop above matches on.
                    if (Chart1.Series.IndexOf("c2Bollinger_Middle") == -1)
                    {
                        Chart1.Series.Add("c2Bollinger_Upper");
                        Chart1.Series["c2Bollinger_Upper"].ChartArea = "Area2";

                        Chart1.Series.Add("c2Bollinger_Middle");
                        Chart1.Series["c2Bollinger_Middle"].ChartArea = "Area2";

                        Chart1.Series.Add("c2Bollinger_Lower");
                        Chart1.Series["c2Bollinger_Lower"].ChartArea = "Area2";
                    }

                    Chart1.Series["c2Bollinger_Middle"].ChartType = SeriesChartType.Line;
                    Chart1.Series["c2Bollinger_Middle"].Color = Color.Black;
                    Chart1.Series["c2Bollinger_Middle"].BorderWidth = 2;

                    Chart1.Series["c2Bollinger_Upper"].ChartType = SeriesChartType.Line;
                    Chart1.Series["c2Bollinger_Upper"].Color = Color.Green;
                    Chart1.Series["c2Bollinger_Upper"].BorderWidth = 2;

                    Chart1.Series["c2Bollinger_Lower"].ChartType = SeriesChartType.Line;
                    Chart1.Series["c2Bollinger_Lower"].Color = Color.Red;
                    Chart1.Series["c2Bollinger_Lower"].BorderWidth = 2;

                    // Period and StdDeviationMultiplier carry over from company 1, so both charts
                    // use the same window length and band width.
                    for (i = Period - 1; i <= YV.Count - 1; i++)
                    {
                        var Level = YV.Skip(i - Period + 1).Take(Period).ToList();
                        float mean = Level.Average();
                        double stdDev = Math.Sqrt(Level.Average(v => Math.Pow(v - mean, 2)));
                        Middle.Add(mean);
                        BolUpper.Add((float)(mean + StdDeviationMultiplier * stdDev));
                        BolLower.Add((float)(mean - StdDeviationMultiplier * stdDev));
                    }

                    XAxis = Chart1.ChartAreas["Area2"].AxisX;
                    for (i = Period - 1; i <= YV.Count - 1; i++)
                    {
                        Chart1.Series["c2Bollinger_Middle"].Points.AddXY(i, Middle[i - Period + 1]);
                        c2yValues.Add(Middle[i - Period + 1]);
                        Chart1.Series["c2Bollinger_Upper"].Points.AddXY(i, BolUpper[i - Period + 1]);
                        c2yValues.Add(BolUpper[i - Period + 1]);
                        Chart1.Series["c2Bollinger_Lower"].Points.AddXY(i, BolLower[i - Period + 1]);
                        c2yValues.Add(BolLower[i - Period + 1]);
                    }

                    // Days may already have been raised by company 1; it only grows further if
                    // company 2 has at least as many closes.
                    if (Days <= lst_c2Closing.Count)
                    {
                        Days = lst_c2Closing.Count;
                    }

                    Chart1.ChartAreas["Area2"].AxisY.Title = Company2;
                    Chart1.ChartAreas["Area2"].AxisX.Title = $"Bollinger Bands.\r\nShowing {Conversions.ToString(Days)} Days";
                }
            }
        }

        /// <summary>
        /// Plot PSAR:
        ///    Parabolic SAR is a real-time indicator that is mainly used to determine stops and reversal points in the market.
        ///    It is most commonly applied when a financial security is trending.
        ///    When a market is trending, a Parabolic SAR will appear as a series of dots either above or under the price.
        ///    When the dots follow below the price, the price is generally moving upwards.
        ///    When the dots appear above the price, the price is generally moving downwards. 
        /// </summary>
        public object Plot_PSAR()
        {
            // Plots each company's closing prices as a line and the values from
            // Technical_Indicators.PSAR as diamond markers on the same index axis. Errors in
            // either company's section are caught and shown in a modal message box, so a failure
            // for company 1 does not stop company 2 from being drawn.
            object returnValue = default;
            // The acceleration factor starts at start, rises by step and stops at max.
            float step = 0.02f;
            float start = 0.02f;
            float max = 0.2f;

            Days = (End_Date - Start_Date).Days;

            if (Chart1.ChartAreas.IndexOf("Area1") == -1)
            {
                Chart1.ChartAreas.Add("Area1");
            }

            List<float> highs = lst_c1high;
            List<float> lows = lst_c1low;

            Chart1.ChartAreas["Area1"].AxisY.Title = Company1;
            try
            {
                if (Chart1.Series.IndexOf("c1_PSAR") == -1)
                {
                    Chart1.Series.Add("c1_PSAR");
                }

                // The close series is reused across calls and only its points are cleared, whereas
                // the SAR series below is removed and rebuilt.
                var closeSeries = Chart1.Series["c1_PSAR"];
                closeSeries.ChartArea = "Area1";
                closeSeries.ChartType = SeriesChartType.Line;
                closeSeries.BorderWidth = 2;
                closeSeries.Color = Color.Black;
                Chart1.Series["c1_PSAR"].Points.Clear();

                // Remover/Limpar series SAR.
                if (Chart1.Series.IndexOf("c1sPSAR") >= 0)
                {
                    // Replacing the series drops both its old points and any earlier styling
                    // before the new markers are added.
                    Chart1.Series.Remove(Chart1.Series["c1sPSAR"]);
                }

                var sarSeries = new Series("c1sPSAR");
                Chart1.Series.Add(sarSeries);
                Chart1.Series["c1sPSAR"].YAxisType = AxisType.Primary;
                Chart1.Series["c1sPSAR"].ChartArea = "Area1";
                // When ColourBlue is null, the marker color falls back to default(Color), which is
                // Color.Empty.
                Chart1.Series["c1sPSAR"].Color = (Color)(ColourBlue ?? default(Color));
                sarSeries.ChartType = SeriesChartType.Point;
                sarSeries.MarkerStyle = MarkerStyle.Diamond;
                sarSeries.MarkerSize = 6;
                // The length of the returned array decides how many points both the close line and
                // the SAR markers receive.
                float[] ParabolicSAR = Technical_Indicators.PSAR(highs, lows, step, start, max);

                if (Days <= ParabolicSAR.Count())
                {
                    Days = ParabolicSAR.Count();
                }

                // Both series use the same index i, so lst_c1Closing must have at least as many
                // entries as the SAR array. Otherwise the indexer throws and the catch below
                // reports it.
                for (int i = 0; i <= ParabolicSAR.Count() - 1; i++)
                {
                    Chart1.Series["c1_PSAR"].Points.AddXY(i, lst_c1Closing[i]);
                    sarSeries.Points.AddXY(i, ParabolicSAR[i]);
                    // The SAR values collected in c1yValues are what Plot_BuySellIndicators
                    // receives when ChBuy is set.
                    c1yValues.Add(ParabolicSAR[i]);
                }

                if (ChBuy)
                {
                    Plot_BuySellIndicators("Area1", c1yValues);
                }

                Chart1.ChartAreas["Area1"].AxisY.Title = Company1;
                Chart1.ChartAreas["Area1"].AxisX.Title = $"Parabolic Stop and Reverse.\r\nShowing {Conversions.ToString(Days)} Days";
            }
            catch (Exception exceptionObject)
            {
                // SetProjectError and ClearProjectError set and then reset Visual Basic's Err
                // object around the message box. The exception is swallowed, and the method
                // continues with company 2.
                ProjectData.SetProjectError(exceptionObject);
                Interaction.MsgBox(exceptionObject.Message, MsgBoxStyle.ApplicationModal, "Error Plotting PSAR");
                ProjectData.ClearProjectError();
            }

            if (Company_2 == true)
            {
                if (Chart1.ChartAreas.IndexOf("Area2") == -1)
                {
                    Chart1.ChartAreas.Add("Area2");
                }

                highs = lst_c2high;
                lows = lst_c2low;

                Chart1.ChartAreas["Area2"].AxisY.Title = Company2;
                // Company 2 uses the same acceleration settings as company 1.
                step = 0.02f;
                start = 0.02f;
                max = 0.2f;

                try
                {
                    if (Chart1.Series.IndexOf("c2_PSAR") == -1)
                    {
                        Chart1.Series.Add("c2_PSAR");
                    }

                    var closeSeries = Chart1.Series["c2_PSAR"];
                    closeSeries.ChartArea = "Area2";
                    closeSeries.ChartType = SeriesChartType.Line;
                    closeSeries.BorderWidth = 2;
                    closeSeries.Color = Color.Black;
                    Chart1.Series["c2_PSAR"].Points.Clear();

                    // Remover/Limpar series SAR.
                    if (Chart1.Series.IndexOf("c2sPSAR") >= 0)
                    {
                        Chart1.Series.Remove(Chart1.Series["c2sPSAR"]);
                    }

                    var sarSeries = new Series("c2sPSAR");
                    Chart1.Series.Add(sarSeries);
                    Chart1.Series["c2sPSAR"].ChartArea = "Area2";
                    Chart1.Series["c2sPSAR"].Color = (Color)(ColourBlue ?? default(Color));
                    Chart1.Series["c2sPSAR"].YAxisType = AxisType.Primary;
                    sarSeries.ChartType = SeriesChartType.Point;
                    sarSeries.MarkerStyle = MarkerStyle.Diamond;
                    sarSeries.MarkerSize = 6;
                    float[] ParabolicSAR = Technical_Indicators.PSAR(highs, lows, step, start, max);

                    // As for company 1, lst_c2Closing must be at least as long as the SAR array,
                    // or the catch below shows the error.
                    for (int i = 0; i <= ParabolicSAR.Length - 1; i++)
                    {
                        Chart1.Series["c2_PSAR"].Points.AddXY(i, lst_c2Closing[i]);
                        sarSeries.Points.AddXY(i, ParabolicSAR[i]);
                        c2yValues.Add(ParabolicSAR[i]);
                    }

                    if (ChBuy)
                    {
                        Plot_BuySellIndicators("Area2", c2yValues);
                    }

                    Chart1.ChartAreas["Area2"].AxisY.Title = Company2;
                    // Days is not recomputed for company 2, so this title shows the value left by
                    // company 1's section.
                    Chart1.ChartAreas["Area2"].AxisX.Title = $"Parabolic Stop and Reverse.\r\nShowing {Conversions.ToString(Days)} Days";
                }
                catch (Exception exceptionObject1)
                {
                    ProjectData.SetProjectError(exceptionObject1);
                    Interaction.MsgBox(exceptionObject1.Message, MsgBoxStyle.ApplicationModal, $"i= {Conversions.ToString(i)}");
                    ProjectData.ClearProjectError();
                }
            }

            // nrSeries is incremented once per call, whether or not either section failed.
            nrSeries += 1;
            return returnValue;
        }
    }
}
