using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for Gauge.xaml
    /// </summary>
    public partial class Gauge : HVACControl
    {
        public Gauge()
        {
            // InitializeComponent loads Gauge.xaml, whose root must stay HVACControl to match.
            InitializeComponent();
        }
    }
}
