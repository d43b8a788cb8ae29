using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for HPS.xaml
    /// </summary>
    public partial class HPS : HVACControl
    {
        public HPS()
        {
            // InitializeComponent loads the Grid from HPS.xaml; without it LayoutRoot stays null.
            InitializeComponent();

        }
    }
}
