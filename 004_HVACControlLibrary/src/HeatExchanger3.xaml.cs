using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for HeatExchanger3.xaml
    /// </summary>
    public partial class HeatExchanger3 : HVACControl
    {
        public HeatExchanger3()
        {
            // InitializeComponent builds the LayoutRoot Canvas declared in HeatExchanger3.xaml;
            // skip it and nothing renders.
            InitializeComponent();

        }
    }
}
