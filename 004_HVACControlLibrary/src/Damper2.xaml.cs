using System.Windows;
using System.Windows.Controls;


namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for Damper2.xaml
    /// </summary>
    public partial class Damper2 : HVACControl
    {
        public Damper2()
        {
            // Builds the empty LayoutRoot canvas declared in the XAML.
            InitializeComponent();
        }
    }
}
