/*
 * WPF code-behind for a user control whose visible content is defined entirely in its XAML markup.
 */
namespace XControls {
    using System.Windows.Controls;

    /// <summary>
    /// ScrewControllerItemForIxraraTemplate
    /// </summary>
    public partial class ScrewControllerItemForIxraraTemplate : UserControl {

        public ScrewControllerItemForIxraraTemplate() {
            // Builds the element tree declared in the XAML; without this call the control shows
            // nothing.
            InitializeComponent();
        }
    }
}
