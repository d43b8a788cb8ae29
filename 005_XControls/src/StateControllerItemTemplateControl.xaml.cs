/*
 * Builds a controller-item template view from its XAML and merges the current XLang language
 * dictionary into its resources for localized text.
 */
using System.Windows;
using System.Windows.Controls;

using System.Windows.Threading;
namespace XControls
{
    public partial class StateControllerItemTemplateControl : UserControl
    {
        public StateControllerItemTemplateControl()
        {
            InitializeComponent();
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }
    }
}
