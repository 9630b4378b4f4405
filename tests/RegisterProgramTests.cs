/*
 * Checks the trial registration of RegisterProgram. The first load writes a FirstUse date into
 * Registration.csv under ConfigPath and gives 30 days, and moving that date back shortens the
 * count. An expired trial makes Form1 hide its trading-engine button, and a refused key is stored
 * while the program stays on Trial. Each test resets the scratch area, runs its body through
 * Ui.Run, and queues message-box answers with Ui.Answer before the code that raises the boxes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Stock_Analysis.My;
using Xunit;

namespace Stock_Analysis.Tests
{
    public class RegisterProgramTests
    {
        private static string RegistrationFile(RegisterProgram register) => register.ConfigPath + "Registration.csv";

        private static void WriteFirstUse(RegisterProgram register, int daysAgo)
        {
            Common_Procedures.CheckFolderExists(RegistrationFile(register));
            // Replaces the whole file with a single FirstUse line in invariant yyyy-MM-dd form;
            // for example, daysAgo 10 dates it ten days back, which should leave 20 of the 30
            // trial days.
            File.WriteAllText(RegistrationFile(register), "FirstUse," + DateTime.Today.AddDays(-daysAgo).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\r\n");
        }

        [Fact]
        public void TrialDaysAreCountedFromTheFirstUse()
        {
            Scratch.Reset();
            Ui.Run(() =>
            {
                using (var register = new RegisterProgram())
                {
                    // On an empty scratch area the load reports not registered and records today
                    // as the first use, so all 30 days remain.
                    Assert.False(register.LoadRegistrationData());
                    Assert.Equal(30, register.DaysToRegister);
                    Assert.Contains("FirstUse," + DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), File.ReadAllText(RegistrationFile(register)));

                    WriteFirstUse(register, 10);
                    register.LoadRegistrationData();
                    // 30 trial days minus the 10 days the first use was moved back.
                    Assert.Equal(20, register.DaysToRegister);
                }
            });
        }

        [Fact]
        public void ExpiredTrialHidesTheTradingEngine()
        {
            Scratch.Reset();
            Ui.Run(() =>
            {
                // Queues OK for a message box raised in the steps below, so its modal wait does
                // not block the test.
                Ui.Answer("OK");
                var form1 = MyProject.Forms.Form1;
                try
                {
                    form1.SetUpUserInterface(null, EventArgs.Empty);
                    // Thirty-one days back is past the 30-day trial, so the count must drop below
                    // 1.
                    WriteFirstUse(MyProject.Forms.RegisterProgram, 31);
                    // Available is the item's own visibility; Visible reads false on a form not shown.
                    var button = (ToolStripItem)typeof(Form1).GetField("btn_TradingEngine", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form1);
                    Assert.True(button.Available);

                    // CheckRegistration is private, so reflection calls it directly on the form.
                    typeof(Form1).GetMethod("CheckRegistration", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form1, null);

                    Assert.True(MyProject.Forms.RegisterProgram.DaysToRegister < 1);
                    Assert.False(button.Available);
                }
                finally
                {
                    // The default instances made on this thread are not left for later tests.
                    MyProject.Forms.RegisterProgram.Dispose();
                    form1.Dispose();
                }
            });
        }

        [Fact]
        public void RegisterIsRefusedAndTheProgramStaysUnregistered()
        {
            Scratch.Reset();
            Ui.Run(() =>
            {
                Ui.Answer("OK");
                var register = new RegisterProgram();
                register.Show();
                register.txt_Name.Text = "Jane Citizen";
                register.txt_Key.Text = "ABCD-1234";
                // Runs inside the message box's loop: the refusal is shown as a modal message box.
                bool refusalShown = false;
                // BeginInvoke only queues the probe, so it runs once the click's message box is
                // pumping messages and can see a modal form open.
                register.BeginInvoke((Action)(() => refusalShown = Application.OpenForms.Cast<Form>().Any(f => f.Modal)));
                register.Btn_Register.PerformClick();

                Assert.True(refusalShown);
                // After the refusal, loading still reports not registered.
                Assert.False(register.LoadRegistrationData());
                Assert.Equal("Trial", register.Regkey);
                Assert.Equal(30, register.DaysToRegister);
                // The refused key is still written to the registration file.
                Assert.Contains("Key,ABCD-1234", File.ReadAllText(RegistrationFile(register)));
            });
        }
    }
}
