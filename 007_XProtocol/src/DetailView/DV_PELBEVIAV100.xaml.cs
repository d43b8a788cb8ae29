/*
 * A WPF detail view for one controller that passes incoming data bytes to a view model taken from
 * its resources and shows two temperatures read from the controller's additional list. Clicks on
 * four elements each toggle one bit of word 3 of the controller's recent data and write the word
 * back, but only for users above normal authority.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Common;

using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    public partial class DV_PELBEVIAV100 : BaseDetailView
    {
        private DV_PELBEVIAV100Model model;

        public DV_PELBEVIAV100()
        {
            InitializeComponent();
            Init();
        }

        public DV_PELBEVIAV100(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;

            Init();
        }

        private void Init()
        {
            // The model is the instance declared in the XAML resources under "model", so bindings
            // and this code share it; a missing or mistyped entry leaves it null.
            model = this.Resources["model"] as DV_PELBEVIAV100Model;
            model.ControllerName = controller.Name;
        }
        public override void UpdateUI(Byte[] data)
        {
            model.Update(data);

            UpdateTemp();
        }
        private void UpdateTemp()
        {
            try
            {                
                // Raw readings are tenths of a degree, so 253 shows "25.3℃"; a primary reading
                // above 7000 is shown as "---.-".
                if (Convert.ToInt32(controller.additional_List["HanYoungPTemp2"]) > 7000)
                    model.PTempA = "---.-";
                else
                    model.PTempA =
                        string.Format("{0:F1}℃", Convert.ToInt32(controller.additional_List["HanYoungPTemp2"]) * 0.1);
                
                model.STempA = string.Format("{0:F1}℃", Convert.ToInt32(controller.additional_List["HanYoungSTemp2"]) * 0.1);
            }
            catch
            {
                // A missing key or unparsable value lands here, and both readings fall back to
                // 0.0℃.
                model.PTempA = "0.0" + "℃";                
                model.STempA = "0.0" + "℃";
            }
        }
        public override void InitializeUI()
        {
            model.Init();
            RunAnimation(ani, false);
        }

        private void WritHotwaterpumpA_Clilck(object sender, MouseButtonEventArgs e)
        {
            // The four handlers differ only in mask (1, 2, 4, 8), so each click toggles one bit.
            SetupChangeValue(3, (ushort)controller.recent_data[3], 1);
        }
        private void WritConvectivepump_Clilck(object sender, MouseButtonEventArgs e)
        {
            SetupChangeValue(3, (ushort)controller.recent_data[3], 2);
        }
        private void WritBoilerStart1_Clilck(object sender, MouseButtonEventArgs e)
        {
            SetupChangeValue(3, (ushort)controller.recent_data[3], 4);
        }
        private void WritBoilerStart2_Clilck(object sender, MouseButtonEventArgs e)
        {
            SetupChangeValue(3, (ushort)controller.recent_data[3], 8);
        }
        protected bool SetupChangeValue(ushort address, ushort value, ushort mask)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }

            // Example: value 0x05 with mask 4 has the bit set, so willSetup becomes false and val
            // is 0x01; with mask 2 the bit is clear and val is 0x07.
            bool willSetup = ((value & mask) > 0);
            willSetup = !willSetup;

            ushort val = (ushort)(value & ~mask);
            if (willSetup == true)
                val |= mask;

            SetValueForController(address, val, "", 0x01, willSetup ? 1 : 0);

            return willSetup;
        }
    }
}
