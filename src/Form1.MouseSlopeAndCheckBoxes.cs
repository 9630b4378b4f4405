/*
 * Handles mouse interaction on Chart1 (tooltips, crosshair cursors and point-value labels), draws
 * the moving-average slope panels with crossover signals for one or two companies, and turns
 * checkbox changes into the Ch* flags that PlotChart and the mouse handlers read. Chart_MouseMove
 * runs only while ChPointValues or ChCrossHairs is set. It resolves a series through the shared
 * SeriesName field, picks a point by direct hit or by the nearest point in pixels, and hands it to
 * ShowAnnotationAtPoint, which moves the cursors and rebuilds the label. Most checkbox handlers
 * set their flag and then call PlotChart so the chart is redrawn from those flags.
 * Plot_MovingAverageSlope builds the slope series from the SMAs of the closing-price lists and
 * passes its signals and split values to Common_Procedures.AddSignalsToChart.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json.Linq;
using static Stock_Analysis.Common_Procedures;
using static Stock_Analysis.Technical_Indicators;
namespace Stock_Analysis
{
    public partial class Form1 : Form
    {
        // Event method for Chart.GetToolTipText event
        public void Chart1_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            // Only data-point hits get custom text; for any other element e.Text is left as it
            // was.
            if (e.HitTestResult.ChartElementType == ChartElementType.DataPoint) // Check if hovering over a data point
            {
                var dataPoint = e.HitTestResult.Series.Points[e.HitTestResult.PointIndex];
                // X is shown raw and Y rounded to two decimals, e.g. X 12 and Y 101.456 give "X:
                // 12, Y: 101.46".
                e.Text = string.Format("X: {0}, Y: {1:F2}", dataPoint.XValue, dataPoint.YValues[0]);
            }
        }

        /// <summary>
        /// Sorts the pointer into an edge band of the visible view by converting pixels to axis
        /// values and testing them against 15% margins. The checks run in the order left, right,
        /// top, bottom, so a corner reports its side. With a visible X range of 0–100 the margin is
        /// 15: dataX 10 gives "Left", 90 gives "Right", and 50 with a mid-range Y gives "".
        /// </summary>
        public object Find_CursorPosition(object sender, MouseEventArgs e)
        {
            var ca_indicator = Chart1.ChartAreas[0]; // main chart area
            float dataX = (float)ca_indicator.AxisX.PixelPositionToValue(e.X);
            // PixelPositionToValue already handles the flip between pixel Y (down) and axis Y
            // (up), so the top test below compares against the view maximum.
            float dataY = (float)ca_indicator.AxisY.PixelPositionToValue(e.Y);
            float viewMinX = (float)ca_indicator.AxisX.ScaleView.ViewMinimum;
            float viewMaxX = (float)ca_indicator.AxisX.ScaleView.ViewMaximum;
            float viewMinY = (float)ca_indicator.AxisY.ScaleView.ViewMinimum;
            float viewMaxY = (float)ca_indicator.AxisY.ScaleView.ViewMaximum;
            // Uses ScaleView bounds, so the margins follow zooming: a view of 40–60 gives a margin
            // of 3 units.
            float widthThreshold = (float)((viewMaxX - viewMinX) * 0.15);   // 15% of visible width
            float heightThreshold = (float)((viewMaxY - viewMinY) * 0.15);
            bool nearLeft = dataX <= viewMinX + widthThreshold;
            bool nearRight = dataX >= viewMaxX - widthThreshold;
            bool nearTop = dataY >= viewMaxY - heightThreshold;
            bool nearBottom = dataY <= viewMinY + heightThreshold;
            string position = "";
            if (nearLeft)
            {
                position = "Left";
            }
            else if (nearRight)
            {
                position = "Right";
            }
            else if (nearTop)
            {
                position = "Top";
            }
            else if (nearBottom)
            {
                position = "Bottom";
            }
            else
            {
                position = "";
            }

            return position;
        }

        /// <summary>
        /// Annotations and cursors are refreshed on every move while either feature is on; with
        /// both off the method does nothing. The point comes from a direct marker hit, else from
        /// the nearest point of the resolved series.
        /// </summary>
        public void Chart_MouseMove(object sender, MouseEventArgs e)
        {
            string areaName; 
            string cursorPosition = default;
            if (ChPointValues || ChCrossHairs)
            {
                var chart = (Chart)sender;

                var hit = chart.HitTest(e.X, e.Y);

                if (hit.ChartArea != null)
                    areaName = hit.ChartArea.Name;

                // SeriesName is a form field, so when the pointer leaves all series the last
                // hovered series stays in use.
                if (hit.Series != null)
                    SeriesName = hit.Series.Name;

                // Each label from ShowAnnotationAtPoint owns a newly created Font, so the fonts
                // are disposed before Clear drops the annotations.
                foreach (TextAnnotation old in chart.Annotations.OfType<TextAnnotation>())
                    old.Font.Dispose();
                chart.Annotations.Clear();
                ChartArea ca = chart.ChartAreas[0];
                // These pointer values are used only for the direct-hit case; the nearest-point
                // loop overwrites both.
                float dataX = (float)ca.AxisX.PixelPositionToValue(e.X);
                float dataY = (float)ca.AxisY.PixelPositionToValue(e.Y);
                int offset = 10;
                // cursorPosition is never assigned, so this switch always takes the empty case and
                // no offset is applied; Find_CursorPosition returns values matching these cases but
                // is not called here.
                switch (cursorPosition ?? "")
                {
                    case "Top":
                        {
                            dataY -= offset;
                            break;
                        }
                    case "Bottom":
                        {
                            dataY += offset;
                            break;
                        }
                    case "Left":
                        {
                            dataX += 0f;
                            break;
                        }
                    case "Right":
                        {
                            dataX -= offset + 20;
                            break;
                        }
                }

                // Resolves a series when none was hovered or the stored name no longer exists: the
                // first series placed in area "Chart1" that has points, else the first series.
                // With no series at all, nothing is drawn.
                if (string.IsNullOrWhiteSpace(SeriesName) || chart.Series.IndexOf(SeriesName) == -1)
                {
                    if (chart.Series.Count == 0)
                        return;
                    SeriesName = chart.Series.Cast<Series>().FirstOrDefault(s => s.ChartArea == "Chart1" && s.Points.Count > 0)?.Name ?? chart.Series[0].Name;
                }

                if (chart.ChartAreas.Count > 0)
                {
                    ca = chart.ChartAreas[0];

                    var s = chart.Series[SeriesName];
                    // An empty series has no point to snap to, and the loop below would leave
                    // index at -1.
                    if (s.Points.Count == 0)
                        return; // skip empty series

                    var hr = chart.HitTest(e.X, e.Y);
                    int index = -1;

                    // Direct hit on a marker
                    if (hr.ChartElementType == ChartElementType.DataPoint && hr.PointIndex > 0)
                    {
                        // PointIndex > 0 sends a hit on the first point to the nearest-point
                        // search. The direct hit passes the pointer position, not the point's
                        // values, so the cursor and label sit where the mouse is.
                        index = hr.PointIndex;
                        if (hr.Series.Points[index].XValue != 0)  // Skip if X = 0
                        {
                            ShowAnnotationAtPoint(ca, s, index, dataX, dataY);
                            return;
                        }
                    }
                    // Indirect hit: find nearest marker
                    float nearestDist = float.MaxValue;
                    // Each point is converted to pixels and measured against the pointer by
                    // Euclidean distance. The strict < keeps the earlier point on ties: points at
                    // pixel X 100 and 110 on the same row with the mouse at 104 give distances 4
                    // and 6, so index is the first point.
                    for (int i = 0; i <= s.Points.Count - 1; i++)
                    {
                        var p = s.Points[i];
                        dataX = (float)p.XValue;
                        // An X of 0 is replaced by the position i, the same substitution
                        // ShowAnnotationAtPoint makes, so distance and label agree.
                        if (dataX == 0)              // Skip if X = 0; x value is day count;
                            dataX = i;
                        dataY = (float)p.YValues[0];
                        float pxX = (float)ca.AxisX.ValueToPixelPosition(dataX);
                        float pxY = (float)ca.AxisY.ValueToPixelPosition(dataY);
                        float dx = pxX - e.X;
                        float dy = pxY - e.Y;
                        float dist = (float)Math.Sqrt(dx * dx + dy * dy);

                        if (dist < nearestDist)
                        {
                            nearestDist = dist;
                            index = i;
                        }
                    }

                    // Show annotation at nearest marker
                    if (index >= 0)
                        ShowAnnotationAtPoint(ca, s, index, (float)s.Points[index].XValue, (float)s.Points[index].YValues[0]);
                }
            }
        }

        /// <summary>
        /// Places the crosshair and the single value label at the given axis coordinates. Each flag
        /// is checked on its own, so either part can appear without the other. With yVal 101.5 and
        /// xVal 12 the label reads " Price 101.50", a new line, then "Day 12.00", anchored at X 16.
        /// </summary>
        public void ShowAnnotationAtPoint(ChartArea ca, Series s, int index, float xVal, float yVal)
        {
            var p = s.Points[index];
            // An X of 0 is treated as having no day value, and the point's index is used instead.
            if (xVal == 0)              // Skip if X = 0;
                xVal = index;
            // Move the cursor lines
            if (ChCrossHairs)
            {
                // Cursor positions are in axis units of ca, the first chart area in the caller.
                ca.CursorX.Position = xVal;
                ca.CursorY.Position = yVal;
            }

            // Add annotation
            if (ChPointValues)
            {
                // Clear removes every annotation on Chart1, so at most one label exists after this
                // call.
                Chart1.Annotations.Clear();
                var ann = new TextAnnotation();

                // Binding both axes makes X and Y data values rather than chart-relative
                // percentages; the +4 below is four X-axis units to the right of the point.
                ann.AxisX = ca.AxisX;
                ann.AxisY = ca.AxisY;

                ann.Text = String.Format(" Price {0:F2}{1}Day {2:F2}", yVal, Environment.NewLine, xVal);
                ann.X = xVal + 4;
                ann.Y = yVal;
                ann.AnchorAlignment = System.Drawing.ContentAlignment.TopLeft;

                ann.BackColor = System.Drawing.Color.FromArgb(230, System.Drawing.Color.White); // semi-transparent
                ann.ForeColor = System.Drawing.Color.Black;
                ann.Font = new System.Drawing.Font("Segoe UI", 12, System.Drawing.FontStyle.Bold);

                Chart1.Annotations.Add(ann);
            }
        }

        /// <summary>
        /// Redraws the legend and, for each selected company, fills a slope panel named c1MAS or
        /// c2MAS. Points are colored by sign, buy/sell crossover signals between the 7- and
        /// 30-period SMAs are worked out, and all of it goes to AddSignalsToChart. Areas and series
        /// are reused when already present, and points are appended with AddXY, so the Points[i]
        /// coloring assumes each series starts empty.
        /// </summary>
        private void Plot_MovingAverageSlope()
        {
            Chart1.Legends.Clear(); // Clear any existing legends
            Legend mainLegend = new Legend("MainLegend");
            mainLegend.Docking = Docking.Top;
            mainLegend.Alignment = StringAlignment.Center;
            Chart1.Legends.Add(mainLegend);
            // Days is the whole-day span of the selected range; a same-day range gives 0, which
            // becomes 200.
            Days = End_Date.Subtract(Start_Date).Days;
            if (Days == 0)
            {
                Days = 200;
            }

            // Initial chart variables
            List<float> sma7 = SMA(lst_c1Closing, 7);
            List<float> sma20 = SMA(lst_c1Closing, 20);
            List<float> sma30 = SMA(lst_c1Closing, 30);
            var maslope = MovingAverageSlope(sma7, 2, 2);
            ADX(lst_c1high, lst_c1low, lst_c1Closing, Days);
            // The 30-day SMA must give at least 20 points. Otherwise the lists are rebuilt for the
            // last 200 days and, when they now hold enough, the whole chart is redrawn; this call
            // returns before any slope area is built.
            if (sma30.Count < 20)
            {
                Interaction.MsgBox("Insufficient Data. Please select at least 20 days", MsgBoxStyle.ApplicationModal);
                Startdate = DateTime.Today.AddDays(-200);
                EndDate = DateAndTime.Today;
                Generate_Company_DataLists(Startdate, EndDate);
                if (lst_c1Closing.Count >= 20)
                    PlotChart();
                return;
            }

            // ✅ Ensure all lists are the same length (use the shortest count)
            int ptCount = sma7.Count;
            // The checks leave ptCount at the smaller of the sma7 and sma30 counts, e.g. 94 and 71
            // give 71.
            if (sma30.Count < ptCount)
                ptCount = sma30.Count;
            if (sma7.Count < ptCount)
                ptCount = sma7.Count;
            if (sma30.Count < ptCount)
                ptCount = sma30.Count;
            // These lists are filled with one entry per slope point, positive values in one and
            // magnitudes of negatives in the other with 0 in the unused slot. The second company
            // starts them again, so its signals read its own values.
            var maPosValues = new List<float>();
            var maNegValues = new List<float>();

            // ==============================  c1MAS ====================================================

            if (Company_1)
            {
                // Name-based lookups make repeated calls reuse the same panel instead of adding
                // duplicates.
                if (Chart1.ChartAreas.IndexOf("c1MAS") == -1)
                {
                    Chart1.ChartAreas.Add("c1MAS");
                }

                if (Chart1.Series.IndexOf("c1MAS") == -1)
                {
                    Chart1.Series.Add("c1MAS");
                }

                var masArea = Chart1.ChartAreas["c1MAS"];
                masArea.AxisY.Crossing = 0d; // Place X-axis at Y = 0
                masArea.AxisY.MajorGrid.LineColor = Color.LightGray;

                var masSeries = Chart1.Series["c1MAS"];
                // The series color is set red here and green below, but each point's own color,
                // set in the loop, decides how its segment is drawn.
                masSeries.Color = Color.Red;
                masSeries.ChartArea = "c1MAS";
                masSeries.ChartType = SeriesChartType.Line;
                List<float> slope = MovingAverageSlope(sma7, 2, 7);
                // ✅ Explicitly define Green & Red Series
                Chart1.Series["c1MAS"].Color = Color.Green;
                Chart1.Series["c1MAS"].ChartArea = "c1MAS";
                int FinalSignal = 0;
                List<int> TradeSignals = new List<int>();
                {
                    // Days is raised to the number of slope points when it is not larger, so the
                    // axis title counts at least the plotted points: Days 30 with 80 slope points
                    // shows 80.
                    if (Days <= slope.Count)
                        Days = slope.Count;
                    for (int i = 0; i <= slope.Count - 1; i++)
                    {
                        // X is the position i, not a date or day count.
                        masSeries.Points.AddXY(i, slope[i]);
                        // Zero counts as positive and is drawn green. A slope of 0.5 adds 0.5 and
                        // 0, while -0.3 adds 0 and 0.3 to the positive and negative lists.
                        if (slope[i] >= 0)
                        {
                            masSeries.Points[i].Color = Color.Green;
                            maPosValues.Add(slope[i]);
                            maNegValues.Add(0);
                        }
                        // ✅ Set green above zero
                        else
                        {
                            masSeries.Points[i].Color = Color.Red;
                            float AbsValue = Math.Abs(slope[i]);
                            maNegValues.Add(AbsValue);
                            maPosValues.Add(0);
                        }
                    } // ✅ Set red below zero

                    // Add moving average crossover trade signals
                    FinalSignal = 0;
                    TradeSignals = new List<int>();
                    // Starts at 1 because each signal compares the sma7-minus-sma30 gap with the
                    // previous day. TradeSignals therefore holds one fewer entry than the slope
                    // series. Indexing sma7 and sma30 by i assumes each is at least as long as
                    // slope.
                    for (int i = 1; i <= slope.Count - 1; i++)
                    {
                        float pValue = (sma7[i - 1] - sma30[i - 1]);
                        float cValue = sma7[i] - sma30[i];
                        FinalSignal = 0;
                        // A signal fires only when the gap strictly changes sign. A gap of -1 (99
                        // against 100) followed by +1 (101 against 100) gives 1; a gap that lands
                        // exactly on 0 gives 0 on both days, so that crossing produces no signal.
                        if (pValue < 0 && cValue > 0)
                        {
                            FinalSignal = 1;
                        }   // ✅ Buy Signal 
                        else if (pValue > 0 && cValue < 0)
                        {
                            FinalSignal = -1;
                        }   // ✅ Sell Signal 
                        else
                        {
                            FinalSignal = 0;
                        }  // ✅ Neutral 
                        TradeSignals.Add(FinalSignal);
                    }
                }
                // TradeSignals is one entry shorter than maPosValues and maNegValues, which hold
                // one entry per slope point.
                Common_Procedures.AddSignalsToChart(Chart1, TradeSignals, maPosValues, maNegValues, "c1MAS");
                Chart1.ChartAreas["c1MAS"].AxisY.Title = Company1;
                // The "\r\n" splits the axis title into two lines.
                Chart1.ChartAreas["c1MAS"].AxisX.Title = "Moving Average Slope.\r\nShowing " + Conversions.ToString(Days) + " Days";
            }

            // ============================= C2MAS  ================================================
            if (Company_2)
            {
                if (Chart1.ChartAreas.IndexOf("c2MAS") == -1)
                {
                    Chart1.ChartAreas.Add("c2MAS");
                }

                if (Chart1.Series.IndexOf("c2MAS") == -1)
                {
                    Chart1.Series.Add("c2MAS");
                }

                var masArea = Chart1.ChartAreas["c2MAS"];
                masArea.AxisY.Crossing = 0d; // Place X-axis at Y = 0
                masArea.AxisY.MajorGrid.LineColor = Color.LightGray;

                var masSeries = Chart1.Series["c2MAS"];
                masSeries.Color = Color.Red;
                masSeries.ChartArea = "c2MAS";
                masSeries.ChartType = SeriesChartType.Line;
                // The company-2 SMAs replace the company-1 lists. The 20-point check above was
                // made on company-1 data only.
                sma7 = SMA(lst_c2Closing, 7);
                sma20 = SMA(lst_c2Closing, 20);
                sma30 = SMA(lst_c2Closing, 30);
                maslope = MovingAverageSlope(sma7, 2, 2);
                // Days here carries over from the company-1 block, where it may have been raised
                // to that company's slope count.
                ADX(lst_c2high, lst_c2low, lst_c2Closing, Days);
                List<float> slope = MovingAverageSlope(sma7, 2, 7);
                // ✅ Explicitly define Green & Red Series
                Chart1.Series["c2MAS"].Color = Color.Green;
                Chart1.Series["c2MAS"].ChartArea = "c2MAS";
                int FinalSignal = 0;
                List<int> TradeSignals = new List<int>();
                {
                    maPosValues = new List<float>();
                    maNegValues = new List<float>();
                    for (int i = 0; i <= slope.Count - 1; i++)
                    {
                        masSeries.Points.AddXY(i, slope[i]);
                        if (slope[i] >= 0)
                        {
                            masSeries.Points[i].Color = Color.Green;
                            maPosValues.Add(slope[i]);
                            maNegValues.Add(0);
                        }
                        // ✅ Set green above zero
                        else
                        {
                            masSeries.Points[i].Color = Color.Red;
                            float AbsValue = Math.Abs(slope[i]);
                            maNegValues.Add(AbsValue);
                            maPosValues.Add(0);
                        }
                    } // ✅ Set red below zero

                    // Add moving average crossover trade signals
                    FinalSignal = 0;
                    TradeSignals = new List<int>();
                    for (int i = 1; i <= slope.Count - 1; i++)
                    {
                        float pValue = (sma7[i - 1] - sma30[i - 1]);
                        float cValue = sma7[i] - sma30[i];
                        FinalSignal = 0;
                        if (pValue < 0 && cValue > 0)
                        {
                            FinalSignal = 1;
                        }   // ✅ Buy Signal 
                        else if (pValue > 0 && cValue < 0)
                        {
                            FinalSignal = -1;
                        }   // ✅ Sell Signal 
                        else
                        {
                            FinalSignal = 0;
                        }  // ✅ Neutral 
                        TradeSignals.Add(FinalSignal);
                    }
                }
                Common_Procedures.AddSignalsToChart(Chart1, TradeSignals, maPosValues, maNegValues, "c2MAS");
                Chart1.ChartAreas["c2MAS"].AxisY.Title = Company2;
                Chart1.ChartAreas["c2MAS"].AxisX.Title = "Moving Average Slope.\r\nShowing " + Conversions.ToString(Days) + " Days";
            }
        }

        // ============================= Checkbox controls ================================================ //

        private void ClearCheckBoxes()
        {
            // Setting Checked to false raises CheckedChanged only for boxes that were checked, and
            // most of those handlers call PlotChart, so clearing can trigger several redraws.
            // cb_PointValues and cb_CrossHairs are not touched.
            cb_SMA7.Checked = false;
            cb_SMA20.Checked = false;
            cb_SMA30.Checked = false;
            cb_Closing.Checked = false;
            cb_boll.Checked = false;
            cb_RSI.Checked = false;
            cb_EMA.Checked = false;
            cb_ADX.Checked = false;
            cb_SO.Checked = false;
            cb_ROC.Checked = false;
            cb_OBV.Checked = false;
            cb_ATR.Checked = false;
            cb_PSAR.Checked = false;
            cb_CCI.Checked = false;
            cb_Buy.Checked = false;
            cb_Volume.Checked = false;
            cb_MACD.Checked = false;
            cb_WR.Checked = false;
            cb_MAS.Checked = false;
            cb_Trends.Checked = false;
        }

        // Event method for CheckedChanged event
        private void cb_Buy_CheckedChanged(object sender, EventArgs e)
        {
            // Only the flag changes; no redraw happens here.
            if (cb_Buy.Checked)
            {
                ChBuy = true;
            }
            else
            {
                ChBuy = false;
            }
        }

        // Event method for CheckedChanged event
        public void cb_PointValues_CheckedChanged(object sender, EventArgs e)
        {
            // ChPointValues gates the label part of Chart_MouseMove and ShowAnnotationAtPoint; no
            // redraw is needed.
            if (cb_PointValues.Checked)
                ChPointValues = true;
            else
                ChPointValues = false;
        }

        // Event method for CheckedChanged event
        public void cb_Crosshairs_CheckedChanged(object sender, EventArgs e)
        {
            // Cursor settings are applied to the chart areas present at this moment; areas added
            // afterward keep their own settings. A line width of 0 hides the cursor lines when
            // turned off.
            if (cb_CrossHairs.Checked)
            {
                ChCrossHairs = true;
                foreach (ChartArea Ca in Chart1.ChartAreas)
                {
                    Ca.CursorX.IsUserEnabled = true;
                    Ca.CursorX.LineWidth = 1;
                    Ca.CursorY.IsUserEnabled = true;
                    Ca.CursorY.LineWidth = 1;
                }
            }
            else
            {
                ChCrossHairs = false;
                foreach (ChartArea Ca in Chart1.ChartAreas)
                {
                    Ca.CursorX.IsUserEnabled = false;
                    Ca.CursorX.LineWidth = 0;
                    Ca.CursorY.IsUserEnabled = false;
                    Ca.CursorY.LineWidth = 0;
                }
            }
        }

        /// <summary>
        /// Lets a checkbox be unchecked by clicking it twice in a row. lastChecked is shared by
        /// every checkbox wired to this handler, so clicking a different box only moves the
        /// reference.
        /// </summary>
        private void CheckBox_Click(object sender, EventArgs e)
        {
            // Get reference to sender
            var current = (CheckBox)sender;
            if (current == lastChecked)
            {
                current.Checked = false;
                lastChecked = null;
            }
            else
            {
                lastChecked = current;
            }
        }

        /// <summary>
        /// Setting Checked to false when it is already false raises no second event. The chart is
        /// redrawn on both checking and unchecking.
        /// </summary>
        private void cb_Closing_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_Closing.Checked)
            {
                ChClosing = true;
            }
            else
            {
                cb_Closing.Checked = false;
                ChClosing = false;
            }
            PlotChart();
        }

        private void cb_SMA7_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_SMA7.Checked)
            {
                // Assigning the value the box already has changes nothing and raises no event.
                cb_SMA7.Checked = true;
                ChSM7 = true;
            }
            else
            {
                cb_SMA7.Checked = false;
                ChSM7 = false;
            }
            PlotChart();
        }

        private void cb_SMA20_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_SMA20.Checked)
            {
                ChSM20 = true;
            }
            else
            {
                ChSM20 = false;
                cb_SMA20.Checked = false;
            }
            PlotChart();
        }

        private void cb_SMA30_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_SMA30.Checked)
            {
                ChSM30 = true;
            }
            else
            {
                ChSM30 = false;
                cb_SMA30.Checked = false;
            }
            PlotChart();
        }

        private void cb_CCI_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_CCI.Checked)
            {
                ChCCI = true;
            }
            else
            {
                cb_CCI.Checked = false;
                ChCCI = false;
            }
            PlotChart();
        }

        private void cb_Boll_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_boll.Checked)
            {
                ChBoll = true;
            }
            else
            {
                cb_boll.Checked = false;
                ChBoll = false;
            }
            PlotChart();
        }

        private void cb_EMA_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_EMA.Checked)
            {
                ChEMA = true;
            }
            else
            {
                cb_EMA.Checked = false;
                ChEMA = false;
            }
            PlotChart();
        }

        private void cb_RSI_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_RSI.Checked)
            {
                ChRSI = true;
            }
            else
            {
                cb_RSI.Checked = false;
                ChRSI = false;
            }
            PlotChart();
        }

        private void cb_OBV_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_OBV.Checked)
            {
                ChOBV = true;
            }
            else
            {
                cb_OBV.Checked = false;
                ChOBV = false;
            }
            PlotChart();
        }

        private void cb_PSAR_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_PSAR.Checked)
            {
                ChPSAR = true;
            }
            else
            {
                cb_PSAR.Checked = false;
                ChPSAR = false;
            }
            PlotChart();
        }

        private void cb_SO_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_SO.Checked)
            {
                ChSO = true;
            }
            else
            {
                cb_SO.Checked = false;
                ChSO = false;
            }
            PlotChart();
        }

        private void cb_ADX_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ADX.Checked)
            {
                ChADX = true;
            }
            else
            {
                cb_ADX.Checked = false;
                ChADX = false;
            }
            PlotChart();
        }

        private void cb_ROC_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ROC.Checked)
            {
                ChROC = true;
            }
            else
            {
                cb_ROC.Checked = false;
                ChROC = false;
            }
            PlotChart();
        }

        private void cb_ATR_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_ATR.Checked)
            {
                ChATR = true;
            }
            else
            {
                cb_ATR.Checked = false;
                ChATR = false;
            }
            PlotChart();
        }

        /// <summary>
        /// Checking redraws the whole chart; unchecking removes the Williams panels directly
        /// without a redraw. The area lookups require c1WilliamsArea and c2WilliamsArea to exist
        /// whenever their series do.
        /// </summary>
        private void cb_Williams_CheckedChanged(object sender, EventArgs e)
        {
            if (cb_WR.Checked)
            {
                ChWIL = true;
                PlotChart();
            }
            else
            {
                cb_WR.Checked = false;
                ChWIL = false;

                // ✅ Only remove if it exists, preventing errors
                if (Chart1.Series.IndexOf("c1Williams") >= 0)
                {
                    Chart1.Series.Remove(Chart1.Series["c1Williams"]);
                    Chart1.ChartAreas.Remove(Chart1.ChartAreas["c1WilliamsArea"]);
                }

                if (Chart1.Series.IndexOf("c2Williams") >= 0)
                {
                    Chart1.Series.Remove(Chart1.Series["c2Williams"]);
                    Chart1.ChartAreas.Remove(Chart1.ChartAreas["c2WilliamsArea"]);
                }
                // nrSeries is decremented once per uncheck, whether zero, one or both Williams
                // series were removed.
                nrSeries -= 1;
            }
        }
    }
}
