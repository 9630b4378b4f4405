// Stand-in for System.Windows.Forms.DataVisualization.Charting, written for running under Mono;
// it is not the real control. A chart area is one plotting panel with an X and a Y axis; the
// series whose ChartArea names it (or, with an empty name, the first area) are drawn in it.
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class ChartArea
    {
        public ChartArea(string name)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            AxisX = new Axis(this, true);
            AxisY = new Axis(this, false);
        }

        public string Name { get; }

        public Axis AxisX { get; }

        public Axis AxisY { get; }

        /// <summary>
        /// Place of the area in percent of the chart below the legend row; areas whose position
        /// is not set share that height equally, in their order.
        /// </summary>
        public ElementPosition Position { get; } = new ElementPosition();

        /// <summary>Vertical cursor line, at an X value.</summary>
        public Cursor CursorX { get; } = new Cursor();

        /// <summary>Horizontal cursor line, at a Y value.</summary>
        public Cursor CursorY { get; } = new Cursor();

        /// <summary>The chart that holds the area, set while the area is in its collection.</summary>
        internal Chart Chart { get; set; }

        /// <summary>Axis ranges are computed whenever they are needed, so there is nothing to do.</summary>
        public void RecalculateAxesScale()
        {
        }

        internal AreaFrame GetFrame()
        {
            if (Chart == null)
                throw new InvalidOperationException($"The chart area '{Name}' is not in a chart.");
            return Chart.GetFrame(this);
        }

        internal bool Shows(Series series)
        {
            if (Chart == null)
                return false;
            if (string.IsNullOrEmpty(series.ChartArea))
                return Chart.ChartAreas.Count > 0 && Chart.ChartAreas[0] == this;
            return series.ChartArea == Name;
        }

        internal IEnumerable<Series> PlottedSeries()
        {
            if (Chart == null)
                yield break;
            foreach (Series series in Chart.Series)
            {
                if (Shows(series))
                    yield return series;
            }
        }

        /// <summary>
        /// Lowest and highest finite value of the area's points on one axis (NaN when there are
        /// none). Columns add zero to the Y values and, on X, half the smallest gap between their
        /// points as padding so the outer bars are whole.
        /// </summary>
        internal void GetDataExtent(bool isX, out double low, out double high, out double padding)
        {
            low = double.NaN;
            high = double.NaN;
            padding = 0;
            foreach (Series series in PlottedSeries())
            {
                bool column = series.ChartType == SeriesChartType.Column;
                double previousX = double.NaN;
                for (int i = 0; i < series.Points.Count; i++)
                {
                    double value = isX ? series.PlotX(i) : series.Points[i].YValues[0];
                    if (double.IsNaN(value) || double.IsInfinity(value))
                        continue;
                    Include(value, ref low, ref high);
                    if (column && isX)
                    {
                        double gap = Math.Abs(value - previousX);
                        if (gap > 0 && (padding == 0 || gap / 2 < padding))
                            padding = gap / 2;
                        previousX = value;
                    }
                }
                if (column && !isX && series.Points.Count > 0)
                    Include(0, ref low, ref high);
                if (column && isX && padding == 0 && series.Points.Count > 0)
                    padding = 0.5;
            }
        }

        private static void Include(double value, ref double low, ref double high)
        {
            if (double.IsNaN(low) || value < low)
                low = value;
            if (double.IsNaN(high) || value > high)
                high = value;
        }
    }

    public class ElementPosition
    {
        private float x;
        private float y;
        private float width;
        private float height;

        /// <summary>True once any of X, Y, Width or Height has been set.</summary>
        internal bool IsSet { get; private set; }

        public float X
        {
            get => x;
            set { x = value; IsSet = true; }
        }

        public float Y
        {
            get => y;
            set { y = value; IsSet = true; }
        }

        public float Width
        {
            get => width;
            set { width = value; IsSet = true; }
        }

        public float Height
        {
            get => height;
            set { height = value; IsSet = true; }
        }
    }

    public class Cursor
    {
        /// <summary>Axis value of the line; NaN draws none.</summary>
        public double Position { get; set; } = double.NaN;

        /// <summary>The line is drawn only when this is true and LineWidth is above zero.</summary>
        public bool IsUserEnabled { get; set; }

        public int LineWidth { get; set; } = 1;
    }

    /// <summary>Where an area lies in the chart control, in pixels, and the ranges of its axes.</summary>
    internal sealed class AreaFrame
    {
        public AreaFrame(ChartArea area, RectangleF band, RectangleF plot, AxisRange xRange, AxisRange yRange)
        {
            Area = area;
            Band = band;
            Plot = plot;
            XRange = xRange;
            YRange = yRange;
        }

        public ChartArea Area { get; }

        /// <summary>The whole share of the chart given to the area, titles and labels included.</summary>
        public RectangleF Band { get; }

        /// <summary>The rectangle inside the axes where the points are drawn.</summary>
        public RectangleF Plot { get; }

        public AxisRange XRange { get; }

        public AxisRange YRange { get; }

        public double ValueToPixel(bool isX, double value)
        {
            return isX
                ? Plot.Left + (value - XRange.Min) / (XRange.Max - XRange.Min) * Plot.Width
                : Plot.Bottom - (value - YRange.Min) / (YRange.Max - YRange.Min) * Plot.Height;
        }

        public double PixelToValue(bool isX, double pixel)
        {
            return isX
                ? XRange.Min + (pixel - Plot.Left) / Plot.Width * (XRange.Max - XRange.Min)
                : YRange.Min + (Plot.Bottom - pixel) / Plot.Height * (YRange.Max - YRange.Min);
        }

        public float X(double value) => (float)ValueToPixel(true, value);

        public float Y(double value) => (float)ValueToPixel(false, value);
    }
}
