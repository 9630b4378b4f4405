// Stand-in for System.Windows.Forms.DataVisualization.Charting, written for running under Mono;
// it is not the real control. An axis of a chart area: its range comes from the points of the
// area's series unless Minimum or Maximum is set, and it converts between values and pixels of
// the chart control exactly as the chart is drawn.
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Axis
    {
        private readonly ChartArea area;
        private readonly bool isX;

        internal Axis(ChartArea area, bool isX)
        {
            this.area = area;
            this.isX = isX;
            ScaleView = new AxisScaleView(this);
        }

        internal ChartArea Area => area;

        public string Title { get; set; } = "";

        public Font TitleFont { get; set; }

        public LabelStyle LabelStyle { get; } = new LabelStyle();

        public Grid MajorGrid { get; } = new Grid();

        public AxisScaleView ScaleView { get; }

        /// <summary>Lowest value shown; NaN means computed from the data.</summary>
        public double Minimum { get; set; } = double.NaN;

        /// <summary>Highest value shown; NaN means computed from the data.</summary>
        public double Maximum { get; set; } = double.NaN;

        /// <summary>Distance between labels and grid lines; NaN means computed.</summary>
        public double Interval { get; set; } = double.NaN;

        /// <summary>
        /// Set on the Y axis, the value at which a line is drawn across the area (0 draws the X axis
        /// along the zero line); NaN draws none.
        /// </summary>
        public double Crossing { get; set; } = double.NaN;

        /// <summary>Converts a pixel of the chart control (X or Y, as this axis) to an axis value.</summary>
        public double PixelPositionToValue(double position) => area.GetFrame().PixelToValue(isX, position);

        /// <summary>Converts an axis value to a pixel of the chart control (X or Y, as this axis).</summary>
        public double ValueToPixelPosition(double value) => area.GetFrame().ValueToPixel(isX, value);

        /// <summary>
        /// The range shown, which does not depend on the chart's size: explicit Minimum/Maximum,
        /// else the data's range (the Y range widened to whole steps of about five). The label
        /// step is Interval, else chosen to give about the wanted number of labels.
        /// </summary>
        internal AxisRange GetRange(int wantedSteps)
        {
            area.GetDataExtent(isX, out double low, out double high, out double padding);
            bool fromData = !double.IsNaN(low);
            if (!fromData)
            {
                low = 0;
                high = 1;
            }
            else if (isX)
            {
                low -= padding;
                high += padding;
            }

            double min = double.IsNaN(Minimum) ? low : Minimum;
            double max = double.IsNaN(Maximum) ? high : Maximum;
            if (max < min)
                (min, max) = (max, min);
            if (max == min)
            {
                double spread = min == 0 ? 1 : Math.Abs(min) * 0.1;
                if (double.IsNaN(Minimum))
                    min -= spread;
                if (double.IsNaN(Maximum) || min == max)
                    max += spread;
            }

            bool hasInterval = Interval > 0 && (max - min) / Interval <= 1000;
            if (!isX && fromData)
            {
                double rounding = hasInterval ? Interval : NiceStep(max - min, 5);
                if (double.IsNaN(Minimum))
                    min = Math.Floor(min / rounding) * rounding;
                if (double.IsNaN(Maximum))
                    max = Math.Ceiling(max / rounding) * rounding;
            }
            double step = hasInterval ? Interval : NiceStep(max - min, wantedSteps);
            return new AxisRange(min, max, step);
        }

        internal string FormatLabel(double value)
        {
            string format = string.IsNullOrEmpty(LabelStyle.Format) ? "G" : LabelStyle.Format;
            return value.ToString(format);
        }

        /// <summary>A step of 1, 2 or 5 times a power of ten giving about the wanted number of steps.</summary>
        private static double NiceStep(double span, int wanted)
        {
            double raw = span / wanted;
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double fraction = raw / magnitude;
            double nice = fraction < 1.5 ? 1 : fraction < 3 ? 2 : fraction < 7 ? 5 : 10;
            return nice * magnitude;
        }
    }

    /// <summary>Minimum, maximum and label step of an axis.</summary>
    internal readonly struct AxisRange
    {
        public AxisRange(double min, double max, double step)
        {
            Min = min;
            Max = max;
            Step = step;
        }

        public double Min { get; }

        public double Max { get; }

        public double Step { get; }

        /// <summary>The multiples of Step between Min and Max.</summary>
        public IEnumerable<double> Ticks()
        {
            double first = Math.Ceiling(Min / Step - 1e-9);
            for (double k = first; k * Step <= Max + Step * 1e-9; k++)
            {
                // Rounding removes the binary noise of k * Step (0.30000000000000004).
                yield return Math.Round(k * Step, 10);
            }
        }
    }

    public class AxisScaleView
    {
        private readonly Axis axis;

        internal AxisScaleView(Axis axis)
        {
            this.axis = axis;
        }

        /// <summary>Lowest value the axis shows, computed when asked.</summary>
        public double ViewMinimum => axis.GetRange(1).Min;

        /// <summary>Highest value the axis shows, computed when asked.</summary>
        public double ViewMaximum => axis.GetRange(1).Max;

        /// <summary>The stand-in does not zoom, so the whole range is always shown.</summary>
        public void ZoomReset(int numberOfViews)
        {
        }
    }

    public class LabelStyle
    {
        public Font Font { get; set; }

        /// <summary>.NET number format of the labels, such as "0.00"; empty means general.</summary>
        public string Format { get; set; } = "";
    }

    public class Grid
    {
        public Color LineColor { get; set; } = Color.Gainsboro;
    }
}
