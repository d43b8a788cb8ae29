/*
 * Loads its XAML, keeps the resource keyed "model" for GetModel and then merges the language
 * dictionary into its resources; the model lookup must follow InitializeComponent, which creates
 * those resources.
 */
namespace Facilities
{
    /// <summary>
    /// Interaction logic for ESSHeatpumpV600.xaml
    /// </summary>
    public partial class ESSHeatpumpV600 : BaseAnimation
    {
        private ESSHeatpumpV600Model model;

        public ESSHeatpumpV600()
        {
            InitializeComponent();

            this.model = this.Resources["model"] as ESSHeatpumpV600Model;

            this.SetLanguage();
        }

        public ESSHeatpumpV600Model GetModel()
        {
            return this.model;
        }

        private void SetLanguage()
        {
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }
    }
}
