/*
 * Works like the non-tray dryer view: the CoolingAirDryerModel from resource "CoolingAirDryerDS"
 * is cached for GetModel, then the language dictionary is merged.
 */
using System.Windows.Controls;

namespace Facilities
{    
    /// <summary>
    /// CoolingAirDryer_Tray.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class CoolingAirDryer_Tray : UserControl
    {
        CoolingAirDryerModel model;

        public CoolingAirDryer_Tray()
        {
            InitializeComponent();            
            model = this.Resources["CoolingAirDryerDS"] as CoolingAirDryerModel;
            SetLanguage();
        }

        public CoolingAirDryerModel GetModel()
        {
            return model;
        }

        void SetLanguage()
        {
            // Called after InitializeComponent, so Resources already holds the XAML-declared
            // entries when this merge runs.
            this.Resources.MergedDictionaries.Add(XLanguage.XLang.Instance.GetLanguageDictionary());
        }
    }
}
