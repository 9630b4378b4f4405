// Stand-in for System.Windows.Forms.DataVisualization.Charting, written for running under Mono;
// it is not the real control. A series is a named list of points drawn in one chart area.
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Series
    {
        public Series(string name)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
        }

        public string Name { get; }

        /// <summary>Name of the chart area that shows the series; empty means the first area.</summary>
        public string ChartArea { get; set; } = "";

        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;

        /// <summary>Colour of the series; Empty gives a colour from the chart's palette.</summary>
        public Color Color { get; set; } = Color.Empty;

        /// <summary>Line width in pixels.</summary>
        public int BorderWidth { get; set; } = 1;

        public MarkerStyle MarkerStyle { get; set; } = MarkerStyle.None;

        /// <summary>Marker size in pixels.</summary>
        public int MarkerSize { get; set; } = 5;

        /// <summary>Kept for the callers; the stand-in draws no point labels.</summary>
        public Font Font { get; set; }

        /// <summary>Kept for the callers; values are always held as double.</summary>
        public ChartValueType XValueType { get; set; }

        /// <summary>Kept for the callers; values are always held as double.</summary>
        public ChartValueType YValueType { get; set; }

        /// <summary>Kept for the callers; there is only one Y axis.</summary>
        public AxisType YAxisType { get; set; }

        /// <summary>True places point i at X = i instead of at its XValue.</summary>
        public bool IsXValueIndexed { get; set; }

        public DataPointCollection Points { get; } = new DataPointCollection();

        /// <summary>The X at which point i is drawn.</summary>
        internal double PlotX(int index) => IsXValueIndexed ? index : Points[index].XValue;
    }

    public class DataPointCollection
    {
        private readonly List<DataPoint> points = new List<DataPoint>();

        public int Count => points.Count;

        public DataPoint this[int index] => points[index];

        /// <summary>Adds a point and gives its index.</summary>
        public int AddXY(double xValue, double yValue)
        {
            points.Add(new DataPoint(xValue, yValue));
            return points.Count - 1;
        }

        public void Clear() => points.Clear();
    }

    public class DataPoint
    {
        internal DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new[] { yValue };
        }

        public double XValue { get; }

        public double[] YValues { get; }

        /// <summary>Colour of this point; Empty uses the series colour.</summary>
        public Color Color { get; set; } = Color.Empty;

        /// <summary>Kept for the callers; the axes show numbers.</summary>
        public string AxisLabel { get; set; } = "";
    }
}
