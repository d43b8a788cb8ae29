/*
 * Code-behind for a user control that builds its XAML content and then merges the current language
 * dictionary into its own resources.
 */
using XLanguage;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace XControls
{
    /// <summary>
    /// ControllerItemTemplateControl.xaml 的交互逻辑
    /// </summary>
    public partial class ControllerItemTemplateControl : UserControl
    {
        public ControllerItemTemplateControl()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so the language entries come from XLang.Instance at
            // construction time.
            this.Resources.MergedDictionaries.Add(XLang.Instance.GetLanguageDictionary());
        }

        #region Event---UserControl_Loaded
        /// <summary>
        /// Empty body, so loading does nothing beyond construction.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
        #endregion
    }
}
