/*
 * Declares three delegate types nested in the partial detail view class: one taking a Border and a
 * bool, one taking a RowDefinition and a bool, and one taking ten doubles.
 */
using System.Windows;
using System.Windows.Controls;
using XLanguage;

namespace XProtocol.DetailView
{
    public partial class DV_HVACCO2VentCtrlSylenixNorremexDDC470_V100 : BaseDetailView
    {
        delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Any method bound to this delegate must accept exactly ten double parameters, and callers
        /// must pass all ten values positionally.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4,
                                                double value5, double value6, double value7, double value8,
                                                double value9, double value10);
    }
}
