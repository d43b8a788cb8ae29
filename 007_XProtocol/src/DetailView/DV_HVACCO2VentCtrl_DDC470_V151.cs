/*
 * Declares private delegate types inside a partial detail view class derived from BaseDetailView,
 * fixing the parameter lists that matching methods must have.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.XPath;

using Microsoft.Win32;
using System.Timers;

using Common;
using XLanguage;
using Util;
using DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Filters;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;

using HVACControlLibrary;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_HVACCO2VentCtrl_DDC470_V151.xaml
    /// </summary>
    public partial class DV_HVACCO2VentCtrl_DDC470_V151 : BaseDetailView
    {
        #region Delegate Method
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// A matching method is handed the RowDefinition and a bool flag, so it does not look the
        /// row up itself.
        /// </summary>
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Takes exactly ten doubles by position, so adding or dropping a value means changing this
        /// signature and every method bound to it.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10);
        #endregion
    }
}
