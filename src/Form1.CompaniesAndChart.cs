/*
 * Keeps the list of tracked companies current and draws the stock chart for one company or two
 * side by side. CheckCompanyData walks Companies and checks each price CSV under
 * LoadTradingData.DataPath, and it asks for a download when a file is stale or missing and the web
 * status is OK. CheckIfCurrentData and RemoveCompany let the user drop a company with stale data
 * from Companies.csv and from the combo box. SelectCompany, ChangeRegion and SelectDateRange
 * change the chosen companies or date window and then call PlotChart, which rebuilds every chart
 * area and series from the Ch* flags. The plot methods share the form's i counter, c1Plots/c2Plots
 * and c1yValues/c2yValues, and ShowTrendArrow runs after them so it reads the finished axis views.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;



namespace Stock_Analysis
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Returns true when the company's CSV has a last-row date within the past seven days.
        /// Otherwise it asks whether to keep the company and returns false. When LoadingData is set
        /// it returns null, the default of object. The file name is the Company string as given
        /// plus ".csv", with no split on commas.
        /// </summary>
        public object CheckIfCurrentData(string Company)
        {
            object result = default;
            // lastDate starts at DateTime.MinValue, so a missing file compares as older than
            // weekAgo and falls into the prompt branch.
            DateTime weekAgo, lastDate = default;
            if (LoadingData == false)
            {
                weekAgo = DateTime.Today.AddDays(-7d);
                string filePath = Path.Combine(LoadTradingData.DataPath, Company + ".csv");
                if (File.Exists(filePath))
                    lastDate = Conversions.ToDate(File.ReadLines(filePath).Last().Split(',')[0]);
                // For example, a last date three days ago compares >= 0 with weekAgo and gives
                // true, while one ten days ago leads to the prompt.
                if (DateTime.Compare(lastDate, weekAgo) >= 0)
                {
                    result = true;
                }
                else
                {
                    // Answering No removes the row from Companies.csv and the combo box; either
                    // answer returns false.
                    if (Interaction.MsgBox("No Recent data for " + Company + "\r\n" + "Do you want to continue monitoring this company?", MsgBoxStyle.YesNo | MsgBoxStyle.Question, " ") == MsgBoxResult.No)
                        RemoveCompany(Company);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Each company record's first comma field names its price file. Check_Tasks is handed to
        /// every LoadTradingData call, and whatever it holds at the end is returned as an array for
        /// the caller to await. Companies are handled one after another because each step is
        /// awaited.
        /// </summary>
        public async Task<Task[]> CheckCompanyData()
        {
            var Check_Tasks = new List<Task>();

            foreach (string Company in Companies)
            {
                // Setting LoadingData stops the scan before the next company, and the tasks
                // already gathered are still returned.
                if (LoadingData) 
                    break;
                // A company's prices are in DataPath + its name (the record's first field) + ".csv".
                string FullPath = Path.Combine(LoadTradingData.DataPath, Company.Split(',')[0] + ".csv");
                if (File.Exists(FullPath))
                {
                    // When the file exists, a download is considered only if this check reports
                    // that it is not up to date.
                    bool UpToDate = await LoadTradingData.Task_CheckCompaniesCurrentData(Check_Tasks,FullPath);
                    if (UpToDate == false)
                    {
                        // The whole record, not just its name field, is passed to the status check
                        // and to the download call.
                        var Code = await GetCompanyStatusCode(Company);
                        // Any status other than OK skips the download and only writes the company
                        // and the code to the console.
                        if (Code == System.Net.HttpStatusCode.OK)
                            await LoadTradingData.Task_GetCompanyData(Check_Tasks, Company);
                        else
                            Console.WriteLine(Company + " " + Code);
                    }
                }
                else
                {
                    // When the file is missing, the status check alone decides whether to fetch.
                    var Code = await GetCompanyStatusCode(Company);
                    if (Code == System.Net.HttpStatusCode.OK)
                        await LoadTradingData.Task_GetCompanyData(Check_Tasks, Company);
                    else
                        Console.WriteLine(Company + " " + Code);
                }
            }
            return Check_Tasks.ToArray();
        }

        public void RemoveCompany(string Company)
        {
            //remove Company from Companies.csv
            List<string> sList = new List<string>();
            // DataPath is joined by plain concatenation, so it needs a trailing separator for this
            // path to resolve.
            string path = LoadTradingData.DataPath + @"Companies\Companies.csv";
            string line;   // hold contents of each row
            // All kept rows are read into memory, and the using block closes the reader before
            // WriteAllLines reopens the same file for writing.
            using (StreamReader reader = new StreamReader(path))
            {
                while (!reader.EndOfStream)
                {
                    line = reader.ReadLine();               // read the next row in the file
                    // Only the row whose name (its first field) is the company is dropped.
                    if (line.Split(',')[0] != Company)       // keep the other companies' rows
                        sList.Add(line);                    // store the line
                }
            }
            // Write to the file again
            File.WriteAllLines(path, sList);
            // Items.Remove matches whole items, so only an entry equal to the Company string is
            // removed.
            cmb_Companies.Items.Remove(Company);
            // The first company left becomes Company1; with none left, Company1 stays as it was.
            if (cmb_Companies.Items.Count > 0)
                Company1 = Conversions.ToString(cmb_Companies.Items[0]);
            // With no chart box ticked there is no Area1 to title.
            if (Chart1.ChartAreas.IndexOf("Area1") != -1)
                Chart1.ChartAreas["Area1"].AxisY.Title = Company1;
        }

        /// <summary>
        /// Called once per click. The first click stores the start; the second completes the range,
        /// widens it if needed and redraws. IndexSelected records which click comes next.
        /// </summary>
        private void SelectDateRange()
        {
            if (IndexSelected == false)
            {
                Startdate = Conversions.ToDate(lb_c1Dates.SelectedItem);
                StartIndex = lb_c1Dates.SelectedIndex;
                IndexSelected = true;  // now the second item of the day range is selected
            }
            else
            {
                IndexSelected = false;
                EndDate = Conversions.ToDate(lb_c1Dates.SelectedItem);
                int EndIndex = lb_c1Dates.SelectedIndex;
                // The dates are put in order here separately from the indexes below; the swap
                // round-trips Startdate through a string.
                if (DateTime.Compare(EndDate, Startdate) < 0)
                {
                    // reverse Start and End dates 
                    string tmp = Conversions.ToString(Startdate);
                    Startdate = EndDate;
                    EndDate = Conversions.ToDate(tmp);
                }

                // After this swap StartIndex is the larger index, which the widening step relies
                // on to keep StartIndex - EndIndex non-negative.
                if (EndIndex > StartIndex)
                {
                    // reverse  indexes
                    int tmp = StartIndex;
                    StartIndex = EndIndex;
                    EndIndex = tmp;
                }

                // Startdate and EndDate keep the clicked pair, while Start_Date and End_Date hold
                // the range actually plotted, which may be widened below.
                Start_Date = Startdate;
                End_Date = EndDate;
                // At least 16 points are enforced by moving the start back. For example,
                // StartIndex 20 and EndIndex 10 give 10, so StartIndex becomes 26. Near the oldest
                // date the start stops at the last item and the end moves forward instead.
                if (StartIndex - EndIndex < 16)
                {
                    // With fewer than 17 items, the clamps give StartIndex Count - 1 and EndIndex
                    // 0, so the range spans fewer than 16; for 10 items it runs from index 9 to 0.
                    StartIndex = Math.Min(EndIndex + 16, lb_c1Dates.Items.Count - 1);
                    EndIndex = Math.Max(StartIndex - 16, 0);
                    End_Date = Conversions.ToDate(lb_c1Dates.Items[EndIndex]);
                    Start_Date = Conversions.ToDate(lb_c1Dates.Items[StartIndex]);
                    // Selecting StartIndex moves the list highlight to the new start.
                    lb_c1Dates.SelectedIndex = StartIndex;
                    Interaction.MsgBox("Must have at least 16 Data Points.\r\nSetting Start date to " + Conversions.ToString(Start_Date), MsgBoxStyle.ApplicationModal);
                }

                // The data lists are rebuilt for the final dates before PlotChart reads them.
                Generate_Company_DataLists(Start_Date, End_Date);
                PlotChart();
            }
        }



        /// <summary>
        /// Returns the whole days of edate minus sDate as a boxed int, dropping partial days: a
        /// span of 2 days 12 hours gives 2, and an earlier edate gives a negative count.
        /// </summary>
        public object DaysBetween(DateTime edate, DateTime sDate)
        {
            TimeSpan Tspan;
            int Days;
            Tspan = edate.Subtract(sDate);
            Days = Tspan.Days;
            return Days;
        }



        /// <summary>
        /// The Company_2 flag decides whether the pick replaces the first company or sets the
        /// second one for comparison; the matching load is awaited before PlotChart redraws.
        /// </summary>
        private async void SelectCompany(object sender, System.EventArgs e)
        {
            var selectedText = Conversions.ToString(cmb_Companies.SelectedItem);
            if (Company_2 == false)
            {
                Company1 = selectedText;
                cmb_Companies.Text = selectedText;
                await LoadThis();
            }
            else if (Company_2 == true)
            {
                Company2 = selectedText;
                // The compare button then offers to remove the second company.
                CompareButton.Text = "Remove " + Company2;
                await LoadThisAsync();
            }

            PlotChart();
        }

        /// <summary>
        /// Leaves compare mode first, so the second company's date list and Area2 do not carry over
        /// into the new region.
        /// </summary>
        public void ChangeRegion(string NewRegion)
        {
            if (Company_2 == true)
            {
                Company_2 = false;
                lb_c2Dates.Items.Clear();
                lb_c2Dates.Visible = false;
                CompareButton.Text = "Compare Companies";
                Chart1.ChartAreas.Remove(Area2);
            }

            Region = NewRegion;
            // If the new region has no companies, Company1 keeps its previous value and no state
            // is saved.
            LoadCompanies();
            if (cmb_Companies.Items.Count > 0)
            {
                Company1 = cmb_Companies.Items[0].ToString();
                Save_State();  // store company 1
                cmb_Companies.Text = cmb_Companies.Items[0].ToString();
            }
            // LoadThis is called without await, so PlotChart runs as soon as LoadThis hands back
            // control.
            LoadThis();
            PlotChart();
        }

        /// <summary>
        /// Rebuilds the whole chart on each call. Areas, series, annotations, the legend and the
        /// per-company y-value lists are cleared, and then each ticked indicator adds its own
        /// series and areas.
        /// </summary>
        private void PlotChart()
        {
            lb_c1Dates.Enabled = true;
            Chart1.Series.Clear();
            Chart1.ChartAreas.Clear();
            Chart1.Annotations.Clear();
            cmb_Companies.Text = Company1;
            c1yValues = new List<float>();
            c2yValues = new List<float>();
            nrSeries = 0;
            Common_Procedures.SetChartFonts(Chart1);
            Chart1.Legends.Clear();
            var legend = new Legend("MainLegend");
            legend.Docking = Docking.Top;
            legend.Alignment = StringAlignment.Center;
            Chart1.Legends.Add(legend);
            // select the charts to show, then plot each selected chart
            if (ChClosing == true)
                Plot_Closing();
            if (ChSM7 == true)
                Plot_SMA7();
            if (ChSM20 == true)
                Plot_SMA20();
            if (ChSM30 == true)
                Plot_SMA30();
            if (ChSO == true)
                Plot_SO();
            if (ChROC == true)
                Plot_ROC();
            if (ChEMA == true)
                Plot_EMA();
            if (ChCCI == true)
                Plot_CCI();
            if (ChRSI == true)
                Plot_RSI();
            if (ChOBV == true)
                Plot_OBV();
            if (ChATR == true)
                Plot_ATR();
            if (ChADX == true)
                Plot_ADX();
            if (ChPSAR == true)
                Plot_PSAR();
            if (ChBoll == true)
                Plot_BollingerBands(7);
            if (chMAS == true)
                Plot_MovingAverageSlope();
            if (ChMACD == true)
                Plot_MACD();
            if (ChVolume == true)
                Plot_Volume();
            if (ChWIL == true)
                Plot_Williams();

            // Axes are reset only after all series are in place, so each area's scale covers the
            // plotted data.
            foreach (ChartArea area in Chart1.ChartAreas)
            {
                Common_Procedures.ResetXAxis(area);
                Chart1.ChartAreas[area.Name].AxisX.ScaleView.ZoomReset(0);
            }

            // Every series, including the buy and sell markers, is switched to plain numeric X
            // values taken from the day index.
            foreach (Series item in Chart1.Series)
            {
                item.XValueType = ChartValueType.Int32;
                item.YValueType = ChartValueType.Int32;
                item.IsXValueIndexed = false;
            }

            // Trend arrows come last so they anchor to the final axis views; no arrow is drawn
            // when the area does not exist.
            ShowTrendArrow(lst_c1Closing, "Area1");
            if (Company_2)
                ShowTrendArrow(lst_c2Closing, "Area2");
            Common_Procedures.Set_Label_Format();
            Chart1.Invalidate();
            Chart1.Update();
        }

        /// <summary>
        /// Adds one text annotation of three stacked arrows at the left edge of the area's current
        /// view, chosen by Technical_Indicators.TrendDirection; a result other than UP, SIDEWAYS or
        /// DOWN adds nothing.
        /// </summary>
        public void ShowTrendArrow(List<float> Lst, string Area)
        {
            // Drawing the chart first lets the axis view minimum and maximum read below reflect
            // the current series.
            Chart1.Update();
            Chart1.Invalidate();
            Chart1.Refresh();
            if (Chart1.ChartAreas.IndexOf(Area) != -1)
            {
                ChartArea area = Chart1.ChartAreas[Area];
                var ta = new TextAnnotation();
                ta.Font = new Font("Segoe UI Symbol", 12f, FontStyle.Bold);
                ta.AxisX = area.AxisX;
                ta.AxisY = area.AxisY;
                ta.AnchorX = area.AxisX.ScaleView.ViewMinimum;
                double Top = area.AxisY.ScaleView.ViewMaximum;
                double Bot = area.AxisY.ScaleView.ViewMinimum;
                // For a view from 100 to 200, up arrows anchor at 200, sideways arrows at 135 and
                // down arrows at 100.
                double Range = Top - Bot;
                double anchorYTop = Top - Range * 0;
                double anchorYSide = Bot + Range * 0.350;
                double anchorYBot = Bot + Range * 0;
                string trend = Technical_Indicators.TrendDirection(Lst);
                if (trend == "UP")
                {
                    ta.Text = "▲\r\n▲\r\n▲";
                    ta.ForeColor = Color.Green;
                    ta.AnchorY = anchorYTop;
                    Chart1.Annotations.Add(ta);
                }
                else if (trend == "SIDEWAYS")
                {
                    ta.Text = "▶\r\n▶\r\n▶";
                    ta.ForeColor = Color.Blue;
                    ta.AnchorY = anchorYSide;
                    Chart1.Annotations.Add(ta);
                }
                else if (trend == "DOWN")
                {
                    ta.Text = "▼\r\n▼\r\n▼";
                    ta.ForeColor = Color.Red;
                    ta.AnchorY = anchorYBot;
                    Chart1.Annotations.Add(ta);
                }
            }
        }

        /// <summary>
        /// Marks crossings of the 7-day and 30-day averages of pList in the named area; an empty
        /// area name does nothing.
        /// </summary>
        public void Plot_BuySellIndicators(string ChartArea, List<float> pList)
        {
            if (!string.IsNullOrEmpty(ChartArea))
            {
                string areaName = ChartArea;
                // The Buy and Sell series are created once per area name, because adding a second
                // series with the same name throws; later calls append more points to them.
                if (Chart1.Series.IndexOf(areaName + "Buy") < 0)
                {
                    Chart1.Series.Add(areaName + "Buy"); // add buy parameter series
                    var buySeries = Chart1.Series[areaName + "Buy"];
                    buySeries.ChartArea = ChartArea;
                    buySeries.ChartType = SeriesChartType.Point;
                    buySeries.Color = Color.Green;
                    buySeries.MarkerStyle = MarkerStyle.Triangle;
                    buySeries.MarkerSize = 12;
                }

                if (Chart1.Series.IndexOf(areaName + "Sell") < 0)
                {
                    Chart1.Series.Add(areaName + "Sell"); // add sell parameter series
                    var sellSeries = Chart1.Series[areaName + "Sell"];
                    sellSeries.ChartArea = ChartArea;
                    sellSeries.ChartType = SeriesChartType.Point;
                    sellSeries.Color = Color.Red;
                    sellSeries.MarkerStyle = MarkerStyle.Cross;
                    sellSeries.MarkerSize = 12;
                }

                // Both lists have the same length as pList, so index i is valid in all three lists
                // across the loop. They are only values: no chart series is made or restyled.
                var sma7 = Technical_Indicators.SMA(pList, 7);
                var sma30 = Technical_Indicators.SMA(pList, 30);
                // Starts at 1 because each step compares with the day before.
                for (int i = 1; i <= pList.Count - 1; i++)
                {
                    // For example, a gap of -0.4 followed by 0.2 puts a green triangle at x = i, y
                    // = pList[i].
                    float Prev = sma7[i - 1] - sma30[i - 1];
                    float Curr = sma7[i] - sma30[i];
                    // A buy is a gap moving from below zero to above it (SMA7 crossing above
                    // SMA30). The sell test below is the opposite crossing and does not depend on
                    // ChBuy.
                    if (Prev < 0 & Curr > 0 & ChBuy == true)
                        Chart1.Series[areaName + "Buy"].Points.AddXY(i, pList[i]);
                    if (Prev > 0 & Curr < 0)
                        Chart1.Series[areaName + "Sell"].Points.AddXY(i, pList[i]);
                }
            }
        }

        /// <summary>
        /// Makes sure a green line series named seriesName exists but adds no points; callers plot
        /// the returned values and restyle the series. The result has one entry per price, with NaN
        /// for the first period - 1 entries, so prices 1, 2, 3, 4 with period 3 give NaN, NaN, 2,
        /// 3.
        /// </summary>
        public List<float> PlotSMA(string seriesName, List<float> prices, int period)
        {
            var smaValues = new List<float>();
            if (Chart1.Series.IndexOf(seriesName) == -1)
                Chart1.Series.Add(seriesName);
            var series = Chart1.Series[seriesName];
            series.ChartType = SeriesChartType.Line;
            series.BorderWidth = 2;
            series.Color = Color.Green;
            {
                // i is a form field shared with the loops of the plot methods, and each of them
                // sets it back to 0 before looping.
                i = 0;
                while (i <= prices.Count - 1)
                {
                    if (i < period - 1)
                    {
                        smaValues.Add(float.NaN); // data is short so a nan is inserted
                    }
                    else
                    {
                        float sum = 0f;
                        int Start = i - period + 1;
                        int end = i;
                        // Each window is summed from scratch, so every point costs period
                        // additions.
                        for (int k = Start; k <= end; k++)
                            sum = sum + prices[k];
                        smaValues.Add(sum / period);
                    }

                    i = i + 1;
                }
            }

            return smaValues;
        }

        /// <summary>
        /// Draws company 1's 30-day average of closing prices in Area1 as series SMA_Close and, in
        /// compare mode, company 2's as c2SMA_Close in Area2.
        /// </summary>
        public void Plot_Closing()
        {
            if (Chart1.ChartAreas.IndexOf("Area1") == -1)
            {
                Chart1.ChartAreas.Add("Area1");
                Chart1.ChartAreas["Area1"].AxisY.Title = Company1;
            }

            // Clearing empties the previous list object before the new result replaces it.
            c1Plots.Clear();
            c1Plots = PlotSMA("SMA_Close", lst_c1Closing, 30);
            var series = Chart1.Series["SMA_Close"];
            series.Color = Color.Black;
            series.ChartArea = "Area1";
            // Days counts every entry, including the leading NaN ones.
            Days = c1Plots.Count;
            {
                i = 0;
                while (i <= c1Plots.Count - 1)
                {
                    Chart1.Series["SMA_Close"].Points.AddXY(i, c1Plots[i]);
                    // Axis labels are 1-based while X values start at 0.
                    Chart1.Series["SMA_Close"].Points[i].AxisLabel = string.Format("Day {0}", i + 1);
                    // c1yValues collects every value plotted for company 1 across all plot methods
                    // since PlotChart reset it.
                    c1yValues.Add(c1Plots[i]);
                    i = i + 1;
                }
            }

            if (ChBuy == true)
                Plot_BuySellIndicators("Area1", lst_c1Closing);
            Chart1.ChartAreas["Area1"].AxisY.Title = Company1;
            Chart1.ChartAreas["Area1"].AxisX.Title = "Daily Closing Prices\r\nShowing " + Conversions.ToString(Days) + " Days";
            // Company 2 repeats the same steps in Area2; Days is overwritten, so Area2's title
            // uses company 2's count.
            if (Company_2)
            {
                if (Chart1.ChartAreas.IndexOf("Area2") == -1)
                {
                    Chart1.ChartAreas.Add("Area2");
                    Chart1.ChartAreas["Area2"].AxisY.Title = Company2;
                }

                c2Plots.Clear();
                c2Plots = PlotSMA("c2SMA_Close", lst_c2Closing, 30);
                var c2Series = Chart1.Series["c2SMA_Close"];
                c2Series.Color = Color.Black;
                c2Series.ChartArea = "Area2";
                Days = c2Plots.Count;
                i = 0;
                while (i <= c2Plots.Count - 1)
                {
                    Chart1.Series["c2SMA_Close"].Points.AddXY(i, c2Plots[i]);
                    Chart1.Series["c2SMA_Close"].Points[i].AxisLabel = string.Format("Day {0}", i + 1);
                    c2yValues.Add(c2Plots[i]);
                    i = i + 1;
                }

                Chart1.ChartAreas["Area2"].AxisY.Title = Company2;
                Chart1.ChartAreas["Area2"].AxisX.Title = "Daily Closing Prices\r\nShowing " + Conversions.ToString(Days) + " Days";
                if (ChBuy == true)
                    Plot_BuySellIndicators("Area2", lst_c2Closing);
            }
        }

        /// <summary>
        /// Draws 7-day averages in red in Area1, and also in Area2 when comparing; unlike
        /// Plot_Closing, it does not clear c1Plots first.
        /// </summary>
        public void Plot_SMA7()
        {
            if (Chart1.ChartAreas.IndexOf("Area1") == -1)
                Chart1.ChartAreas.Add("Area1");
            c1Plots = PlotSMA("SMA_7", lst_c1Closing, 7);
            Chart1.Series["SMA_7"].Color = Color.Red;
            Chart1.Series["SMA_7"].ChartArea = "Area1";
            Days = c1Plots.Count;
            {
                i = 0;
                while (i <= c1Plots.Count - 1)
                {
                    Chart1.Series["SMA_7"].Points.AddXY(i, c1Plots[i]);
                    Chart1.Series["SMA_7"].Points[i].AxisLabel = string.Format("Day {0}", i + 1);
                    c1yValues.Add(c1Plots[i]);
                    i = i + 1;
                }
            }

            if (ChBuy == true)
                Plot_BuySellIndicators("Area1", c1Plots);
            Chart1.ChartAreas["Area1"].AxisY.Title = Company1;
            // The axis title set here replaces any title an earlier plot method set in the same
            // area.
            Chart1.ChartAreas["Area1"].AxisX.Title = "7 day Simple Moving Average\r\nShowing " + Conversions.ToString(Days) + " Days";
            if (Company_2 == true)
            {
                if (Chart1.ChartAreas.IndexOf("Area2") == -1)
                    Chart1.ChartAreas.Add("Area2");
                c2Plots = PlotSMA("c2SMA_7", lst_c2Closing, 7);
                Chart1.Series["c2SMA_7"].ChartArea = "Area2";
                Chart1.Series["c2SMA_7"].Color = Color.Red;
                Days = c2Plots.Count;
                {
                    i = 0;
                    while (i <= c2Plots.Count - 1)
                    {
                        Chart1.Series["c2SMA_7"].Points.AddXY(i, c2Plots[i]);
                        Chart1.Series["c2SMA_7"].Points[i].AxisLabel = string.Format("Day {0}", i + 1);
                        c2yValues.Add(c2Plots[i]);
                        i = i + 1;
                    }
                }

                if (ChBuy == true)
                    Plot_BuySellIndicators("Area2", c2Plots);
                Chart1.ChartAreas["Area2"].AxisY.Title = Company2;
                Chart1.ChartAreas["Area2"].AxisX.Title = "7 day Simple Moving Average\r\nShowing " + Conversions.ToString(Days) + " Days";
            }
        }
    }
}
