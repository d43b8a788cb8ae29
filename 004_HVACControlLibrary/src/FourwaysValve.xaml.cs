/*
 * Four-way valve control that only loads its XAML and derives directly from UserControl rather
 * than HVACControl.
 */
using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
    public partial class FourwaysValve : UserControl
    {
        public FourwaysValve()
        {
            InitializeComponent();
        }
    }
}
