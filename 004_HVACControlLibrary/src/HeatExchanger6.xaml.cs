/*
 * Heat exchanger control that only loads its XAML; it derives from UserControl and exposes no
 * properties.
 */
using System.Windows;
using System.Windows.Controls;
namespace HVACControlLibrary
{
    public partial class HeatExchanger6 : UserControl
    {
        public HeatExchanger6()
        {
            InitializeComponent();
        }
    }
}
