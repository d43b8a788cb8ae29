/*
 * Shows one controller's live data and lets the operator change its settings through setup
 * dialogs. UpdateUI passes each raw data block to the model declared in the XAML resources, then
 * decodes the step-schedule area (addresses 390–421) into WndSchedulemodel, which the
 * step-schedule window is built on. The click handlers each pass a title, the current value, a
 * unit, a target address, a scale and a range to the base-class setup helpers. Where a handler
 * reads the current value from controller.recent_data, the index is the target address minus 200
 * (for example, 379 reads index 179). A one-second DispatcherTimer blinks the halon and remote
 * stop texts while the model reports those states. The step-schedule window sends its button
 * presses back to handlers here, which work out each address from the step number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Util;
using Common;
using XControls;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVAC_HVHUMIUSE_V112.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVAC_HVHUMIUSE_V112 : BaseDetailView
    {
        /// <summary>
        /// Taken from the XAML resource named model in Init, so Init must run before UpdateUI,
        /// InitializeUI, the timer tick or any handler that reads model fields.
        /// </summary>
        DV_HVAC_HVHUMIUSE_V112Model model = null;
        /// <summary>
        /// Holds the step-schedule window only while it is open. btnSchedule2_Click sets it and
        /// clears it after ShowDialog returns, and a non-null value makes further clicks do
        /// nothing.
        /// </summary>
        public SetupWndForSchedule2 WndSchedule = null;
        /// <summary>
        /// Created together with the view so that UpdateUI can fill it on every data block, whether
        /// or not the schedule window exists. The window is constructed with this same instance, so
        /// values written here are the ones it is given.
        /// </summary>
        public SetupWndForSchedule2Model WndSchedulemodel = new SetupWndForSchedule2Model();

        /// <summary>
        /// Drives the blinking of the halon and remote stop texts. It is created once in Init and
        /// then started and stopped by the view's Loaded and Unloaded events.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// DV_HVAC_HVHUMIUSE_V112.xaml에 대한 상호 작용 논리
        /// </summary>
        public DV_HVAC_HVHUMIUSE_V112()
        {
            // Nothing assigns controller in this constructor, so Init skips the ControllerName
            // copy unless the base class has already set controller. Handlers that read
            // controller.recent_data need a controller to be present.
            InitializeComponent();

            Init();
        }
        /// <summary>
        /// DV_HVAC_HVHUMIUSE_V112.xaml에 대한 상호 작용 논리
        /// </summary>

        public DV_HVAC_HVHUMIUSE_V112(Controller ctrl)
        {
            InitializeComponent();

            // controller must be assigned before Init runs, because Init copies the controller's
            // name into the model.
            controller = ctrl;
            Init();
        }

        private void Init()
        {
            // Uses an as cast, so a missing resource, or one of another type, leaves model null
            // and the next access to it throws.
            model = this.Resources["model"] as DV_HVAC_HVHUMIUSE_V112Model;

            if (controller != null)
                model.ControllerName = controller.Name;

            //Stop 점멸 처리(300미리초 하면 점멸은 잘 일어나는데, 주기가 짧아서 Off시간이 짧을 경우 OFF인데도 계속 ON으로 표시되는 경우가 발생함
            stopFlickerTimer = new DispatcherTimer();
            // The tick handler runs on the UI thread, because DispatcherTimer raises Tick through
            // the dispatcher. This lets it set control visibility directly.
            stopFlickerTimer.Tick += stopFlickerTimer_Tick;
            // With a one-second interval, each indicator is visible for one second and hidden for
            // the next, so one blink takes two seconds.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Init has already started the timer before the view is loaded. Loaded starts it again
            // after each reattach, and Unloaded stops it, so a view removed from the tree stops
            // blinking.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// The two flags are handled independently. While a flag is set, its text flips between
        /// Visible and Hidden on each tick. When the flag is clear, the text is forced to Hidden,
        /// so a blink that stops mid-cycle does not leave the text showing.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (model.System_Halon)
            {
                // Hidden, rather than Collapsed, keeps the text's layout space, so the blinking
                // does not move neighbouring elements.
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtHaronStop.Visibility = Visibility.Hidden;
            }

            // Same toggle for the remote stop text, driven by model.System_RemoteStop. Both texts
            // flip on the same tick, so when both flags stay set they keep whatever phase relation
            // they had when they started blinking.
            if (model.System_RemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// UI 업데이트
        /// </summary>
        /// <param name="data">데이터셋</param>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty block returns before model.Update. The model and the schedule model
            // then keep the values from the previous block.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            short tempVal;
            ushort tempValue;
            string tempStr = string.Empty;

            // model.Update consumes the whole block first. The rest of this method decodes only
            // the schedule area into WndSchedulemodel, which model.Update does not fill here.
            model.Update(data);

            // Address 390 is the schedule use flag, and btnSetupScheduleUse_Click writes to the
            // same address.
            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 390);
            tempStr = string.Empty;
            
            // Only zero counts as unused. Any nonzero word, for example 1 or 255, shows the used
            // text.
            if (tempValue == 0)
            {
                tempStr = Res2Str("unused");
            }
            else
                tempStr = Res2Str("used");

            WndSchedulemodel.UseSchedule = tempStr;
            // Address 391 is the number of active steps. Step N is enabled when the count is at
            // least N. For example, 3 enables steps 1–3 and disables 4–10, 0 disables all ten, and
            // any count above 10 enables all ten.
            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 391);
            // The count is shown as a bare number followed by the step_2 text. For a count of 3,
            // that is 3 and then the label.
            WndSchedulemodel.SetStep = string.Format("{0}{1}",tempValue, Res2Str("step_2"));
            WndSchedulemodel.Step1Use = tempValue >= 1;
            WndSchedulemodel.Step2Use = tempValue >= 2;
            WndSchedulemodel.Step3Use = tempValue >= 3;
            WndSchedulemodel.Step4Use = tempValue >= 4;
            WndSchedulemodel.Step5Use = tempValue >= 5;
            WndSchedulemodel.Step6Use = tempValue >= 6;
            WndSchedulemodel.Step7Use = tempValue >= 7;
            WndSchedulemodel.Step8Use = tempValue >= 8;
            WndSchedulemodel.Step9Use = tempValue >= 9;
            WndSchedulemodel.Step10Use = tempValue >= 10;
            // Addresses 392–401 hold one start time per step, the same block
            // btnSetupScheduleTime_Click writes at 392 + step − 1. The value from the high-byte
            // helper goes before the hour label and the low-byte value before the minute label.
            // Reads of 8 and 5 therefore show 8, the hour label, 5 and the minute label, with no
            // zero padding.
            WndSchedulemodel.SetRunTime01 = string.Format("{0}{1}{2}{3}",CalAddress.mGetConverterAddrToHighByte(data,392).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 392), Res2Str("minute"));
            WndSchedulemodel.SetRunTime02 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 393).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 393), Res2Str("minute"));
            WndSchedulemodel.SetRunTime03 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 394).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 394), Res2Str("minute"));
            WndSchedulemodel.SetRunTime04 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 395).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 395), Res2Str("minute"));
            WndSchedulemodel.SetRunTime05 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 396).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 396), Res2Str("minute"));
            WndSchedulemodel.SetRunTime06 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 397).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 397), Res2Str("minute"));
            WndSchedulemodel.SetRunTime07 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 398).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 398), Res2Str("minute"));
            WndSchedulemodel.SetRunTime08 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 399).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 399), Res2Str("minute"));
            WndSchedulemodel.SetRunTime09 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 400).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 400), Res2Str("minute"));
            WndSchedulemodel.SetRunTime10 = string.Format("{0}{1}{2}{3}", CalAddress.mGetConverterAddrToHighByte(data, 401).ToString(), Res2Str("hour"), CalAddress.mGetConverterAddrToLowByte(data, 401), Res2Str("minute"));
            // Step temperatures are at 402–411 and step humidities at 412–421. Both are read as
            // signed 16-bit tenths, and this method interleaves them by step. A raw 235 shows as
            // 23.5℃, and a raw −50 shows as -5.0℃ because the read is signed.
            tempVal = CalAddress.mGetConverterAddrToInt16(data, 402);
            WndSchedulemodel.SetTemp01 = string.Format("{0:F1}℃", tempVal * 0.1);
            tempVal = CalAddress.mGetConverterAddrToInt16(data, 412);
            // Humidity uses the same tenths scale with one decimal, so a raw 455 becomes 45.5%.
            WndSchedulemodel.SetHumi01 = string.Format("{0:F1}%", tempVal * 0.1);
            tempVal = CalAddress.mGetConverterAddrToInt16(data, 403);
            WndSchedulemodel.SetTemp02 = string.Format("{0:F1}℃", tempVal * 0.1);
            tempVal = CalAddress.mGetConverterAddrToInt16(data, 413);
            WndSchedulemodel.SetHumi02 = string.Format("{0:F1}%", tempVal * 0.1);
            tempVal = CalAddress.mGetConverterAddrToInt16(data, 404);
            WndSchedulemodel.SetTemp03 = string.Format("{0:F1}℃", tempVal * 0.1);
            tempVal = CalAddress.mGetConverterAddrToInt16(data, 414);
            WndSchedulemodel.SetHumi03 = string.Format("{0:F1}%", tempVal * 0.1);
            tempVal = CalAddress.mGetConverterAddrToInt16(data, 405);
            WndSchedulemodel.SetTemp04 = string.Format("{0:F1}℃", tempVal * 0.1);
            tempVal = CalAddress.mGetConverterAddrToInt16(data, 415);
            WndSchedulemodel.SetHumi04 = string.Format("{0:F1}%", tempVal * 0.1);
            tempVal = CalAddress.mGetConverterAddrToInt16(data, 406);
            WndSchedulemodel.SetTemp05 = string.Format("{0:F1}℃", tempVal * 0.1);
            tempVal = CalAddress.mGetConverterAddrToInt16(data, 416);
            WndSchedulemodel.SetHumi05 = string.Format("{0:F1}%", tempVal * 0.1);
            tempVal = CalAddress.mGetConverterAddrToInt16(data, 407);
            WndSchedulemodel.SetTemp06 = string.Format("{0:F1}℃", tempVal * 0.1);
            tempVal = CalAddress.mGetConverterAddrToInt16(data, 417);
            WndSchedulemodel.SetHumi06 = string.Format("{0:F1}%", tempVal * 0.1);
            tempVal = CalAddress.mGetConverterAddrToInt16(data, 408);
            WndSchedulemodel.SetTemp07 = string.Format("{0:F1}℃", tempVal * 0.1);
            tempVal = CalAddress.mGetConverterAddrToInt16(data, 418);
            WndSchedulemodel.SetHumi07 = string.Format("{0:F1}%", tempVal * 0.1);
            tempVal = CalAddress.mGetConverterAddrToInt16(data, 409);
            WndSchedulemodel.SetTemp08 = string.Format("{0:F1}℃", tempVal * 0.1);
            tempVal = CalAddress.mGetConverterAddrToInt16(data, 419);
            WndSchedulemodel.SetHumi08 = string.Format("{0:F1}%", tempVal * 0.1);
            tempVal = CalAddress.mGetConverterAddrToInt16(data, 410);
            WndSchedulemodel.SetTemp09 = string.Format("{0:F1}℃", tempVal * 0.1);
            tempVal = CalAddress.mGetConverterAddrToInt16(data, 420);
            WndSchedulemodel.SetHumi09 = string.Format("{0:F1}%", tempVal * 0.1);
            tempVal = CalAddress.mGetConverterAddrToInt16(data, 411);
            WndSchedulemodel.SetTemp10 = string.Format("{0:F1}℃", tempVal * 0.1);
            tempVal = CalAddress.mGetConverterAddrToInt16(data, 421);
            WndSchedulemodel.SetHumi10 = string.Format("{0:F1}%", tempVal * 0.1);
            // UIUpdate is called once, after every schedule field for this block has been
            // assigned.
            WndSchedulemodel.UIUpdate();
        }

        /// <summary>
        /// UI 초기화
        /// </summary>
        public override void InitializeUI()
        {
            // Only the model is reset here. WndSchedulemodel is untouched, so the schedule texts
            // keep their last decoded values until the next UpdateUI.
            model.Init();
        }
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Without a controller, an error box is shown and nothing is sent. Otherwise the
            // present power word, recent_data[45], is passed along with its address 245.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
                SetupChangePowerValue(245, (ushort)controller.recent_data[45]);
        }

        #region 설정변경 관련 메서드들

        /// <summary>
        /// The SetupControllerValue calls here pass, in order: title, current value text, unit,
        /// target address, scale, range text, minimum and maximum. Scale 10 goes with the
        /// one-decimal ranges and scale 1 with the whole-number ones, matching the tenths encoding
        /// UpdateUI uses. Set temperature is written to 260 and limited to -20 to 80.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), model.Setting_Temp, "℃", 260, 10,
                Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        /// <summary>
        /// Set humidity is written to 261 at scale 10, with the range 0.0–100.0 and the current
        /// text taken from model.Setting_Humi.
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"), model.Setting_Humi, "%", 261, 10,
                Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// The cooling and heating deviations share the 0.1–9.9℃ range at scale 10. Cooling goes to
        /// 262 and heating to 263.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), model.Setting_CoolingDev, "℃", 262, 10,
                Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), model.Setting_HeatingDev, "℃", 263, 10,
                Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// The humidify and dehumidify deviations use the same 0.1–9.9 shape in percent. Humidify
        /// goes to 264 and dehumidify to 265.
        /// </summary>
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), model.Setting_HumiDev, "%", 264, 10,
                Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), model.Setting_DehumiDev, "%", 265, 10,
                Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        /// <summary>
        /// Fan proportion is whole percent: scale 1, range 0 to 100, address 375.
        /// </summary>
        private void btnSetupFanProportion_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("fan_rate"), model.Setting_FanRate, "%", 375, 1,
                Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// Offers five operating modes keyed 0–4, and the key of the chosen entry is written. The
        /// current selection comes from recent_data[179] and the write goes to 379.
        /// </summary>
        private void btnSetupOpMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("air_blow_mode"));
            values.Add(1, Res2Str("cooling_mode"));
            values.Add(2, Res2Str("heating_mode"));
            values.Add(3, Res2Str("constant_temp_mode"));
            values.Add(4, Res2Str("user_mode"));

            // Passes false where most list setups here pass true. The schedule use handler also
            // passes false.
            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[179], 379, false, values);
        }

        /// <summary>
        /// Bits 0–3 of word 180 (address 380) hold the user cooling, heating, humidify and
        /// dehumidify flags, with masks 0x1, 0x2, 0x4 and 0x8. Each handler passes the negation of
        /// its own bit. With recent_data[180] = 0x05, the cooling handler passes false and the
        /// heating handler passes true.
        /// </summary>
        private void btnSetupUserCooling_Click(object sender, RoutedEventArgs e)
        {
            bool bBit = (controller.recent_data[180] & 0x1) > 0;
            SetupBitControl(Res2Str("user_cooling"), 380, 1, ! bBit, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Mask 0x2 is both the bit tested here and the bit value passed to SetupBitControl, the
        /// same pairing the cooling handler uses with 0x1.
        /// </summary>
        private void btnSetupUserHeating_Click(object sender, RoutedEventArgs e)
        {
            bool bBit = (controller.recent_data[180] & 0x2) > 0;
            SetupBitControl(Res2Str("user_heating"), 380, 2, !bBit, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Mask 0x4 selects the user humidify bit of the same word 180.
        /// </summary>
        private void btnSetupUserHumi_Click(object sender, RoutedEventArgs e)
        {
            bool bBit = (controller.recent_data[180] & 0x4) > 0;
            SetupBitControl(Res2Str("user_humi"), 380, 4, !bBit, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Mask 0x8 selects the user dehumidify bit, the highest of the four flags sharing address
        /// 380.
        /// </summary>
        private void btnSetupUserDehumi_Click(object sender, RoutedEventArgs e)
        {
            bool bBit = (controller.recent_data[180] & 0x8) > 0;
            SetupBitControl(Res2Str("user_dehumi"), 380, 8, !bBit, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// The damper handlers show the raw byte as whole percent for the current value and write
        /// 0–100 at scale 1. OA, RA, EA and SA use indices 146, 147, 148 and 149, written to
        /// 346–349. The EA handler comes before the RA handler in this file but targets 348, one
        /// above RA's 347.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("oa_damper"), string.Format("{0}%", controller.recent_data[146]), "%", 346, 1,
                Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ea_damper"), string.Format("{0}%", controller.recent_data[148]), "%", 348, 1,
                Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ra_damper"), string.Format("{0}%", controller.recent_data[147]), "%", 347, 1,
                Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("sa_damper"), string.Format("{0}%", controller.recent_data[149]), "%", 349, 1,
                Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// The mix damper follows the same percent pattern at index 178, address 378.
        /// </summary>
        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("mix_damper"), string.Format("{0}%", controller.recent_data[178]), "%", 378, 1,
                Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// SetupControllerValue_SingleMatchedValue adds one special value next to the normal range,
        /// here 0 shown as unused. The last argument reports whether the controller holds that
        /// value now, from recent_data[49] == 0. Zero is one below the 1-second minimum, so it
        /// cannot be confused with a real delay.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"),
                model.SettingParam_OutageRecovery, Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        /// <summary>
        /// The stop delay uses the same 1–250 second shape with 0 as unused, at 250 and index 50.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"),
                model.SettingParam_StopDelay, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        /// <summary>
        /// The pump-down time is at address 254 and index 54, out of step with the cooling, heating
        /// and humidify delays at 251–253.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"),
                model.SettingParam_PumpDown, Res2Str("sec"), 254, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        /// <summary>
        /// The cooling, heating and humidify delays use consecutive addresses 251, 252 and 253,
        /// each checked for 0 at the matching index 51, 52 and 53.
        /// </summary>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"),
                model.SettingParam_CoolingDelay, Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"),
                model.SettingParam_HeatingDelay, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"),
                model.SettingParam_HumiDelay, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        /// <summary>
        /// The damper delay sits apart from the other delays, at 376 and index 176, but uses the
        /// same 0-as-unused check.
        /// </summary>
        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("damper_delay"),
                model.SettingParam_DamperDelay, Res2Str("sec"), 376, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[176] == 0);
        }

        /// <summary>
        /// Uses scale 10 with 0.1–30.0℃, and the unused marker is still 0. The minimum of 0.1℃ is 1
        /// in raw tenths, so a raw 0 stays outside the valid range.
        /// </summary>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"),
                model.SettingParam_DehumiStopTemp, "℃", 259, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30,
                true, 0, Res2Str("unused"), controller.recent_data[59] == 0);
        }
        /// <summary>
        /// A two-entry list keyed 0 unused and 1 used, written to 381 from index 181. This is the
        /// same list shape the sensor-use handlers below use.
        /// </summary>
        private void btnSetupUsingRF_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("using_rf"), controller.recent_data[181], 381, true, values);
        }

        #region 에어컨유형

        /// <summary>
        /// The cooling, heating, humidify and dehumidify upper and lower limit handlers pass
        /// literal Korean titles. They read indices 182–189 in the order upper, then lower, for
        /// each function and write to the matching addresses 382–389, all as whole percent from 0
        /// to 100.
        /// </summary>
        private void btnUpperCooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("냉방 상한" ,string.Format("{0}%", controller.recent_data[182]), "%", 382, 1,
                Range2Str("0~100", "%"), 0, 100);
        }
        private void btnLowerCooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("냉방 하한", string.Format("{0}%", controller.recent_data[183]), "%", 383, 1,
                Range2Str("0~100", "%"), 0, 100);
        }
        private void btnUpperHeating_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("난방 상한", string.Format("{0}%", controller.recent_data[184]), "%", 384, 1,
                Range2Str("0~100", "%"), 0, 100);
        }
        private void btnLowerHeating_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("난방 하한", string.Format("{0}%", controller.recent_data[185]), "%", 385, 1,
                Range2Str("0~100", "%"), 0, 100);
        }
        private void btnUpperHumidification_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("가습 상한", string.Format("{0}%", controller.recent_data[186]), "%", 386, 1,
                Range2Str("0~100", "%"), 0, 100);
        }
        private void btnLowerHumidification_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("가습 하한", string.Format("{0}%", controller.recent_data[187]), "%", 387, 1,
                Range2Str("0~100", "%"), 0, 100);
        }
        private void btnUpperDehumidification_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("제습 상한", string.Format("{0}%", controller.recent_data[188]), "%", 388, 1,
                Range2Str("0~100", "%"), 0, 100);
        }
        private void btnLowerDehumidification_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("제습 하한", string.Format("{0}%", controller.recent_data[189]), "%", 389, 1,
                Range2Str("0~100", "%"), 0, 100);
        }
        /// <summary>
        /// Options 0–6 are unused, four steps, direct proportional and inverse proportional. The
        /// written key is the list position, so the proportional choices are 5 and 6 here but 6 and
        /// 7 in the heating list, which has a fifth step.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("step1"));
            values.Add(2, Res2Str("step2"));
            values.Add(3, Res2Str("step3"));
            values.Add(4, Res2Str("step4"));
            values.Add(5, Res2Str("direct_prop"));
            values.Add(6, Res2Str("inverse_prop"));

            // Reads index 66 and writes 266. The dehumidify type at 267 sits between this address
            // and heating step 268.
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[66], 266, true, values);
        }

        /// <summary>
        /// Options 0–7 add step5 before the proportional choices, so inverse proportional is key 7.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("step1"));
            values.Add(2, Res2Str("step2"));
            values.Add(3, Res2Str("step3"));
            values.Add(4, Res2Str("step4"));
            values.Add(5, Res2Str("step5"));
            values.Add(6, Res2Str("direct_prop"));
            values.Add(7, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[68], 268, true, values);
        }

        /// <summary>
        /// The humidify step list is shorter, keys 0–4, with only two steps before direct (3) and
        /// inverse (4) proportional.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("step1"));
            values.Add(2, Res2Str("step2"));
            values.Add(3, Res2Str("direct_prop"));
            values.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[69], 269, true, values);
        }

        /// <summary>
        /// Both branches read recent_data[177] and write 377; only the option list depends on
        /// model.DehumiType. With COOLING the list stops at step4, like the cooling-step list, and
        /// inverse proportional is 6. Otherwise it includes step5 and inverse proportional is 7, so
        /// the same stored key can name a different option once the type changes.
        /// </summary>
        private void btnSetupDehumiStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = null;
            if (model.DehumiType == DV_HVAC_HVHUMIUSE_V112Model.DEHUMI_TYPE.COOLING)
            {
                values = new ListValueItems();
                values.Add(0, Res2Str("unused"));
                values.Add(1, Res2Str("step1"));
                values.Add(2, Res2Str("step2"));
                values.Add(3, Res2Str("step3"));
                values.Add(4, Res2Str("step4"));
                values.Add(5, Res2Str("direct_prop"));
                values.Add(6, Res2Str("inverse_prop"));

                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[177], 377, true, values);
            }
            else
            {
                values = new ListValueItems();
                values.Add(0, Res2Str("unused"));
                values.Add(1, Res2Str("step1"));
                values.Add(2, Res2Str("step2"));
                values.Add(3, Res2Str("step3"));
                values.Add(4, Res2Str("step4"));
                values.Add(5, Res2Str("step5"));
                values.Add(6, Res2Str("direct_prop"));
                values.Add(7, Res2Str("inverse_prop"));

                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[177], 377, true, values);
            }

        }

        /// <summary>
        /// The cooling, heating and humidify alternation handlers offer the same two keys, 0
        /// sequential switching and 1 integral shift. They write to 340, 341 and 342 respectively.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("sequencial_switching"));
            values.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[140], 340,
                true, values);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("sequencial_switching"));
            values.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[141], 341,
                true, values);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("sequencial_switching"));
            values.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[142], 342,
                true, values);
        }

        /// <summary>
        /// Keys are 0 unused, 1 cooling and 2 heating, written to 267 from index 67.
        /// btnSetupDehumiStep_Click picks its option list from model.DehumiType.
        /// </summary>
        private void btnSetupDehumiType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();

            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("cooling"));
            values.Add(2, Res2Str("heating"));
            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[67], 267, true, values);
        }

        /// <summary>
        /// A two-choice used/unused list for humidity setting during cooling, at 270 from index 70.
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[70], 270, true, values);
        }

        /// <summary>
        /// Two choices keyed 0 and 1, written to 338 from index 138.
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("wl"));
            values.Add(1, Res2Str("dehumi"));

            SetupControllerListValue("DO18", controller.recent_data[138], 338, true, values);
        }

        /// <summary>
        /// Chooses between the two listed sensor labels, written to 374 from index 174. The dialog
        /// title passed is the literal DO18.
        /// </summary>
        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, "STH-CR5N");
            values.Add(1, "AI");

            SetupControllerListValue("DO18", controller.recent_data[174], 374, true, values);
        }

        /// <summary>
        /// AO1–AO4 each build the same eleven-entry list, keys 0–10, and write to 326–329 from
        /// indices 126–129. Each handler has its own copy of the list, so a change has to be made
        /// in all four to keep them matching.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("cooling"));
            values.Add(1, Res2Str("heating"));
            values.Add(2, Res2Str("humidify"));
            values.Add(3, Res2Str("temper"));
            values.Add(4, Res2Str("humi"));
            values.Add(5, "OA");
            values.Add(6, "EA");
            values.Add(7, "RA");
            values.Add(8, "SA");
            values.Add(9, "Fan");
            values.Add(10, "Mix");

            SetupControllerListValue("AO1", controller.recent_data[126], 326, true, values);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("cooling"));
            values.Add(1, Res2Str("heating"));
            values.Add(2, Res2Str("humidify"));
            values.Add(3, Res2Str("temper"));
            values.Add(4, Res2Str("humi"));
            values.Add(5, "OA");
            values.Add(6, "EA");
            values.Add(7, "RA");
            values.Add(8, "SA");
            values.Add(9, "Fan");
            values.Add(10, "Mix");

            SetupControllerListValue("AO2", controller.recent_data[127], 327, true, values);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("cooling"));
            values.Add(1, Res2Str("heating"));
            values.Add(2, Res2Str("humidify"));
            values.Add(3, Res2Str("temper"));
            values.Add(4, Res2Str("humi"));
            values.Add(5, "OA");
            values.Add(6, "EA");
            values.Add(7, "RA");
            values.Add(8, "SA");
            values.Add(9, "Fan");
            values.Add(10, "Mix");

            SetupControllerListValue("AO3", controller.recent_data[128], 328, true, values);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("cooling"));
            values.Add(1, Res2Str("heating"));
            values.Add(2, Res2Str("humidify"));
            values.Add(3, Res2Str("temper"));
            values.Add(4, Res2Str("humi"));
            values.Add(5, "OA");
            values.Add(6, "EA");
            values.Add(7, "RA");
            values.Add(8, "SA");
            values.Add(9, "Fan");
            values.Add(10, "Mix");

            SetupControllerListValue("AO4", controller.recent_data[129], 329, true, values);
        }

        /// <summary>
        /// The title is the AO's current output name from the model followed by the calibration
        /// label, so it follows whatever the AO is assigned to. The range is -20 to 20 percent at
        /// scale 1, address 330; AO2–AO4 use 331–333.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", model.SettingAO_AO1, Res2Str("calibration")), model.SettingAO_AO1Cal, "%", 330, 1, Range2Str("-20~20", "%"),
                -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", model.SettingAO_AO2, Res2Str("calibration")), model.SettingAO_AO2Cal, "%", 331, 1, Range2Str("-20~20", "%"),
                -20, 20);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", model.SettingAO_AO3, Res2Str("calibration")), model.SettingAO_AO3Cal, "%", 332, 1, Range2Str("-20~20", "%"),
                -20, 20);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", model.SettingAO_AO4, Res2Str("calibration")), model.SettingAO_AO4Cal, "%", 333, 1, Range2Str("-20~20", "%"),
                -20, 20);
        }
        
        /// <summary>
        /// The control limits use scale 10. Temperature upper is at 335 and lower at 334, and
        /// humidity upper is at 337 and lower at 336, so each lower limit has the lower address of
        /// its pair.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_temper_max"), model.SettingRecord_ControlTempUpper, "℃", 335, 10,
                Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_temper_min"), model.SettingRecord_ControlTempLower, "℃", 334, 10,
                Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_humi_max"), model.SettingRecord_ControlHumiUpper, "%", 337, 10,
                Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_humi_min"), model.SettingRecord_ControlHumiLower, "%", 336, 10,
                Range2Str("0.0~100.0", "%"), 0, 100);
        }
        /// <summary>
        /// The monitoring limits repeat the control-limit layout higher up: temperature upper 367
        /// and lower 366, humidity upper 369 and lower 368.
        /// </summary>
        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_upper_limit"), model.SettingRecord_MonitorTempUpper, "℃", 367, 10,
                Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_lower_limit"), model.SettingRecord_MonitorTempLower, "℃", 366, 10,
                Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_upper_limit"), model.SettingRecord_MonitorHumiUpper, "%", 369, 10,
                Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_lower_limit"), model.SettingRecord_MonitorHumiLower, "%", 368, 10,
                Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// The outdoor, exhaust and mix sensor use flags are unused/used lists at 354, 355 and 356,
        /// read from indices 154–156.
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("oa_sensor"), controller.recent_data[154], 354, true, values);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("ea_sensor"), controller.recent_data[155], 355, true, values);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("mix_sensor"), controller.recent_data[156], 356, true, values);
        }

        /// <summary>
        /// The AI3 and AI4 inputs use the monitoring temperature and monitoring humidity titles,
        /// and are stored at 352 and 353.
        /// </summary>
        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("monitoring_temper"), controller.recent_data[152], 352, true, values);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("monitoring_humi"), controller.recent_data[153], 353, true, values);
        }

        /// <summary>
        /// Each correction offset is ±20.0 at scale 10. The pairs are control 313/314, outdoor
        /// 357/358, exhaust 359/360, mix 361/362 and monitoring 372/373, with temperature on the
        /// first address of each pair.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("temper_cal"), model.SetttingSC_ControlTemp, "℃", 313, 10, Range2Str("-20.0~20.0", "℃"),
                -20, 20);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"), model.SetttingSC_ControlHumi, "%", 314, 10, Range2Str("-20.0~20.0", "%"),
                -20, 20);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), model.SetttingSC_OATemp, "℃", 357, 10, Range2Str("-20.0~20.0", "℃"),
                -20, 20);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), model.SetttingSC_OAHumi, "%", 358, 10, Range2Str("-20.0~20.0", "%"),
                -20, 20);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), model.SetttingSC_EATemp, "℃", 359, 10, Range2Str("-20.0~20.0", "℃"),
                -20, 20);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), model.SetttingSC_EAHumi, "%", 360, 10, Range2Str("-20.0~20.0", "%"),
                -20, 20);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), model.SetttingSC_MixTemp, "℃", 361, 10, Range2Str("-20.0~20.0", "℃"),
                -20, 20);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), model.SetttingSC_MixHumi, "%", 362, 10, Range2Str("-20.0~20.0", "%"),
                -20, 20);
        }

        private void btnSetupWatchTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_cal"), model.SetttingSC_MonitorTemp, "℃", 372, 10, Range2Str("-20.0~20.0", "℃"),
                -20, 20);
        }

        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_cal"), model.SetttingSC_MonitorHumi, "%", 373, 10, 
                Range2Str("-20.0~20.0", "%"), -20, 20);
        }
        /// <summary>
        /// The alarm delays follow the 1–250 second shape with 0 as unused. Their addresses are
        /// 295–297, 301–304 and 307–310, each with the index 200 lower.
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"),
                model.SettingAlarm_SF, Res2Str("sec"), 295, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"),
                model.SettingAlarm_RF, Res2Str("sec"), 296, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"),
                model.SettingAlarm_Comp, Res2Str("sec"), 297, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[97] == 0);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"),
                model.SettingAlarm_RH, Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"),
                model.SettingAlarm_Humi, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"),
                model.SettingAlarm_WaterLeak, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"),
                model.SettingAlarm_DP, Res2Str("sec"), 304, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[104] == 0);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"),
                model.SettingAlarm_Halon, Res2Str("sec"), 307, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"),
                model.SettingAlarm_Remote, Res2Str("sec"), 308, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        /// <summary>
        /// The temperature alarms use -201 as the unused marker. In raw tenths the -20.0 minimum is
        /// -200, so -201 lies one step below it. The check compares recent_data[56] directly with
        /// -201, so the unused state is recognised only when recent_data holds the signed raw
        /// value.
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"),
                model.SettingAlarm_TempLow, "℃", 256, 10, Range2Str("-20.0~90.0", "℃"), -20, 90,
                true, -201, Res2Str("unused"), controller.recent_data[56] == -201);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"),
                model.SettingAlarm_TempHigh, "℃", 255, 10, Range2Str("-20.0~90.0", "℃"), -20, 90,
                true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        /// <summary>
        /// The humidity alarms use -1 as the unused marker, one raw tenth below the 0.0 minimum,
        /// and compare it against indices 58 and 57.
        /// </summary>
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"),
                model.SettingAlarm_HumiLow, "%", 258, 10, Range2Str("0.0~100.0", "%"), 0, 100,
                true, -1, Res2Str("unused"), controller.recent_data[58] == -1);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"),
                model.SettingAlarm_HumiHigh, "%", 257, 10, Range2Str("0.0~100.0", "%"), 0, 100,
                true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        /// <summary>
        /// The medium and HEPA filter alarms return to the seconds shape with 0 as unused, at 309
        /// and 310.
        /// </summary>
        private void btnSetupMediumFilterAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("medium_filter_alarm"),
                model.SettingAlarm_MediumFilter, Res2Str("sec"), 309, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        private void btnSetupHEPAFilterAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("hepa_filter_alarm"),
                model.SettingAlarm_HEPAFilter, Res2Str("sec"), 310, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[110] == 0);
        }
        /// <summary>
        /// A used/unused choice written to 422 from index 222, with a literal Korean dialog title.
        /// </summary>
        private void btnHumiSensorUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));

            SetupControllerListValue("습도센서 사용유무", controller.recent_data[222], 422, true, values);
        }
        /// <summary>
        /// Temperature and humidity share address 423 and differ only in the bit value: 1 here and
        /// 2 in the humidity handler. That value is passed as both onOff and startEndBit.
        /// </summary>
        private void btnTempHumiSet_Temp_Click(object sender, RoutedEventArgs e)
        {
            //온도, 습도를 별도로 처리하기 위함... 쉽게 구현하지 위해서
            ushort addr = 423;
            ushort onOff = 1;
            ushort startEndBit = 1;

            SettingBitValue3(sender, addr, onOff, startEndBit, "AI", "모니터");
        }

        private void btnTempHumiSet_Humi_Click(object sender, RoutedEventArgs e)
        {
            //온도, 습도를 별도로 처리하기 위함... 쉽게 구현하지 위해서
            ushort addr = 423;
            ushort onOff = 2;
            ushort startEndBit = 2;

            SettingBitValue3(sender, addr, onOff, startEndBit, "AI", "모니터");
        }
        #endregion
        #region 스케줄
        /// <summary>
        /// Fills the weekly dialog from recent_data: overall use at 163, per-day use flags at
        /// 86–92, start times at 72–78 and end times at 79–85, each in Sunday-to-Saturday order.
        /// The stored start and end values are assigned directly as combo SelectedIndex values.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC dlg = new ScheduleWndForHVAC();

            // The checkboxes are only ever set to true here. A zero leaves whatever checked state
            // the dialog starts with.
            if (controller.recent_data[163] > 0)
                dlg.chkUseSchedule.IsChecked = true;

            if (controller.recent_data[86] > 0)
                dlg.chkSundayUse.IsChecked = true;

            dlg.cmbSundayStartTime.SelectedIndex = controller.recent_data[72];
            dlg.cmbSundayEndTime.SelectedIndex = controller.recent_data[79];

            if (controller.recent_data[87] > 0)
                dlg.chkMondayUse.IsChecked = true;

            dlg.cmbMondayStartTime.SelectedIndex = controller.recent_data[73];
            dlg.cmbMondayEndTime.SelectedIndex = controller.recent_data[80];

            if (controller.recent_data[88] > 0)
                dlg.chkTuesdayUse.IsChecked = true;

            dlg.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[74];
            dlg.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[81];

            if (controller.recent_data[89] > 0)
                dlg.chkWednsdayUse.IsChecked = true;

            dlg.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[75];
            dlg.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[82];

            if (controller.recent_data[90] > 0)
                dlg.chkThursdayUse.IsChecked = true;

            dlg.cmbThursdayStartTime.SelectedIndex = controller.recent_data[76];
            dlg.cmbThursdayEndTime.SelectedIndex = controller.recent_data[83];

            if (controller.recent_data[91] > 0)
                dlg.chkFridayUse.IsChecked = true;

            dlg.cmbFridayStartTime.SelectedIndex = controller.recent_data[77];
            dlg.cmbFridayEndTime.SelectedIndex = controller.recent_data[84];

            if (controller.recent_data[92] > 0)
                dlg.chkSaturdayUse.IsChecked = true;

            dlg.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[78];
            dlg.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[85];

            // In WPF, ShowDialog returns true only when the dialog set DialogResult to true.
            // Cancelling or closing returns false, and nothing is written.
            if (dlg.ShowDialog().Value)
            {
                // Bit 0 of state word 245 is treated as the running flag. While it is set, the
                // weekly schedule is not written at all and the operator only gets a message.
                int byData = controller.recent_data[45];
                bool bRunning = (byData & 0x01) > 0;

                if (bRunning == true)
                {
                    System.Windows.MessageBox.Show(Res2Str("cant_change_on_running"));
                }
                else
                {
                    // Writes go out one address per call: use flag 363, start times 272–278, end
                    // times 279–285, then day flags 286–292, each 200 above the index it was read
                    // from. Only the final call passes the changed_schedule message, so the
                    // operator sees it once, after the last value is sent.
                    ushort tempValue = 0;
                    SetValueForController(363, (double)(dlg.chkUseSchedule.IsChecked.Value ? 1 : 0));
                    tempValue = (ushort)dlg.cmbSundayStartTime.SelectedIndex;
                    SetValueForController(272, (double)tempValue);
                    tempValue = (ushort)dlg.cmbMondayStartTime.SelectedIndex;
                    SetValueForController(273, (double)tempValue);
                    tempValue = (ushort)dlg.cmbTuesdayStartTime.SelectedIndex;
                    SetValueForController(274, (double)tempValue);
                    tempValue = (ushort)dlg.cmbWednsdayStartTime.SelectedIndex;
                    SetValueForController(275, (double)tempValue);
                    tempValue = (ushort)dlg.cmbThursdayStartTime.SelectedIndex;
                    SetValueForController(276, (double)tempValue);
                    tempValue = (ushort)dlg.cmbFridayStartTime.SelectedIndex;
                    SetValueForController(277, (double)tempValue);
                    tempValue = (ushort)dlg.cmbSaturdayStartTime.SelectedIndex;
                    SetValueForController(278, (double)tempValue);
                    tempValue = (ushort)dlg.cmbSundayEndTime.SelectedIndex;
                    SetValueForController(279, (double)tempValue);
                    tempValue = (ushort)dlg.cmbMondayEndTime.SelectedIndex;
                    SetValueForController(280, (double)tempValue);
                    tempValue = (ushort)dlg.cmbTuesdayEndTime.SelectedIndex;
                    SetValueForController(281, (double)tempValue);
                    tempValue = (ushort)dlg.cmbWednsdayEndTime.SelectedIndex;
                    SetValueForController(282, (double)tempValue);
                    tempValue = (ushort)dlg.cmbThursdayEndTime.SelectedIndex;
                    SetValueForController(283, (double)tempValue);
                    tempValue = (ushort)dlg.cmbFridayEndTime.SelectedIndex;
                    SetValueForController(284, (double)tempValue);
                    tempValue = (ushort)dlg.cmbSaturdayEndTime.SelectedIndex;
                    SetValueForController(285, (double)tempValue);
                    tempValue = (ushort)(dlg.chkSundayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(286, (double)tempValue);
                    tempValue = (ushort)(dlg.chkMondayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(287, (double)tempValue);
                    tempValue = (ushort)(dlg.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(288, (double)tempValue);
                    tempValue = (ushort)(dlg.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(289, (double)tempValue);
                    tempValue = (ushort)(dlg.chkThursdayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(290, (double)tempValue);
                    tempValue = (ushort)(dlg.chkFridayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(291, (double)tempValue);
                    tempValue = (ushort)(dlg.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                    SetValueForController(292, (double)tempValue, Res2Str("changed_schedule"));
                }
            }
        }

        private void btnSchedule2_Click(object sender, RoutedEventArgs e)
        {
            // The null check together with the modal ShowDialog ensures at most one schedule
            // window is opened from this view.
            if (WndSchedule == null)
            {
                WndSchedule = new SetupWndForSchedule2(WndSchedulemodel);
                WndSchedule.Owner = XProtocolManager.Instance().Owner;
                // Two delegates route the window's buttons back here. Single buttons (Use, Step,
                // Finish) go to btnInSchedule, and per-step buttons (Time, Temp, Humi) go to
                // btnInScheduleArray along with a step index.
                WndSchedule.SetBtnHandler += new SetupWndForSchedule2.SetBtnClickDelegate(btnInSchedule);
                WndSchedule.SetBtnArrayHandler += new SetupWndForSchedule2.SetBtnClickArrayDelegate(btnInScheduleArray);
                // ShowDialog blocks until the window closes, so the reset below runs only after
                // closing. The next click then builds a new window on the same WndSchedulemodel.
                WndSchedule.ShowDialog();
                WndSchedule = null;
            }
        }
        /// <summary>
        /// Finish needs no action here, and eBtnType values not listed fall through the switch
        /// untouched. Use and Step open their setup dialog with the window's button as sender.
        /// </summary>
        void btnInSchedule(object sender, SetupWndForSchedule2.eBtnType type)
        {
            switch (type)
            {
                case SetupWndForSchedule2.eBtnType.Finish:
                    break;
                case SetupWndForSchedule2.eBtnType.Use:
                    btnSetupScheduleUse_Click(sender);
                    break;
                case SetupWndForSchedule2.eBtnType.Step:
                    btnSetupScheduleStep_Click(sender);
                    break;
            }
        }
        /// <summary>
        /// arrayindex is passed on as the step number, which the handlers treat as 1-based: step 1
        /// maps to the first address of each block.
        /// </summary>
        void btnInScheduleArray(object sender, SetupWndForSchedule2.eBtnType type, int arrayindex)
        {
            switch (type)
            {
                case SetupWndForSchedule2.eBtnType.Time:
                    btnSetupScheduleTime_Click(sender, arrayindex);
                    break;
                case SetupWndForSchedule2.eBtnType.Temp:
                    btnSetupScheduleTemp_Click(sender, arrayindex);
                    break;
                case SetupWndForSchedule2.eBtnType.Humi:
                    btnSetupScheduleHumi_Click(sender, arrayindex);
                    break;
            }
        }
        /// <summary>
        /// With mul equal to 1, prints the bounds as integers. Otherwise divides by mul and prints
        /// one decimal: GetRange(-200, 1000, 10, "℃") gives -20.0 ~ 100.0 followed by ℃, after the
        /// range label and a colon. The unit is appended with no space.
        /// </summary>
        private string GetRange(int min, int max, double mul, string unit)
        {
            string strResult = string.Empty;
            if (mul == 1)
                strResult = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, unit);
            else
                strResult = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), min / mul, max / mul, unit);

            return strResult;
        }
        /// <summary>
        /// Reads the current value at addr − 200, index 190, the same offset used by the other
        /// handlers. The window button is passed as the first argument in place of a title string.
        /// </summary>
        private void btnSetupScheduleUse_Click(object sender)
        {
            ushort addr = 390;
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, false, values);
        }
        /// <summary>
        /// The step_2 text serves as both the dialog title and the unit in the range, so
        /// GetRange(1, 10, 1, title) yields the range label, then 1 ~ 10 and then that text. The
        /// count is written to 391, which UpdateUI turns into the per-step enable flags.
        /// </summary>
        private void btnSetupScheduleStep_Click(object sender)
        {
            ushort addr = 391;

            string title = Res2Str("step_2");
            string strRange = GetRange(1, 10, 1, title);

            ParameterSetupControllerValue(sender, title,
                addr, 1, strRange, 1, 10);
        }
        /// <summary>
        /// Maps step 1–10 to addresses 392–401 and passes that step's stored hours and minutes from
        /// the model. A step outside 1–10 still computes an address, but none of the branches runs,
        /// so no dialog opens.
        /// </summary>
        private void btnSetupScheduleTime_Click(object sender, int step)
        {
            //설정에 사용하는 주소를 idx내 위치에 따라 0~9까지 순차적이라고 봐도 무방
            int startaddruse = 392;
            int currentaddr = startaddruse + (step - 1);

            // The branches differ only in the step label key and in which pair of model
            // hour/minute fields is passed.
            if (step == 1)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step1_2")),
                model.step1hours, model.step1min, (ushort)currentaddr);
            else if (step == 2)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step2_2")),
                model.step2hours, model.step2min, (ushort)currentaddr);
            else if (step == 3)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step3_2")),
                model.step3hours, model.step3min, (ushort)currentaddr);
            else if (step == 4)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step4_2")),
                model.step4hours, model.step4min, (ushort)currentaddr);
            else if (step == 5)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step5_2")),
                model.step5hours, model.step5min, (ushort)currentaddr);
            else if (step == 6)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step6_2")),
                model.step6hours, model.step6min, (ushort)currentaddr);
            else if (step == 7)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step7_2")),
                model.step7hours, model.step7min, (ushort)currentaddr);
            else if (step == 8)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step8_2")),
                model.step8hours, model.step8min, (ushort)currentaddr);
            else if (step == 9)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step9_2")),
                model.step9hours, model.step9min, (ushort)currentaddr);
            else if (step == 10)
                SetupControllerTwoBytesTimeValue24Hour(string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step10_2")),
                model.step10hours, model.step10min, (ushort)currentaddr);
          
        }
        /// <summary>
        /// Step N writes address 401 + N, so step 4 writes 405, matching the block UpdateUI reads
        /// at 402–411. The current value text comes from the clicked button via GetCurValue. The
        /// range text is written out here rather than built with GetRange, and the values are sent
        /// at scale 10.
        /// </summary>
        private void btnSetupScheduleTemp_Click(object sender, int step)
        {
            //설정에 사용하는 주소를 idx내 위치에 따라 0~9까지 순차적이라고 봐도 무방
            int startaddruse = 402;
            int currentaddr = startaddruse + (step - 1);

            string unit = "℃";
            string strRange = string.Format("{0} : -20.0 ~ 100.0{1}", Res2Str("range"), unit);
            ParameterSetupControllerValue(GetScheduleStepTitle(step, SetupWndForSchedule2.eBtnType.Temp), GetCurValue(sender), unit, (ushort)currentaddr, 10,
               strRange, -20, 100);
        }
        /// <summary>
        /// Step N writes 411 + N within 412–421, 10 above the same step's temperature. The range is
        /// 0 to 100 percent at scale 10.
        /// </summary>
        private void btnSetupScheduleHumi_Click(object sender, int step)
        {
            //설정에 사용하는 주소를 idx내 위치에 따라 0~9까지 순차적이라고 봐도 무방
            int startaddruse = 412;
            int currentaddr = startaddruse + (step - 1);
            string unit = "%";

            string strRange = string.Format("{0} : 0.0 ~ 100.0{1}", Res2Str("range"), unit);
            ParameterSetupControllerValue(GetScheduleStepTitle(step, SetupWndForSchedule2.eBtnType.Humi), GetCurValue(sender), unit, (ushort)currentaddr, 10,
                strRange, 0, 100);
        }

        /// <summary>
        /// The button on this view reuses the handler the schedule window calls, passing its own
        /// button as sender.
        /// </summary>
        private void btnUseSchedule_Click(object sender, RoutedEventArgs e)
        {
            btnSetupScheduleUse_Click(sender);
        }
        #endregion


        #endregion
        /// <summary>
        /// Joins a step label and a field label with a space: step 3 with Temp gives the step3_2
        /// text followed by the set_temp text. A step outside 1–10, or a type other than Time, Temp
        /// or Humi, leaves its part empty, giving a leading or trailing space.
        /// </summary>
        string GetScheduleStepTitle(int step, SetupWndForSchedule2.eBtnType type)
        {
            string strtitle = string.Empty;
            string strtitle2 = string.Empty;

            switch (step)
            {
                case 1:
                    strtitle = Res2Str("step1_2");
                    break;
                case 2:
                    strtitle = Res2Str("step2_2");
                    break;
                case 3:
                    strtitle = Res2Str("step3_2");
                    break;
                case 4:
                    strtitle = Res2Str("step4_2");
                    break;
                case 5:
                    strtitle = Res2Str("step5_2");
                    break;
                case 6:
                    strtitle = Res2Str("step6_2");
                    break;
                case 7:
                    strtitle = Res2Str("step7_2");
                    break;
                case 8:
                    strtitle = Res2Str("step8_2");
                    break;
                case 9:
                    strtitle = Res2Str("step9_2");
                    break;
                case 10:
                    strtitle = Res2Str("step10_2");
                    break;
                default:
                    break;
            }
            switch (type)
            {
                case SetupWndForSchedule2.eBtnType.Time:
                    strtitle2 = Res2Str("operation_time");
                    break;
                case SetupWndForSchedule2.eBtnType.Temp:
                    strtitle2 = Res2Str("set_temp");
                    break;
                case SetupWndForSchedule2.eBtnType.Humi:
                    strtitle2 = Res2Str("set_humi");
                    break;
                default:
                    break;
            }
            return string.Format("{0} {1}", strtitle, strtitle2);
        }
        /// <summary>
        /// Reads the value a schedule button shows. The button's content must be a StackPanel with
        /// at least two children, and its last child must be a TextBlock. Any other shape returns
        /// an empty string, which becomes the current value text in the setup dialog.
        /// </summary>
        private string GetCurValue(object sender)
        {
            // 버튼을 가져 오고, 버튼으로부터 Stack 읽어옴
            Button btnSender = sender as Button;

            if (btnSender == null)
                return string.Empty;

            StackPanel curStack = btnSender.Content as StackPanel;

            if (curStack == null)
                return string.Empty;

            // 교정값을 가져오는 상술딜 경우에는 제일 마지막에 넣음
            // 스택의 아이템 개수 이상일 경우에는 의도한 바가 아니기 때문에 처리 하지 않고 종료
            if (curStack.Children.Count < 2)
                return string.Empty;

            // Takes the last child rather than a fixed index, so extra children placed before the
            // value do not change which one is read.
            TextBlock curvalue = curStack.Children[curStack.Children.Count - 1] as TextBlock;
            if (curvalue == null)
                return string.Empty;

            return curvalue.Text.ToString();
        }
    }
}
