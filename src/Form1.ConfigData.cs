/*
 * Asks for fresh trading data by setting a request flag and a start date of yesterday, then awaits
 * the loading queue until it finishes. ConfigData is a value type that holds a flat set of public
 * boolean switches and one static sequence shared by every copy.
 */
using System;
using System.Numerics;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.VisualBasic;
using Stock_Analysis.My;



namespace Stock_Analysis
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Asks the queue for new data from yesterday on; ReLoad Trading Data awaits it before it
        /// reads the company again.
        /// </summary>
        public async Task RequestNewTradingData()
        {
            NewDataRequested = true;
            // Date drops the time of day before one day is subtracted, so a run at 15:30 on a
            // Wednesday gives Tuesday 00:00.
            Startdate = DateAndTime.Now.Date.AddDays(-1);

            //  Load Stockdata and trades
            await LoadTradingData.ProcessQueue();
        }

        /// <summary>
        /// As a struct, assigning it copies every flag, and each flag starts false.
        /// </summary>
        public struct ConfigData
        {
            /// <summary>
            /// Static, so it belongs to the type rather than to any copy, and it stays null until
            /// something assigns it.
            /// </summary>
            internal static IEnumerable<object> items;
            public bool ChBuy;
            public bool ChVolume;
            public bool ChSM7;
            public bool ChSM20;
            public bool ChSM30;
            public bool ChClosing;
            public bool ChBoll;
            public bool ChWIL;
            public bool ChPSAR;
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
            public bool CrossHairs;
            public bool PointValues;
        }
    }
}
