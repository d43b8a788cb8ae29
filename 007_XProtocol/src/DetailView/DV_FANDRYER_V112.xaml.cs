/*
 * Shows a fan dryer controller's detail view and lets the user change its settings. Incoming byte
 * blocks go through UpdateUI into the model held in the view's resources, and InitializeUI resets
 * that model. Each click handler opens a setup dialog for one controller address. Handlers that
 * need the current value read it from controller.recent_data at index address minus 200, so
 * address 210 reads index 10.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;

using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_FANDRYER_V112 : BaseDetailView
    {
        /// <summary>
        /// Looked up from the "model" resource defined in XAML, so it stays null until a
        /// constructor has run InitializeComponent and fetched it.
        /// </summary>
        DV_FANDRYER_V112Model model;

        /// <summary>
        /// This constructor leaves controller unset, so the power click reports an invalid
        /// controller.
        /// </summary>
        public DV_FANDRYER_V112()
        {
            InitializeComponent();
            Init();

            model = this.Resources["model"] as DV_FANDRYER_V112Model;
        }

        public DV_FANDRYER_V112(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            model = this.Resources["model"] as DV_FANDRYER_V112Model;

            Init();
        }      

        void Init()
        {

        }

        /// <summary>
        /// 값 업데이트
        /// </summary>
        /// <param name="data">200~239번지까지</param>
        public override void UpdateUI(byte[] data)
        {
            // Null or empty blocks leave the model unchanged, so the last shown values stay on
            // screen.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            model.Update(data);
        }

        /// <summary>
        /// 컨트롤러 선표시 상황으로 초기화
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if(controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), 
                    MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            // Address 230 is written using its current value from recent_data[30], following the
            // address minus 200 rule.
            SetupChangePowerValue(230, (ushort)controller.recent_data[30], 1);
        }

        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 200, 10.0, Range2Str("-20.0~80.0", "℃"), -20.0, 80.0);
        }
        private void btnSetupSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 202, 10.0, Range2Str("0.1~5.0", "℃"), 0.1, 5);
        }
        private void btnParamReturnPower_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 203;

            double tempMin = 1;
            double tempMax = 250;

            string unit = Res2Str("sec");
            // With the limits above this yields the range label, a colon, then 1~250 and the
            // seconds text.
            string range = string.Format("{0}:{1}~{2}{3}", 
                Res2Str("range"), tempMin, tempMax, unit);

            // Besides the 1 to 250 range, 0.0 is passed with the "unused" label as the single
            // matched value. The last argument tells whether the stored value at index 3 is
            // currently 0.
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, range, tempMin, tempMax,
                true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        private void btnParamFANDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 208;

            double tempMin = 1;
            double tempMax = 240;

            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}",
                Res2Str("range"), tempMin, tempMax, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, range, tempMin, tempMax,
                true, 0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }
        private void btnParamFANEA_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 209;

            double tempMin = 1;
            double tempMax = 8;

            string unit = "스텝";
            string range = string.Format("{0}:{1}~{2}{3}",
                Res2Str("range"), tempMin, tempMax, unit);

            // Unlike the two delay settings, the step count has no matched "unused" value and goes
            // through the parameter dialog instead.
            ParameterSetupControllerValue(sender, unit, addr, 1.0, range, tempMin, tempMax);
        }

        private void btnFANalternating_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 210;
            // Each entry pairs the raw value stored at the address with the text shown for it,
            // here 0 to 2.
            ListValueItems items = new ListValueItems();
            items.Add(0, "순차교번");
            items.Add(1, "적산교번");
            items.Add(2, "동시기동");
            SetupControllerListValue(sender, controller.recent_data[addr - 200],
                addr, true, items);
        }

        private void btnRunMode_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 220;
            ListValueItems items = new ListValueItems();
            items.Add(0, "자동");
            items.Add(1, "수동");
            SetupControllerListValue(sender, controller.recent_data[addr - 200],
                addr, true, items);
        }
    }
}
