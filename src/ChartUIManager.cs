/*
 * Stacks the chart's named areas top to bottom at fixed percentage heights and sizes their fonts
 * to the form's DPI. InitChartUI fills the primary screen's working area, docks the chart, then
 * applies the layout and fonts, and the resize and DPI handlers re-run those same steps. The
 * static layout table is shared by every call, and the order it enumerates in sets the stacking
 * order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Collections.Generic;
using System.Linq;

namespace Stock_Analysis
{
    internal static class ChartUIManager
    {
        /// <summary>
        /// Heights are percentages of the chart's height, and together they add up to 100.
        /// </summary>
        static Dictionary<string, float> ChartLayout = new()
        {
            { "Main",    50f },
            { "c2Area",  20f },
            { "MACD",    15f },
            { "Volume",  15f }
        };

        public static void AutoScaleFormToScreen(Form form)
        {
            float screenWidth = Screen.PrimaryScreen.Bounds.Width;
            float screenHeight = Screen.PrimaryScreen.Bounds.Height;
            // For a 1920x1080 screen, xscale is 1.2 and yscale about 1.04. The smaller one is used
            // so the form fits both ways.
            float xscale = screenWidth / 1600;
            float yscale = screenHeight / 1040;
            float scale = Math.Min(xscale, yscale);
            form.Scale(new SizeF(scale, scale));
        }

        public static void InitChartUI(Form form, Chart chart)
        {
            form.Bounds = Screen.PrimaryScreen.WorkingArea;
            form.AutoScaleMode = AutoScaleMode.Dpi;
            form.AutoScaleDimensions = new SizeF(96, 96);
            chart.Dock = DockStyle.Fill;

            ApplyLayout(chart);
            ScaleChartFonts(form, chart);
        }

        public static void ApplyLayout(Chart chart)
        {
            float yPos = 0f;

            foreach (var kvp in ChartLayout)
            {
                string name = kvp.Key;
                float height = kvp.Value;

                // An area that is not in the chart is skipped, but yPos still advances. Without
                // "c2Area", for example, MACD starts at 70 and leaves a blank band from 50 to 70.
                if (chart.ChartAreas.IndexOf(name) != -1)
                {
                    var area = chart.ChartAreas[name];
                    area.Position.X = 0f;
                    area.Position.Width = 100f;
                    area.Position.Y = yPos;
                    area.Position.Height = height;
                }

                yPos += height;
            }
        }

        public static void ScaleChartFonts(Form form, Chart chart)
        {
            // At 144 DPI the scale is 1.5, so axis labels become 12 pt and titles 13.5 pt.
            float scale = form.DeviceDpi / 96f;

            // The fonts replaced here are disposed, so each DPI change does not leave the last
            // set of font handles behind.
            foreach (ChartArea area in chart.ChartAreas)
            {
                using (area.AxisX.LabelStyle.Font) area.AxisX.LabelStyle.Font = new Font("Segoe UI", 8f * scale);
                using (area.AxisY.LabelStyle.Font) area.AxisY.LabelStyle.Font = new Font("Segoe UI", 8f * scale);
                using (area.AxisX.TitleFont) area.AxisX.TitleFont = new Font("Segoe UI", 9f * scale, FontStyle.Bold);
                using (area.AxisY.TitleFont) area.AxisY.TitleFont = new Font("Segoe UI", 9f * scale, FontStyle.Bold);
            }

            foreach (var series in chart.Series)
                using (series.Font) series.Font = new Font("Segoe UI", 8f * scale);

            foreach (var legend in chart.Legends)
                using (legend.Font) legend.Font = new Font("Segoe UI", 8f * scale);
        }

        public static void HandleResize(Chart chart)
        {
            ApplyLayout(chart);
        }

        public static void HandleDpiChange(Form form, Chart chart)
        {
            ScaleChartFonts(form, chart);
            ApplyLayout(chart);
        }
    }
}
