/*
 * Loads daily price rows for the two selected companies from per-company CSV files under
 * LoadTradingData.DataPath and turns them into parallel lists held on the form: dates, closing,
 * volume, high and low. LoadThis handles the first company and fetches a year of data through
 * LoadTradingData.ProcessQueue when its file is missing. LoadThisAsync handles the second company.
 * Each keeps the last StartIndex lines of its file as text rows in lst_c1data or lst_c2data, then
 * calls Generate_Company_DataLists, which clears every numeric list and rebuilds it from those
 * text rows for a date window. The text rows are the shared state, and second-company numbers
 * appear only when Company_2 is set and lst_c2data has been filled. Load_StartUp_Data brings the
 * data up to date once per day and rebuilds the company picker.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Stock_Analysis.My;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Stock_Analysis
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Fills lst_c1data and lb_c1Dates from Company1's file, resets Startdate and EndDate to
        /// the last year, and ends by rebuilding the numeric lists through
        /// Generate_Company_DataLists. Errors raised inside the try are shown in message boxes
        /// rather than passed to the caller.
        /// </summary>
        public async Task LoadThis()
        {
            int i;
            DateTime Today;
            string c1FilePath;
            // DataPath is joined directly to the company name, so it must already end with a path
            // separator.
            c1FilePath = LoadTradingData.DataPath + Company1 + ".csv";
            var fileExists = My.MyProject.Computer.FileSystem.FileExists(c1FilePath);

            if (!fileExists)
            {
                // With no file yet, Startdate is set 365 days back before ProcessQueue is awaited.
                // Existence is checked again afterwards because the download may still produce no
                // file.
                NewDataRequested = true;
                Today = DateAndTime.Today;
                Startdate = Today.AddDays(-365);
                await LoadTradingData.ProcessQueue();
                fileExists = My.MyProject.Computer.FileSystem.FileExists(c1FilePath);
            }

            if (StartIndex == 0)
            {
                // A StartIndex of 0 is taken as unset and replaced by 201, the number of lines
                // read from the end of the file below.
                StartIndex = 201;
            }

            try
            {
                Cursor = Cursors.WaitCursor;

                if (fileExists)
                {
                    // Initialize the lists properly  
                    lst_c1data.Clear();
                    lb_c1Dates.Items.Clear();
                    // Use List<string> to store the selected lines  
                    var selectedLines = File.ReadLines(c1FilePath).Reverse().Take(StartIndex).Reverse().ToList();

                    // Process the selected lines  
                    foreach (var s in selectedLines)
                    {
                        // Reverse, Take, Reverse keeps the final StartIndex lines in their file
                        // order; with StartIndex 201 and a 1000-line file, only the final 201
                        // lines remain. Header lines starting with Date and blank lines are
                        // skipped.
                        if (!(s.StartsWith("Date") | s == ""))
                        {
                            // A row with fewer than six fields throws here, and the outer catch
                            // then shows a message and skips every later step of the load.
                            // float.Parse uses the current culture, so the file's decimal
                            // separator must match it.
                            string[] rec = s.Split(new char[] { char.Parse(",") });
                            string d = rec[0];
                            float h = float.Parse(rec[1]);
                            float l = float.Parse(rec[2]);
                            float o = float.Parse(rec[3]);
                            float c = float.Parse(rec[4]);
                            float v = float.Parse(rec[5]);

                            lb_c1Dates.Items.Add(d);
                            // The row is written back in the column order it was read, so index 4
                            // stays the closing value and index 5 the volume for the parsers
                            // further on.
                            lst_c1data.Add(d + "," + Conversions.ToString(h) + "," + Conversions.ToString(l) + "," + Conversions.ToString(o) + "," + Conversions.ToString(c) + "," + Conversions.ToString(v));
                        }
                    }

                }

                var lst_cmp1Dates = new List<DateTime>();


                // The date strings are parsed back to DateTime so they sort by time rather than as
                // text.
                foreach (var item in lb_c1Dates.Items)
                    lst_cmp1Dates.Add(Conversions.ToDate(item));

                // Sort dates
                lst_cmp1Dates.Sort((a, b) => b.CompareTo(a));
                // Add dates to ListBox
                lb_c1Dates.Items.Clear();
                // The ListBox is refilled newest first, because the comparison above is reversed.
                foreach (var item in lst_cmp1Dates)
                {
                    lb_c1Dates.Items.Add(item.ToString("yyyy-MM-dd"));
                    // Strings.Len of a DateTime gives its storage size of 8, so the width is set
                    // to 128 on every pass whatever the date.
                    lb_c1Dates.Width = checked(Strings.Len(item) * 16);
                }


                // CheckIfCurrentData returns an object, so its result goes through late-bound Not
                // and ToBoolean. When that check comes back false and a company is left in the
                // picker, the picker's first entry replaces Company1.
                if (Conversions.ToBoolean(Operators.NotObject(CheckIfCurrentData(Company1))) & cmb_Companies.Items.Count > 0)
                {
                    // No new data
                    Company1 = Conversions.ToString(cmb_Companies.Items[0]);
                    cmb_Companies.Text = Company1;
                }

                // Startdate and EndDate are reset to a 365-day window ending now.
                // FromUnixTimeSeconds returns UTC, so the days taken are UTC dates, which can
                // differ from the local date near midnight. The round trip through yyyy-MM-dd text
                // drops the time of day.
                var timestamp = DateTimeOffset.Now.ToUnixTimeSeconds();

                // Get the timestamp for one year ago  
                var oneYearAgoTimestamp = timestamp - (365 * 24 * 60 * 60);
                DateTimeOffset oneyear = DateTimeOffset.FromUnixTimeSeconds(oneYearAgoTimestamp);

                DateTimeOffset now = DateTimeOffset.FromUnixTimeSeconds(timestamp);
                Startdate = Conversions.ToDate(oneyear.ToString("yyyy-MM-dd"));
                EndDate = Conversions.ToDate(now.ToString("yyyy-MM-dd"));

                // Each stored row inside the window is appended to the shared lists. By index,
                // column 2 goes to lst_c1high, 3 to lst_c1low, 4 to lst_c1Closing and 5 to
                // lst_c1volume, while column 1 is only parsed. These lists are not cleared first;
                // Generate_Company_DataLists clears and rebuilds them at the end.
                for (i = 0; i <= checked(lst_c1data.Count - 1); i = checked(i + 1))
                {
                    try
                    {
                        string[] m_c1 = Strings.Split(lst_c1data[i].ToString(), ",", -1, CompareMethod.Binary);
                        if (m_c1.Length == 6)
                        {
                            string d = m_c1[0];
                            // The window is inclusive at both ends.
                            if (((DateTime.Compare(Conversions.ToDate(d), Startdate) >= 0) & (DateTime.Compare(Conversions.ToDate(d), EndDate) <= 0)))
                            {
                                float o = float.Parse(m_c1[1].Trim());
                                float h = float.Parse(m_c1[2].Trim());
                                float l = float.Parse(m_c1[3].Trim());
                                float c = float.Parse(m_c1[4].Trim());
                                float v = float.Parse(m_c1[5].Trim());
                                lst_dates.Add(Conversions.ToDate(d));
                                lst_c1Closing.Add(c);
                                lst_c1volume.Add(v);
                                lst_c1high.Add(h);
                                lst_c1low.Add(l);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A bad row only reports its message, and the loop goes on with the next
                        // row.
                        ProjectData.SetProjectError(ex);
                        Interaction.MsgBox(ex.Message, MsgBoxStyle.ApplicationModal, "Error Loading Data");
                        ProjectData.ClearProjectError();
                    }
                }

                // The common length is the shortest list. Example: 200 dates with 200 values in
                // each series keeps all 200.
                var minCount = Math.Min(lst_dates.Count, lst_c1data.Count);
                minCount = Math.Min(minCount, lst_c1Closing.Count);
                minCount = Math.Min(minCount, lst_c1volume.Count);
                minCount = Math.Min(minCount, lst_c1high.Count);
                minCount= Math.Min(minCount, lst_c1low.Count);
                int counts = minCount;

                // Trim the lists to the same size ensuring they are reverse-sorted again
                Common_Procedures.TrimList(lst_dates, counts);
                Common_Procedures.TrimList(lst_c1data, counts);
                Common_Procedures.TrimList(lst_c1Closing, counts);
                Common_Procedures.TrimList(lst_c1volume, counts);
                Common_Procedures.TrimList(lst_c1high, counts);
                Common_Procedures.TrimList(lst_c1low, counts);
                // The second company's lists are passed the same count, so every series is handled
                // at the one length tied to lst_dates.
                Common_Procedures.TrimList(lst_c2Closing, counts);
                Common_Procedures.TrimList(lst_c2volume, counts);
                Common_Procedures.TrimList(lst_c2high, counts);
                Common_Procedures.TrimList(lst_c2low, counts);
            }

            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Interaction.MsgBox(ex.Message, MsgBoxStyle.ApplicationModal, "Error Loading Data");
                ProjectData.ClearProjectError();
            }

            // Placed after the catch, so the cursor is reset whether the try succeeded or failed.
            Cursor = Cursors.Default;
            // Generate_Company_DataLists contains no await, so this unawaited call still runs to
            // completion before LoadThis returns, and it handles its own errors.
            Generate_Company_DataLists(Startdate, EndDate);
        }

        /// <summary>
        /// Loads Company2's file into lst_c2data in the same way LoadThis loads Company1's, but it
        /// fetches nothing and fills no date ListBox. A missing file leaves lst_c2data empty. It
        /// contains no await, so it runs synchronously.
        /// </summary>
        public async Task LoadThisAsync()
        {

            string c2FilePath;
            c2FilePath = LoadTradingData.DataPath + Company2 + ".csv";
            bool exists = My.MyProject.Computer.FileSystem.FileExists(c2FilePath);

            if (StartIndex == 0)
            {
                StartIndex = 201;
            }

            try
            {
                // Cleared up front, so a missing file gives an empty list rather than stale rows.
                lst_c2data.Clear();
                Cursor = Cursors.WaitCursor;

                if (My.MyProject.Computer.FileSystem.FileExists(c2FilePath))
                {
                   
                    // Use List<string> to store the selected lines  
                    var selectedLines = File.ReadLines(c2FilePath).Reverse().Take(StartIndex).Reverse().ToList();
                    foreach (var s in selectedLines)
                    {

                        if (!(s.StartsWith("Date") | s == ""))
                        {
                            string[] rec = s.Split(new char[] { char.Parse(",") });
                            // Unlike LoadThis, a row without exactly six fields is dropped without
                            // a message instead of ending the load.
                            if (rec.Length == 6)
                            {
                                string d = rec[0];

                                float h = float.Parse(rec[1]);
                                float l = float.Parse(rec[2]);
                                float o = float.Parse(rec[3]);
                                float c = float.Parse(rec[4]);
                                float v = float.Parse(rec[5]);

                                lst_c2data.Add(d + "," + Conversions.ToString(h) + "," + Conversions.ToString(l) + "," + Conversions.ToString(o) + "," + Conversions.ToString(c) + "," + Conversions.ToString(v));
                            }
                        }
                    }
                }

                int i;
                checked
                {
                    // Startdate and EndDate are not reset here, so the window is whatever they
                    // currently hold. The parsed values are appended to lists that
                    // Generate_Company_DataLists later clears.
                    for (i = 0; i <= lst_c2data.Count - 2; i++)
                    {
                        try
                        {
                            if (lst_c2data[i].Length > 0)
                            {
                                string[] rec = Strings.Split(lst_c2data[i], ",", -1, CompareMethod.Binary);
                                if (rec.Length == 6)
                                {
                                    string d = rec[0];
                                    if (((DateTime.Compare(Conversions.ToDate(d), Startdate) >= 0) & (DateTime.Compare(Conversions.ToDate(d), EndDate) <= 0)))
                                    {

                                        float o = float.Parse(rec[1].Trim());
                                        float h = float.Parse(rec[2].Trim());
                                        float l = float.Parse(rec[3].Trim());
                                        float c = float.Parse(rec[4].Trim());
                                        float v = float.Parse(rec[5].Trim());
                                        lst_c2Closing.Add(c);
                                        lst_c2volume.Add(v);
                                        lst_c2high.Add(h);
                                        lst_c2low.Add(l);
                                    }
                                }
                                else
                                {
                                    Interaction.MsgBox(rec[i], MsgBoxStyle.ApplicationModal);
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            ProjectData.SetProjectError(ex);
                            // For a failing row the message shows only its index i, and the loop
                            // continues.
                            Interaction.MsgBox(i, MsgBoxStyle.ApplicationModal, "Error Loading Data");
                            ProjectData.ClearProjectError();
                        }
                    }
                }

                checked
                {
                    // The count starts one below the number of text rows and drops to the shortest
                    // second-company list. For example, 200 text rows with 199 entries in each
                    // list give 199.
                    int minCount = lst_c2data.Count - 1;

                    // Check counts
                    if (lst_c2data.Count< minCount) minCount =  lst_c2data.Count;
                    if (lst_c2Closing.Count< minCount) minCount = lst_c2Closing.Count;
                    if (lst_c2volume.Count < minCount) minCount = lst_c2volume.Count;
                    if (lst_c2high.Count < minCount) minCount = lst_c2high.Count;
                    if (lst_c2low.Count < minCount) minCount =  lst_c2low.Count;

                    int counts = minCount;

                    // Trim the lists to the same size ensuring they are reverse-sorted again
                    Common_Procedures.TrimList(lst_dates, counts);
                    Common_Procedures.TrimList(lst_c1Closing, counts);
                    Common_Procedures.TrimList(lst_c1volume, counts);
                    Common_Procedures.TrimList(lst_c1high, counts);
                    Common_Procedures.TrimList(lst_c1low, counts);
                    Common_Procedures.TrimList(lst_c2Closing, counts);
                    Common_Procedures.TrimList(lst_c2volume, counts);
                    Common_Procedures.TrimList(lst_c2high, counts);
                    Common_Procedures.TrimList(lst_c2low, counts);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Interaction.MsgBox(ex.Message, MsgBoxStyle.ApplicationModal, "Error Loading Data");
                ProjectData.ClearProjectError();
            }

            Cursor = Cursors.Default;
            // As in LoadThis, the rebuild that follows clears every numeric list and refills it
            // from lst_c1data and lst_c2data.
            Generate_Company_DataLists(Startdate, EndDate);
        }

        /// <summary>
        /// Rebuilds every numeric list from the text rows for an inclusive date window, comparing
        /// dates as text, then passes all lists one shared count. It reads no files and fetches
        /// nothing.
        /// </summary>
        public async Task Generate_Company_DataLists(DateTime startdate, DateTime enddate)
        {
            string[] sdt, edt;
            string start_date, end_date;
            int mx = 0;
            int d1,d2,d3;

            // DateTime.MinValue stands for no start date. The window then becomes the last 365
            // days up to today, with the days taken in UTC.
            if (DateTime.Compare(startdate, DateTime.MinValue) == 0)
            {
                DateTimeOffset now = DateTimeOffset.Now;
                var timestamp = DateTimeOffset.Now.ToUnixTimeSeconds();

                // Get the timestamp for one year ago  
                var oneYearAgoTimestamp = timestamp - (365 * 24 * 60 * 60);
                DateTimeOffset oneyear = DateTimeOffset.FromUnixTimeSeconds(oneYearAgoTimestamp);
                now = DateTimeOffset.FromUnixTimeSeconds(timestamp);
                startdate =Conversions.ToDate( oneyear.ToString("yyyy-MM-dd"));
                enddate = Conversions.ToDate(now.ToString("yyyy-MM-dd"));
            }
            // Amend order for String comparisons (written day first whatever the machine's culture)
            sdt = Strings.Split(startdate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), "/", -1, CompareMethod.Binary);
            // dd/MM/yyyy under the invariant culture is split and reassembled as yyyy-MM-dd. For
            // example, day 05, month 03 and year Y give Y-03-05, so ordinal string order matches
            // date order.
            start_date = sdt[2] + "-" + sdt[1] + "-" + sdt[0];
            edt = Strings.Split(enddate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), "/", -1, CompareMethod.Binary);
            end_date = edt[2] + "-" + edt[1] + "-" + edt[0];
            d1 = 0;
            d2 = 0;
            d3 = 0;

            // Every list is cleared first, so anything LoadThis or LoadThisAsync appended is
            // replaced.
            lst_dates.Clear();
            lst_c1Closing.Clear();
            lst_c1volume.Clear();
            lst_c1high.Clear();
            lst_c1low.Clear();
            lst_c2Closing.Clear();
            lst_c2volume.Clear();
            lst_c2high.Clear();
            lst_c2low.Clear();

            try
            {
                for (int i = 0; i <= lst_c1data.Count - 1; i++)
                {
                    string[] cds = Strings.Split(lst_c1data[i], ",", -1, CompareMethod.Binary);

                    if (cds.Length == 6)
                    {

                        string dat = cds[0];
                       
                        // TextCompare false gives a binary ordinal comparison. This matches date
                        // order only when the stored date text is zero-padded yyyy-MM-dd.
                        if ((Operators.CompareString(dat, start_date, TextCompare: false) >= 0) & (Operators.CompareString(dat, end_date, TextCompare: false) <= 0))
                        {
                            float o = float.Parse(cds[1].Trim());
                            float h = float.Parse(cds[2].Trim());
                            float l = float.Parse(cds[3].Trim());
                            float c = float.Parse(cds[4].Trim());
                            float v = float.Parse(cds[5].Trim());
                            // Only the first company supplies dates, so lst_dates follows the
                            // order of lst_c1data.
                            lst_dates.Add(Conversions.ToDate(dat));
                            lst_c1Closing.Add(c);
                            lst_c1volume.Add(v);
                            lst_c1high.Add(h);
                            lst_c1low.Add(l);
                        }
                    }

                    // All five lists grow together, so d1 ends equal to lst_dates.Count. It is
                    // recomputed on every row, so d1 and mx hold the final count once the loop
                    // ends. With no rows in lst_c1data, mx stays 0.
                    d1 = lst_dates.Count;
                    checked
                    {
                        // Check counts
                        if (lst_dates.Count < d1) d1 = lst_dates.Count;
                        if (lst_c1Closing.Count < d1) d1 = lst_c1Closing.Count;
                        if (lst_c1volume.Count < d1) d1 = lst_c1volume.Count;
                        if (lst_c1high.Count < d1) d1 = lst_c1high.Count;
                        if (lst_c1low.Count < d1) d1 = lst_c1low.Count;

                        mx = d1;
                    }
                }

                // Company_2 data, if it exists
                if (Company_2)
                {
                    // When Company_2 is off, mx is the first company's count alone. The second
                    // company's values are paired with lst_dates by position, not by matching
                    // dates.
                    for (int i2 = 0; i2 <= lst_c2data.Count - 1; i2 = checked(i2 + 1))
                    {
                        string[] cds2 = Strings.Split(lst_c2data[i2], ",", -1, CompareMethod.Binary);
                        if (cds2.Length == 6)
                        {
                            string dat = cds2[0];
                            if ((Operators.CompareString(dat, start_date, TextCompare: false) >= 0) & (Operators.CompareString(dat, end_date, TextCompare: false) <= 0))
                            {
                                float o = float.Parse(cds2[1].Trim());
                                float h = float.Parse(cds2[2].Trim());
                                float l = float.Parse(cds2[3].Trim());
                                float c = float.Parse(cds2[4].Trim());
                                float v = float.Parse(cds2[5].Trim());

                                lst_c2Closing.Add(c);
                                lst_c2volume.Add(v);
                                lst_c2high.Add(h);
                                lst_c2low.Add(l);
                            }
                        }
                        d2 = lst_dates.Count;
                        checked
                        {
                            // Check counts
                            if (lst_dates.Count < d2) d2 = lst_dates.Count;
                            if (lst_c2Closing.Count < d2) d2 = lst_c2Closing.Count;
                            if (lst_c2volume.Count < d2) d2 = lst_c2volume.Count;
                            if (lst_c2high.Count < d2) d2 = lst_c2high.Count;
                            if (lst_c2low.Count < d2) d2 = lst_c2low.Count;

                            // The shared count is the shorter of the two series. For example, 250
                            // dates and 248 second-company rows give d2 = 248 and mx = 248.
                            mx = Math.Min(d1, d2);
                        }
                    }
                }

                checked
                {
                    // Every list, including the second company's when Company_2 is off, is passed
                    // the same count mx.
                    Common_Procedures.TrimList(lst_dates, mx);
                    Common_Procedures.TrimList(lst_c1high, mx);
                    Common_Procedures.TrimList(lst_c1low, mx);
                    Common_Procedures.TrimList(lst_c1Closing, mx);
                    Common_Procedures.TrimList(lst_c1volume, mx);
                    Common_Procedures.TrimList(lst_c2Closing, mx);
                    Common_Procedures.TrimList(lst_c2volume, mx);
                    Common_Procedures.TrimList(lst_c2high, mx);
                    Common_Procedures.TrimList(lst_c2low, mx);
                }
            }
            catch (Exception ex)
            {
                // A parse or conversion error stops the rebuild before the trim step. The lists
                // keep whatever was appended so far, and the error is shown in a message box.
                ProjectData.SetProjectError(ex);
                Interaction.MsgBox(ex.Message, MsgBoxStyle.ApplicationModal, "Error generating Company  Lists");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Runs only when LastUpdate is not today. It queues a download through ProcessQueue, then
        /// rebuilds the company picker from companies that have both a data file and an entry in
        /// Companies.
        /// </summary>
        public async Task<Task[]> Load_StartUp_Data()
        {
            if (LastUpdate != DateTime.Today)
            {
                var files = Directory.GetFiles(LoadTradingData.DataPath);
                // An empty data folder asks for new data starting yesterday. Otherwise the
                // download resumes the day after LastUpdate, and NewDataRequested is not set.
                if (files.Count() == 0)
                {
                    Cursor = Cursors.WaitCursor;
                    NewDataRequested = true;
                    Startdate = DateAndTime.Today.AddDays(-1);
                    await LoadTradingData.ProcessQueue();
                }
                else
                {
                    Cursor = Cursors.WaitCursor;
                    Startdate = LastUpdate.AddDays(1);
                    await LoadTradingData.ProcessQueue();
                }
                Cursor = Cursors.Default;
                string ccomp;
                var allCompanies = new List<string>();
                // i here is a form member, not a local. Walking from the last item down means
                // allCompanies, and so the rebuilt picker, holds the qualifying names in reverse
                // of their earlier order.
                for (i = cmb_Companies.Items.Count - 1; i >= 0; i = checked(i - 1))
                {
                    ccomp = cmb_Companies.Items[i].ToString();

                    if (File.Exists(LoadTradingData.DataPath + ccomp + ".csv"))
                    {  
                        // Companies entries are comma-separated with the name first. The whole
                        // entry goes into MyCompanies, while only the name goes to the picker.
                        string company = Companies.FirstOrDefault(x => x.Split(',')[0] == ccomp);
                        if (company != null)
                        {
                            if (!MyCompanies.Contains(ccomp))
                            {
                                MyCompanies.Add(company);
                                allCompanies.Add(ccomp);
                            }
                        }
                    }
                }

                // Names without a data file or a Companies entry drop out of the picker here.
                cmb_Companies.Items.Clear();
                foreach (var comp in allCompanies)
                    cmb_Companies.Items.Add(comp);
                // If no company qualified, the picker is empty and Company1 stays as it was.
                if (cmb_Companies.Items.Count > 0)
                {
                    // The first name, which was the last qualifying item in the old order, becomes
                    // Company1.
                    cmb_Companies.Text = cmb_Companies.Items[0].ToString();
                    Company1 = cmb_Companies.Text;
                }
            }
            // Callers awaiting this method receive a null array.
            return null;
        }
    }

}
