using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for ExpansionValve.xaml
    /// </summary>
    public partial class ExpansionValve : HVACControl
    {
        public ExpansionValve()
        {
            // Loads the XAML part; the base declared there must stay HVACControl.
            InitializeComponent();
        }
    }
}
