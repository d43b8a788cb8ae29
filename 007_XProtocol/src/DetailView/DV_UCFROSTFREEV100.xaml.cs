/*
 * Backs a WPF detail view for one controller. UpdateUI hands each received data block to a model
 * taken from the view's resources. A one-second timer blinks a remote-stop label while the model
 * reports remote stop. The timer is shared by UpdateUI, the Tick handler and the Unloaded handler.
 * Each click handler reads the current raw word from controller.recent_data at the register
 * address minus 200 and passes that register to one of the base-class setup helpers: ranged value,
 * ranged value with a special "unused" value, list choice, or single bit. InitializeComponent must
 * run before Init.
 */
#region 필요한 라이브러리 참조
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using Common;
using Util;
#endregion

namespace XProtocol.DetailView
{
    public partial class DV_UCFROSTFREEV100 : BaseDetailView
    {
        #region Private Member

        /// <summary>
        /// View model declared in the XAML resources under the key "model". It is fetched rather
        /// than created, so it is the same object the bindings display, and the handlers take their
        /// formatted current values from it.
        /// </summary>
        XProtocol.DetailView.Models.DV_UCFROSTFREEV100Model model;

        /// <summary>
        /// Blinks txtRemoteStop. Init creates it, UpdateUI switches it on and off, and it is
        /// stopped when the view unloads so it does not keep ticking on a detached element.
        /// </summary>
        DispatcherTimer tFlickerRemoteStop;

        bool bCheckUserAuth = false;

        #endregion

        #region 생성자
        /// <summary>
        /// Init runs here with no controller assigned by this constructor, so the model's
        /// ControllerName is left as it was. In that state imgDefrost and imgPower show the
        /// invalid-controller error instead of sending anything.
        /// </summary>
        public DV_UCFROSTFREEV100()
        {
            this.InitializeComponent();
            this.Init();
        }

        /// <summary>
        /// The controller is assigned before Init because Init copies the controller's name into
        /// the model only when controller is already set. Swapping these two steps would leave the
        /// model without a name.
        /// </summary>
        public DV_UCFROSTFREEV100(Controller ctrl)
        {
            this.InitializeComponent();

            this.controller = ctrl;
            this.Init();
        }

        #endregion

        #region 상세보기 공통 메소드
        /// <summary>
        /// Must run after InitializeComponent, because the "model" resource and txtRemoteStop both
        /// come from the compiled XAML.
        /// </summary>
        private void Init()
        {
            this.tFlickerRemoteStop = new DispatcherTimer();
            // One-second interval. Together with the toggle in the Tick handler, the label is
            // shown for one second and hidden for the next, which is a two-second blink cycle.
            this.tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            this.tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Unloaded only stops the timer. The next UpdateUI call that reports remote stop
            // enables it again, so a view that is shown again resumes blinking.
            this.Unloaded += (s, e) => this.tFlickerRemoteStop.Stop();

            // The as cast yields null if the resource is missing or of another type. Every later
            // use of model assumes the cast succeeded.
            this.model = this.Resources["model"] as XProtocol.DetailView.Models.DV_UCFROSTFREEV100Model;

            if (this.controller != null)
                this.model.ControllerName = this.controller.Name;
        }

        /// <summary>
        /// Called with each received data block. The model decodes the block against the controller
        /// first, and only then is its remote-stop flag read to decide the blinker state, so the
        /// flag always reflects the block just passed in.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            this.model.Update(this.controller, data);

            if (this.model.System_RemoteStop)
            {
                // An already running timer is left alone, so repeated updates while the flag stays
                // set do not interfere with the blink cycle in progress.
                if (!this.tFlickerRemoteStop.IsEnabled)
                    this.tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                // When the flag clears, the timer stops and the label is hidden explicitly,
                // because the last tick may have left it visible.
                this.tFlickerRemoteStop.IsEnabled = false;
                ShowControl(this.txtRemoteStop, false);
            }
        }

        #endregion

