using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for Gauge3.xaml
    /// </summary>
    public partial class Gauge3 : HVACControl
    {
        public Gauge3()
        {
            // Loads Gauge3.xaml, which declares no content element, unlike the first Gauge.
            InitializeComponent();
        }
    }
}
