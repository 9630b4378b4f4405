using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Stock_Analysis
{
    /// <summary>
    /// Small helpers shared by the forms: list trimming, tool strip spacers, folders, and chart
    /// markers, fonts and axes.
    /// </summary>
    public static class Common_Procedures
    {
        /// <summary>
        /// Markets by their Stooq code suffix: the country code and the market's name.
        /// </summary>
        public static Dictionary<string, Tuple<string, string>> Markets = new Dictionary<string, Tuple<string, string>>()
        {
            { ".us", Tuple.Create("US", "United States") },
            { ".uk", Tuple.Create("UK", "United Kingdom") },
            { ".de", Tuple.Create("DE", "Germany") },
            { ".jp", Tuple.Create("JP", "Japan") },
            { ".hk", Tuple.Create("HK", "Hong Kong") }
        };

        /// <summary>
        /// Keeps the newest count entries. The lists run oldest first, so the surplus is dropped
        /// from the front and index k stays on the same day in every list trimmed to the same
        /// count. A count below zero empties the list; a count of Count or more leaves it as is.
        /// </summary>
        public static void TrimList<T>(List<T> list, int count)
        {
            if (count < 0)
            {
                list.Clear();
            }
            else if (count < list.Count)
            {
                list.RemoveRange(0, list.Count - count);
            }
        }

        /// <summary>
        /// An empty, disabled tool strip label of fixed width, aligned "Left" or "Right", used to
        /// space the tool strip buttons.
        /// </summary>
        public static ToolStripLabel CreateSpacer(string side, int width)
        {
            var spacer = new ToolStripLabel();
            spacer.AutoSize = false;
            spacer.Width = width;
            spacer.Alignment = side == "Right" ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            spacer.Text = "   ";
            spacer.Enabled = false;
            return spacer;
        }

        /// <summary>
        /// Creates the folder that holds filePath when it is missing. The path is passed on as it
        /// is, backslashes included (MONO_IOMAP maps them under Mono).
        /// </summary>
        public static void CheckFolderExists(string filePath)
        {
            string folder = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
        }

        /// <summary>
        /// Adds the trade signals as markers. Signal k (1 buy, −1 sell, 0 none) belongs to day
        /// k + 1, so its marker goes at x = k + 1 and y = posValues[k + 1] − negValues[k + 1], the
        /// slope value of that day. The series areaName + "Buy" and areaName + "Sell" are created
        /// in the chart area areaName when missing. Signals past the end of the value lists are
        /// skipped.
        /// </summary>
        public static void AddSignalsToChart(Chart chart, List<int> signals, List<float> posValues, List<float> negValues, string areaName)
        {
            if (chart.Series.IndexOf(areaName + "Buy") < 0)
            {
                chart.Series.Add(areaName + "Buy");
                var buySeries = chart.Series[areaName + "Buy"];
                buySeries.ChartArea = areaName;
                buySeries.ChartType = SeriesChartType.Point;
                buySeries.Color = Color.Green;
                buySeries.MarkerStyle = MarkerStyle.Triangle;
                buySeries.MarkerSize = 12;
            }

            if (chart.Series.IndexOf(areaName + "Sell") < 0)
            {
                chart.Series.Add(areaName + "Sell");
                var sellSeries = chart.Series[areaName + "Sell"];
                sellSeries.ChartArea = areaName;
                sellSeries.ChartType = SeriesChartType.Point;
                sellSeries.Color = Color.Red;
                sellSeries.MarkerStyle = MarkerStyle.Cross;
                sellSeries.MarkerSize = 12;
            }

            for (int k = 0; k <= signals.Count - 1; k++)
            {
                int day = k + 1;
                if (day > posValues.Count - 1 || day > negValues.Count - 1)
                    continue;
                float y = posValues[day] - negValues[day];
                if (signals[k] == 1)
                    chart.Series[areaName + "Buy"].Points.AddXY(day, y);
                else if (signals[k] == -1)
                    chart.Series[areaName + "Sell"].Points.AddXY(day, y);
            }
        }

        /// <summary>
        /// The Segoe UI fonts of ChartUIManager.ScaleChartFonts at 96 DPI (scale 1): 8 pt axis
        /// labels, series and legends, 9 pt bold axis titles.
        /// </summary>
        public static void SetChartFonts(Chart chart)
        {
            foreach (ChartArea area in chart.ChartAreas)
            {
                area.AxisX.LabelStyle.Font = new Font("Segoe UI", 8f);
                area.AxisY.LabelStyle.Font = new Font("Segoe UI", 8f);
                area.AxisX.TitleFont = new Font("Segoe UI", 9f, FontStyle.Bold);
                area.AxisY.TitleFont = new Font("Segoe UI", 9f, FontStyle.Bold);
            }

            foreach (Series series in chart.Series)
                series.Font = new Font("Segoe UI", 8f);

            foreach (Legend legend in chart.Legends)
                legend.Font = new Font("Segoe UI", 8f);
        }

        /// <summary>
        /// Starts the X axis at day 0 and lets the chart work out the maximum and interval from
        /// the data again (NaN is automatic).
        /// </summary>
        public static void ResetXAxis(ChartArea area)
        {
            area.AxisX.Minimum = 0;
            area.AxisX.Maximum = double.NaN;
            area.AxisX.Interval = double.NaN;
            area.RecalculateAxesScale();
        }

        /// <summary>
        /// On the main form's chart, Y labels get two decimals and X labels whole day numbers.
        /// </summary>
        public static void Set_Label_Format()
        {
            foreach (ChartArea area in My.MyProject.Forms.Form1.Chart1.ChartAreas)
            {
                area.AxisY.LabelStyle.Format = "0.00";
                area.AxisX.LabelStyle.Format = "0";
            }
        }
    }
}
