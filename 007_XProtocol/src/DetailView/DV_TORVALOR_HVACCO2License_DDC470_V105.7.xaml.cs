/*
 * Declares, in one part of a partial detail view deriving from BaseDetailView, three private
 * delegate types that describe method signatures.
 */
using System.Windows;
using System.Windows.Controls;
using Common;
using Facilities;
using HVACControlLibrary;
using System.Timers;
using System.Windows.Threading;
using XControls;
using Microsoft.Win32;

namespace XProtocol.DetailView
{
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V105 : BaseDetailView
    {
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// A matching method must take all ten double values, in this order.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10);
    }
}
