using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for HighReceiverTank.xaml
    /// </summary>
    public partial class HighReceiverTank : HVACControl
    {
        public HighReceiverTank()
        {
            // InitializeComponent builds the LayoutRoot Grid declared in HighReceiverTank.xaml;
            // skip it and nothing renders.
            InitializeComponent();
        }
    }
}
