/*
 * Flap control with no state of its own; it only loads its XAML.
 */
using System.Windows;

namespace HVACControlLibrary
{
    public partial class Flap2 : HVACControl
    {
        public Flap2()
        {
            InitializeComponent();
        }
    }
}
