/*
 * Draws MACD, trading volume and the WilliamsR indicator, each in its own chart area per company
 * (c1 names for the first company, c2 names for the second when Company_2 is set). Each method
 * first replaces Chart1's legends with a single legend centred at the top. Plot_MACD hands each
 * area to MACD, which builds a MACD line, a signal line and a coloured histogram, doing so only
 * while those series are missing. Plot_Volume and Plot_Williams clear and refill column series
 * inside a try block that reports any failure in a modal message box. Days starts as the whole-day
 * span of the dates and goes into the X-axis titles.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Stock_Analysis
{
    public partial class Form1 : Form
    {
        public void Plot_MACD()
        {
            // Clearing before adding means repeated calls leave exactly one legend instead of
            // stacking them.
            Chart1.Legends.Clear();
            var legend = new Legend("MainLegend");
            legend.Docking = Docking.Top;
            legend.Alignment = StringAlignment.Center;
            Chart1.Legends.Add(legend);

            Days = (End_Date - Start_Date).Days;

            // For company 1, MACD runs only when the area is first created. Later calls keep the
            // first drawing and only rewrite the titles.
            if (Chart1.ChartAreas.IndexOf("c1MACDArea") == -1)
            {
                Chart1.ChartAreas.Add(new ChartArea("c1MACDArea"));
                MACD(Chart1.ChartAreas["c1MACDArea"], lst_c1Closing, 12, 26, 9);
                Chart1.ChartAreas["c1MACDArea"].AxisY.Title = Company1;
            }

            // Days keeps the larger of the day span and the close count.
            if (Days <= lst_c1Closing.Count)
            {
                Days = lst_c1Closing.Count;
            }

            Chart1.ChartAreas["c1MACDArea"].AxisY.Title = Company1;
            Chart1.ChartAreas["c1MACDArea"].AxisX.Title = "Moving Average Convergence/Divergence.\r\nShowing " + Days + " Days";

            if (Company_2)
            {
                if (Chart1.ChartAreas.IndexOf("c2MACDArea") == -1)
                {
                    Chart1.ChartAreas.Add(new ChartArea("c2MACDArea"));
                }

                // For company 2, MACD is called every time, but it changes nothing once the series
                // for this area already exist.
                MACD(Chart1.ChartAreas["c2MACDArea"], lst_c2Closing, 12, 26, 9);
                Chart1.ChartAreas["c2MACDArea"].AxisY.Title = Company2;

                if (Days <= lst_c2Closing.Count)
                {
                    Days = lst_c2Closing.Count;
                }

                Chart1.ChartAreas["c2MACDArea"].AxisX.Title = "Moving Average Convergence/Divergence.\r\nShowing " + Days + " Days";
            }
        }

        /// <summary>
        /// Series names come from the area name; for example, c1MACDArea yields c1MACDArea_MACD,
        /// c1MACDArea_Signal and c1MACDArea_Hist. Everything happens only when the MACD-line series
        /// is missing, so if it exists the method returns without drawing, even when prices have
        /// changed.
        /// </summary>
        public void MACD(ChartArea area, List<float> prices, int fast, int slow, int signal)
        {
            string macdName = area.Name + "_MACD";
            string signalName = area.Name + "_Signal";
            string histName = area.Name + "_Hist";
            Chart ch = Chart1;

            if (ch.Series.IndexOf(macdName) == -1)
            {
                Series series1 = new Series(macdName) { ChartType = SeriesChartType.Line };
                series1.BorderWidth = 2;
                series1.ChartArea = area.Name;

                Series series2 = new Series(signalName) { ChartType = SeriesChartType.Line };
                series2.BorderWidth = 1;
                series2.ChartArea = area.Name;

                Series series3 = new Series(histName) { ChartType = SeriesChartType.Column, ChartArea = area.Name };

                ch.Series.Add(series1);
                ch.Series.Add(series2);
                ch.Series.Add(series3);

                List<float> fastEMA = Technical_Indicators.EMA(prices, fast);
                List<float> slowEMA = Technical_Indicators.EMA(prices, slow);
                List<float> macd = new List<float>();
                // This loop uses the form's shared field i. It indexes fastEMA and slowEMA up to
                // prices.Count - 1, so each EMA result must hold at least one value per price.
                for (i = 0; i <= prices.Count - 1; i++)
                {
                    macd.Add(fastEMA[i] - slowEMA[i]);
                }
                // The signal line is an EMA of the MACD values themselves, over signal periods (9
                // when called from Plot_MACD).
                List<float> signalEMA = Technical_Indicators.EMA(macd, signal);
                for (i = 0; i <= prices.Count - 1; i++)
                {
                    series1.Points.AddXY(i, macd[i]);
                    series2.Points.AddXY(i, signalEMA[i]);
                    // With MACD 0.5 and signal 0.3 the bar is 0.2 and drawn green; a zero or
                    // negative bar is drawn red.
                    float hist = macd[i] - signalEMA[i];
                    // AddXY returns the index of the new point, which is used to colour only that
                    // column.
                    int p = series3.Points.AddXY(i, hist);
                    if (hist > 0f)
                        series3.Points[p].Color = Color.Green;
                    else
                        series3.Points[p].Color = Color.Red;
                }
            }
        }

        public void Plot_Volume()
        {
            Days = (End_Date - Start_Date).Days;
            Chart1.Legends.Clear();
            var legend = new Legend("MainLegend");
            legend.Docking = Docking.Top;
            legend.Alignment = StringAlignment.Center;
            Chart1.Legends.Add(legend);

            try
            {
                // The area and series are created on first use, and the points are cleared on
                // every call, so a redraw replaces the old columns.
                if (Chart1.ChartAreas.IndexOf("c1VolArea") == -1)
                {
                    Chart1.ChartAreas.Add(new ChartArea("c1VolArea"));
                }
                if (Chart1.Series.IndexOf("c1Vol") == -1)
                {
                    Chart1.Series.Add("c1Vol");
                }

                Series sc1Vol = Chart1.Series["c1Vol"];
                sc1Vol.Points.Clear();
                sc1Vol.ChartType = SeriesChartType.Column;
                sc1Vol.ChartArea = "c1VolArea";
                sc1Vol.BorderWidth = 2;
                sc1Vol.Color = Color.Blue;

                // Days keeps the larger of the day span and the number of volume entries.
                if (Days <= lst_c1volume.Count)
                {
                    Days = lst_c1volume.Count;
                }

                for (int j = 0; j <= lst_c1volume.Count - 1; j++)
                {
                    Chart1.Series["c1Vol"].Points.AddXY(j, lst_c1volume[j]);
                }

                // Recalculating the scale lets the axes fit the newly added points rather than any
                // earlier data.
                Chart1.ChartAreas["c1VolArea"].RecalculateAxesScale();
                Chart1.ChartAreas["c1VolArea"].AxisY.Title = Company1;
                Chart1.ChartAreas["c1VolArea"].AxisX.Title = "Trading Volume.\r\nShowing " + Days + " Days";

                if (Company_2)
                {
                    if (Chart1.ChartAreas.IndexOf("c2VolArea") == -1)
                    {
                        Chart1.ChartAreas.Add(new ChartArea("c2VolArea"));
                    }
                    if (Chart1.Series.IndexOf("c2Vol") == -1)
                    {
                        Chart1.Series.Add("c2Vol");
                    }

                    Series sc2Vol = Chart1.Series["c2Vol"];
                    sc2Vol.Points.Clear();
                    sc2Vol.ChartType = SeriesChartType.Column;
                    sc2Vol.ChartArea = "c2VolArea";
                    sc2Vol.BorderWidth = 2;
                    sc2Vol.Color = Color.Blue;

                    // Days is not updated for company 2, so the Area2 title shows the figure
                    // worked out for company 1.
                    for (int j = 0; j <= lst_c2volume.Count - 1; j++)
                    {
                        Chart1.Series["c2Vol"].Points.AddXY(j, lst_c2volume[j]);
                    }

                    Chart1.ChartAreas["c2VolArea"].RecalculateAxesScale();
                    Chart1.ChartAreas["c2VolArea"].AxisY.Title = Company2;
                    Chart1.ChartAreas["c2VolArea"].AxisX.Title = "Trading Volume.\r\nShowing " + Days + " Days";
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the rest of the plotting. The error is recorded in the
                // Visual Basic Err state, shown in a modal message box, and then cleared.
                ProjectData.SetProjectError(ex);
                Interaction.MsgBox(ex.Message, MsgBoxStyle.ApplicationModal, "Error Plotting Volume Area");
                ProjectData.ClearProjectError();
            }
        }

        public void Plot_Williams()
        {
            Days = (End_Date - Start_Date).Days;
            Chart1.Legends.Clear();
            var legend = new Legend("MainLegend");
            legend.Docking = Docking.Top;
            legend.Alignment = StringAlignment.Center;
            Chart1.Legends.Add(legend);

            try
            {
                if (Chart1.ChartAreas.IndexOf("c1WilliamsArea") == -1)
                {
                    Chart1.ChartAreas.Add(new ChartArea("c1WilliamsArea"));
                }
                if (Chart1.Series.IndexOf("c1Williams") == -1)
                {
                    Chart1.Series.Add("c1Williams");
                }

                Series sc1Williams = Chart1.Series["c1Williams"];
                sc1Williams.Points.Clear();
                sc1Williams.ChartType = SeriesChartType.Column;
                sc1Williams.ChartArea = "c1WilliamsArea";
                sc1Williams.BorderWidth = 2;
                sc1Williams.Color = Color.Blue;

                // WilliamsR is computed over 14 periods from the high, low and closing lists. Days
                // then keeps the larger of the day span and the value count.
                List<float> lst = Technical_Indicators.WilliamsR(lst_c1high, lst_c1low, lst_c1Closing, 14);

                if (Days <= lst.Count)
                {
                    Days = lst.Count;
                }

                for (int j = 0; j <= lst.Count - 1; j++)
                {
                    Chart1.Series["c1Williams"].Points.AddXY(j, lst[j]);
                }

                Chart1.ChartAreas["c1WilliamsArea"].RecalculateAxesScale();
                Chart1.ChartAreas["c1WilliamsArea"].AxisY.Title = Company1;
                Chart1.ChartAreas["c1WilliamsArea"].AxisX.Title = "Williams SAR.\r\nShowing " + Days + " Days";

                if (Company_2)
                {
                    if (Chart1.ChartAreas.IndexOf("c2WilliamsArea") == -1)
                    {
                        Chart1.ChartAreas.Add(new ChartArea("c2WilliamsArea"));
                    }
                    if (Chart1.Series.IndexOf("c2Williams") == -1)
                    {
                        Chart1.Series.Add("c2Williams");
                    }

                    Series sc2Williams = Chart1.Series["c2Williams"];
                    sc2Williams.Points.Clear();
                    sc2Williams.ChartType = SeriesChartType.Column;
                    sc2Williams.ChartArea = "c2WilliamsArea";
                    sc2Williams.BorderWidth = 2;
                    sc2Williams.Color = Color.Blue;

                    // Company 2 gets the same 14-period computation, and its count does not change
                    // Days.
                    List<float> lst2 = Technical_Indicators.WilliamsR(lst_c2high, lst_c2low, lst_c2Closing, 14);

                    for (int j = 0; j <= lst2.Count - 1; j++)
                    {
                        Chart1.Series["c2Williams"].Points.AddXY(j, lst2[j]);
                    }
                    
                    Chart1.ChartAreas["c2WilliamsArea"].RecalculateAxesScale();
                    Chart1.ChartAreas["c2WilliamsArea"].AxisY.Title = Company2;
                    Chart1.ChartAreas["c2WilliamsArea"].AxisX.Title = "Williams SAR.\r\nShowing " + Days + " Days";
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Interaction.MsgBox(ex.Message, MsgBoxStyle.ApplicationModal, "Error Plotting Williams Area");
                ProjectData.ClearProjectError();
            }
        }
    }
}
