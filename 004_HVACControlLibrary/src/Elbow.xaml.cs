using System.Windows;
using System.Windows.Controls;


namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for Elbow.xaml
    /// </summary>
    public partial class Elbow : HVACControl
    {
        public Elbow()
        {
            // Builds the LayoutRoot viewbox declared in the XAML.
            InitializeComponent();
        }
    }
}
