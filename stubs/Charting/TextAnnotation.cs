// Stand-in for System.Windows.Forms.DataVisualization.Charting, written for running under Mono;
// it is not the real control. A text drawn at a point given in the values of two axes.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class TextAnnotation
    {
        public string Text { get; set; } = "";

        public Font Font { get; set; }

        public Color ForeColor { get; set; } = Color.Black;

        /// <summary>Fill behind the text; Empty leaves it transparent.</summary>
        public Color BackColor { get; set; } = Color.Empty;

        /// <summary>Axis in whose values X and AnchorX are given; null means percent of the chart.</summary>
        public Axis AxisX { get; set; }

        /// <summary>Axis in whose values Y and AnchorY are given; null means percent of the chart.</summary>
        public Axis AxisY { get; set; }

        /// <summary>X of the anchor point; used when X is NaN.</summary>
        public double AnchorX { get; set; } = double.NaN;

        /// <summary>Y of the anchor point; used when Y is NaN.</summary>
        public double AnchorY { get; set; } = double.NaN;

        public double X { get; set; } = double.NaN;

        public double Y { get; set; } = double.NaN;

        /// <summary>Which point of the text box sits on the anchor point.</summary>
        public ContentAlignment AnchorAlignment { get; set; } = ContentAlignment.BottomCenter;
    }
}
