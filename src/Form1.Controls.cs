/*
 * Lays out the main form, wires its indicator checkboxes and applies the registration state at
 * startup. CreateForm sizes the window to the primary screen's working area and sets ScaleX and
 * ScaleY, which SX and SY then use to turn design-time pixel positions into screen positions.
 * CheckRegistration loads registration data and, from the result, sets the window title and
 * whether the trading engine button is shown. ResetCheckBoxes copies stored flags back into the
 * checkboxes while their change handlers are detached.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MailKit.Net.Smtp;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using MimeKit;
using Newtonsoft.Json;
using Stock_Analysis.My;
using Stock_Analysis.My.Resources;

namespace Stock_Analysis
{
    public partial class Form1 : Form
    {
        #region "Checkboxes"
        // Checkboxes
        private CheckBox cb_ATR
        {
            get
            {
                return _cb_ATR;
            }

            // Synchronized on an instance member locks on the form object, so two threads setting
            // this property run one after the other.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The old checkbox is unsubscribed before the field is replaced, so a control that
                // has been swapped out no longer calls CheckBox_Click on this form.
                EventHandler eventHandler = CheckBox_Click;
                var cb_ATRVar = _cb_ATR;
                if (cb_ATRVar is object)
                {
                    cb_ATRVar.Click -= eventHandler;
                }

                _cb_ATR = value;
                cb_ATRVar = _cb_ATR;
                // The null check means assigning null only detaches the handler and leaves nothing
                // subscribed.
                if (cb_ATRVar is object)
                {
                    cb_ATRVar.Click += eventHandler;
                }
            }
        }

        private CheckBox cb_PSAR
        {
            get
            {
                return _cb_PSAR;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Same swap as cb_ATR: CheckBox_Click moves from the old control to the new one,
                // and null just detaches.
                EventHandler eventHandler = CheckBox_Click;
                var cb_PSARVar = _cb_PSAR;
                if (cb_PSARVar is object)
                {
                    cb_PSARVar.Click -= eventHandler;
                }

                _cb_PSAR = value;
                cb_PSARVar = _cb_PSAR;
                if (cb_PSARVar is object)
                {
                    cb_PSARVar.Click += eventHandler;
                }
            }
        }

        private CheckBox lastChecked
        {
            get
            {
                return _lastChecked;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lastChecked = value;
            }
        }

        /// <summary>
        /// Unlike cb_ATR and cb_PSAR, this setter and the ones below move no event subscription;
        /// ResetCheckBoxes attaches CheckedChanged for cb_WR, cb_Volume and cb_MACD itself.
        /// </summary>
        private CheckBox cb_WR
        {
            get
            {
                return _cb_WR;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cb_WR = value;
            }
        }

        private CheckBox cb_Volume
        {
            get
            {
                return _cb_Volume;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cb_Volume = value;
            }
        }

        private CheckBox cb_MAS
        {
            get
            {
                return _cb_MAS;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cb_MAS = value;
            }
        }

        private CheckBox cb_VolX
        {
            get
            {
                return _cb_VolX;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cb_VolX = value;
            }
        }

        private CheckBox cb_ForecastSignal
        {
            get
            {
                return _cb_ForecastSignal;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cb_ForecastSignal = value;
            }
        }

        private CheckBox cb_MarketBehavior
        {
            get
            {
                return _cb_MarketBehavior;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cb_MarketBehavior = value;
            }
        }

        private CheckBox cb_Trends
        {
            get
            {
                return _cb_Trends;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cb_Trends = value;
            }
        }
        #endregion

        private CheckBox cb_MACD
        {
            get
            {
                return _cb_MACD;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _cb_MACD = value;
            }
        }

        private void CreateForm()
        {
            // The size to be changed for every Form
            WindowState = FormWindowState.Maximized;

            // Panel container
            pnl_Main = new Panel() { Dock = DockStyle.Fill };
            Controls.Add(pnl_Main);
            // WorkingArea leaves out the taskbar and docked toolbars, so the form fills only the
            // usable part of the primary screen.
            Rectangle ScreenCap = Screen.PrimaryScreen.WorkingArea;
            // Form
            StartPosition = FormStartPosition.Manual;
            Left = ScreenCap.Left;
            Top = ScreenCap.Top;
            Width = ScreenCap.Width;
            Height = ScreenCap.Height;
            // The cast makes the division floating point even if DESIGN_WIDTH is an integer
            // constant, so a ratio such as 0.75 is kept rather than truncated to 0.
            ScaleX = (double)ScreenCap.Width / DESIGN_WIDTH;
            ScaleY = (double)ScreenCap.Height / DESIGN_HEIGHT;

            // Chart
            pnl_Main.Controls.Add(ChartPanel1);
            // Both chart panels get the same bounds, so they occupy the same area inside pnl_Main
            // and overlap.
            ChartPanel1.Top = SY(180);
            ChartPanel1.Left = SX(200);
            ChartPanel1.Width = SX(1650);
            ChartPanel1.Height = SY(800);
            pnl_Main.Controls.Add(ChartPanel2);
            ChartPanel2.Top = SY(180);
            ChartPanel2.Left = SX(200);
            ChartPanel2.Width = SX(1650);
            ChartPanel2.Height = SY(800);
            // Form settings
            FormBorderStyle = FormBorderStyle.Sizable;
            // These settings run after the earlier ones and override them: the window ends in the
            // Normal state, still covering the working area through Bounds, with its location set
            // to the origin.
            WindowState = FormWindowState.Normal;
            Bounds = Screen.PrimaryScreen.WorkingArea;
            // Automatic scaling is turned off, so SX and SY are the only scaling applied to the
            // layout.
            AutoScaleMode = AutoScaleMode.None;
            AutoScaleDimensions = new SizeF(96.0f, 96.0f);
            Chart1.Dock = DockStyle.Fill;
            StartPosition = FormStartPosition.CenterScreen;
            Location = new Point(0, 0);
        }

        /// <summary>
        /// Scales a given pixel-wise value along the X axis
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        private int SX(int Value)
        {
            // Math.Round rounds a midpoint to the even neighbour; with ScaleX 0.75, SX(1650) gives
            // 1237.5, which becomes 1238. The checked cast throws OverflowException if the scaled
            // value falls outside the int range.
            return checked((int)Math.Round(Value * ScaleX));
        }

        /// <summary>
        /// Scales a given pixel-wise value along the Y axis
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        private int SY(int Value)
        {
            // Same as SX with ScaleY; with ScaleY 1.5, SY(180) gives 270.
            return checked((int)Math.Round(Value * ScaleY));
        }

        // Check registration
        private void CheckRegistration()
        {
            // LoadRegistrationData is called before Regkey, DaysToRegister and RegName are read
            // below, and its result is converted to a Boolean through the VB conversion rules.
            ProgramRegistered = Conversions.ToBoolean(MyProject.Forms.RegisterProgram.LoadRegistrationData());
            regkey = MyProject.Forms.RegisterProgram.Regkey;
            // The non-short-circuit & evaluates both sides. This branch is for an unregistered
            // program with fewer than one day left. Any other combination, such as an unregistered
            // key other than "Trial" with days remaining, goes to the final else branch.
            if (!ProgramRegistered & MyProject.Forms.RegisterProgram.DaysToRegister < 1)
            {
                btn_TradingEngine.Visible = false;
                Interaction.MsgBox("Please Register now To re-activate disabled features.\r\nYou can Continue Using the program , but the Trading Engine will be disabled.", Microsoft.VisualBasic.MsgBoxStyle.Critical, "The Trial period has expired.");
                // The 150 spaces push the data provider text to the right in the title bar.
                Text = "Unregistered Trial - Please Register" + Strings.Space(150) + "Stock data provided by  " + APIProvider;
            }
            else if (Operators.CompareString(regkey, "Trial", false) == 0 & MyProject.Forms.RegisterProgram.DaysToRegister > 0)
            {
                Interaction.MsgBox("The trial period will End In " + Conversions.ToString(MyProject.Forms.RegisterProgram.DaysToRegister) + " Days\r\nClick 'Settings\\Register Program' to register.", Microsoft.VisualBasic.MsgBoxStyle.ApplicationModal, "Share Trend Analyzer is in Trial mode.");
                MyProject.Forms.RegisterProgram.Text = "Register Program";
                MyProject.Forms.RegisterProgram.Visible = false;
                Text = "Unregistered Trial" + Strings.Space(150) + "Stock data provided by  " + APIProvider;
                // An active trial is marked as registered, so it is treated like the registered
                // path and the trading engine stays visible.
                ProgramRegistered = true;
                btn_TradingEngine.Visible = true;
            }
            else
            {
                btn_TradingEngine.Visible = true;
                RegName = MyProject.Forms.RegisterProgram.RegName;
                Text = "Registered to  " + Strings.UCase(RegName) + Strings.Space(150) + "Stock data provided by  " + APIProvider;
                Register.Text = "View Registration Details";
            }
        }

        public void ResetCheckBoxes()
        {
            // Handlers are detached first, so the Checked assignments below do not raise
            // CheckedChanged and each handler does not react to a restored value. Chart mouse
            // tracking is paused for the same span.
            Chart1.MouseMove -= Chart_MouseMove;
            cb_SMA7.CheckedChanged -= cb_SMA7_CheckedChanged;
            cb_SMA20.CheckedChanged -= cb_SMA20_CheckedChanged;
            cb_SMA30.CheckedChanged -= cb_SMA30_CheckedChanged;
            cb_Closing.CheckedChanged -= cb_Closing_CheckedChanged;
            cb_Volume.CheckedChanged -= cb_volume_CheckedChanged;
            cb_Buy.CheckedChanged -= cb_Buy_CheckedChanged;
            cb_boll.CheckedChanged -= cb_Boll_CheckedChanged;
            cb_RSI.CheckedChanged -= cb_RSI_CheckedChanged;
            cb_EMA.CheckedChanged -= cb_EMA_CheckedChanged;
            cb_MACD.CheckedChanged -= cb_MACD_CheckedChanged;
            cb_ADX.CheckedChanged -= cb_ADX_CheckedChanged;
            cb_SO.CheckedChanged -= cb_SO_CheckedChanged;
            cb_ROC.CheckedChanged -= cb_ROC_CheckedChanged;
            cb_OBV.CheckedChanged -= cb_OBV_CheckedChanged;
            cb_ATR.CheckedChanged -= cb_ATR_CheckedChanged;
            cb_WR.CheckedChanged -= cb_Williams_CheckedChanged;
            cb_PSAR.CheckedChanged -= cb_PSAR_CheckedChanged;
            // cb_CCI, cb_MAS and cb_Trends are set below but are not in the detach list, so any
            // CheckedChanged handler on them still runs during this reset.
            cb_SMA7.Checked = ChSM7;
            cb_SMA20.Checked = ChSM20;
            cb_SMA30.Checked = ChSM30;
            cb_Closing.Checked = ChClosing;
            cb_boll.Checked = ChBoll;
            cb_RSI.Checked = ChRSI;
            cb_EMA.Checked = ChEMA;
            cb_ADX.Checked = ChADX;
            cb_SO.Checked = ChSO;
            cb_ROC.Checked = ChROC;
            cb_OBV.Checked = ChOBV;
            cb_ATR.Checked = ChATR;
            cb_PSAR.Checked = ChPSAR;
            cb_CCI.Checked = ChCCI;
            cb_Buy.Checked = ChBuy;
            cb_Volume.Checked = ChVolume;
            cb_MACD.Checked = ChMACD;
            cb_WR.Checked = ChWIL;
            cb_MAS.Checked = chMAS;
            cb_Trends.Checked = chTrends;

            // Each handler is removed before it is added back, so calling this method again does
            // not add a second copy of a subscription that already exists.
            Chart1.MouseMove += Chart_MouseMove;
            cb_SMA7.CheckedChanged += cb_SMA7_CheckedChanged;
            cb_SMA20.CheckedChanged += cb_SMA20_CheckedChanged;
            cb_SMA30.CheckedChanged += cb_SMA30_CheckedChanged;
            cb_Closing.CheckedChanged += cb_Closing_CheckedChanged;
            cb_Volume.CheckedChanged += cb_volume_CheckedChanged;
            cb_Buy.CheckedChanged += cb_Buy_CheckedChanged;
            cb_boll.CheckedChanged += cb_Boll_CheckedChanged;
            cb_RSI.CheckedChanged += cb_RSI_CheckedChanged;
            cb_EMA.CheckedChanged += cb_EMA_CheckedChanged;
            cb_MACD.CheckedChanged += cb_MACD_CheckedChanged;
            cb_ADX.CheckedChanged += cb_ADX_CheckedChanged;
            cb_SO.CheckedChanged += cb_SO_CheckedChanged;
            cb_ROC.CheckedChanged += cb_ROC_CheckedChanged;
            cb_OBV.CheckedChanged += cb_OBV_CheckedChanged;
            cb_ATR.CheckedChanged += cb_ATR_CheckedChanged;
            cb_WR.CheckedChanged += cb_Williams_CheckedChanged;
            cb_PSAR.CheckedChanged += cb_PSAR_CheckedChanged;
        }
    }
}
