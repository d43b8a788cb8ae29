using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for Gauge2.xaml
    /// </summary>
    public partial class Gauge2 : HVACControl
    {
        public Gauge2()
        {
            // Loads Gauge2.xaml, which declares no content element, unlike the first Gauge.
            InitializeComponent();
        }
    }
}
