using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for Evaporator5.xaml
    /// </summary>
    public partial class Evaporator5 : HVACControl
    {
        /// <summary>
        /// InitializeComponent loads Evaporator5.xaml, whose root must stay HVACControl to match.
        /// </summary>
        public Evaporator5()
        {
            InitializeComponent();
        }
    }
}
