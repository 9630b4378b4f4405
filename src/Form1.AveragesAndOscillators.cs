/*
 * Draws moving-average and oscillator lines on Chart1 for the first company in chart area Area1
 * and, when Company_2 is set, for the second company in Area2. Each method gets its values from
 * the form's closing, high and low lists, either through PlotSMA or through Technical_Indicators.
 * It adds one chart point per value, using the value's position as X, and mostly appends the same
 * values to c1yValues or c2yValues. When ChBuy is set, Plot_BuySellIndicators is then called with
 * the area name and a value list. Days starts as the calendar span from Start_Date to End_Date and
 * is adjusted from the value count before it goes into the X-axis title.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;

namespace Stock_Analysis
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Plots a 20-period SMA of lst_c1Closing in green and, for company 2, of lst_c2Closing in
        /// red. The loops count with the form's shared field i, not a local, so after the call i
        /// holds the length of the last plotted list.
        /// </summary>
        public void Plot_SMA20()
        {
            // For the SMA methods this calendar span is always overwritten by the value count
            // further down, so the title shows the number of plotted points.
            this.Days = (int)((this.End_Date - this.Start_Date).TotalDays);
            // IndexOf returns -1 when no area has that name, so the area is created on the first
            // call and reused on later calls.
            if (this.Chart1.ChartAreas.IndexOf("Area1") == -1)
            {
                this.Chart1.ChartAreas.Add("Area1");
            }
            // The lines below look the series up by name, so a series called SMA_20 must exist
            // once PlotSMA returns.
            this.c1Plots = this.PlotSMA("SMA_20", this.lst_c1Closing, 20);
            this.Chart1.Series["SMA_20"].Color = System.Drawing.Color.Green;
            this.Chart1.Series["SMA_20"].ChartArea = "Area1";
            this.Days = this.c1Plots.Count;
            for (this.i = 0; this.i <= this.c1Plots.Count - 1; this.i += 1)
            {
                this.Chart1.Series["SMA_20"].Points.AddXY(this.i, this.c1Plots[this.i]);
                // The label is set through point index i, which matches the point just added only
                // when the series held no points before this loop.
                this.Chart1.Series["SMA_20"].Points[this.i].AxisLabel = string.Format("Day {0}", this.i + 1);
                // Nothing in this file clears c1yValues, so it keeps the values of every earlier
                // plot call as well as these.
                this.c1yValues.Add(this.c1Plots[this.i]);
            }
            // Only the SMA values from this call are passed here, not the accumulated c1yValues
            // that the oscillator methods pass.
            if (this.ChBuy)
                this.Plot_BuySellIndicators("Area1", this.c1Plots);

            this.Chart1.ChartAreas["Area1"].AxisY.Title = this.Company1;
            this.Chart1.ChartAreas["Area1"].AxisX.Title = "20 day Simple Moving Average\r\nShowing " + Conversions.ToString(this.Days) + " Days";

            // Company 2 replaces Days with its own count, and the Area1 title has already been
            // written, so each area's title shows its own company's count.
            if (this.Company_2)
            {
                if (this.Chart1.ChartAreas.IndexOf("Area2") == -1)
                {
                    this.Chart1.ChartAreas.Add("Area2");
                }
                this.c2Plots = this.PlotSMA("c2SMA_20", this.lst_c2Closing, 20);
                this.Chart1.Series["c2SMA_20"].Color = System.Drawing.Color.Red;
                this.Chart1.Series["c2SMA_20"].ChartArea = "Area2";
                this.Days = this.c2Plots.Count;
                for (this.i = 0; this.i <= this.c2Plots.Count - 1; this.i += 1)
                {
                    this.Chart1.Series["c2SMA_20"].Points.AddXY(this.i, this.c2Plots[this.i]);
                    this.Chart1.Series["c2SMA_20"].Points[this.i].AxisLabel = string.Format("Day {0}", this.i + 1);
                    this.c2yValues.Add(this.c2Plots[this.i]);
                }
                if (this.ChBuy)
                    this.Plot_BuySellIndicators("Area2", this.c2Plots);
                this.Chart1.ChartAreas["Area2"].AxisY.Title = this.Company2;
                this.Chart1.ChartAreas["Area2"].AxisX.Title = "20 day Simple Moving Average\r\nShowing " + Conversions.ToString(this.Days) + " Days";
            }
        }

        /// <summary>
        /// Same steps as Plot_SMA20 with a 30-period window, using series SMA_30 in sky blue for
        /// company 1 and c2SMA_30 in red for company 2.
        /// </summary>
        public void Plot_SMA30()
        {
            this.Days = (int)((this.End_Date - this.Start_Date).TotalDays);
            if (this.Chart1.ChartAreas.IndexOf("Area1") == -1)
            {
                this.Chart1.ChartAreas.Add("Area1");
            }
            this.c1Plots = this.PlotSMA("SMA_30", this.lst_c1Closing, 30);
            this.Chart1.Series["SMA_30"].Color = System.Drawing.Color.SkyBlue;
            this.Chart1.Series["SMA_30"].ChartArea = "Area1";
            this.Days = this.c1Plots.Count;
            for (this.i = 0; this.i <= this.c1Plots.Count - 1; this.i += 1)
            {
                this.Chart1.Series["SMA_30"].Points.AddXY(this.i, this.c1Plots[this.i]);
                this.Chart1.Series["SMA_30"].Points[this.i].AxisLabel = string.Format("Day {0}", this.i + 1);
                this.c1yValues.Add(this.c1Plots[this.i]);
            }
            if (this.ChBuy)
                this.Plot_BuySellIndicators("Area1", this.c1Plots);

            this.Chart1.ChartAreas["Area1"].AxisY.Title = this.Company1;
            this.Chart1.ChartAreas["Area1"].AxisX.Title = "30 day Simple Moving Average\r\nShowing " + Conversions.ToString(this.Days) + " Days";

            if (this.Company_2)
            {
                if (this.Chart1.ChartAreas.IndexOf("Area2") == -1)
                {
                    this.Chart1.ChartAreas.Add("Area2");
                }
                this.c2Plots = this.PlotSMA("c2SMA_30", this.lst_c2Closing, 30);
                this.Chart1.Series["c2SMA_30"].Color = System.Drawing.Color.Red;
                this.Chart1.Series["c2SMA_30"].ChartArea = "Area2";
                this.Days = this.c2Plots.Count;
                for (this.i = 0; this.i <= this.c2Plots.Count - 1; this.i += 1)
                {
                    this.Chart1.Series["c2SMA_30"].Points.AddXY(this.i, this.c2Plots[this.i]);
                    this.Chart1.Series["c2SMA_30"].Points[this.i].AxisLabel = string.Format("Day {0}", this.i + 1);
                    this.c2yValues.Add(this.c2Plots[this.i]);
                }
                if (this.ChBuy)
                    this.Plot_BuySellIndicators("Area2", this.c2Plots);
                this.Chart1.ChartAreas["Area2"].AxisY.Title = this.Company2;
                this.Chart1.ChartAreas["Area2"].AxisX.Title = "30 day Simple Moving Average\r\nShowing " + Conversions.ToString(this.Days) + " Days";
            }
        }

        /// <summary>
        /// Plots a 14-period stochastic, computed from the high, low and closing lists, as a blue
        /// line: series SO in Area1 for company 1 and series c2SO in Area2 for company 2.
        /// </summary>
        public void Plot_SO()
        {
            this.Days = (int)((this.End_Date - this.Start_Date).TotalDays);
            if (this.Chart1.ChartAreas.IndexOf("Area1") == -1)
            {
                this.Chart1.ChartAreas.Add("Area1");
            }

            // The series is created on first use and its points are cleared on every call, so a
            // repeat call redraws the line rather than extending it.
            if (this.Chart1.Series.IndexOf("SO") == -1)
            {
                this.Chart1.Series.Add("SO");
            }
            var series = this.Chart1.Series["SO"];
            series.Points.Clear();
            series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series.ChartArea = "Area1";
            series.BorderWidth = 2;
            series.Color = System.Drawing.Color.Blue;

            // The loops in this method declare a local i, which hides the shared field i that the
            // SMA methods use.
            var stoc = Technical_Indicators.Stochastic(this.lst_c1high, this.lst_c1low, this.lst_c1Closing, 14);
            // Days becomes the larger of the calendar span and the value count. A 90-day span with
            // 62 values keeps 90, while a 30-day span with 62 values shows 62.
            if (this.Days <= stoc.Count)
            {
                this.Days = stoc.Count;
            }

            for (int i = 0; i <= stoc.Count - 1; i++)
            {
                this.Chart1.Series["SO"].Points.AddXY(i, stoc[i]);
                this.c1yValues.Add(stoc[i]);
            }
            // The whole accumulated c1yValues is passed, including values added by earlier plot
            // calls, not only the stochastic values from this call.
            if (this.ChBuy)
                this.Plot_BuySellIndicators("Area1", this.c1yValues);
            this.Chart1.ChartAreas["Area1"].AxisY.Title = this.Company1;
            this.Chart1.ChartAreas["Area1"].AxisX.Title = "Stochastic Oscillator.\r\nShowing " + Conversions.ToString(this.Days) + " Days";
            if (this.Company_2)
            {
                if (this.Chart1.ChartAreas.IndexOf("Area2") == -1)
                {
                    this.Chart1.ChartAreas.Add("Area2");
                }
                if (this.Chart1.Series.IndexOf("c2SO") == -1)
                {
                    this.Chart1.Series.Add("c2SO");
                }
                var c2Series = this.Chart1.Series["c2SO"];
                c2Series.Points.Clear();
                c2Series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                c2Series.ChartArea = "Area2";
                c2Series.BorderWidth = 2;
                c2Series.Color = System.Drawing.Color.Blue;

                // Days is not recomputed for company 2, so the Area2 title repeats the figure
                // worked out for company 1.
                stoc = Technical_Indicators.Stochastic(this.lst_c2high, this.lst_c2low, this.lst_c2Closing, 14);
                for (int i = 0; i <= stoc.Count - 1; i++)
                {
                    this.Chart1.Series["c2SO"].Points.AddXY(i, stoc[i]);
                    this.c2yValues.Add(stoc[i]);
                }
                if (this.ChBuy)
                    this.Plot_BuySellIndicators("Area2", this.c2yValues);
                this.Chart1.ChartAreas["Area2"].AxisY.Title = this.Company2;
                this.Chart1.ChartAreas["Area2"].AxisX.Title = "Stochastic Oscillator.\r\nShowing " + Conversions.ToString(this.Days) + " Days";
            }
        }

        /// <summary>
        /// Plots a 14-period rate of change of the closing prices as a brown line: series ROC in
        /// Area1 for company 1 and series c2ROC in Area2 for company 2.
        /// </summary>
        public void Plot_ROC()
        {
            this.Days = (int)((this.End_Date - this.Start_Date).TotalDays);
            if (this.Chart1.ChartAreas.IndexOf("Area1") == -1)
            {
                this.Chart1.ChartAreas.Add("Area1");
            }

            if (this.Chart1.Series.IndexOf("ROC") == -1)
            {
                this.Chart1.Series.Add("ROC");
            }
            // Unlike Plot_SO, the points are not cleared here, so each call adds its values after
            // any points the series already holds.
            var series = this.Chart1.Series["ROC"];
            series.ChartArea = "Area1";
            series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series.Color = System.Drawing.Color.Brown;
            series.BorderWidth = 2;

            var roc = Technical_Indicators.ROC(this.lst_c1Closing, 14);
            // Days keeps the larger of the calendar span and the number of ROC values.
            if (this.Days <= roc.Count)
            {
                this.Days = roc.Count;
            }

            for (int i = 0; i <= roc.Count - 1; i++)
            {
                this.Chart1.Series["ROC"].Points.AddXY(i, roc[i]);
                this.c1yValues.Add(roc[i]);
            }
            // As in Plot_SO, the full accumulated c1yValues is passed.
            if (this.ChBuy)
                this.Plot_BuySellIndicators("Area1", this.c1yValues);

            this.Chart1.ChartAreas["Area1"].AxisY.Title = this.Company1;
            this.Chart1.ChartAreas["Area1"].AxisX.Title = "Rate of Change\r\nShowing " + Conversions.ToString(this.Days) + " Days";
            if (this.Company_2)
            {
                if (this.Chart1.ChartAreas.IndexOf("Area2") == -1)
                {
                    this.Chart1.ChartAreas.Add("Area2");
                }
                if (this.Chart1.Series.IndexOf("c2ROC") == -1)
                {
                    this.Chart1.Series.Add("c2ROC");
                }
                var c2Series = this.Chart1.Series["c2ROC"];
                c2Series.ChartArea = "Area2";
                c2Series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                c2Series.Color = System.Drawing.Color.Brown;
                c2Series.BorderWidth = 2;

                roc = Technical_Indicators.ROC(this.lst_c2Closing, 14);
                for (int i = 0; i <= roc.Count - 1; i++)
                {
                    this.Chart1.Series["c2ROC"].Points.AddXY(i, roc[i]);
                    this.c2yValues.Add(roc[i]);
                }
                if (this.ChBuy)
                    this.Plot_BuySellIndicators("Area2", this.c2yValues);
                this.Chart1.ChartAreas["Area2"].AxisY.Title = this.Company2;
                this.Chart1.ChartAreas["Area2"].AxisX.Title = "Rate of Change\r\nShowing " + Conversions.ToString(this.Days) + " Days";
            }
        }

        /// <summary>
        /// Plots a 14-period EMA of the closing prices as a blue line: series EMA in Area1 for
        /// company 1 and series c2EMA in Area2 for company 2.
        /// </summary>
        public void Plot_EMA()
        {
            this.Days = (int)((this.End_Date - this.Start_Date).TotalDays);
            if (this.Chart1.ChartAreas.IndexOf("Area1") == -1)
            {
                this.Chart1.ChartAreas.Add("Area1");
            }

            if (this.Chart1.Series.IndexOf("EMA") == -1)
            {
                this.Chart1.Series.Add("EMA");
            }
            var series = this.Chart1.Series["EMA"];
            series.ChartArea = "Area1";
            series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series.BorderWidth = 2;
            series.Color = System.Drawing.Color.Blue;

            var ema = Technical_Indicators.EMA(this.lst_c1Closing, 14);
            if (this.Days <= ema.Count)
            {
                this.Days = ema.Count;
            }

            // For company 1 the EMA values are drawn but not appended to c1yValues; the ema list
            // itself is what goes to Plot_BuySellIndicators.
            for (int i = 0; i <= ema.Count - 1; i++)
                this.Chart1.Series["EMA"].Points.AddXY(i, ema[i]);
            if (this.ChBuy)
                this.Plot_BuySellIndicators("Area1", ema);
            this.Chart1.ChartAreas["Area1"].AxisY.Title = this.Company1;
            this.Chart1.ChartAreas["Area1"].AxisX.Title = "Exponential Moving Average.\r\nShowing " + Conversions.ToString(this.Days) + " Days";
            if (this.Company_2)
            {
                if (this.Chart1.ChartAreas.IndexOf("Area2") == -1)
                {
                    this.Chart1.ChartAreas.Add("Area2");
                }
                if (this.Chart1.Series.IndexOf("c2EMA") == -1)
                {
                    this.Chart1.Series.Add("c2EMA");
                }
                var c2Series = this.Chart1.Series["c2EMA"];
                c2Series.ChartArea = "Area2";
                c2Series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                c2Series.BorderWidth = 2;
                c2Series.Color = System.Drawing.Color.Blue;

                // For company 2 the values are appended to c2yValues, and that accumulated list is
                // what gets passed on.
                ema = Technical_Indicators.EMA(this.lst_c2Closing, 14);
                for (int i = 0; i <= ema.Count - 1; i++)
                {
                    this.Chart1.Series["c2EMA"].Points.AddXY(i, ema[i]);
                    this.c2yValues.Add(ema[i]);
                }
                if (this.ChBuy)
                    this.Plot_BuySellIndicators("Area2", this.c2yValues);
                this.Chart1.ChartAreas["Area2"].AxisY.Title = this.Company2;
                this.Chart1.ChartAreas["Area2"].AxisX.Title = "Exponential Moving Average.\r\nShowing " + Conversions.ToString(this.Days) + " Days";
            }
        }

        /// <summary>
        /// Plots a 14-period CCI, computed from the high, low and closing lists, as a blue line:
        /// series CCI in Area1 for company 1 and series c2CCI in Area2 for company 2.
        /// </summary>
        public void Plot_CCI()
        {
            this.Days = (int)((this.End_Date - this.Start_Date).TotalDays);
            if (this.Chart1.ChartAreas.IndexOf("Area1") == -1)
            {
                this.Chart1.ChartAreas.Add("Area1");
            }

            if (this.Chart1.Series.IndexOf("CCI") == -1)
            {
                this.Chart1.Series.Add("CCI");
            }
            var series = this.Chart1.Series["CCI"];
            series.ChartArea = "Area1";
            series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series.BorderWidth = 2;
            series.Color = System.Drawing.Color.Blue;

            List<float> cci = Technical_Indicators.CCI(this.lst_c1high, this.lst_c1low, this.lst_c1Closing, 14);
            // Days is the larger of the calendar span and the number of CCI values, and it is not
            // updated again for company 2.
            if (this.Days <= cci.Count)
            {
                this.Days = cci.Count;
            }

            for (int i = 0; i <= cci.Count - 1; i++)
            {
                this.Chart1.Series["CCI"].Points.AddXY(i, cci[i]);
                this.c1yValues.Add(cci[i]);
            }
            if (this.ChBuy)
                this.Plot_BuySellIndicators("Area1", this.c1yValues);
            this.Chart1.ChartAreas["Area1"].AxisY.Title = this.Company1;
            this.Chart1.ChartAreas["Area1"].AxisX.Title = "Commodity Change Index.\r\nShowing " + Conversions.ToString(this.Days) + " Days";
            if (this.Company_2)
            {
                if (this.Chart1.ChartAreas.IndexOf("Area2") == -1)
                {
                    this.Chart1.ChartAreas.Add("Area2");
                }
                if (this.Chart1.Series.IndexOf("c2CCI") == -1)
                {
                    this.Chart1.Series.Add("c2CCI");
                }
                var c2Series = this.Chart1.Series["c2CCI"];
                c2Series.ChartArea = "Area2";
                c2Series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                c2Series.BorderWidth = 2;
                c2Series.Color = System.Drawing.Color.Blue;

                cci = Technical_Indicators.CCI(this.lst_c2high, this.lst_c2low, this.lst_c2Closing, 14);
                for (int i = 0; i <= cci.Count - 1; i++)
                {
                    this.Chart1.Series["c2CCI"].Points.AddXY(i, cci[i]);
                    this.c2yValues.Add(cci[i]);
                }
                if (this.ChBuy)
                    this.Plot_BuySellIndicators("Area2", this.c2yValues);
                this.Chart1.ChartAreas["Area2"].AxisY.Title = this.Company2;
                this.Chart1.ChartAreas["Area2"].AxisX.Title = "Commodity Change Index.\r\nShowing " + Conversions.ToString(this.Days) + " Days";
            }
        }
    }
}
