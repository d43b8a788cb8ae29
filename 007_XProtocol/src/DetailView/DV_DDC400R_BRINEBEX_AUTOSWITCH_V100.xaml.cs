/*
 * Shows a controller's latest data through a model taken from the XAML resources, and lets the
 * user change single settings. UpdateUI hands each incoming byte array to the model, and
 * InitializeUI resets the model. Each button handler calls a base-class setup helper with a
 * setting number, the allowed range, the unit and, for some, the current value from
 * controller.recent_data.
 */
using System.Windows;
using System.Windows.Controls;

using Common;

using XProtocol.SetupWindows;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_DDC400R_BRINEBEX_AUTOSWITCH_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_DDC400R_BRINEBEX_AUTOSWITCH_V100 : BaseDetailView
    {
        DV_DDC400R_BRINEBEX_AUTOSWITCH_V100Model model;

        /// <summary>
        /// This constructor leaves controller null, so only btnPower_Click is guarded against a
        /// missing controller; the other handlers need the Controller constructor.
        /// </summary>
        public DV_DDC400R_BRINEBEX_AUTOSWITCH_V100()
        {
            InitializeComponent();

            Init();
        }

        public DV_DDC400R_BRINEBEX_AUTOSWITCH_V100(Controller ctrl)
        {
            InitializeComponent();
            // controller is set before Init so that Init can copy its name into the model.
            controller = ctrl;

            Init();

            model.ControllerName = ctrl.Name;
        }

        private void Init()
        {
            // The "as" cast yields null if the resource is missing or of another type, and the
            // later model calls rely on it being found.
            model = this.Resources["model"] as DV_DDC400R_BRINEBEX_AUTOSWITCH_V100Model;
            if (controller != null)
                model.ControllerName = controller.Name;
        }

        public override void UpdateUI(byte[] data)
        {
            model.Update(data);
        }

        private void btnSetupSet_RunMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "1호기");
            items.Add(1, "2호기");
            items.Add(2, "동시운전");
            items.Add(3, "수동입력");
            items.Add(4, "자동절체");

            // Keys 0 to 4 map to the five run-mode labels; the current selection is read from
            // recent_data[7].
            SetupControllerListValue(sender, controller.recent_data[7], 207, false, items);
        }

        private void btnSetupSet_CutTime_Click(object sender, RoutedEventArgs e)
        {            
            // Allows 1 to 180 days; value 0 is labelled with the "unused" resource text, and the
            // flag is true when recent_data[8] is currently 0.
            SetupControllerValue_SingleMatchedValue(sender, "일",
                208,
                1,
                Range2Str("1~180", "일"),
                1,
                180,
                false, 0,
                Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnSetupSet_LowerRun_Click(object sender, RoutedEventArgs e)
        {
            // Unlike cut time, this passes no current value and no special 0 entry, only the range
            // 1 to 60 minutes.
            SetupControllerValue(sender, "분",
                209,
                1,
                Range2Str("1~60", "분"),
                1,
                60);
        }

        private void btnSetupSet_AlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "초",
                210,
                1,
                Range2Str("1~250", "초"),
                1,
                250);
        }

        private void btnSetupSet_ReturnPower_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as cut time, but 1 to 250 seconds, with the flag taken from
            // recent_data[11].
            SetupControllerValue_SingleMatchedValue(sender, "초",
                211,
                1,
                Range2Str("1~250", "초"),
                1,
                250,
                false, 0,
                Res2Str("unused"), controller.recent_data[11] == 0);
        }

        private void btnPower_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // recent_data[27] is cast to ushort before being passed with setting 227.
            SetupChangePowerValue(227, (ushort)controller.recent_data[27], 1);
        }

        public override void InitializeUI()
        {
            model.Init();
        }
    }
}
