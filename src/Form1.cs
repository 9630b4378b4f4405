/*
 * Holds the state of a stock-charting window that keeps two parallel sets of company data, named
 * c1 and c2. The constructor builds the settings-file path under the local application-data
 * folder. It then creates the chart, panels, list boxes and indicator check boxes, sets trial
 * registration defaults and empty data lists, and calls InitializeComponent last to set the form's
 * own size, font and scaling. Controls are reached through properties whose setters lock on the
 * form. The twelve indicator properties from cb_SMA7 through cb_CCI also move the shared
 * CheckBox_Click handler from the old control to the new one whenever the control is replaced.
 * Company_1 is the only flag the constructor sets true.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Stock_Analysis;

[DesignerGenerated]
public partial class Form1 : System.Windows.Forms.Form
{
    public string VersionNumber;

    /// <summary>
    /// Each underscore-prefixed control field is meant to be reached through the property named in
    /// its attribute. Assigning the field directly skips the setter, and with it the lock and any
    /// Click wiring the setter does.
    /// </summary>
    [AccessedThroughProperty("ComboBoxCompanies")]
    private ComboBox _ComboBoxCompanies;

    [AccessedThroughProperty("Chart1")]
    private Chart _Chart1;

    public string ConfigPath;
    public string SettingsFilePath;

    [AccessedThroughProperty("ChartPanel1")]
    private Panel _ChartPanel1;

    [AccessedThroughProperty("ChartPanel2")]
    private Panel _ChartPanel2;

    [AccessedThroughProperty("cmb_Companies")]
    private ComboBox _cmb_Companies;

    /// <summary>
    /// The colour fields are typed object, so the Color values assigned in the constructor are
    /// boxed. A reader must cast back, as in (Color)ColourAmber, before using one as a colour.
    /// Being readonly, they can only be set during construction.
    /// </summary>
    private readonly object ColourAmber;
    private readonly object ColourBlack;
    private readonly object ColourBlue;

    // Colours
    private readonly object ColourGreen;
    private readonly object ColourRed;

    private readonly object ColourWhite;

    /// <summary>
    /// Neither the constructor nor InitializeComponent assigns this container, which is why Dispose
    /// tests it for null before disposing it.
    /// </summary>
    private System.ComponentModel.IContainer components;
    public bool CrossHairs;

    [AccessedThroughProperty("cb_ATR")]
    private CheckBox _cb_ATR;

    [AccessedThroughProperty("cb_Buy")]
    private CheckBox _cb_Buy;

    [AccessedThroughProperty("cb_boll")]
    private CheckBox _cb_boll;

    [AccessedThroughProperty("cb_CCI")]
    private CheckBox _cb_CCI;

    [AccessedThroughProperty("cb_Closing")]
    private CheckBox _cb_Closing;

    [AccessedThroughProperty("cb_CrossHairs")]
    private CheckBox _cb_CrossHairs;

    [AccessedThroughProperty("cb_MarketBehavior")]
    private CheckBox _cb_MarketBehavior;

    [AccessedThroughProperty("cb_MAS")]
    private CheckBox _cb_MAS;

    [AccessedThroughProperty("cb_ADX")]
    private CheckBox _cb_ADX;

    [AccessedThroughProperty("cb_EMA")]
    private CheckBox _cb_EMA;

    [AccessedThroughProperty("cb_ForecastSignal")]
    private CheckBox _cb_ForecastSignal;

    [AccessedThroughProperty("cb_MACD")]
    private CheckBox _cb_MACD;

    [AccessedThroughProperty("cb_OBV")]
    private CheckBox _cb_OBV;

    [AccessedThroughProperty("cb_PointValues")]
    private CheckBox _cb_PointValues;

    [AccessedThroughProperty("cb_PSAR")]
    private CheckBox _cb_PSAR;

    [AccessedThroughProperty("cb_ROC")]
    private CheckBox _cb_ROC;

    [AccessedThroughProperty("cb_RSI")]
    private CheckBox _cb_RSI;

    [AccessedThroughProperty("cb_SMA7")]
    private CheckBox _cb_SMA7;

    [AccessedThroughProperty("cb_SMA20")]
    private CheckBox _cb_SMA20;

    [AccessedThroughProperty("cb_SMA30")]
    private CheckBox _cb_SMA30;

    [AccessedThroughProperty("cb_SO")]
    private CheckBox _cb_SO;

    [AccessedThroughProperty("cb_Trends")]
    private CheckBox _cb_Trends;

    [AccessedThroughProperty("cb_Volume")]
    private CheckBox _cb_Volume;

    [AccessedThroughProperty("cb_VolX")]
    private CheckBox _cb_VolX;

    [AccessedThroughProperty("cb_WR")]
    private CheckBox _cb_WR;

    [AccessedThroughProperty("lastChecked")]
    private CheckBox _lastChecked;

    [AccessedThroughProperty("lb_c1Dates")]
    private ListBox _lb_c1Dates;

    [AccessedThroughProperty("lb_c2Dates")]
    private ListBox _lb_c2Dates;

    [AccessedThroughProperty("pnl_Main")]
    private Panel _pnl_Main;

    /// <summary>
    /// c1Plots and c2Plots start as empty lists. Every c1 field in the class has a c2 twin of the
    /// same type, so a change to the layout of one company's data needs the matching change on the
    /// other side.
    /// </summary>
    public System.Collections.Generic.List<float> c1Plots;

    /// <summary>
    /// The constructor creates no list for c1yValues or c2yValues, so both stay null until assigned
    /// and cannot be read or added to before then.
    /// </summary>
    public System.Collections.Generic.List<float> c1yValues;

    public System.Collections.Generic.List<float> c2Plots;

    public System.Collections.Generic.List<float> c2yValues;

    /// <summary>
    /// Closing, high, low and volume are kept as separate lists rather than one list of records, so
    /// nothing ties their lengths together. Keeping element n of each list aligned is up to whoever
    /// fills them.
    /// </summary>
    public System.Collections.Generic.List<float> lst_c1Closing;

    public System.Collections.Generic.List<float> lst_c1high;

    public System.Collections.Generic.List<float> lst_c1low;

    public System.Collections.Generic.List<float> lst_c1volume;

    public System.Collections.Generic.List<float> lst_c2Closing;


    public System.Collections.Generic.List<float> lst_c2high;

    public System.Collections.Generic.List<float> lst_c2low;

    public System.Collections.Generic.List<float> lst_c2volume;

    /// <summary>
    /// The constructor does not create lv_Markets, ProviderPanel, tb_Provider, ToolTip1, Register
    /// or btn_TradingEngine, so each stays null until assigned.
    /// </summary>
    public System.Windows.Forms.ListView lv_Markets;

    public string Company1;

    public string Company2;

    public bool Company_1;

    public bool Company_2;

    public int maxDailyRequests;
    // API provider settings
    public int maxHourlyRequests;
    public int nrSeries;

    public bool PointValues;

    /// <summary>
    /// Starts false, with regkey set to "Trial" and RegName to "Trial User", so a fresh form
    /// carries these trial values until something replaces them.
    /// </summary>
    public bool ProgramRegistered;
    public string ProviderMessage;
    public System.Windows.Forms.Panel ProviderPanel;
    public string regkey;
    public string RegName;
    public int RequestCount;
    public bool tStrategies;
    public System.Windows.Forms.RichTextBox tb_Provider;
    public string TxtFile;
    public DateTime LastUpdate;
    public Form1.ConfigData AppConfig;

    public string APIKey;

    public string APIProvider;
    public System.Collections.Generic.List<string> Companies;

    public bool NewDataRequested;

    public System.Collections.Generic.List<string> MyCompanies;
    public System.Collections.Generic.List<float> ClosePrices;
    public System.Collections.Generic.List<System.DateTime> lst_dates;
    public System.Collections.Generic.List<string> lst_c1data;
    public System.Collections.Generic.List<string> lst_c2data;

    private System.Windows.Forms.ToolTip ToolTip1;
    /// <summary>
    /// The new modifier hides the inherited Control.Region, which describes the window's shape,
    /// behind a plain string. Code holding a Form1 reference sees this string. Code holding the
    /// same object as a Control or Form still reaches the window region.
    /// </summary>
    public new string Region;
    public ChartArea Area1;
    public ChartArea Area2;
    public System.DateTime Start_Date;
    public System.DateTime End_Date;
    public int Days;

    /// <summary>
    /// These are int constants. Dividing an int width by them truncates, so 1280 / 1920 gives 0,
    /// and a scale factor has to be computed in floating point, the type ScaleX and ScaleY use.
    /// </summary>
    private const int DESIGN_WIDTH = 1920;
    private const int DESIGN_HEIGHT = 1080;
    /// <summary>
    /// The constructor sets both to 1.0, the neutral factor that leaves any value multiplied by it
    /// unchanged.
    /// </summary>
    private double ScaleX;
    private double ScaleY;

    public Form1()
    {
        // Subscribed before anything else. Load is raised only when the form is first about to be
        // displayed, well after the constructor returns, so form1_Load can rely on every field set
        // below.
        base.Load += this.form1_Load;
        // Determine the path for storing the config file
        this.ConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Conversions.ToString(Path.DirectorySeparatorChar) + "StockTrader\\Config\\";
        // Example: with a local application-data folder of C:\AppData\Local, ConfigPath becomes
        // C:\AppData\Local\StockTrader\Config\. Because that already ends in a separator,
        // Path.Combine adds none, giving
        // C:\AppData\Local\StockTrader\Config\StockTraderConfig.csv. Only the first separator
        // comes from Path.DirectorySeparatorChar; the others are literal backslashes.
        this.SettingsFilePath = Path.Combine(this.ConfigPath, "StockTraderConfig.csv");

        // UI Controls (initialized to avoid null when referenced)
        this.pnl_Main = new Panel();
        this.Chart1 = new Chart();
        this.ChartPanel1 = new Panel();
        this.ChartPanel2 = new Panel();
        this.lb_c1Dates = new ListBox();
        this.lb_c2Dates = new ListBox();
        this.cb_Buy = new CheckBox();
        this.cb_CrossHairs = new CheckBox();
        this.cb_PointValues = new CheckBox();
        // These assignments go through the properties, not the backing fields. For cb_SMA7 through
        // cb_CCI, that is what subscribes CheckBox_Click to each new check box as it is created.
        this.cb_SMA7 = new CheckBox();
        this.cb_SMA20 = new CheckBox();
        this.cb_SMA30 = new CheckBox();
        this.cb_Closing = new CheckBox();
        this.cb_boll = new CheckBox();
        this.cb_RSI = new CheckBox();
        this.cb_EMA = new CheckBox();
        this.cb_ADX = new CheckBox();
        this.cb_SO = new CheckBox();
        this.cb_ROC = new CheckBox();
        this.cb_OBV = new CheckBox();
        this.cb_CCI = new CheckBox();
        this.cb_ATR = new CheckBox();
        this.cb_PSAR = new CheckBox();
        this.cb_WR = new CheckBox();
        this.cb_Volume = new CheckBox();
        this.cb_MAS = new CheckBox();
        this.cb_VolX = new CheckBox();
        this.cb_ForecastSignal = new CheckBox();
        this.cb_MarketBehavior = new CheckBox();
        this.cb_Trends = new CheckBox();
        this.cb_MACD = new CheckBox();

        // State / configuration
        this.ProgramRegistered = false;
        this.regkey = "Trial";
        this.RegName = "Trial User";

        // Each list starts empty, so its Count is 0 and indexing into it throws until data has
        // been added.
        this.lst_dates = new List<DateTime>();
        this.lst_c1data = new List<string>();
        this.lst_c1Closing = new List<float>();
        this.lst_c1volume = new List<float>();
        this.lst_c1high = new List<float>();
        this.lst_c1low = new List<float>();
        this.lst_c2data = new List<string>();
        this.lst_c2Closing = new List<float>();
        this.lst_c2volume = new List<float>();
        this.lst_c2high = new List<float>();
        this.lst_c2low = new List<float>();
        this.Companies = new List<string>();
        this.MyCompanies = new List<string>();
        this.ClosePrices = new List<float>();
        this.tStrategies = false;

        this.i = 0;
        this.nrSeries = 0;

        this.IndexSelected = false;
        this.SeriesName = "";

        // Each of these lines stores the bool default, so a fresh form begins with every Ch
        // switch, CrossHairs and PointValues off.
        this.ChCrossHairs = false;
        this.ChPointValues = false;
        this.ChBuy = false;
        this.ChVolume = false;
        this.ChSM7 = false;
        this.ChSM20 = false;
        this.ChSM30 = false;
        this.ChClosing = false;
        this.ChBoll = false;
        this.ChWIL = false;
        this.ChPSAR = false;
        this.ChEMA = false;
        this.ChMACD = false;
        this.ChADX = false;
        this.ChRSI = false;
        this.ChSO = false;
        this.ChROC = false;
        this.ChOBV = false;
        this.ChATR = false;
        this.ChPP = false;
        this.ChCCI = false;
        this.CrossHairs = false;
        this.PointValues = false;

        this.Pass2 = false;
        this.chMAS = false;
        this.chTrends = false;
        this.Company_1 = true;
        this.Company_2 = false;
        this.APIKey = "";
        this.NewDataRequested = false;

        // The string passed in becomes each ChartArea's Name. A chart's ChartAreas collection, and
        // a series' ChartArea property, use that name to find the area.
        this.Area1 = new ChartArea("Area1");
        this.Area2 = new ChartArea("Area2");

        this.c1Plots = new List<float>();
        this.c2Plots = new List<float>();

        // Both buttons are created with their display text before InitializeComponent runs, so
        // load-time code finds them non-null.
        this.CompareButton = new ToolStripDropDownButton("Compare");
        this.StrategyButton = new ToolStripDropDownButton("Market Strategies");

        this.ScaleX = 1d;
        this.ScaleY = 1d;
        this.ColourBlack = Color.Black;
        this.ColourRed = Color.Red;
        this.ColourGreen = Color.LawnGreen;
        this.ColourAmber = Color.Orange;
        this.ColourWhite = Color.White;
        this.ColourBlue = Color.SkyBlue;

        // Runs after every field above has been set, so the size, font and scaling it applies are
        // the last changes made during construction.
        this.InitializeComponent();
    }

    [DebuggerNonUserCode]
    protected override void Dispose(bool disposing)
    {
        // The finally block makes base.Dispose run even if disposing the component container
        // throws, so the form's own handle and resources are still released.
        try
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// With AutoScaleMode.Font, WinForms compares the runtime font's measured size to
    /// AutoScaleDimensions (10 by 21) and scales by the ratio. For example, a font measuring 12.5
    /// by 26.25 gives a factor of 1.25 in both directions, turning the 935 by 469 client area into
    /// about 1169 by 586. SuspendLayout and ResumeLayout(false) batch these changes so layout does
    /// not run after each one.
    /// </summary>
    [DebuggerStepThrough]
    private void InitializeComponent()
    {
        base.SuspendLayout();
        base.AutoScaleDimensions = new System.Drawing.SizeF(10f, 21f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(935, 469);
        base.Font = new System.Drawing.Font("Segoe UI", 12f, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, 0);
        base.Margin = new Padding(4);
        base.Name = "Form1";
        base.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Form1";
        base.ResumeLayout(performLayout: false);
    }

    internal virtual System.Windows.Forms.ComboBox ComboBoxCompanies
    {
        get
        {
            return this._ComboBoxCompanies;
        }
        // Synchronized makes this setter lock on the form instance itself, so concurrent sets on
        // one form run one at a time. The getter takes no lock.
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            this._ComboBoxCompanies = value;
        }
    }

    public virtual Panel pnl_Main
    {
        get
        {
            return this._pnl_Main;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            this._pnl_Main = value;
        }
    }

    public virtual Chart Chart1
    {
        get
        {
            return this._Chart1;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            this._Chart1 = value;
        }
    }

    public virtual Panel ChartPanel1
    {
        get
        {
            return this._ChartPanel1;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            this._ChartPanel1 = value;
        }
    }

    public virtual Panel ChartPanel2
    {
        get
        {
            return this._ChartPanel2;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            this._ChartPanel2 = value;
        }
    }

    public virtual System.Windows.Forms.ComboBox cmb_Companies
    {
        get
        {
            return this._cmb_Companies;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            this._cmb_Companies = value;
        }
    }

    private System.Windows.Forms.ListBox lb_c1Dates
    {
        get
        {
            return this._lb_c1Dates;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            this._lb_c1Dates = value;
        }
    }

    private System.Windows.Forms.ListBox lb_c2Dates
    {
        get
        {
            return this._lb_c2Dates;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            this._lb_c2Dates = value;
        }
    }


    /// <summary>
    /// Unlike the twelve indicator check boxes below, this setter, like those of cb_CrossHairs and
    /// cb_PointValues, only stores the control and attaches no Click handler.
    /// </summary>
    private System.Windows.Forms.CheckBox cb_Buy
    {
        get
        {
            return this._cb_Buy;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            this._cb_Buy = value;
        }
    }

    private System.Windows.Forms.CheckBox cb_CrossHairs
    {
        get
        {
            return this._cb_CrossHairs;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            this._cb_CrossHairs = value;
        }
    }

    private System.Windows.Forms.CheckBox cb_PointValues
    {
        get
        {
            return this._cb_PointValues;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            this._cb_PointValues = value;
        }
    }

    private System.Windows.Forms.CheckBox cb_SMA7
    {
        get
        {
            return this._cb_SMA7;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            // Unsubscribing the outgoing check box before storing the new one keeps each control
            // subscribed at most once through this setter. Traced: the constructor's first
            // assignment finds _cb_SMA7 null, skips the removal and subscribes the new box.
            // Assigning a second box later unsubscribes the first and subscribes the second.
            // Assigning null only unsubscribes. The setters for cb_SMA20 through cb_CCI repeat
            // this pattern on their own fields.
            EventHandler obj = this.CheckBox_Click;
            CheckBox cb_SMA = this._cb_SMA7;
            if (cb_SMA != null)
            {
                cb_SMA.Click -= obj;
            }
            this._cb_SMA7 = value;
            cb_SMA = this._cb_SMA7;
            if (cb_SMA != null)
            {
                cb_SMA.Click += obj;
            }
        }
    }

    private System.Windows.Forms.CheckBox cb_SMA20
    {
        get
        {
            return this._cb_SMA20;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler obj = this.CheckBox_Click;
            CheckBox cb_SMA = this._cb_SMA20;
            if (cb_SMA != null)
            {
                cb_SMA.Click -= obj;
            }
            this._cb_SMA20 = value;
            cb_SMA = this._cb_SMA20;
            if (cb_SMA != null)
            {
                cb_SMA.Click += obj;
            }
        }
    }

    private System.Windows.Forms.CheckBox cb_SMA30
    {
        get
        {
            return this._cb_SMA30;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler obj = this.CheckBox_Click;
            CheckBox cb_SMA = this._cb_SMA30;
            if (cb_SMA != null)
            {
                cb_SMA.Click -= obj;
            }
            this._cb_SMA30 = value;
            cb_SMA = this._cb_SMA30;
            if (cb_SMA != null)
            {
                cb_SMA.Click += obj;
            }
        }
    }

    private System.Windows.Forms.CheckBox cb_Closing
    {
        get
        {
            return this._cb_Closing;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler obj = this.CheckBox_Click;
            // The local shares the property's name and shadows it inside the setter, so cb_Closing
            // here means the local. Only this._cb_Closing names the field, which keeps the setter
            // from calling itself.
            CheckBox cb_Closing = this._cb_Closing;
            if (cb_Closing != null)
            {
                cb_Closing.Click -= obj;
            }
            this._cb_Closing = value;
            cb_Closing = this._cb_Closing;
            if (cb_Closing != null)
            {
                cb_Closing.Click += obj;
            }
        }
    }

    private System.Windows.Forms.CheckBox cb_boll
    {
        get
        {
            return this._cb_boll;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler obj = this.CheckBox_Click;
            CheckBox cb_boll = this._cb_boll;
            if (cb_boll != null)
            {
                cb_boll.Click -= obj;
            }
            this._cb_boll = value;
            cb_boll = this._cb_boll;
            if (cb_boll != null)
            {
                cb_boll.Click += obj;
            }
        }
    }


    private System.Windows.Forms.CheckBox cb_RSI
    {
        get
        {
            return this._cb_RSI;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler obj = this.CheckBox_Click;
            CheckBox cb_RSI = this._cb_RSI;
            if (cb_RSI != null)
            {
                cb_RSI.Click -= obj;
            }
            this._cb_RSI = value;
            cb_RSI = this._cb_RSI;
            if (cb_RSI != null)
            {
                cb_RSI.Click += obj;
            }
        }
    }

    private System.Windows.Forms.CheckBox cb_EMA
    {
        get
        {
            return this._cb_EMA;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler obj = this.CheckBox_Click;
            CheckBox cb_EMA = this._cb_EMA;
            if (cb_EMA != null)
            {
                cb_EMA.Click -= obj;
            }
            this._cb_EMA = value;
            cb_EMA = this._cb_EMA;
            if (cb_EMA != null)
            {
                cb_EMA.Click += obj;
            }
        }
    }

    private System.Windows.Forms.CheckBox cb_ADX
    {
        get
        {
            return this._cb_ADX;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler obj = this.CheckBox_Click;
            CheckBox cb_ADX = this._cb_ADX;
            if (cb_ADX != null)
            {
                cb_ADX.Click -= obj;
            }
            this._cb_ADX = value;
            cb_ADX = this._cb_ADX;
            if (cb_ADX != null)
            {
                cb_ADX.Click += obj;
            }
        }
    }

    private System.Windows.Forms.CheckBox cb_SO
    {
        get
        {
            return this._cb_SO;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler obj = this.CheckBox_Click;
            CheckBox cb_SO = this._cb_SO;
            if (cb_SO != null)
            {
                cb_SO.Click -= obj;
            }
            this._cb_SO = value;
            cb_SO = this._cb_SO;
            if (cb_SO != null)
            {
                cb_SO.Click += obj;
            }
        }
    }

    private System.Windows.Forms.CheckBox cb_ROC
    {
        get
        {
            return this._cb_ROC;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler obj = this.CheckBox_Click;
            CheckBox cb_ROC = this._cb_ROC;
            if (cb_ROC != null)
            {
                cb_ROC.Click -= obj;
            }
            this._cb_ROC = value;
            cb_ROC = this._cb_ROC;
            if (cb_ROC != null)
            {
                cb_ROC.Click += obj;
            }
        }
    }

    private System.Windows.Forms.CheckBox cb_OBV
    {
        get
        {
            return this._cb_OBV;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler obj = this.CheckBox_Click;
            CheckBox cb_OBV = this._cb_OBV;
            if (cb_OBV != null)
            {
                cb_OBV.Click -= obj;
            }
            this._cb_OBV = value;
            cb_OBV = this._cb_OBV;
            if (cb_OBV != null)
            {
                cb_OBV.Click += obj;
            }
        }
    }

    private System.Windows.Forms.CheckBox cb_CCI
    {
        get
        {
            return this._cb_CCI;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler obj = this.CheckBox_Click;
            CheckBox cb_CCI = this._cb_CCI;
            if (cb_CCI != null)
            {
                cb_CCI.Click -= obj;
            }
            this._cb_CCI = value;
            cb_CCI = this._cb_CCI;
            if (cb_CCI != null)
            {
                cb_CCI.Click += obj;
            }
        }
    }


    public int i;
    public bool IndexSelected;
    /// <summary>
    /// These three are static, so they are shared by every Form1 instance. The constructor never
    /// resets them: Startdate and EndDate begin at default(DateTime), LoadingData at false, and a
    /// value set through one form is seen by all others.
    /// </summary>
    public static System.DateTime Startdate;
    public static System.DateTime EndDate;
    public string SeriesName;
    public static bool LoadingData;

    public bool ChCrossHairs;
    public bool ChPointValues;
    public bool ChBuy;
    public bool ChVolume;
    public bool ChSM7;
    public bool ChSM20;
    public bool ChSM30;
    public bool ChClosing;
    public bool ChBoll;
    public bool ChWIL;
    public bool ChPSAR;

    private System.Windows.Forms.ToolStripMenuItem Register;
    public bool ChEMA;
    public bool ChMACD;
    public bool ChADX;
    public bool ChRSI;
    public bool ChSO;
    public bool ChROC;
    public bool ChOBV;
    public bool ChATR;
    public bool ChPP;
    public bool ChCCI;
    private System.Windows.Forms.ToolStripDropDownButton btn_TradingEngine;
    public System.Windows.Forms.ToolStripDropDownButton CompareButton;
    public System.Windows.Forms.ToolStripDropDownButton StrategyButton;

    /// <summary>
    /// Names are case-sensitive. chMAS and chTrends begin with a lower-case c, unlike the Ch
    /// indicator flags above, and the constructor sets both false together with Pass2.
    /// </summary>
    public bool Pass2;
    public bool chMAS;
    public bool chTrends;
    /// <summary>
    /// The constructor does not assign StartIndex, so it starts at the int default of 0.
    /// </summary>
    public int StartIndex;
}
