using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for Evaporator6.xaml
    /// </summary>
    public partial class Evaporator6 : HVACControl
    {
        /// <summary>
        /// InitializeComponent loads Evaporator6.xaml, whose root must stay HVACControl to match.
        /// </summary>
        public Evaporator6()
        {
            InitializeComponent();
        }
    }
}
