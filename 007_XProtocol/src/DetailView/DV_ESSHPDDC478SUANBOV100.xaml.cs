/*
 * Shows and edits the live state of one controller. UpdateUI hands each received data block to the
 * model declared in the XAML resources. The click and mouse handlers read the controller's
 * recent_data buffer to show the current value, then send a new one through the base-class setup
 * helpers under a numbered setting id. Run/stop, operating mode, temperature targets and
 * deviations, delays, contact types, detection times, input use and input correction all follow
 * this pattern. A one-second timer blinks the remote-stop text while the model reports remote
 * stop, and normal users are left with only the first tab after the first update.
 */
using System;

using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media.Animation;

using XControls;
using Common;
using XLanguage;

using XProtocol.SetupWindows;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ESSHPDDC478SUANBOV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ESSHPDDC478SUANBOV100 : BaseDetailView
    {
        /// <summary>
        /// View model taken from the XAML resource keyed "model". Init stores it here and every
        /// UpdateUI call refreshes it from the incoming block, so the page's bindings follow the
        /// last received data.
        /// </summary>
        private DV_ESSHPDDC478SUANBOV100Model model = null;
        /// <summary>
        /// Drives the blinking of txtRemoteStop. Init creates it with a one-second interval,
        /// UpdateUI enables it while remote stop is reported, and Unloaded stops it so it no longer
        /// ticks for a page that has been unloaded.
        /// </summary>
        private DispatcherTimer tFlickerRemoteStop = null;

        private bool bCheckUserAuth = false;                /// 사용자 권한에 따른 화면 주위 1회만 실행설정 여부


        /// <summary>
        /// The parameterless form leaves controller unset, so Init skips copying the controller
        /// name into the model. The handlers below read controller.recent_data directly and expect
        /// controller to be set.
        /// </summary>
        public DV_ESSHPDDC478SUANBOV100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is stored before Init runs because Init copies controller.Name into the
        /// model only when controller is non-null at that point.
        /// </summary>
        public DV_ESSHPDDC478SUANBOV100(Controller ctrl)
        {
            InitializeComponent();
            this.controller = ctrl;
            Init();
        }

        /// <summary>
        /// 초기화
        /// </summary>
        private void Init()
        {
            // Each tick flips the remote-stop text, so a one-second interval gives a two-second
            // on/off cycle.
            this.tFlickerRemoteStop = new DispatcherTimer();
            this.tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            this.tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stopping on Unloaded halts the blink. UpdateUI re-enables the timer on the next
            // block that still reports remote stop.
            this.Unloaded += (s, e) => this.tFlickerRemoteStop.Stop();

            // The model instance is the one declared in this view's XAML resources, so the
            // markup's bindings and this code share the same object.
            this.model = Resources["model"] as DV_ESSHPDDC478SUANBOV100Model;
            if (controller != null)
                this.model.ControllerName = controller.Name;
        }

        /// <summary>
        /// Called with each received data block. It refreshes the model first so that later checks,
        /// such as System_RemoteStop, see the new values. It then applies the one-time tab
        /// restriction and sets the remote-stop blink state.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            this.model.Update(data);

            // The flag is set only inside the NORMAL branch. For any other authority the check
            // repeats on each update without hiding anything.
            if (bCheckUserAuth == false)
            {
                if (OwnerAuthority == UserAuthority.NORMAL)
                {                    
                    // bStarted marks the first tab, which the loop skips; every later tab is
                    // hidden. Example: with four tabs, tabs two to four are hidden and only the
                    // first remains for a normal user.
                    bool bStarted = true;                    
                    foreach(TabItem tabitem in tabControl.Items)
                    {
                        if (bStarted == true)
                        {
                            bStarted = false;
                            continue;
                        }
                        ShowControl(tabitem, false);
                    }

                    bCheckUserAuth = true;
                }
            }

            if (this.model.System_RemoteStop == true)
            {
                // Enabling only when the timer is off keeps a running blink from being restarted
                // on every update.
                if (this.tFlickerRemoteStop.IsEnabled == false)
                    this.tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                // When remote stop clears, the timer is halted and the text is hidden explicitly,
                // because the last tick may have left it visible.
                this.tFlickerRemoteStop.IsEnabled = false;
                this.ShowControl(this.txtRemoteStop, false);
            }
        }

        /// <summary>
        /// 2. 운전/정지 마크 클릭 시 이벤트 핸들러
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read and nothing to send to, so the
            // click ends with an error message.
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Bit 0 of recent_data[50] holds the current run state. When it is set the prompt
            // offers to stop; when it is clear it offers to start.
            ushort sid = 250;
            ushort current = (ushort)controller.recent_data[50];
            byte bit = 0x01;
            bool bCheck = ((current & (bit << 0)) > 0);

            MessageBoxResult result;
            if (bCheck == true)
                result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Answering No leaves the controller unchanged; only Yes goes on to send.
            if (result == MessageBoxResult.No)
                return;

            // The requested state is the inverse of the current one and is sent as 1 for run or 0
            // for stop under setting id 250. Example: recent_data[50] = 0x0003 has bit 0 set, so
            // the stop prompt appears and 0 is sent.
            bCheck = !bCheck;
            ushort val = 0x00;
            if (bCheck == true)
                val = (ushort)0x01;

            // The log text pairs the operation label with the new state, and the same state is
            // passed again as 1 or 0 in the last argument.
            string hlog = string.Format("{0} : {1}", Res2Str("operation"), (bCheck ? Res2Str("run") : Res2Str("stop")));
            bool bOK = SetValueForController(sid, val, hlog, 1, (bCheck ? 1 : 0));

            // On failure the text shown is XProtocolManager's DisplayErrMsg rather than a fixed
            // resource string.
            if (bOK == true)
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// 운전모드(중요)
        /// </summary>
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            // Offers two choices, 0 for cooling and 1 for heating. The current selection is read
            // from recent_data[166] and the chosen value is written under id 266.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));

            SetupControllerListValue(sender, controller.recent_data[166], 266, true, items);
        }

        /// <summary>
        /// 냉수출구온도
        /// </summary>
        private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            // The range text and the numeric limits after the 10.0 argument describe the same
            // interval, -10.0 to 30.0 degrees. SetupCoolingTemper_MouseDown reaches the same id
            // 251.
            string sRange = Range2Str("-10.0~30.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 251, 10.0, sRange, -10, 30.0);
        }

        /// <summary>
        /// 냉수출구편차
        /// </summary>
        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            // The cooling, heating, waste-water and hot-spring deviation setters all use the 0.1
            // to 20.0 range and differ only in id: 252, 254, 256 and 258.
            string sRange = Range2Str("0.1~20.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 252, 10.0, sRange, 0.1, 20.0);
        }

        /// <summary>
        /// 온수출구온도
        /// </summary>
        private void btnSetupHeatingTemper_Click(object sender, RoutedEventArgs e)
        {
            // Id 253 with 0 to 80 degrees; SetupHeatingTemper_MouseDown makes the same call.
            string sRange = Range2Str("0.0~80.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 253, 10.0, sRange, 0, 80.0);
        }

        /// <summary>
        /// 온수출구편차
        /// </summary>
        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.1~20.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 254, 10.0, sRange, 0.1, 20.0);
        }

        /// <summary>
        ///  폐수냉수 출구온도
        /// </summary>
        private void btnSetupWasteWaterTemper_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.0~50.0", "℃");
            // Id 255 with 0 to 50 degrees; SetupWasteWaterTemper_MouseDown repeats it.
            this.ParameterSetupControllerValue(sender, "℃", 255, 10.0, sRange, 0, 50.0);
        }

        /// <summary>
        /// 폐수냉수 출구편차
        /// </summary>
        private void btnSetupWasteWaterDev_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.1~20.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 256, 10.0, sRange, 0.1, 20.0);
        }

        /// <summary>
        /// 온천수 출구온도
        /// </summary>
        private void btnSetupHotSpringTemper_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.0~80.0", "℃");
            // Id 257 with 0 to 80 degrees, matching SetupHotSpringTemper_MouseDown.
            this.ParameterSetupControllerValue(sender, "℃", 257, 10.0, sRange, 0, 80.0);
        }

        /// <summary>
        /// 온천수 출구편차
        /// </summary>
        private void btnSetupHotSpringDev_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.1~20.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 258, 10.0, sRange, 0.1, 20.0);
        }

        /// <summary>
        /// 정전복귀
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~600", Res2Str("sec"));
            // This overload takes a title and the model's formatted value instead of sender. The
            // trailing flag is true when recent_data[163] is 0. It travels with the value 0 and
            // the unused label, so the helper is told when the stored value sits at 0, outside the
            // 1 to 600 second range.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), model.Param_OutageRecovery, Res2Str("sec"), 263, 1, sRange, 1.0, 600.0, true, 0, Res2Str("unused"), controller.recent_data[163] == 0);
        }

        /// <summary>
        /// 펌프정지지연
        /// </summary>
        private void btnSetupPumpStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~600", Res2Str("sec"));
            // This overload takes sender instead of a title and current-value text. Like its
            // neighbours, it reads the zero flag from recent_data[164] for id 264.
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 264, 1, sRange, 1.0, 600.0, true, 0, Res2Str("unused"), controller.recent_data[164] == 0);
        }

        /// <summary>
        /// 히트펌프지연
        /// </summary>
        private void btnSetupHeatPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~600", Res2Str("sec"));
            // Id 265 reads its zero flag from recent_data[165]. Its title is a fixed string rather
            // than a resource lookup.
            this.SetupControllerValue_SingleMatchedValue("히트펌프지연", model.Param_HeatPumpDelay, Res2Str("sec"), 265, 1, sRange, 1.0, 600.0, true, 0, Res2Str("unused"), controller.recent_data[165] == 0);
        }

        /// <summary>
        /// 보호설정
        /// </summary>
        private void btnCP01_Click(object sender, RoutedEventArgs e)
        {
            // Contact settings keep one bit per input: bits 0 to 15 live in id 277, and the remote
            // input uses bit 0 of id 278. Each handler reads the current word at recent_data[sid -
            // 200], and the bit-set result is inverted before being passed with the N.C and N.O
            // labels. Example: bitPos 0 with recent_data[77] = 0x0006 gives current false, so true
            // is passed.
            ushort sid = 277;
            int bitPos = 0;
            bool current = ((controller.recent_data[sid - 200] & (1 << bitPos)) > 0);
            SetupBitControl("HP 축열 펌프 EOCR", sid, (1 << bitPos), (current == false), "N.C", "N.O", true);
        }

        private void btnCP02_Click(object sender, RoutedEventArgs e)
        {
            ushort sid = 277;
            int bitPos = 1;
            bool current = ((controller.recent_data[sid - 200] & (1 << bitPos)) > 0);
            SetupBitControl("HP 축냉 펌프 EOCR", sid, (1 << bitPos), (current == false), "N.C", "N.O", true);
        }

        private void btnCP03_Click(object sender, RoutedEventArgs e)
        {
            ushort sid = 277;
            int bitPos = 2;
            // Example: bitPos 2 gives mask 4. With recent_data[77] = 0x0005, bit 2 is set, so
            // current is true and false is passed.
            bool current = ((controller.recent_data[sid - 200] & (1 << bitPos)) > 0);
            SetupBitControl("폐수 냉수 펌프 EOCR", sid, (1 << bitPos), (current == false), "N.C", "N.O", true);
        }

        private void btnCP04_Click(object sender, RoutedEventArgs e)
        {
            ushort sid = 277;
            int bitPos = 3;
            bool current = ((controller.recent_data[sid - 200] & (1 << bitPos)) > 0);
            SetupBitControl("폐수 순환 펌프 EOCR", sid, (1 << bitPos), (current == false), "N.C", "N.O", true);
        }

        private void btnCP05_Click(object sender, RoutedEventArgs e)
        {
            ushort sid = 277;
            int bitPos = 4;
            bool current = ((controller.recent_data[sid - 200] & (1 << bitPos)) > 0);
            SetupBitControl("급탕열원 열교환 온천수 탱크 EOCR", sid, (1 << bitPos), (current == false), "N.C", "N.O", true);
        }

        private void btnCP06_Click(object sender, RoutedEventArgs e)
        {
            ushort sid = 277;
            int bitPos = 5;
            bool current = ((controller.recent_data[sid - 200] & (1 << bitPos)) > 0);
            SetupBitControl("온천수 축열 온수 탱크 EOCR", sid, (1 << bitPos), (current == false), "N.C", "N.O", true);
        }

        private void btnCP07_Click(object sender, RoutedEventArgs e)
        {
            ushort sid = 277;
            int bitPos = 6;
            bool current = ((controller.recent_data[sid - 200] & (1 << bitPos)) > 0);
            SetupBitControl("온천수 축열 온천수 탱크 EOCR", sid, (1 << bitPos), (current == false), "N.C", "N.O", true);
        }

        private void btnCP08_Click(object sender, RoutedEventArgs e)
        {
            ushort sid = 277;
            int bitPos = 7;
            bool current = ((controller.recent_data[sid - 200] & (1 << bitPos)) > 0);
            SetupBitControl("급탕 대류 순환 펌프 EOCR", sid, (1 << bitPos), (current == false), "N.C", "N.O", true);
        }

        private void btnCP09_Click(object sender, RoutedEventArgs e)
        {
            ushort sid = 277;
            int bitPos = 8;
            // From bit 8 on the mask is larger than one byte (1 << 8 = 256), so these handlers
            // test the upper half of the value read from recent_data[77].
            bool current = ((controller.recent_data[sid - 200] & (1 << bitPos)) > 0);
            SetupBitControl("FCU 냉방 순환 펌프 기동/정지", sid, (1 << bitPos), (current == false), "N.C", "N.O", true);
        }

        private void btnCP10_Click(object sender, RoutedEventArgs e)
        {
            ushort sid = 277;
            int bitPos = 9;
            bool current = ((controller.recent_data[sid - 200] & (1 << bitPos)) > 0);
            SetupBitControl("FCU 냉방 순환 펌프 EOCR", sid, (1 << bitPos), (current == false), "N.C", "N.O", true);
        }

        private void btnCP11_Click(object sender, RoutedEventArgs e)
        {
            ushort sid = 277;
            int bitPos = 10;
            bool current = ((controller.recent_data[sid - 200] & (1 << bitPos)) > 0);
            SetupBitControl("바닥난방 순환 펌프 기동/정지", sid, (1 << bitPos), (current == false), "N.C", "N.O", true);
        }

        private void btnCP12_Click(object sender, RoutedEventArgs e)
        {
            ushort sid = 277;
            int bitPos = 11;
            bool current = ((controller.recent_data[sid - 200] & (1 << bitPos)) > 0);
            SetupBitControl("바닥난방 순환 펌프 EOCR", sid, (1 << bitPos), (current == false), "N.C", "N.O", true);
        }

        private void btnCP13_Click(object sender, RoutedEventArgs e)
        {
            ushort sid = 277;
            int bitPos = 12;
            bool current = ((controller.recent_data[sid - 200] & (1 << bitPos)) > 0);
            SetupBitControl("폐수 수중 펌프1 기동/정지", sid, (1 << bitPos), (current == false), "N.C", "N.O", true);
        }

        private void btnCP14_Click(object sender, RoutedEventArgs e)
        {
            ushort sid = 277;
            int bitPos = 13;
            bool current = ((controller.recent_data[sid - 200] & (1 << bitPos)) > 0);
            SetupBitControl("폐수 수중 펌프1 EOCR", sid, (1 << bitPos), (current == false), "N.C", "N.O", true);
        }

        private void btnCP15_Click(object sender, RoutedEventArgs e)
        {
            ushort sid = 277;
            int bitPos = 14;
            bool current = ((controller.recent_data[sid - 200] & (1 << bitPos)) > 0);
            SetupBitControl("폐수 수중 펌프2 기동/정지", sid, (1 << bitPos), (current == false), "N.C", "N.O", true);
        }

        private void btnCP16_Click(object sender, RoutedEventArgs e)
        {
            ushort sid = 277;
            int bitPos = 15;
            bool current = ((controller.recent_data[sid - 200] & (1 << bitPos)) > 0);
            SetupBitControl("폐수 수중 펌프2 EOCR", sid, (1 << bitPos), (current == false), "N.C", "N.O", true);
        }

        private void btnCP17_Click(object sender, RoutedEventArgs e)
        {
            ushort sid = 278;
            int bitPos = 0;
            // The remote contact moves to the next id, 278. Its word is therefore read from
            // recent_data[78], and it uses bit 0 again.
            bool current = ((controller.recent_data[sid - 200] & (1 << bitPos)) > 0);
            SetupBitControl("리모트", sid, (1 << bitPos), (current == false), "N.C", "N.O", true);
        }

        /// <summary>
        /// EOCR 감지시간설정
        /// </summary>
        private void btnIS01_Click(object sender, RoutedEventArgs e)
        {
            // Detection times use ids 279 to 295 in order, each limited to 1 to 600 seconds. Each
            // handler reads its zero flag from recent_data[sid - 100]; for example, id 279 checks
            // recent_data[179] and id 295 checks recent_data[195].
            this.SetupControllerValue_SingleMatchedValue("HP 축열 펌프 EOCR 감지시간", model.IS_HeatStorage, Res2Str("sec"), 279, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[179] == 0);
        }

        private void btnIS02_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("HP 축냉 펌프 EOCR 감지시간", model.IS_CoolStorage, Res2Str("sec"), 280, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[180] == 0);
        }

        private void btnIS03_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("폐수 냉수 펌프 EOCR 감지시간", model.IS_WasteCoolWater, Res2Str("sec"), 281, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[181] == 0);
        }

        private void btnIS04_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("폐수 순환 펌프 EOCR 감지시간", model.IS_WasteCircular, Res2Str("sec"), 282, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[182] == 0);
        }

        private void btnIS05_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("급탕열원 열교환 온천수탱크 EOCR 감지시간", model.IS_HotWater_HotSpring, Res2Str("sec"), 283, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[183] == 0);
        }

        private void btnIS06_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("온천수 축열 온수 탱크 EOCR 감지시간", model.IS_HotSpring_HotWater, Res2Str("sec"), 284, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[184] == 0);
        }

        private void btnIS07_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("온천수 축열 온천수 탱크 EOCR 감지시간", model.IS_HotSpring_HotSpring, Res2Str("sec"), 285, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[185] == 0);
        }

        private void btnIS08_Click(object sender, RoutedEventArgs e)
        {
            // Here the current-value text is built from the raw recent_data[186] plus the seconds
            // label instead of a model property. btnIS10 does the same with recent_data[188].
            this.SetupControllerValue_SingleMatchedValue("급탕 대류 순환 펌프 EOCR 감지시간", controller.recent_data[186] + Res2Str("sec"), Res2Str("sec"), 286, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[186] == 0);
        }

        private void btnIS09_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("FCU 냉방 순환 펌프 기동/정지 감지시간", model.IS_FCU_Cool_RunStop, Res2Str("sec"), 287, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[187] == 0);
        }

        private void btnIS10_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("FCU 냉방 순환 펌프 EOCR 감지시간", controller.recent_data[188] + Res2Str("sec"), Res2Str("sec"), 288, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[188] == 0);
        }

        private void btnIS11_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("바닥난방 순환 펌프 기동/정지 감지시간", model.IS_Floor_Heat_RunStop, Res2Str("sec"), 289, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[189] == 0);
        }

        private void btnIS12_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("바닥난방 순환 펌프 EOCR 감지시간", model.IS_Floor_Heat_EOCR, Res2Str("sec"), 290, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[190] == 0);
        }

        private void btnIS13_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("폐수 수중 펌프1 기동/정지 감지시간", model.IS_WasteWater1_RunStop, Res2Str("sec"), 291, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[191] == 0);
        }

        private void btnIS14_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("폐수 수중 펌프1 EOCR 감지시간", model.IS_WasteWater1_EOCR, Res2Str("sec"), 292, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[192] == 0);
        }

        private void btnIS15_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("폐수 수중 펌프2 기동/정지 감지시간", model.IS_WasteWater2_RunStop, Res2Str("sec"), 293, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[193] == 0);
        }

        private void btnIS16_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("폐수 수중 펌프2 EOCR 감지시간", model.IS_WasteWater2_EOCR, Res2Str("sec"), 294, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[194] == 0);
        }

        private void btnIS17_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("리모트 감지시간", model.IS_Remote, Res2Str("sec"), 295, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[195] == 0);
        }

        /// <summary>
        /// AI사용설정
        /// </summary>
        private void btnUSE_AI1_Click(object sender, RoutedEventArgs e)
        {
            // Input-use flags share id 297 with one bit each: masks 1, 2, 4 and 8 select inputs
            // one to four. The mask is passed twice, beside the used and unused labels.
            SettingBitValue(sender, 297, 1, 1, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI2_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 297, 2, 2, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI3_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 297, 4, 4, Res2Str("used"), Res2Str("unused"));
        }

        private void btnUSE_AI4_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 297, 8, 8, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// AI (열교환기입구, 출구), (보온수탱크, 냉온수탱크) 보정설정
        /// </summary>
        private void btnUSE_AI1Cal_Click(object sender, RoutedEventArgs e)
        {            
            string sRange = Range2Str("-9.9~9.9", "℃");
            // Correction offsets for the four inputs use ids 298 to 301. All are limited to -9.9
            // to 9.9 degrees and pass the same 10.0 argument as the temperature setters.
            this.ParameterSetupControllerValue(sender, "℃", 298, 10.0, sRange, -9.9, 9.9);
        }

        private void btnUSE_AI2Cal_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("-9.9~9.9", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 299, 10.0, sRange, -9.9, 9.9);
        }

        private void btnUSE_AI3Cal_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("-9.9~9.9", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 300, 10.0, sRange, -9.9, 9.9);
        }

        private void btnUSE_AI4Cal_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("-9.9~9.9", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 301, 10.0, sRange, -9.9, 9.9);
        }


        /// <summary>
        /// Timer Tick
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            // Each tick inverts the text's visibility, so it blinks while the timer runs. UpdateUI
            // hides it when the timer is turned off.
            if (this.txtRemoteStop.Visibility == Visibility.Visible)
                this.ShowControl(this.txtRemoteStop, false);
            else
                this.ShowControl(this.txtRemoteStop, true);
        }

        /// <summary>
        /// 디바이스가 전원이 들어왔을때 한번 설정하면 되는 값들의 설정
        /// </summary>
        public override void InitializeUI()
        {
            // Resets only the model; the tab-restriction flag and the blink timer are left as they
            // are.
            this.model.Init();
        }

        /// <summary>
        /// The mouse handlers on the page graphic repeat the button setters for ids 253, 251, 255
        /// and 257 with identical ranges, so a range change has to be made in both places.
        /// </summary>
        private void SetupHeatingTemper_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string sRange = Range2Str("0.0~80.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 253, 10.0, sRange, 0, 80.0);
        }

        private void SetupCoolingTemper_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string sRange = Range2Str("-10.0~30.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 251, 10.0, sRange, -10, 30.0);
        }

        private void SetupWasteWaterTemper_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string sRange = Range2Str("0.0~50.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 255, 10.0, sRange, 0, 50.0);
        }

        private void SetupHotSpringTemper_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string sRange = Range2Str("0.0~80.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 257, 10.0, sRange, 0, 80.0);
        }

        private void Manual_HotWater_Exchange_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Manual outputs offer 0 for stop and 1 for run. Each handler reads its current value
            // at recent_data[sid - 200] (59, 60 and 61) and writes ids 259, 260 and 261, passing a
            // fixed title instead of sender.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, "정지");
            lvitems.Add(1, "운전");
            this.SetupControllerListValue("급탕 열교환 펌프", controller.recent_data[59], 259, true, lvitems);
        }

        private void Manual_HotWater_Circular_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, "정지");
            lvitems.Add(1, "운전");
            this.SetupControllerListValue("급탕 대류순환 펌프", controller.recent_data[60], 260, true, lvitems);
        }

        private void Manual_Output_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, "정지");
            lvitems.Add(1, "운전");
            this.SetupControllerListValue("선택 수동 제어", controller.recent_data[61], 261, true, lvitems);
        }
    }
}
