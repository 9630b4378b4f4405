// Stand-in for System.Windows.Forms.DataVisualization.Charting, written for running under Mono;
// it is not the real control. What lies under a pixel of the chart, and the tool tip request
// raised on mouse move.
namespace System.Windows.Forms.DataVisualization.Charting
{
    public class HitTestResult
    {
        internal HitTestResult(ChartArea chartArea, Series series, int pointIndex, ChartElementType chartElementType)
        {
            ChartArea = chartArea;
            Series = series;
            PointIndex = pointIndex;
            ChartElementType = chartElementType;
        }

        /// <summary>The chart area under the pixel, or null.</summary>
        public ChartArea ChartArea { get; }

        /// <summary>The series of the point hit, or null.</summary>
        public Series Series { get; }

        /// <summary>Index of the point hit in its series, or -1.</summary>
        public int PointIndex { get; }

        public ChartElementType ChartElementType { get; }
    }

    public class ToolTipEventArgs : EventArgs
    {
        internal ToolTipEventArgs(int x, int y, HitTestResult hitTestResult)
        {
            X = x;
            Y = y;
            HitTestResult = hitTestResult;
        }

        public int X { get; }

        public int Y { get; }

        public HitTestResult HitTestResult { get; }

        /// <summary>Text to show; empty shows no tool tip.</summary>
        public string Text { get; set; } = "";
    }
}
