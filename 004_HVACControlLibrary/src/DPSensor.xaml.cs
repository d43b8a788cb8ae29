using System.Windows;
using System.Windows.Controls;


namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for DPSensor.xaml
    /// </summary>
    public partial class DPSensor : HVACControl
    {
        public DPSensor()
        {
            // Builds the empty LayoutRoot canvas declared in the XAML.
            InitializeComponent();
        }
    }
}
