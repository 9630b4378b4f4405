using System.Windows.Forms;

namespace Stock_Analysis.My
{
    /// <summary>
    /// The Visual Basic My namespace that the converted files use: default form instances and the
    /// Computer object.
    /// </summary>
    internal static class MyProject
    {
        public static readonly Microsoft.VisualBasic.Devices.Computer Computer = new Microsoft.VisualBasic.Devices.Computer();

        /// <summary>
        /// Default instances: each form is created on first use, and again after it was disposed.
        /// </summary>
        internal static class Forms
        {
            private static Form1 m_Form1;
            private static RegisterProgram m_RegisterProgram;
            private static TradingEngine m_TradingEngine;
            private static frmLoading m_frmLoading;

            public static Form1 Form1 => Create(ref m_Form1);
            public static RegisterProgram RegisterProgram => Create(ref m_RegisterProgram);
            public static TradingEngine TradingEngine => Create(ref m_TradingEngine);
            public static frmLoading frmLoading => Create(ref m_frmLoading);

            private static T Create<T>(ref T instance) where T : Form, new()
            {
                if (instance == null || instance.IsDisposed)
                    instance = new T();
                return instance;
            }
        }
    }
}

namespace Stock_Analysis.My.Resources
{
    /// <summary>
    /// Holds the program's resources; it has none, and Form1.Controls.cs imports the namespace.
    /// </summary>
    internal static class Resources
    {
    }
}
