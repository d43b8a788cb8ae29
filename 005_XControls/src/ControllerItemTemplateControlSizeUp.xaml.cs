/*
 * Code-behind for a WPF user control that builds its XAML content and then merges the active
 * language dictionary into its own resources.
 */
using System.Windows;
using System.Windows.Controls;
using XLanguage;

namespace XControls
{
	/// <summary>
	/// ControllerItemTemplateControlSizeUp.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class ControllerItemTemplateControlSizeUp : UserControl

	{
		public ControllerItemTemplateControlSizeUp()
		{
			InitializeComponent();
			this.Resources.MergedDictionaries.Add(XLang.Instance.GetLanguageDictionary());
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
		}
	}
}
