using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for FlowDirection.xaml
    /// </summary>
    public partial class FlowDirection : HVACControl
    {
        /// <summary>
        /// Inside this namespace the name FlowDirection means this class, not the WPF enum.
        /// </summary>
        public FlowDirection()
        {
            InitializeComponent();
        }
    }
}
