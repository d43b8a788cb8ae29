/*
 * Humidifier control with no state of its own; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
    public partial class Humidifier3 : HVACControl
    {
        public Humidifier3()
        {
            InitializeComponent();
        }
    }
}
