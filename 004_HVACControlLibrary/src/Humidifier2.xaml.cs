using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for Humidifier2.xaml
    /// </summary>
    public partial class Humidifier2 : HVACControl
    {
        public Humidifier2()
        {
            // InitializeComponent builds the LayoutRoot Grid from Humidifier2.xaml; skip it and
            // nothing renders.
            InitializeComponent();

        }
    }
}
