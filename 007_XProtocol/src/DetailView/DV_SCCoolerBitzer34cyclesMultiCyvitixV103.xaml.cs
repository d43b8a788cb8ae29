using System.Windows;
using Facilities;
using XControls;

namespace XProtocol.DetailView
{
    /// <summary>
    ///     DV_SCCoolerBitzer34cyclesMultiCyvitixV103.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCCoolerBitzer34cyclesMultiCyvitixV103 : BaseDetailView
    {
        /// <summary>
        /// Starts as an empty string, so code reading this field before any assignment gets ""
        /// rather than null.
        /// </summary>
        private string di1AlarmName = "";

    }
}
