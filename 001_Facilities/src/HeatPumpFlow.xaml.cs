using System.Windows;
using System.Windows.Controls;

namespace Facilities
{
    /// <summary>
    /// HeatPumpFlow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class HeatPumpFlow : BaseAnimation
    {
        /// <summary>
        /// Adds no content, so this panel stays empty.
        /// </summary>
        public HeatPumpFlow()
        {
        }
    }
}
