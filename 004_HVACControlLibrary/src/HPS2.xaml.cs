using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for HPS2.xaml
    /// </summary>
    public partial class HPS2 : HVACControl
    {
        public HPS2()
        {
            // InitializeComponent builds the LayoutRoot Grid from HPS2.xaml; skip it and nothing
            // renders.
            InitializeComponent();

        }
    }
}
