using System.Windows;
using System.Windows.Controls;


namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for Evaporator3.xaml
    /// </summary>
    public partial class Evaporator3 : HVACControl
    {
        public Evaporator3()
        {
            // Builds the LayoutRoot grid declared in the XAML.
            InitializeComponent();
        }
    }
}
