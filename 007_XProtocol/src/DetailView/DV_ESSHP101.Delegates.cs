using System.Windows.Controls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build: the three delegates DV_ESSHP101 marshals to the UI thread with,
    /// in the signatures of the methods it binds to them (UpdateRealtimeGraphCall,
    /// UpdateStateCall, ShowMainValueCall).
    /// </summary>
    public partial class DV_ESSHP101 : BaseDetailView
    {
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10, double value11, double value12, double value13, int nUseSensor);
        private delegate void UpdateStateDelegate(Border bd, bool bValue);
        private delegate void ShowMainValueDelegate(RowDefinition rdef, bool bShow);
    }
}
