/*
 * Declares three private delegate types in this partial detail view class: one taking a border and
 * a flag, one a row definition and a flag, and one ten doubles.
 */
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_HVACCO2License_DDC470_V103.xaml
    /// </summary>
    public partial class DV_HVACCO2License_DDC470_V103 : BaseDetailView
    {
        private delegate void SetHVACStateDelegate(System.Windows.Controls.Border bd, bool bHVACState);
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(System.Windows.Controls.RowDefinition rdef, bool bShow);
        /// <summary>
        /// The ten values are positional, so every call must pass all ten in order.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10);
    }
}
