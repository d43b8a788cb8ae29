/*
 * Shows one controller's data and writes new settings back to it. Raw frames come in through
 * UpdateUI and go into a model that the XAML binds to. Click and mouse handlers take the current
 * word from controller.recent_data, ask the user through a confirmation, a list or a range entry
 * inherited from BaseDetailView, and send the result to a fixed numeric address. A one-second
 * DispatcherTimer blinks the remote stop text while the model reports remote stop. On the first
 * update for a NORMAL user, every tab after the first is hidden. Init must run before UpdateUI or
 * InitializeUI because both use the model it fetches.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using Common;
using XProtocol;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ESSHPDDC478SUANBOV110.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ESSHPDDC478SUANBOV110 : BaseDetailView
    {
        /// <summary>
        /// Taken from the XAML resources, so the bindings and this code share one object. UpdateUI
        /// and InitializeUI both work on it.
        /// </summary>
        Models.DV_ESSHPDDC478SUANBOV110Model model;
        /// <summary>
        /// Blinks txtRemoteStop. UpdateUI enables or disables it from model.System_RemoteStop, and
        /// it stops when the view unloads.
        /// </summary>
        DispatcherTimer tFlickerRemoteStop;
        /// <summary>
        /// Set once the tab hiding for NORMAL users has run, so later updates skip that step.
        /// Nothing in this class clears it, so it stays set for the life of the view.
        /// </summary>
        bool bCheckUserAuth = false;

        #region 데이터 초기화/데이터 갱신
        /// <summary>
        /// Init runs without assigning controller here, so whether ControllerName gets set depends
        /// on what controller already holds.
        /// </summary>
        public DV_ESSHPDDC478SUANBOV110()
        {
            this.InitializeComponent();

            this.Init();
        }

        public DV_ESSHPDDC478SUANBOV110(Common.Controller ctrl)
        {
            // InitializeComponent comes first so the XAML resource holding the model exists.
            // controller is assigned before Init so Init can copy its Name into the model.
            this.InitializeComponent();

            this.controller = ctrl;
            this.Init();
        }

        /// <summary>
        /// Builds the blink timer, hooks the unload stop and fetches the bound model; no data is
        /// read here.
        /// </summary>
        private void Init()
        {
            this.tFlickerRemoteStop = new DispatcherTimer();
            // An interval of one second means the text changes visibility every second, so a full
            // on/off cycle takes two seconds.
            this.tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            this.tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stops the timer when the view leaves the tree. If frames keep arriving, UpdateUI can
            // enable it again.
            this.Unloaded += (s, e) => this.tFlickerRemoteStop.Stop();

            // UI바인딩시 사용할 모델 생성
            this.model = this.Resources["model"] as Models.DV_ESSHPDDC478SUANBOV110Model;

            // The resource is looked up with "as", so it must really be a
            // DV_ESSHPDDC478SUANBOV110Model for model to be usable here and in UpdateUI. The name
            // is only copied when a controller is present.
            if (this.controller != null) this.model.ControllerName = this.controller.Name;


        }

        /// <summary>
        /// Passes the frame unchanged to the model, which does the decoding, then applies the
        /// one-time authority rule and the remote stop blink.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // 업데이트 UI
            this.model.Update(data);

            // 사용자 권한에 따른 UI 처리
            if (!this.bCheckUserAuth && this.OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                // bFirst lets the loop skip only the first tab in Items order. With tabs A, B and
                // C, A stays visible and B and C are hidden.
                bool bFirst = true;
                foreach (TabItem tab in this.tabControl.Items ) 
                {
                    if (bFirst ) bFirst = false;
                    else this.ShowControl(tab, false);
                }

                // Set after the loop so the hiding runs once; OwnerAuthority is only checked while
                // this flag is false.
                this.bCheckUserAuth = true;
            }

            // Remote Stop Flicker
            if (this.model.System_RemoteStop)
            {
                // Only enables the timer when it is stopped, so frames that keep reporting remote
                // stop leave the running timer alone.
                if (!this.tFlickerRemoteStop.IsEnabled) this.tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                // When remote stop clears, the timer is stopped and the text is hidden explicitly,
                // because the last tick may have left it visible.
                this.tFlickerRemoteStop.IsEnabled = false;
                this.ShowControl(this.txtRemoteStop, false);
            }
        }

        /// <summary>
        /// Resets the values in the model only. The tab-hiding flag and the timer are not touched.
        /// </summary>
        public override void InitializeUI()
        {
            this.model.Init();
        }
        #endregion

        #region UI 이벤트처리
        /// <summary>
        /// Toggles run/stop: checks for a controller, reads bit 0 of recent_data[50], asks the user
        /// to confirm, then writes the opposite state to address 250.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(this.Res2Str("control_invalid_controller"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            UInt16 Start_Stop = (250);
            Byte bitmask = 0x01;

            // For example, recent_data[50] = 0x0005 gives 0x0005 & 0x01 = 1. nowRun is then true,
            // so the stop question is asked.
            UInt16 oldValue = (UInt16)this.controller.recent_data[50];
            bool nowRun = (oldValue & bitmask) > 0;
            MessageBoxResult msgRes = MessageBoxResult.Yes;
            if (nowRun) msgRes = MessageBox.Show(this.Res2Str("stop_run"), this.Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else msgRes = MessageBox.Show(this.Res2Str("start_run"), this.Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // The dialog is YesNo, so only No aborts and every other path continues to the write.
            if (msgRes == MessageBoxResult.No) return;

            nowRun = !nowRun;
            // newValue carries just bit 0: 1 for run and 0 for stop. The other bits of oldValue
            // are not included in the word sent.
            UInt16 newValue = 0;
            if (nowRun) newValue = (UInt16)bitmask;

            // Built from resource strings, for example the operation label followed by " : " and
            // the run label; it goes to the write call together with the new state.
            String strMsg = String.Format("{0} : {1}", this.Res2Str("operation"), nowRun ? this.Res2Str("run") : this.Res2Str("stop"));
            // On success an "applied" notice appears. On failure the error text is read from
            // XProtocolManager's DisplayErrMsg.
            if (SetValueForController(Start_Stop, newValue, strMsg, 1, nowRun ? 1 : 0))
            {
                MessageBox.Show(this.Res2Str("applied"), this.Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocol.XProtocolManager.Instance().DisplayErrMsg, this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #region 설정버튼
        /// <summary>
        /// Lists the three UI_OPMode values by their integer codes. The current choice comes from
        /// recent_data[66] and the selection is written to address 266.
        /// </summary>
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

            items.Add((int)Models.DV_ESSHPDDC478SUANBOV110Model.UI_OPMode.COOLING, this.Res2Str("cooling"));
            items.Add((int)Models.DV_ESSHPDDC478SUANBOV110Model.UI_OPMode.HEATING, this.Res2Str("heating"));
            items.Add((int)Models.DV_ESSHPDDC478SUANBOV110Model.UI_OPMode.HYBRID, this.Res2Str("hybrid"));

            SetupControllerListValue(sender, this.controller.recent_data[66], 266, true, items);
        }

        private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            // The range text is passed separately from the numeric limits, so the text and the
            // min/max pair have to be changed together by hand.
            String strRange = this.Range2Str("-10.0~30.0", "℃");

            // Cooling set point at address 251, limited to -10.0 to 30.0 ℃; every temperature
            // entry in this class passes the same constant 10.0.
            this.ParameterSetupControllerValue(sender, "℃", 251, 10.0, strRange, -10.0, 30.0);
        }

        /// <summary>
        /// Deviation addresses 252, 254, 256 and 258 each sit right after their set point address,
        /// and all four share the range 0.1 to 20.0.
        /// </summary>
        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            String strRange = this.Range2Str("0.1~20.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 252, 10.0, strRange, 0.1, 20.0);
        }

        private void btnSetupHeatingTemper_Click(object sender, RoutedEventArgs e)
        {
            // Heating set point at address 253, limited to 0.0 to 80.0 ℃.
            String strRange = this.Range2Str("0.0~80.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 253, 10.0, strRange, 0.0, 80.0);
        }
        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            String strRange = this.Range2Str("0.1~20.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 254, 10.0, strRange, 0.1, 20.0);
        }

        /// <summary>
        /// The hybrid buttons write the same addresses, 251 to 254, with the same limits as the
        /// cooling and heating buttons above, so both sets of buttons edit one pair of set points
        /// and deviations.
        /// </summary>
        private void btnSetupCoolingTemperHybrid_Click(object sender, RoutedEventArgs e)
        {
            String strRange = this.Range2Str("-10.0~30.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 251, 10.0, strRange, -10.0, 30.0);
        }
        private void btnSetupCoolingDevHybrid_Click(object sender, RoutedEventArgs e)
        {
            String strRange = this.Range2Str("0.1~20.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 252, 10.0, strRange, 0.1, 20.0);
        }
        private void btnSetupHeatingTemperHybrid_Click(object sender, RoutedEventArgs e)
        {
            String strRange = this.Range2Str("0.0~80.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 253, 10.0, strRange, 0.0, 80.0);
        }
        private void btnSetupHeatingDevHybrid_Click(object sender, RoutedEventArgs e)
        {
            String strRange = this.Range2Str("0.1~20.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 254, 10.0, strRange, 0.1, 20.0);
        }

        private void btnSetupWasteWaterTemper_Click(object sender, RoutedEventArgs e)
        {
            // Waste water set point at address 255, limited to 0.0 to 50.0 ℃, with its deviation
            // at 256.
            String strRange = this.Range2Str("0.0~50.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 255, 10.0, strRange, 0.0, 50.0);
        }
        private void btnSetupWasteWaterDev_Click(object sender, RoutedEventArgs e)
        {
            String strRange = this.Range2Str("0.1~20.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 256, 10.0, strRange, 0.1, 20.0);
        }

        private void btnSetupHotSpringTemper_Click(object sender, RoutedEventArgs e)
        {
            // Hot spring set point at address 257, limited to 0.0 to 80.0 ℃, with its deviation at
            // 258.
            String strRange = this.Range2Str("0.0~80.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 257, 10.0, strRange, 0.0, 80.0);
        }
        private void btnSetupHotSpringDev_Click(object sender, RoutedEventArgs e)
        {
            String strRange = this.Range2Str("0.1~20.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 258, 10.0, strRange, 0.1, 20.0);
        }

        /// <summary>
        /// The three delay settings accept 1 to 600 seconds plus a 0.0 entry tied to the "unused"
        /// label. The last argument is true when the word at recent_data[163] is zero.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            String strRange = this.Range2Str("1~600", this.Res2Str("sec"));
            // This overload takes a title and the model's current text instead of the sender.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), this.model.Param_OutageRecovery, this.Res2Str("sec"), 263,
                                                        1.0, strRange, 1.0, 600.0, true, 0.0, this.Res2Str("unused"), this.controller.recent_data[163] == 0x00);
        }

        private void btnSetupPumpStopDelay_Click(object sender, RoutedEventArgs e)
        {
            String strRange = this.Range2Str("1~600", this.Res2Str("sec"));
            // Pump stop delay passes sender in place of the title and current text that its
            // neighbours supply, and tests recent_data[164] for zero.
            this.SetupControllerValue_SingleMatchedValue(sender, this.Res2Str("sec"), 264,
                                                        1.0, strRange, 1.0, 600.0, true, 0.0, this.Res2Str("unused"), this.controller.recent_data[164] == 0x00);
        }
        private void btnSetupHeatPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            String strRange = this.Range2Str("1~600", this.Res2Str("sec"));
            // The title is a literal string rather than a Res2Str lookup like the one used for the
            // outage recovery title.
            this.SetupControllerValue_SingleMatchedValue("히트펌프지연", this.model.Param_HeatPumpDelay, this.Res2Str("sec"), 265,
                                                        1.0, strRange, 1.0, 600.0, true, 0.0, this.Res2Str("unused"), this.controller.recent_data[165] == 0x00);
        }
        #endregion

        #region 수동제어/IS체크/USE_AI
        /// <summary>
        /// Each CP button flips one bit. CP01 to CP16 use the word at 277 with masks 0x0001 to
        /// 0x8000, and CP17 uses bit 0 of 278. The current bit is read from recent_data[address -
        /// 200], which is index 77 for 277.
        /// </summary>
        private void btnCP01_Click(object sender, RoutedEventArgs e)
        {

            UInt16 address = 277;
            Int32 mask = 0x0001;

            // For example, recent_data[77] = 0x0003 with mask 0x0001 gives 1, so boolRunning is
            // true and SetupBitControl receives false along with the "N.C" and "N.O" labels.
            bool boolRunning = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl("HP 축열 펌프 EOCR", address, mask, !boolRunning, "N.C", "N.O", true);
        }

        private void btnCP02_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 277;
            Int32 mask = 0x0002;

            bool boolRunning = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl("HP 축냉 펌프 EOCR", address, mask, !boolRunning, "N.C", "N.O", true);
        }

        private void btnCP03_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 277;
            Int32 mask = 0x0004;

            bool boolRunning = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl("폐수 냉수 펌프 EOCR", address, mask, !boolRunning, "N.C", "N.O", true);
        }

        private void btnCP04_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 277;
            Int32 mask = 0x0008;

            bool boolRunning = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl("폐수 순환 펌프 EOCR", address, mask, !boolRunning, "N.C", "N.O", true);
        }

        private void btnCP05_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 277;
            Int32 mask = 0x0010;

            bool boolRunning = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl("급탕열원 열교환 온천수 탱크 EOCR", address, mask, !boolRunning, "N.C", "N.O", true);
        }
        
        private void btnCP06_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 277;
            Int32 mask = 0x0020;

            bool boolRunning = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl("온천수 축열 온수 탱크 EOCR", address, mask, !boolRunning, "N.C", "N.O", true);
        }

        private void btnCP07_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 277;
            Int32 mask = 0x0040;

            bool boolRunning = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl("온천수 축열 온천수 탱크 EOCR", address, mask, !boolRunning, "N.C", "N.O", true);
        }

        private void btnCP08_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 277;
            Int32 mask = 0x0080;

            bool boolRunning = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl("급탕 대류 순환 펌프 EOCR", address, mask, !boolRunning, "N.C", "N.O", true);
        }

        private void btnCP09_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 277;
            Int32 mask = 0x0100;

            bool boolRunning = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl("FCU 냉방 순환 펌프 기동/정지", address, mask, !boolRunning, "N.C", "N.O", true);
        }

        private void btnCP10_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 277;
            Int32 mask = 0x0200;

            bool boolRunning = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl("FCU 냉방 순환 펌프 EOCR", address, mask, !boolRunning, "N.C", "N.O", true);
        }

        private void btnCP11_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 277;
            Int32 mask = 0x0400;

            bool boolRunning = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl("바닥난방 순환 펌프 기동/정지", address, mask, !boolRunning, "N.C", "N.O", true);
        }

        private void btnCP12_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 277;
            Int32 mask = 0x0800;

            bool boolRunning = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl("바닥난방 순환 펌프 EOCR", address, mask, !boolRunning, "N.C", "N.O", true);
        }

        private void btnCP13_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 277;
            Int32 mask = 0x1000;

            bool boolRunning = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl("폐수 수중 펌프1 기동/정지", address, mask, !boolRunning, "N.C", "N.O", true);
        }

        private void btnCP14_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 277;
            Int32 mask = 0x2000;

            bool boolRunning = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl("폐수 수중 펌프1 EOCR", address, mask, !boolRunning, "N.C", "N.O", true);
        }

        private void btnCP15_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 277;
            Int32 mask = 0x4000;

            bool boolRunning = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl("폐수 수중 펌프2 기동/정지", address, mask, !boolRunning, "N.C", "N.O", true);
        }

        private void btnCP16_Click(object sender, RoutedEventArgs e)
        {
            UInt16 address = 277;
            Int32 mask = 0x8000;

            bool boolRunning = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl("폐수 수중 펌프2 EOCR", address, mask, !boolRunning, "N.C", "N.O", true);
        }

        private void btnCP17_Click(object sender, RoutedEventArgs e)
        {
            // The remote contact is in the next word, 278, so its mask restarts at 0x0001 and the
            // read index becomes 78.
            UInt16 address = 278;
            Int32 mask = 0x0001;

            bool boolRunning = (this.controller.recent_data[address - 200] & mask) > 0;
            this.SetupBitControl("리모트", address, mask, !boolRunning, "N.C", "N.O", true);
        }

        /// <summary>
        /// Detection times go to addresses 279 to 295, in the same order as CP01 to CP17. Each
        /// accepts 1 to 600 seconds plus the 0.0/"unused" entry. The zero test reads
        /// recent_data[address - 100], for example index 179 for 279.
        /// </summary>
        private void btnIS01_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("HP 축열 펌프 EOCR 감지시간", this.model.IS_HeatStorage, this.Res2Str("sec"), 279,
                                                        1.0, Range2Str("1~600", this.Res2Str("sec")), 1.0, 600.0, true, 0.0, this.Res2Str("unused"), this.controller.recent_data[179] == 0x00);
        }

        private void btnIS02_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("HP 축냉 펌프 EOCR 감지시간", this.model.IS_CoolStorage, this.Res2Str("sec"), 280,
                                                        1.0, Range2Str("1~600", this.Res2Str("sec")), 1.0, 600.0, true, 0.0, this.Res2Str("unused"), this.controller.recent_data[180] == 0x00);
        }

        private void btnIS03_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("폐수 냉수 펌프 EOCR 감지시간", this.model.IS_WasteCoolWater, this.Res2Str("sec"), 281,
                                                        1.0, Range2Str("1~600", this.Res2Str("sec")), 1.0, 600.0, true, 0.0, this.Res2Str("unused"), this.controller.recent_data[181] == 0x00);
        }

        private void btnIS04_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("폐수 순환 펌프 EOCR 감지시간", this.model.IS_WasteCircular, this.Res2Str("sec"), 282,
                                                        1.0, Range2Str("1~600", this.Res2Str("sec")), 1.0, 600.0, true, 0.0, this.Res2Str("unused"), this.controller.recent_data[182] == 0x00);
        }

        private void btnIS05_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("급탕열원 열교환 온천수탱크 EOCR 감지시간", this.model.IS_HotWater_HotSpring, this.Res2Str("sec"), 283,
                                                        1.0, Range2Str("1~600", this.Res2Str("sec")), 1.0, 600.0, true, 0.0, this.Res2Str("unused"), this.controller.recent_data[183] == 0x00);
        }

        private void btnIS06_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("온천수 축열 온수 탱크 EOCR 감지시간", this.model.IS_HotSpring_HotWater, this.Res2Str("sec"), 284,
                                                        1.0, Range2Str("1~600", this.Res2Str("sec")), 1.0, 600.0, true, 0.0, this.Res2Str("unused"), this.controller.recent_data[184] == 0x00);
        }

        private void btnIS07_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("온천수 축열 온천수 탱크 EOCR 감지시간", this.model.IS_HotSpring_HotSpring, this.Res2Str("sec"), 285,
                                                        1.0, Range2Str("1~600", this.Res2Str("sec")), 1.0, 600.0, true, 0.0, this.Res2Str("unused"), this.controller.recent_data[185] == 0x00);
        }

        private void btnIS08_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the other detection times, this one builds its current text from the raw word
            // plus the seconds label. For example, a word of 30 shows 30 followed by that label.
            this.SetupControllerValue_SingleMatchedValue("급탕 대류 순환 펌프 EOCR 감지시간", this.controller.recent_data[186] + this.Res2Str("sec"), this.Res2Str("sec"), 286,
                                                        1.0, Range2Str("1~600", this.Res2Str("sec")), 1.0, 600.0, true, 0.0, this.Res2Str("unused"), this.controller.recent_data[186] == 0x00);
        }

        private void btnIS09_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("FCU 냉방 순환 펌프 기동/정지 감지시간", this.model.IS_FCU_Cool_RunStop, this.Res2Str("sec"), 287,
                                                        1.0, Range2Str("1~600", this.Res2Str("sec")), 1.0, 600.0, true, 0.0, this.Res2Str("unused"), this.controller.recent_data[187] == 0x00);
        }

        private void btnIS10_Click(object sender, RoutedEventArgs e)
        {
            // Also builds its current text from the raw word at recent_data[188] rather than from
            // a model property.
            this.SetupControllerValue_SingleMatchedValue("FCU 냉방 순환 펌프 EOCR 감지시간", this.controller.recent_data[188] + this.Res2Str("sec"), this.Res2Str("sec"), 288,
                                                        1.0, Range2Str("1~600", this.Res2Str("sec")), 1.0, 600.0, true, 0.0, this.Res2Str("unused"), this.controller.recent_data[188] == 0x00);
        }

        private void btnIS11_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("바닥난방 순환 펌프 기동/정지 감지시간", this.model.IS_Floor_Heat_RunStop, this.Res2Str("sec"), 289,
                                                        1.0, Range2Str("1~600", this.Res2Str("sec")), 1.0, 600.0, true, 0.0, this.Res2Str("unused"), this.controller.recent_data[189] == 0x00);
        }

        private void btnIS12_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("바닥난방 순환 펌프 EOCR 감지시간", this.model.IS_Floor_Heat_EOCR, this.Res2Str("sec"), 290,
                                                        1.0, Range2Str("1~600", this.Res2Str("sec")), 1.0, 600.0, true, 0.0, this.Res2Str("unused"), this.controller.recent_data[190] == 0x00);
        }

        private void btnIS13_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("폐수 수중 펌프1 기동/정지 감지시간", this.model.IS_WasteWater1_RunStop, this.Res2Str("sec"), 291,
                                                        1.0, Range2Str("1~600", this.Res2Str("sec")), 1.0, 600.0, true, 0.0, this.Res2Str("unused"), this.controller.recent_data[191] == 0x00);
        }

        private void btnIS14_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("폐수 수중 펌프1 EOCR 감지시간", this.model.IS_WasteWater1_EOCR, this.Res2Str("sec"), 292,
                                                        1.0, Range2Str("1~600", this.Res2Str("sec")), 1.0, 600.0, true, 0.0, this.Res2Str("unused"), this.controller.recent_data[192] == 0x00);
        }

        private void btnIS15_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("폐수 수중 펌프2 기동/정지 감지시간", this.model.IS_WasteWater2_RunStop, this.Res2Str("sec"), 293,
                                                        1.0, Range2Str("1~600", this.Res2Str("sec")), 1.0, 600.0, true, 0.0, this.Res2Str("unused"), this.controller.recent_data[193] == 0x00);
        }

        private void btnIS16_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("폐수 수중 펌프2 EOCR 감지시간", this.model.IS_WasteWater2_EOCR, this.Res2Str("sec"), 294,
                                                        1.0, Range2Str("1~600", this.Res2Str("sec")), 1.0, 600.0, true, 0.0, this.Res2Str("unused"), this.controller.recent_data[194] == 0x00);
        }

        private void btnIS17_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("리모트 감지시간", this.model.IS_Remote, this.Res2Str("sec"), 295,
                                                        1.0, Range2Str("1~600", this.Res2Str("sec")), 1.0, 600.0, true, 0.0, this.Res2Str("unused"), this.controller.recent_data[195] == 0x00);
        }

        /// <summary>
        /// The four input enable flags share address 297, one bit each from 0x01 to 0x08, and each
        /// call passes the same mask in both mask positions.
        /// </summary>
        private void btnUSE_AI1_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 297, 0x01, 0x01, this.Res2Str("used"), this.Res2Str("unused"));
        }

        private void btnUSE_AI2_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 297, 0x02, 0x02, this.Res2Str("used"), this.Res2Str("unused"));
        }

        private void btnUSE_AI3_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 297, 0x04, 0x04, this.Res2Str("used"), this.Res2Str("unused"));
        }

        private void btnUSE_AI4_Click(object sender, RoutedEventArgs e)
        {
            SettingBitValue(sender, 297, 0x08, 0x08, this.Res2Str("used"), this.Res2Str("unused"));
        }

        private void btnUSE_AI1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets for the four inputs go to addresses 298 to 301, one per input,
            // each limited to -9.9 to 9.9 ℃.
            String strRange = this.Range2Str("-9.9~9.9", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 298, 10.0, strRange, -9.9, 9.9);
        }

        private void btnUSE_AI2Cal_Click(object sender, RoutedEventArgs e)
        {
            String strRange = this.Range2Str("-9.9~9.9", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 299, 10.0, strRange, -9.9, 9.9);
        }

        private void btnUSE_AI3Cal_Click(object sender, RoutedEventArgs e)
        {
            String strRange = this.Range2Str("-9.9~9.9", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 300, 10.0, strRange, -9.9, 9.9);
        }

        private void btnUSE_AI4Cal_Click(object sender, RoutedEventArgs e)
        {
            String strRange = this.Range2Str("-9.9~9.9", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 301, 10.0, strRange, -9.9, 9.9);
        }
        #endregion
        #endregion

        /// <summary>
        /// Each tick flips txtRemoteStop. Any visibility other than Visible, including Collapsed,
        /// leads to showing it on this tick.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (this.txtRemoteStop.Visibility == Visibility.Visible) this.ShowControl(this.txtRemoteStop, false);
            else this.ShowControl(this.txtRemoteStop, true);
        }

        /// <summary>
        /// This and the three mouse handlers below reuse the set point addresses of the buttons
        /// (253, 251, 255, 257) with the same ranges. The 0x00 lower limit converts to 0.0, the
        /// same as the heating button's limit.
        /// </summary>
        private void SetupHeatingTemper_MouseDown(object sender, MouseButtonEventArgs e)
        {
            String strRange = this.Range2Str("0.0~80.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 253, 10.0, strRange, 0x00, 80.0);
        }

        private void SetupCoolingTemper_MouseDown(object sender, MouseButtonEventArgs e)
        {
            String strRange = this.Range2Str("-10.0~30.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 251, 10.0, strRange, -10.0, 30.0);
        }

       private void SetupWasteWaterTemper_MouseDown(object sender, MouseButtonEventArgs e)
        {
            String strRange = this.Range2Str("0.0~50.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 255, 10.0, strRange, 0.0, 50.0);
        }

       private void SetupHotSpringTemper_MouseDown(object sender, MouseButtonEventArgs e)
        {
            String strRange = this.Range2Str("0.0~80.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", 257, 10.0, strRange, 0.0, 80.0);
        }

       /// <summary>
       /// The manual pickers offer only 0 (정지) and 1 (운전). They write addresses 259, 260 and 261,
       /// taking the current value from recent_data[59], [60] and [61], and pass a fixed title
       /// instead of the sender.
       /// </summary>
       private void Manual_HotWater_Exchange_MouseDown(object sender, MouseButtonEventArgs e)
       {
           SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

           items.Add((int)0, "정지");
           items.Add((int)1, "운전");

           SetupControllerListValue("급탕 열교환 펌프", this.controller.recent_data[59], 259, true, items);
       }

       private void Manual_HotWater_Circular_MouseDown(object sender, MouseButtonEventArgs e)
       {
           SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

           items.Add((int)0, "정지");
           items.Add((int)1, "운전");

           // Convection circulation pump at address 260, with its current value read from
           // recent_data[60].
           SetupControllerListValue("급탕 대류순환 펌프", this.controller.recent_data[60], 260, true, items);
       }

       private void Manual_Output_MouseDown(object sender, MouseButtonEventArgs e)
       {
           SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();

           items.Add((int)0, "정지");
           items.Add((int)1, "운전");

           // Selected manual control at address 261, with its current value read from
           // recent_data[61].
           SetupControllerListValue("선택 수동 제어", this.controller.recent_data[61], 261, true, items);
       }
    }
}
