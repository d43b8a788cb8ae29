/*
 * One part of a partial detail view class deriving from BaseDetailView, adding only the private
 * string field di1AlarmName.
 */
using MVVMBase.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.DetailView
{
    /// <summary> 
    /// [23/11/03] 워터 디프로스트 UI 통합
    /// </summary>
    
    #region 2023/11/11 : Bitzer 4Cycles Week Update
    public partial class DV_SCCoolerBitzer4cyclesMultiV123 : BaseDetailView
    {
        /// <summary>
        /// With no initializer, this holds null until assigned.
        /// </summary>
        private string di1AlarmName;
        #endregion 2023/11/11 : Bitzer 4Cycles Week Update
    }
}
