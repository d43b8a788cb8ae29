/*
 * Declares three private delegate types inside one part of a partial detail view class; nothing
 * here creates or invokes them, so they only fix method signatures.
 */
using System.Windows;
using System.Windows.Controls;
using System.Net.NetworkInformation;
using MVVMBase.ViewModel;

namespace XProtocol.DetailView
{
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V100 : BaseDetailView
    {
        #region delegate

        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Any method bound to this delegate must take exactly ten separate double parameters in
        /// this order.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3,
            double value4, double value5, double value6, double value7, double value8, double value9, double value10);
        #endregion
    }
}
