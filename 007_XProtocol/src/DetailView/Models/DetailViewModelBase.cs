/*
 * Base view model for the detail views. It holds a bindable controller name and shared helpers for
 * localized text, for scaling raw ushort readings into display strings, and for comparing bits
 * from two bytes.
 */
using System;
using MVVMBase.ViewModel;
using XLanguage;


namespace XProtocol.DetailView.Models
{
    public class DetailViewModelBase : ViewModelBase
    {
        #region Property

        private string _controllerName;
        public string ControllerName
        {
            get { return _controllerName; }
            // Raising PropertyChanged even when the value is the same makes bound views refresh on
            // every set.
            set { _controllerName = value; OnPropertyChanged("ControllerName"); }
        }

        #endregion

        #region Methods

        public string Res2Str(string key)
        {
            // Trimming lets keys with stray spaces still match; a null key throws here.
            return XLang.Instance.Res2Str(key.Trim());
        }

        public string ValueWithUnused(ushort value, ushort unused_value, string unit, int decimal_location)
        {
            if (value == unused_value) return this.Res2Str("unused");
            // With no decimals the double is formatted by default rules, so 250 with unit "V"
            // gives "250V".
            if (decimal_location == 0) return string.Format("{0}{1}", (value / Math.Pow(10, decimal_location)), unit);
            // Builds "{0:F2}{1}" when decimal_location is 2; the doubled braces stay literal.
            string format = string.Format("{{0:F{0}}}{{1}}", decimal_location);
            // With 2 decimals, 1234 becomes 12.34, formatted in the current culture.
            return string.Format(format, (value / Math.Pow(10, decimal_location)), unit);
        }

        protected bool SetLEDForRemoteStop4(byte data1, byte maskValue1, byte data2, byte maskValue2)
        {
            bool data1Value = ((data1 & maskValue1) > 0);
            bool data2Value = ((data2 & maskValue2) > 0);

            // True when both masked bits agree: data1 0x05 with mask 0x04 is set, and data2 0x00
            // with mask 0x01 is clear, so the result is false.
            return (data1Value == data2Value);

        }
        #endregion
    }
}
