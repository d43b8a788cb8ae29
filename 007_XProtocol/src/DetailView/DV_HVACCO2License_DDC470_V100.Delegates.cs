/*
 * Declares private delegate types for one partial detail view class: one carries ten double values
 * for the realtime curve, one pairs a Border with an air-conditioner state flag, and one pairs a
 * RowDefinition with a show flag.
 */
using DynamicDataDisplay;
using DynamicDataDisplay.DataSources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACCO2License_DDC470_V100.xaml 的交互逻辑
    /// </summary>
    public partial class DV_HVACCO2License_DDC470_V100 : BaseDetailView
    {
        #region 动态曲线
        /// <summary>
        /// 界面更新曲线
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(
            double value1, double value2, double value3, double value4, double value5,
            double value6, double value7, double value8, double value9, double value10);
        #endregion

        #region 空调状态维护
        /// <summary>
        /// A method called through this delegate receives the Border to change and the boolean
        /// state to apply to it.
        /// </summary>
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        #endregion

        #region 恒温恒湿空调

        /// <summary>
        /// 刷新当前设定值区域中温湿度的显示状态
        /// </summary>
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);

        #endregion
    }
}
