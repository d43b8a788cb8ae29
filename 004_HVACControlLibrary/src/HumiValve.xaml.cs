using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for HumiValve.xaml
    /// </summary>
    public partial class HumiValve : HVACControl
    {
        public HumiValve()
        {
            // InitializeComponent builds the LayoutRoot Canvas from HumiValve.xaml; skip it and
            // nothing renders.
            InitializeComponent();

        }
    }
}
