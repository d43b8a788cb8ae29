/*
 * Declares private delegate types in this partial detail view class, naming call signatures for a
 * border state flag, a row visibility flag and a ten-value graph update.
 */
using System.Windows;
using System.Windows.Controls;
using HVACControlLibrary;
using Microsoft.Research.DynamicDataDisplay;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_HVACCO2VentCtrl_DDC470_V150.xaml
    /// </summary>
    public partial class DV_HVACCO2VentCtrl_DDC470_V150 : BaseDetailView
    {
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Takes ten separate double parameters, so any method wrapped by this delegate must accept
        /// exactly ten doubles.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10);
    }
}
