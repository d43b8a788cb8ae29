using System.Windows;
using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for HC1.xaml
    /// </summary>
    public partial class HC1 : HVACControl
    {
        public HC1()
        {
            // InitializeComponent loads the Canvas from HC1.xaml; without it LayoutRoot stays
            // null.
            InitializeComponent();

        }
    }
}