        #region 이벤트 핸들러
        /// <summary>
        /// Defrost request on control register 256. Its current word sits at recent_data[56], using
        /// the same minus-200 offset as every handler here. SetupChangeDefrostValue receives the
        /// address, that word and the 0x0040 mask.
        /// </summary>
        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangeDefrostValue(256, (ushort)controller.recent_data[56], 0x0040);
        }

        /// <summary>
        /// Run/stop toggle on the same register 256. Bit 0x0001 of the current word decides which
        /// confirmation text is shown, and a Yes answer inverts it.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            ushort setAddr = 256; //제어시스템 명령
            ushort systemControl = (ushort)this.controller.recent_data[56];      //제어시스템 명령
            byte bitrun = 0x0001;

            // Example: recent_data[56] = 0x0041 gives 0x0041 & 0x0001 = 1, so the unit counts as
            // running and the stop prompt is shown.
            bool isRun = ((systemControl & bitrun) > 0);

            MessageBoxResult result;
            if (isRun)
                result = System.Windows.MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = System.Windows.MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            // Only No leaves here. The dialog offers just Yes and No, so any other result is Yes
            // and the change proceeds.
            if (result == MessageBoxResult.No)
                return;

            isRun = !isRun;
            // The word sent is 0x0001 when starting and 0 when stopping. Continuing the example
            // above, 0x0041 leads to 0 being written to register 256.
            ushort setValue = 0;

            if (isRun)
                setValue = bitrun;

            // Built from the state after inversion, so the text names the state being requested,
            // not the one the controller was in.
            string description = string.Format("{0} : {1}", Res2Str("operation"), isRun ? Res2Str("run") : Res2Str("stop"));

            // The helper returns only a bool, so on failure the error text is read separately from
            // XProtocolManager's DisplayErrMsg. The trailing 1 and the 1/0 state are passed
            // through unchanged.
            if (this.SetValueForController(setAddr, setValue, description, 1, isRun ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Set point on register 261 with factor 10. The range text is assembled by hand, while the
        /// numeric bounds -40 and 80 are passed separately, so changing the range means updating
        /// both.
        /// </summary>
        private void Set_Temp_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-40.0~80.0℃", Res2Str("range"));
            this.SetupControllerValue("설정온도", this.model.Set_Temp, "℃", 261, 10, range, -40, 80);
        }

        /// <summary>
        /// Besides the 0.1~9.9 range, the raw value 0 is offered as a separate choice labeled with
        /// the "unused" text. The last argument tells the helper whether the current word at
        /// recent_data[62] already equals that value. This is the only such call in the view that
        /// passes true after the upper bound; all the others pass false.
        /// </summary>
        private void Set_Dev_Cool_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~9.9℃", Res2Str("range"));
            this.SetupControllerValue_SingleMatchedValue("냉방편차", this.model.Set_Dev_Cool, "℃", 262, 10, range, 0.1, 9.9, true, 0, Res2Str("unused"), this.controller.recent_data[62] == 0);
        }

        private void Set_Dev_Heat_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~9.9℃", Res2Str("range"));
            // Heating deviation uses the plain ranged helper on register 263, so unlike cooling
            // deviation it has no special raw value.
            this.SetupControllerValue("난방편차", this.model.Set_Dev_Heat, "℃", 263, 10, range, 0.1, 9.9);
        }

        /// <summary>
        /// Whole seconds with factor 1 on register 264. Valid values are 1~600, and the matched raw
        /// value 0 lies just below that range, so it cannot be mistaken for a real setting.
        /// </summary>
        private void UpTempDef_RunTime_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~600", Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue("제상운전시간", this.model.UpTempDef_RunTime, Res2Str("sec"), 264, 1, range, 1, 600, false, 0, Res2Str("unused"), this.controller.recent_data[64] == 0);
        }

        /// <summary>
        /// This helper receives the clicked element in place of a label and current value, then the
        /// unit, register 265, factor 10 and the -45.0~45.0 bounds.
        /// </summary>
        private void UpTempDef_StartTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-45.0~45.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", (ushort)265, 10, range, -45.0, 45.0);
        }

        /// <summary>
        /// Finish temperature on register 266 uses the same unit, factor and bounds as the start
        /// temperature on 265.
        /// </summary>
        private void UpTempDef_FisiniTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-45.0~45.0", "℃");
            this.ParameterSetupControllerValue(sender, "℃", (ushort)266, 10, range, -45.0, 45.0);
        }

        /// <summary>
        /// In each low-temperature defrost handler below, the register address and the recent_data
        /// index differ by exactly 200 (267 and 67 here). Moving a setting to another register
        /// means changing both numbers together.
        /// </summary>
        private void LowTempDef_SVTime_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~300", Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue("전자변 운전시간", this.model.LowTempDef_SVTime, Res2Str("sec"), 267, 1, range, 1, 300, false, 0, Res2Str("unused"), this.controller.recent_data[67] == 0);
        }

        private void LowTempDef_Cycle_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~24", Res2Str("hours"));
            // Cycle counted in whole hours from 1 to 24, with 0 standing for unused.
            this.SetupControllerValue_SingleMatchedValue("제상주기", this.model.LowTempDef_Cycle, Res2Str("hours"), 268, 1, range, 1, 24, false, 0, Res2Str("unused"), this.controller.recent_data[68] == 0);
        }

        private void LowTempDef_LSV_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~300", Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue("전자변 출력시간", this.model.LowTempDef_LSV, Res2Str("sec"), 269, 1, range, 1, 300, false, 0, Res2Str("unused"), this.controller.recent_data[69] == 0);
        }

        private void LowTempDef_Body1Time_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~300", Res2Str("min"));
            // The two body defrost times are minutes on registers 271 and 272, unlike the
            // second-based solenoid times on 267 and 269.
            this.SetupControllerValue_SingleMatchedValue("바디1 제상시간", this.model.LowTempDef_Body1Time, Res2Str("min"), 271, 1, range, 1, 300, false, 0, Res2Str("unused"), this.controller.recent_data[71] == 0);
        }

        private void LowTempDef_Body2Time_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~300", Res2Str("min"));
            this.SetupControllerValue_SingleMatchedValue("바디2 제상시간", this.model.LowTempDef_Body2Time, Res2Str("min"), 272, 1, range, 1, 300, false, 0, Res2Str("unused"), this.controller.recent_data[72] == 0);
        }

        private void LowTempDef_HotgasPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~1200", Res2Str("sec"));
            // Register 270 is handled here even though this handler follows those for 271 and 272.
            // The addresses follow the controller's register map, not the order of the handlers.
            this.SetupControllerValue_SingleMatchedValue("핫가스 펌프다운", this.model.LowTempDef_HotgasPumpDown, Res2Str("sec"), 270, 1, range, 1, 1200, false, 0, Res2Str("unused"), this.controller.recent_data[70] == 0);
        }

        private void LowTempDef_GuideTime_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~300", Res2Str("min"));
            this.SetupControllerValue_SingleMatchedValue("가이드 제상시간", this.model.LowTempDef_GuideTime, Res2Str("min"), 273, 1, range, 1, 300, false, 0, Res2Str("unused"), this.controller.recent_data[73] == 0);
        }

        private void LowTempDef_Body2DelayTime_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~300", Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue("바디2 지연시간", this.model.LowTempDef_Body2DelayTime, Res2Str("sec"), 275, 1, range, 1, 300, false, 0, Res2Str("unused"), this.controller.recent_data[75] == 0);
        }

        private void LowTempDef_HotGasPumpDownDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~1200", Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue("핫가스 펌프다운 지연시간", this.model.LowTempDef_HotGasPumpDownDelay, Res2Str("sec"), 278, 1, range, 1, 1200, false, 0, Res2Str("unused"), this.controller.recent_data[78] == 0);
        }

        /// <summary>
        /// Two-entry list: raw 0 is labeled with the "unused" text and 1 with "used". The current
        /// word from recent_data[76] and register 276 go to SetupControllerListValue together with
        /// the items.
        /// </summary>
        private void LowTempDef_GuideRun_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            this.SetupControllerListValue(sender, this.controller.recent_data[76], 276, false, items);
        }

        private void LowTempDef_GuideRunCondition_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~30", Res2Str("count"));
            this.SetupControllerValue_SingleMatchedValue("가이드 제상조건", this.model.LowTempDef_GuideRunCondition, Res2Str("count"), 277, 1, range, 1, 30, false, 0, Res2Str("unused"), this.controller.recent_data[77] == 0);
        }

        private void LowTempDef_BlowDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~1200", Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue("제상 후 송풍지연", this.model.LowTempDef_BlowDelay, Res2Str("sec"), 279, 1, range, 1, 1200, false, 0, Res2Str("unused"), this.controller.recent_data[79] == 0);
        }

        private void LowTempDef_FrostDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~1200", Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue("제상 후 냉동지연", this.model.LowTempDef_FrostDelay, Res2Str("sec"), 280, 1, range, 1, 1200, false, 0, Res2Str("unused"), this.controller.recent_data[80] == 0);
        }

        private void LowTempDef_HighTempWarnDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~1200", Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue("제상 후 고온경보지연", this.model.LowTempDef_HighTempWarnDelay, Res2Str("sec"), 281, 1, range, 1, 1200, false, 0, Res2Str("unused"), this.controller.recent_data[81] == 0);
        }

        private void Param_ReturnPower_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~250", Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue("정전복귀", this.model.Param_ReturnPower, Res2Str("sec"), 283, 1, range, 1, 250, false, 0, Res2Str("unused"), this.controller.recent_data[83] == 0);
        }

        private void Param_StopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~250", Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue("정지지연", this.model.Param_StopDelay, Res2Str("sec"), 284, 1, range, 1, 250, false, 0, Res2Str("unused"), this.controller.recent_data[84] == 0);
        }

        private void Param_FanStepDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~900", Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue("팬스텝지연", this.model.Param_FanStepDelay, Res2Str("sec"), 285, 1, range, 1, 900, false, 0, Res2Str("unused"), this.controller.recent_data[85] == 0);
        }

        /// <summary>
        /// The list labels here are fixed literal strings, not Res2Str lookups like the guide-run
        /// list above. The same two-entry list is repeated for register 287.
        /// </summary>
        private void Param_CoolerFan2Use_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, "정지");
            items.Add(1, "운전");

            this.SetupControllerListValue(sender, this.controller.recent_data[86], 286, false, items);
        }

        private void Param_CoolerFan3Use_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, "정지");
            items.Add(1, "운전");

            this.SetupControllerListValue(sender, this.controller.recent_data[87], 287, false, items);
        }

        private void Param_CoolDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~900", Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue("냉방지연", this.model.Param_CoolDelay, Res2Str("sec"), 288, 1, range, 1, 900, false, 0, Res2Str("unused"), this.controller.recent_data[88] == 0);
        }

        private void Param_HeatDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~900", Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue("난방지연", this.model.Param_HeatDelay, Res2Str("sec"), 289, 1, range, 1, 900, false, 0, Res2Str("unused"), this.controller.recent_data[89] == 0);
        }

        /// <summary>
        /// Pump down labels its matched raw value 0 as "LP" instead of the unused text used
        /// everywhere else.
        /// </summary>
        private void Param_PumpDown_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~300", Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue("펌프다운", this.model.Param_PumpDown, Res2Str("sec"), 290, 1, range, 1, 300, false, 0, "LP", this.controller.recent_data[90] == 0);
        }

        /// <summary>
        /// Three-way list for register 291: raw 0, 1 and 2 each get a label. A current word outside
        /// 0..2 has no matching entry in items.
        /// </summary>
        private void Param_BlowWay_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, "자동");
            items.Add(1, "수동");
            items.Add(2, "교반");

            this.SetupControllerListValue(sender, this.controller.recent_data[91], 291, false, items);
        }

        /// <summary>
        /// Blow run and stop times on registers 292 and 293 are whole minutes 1~60 with factor 1
        /// and no unused value.
        /// </summary>
        private void Param_BlowRun_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~60", Res2Str("min"));

            this.ParameterSetupControllerValue(sender, Res2Str("min"), 292, 1, range, 1, 60);
        }

        private void Param_BlowStop_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~60", Res2Str("min"));

            this.ParameterSetupControllerValue(sender, Res2Str("min"), 293, 1, range, 1, 60);
        }

        /// <summary>
        /// Defrost mode list for register 294, with current word recent_data[94].
        /// </summary>
        private void Param_DefRunWay_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, "상온");
            items.Add(1, "저온");

            this.SetupControllerListValue(sender, this.controller.recent_data[94], 294, false, items);
        }

        /// <summary>
        /// Condenser fan set pressure on register 295 with factor 10.0 and bounds -1 to 50 bar. The
        /// deviation on 296 uses the same factor with bounds 0.1 to 10.
        /// </summary>
        private void Param_CondenserFanSet_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("-1.0~50.0", "bar");

            this.ParameterSetupControllerValue(sender, "bar", 295, 10.0, range, -1, 50);
        }

        private void Param_CondenserFanDev_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("0.1~10.0", "bar");

            this.ParameterSetupControllerValue(sender, "bar", 296, 10.0, range, 0.1, 10);
        }

        /// <summary>
        /// Two-choice run mode list for register 297.
        /// </summary>
        private void Param_CondenserFanRun_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, "적산");
            items.Add(1, "교번");

            this.SetupControllerListValue(sender, this.controller.recent_data[97], 297, false, items);
        }

        /// <summary>
        /// Pressure sensor usage is a whole-word list on register 298, whereas the temperature
        /// sensor usages below are single bits of register 299.
        /// </summary>
        private void Sensor_PressureUse_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            this.SetupControllerListValue(sender, this.controller.recent_data[98], 298, false, items);
        }

        /// <summary>
        /// Control temperature usage is refused outright: the handler only shows an error and never
        /// reads or writes the controller.
        /// </summary>
        private void Sensor_ControlTempUse_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("제어온도 사용유무는 설정할 수 없습니다.", "오류", MessageBoxButton.OK, MessageBoxImage.Error);
            return;
        }

        /// <summary>
        /// Works on one bit of the sensor-usage word at register 299 (recent_data[99]). The
        /// requested new state is the inverse of the current bit, so each click proposes a toggle.
        /// </summary>
        private void Sensor_InhaleTempUse_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 299;
            int bit = 0x0002;

            // Example: recent_data[99] = 0x0006 gives 0x0006 & 0x0002 = 2, so the inhale sensor
            // counts as in use and SetupBitControl is asked to clear that bit.
            bool isChecked = (this.controller.recent_data[addr - 200] & bit) > 0;

            SetupBitControl("흡입온도 사용유무", addr, bit, !isChecked, "사용함", "사용안함", true);
        }

        /// <summary>
        /// Discharge usage is bit 0x0004 of the same word. It differs from the inhale handler only
        /// in its label and mask.
        /// </summary>
        private void Sensor_DischargeTempUse_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 299;
            int bit = 0x0004;

            bool isChecked = (this.controller.recent_data[addr - 200] & bit) > 0;

            SetupBitControl("토출온도 사용유무", addr, bit, !isChecked, "사용함", "사용안함", true);
        }

        /// <summary>
        /// Calibration offsets: registers 300, 301 and 302 for the three temperatures and 304/305
        /// for the pressures, all with factor 10.0 and bounds of ±9.9.
        /// </summary>
        private void Sensor_ControlTempCal_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("-9.9~9.9", "℃");

            this.ParameterSetupControllerValue(sender, "℃", 300, 10.0, range, -9.9, 9.9);
        }

        private void Sensor_InhaleTempCal_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-9.9~9.9", "℃");

            this.ParameterSetupControllerValue(sender, "℃", 301, 10.0, range, -9.9, 9.9);
        }

        private void Sensor_DischargeTempCal_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("-9.9~9.9", "℃");

            this.ParameterSetupControllerValue(sender, "℃", 302, 10.0, range, -9.9, 9.9);
        }

        private void Sensor_SPGF_LPCal_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("-9.9~9.9", "bar");

            this.ParameterSetupControllerValue(sender, "bar", 305, 10.0, range, -9.9, 9.9);
        }

        /// <summary>
        /// High-pressure calibration writes register 304 and low pressure writes 305, the reverse
        /// of the order these two handlers appear in.
        /// </summary>
        private void Sensor_SPGF_HPCal_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("-9.9~9.9", "bar");

            this.ParameterSetupControllerValue(sender, "bar", 304, 10.0, range, -9.9, 9.9);
        }

        /// <summary>
        /// Register 318 holds one contact-type bit per digital input. The twelve handlers below
        /// cover masks 0x0001 through 0x0800, and each reads the current bit, inverts it and offers
        /// the "N.C"/"N.O" choice.
        /// </summary>
        private void DI_CoolerFan_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 318;
            int bit = 0x0001;

            bool isChecked = (this.controller.recent_data[addr - 200] & bit) > 0;

            this.SetupBitControl("쿨러팬", addr, bit, !isChecked, "N.C", "N.O", true);
        }

        private void DI_Comp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 318;
            int bit = 0x0002;

            bool isChecked = (this.controller.recent_data[addr - 200] & bit) > 0;

            this.SetupBitControl("콤프", addr, bit, !isChecked, "N.C", "N.O", true);
        }

        private void DI_LP_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 318;
            int bit = 0x0004;

            bool isChecked = (this.controller.recent_data[addr - 200] & bit) > 0;

            this.SetupBitControl("저압", addr, bit, !isChecked, "N.C", "N.O", true);
        }

        private void DI_HP_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 318;
            int bit = 0x0008;

            bool isChecked = (this.controller.recent_data[addr - 200] & bit) > 0;

            this.SetupBitControl("고압", addr, bit, !isChecked, "N.C", "N.O", true);
        }

        private void DI_BodyComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 318;
            int bit = 0x0010;

            bool isChecked = (this.controller.recent_data[addr - 200] & bit) > 0;

            this.SetupBitControl("바디콤프1", addr, bit, !isChecked, "N.C", "N.O", true);
        }

        private void DI_BodyComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 318;
            int bit = 0x0020;

            bool isChecked = (this.controller.recent_data[addr - 200] & bit) > 0;

            this.SetupBitControl("바디콤프2", addr, bit, !isChecked, "N.C", "N.O", true);
        }

        private void DI_HotGasPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 318;
            int bit = 0x0040;

            bool isChecked = (this.controller.recent_data[addr - 200] & bit) > 0;

            this.SetupBitControl("핫가스 펌프다운", addr, bit, !isChecked, "N.C", "N.O", true);
        }

        private void DI_GuideComp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 318;
            int bit = 0x0080;

            bool isChecked = (this.controller.recent_data[addr - 200] & bit) > 0;

            this.SetupBitControl("가이드 콤프", addr, bit, !isChecked, "N.C", "N.O", true);
        }

        private void DI_CondenserFan1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 318;
            int bit = 0x0100;

            bool isChecked = (this.controller.recent_data[addr - 200] & bit) > 0;

            this.SetupBitControl("응축기팬1", addr, bit, !isChecked, "N.C", "N.O", true);
        }

        private void DI_CondenserFan2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 318;
            int bit = 0x0200;

            bool isChecked = (this.controller.recent_data[addr - 200] & bit) > 0;

            this.SetupBitControl("응축기팬2", addr, bit, !isChecked, "N.C", "N.O", true);
        }

        private void DI_HeaterOverTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 318;
            int bit = 0x0400;

            bool isChecked = (this.controller.recent_data[addr - 200] & bit) > 0;

            this.SetupBitControl("히터과열", addr, bit, !isChecked, "N.C", "N.O", true);
        }

        /// <summary>
        /// Example: recent_data[118] = 0x0A00 contains 0x0800 + 0x0200. Both the remote and
        /// condenser fan 2 bits read as set, and a click here proposes clearing only 0x0800.
        /// </summary>
        private void DI_Remote_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 318;
            int bit = 0x0800;

            bool isChecked = (this.controller.recent_data[addr - 200] & bit) > 0;

            this.SetupBitControl("리모트", addr, bit, !isChecked, "N.C", "N.O", true);
        }

        /// <summary>
        /// Delay times per digital input on registers 319 and up, read at the same index minus 200.
        /// Each is whole seconds 1~600 with raw 0 as the unused value.
        /// </summary>
        private void DT_CoolerFan_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~600", Res2Str("sec"));
            
            this.SetupControllerValue_SingleMatchedValue("쿨러팬", this.model.DT_CoolerFan, Res2Str("sec"), 319, 1, range, 1, 600, false, 0, Res2Str("unused"), this.controller.recent_data[119] == 0);
        }

        private void DT_Comp_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~600", Res2Str("sec"));
            
            this.SetupControllerValue_SingleMatchedValue("콤프", this.model.DT_Comp, Res2Str("sec"), 320, 1, range, 1, 600, false, 0, Res2Str("unused"), this.controller.recent_data[120] == 0);
        }

        private void DT_LP_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~600", Res2Str("sec"));
            
            this.SetupControllerValue_SingleMatchedValue("저압", this.model.DT_LP, Res2Str("sec"), 321, 1, range, 1, 600, false, 0, Res2Str("unused"), this.controller.recent_data[121] == 0);
        }

        private void DT_HP_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~600", Res2Str("sec"));
            
            this.SetupControllerValue_SingleMatchedValue("고압", this.model.DT_HP, Res2Str("sec"), 322, 1, range, 1, 600, false, 0, Res2Str("unused"), this.controller.recent_data[122] == 0);
        }

        private void DT_BodyComp1_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~600", Res2Str("sec"));
            
            this.SetupControllerValue_SingleMatchedValue("바디콤프1", this.model.DT_BodyComp1, Res2Str("sec"), 323, 1, range, 1, 600, false, 0, Res2Str("unused"), this.controller.recent_data[123] == 0);
        }

        private void DT_BodyComp2_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~600", Res2Str("sec"));
            
            // Unlike its neighbors, this handler builds the displayed current value itself from
            // recent_data[124]: the unused text when the raw word is 0, otherwise the raw number
            // as text, instead of the model's formatted property.
            this.SetupControllerValue_SingleMatchedValue("바디콤프2", this.controller.recent_data[124] == 0 ? Res2Str("unused") : this.controller.recent_data[124].ToString(), Res2Str("sec"), 324, 1, range, 1, 600, false, 0, Res2Str("unused"), this.controller.recent_data[124] == 0);
        }

        private void DT_HotGasPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~600", Res2Str("sec"));
            
            this.SetupControllerValue_SingleMatchedValue("핫가스 펌프다운", this.model.DT_HotGasPumpDown, Res2Str("sec"), 325, 1, range, 1, 600, false, 0, Res2Str("unused"), this.controller.recent_data[125] == 0);
        }

        private void DT_GuideComp_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~600", Res2Str("sec"));
            
            this.SetupControllerValue_SingleMatchedValue("가이드콤프", this.model.DT_GuideComp, Res2Str("sec"), 326, 1, range, 1, 600, false, 0, Res2Str("unused"), this.controller.recent_data[126] == 0);
        }

        private void DT_CondenserFan1_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~600", Res2Str("sec"));
            
            this.SetupControllerValue_SingleMatchedValue("응축기팬1", this.model.DT_CondenserFan1, Res2Str("sec"), 327, 1, range, 1, 600, false, 0, Res2Str("unused"), this.controller.recent_data[127] == 0);
        }

        private void DT_CondenserFan2_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~600", Res2Str("sec"));
            
            // Same direct formatting as body compressor 2. With recent_data[128] = 45, the helper
            // is given the text "45".
            this.SetupControllerValue_SingleMatchedValue("응축기팬2", this.controller.recent_data[128] == 0 ? Res2Str("unused") : this.controller.recent_data[128].ToString(), Res2Str("sec"), 328, 1, range, 1, 600, false, 0, Res2Str("unused"), this.controller.recent_data[128] == 0);
        }

        private void DT_HeaterOverTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~600", Res2Str("sec"));
            
            this.SetupControllerValue_SingleMatchedValue("히터과열", this.model.DT_HeaterOverTemp, Res2Str("sec"), 329, 1, range, 1, 600, false, 0, Res2Str("unused"), this.controller.recent_data[129] == 0);
        }

        private void DT_Remote_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~600", Res2Str("sec"));
            
            // The remote delay sits on register 331 and index 131.
            this.SetupControllerValue_SingleMatchedValue("리모트", this.model.DT_Remote, Res2Str("sec"), 331, 1, range, 1, 600, false, 0, Res2Str("unused"), this.controller.recent_data[131] == 0);
        }

        /// <summary>
        /// Alarm limits use factor 10. The low end of -50.0 corresponds to -500 at that factor, and
        /// the matched raw value -501 sits one step below it, outside the valid values.
        /// </summary>
        private void SetAlarm_ControlLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("-50.0~50.0", "℃");
            
            this.SetupControllerValue_SingleMatchedValue("제어저온", this.model.SetAlarm_ControlLowTemp, "℃", 332, 10, range, -50, 50, false, -501, Res2Str("unused"), this.controller.recent_data[132] == -501);
        }

        private void SetAlarm_ControlHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("-50.0~50.0", "℃");
            
            this.SetupControllerValue_SingleMatchedValue("제어고온", this.model.SetAlarm_ControlHighTemp, "℃", 333, 10, range, -50, 50, false, -501, Res2Str("unused"), this.controller.recent_data[133] == -501);
        }

        /// <summary>
        /// Inhale temperature alarms share the -501 marker but widen the upper bound to 150.0.
        /// </summary>
        private void SetAlarm_InhaleLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("-50.0~150.0", "℃");
            
            this.SetupControllerValue_SingleMatchedValue("흡입저온", this.model.SetAlarm_InhaleLowTemp, "℃", 334, 10, range, -50, 150, false, -501, Res2Str("unused"), this.controller.recent_data[134] == -501);
        }

        private void SetAlarm_InhaleHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("-50.0~150.0", "℃");
            
            this.SetupControllerValue_SingleMatchedValue("흡입고온", this.model.SetAlarm_InhaleHighTemp, "℃", 335, 10, range, -50, 150, false, -501, Res2Str("unused"), this.controller.recent_data[135] == -501);
        }

        /// <summary>
        /// Pressure alarms use -11 as their marker, one step below -1.0 × 10 = -10.
        /// </summary>
        private void SetAlarm_LP_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("-1.0~45.0", "bar");
            
            this.SetupControllerValue_SingleMatchedValue("저압", this.model.SetAlarm_LP, "bar", 336, 10, range, -1, 45, false, -11, Res2Str("unused"), this.controller.recent_data[136] == -11);
        }

        private void SetAlarm_HP_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("-1.0~45.0", "bar");
            
            this.SetupControllerValue_SingleMatchedValue("고압", this.model.SetAlarm_HP, "bar", 337, 10, range, -1, 45, false, -11, Res2Str("unused"), this.controller.recent_data[137] == -11);
        }

        /// <summary>
        /// The LP instability count uses factor 1, range 1~20 and 0 as its marker.
        /// </summary>
        private void SetAlarm_LPUnstable_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("1~20", "회");
            
            this.SetupControllerValue_SingleMatchedValue("LP불안정", this.model.SetAlarm_LPUnstable, "회", 338, 1, range, 1, 20, false, 0, Res2Str("unused"), this.controller.recent_data[138] == 0);
        }

        private void DischargeInj_Temp_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("-50.0~150.0", "℃");
            
            // Injection set temperature on 339 and compressor stop temperature on 341 reuse the
            // -501 marker. The deviation on 340 between them has no marker and goes through
            // ParameterSetupControllerValue.
            this.SetupControllerValue_SingleMatchedValue("인젝션 온도설정", this.model.DischargeInj_Temp, "℃", 339, 10, range, -50, 150, false, -501, Res2Str("unused"), this.controller.recent_data[139] == -501);
        }

        private void DischargeInj_DevTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("0.1~20.0", "℃");

            this.ParameterSetupControllerValue(sender, "℃", 340, 10, range, 0.1, 20.0);
        }

        private void DischargeInj_StopTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = this.Range2Str("-50.0~150.0", "℃");
            
            this.SetupControllerValue_SingleMatchedValue("콤프정지온도", this.model.DischargeInj_StopTemp, "℃", 341, 10, range, -50, 150, false, -501, Res2Str("unused"), this.controller.recent_data[141] == -501);
        }

        /// <summary>
        /// Flips the label once per tick. Any state other than Visible is treated as hidden and is
        /// turned visible.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(this.txtRemoteStop, false);
            else
                ShowControl(this.txtRemoteStop, true);
        }

        #endregion

        /// <summary>
        /// Resets only the model through its own Init. The timer and the controller name set up by
        /// the constructor are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            this.model.Init();
        }


    }
}
