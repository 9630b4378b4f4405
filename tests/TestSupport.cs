using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Stock_Analysis.Tests
{
    /// <summary>
    /// Runs test bodies on one UI thread with its message loop, as the program runs (Windows Forms
    /// under Mono keeps to the thread that started it).
    /// </summary>
    internal static class Ui
    {
        private static string[] answers;
        private static readonly Control Marshal = StartUiThread();

        private static Control StartUiThread()
        {
            Control marshal = null;
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                marshal = new Control();
                marshal.CreateControl();
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => AnswerOpenDialogs();
                timer.Start();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            return marshal;
        }

        public static void Run(Action body) => Run(() => { body(); return Task.CompletedTask; });

        public static void Run(Func<Task> body)
        {
            var done = new TaskCompletionSource<bool>();
            Marshal.BeginInvoke((Action)(async () =>
            {
                try { await body(); done.SetResult(true); }
                catch (Exception ex) { done.SetException(ex); }
            }));
            try
            {
                if (!done.Task.Wait(TimeSpan.FromSeconds(90))) throw new TimeoutException("The test body did not finish.");
            }
            catch (AggregateException ex) { throw new Exception(ex.InnerException.Message, ex.InnerException); }
            finally
            {
                Marshal.Invoke((Action)(() =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
                    // The program's default forms: the next test gets new ones.
                    foreach (var field in typeof(My.MyProject.Forms).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
                        (field.GetValue(null) as Form)?.Dispose();
                    answers = null;
                }));
            }
        }

        /// <summary>Waits, pumping messages, until the condition holds.</summary>
        public static async Task Until(Func<bool> condition)
        {
            var deadline = DateTime.Now.AddSeconds(60);
            while (!condition())
            {
                if (DateTime.Now > deadline) throw new TimeoutException("The condition did not come true.");
                await Task.Delay(20);
            }
        }

        /// <summary>Raises a control's Click, as a mouse click does.</summary>
        public static void Click(Control control) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });

        /// <summary>Raises a control's MouseMove at a point.</summary>
        public static void MouseMove(Control control, int x, int y) =>
            typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.None, 0, x, y, 0) });

        /// <summary>A toolbar or menu item of the main window by its text.</summary>
        public static ToolStripItem MenuItem(Form1 form, string text)
        {
            var items = form.pnl_Main.Controls.OfType<ToolStrip>().SelectMany(strip => strip.Items.Cast<ToolStripItem>()).ToList();
            for (int i = 0; i < items.Count; i++)
                if (items[i] is ToolStripDropDownItem dropDown) items.AddRange(dropDown.DropDownItems.Cast<ToolStripItem>());
            return items.First(item => item.Text == text);
        }

        /// <summary>A series' points, read by position as the program reads them.</summary>
        public static List<DataPoint> Points(Series series) => Enumerable.Range(0, series.Points.Count).Select(i => series.Points[i]).ToList();

        /// <summary>Picks a company in the main window's list, as the user does.</summary>
        public static void Pick(Form1 form, string company)
        {
            form.cmb_Companies.SelectedItem = company;
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form.cmb_Companies, new object[] { EventArgs.Empty });
        }

        /// <summary>An indicator check box of the main window by its text.</summary>
        public static CheckBox Box(Form1 form, string text) => form.pnl_Main.Controls.OfType<CheckBox>().First(box => box.Text == text);

        /// <summary>Starts the program as Main does and waits until its loading window has closed.</summary>
        public static async Task<Form1> Start()
        {
            Answer("OK");
            Form1 form = My.MyProject.Forms.Form1;
            form.Show();
            await Until(() => !Application.OpenForms.OfType<frmLoading>().Any());
            return form;
        }

        /// <summary>Every message box that opens from now on in this run is answered with the first of its buttons named here.</summary>
        public static void Answer(params string[] buttonTexts) => answers = buttonTexts;

        private static void AnswerOpenDialogs()
        {
            if (answers == null) return;
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Modal) continue;
                var button = form.Controls.OfType<Button>().FirstOrDefault(b => answers.Contains(b.Text.Replace("&", "")));
                button?.PerformClick();
            }
        }
    }

    /// <summary>
    /// The program keeps its files under LocalApplicationData; tests point it at a scratch folder.
    /// </summary>
    internal static class Scratch
    {
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "sma-tests-" + System.Diagnostics.Process.GetCurrentProcess().Id);

        static Scratch()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Home);
        }

        /// <summary>Empties the program's folders so a test starts as on a new machine.</summary>
        public static void Reset()
        {
            var root = Path.Combine(Home, "StockTrader");
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }
    }
}
