using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for FilterDrier.xaml
    /// </summary>
    public partial class FilterDrier : HVACControl
    {
        public FilterDrier()
        {
            // Loads FilterDrier.xaml; its root content is a Viewbox, not a Grid.
            InitializeComponent();
        }
    }
}
