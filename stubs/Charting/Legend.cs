// Stand-in for System.Windows.Forms.DataVisualization.Charting, written for running under Mono;
// it is not the real control. A legend is drawn as one centred row (wrapped when too long) of
// series names with colour swatches at the top of the chart.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Legend
    {
        public Legend(string name)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
        }

        public string Name { get; }

        /// <summary>Kept for the callers; the legend is always at the top.</summary>
        public Docking Docking { get; set; } = Docking.Top;

        /// <summary>Near, Center or Far placement of the legend row.</summary>
        public StringAlignment Alignment { get; set; } = StringAlignment.Center;

        public Font Font { get; set; }
    }
}
