/*
 * Code-behind for HCPlus; it only loads its markup through InitializeComponent.
 */
using System.Windows;

namespace HVACControlLibrary
{
    /// <summary>
    /// HCPlus.xaml 的互動邏輯
    /// </summary>
    public partial class HCPlus : HVACControl
    {
        public HCPlus()
        {
            InitializeComponent();
        }
    }
}
