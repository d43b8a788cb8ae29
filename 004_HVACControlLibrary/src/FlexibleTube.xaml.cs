using System.Windows.Controls;

namespace HVACControlLibrary
{
    /// <summary>
    /// Interaction logic for FlexibleTube.xaml
    /// </summary>
    public partial class FlexibleTube : HVACControl
    {
        public FlexibleTube()
        {
            // Loads FlexibleTube.xaml; the base declared there must stay HVACControl too.
            InitializeComponent();
        }
    }
}
