/*
 * Declares the Apply event, which the OK button raises so subscribers can act on the chosen
 * settings.
 */
using System;
using Entities= System.Entity;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace UI.Win.Forms.Popup.ReportSetting
{
    public partial class BalanceSheet
    {
        public event EventHandler Apply;
    }
}
