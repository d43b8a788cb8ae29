/*
 * Constructs the HighReceiverTank2 control, an HVACControl, by loading its XAML-defined content
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for HighReceiverTank2.xaml
    /// </summary>
    public partial class HighReceiverTank2 : HVACControl
    {
        public HighReceiverTank2()
        {
            InitializeComponent();
        }
    }
}
