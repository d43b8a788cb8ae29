using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for HotGas.xaml
    /// </summary>
    public partial class HotGas : HVACControl
    {
        public HotGas()
        {
            // InitializeComponent builds the LayoutRoot Grid from HotGas.xaml; skip it and nothing
            // renders.
            InitializeComponent();

        }
    }
}
