using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Stock_Analysis
{
    /// <summary>
    /// Child form that judges the company shown in Form1 by the "Example Conservative Entry
    /// Model" of Text_files.TradingStrategies(): the five BUY conditions on the last day, a trend
    /// score of 2 points per met condition with its band and action from Text_files.Trend_Scores(),
    /// and a verdict of BUY, SELL or HOLD.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class TradingEngine : System.Windows.Forms.Form
    {

        #region **********  TradingEngine Specific Variables  **********
        private TextBox _txt_Result;
        private Button _Btn_Close;

        public virtual TextBox txt_Result
        {
            get
            {
                return _txt_Result;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txt_Result = value;
            }
        }

        public virtual Button Btn_Close
        {
            get
            {
                return _Btn_Close;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Btn_Close = value;
            }
        }
        #endregion

        #region  **********  TradingEngine Specific Functions  **********
        public TradingEngine() : base()
        {
            //This call is required by the Windows Form Designer.
            this.InitializeComponent();
            SetupUserInterface();

            // The window judges the company that Form1 shows when it loads.
            Load += (s, e) => ShowJudgement(Stock_Analysis.My.MyProject.Forms.Form1);
        }

        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TradingEngine
            // 
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(560, 420);
            Name = "TradingEngine";
            Text = "Trading Engine";
            ResumeLayout(false);
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        #endregion


        /// <summary>The judgement of one company on its last day of prices.</summary>
        public class Verdict
        {
            /// <summary>False with fewer than 30 days of prices; nothing else is set then.</summary>
            public bool EnoughData;
            public bool PriceAboveSMA30;
            public bool SMA7AboveSMA20AboveSMA30;
            public bool ADXAbove20;
            public bool MACDCrossesPositive;
            public bool VolumeAboveAverage;
            /// <summary>2 points per met condition, 0 to 10.</summary>
            public int Score;
            public string Band = "";
            public string Action = "";
            /// <summary>"BUY", "SELL" or "HOLD".</summary>
            public string Signal = "";
        }

        private const int MinimumDays = 30;

        /// <summary>
        /// Judges the series (oldest first, one value per day) on the last day. BUY when all five
        /// conditions hold; SELL when SMA7 crossed below SMA20 on the last day (the model's exit
        /// rule); else HOLD.
        /// </summary>
        public Verdict Judge(List<float> close, List<float> high, List<float> low, List<float> volume)
        {
            var v = new Verdict();
            int n = close.Count;
            if (n < MinimumDays)
                return v;
            v.EnoughData = true;
            int last = n - 1;

            List<float> sma7 = Technical_Indicators.SMA(close, 7);
            List<float> sma20 = Technical_Indicators.SMA(close, 20);
            List<float> sma30 = Technical_Indicators.SMA(close, 30);
            List<float> adx = Technical_Indicators.ADX(high, low, close, 14);

            // MACD line EMA12 - EMA26 and its signal line EMA9 of the MACD line.
            List<float> ema12 = Technical_Indicators.EMA(close, 12);
            List<float> ema26 = Technical_Indicators.EMA(close, 26);
            List<float> macd = ema12.Zip(ema26, (a, b) => a - b).ToList();
            List<float> signal = Technical_Indicators.EMA(macd, 9);

            v.PriceAboveSMA30 = close[last] > sma30[last];
            v.SMA7AboveSMA20AboveSMA30 = sma7[last] > sma20[last] && sma20[last] > sma30[last];
            v.ADXAbove20 = adx[last] > 20;
            v.MACDCrossesPositive = macd[last] > signal[last] && !(macd[last - 1] > signal[last - 1]);
            v.VolumeAboveAverage = volume[last] > volume.Average();

            bool[] met = { v.PriceAboveSMA30, v.SMA7AboveSMA20AboveSMA30, v.ADXAbove20, v.MACDCrossesPositive, v.VolumeAboveAverage };
            v.Score = 2 * met.Count(m => m);

            // The bands and actions of Text_files.Trend_Scores().
            if (v.Score >= 8)
            {
                v.Band = "Strong Bullish";
                v.Action = "Look for BUY opportunities";
            }
            else if (v.Score >= 6)
            {
                v.Band = "Moderate Bullish";
                v.Action = "Early entry possible";
            }
            else if (v.Score >= 4)
            {
                v.Band = "Neutral";
                v.Action = "Avoid trend strategies";
            }
            else if (v.Score >= 2)
            {
                v.Band = "Moderate Bearish";
                v.Action = "Be cautious with longs";
            }
            else
            {
                v.Band = "Strong Bearish";
                v.Action = "Look for SELL / short";
            }

            if (met.All(m => m))
                v.Signal = "BUY";
            else if (sma7[last - 1] >= sma20[last - 1] && sma7[last] < sma20[last])
                v.Signal = "SELL";
            else
                v.Signal = "HOLD";
            return v;
        }

        public void SetupUserInterface()
        {
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            // Set again after the border style, which can take the frame out of the client area.
            ClientSize = new Size(560, 420);
            StartPosition = FormStartPosition.CenterScreen;

            txt_Result = new TextBox()
            {
                Left = 20,
                Top = 20,
                Width = 520,
                Height = 320,
                Multiline = true,
                ReadOnly = true,
                // Not a tab stop, so the text is not selected when the window opens.
                TabStop = false,
                ScrollBars = ScrollBars.Vertical,
                Font = new Font("Segoe UI", 12F, FontStyle.Bold)
            };

            // set up button to close the window
            Btn_Close = new Button() { Left = 390, Top = 360, Width = 150, Height = 40 };
            Btn_Close.BackColor = Color.Red;
            Btn_Close.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            Btn_Close.Text = "Close";

            Controls.Add(txt_Result);
            Controls.Add(Btn_Close);

            Btn_Close.Click += Btn_Close_Clicked;
        }

        /// <summary>Shows in the text box the judgement of the company that the given Form1 shows.</summary>
        public void ShowJudgement(Form1 f)
        {
            string text = f.Company1 + "\r\n" + "\r\n";
            Verdict v = Judge(f.lst_c1Closing, f.lst_c1high, f.lst_c1low, f.lst_c1volume);
            if (!v.EnoughData)
            {
                text += "Not enough data: the Trading Engine needs at least " + MinimumDays + " days of prices.";
            }
            else
            {
                text += "Price > SMA30:  " + MetText(v.PriceAboveSMA30) + "\r\n" +
                        "SMA7 > SMA20 > SMA30:  " + MetText(v.SMA7AboveSMA20AboveSMA30) + "\r\n" +
                        "ADX > 20:  " + MetText(v.ADXAbove20) + "\r\n" +
                        "MACD crosses positive:  " + MetText(v.MACDCrossesPositive) + "\r\n" +
                        "Volume above average:  " + MetText(v.VolumeAboveAverage) + "\r\n" +
                        "\r\n" +
                        "Trend Score:  " + v.Score + " / 10" + "\r\n" +
                        v.Band + ":  " + v.Action + "\r\n" +
                        "\r\n" +
                        "Verdict:  " + v.Signal;
            }
            txt_Result.Text = text;
        }

        private static string MetText(bool met)
        {
            return met ? "met" : "not met";
        }

        public void Btn_Close_Clicked(object sender, EventArgs e)
        {
            this.Close();
        }

    }  // End of Class
}   // End of Namespace
