// Stand-in for System.Windows.Forms.DataVisualization.Charting, written for running under Mono;
// it is not the real control. Only the values that the program uses are defined.
namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Point,
        Line,
        Column
    }

    public enum MarkerStyle
    {
        None,
        Cross,
        Diamond,
        Triangle
    }

    public enum ChartElementType
    {
        Nothing,
        PlottingArea,
        DataPoint
    }

    public enum ChartValueType
    {
        Int32
    }

    public enum AxisType
    {
        Primary
    }

    public enum Docking
    {
        Top
    }
}
