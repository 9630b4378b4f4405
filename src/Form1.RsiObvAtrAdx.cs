/*
 * Draws one of four technical indicators (RSI, OBV, ATR or ADX) on Chart1 for the first company
 * and, when Company_2 is set, for a second company in its own chart area. Every method follows the
 * same path. It takes the day span from Start_Date and End_Date and creates the chart area and
 * series only if they are missing. It then styles the series, gets the indicator list from
 * Technical_Indicators and plots each value at its list index. Values go into the shared c1yValues
 * or c2yValues lists that Plot_BuySellIndicators reads when ChBuy is set, and last come the axis
 * titles. The price and volume lists (lst_c1Closing, lst_c1high and so on) must be filled before
 * any of these methods runs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Http;
using System.Text.Json;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using MailKit.Net.Smtp;
using MimeKit;
using MailKit.Security;
using System.Security.Authentication;
using System.Xml.Serialization;
using System.IO.Pipes;
using System.Runtime.ExceptionServices;

namespace Stock_Analysis
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Function for plotting the RSI chart.
        /// </summary>
        public void Plot_RSI()
        {
            // Days begins as the calendar span of the selected range and may be raised below to
            // the number of indicator values.
            Days = (End_Date - Start_Date).Days;

            // Areas and series are looked up by name and added only when absent, so a repeat call
            // reuses them; points are not cleared here, so a repeat call appends to the points
            // already in the series.
            if (Chart1.ChartAreas.IndexOf("Area1") == -1)
            {
                Chart1.ChartAreas.Add("Area1");
            }

            if (Chart1.Series.IndexOf("RSI") == -1)
            {
                Chart1.Series.Add("RSI");
            }

            Series s = Chart1.Series["RSI"];
            s.ChartArea = "Area1";
            s.ChartType = SeriesChartType.Line;
            s.Color = Color.Red;
            s.BorderWidth = 2;

            // The RSI uses a period of 14 over the first company's closing prices.
            List<float> rsi = Technical_Indicators.RSI(lst_c1Closing, 14);
            // Days ends up as the larger of the span and the value count: a 30-day span with 40
            // RSI values gives 40, while a 60-day span with 40 values stays 60.
            if (Days <= rsi.Count)
            {
                Days = rsi.Count;
            }

            // The x value is the list index, not a date; each value is also appended to c1yValues,
            // which this method never clears.
            for (int i = 0; i <= rsi.Count - 1; i++)
            {
                Chart1.Series["RSI"].Points.AddXY(i, rsi[i]);
                c1yValues.Add(rsi[i]);
            }

            if (ChBuy == true)
            {
                // The markers are drawn from c1yValues, so they include any values earlier calls
                // left in that list.
                Plot_BuySellIndicators("Area1", c1yValues);
            }

            Chart1.ChartAreas["Area1"].AxisY.Title = Company1;
            // The "\r\n" puts the day count on a second line of the axis title.
            Chart1.ChartAreas["Area1"].AxisX.Title = "Relative Strength Index.\r\nShowing " + Conversions.ToString(Days) + " Days";

            // Days is not recomputed from the second company's values, so both axis titles show
            // the first company's figure.
            if (Company_2 == true)
            {
                if (Chart1.ChartAreas.IndexOf("Area2") == -1)
                {
                    Chart1.ChartAreas.Add("Area2");
                }

                if (Chart1.Series.IndexOf("c2RSI") == -1)
                {
                    Chart1.Series.Add("c2RSI");
                }

                Series c2Series = Chart1.Series["c2RSI"];
                c2Series.ChartArea = "Area2";
                c2Series.ChartType = SeriesChartType.Line;
                c2Series.Color = Color.Red;
                c2Series.BorderWidth = 2;

                // The rsi variable is reused for the second company's closing prices with the same
                // period of 14.
                rsi = Technical_Indicators.RSI(lst_c2Closing, 14);

                for (int i = 0; i <= rsi.Count - 1; i++)
                {
                    Chart1.Series["c2RSI"].Points.AddXY(i, rsi[i]);
                    c2yValues.Add(rsi[i]);
                }

                if (ChBuy == true)
                {
                    Plot_BuySellIndicators("Area2", c2yValues);
                }

                Chart1.ChartAreas["Area2"].AxisY.Title = Company2;
                Chart1.ChartAreas["Area2"].AxisX.Title = "Relative Strength Index.\r\nShowing " + Conversions.ToString(Days) + " Days";
            }
        }

        /// <summary>
        /// Runs the same sequence as Plot_RSI, but the OBV series is blue and its values come from
        /// closing prices and volumes with no period argument.
        /// </summary>
        public void Plot_OBV()
        {
            Days = (End_Date - Start_Date).Days;


            if (Chart1.ChartAreas.IndexOf("Area1") == -1)
            {
                Chart1.ChartAreas.Add("Area1");
            }

            if (Chart1.Series.IndexOf("OBV") == -1)
            {
                Chart1.Series.Add("OBV");
            }

            Series s = Chart1.Series["OBV"];
            s.ChartArea = "Area1";
            s.ChartType = SeriesChartType.Line;
            s.BorderWidth = 2;
            s.Color = Color.Blue;

            // OBV is computed from the first company's closing prices and volumes.
            List<float> obv = Technical_Indicators.OBV(lst_c1Closing, lst_c1volume);


            if (Days <= obv.Count)
            {
                Days = obv.Count;
            }

            for (int i = 0; i <= obv.Count - 1; i++)
            {
                Chart1.Series["OBV"].Points.AddXY(i, obv[i]);
                c1yValues.Add(obv[i]);
            }

            if (ChBuy == true)
            {
                Plot_BuySellIndicators("Area1", c1yValues);
            }

            Chart1.ChartAreas["Area1"].AxisY.Title = Company1;
            Chart1.ChartAreas["Area1"].AxisX.Title = "On Balance Volume" + "\r\n" + "Showing " + Conversions.ToString(Days) + " Days";

            // The second company's OBV goes into "Area2" under the series name "c2OBV", separate
            // from the first company's "OBV" series.
            if (Company_2 == true)
            {
                if (Chart1.ChartAreas.IndexOf("Area2") == -1)
                {
                    Chart1.ChartAreas.Add("Area2");
                }

                Chart1.ChartAreas["Area2"].AxisY.Title = Company2;

                if (Chart1.Series.IndexOf("c2OBV") == -1)
                {
                    Chart1.Series.Add("c2OBV");
                }

                Series c2Series = Chart1.Series["c2OBV"];
                c2Series.ChartArea = "Area2";
                c2Series.ChartType = SeriesChartType.Line;
                c2Series.BorderWidth = 2;
                c2Series.Color = Color.Blue;

                // The obv variable is reused for the second company's closing prices and volumes.
                obv = Technical_Indicators.OBV(lst_c2Closing, lst_c2volume);

                for (int i = 0; i <= obv.Count - 1; i++)
                {
                    Chart1.Series["c2OBV"].Points.AddXY(i, obv[i]);
                    c2yValues.Add(obv[i]);
                }

                if (ChBuy == true)
                {
                    Plot_BuySellIndicators("Area2", c2yValues);
                }

                Chart1.ChartAreas["Area2"].AxisY.Title = Company2;
                Chart1.ChartAreas["Area2"].AxisX.Title = "On Balance Volume" + "\r\n" + "Showing " + Conversions.ToString(Days) + " Days";
            }
        }

        /// <summary>
        /// Runs the same sequence as Plot_OBV, but the ATR is computed from high, low and closing
        /// prices with a period of 14.
        /// </summary>
        public void Plot_ATR()
        {
            Days = (End_Date - Start_Date).Days;


            if (Chart1.ChartAreas.IndexOf("Area1") == -1)
            {
                Chart1.ChartAreas.Add("Area1");
            }

            if (Chart1.Series.IndexOf("ATR") == -1)
            {
                Chart1.Series.Add("ATR");
            }

            Series s = Chart1.Series["ATR"];
            s.ChartArea = "Area1";
            s.ChartType = SeriesChartType.Line;
            s.BorderWidth = 2;
            s.Color = Color.Blue;

            // ATR takes the high, low and closing lists together, so each call needs all three
            // lists for the company.
            List<float> atr = Technical_Indicators.ATR(lst_c1high, lst_c1low, lst_c1Closing, 14);


            if (Days <= atr.Count)
            {
                Days = atr.Count;
            }

            // Each ATR value is plotted at its index and also added to c1yValues for the buy and
            // sell markers.
            for (int i = 0; i <= atr.Count - 1; i++)
            {
                Chart1.Series["ATR"].Points.AddXY(i, atr[i]);
                c1yValues.Add(atr[i]);
            }
            if (ChBuy == true)
            {
                Plot_BuySellIndicators("Area1", c1yValues);
            }


            Chart1.ChartAreas["Area1"].AxisY.Title = Company1;
            Chart1.ChartAreas["Area1"].AxisX.Title = "Average True Range." + "\r\n" + "Showing " + Conversions.ToString(Days) + " Days";

            if (Company_2 == true)
            {
                if (Chart1.ChartAreas.IndexOf("Area2") == -1)
                {
                    Chart1.ChartAreas.Add("Area2");
                }

                if (Chart1.Series.IndexOf("c2ATR") == -1)
                {
                    Chart1.Series.Add("c2ATR");
                }

                Series c2Series = Chart1.Series["c2ATR"];
                c2Series.ChartArea = "Area2";
                c2Series.ChartType = SeriesChartType.Line;
                c2Series.BorderWidth = 2;
                c2Series.Color = Color.Blue;

                // The second company's ATR uses its own high, low and closing lists with the same
                // period of 14.
                atr = Technical_Indicators.ATR(lst_c2high, lst_c2low, lst_c2Closing, 14);

                for (int i = 0; i <= atr.Count - 1; i++)
                {
                    Chart1.Series["c2ATR"].Points.AddXY(i, atr[i]);
                    c2yValues.Add(atr[i]);
                }

                if (ChBuy == true)
                {
                    Plot_BuySellIndicators("Area2", c2yValues);
                }

                Chart1.ChartAreas["Area2"].AxisY.Title = Company2;
                Chart1.ChartAreas["Area2"].AxisX.Title = "Average True Range." + "\r\n" + "Showing " + Conversions.ToString(Days) + " Days";
            }
        }

        /// <summary>
        /// Follows the same sequence as the other plot methods, with three differences: it returns
        /// an object, it does not copy the first company's values into c1yValues, and it increments
        /// nrSeries.
        /// </summary>
        public object Plot_ADX()
        {
            Days = (End_Date - Start_Date).Days;


            if (Chart1.ChartAreas.IndexOf("Area1") == -1)
            {
                Chart1.ChartAreas.Add("Area1");
            }

            if (Chart1.Series.IndexOf("ADX") == -1)
            {
                Chart1.Series.Add("ADX");
            }

            Series s = Chart1.Series["ADX"];
            s.ChartArea = "Area1";
            s.ChartType = SeriesChartType.Line;
            s.Color = Color.Blue;
            s.BorderWidth = 2;

            // Nothing assigns r after this, so the method returns null.
            object r = null;

            List<float> adx = Technical_Indicators.ADX(lst_c1high, lst_c1low, lst_c1Closing, 14);


            if (Days <= adx.Count)
            {
                Days = adx.Count;
            }

            // Only the chart points are added here; c1yValues is left unchanged for the first
            // company.
            for (int i = 0; i <= adx.Count - 1; i++)
            {
                Chart1.Series["ADX"].Points.AddXY(i, adx[i]);
            }

            if (ChBuy == true)
            {
                // The markers for the first company are drawn from the adx list itself rather than
                // from c1yValues.
                Plot_BuySellIndicators("Area1", adx);
            }

            Chart1.ChartAreas["Area1"].AxisY.Title = Company1;
            Chart1.ChartAreas["Area1"].AxisX.Title = "Average Directional Index." + "\r\n" + "Showing " + Conversions.ToString(Days) + " Days";

            if (Company_2 == true)
            {
                if (Chart1.ChartAreas.IndexOf("Area2") == -1)
                {
                    Chart1.ChartAreas.Add("Area2");
                }

                if (Chart1.Series.IndexOf("c2ADX") == -1)
                {
                    Chart1.Series.Add("c2ADX");
                }

                Series c2Series = Chart1.Series["c2ADX"];
                c2Series.ChartArea = "Area2";
                c2Series.ChartType = SeriesChartType.Line;
                c2Series.BorderWidth = 2;
                c2Series.Color = Color.Blue;

                // The second company's ADX values are both plotted and appended to c2yValues,
                // which is passed to the marker call below.
                adx = Technical_Indicators.ADX(lst_c2high, lst_c2low, lst_c2Closing, 14);

                for (int i = 0; i <= adx.Count - 1; i++)
                {
                    Chart1.Series["c2ADX"].Points.AddXY(i, adx[i]);
                    c2yValues.Add(adx[i]);
                }

                if (ChBuy == true)
                {
                    Plot_BuySellIndicators("Area2", c2yValues);
                }

                Chart1.ChartAreas["Area2"].AxisY.Title = Company2;
                Chart1.ChartAreas["Area2"].AxisX.Title = "Average Directional Index." + "\r\n" + "Showing " + Conversions.ToString(Days) + " Days";
            }

            // Because of checked, an overflow throws OverflowException instead of wrapping around;
            // of these four methods, only Plot_ADX changes nrSeries.
            nrSeries = checked(nrSeries + 1);

            return r;
        }
    }
}
