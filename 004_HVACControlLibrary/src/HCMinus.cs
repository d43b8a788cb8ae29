/*
 * Code-behind for HCMinus; it only loads its markup through InitializeComponent.
 */
using System.Windows;

namespace HVACControlLibrary
{
    /// <summary>
    /// HCMinus.xaml 的互動邏輯
    /// </summary>
    public partial class HCMinus : HVACControl
    {
        public HCMinus()
        {
            InitializeComponent();
        }
    }
}
