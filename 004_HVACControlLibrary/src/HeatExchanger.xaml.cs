using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for HeatExchanger.xaml
    /// </summary>
    public partial class HeatExchanger : HVACControl
    {
        public HeatExchanger()
        {
            // HeatExchanger.xaml declares no child elements, so this symbol starts with empty
            // content.
            InitializeComponent();
        }
    }
}
