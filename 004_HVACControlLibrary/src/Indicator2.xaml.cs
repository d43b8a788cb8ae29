using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for Indicator2.xaml
    /// </summary>
    public partial class Indicator2 : HVACControl
    {
        public Indicator2()
        {
            // InitializeComponent builds the LayoutRoot Canvas from Indicator2.xaml; skip it and
            // nothing renders.
            InitializeComponent();

        }
    }
}
