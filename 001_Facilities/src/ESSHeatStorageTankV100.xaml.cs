/*
 * Code-behind for a control that, once InitializeComponent has loaded its XAML, keeps the model
 * stored under the resource key "model" for callers of GetModel and merges the language dictionary
 * into its resources.
 */
using System.Windows.Media.Animation;

namespace Facilities
{
    /// <summary>
    /// Interaction logic for ESSHeatStorageTankV100.xaml
    /// </summary>
    public partial class ESSHeatStorageTankV100 : BaseAnimation
    {
        private ESSHeatStorageTankV100Model model;

        public ESSHeatStorageTankV100()
        {
            InitializeComponent();

            this.model = this.Resources["model"] as ESSHeatStorageTankV100Model;

            this.SetLanguage();
        }

        public ESSHeatStorageTankV100Model GetModel()
        {
            return this.model;
        }

        private void SetLanguage()
        {
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }
    }
}
