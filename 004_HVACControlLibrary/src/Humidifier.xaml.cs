using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for Humidifier.xaml
    /// </summary>
    public partial class Humidifier : HVACControl
    {
        public Humidifier()
        {
            // InitializeComponent builds the LayoutRoot Grid from Humidifier.xaml; skip it and
            // nothing renders.
            InitializeComponent();

        }
    }
}
