using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for HeatExchanger2.xaml
    /// </summary>
    public partial class HeatExchanger2 : HVACControl
    {
        public HeatExchanger2()
        {
            // InitializeComponent builds the LayoutRoot Canvas declared in HeatExchanger2.xaml;
            // skip it and nothing renders.
            InitializeComponent();

        }
    }
}
