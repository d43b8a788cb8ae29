/*
 * Builds the heat pump animation from XAML, keeps the "model" resource for GetModel, and merges
 * the current language dictionary into the control's resources.
 */
using System.Windows;

namespace Facilities {

    public partial class CalneZoHeatPump : BaseAnimation {

        private CalneZoHeatPumpModel model;

        public CalneZoHeatPump() {
            InitializeComponent();
            model = this.Resources["model"] as CalneZoHeatPumpModel;
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }

        public CalneZoHeatPumpModel GetModel() {
            return this.model;
        }
    }
}
