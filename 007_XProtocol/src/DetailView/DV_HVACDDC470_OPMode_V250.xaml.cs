/*
 * Code-behind for a WPF detail view of an HVAC controller. It shows live status through a model
 * resource, blinks two stop indicators, and turns each settings button into a call to a base-class
 * setup helper that takes a register address, a scale factor, range text and limits. UpdateUI is
 * the inbound path: each data array goes first to the view model, and then its step-schedule block
 * at addresses 390 to 421 is decoded into WndSchedulemodel, which the step-schedule dialog shares.
 * Outbound, most handlers read the current value from controller.recent_data at the register
 * address minus 200 (149 for 349, 190 for 390), so controller must be set before those buttons are
 * used. The step-schedule dialog calls back through two delegates into per-step editors that
 * compute their address from the step number.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using XProtocol.DetailView.Models;
using Util;
using XProtocol.SetupWindows;
using System.Windows.Threading;

using XLanguage;
namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACDDC470_OPMode_V250.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470_OPMode_V250 : BaseDetailView
    {
         /// <summary>
         /// View model taken from the XAML resource dictionary in Init. UpdateUI, InitializeUI, the
         /// blink timer and many handlers use it, so Init has to run before any of them.
         /// </summary>
         DV_HVACDDC470_OPMode_V250Model model;
        /// <summary>
        /// Non-null only while the step-schedule dialog is open. btnSchedule2_Click sets it back to
        /// null after ShowDialog returns, and its null check keeps a second dialog from being built
        /// while one exists.
        /// </summary>
        public XProtocol.SetupWindows.SetupWndForSchedule2 WndSchedule = null;
        /// <summary>
        /// Created once with the view and never replaced. UpdateUI refills it from every data array
        /// whether or not a dialog exists, and btnSchedule2_Click hands this same instance to every
        /// dialog it opens, so values written during an open dialog go into the object that dialog
        /// was given.
        /// </summary>
        public XProtocol.SetupWindows.Models.SetupWndForSchedule2Model WndSchedulemodel = new XProtocol.SetupWindows.Models.SetupWndForSchedule2Model();

        /// <summary>
        /// Drives the blinking of the halon and remote-stop texts. Init creates and starts it, and
        /// the Loaded and Unloaded handlers pause it while the view is out of the visual tree.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// This form leaves controller unassigned in this class, so Init skips copying the
        /// controller name into the model.
        /// </summary>
        public DV_HVACDDC470_OPMode_V250()
        {
            InitializeComponent();

            Init();
        }

        public DV_HVACDDC470_OPMode_V250(Common.Controller ctrl)
        {
            InitializeComponent();

            // controller is stored before Init because Init copies its name into the model; with
            // the two lines swapped, ControllerName would stay unset.
            controller = ctrl;

            Init();
        }

        private void Init()
        {
            // The "model" resource must be a DV_HVACDDC470_OPMode_V250Model. The as-cast yields
            // null for anything else, and the first use of model would then throw.
            model = this.Resources["model"] as DV_HVACDDC470_OPMode_V250Model;

            if (controller != null)
                model.ControllerName = controller.Name;

            // A one-second interval gives each blinking text one second shown and one second
            // hidden, a two-second cycle.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Restarted on every Loaded and stopped on every Unloaded, so a view that is removed
            // and re-added resumes blinking with the same timer.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Each tick flips a text between Visible and Hidden while its model flag is true. Hidden
        /// keeps the text's layout space, unlike Collapsed, so the blinking does not shift
        /// neighbouring elements.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {            
            
            if (model.System_Halon == true)
            {
                if (txtHaronStop.Visibility == System.Windows.Visibility.Visible)
                    txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtHaronStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Forcing Hidden when the flag is false keeps a text that was showing at the
                // moment its flag cleared from staying on screen.
                txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
            }

            // The remote-stop text toggles from its own current visibility, independently of the
            // halon text, so the two can blink out of phase if their flags turn on at different
            // ticks.
            if (model.System_RemoteStop == true)
            {
                if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                    txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
            }
            
        }
        /// <summary>
        /// Called with each status array. The view model is updated first; the rest decodes the
        /// step-schedule block into WndSchedulemodel and ends with a single UIUpdate call.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Null or empty input returns before anything is touched, so both the view model and
            // the schedule model keep their previous values.
            if (data == null) return;
            if (data.Length == 0) return;

            // s takes the signed reads so negative temperature settings keep their sign, and u
            // takes the unsigned use flag and step count.
            short s;
            ushort u;
            string tmp = string.Empty;

            // The view model is updated before the schedule fields, so its values are current even
            // though the schedule block is decoded separately here.
            model.Update(data);

            // Address 390 is the schedule on/off word: 0 shows the unused text and any other value
            // the used text, matching the 0/1 list that btnSetupScheduleUse_Click offers for the
            // same address.
            u = CalAddress.mGetConverterAddrToUInt16(data, 390);

            tmp = string.Empty;
            if (u == 0)
            {
                tmp = Res2Str("unused");
            }
            else tmp = Res2Str("used");

            // UseSchedule holds display text, not a bool; the numeric value is not kept in
            // WndSchedulemodel.
            WndSchedulemodel.UseSchedule = tmp;

            //step
            u = CalAddress.mGetConverterAddrToUInt16(data, 391);

            // Step count from address 391, shown as the number followed by the step_2 text, for
            // example "3" plus that text.
            WndSchedulemodel.SetStep = string.Format("{0}{1}",
                u,Res2Str("step_2"));
            // Each StepNUse is true once the count reaches N. A count of 3 enables steps 1 to 3
            // and disables 4 to 10, 0 disables all ten, and any count above 10 enables all ten.
            WndSchedulemodel.Step1Use = u >= 1;
            WndSchedulemodel.Step2Use = u >= 2;
            WndSchedulemodel.Step3Use = u >= 3;
            WndSchedulemodel.Step4Use = u >= 4;
            WndSchedulemodel.Step5Use = u >= 5;
            WndSchedulemodel.Step6Use = u >= 6;
            WndSchedulemodel.Step7Use = u >= 7;
            WndSchedulemodel.Step8Use = u >= 8;
            WndSchedulemodel.Step9Use = u >= 9;
            WndSchedulemodel.Step10Use = u >= 10;

            //time
            WndSchedulemodel.SetRunTime01 = string.Format("{0}{1}{2}{3}",
                CalAddress.mGetConverterAddrToHighByte(data, 392).ToString(),
                Res2Str("hour"),
                CalAddress.mGetConverterAddrToLowByte(data, 392),
                Res2Str("minute"));

            // Run times for steps 1 to 10 occupy one word each at 392 to 401. In this and the
            // neighbouring run-time assignments, the high-byte read goes before the hour text and
            // the low-byte read before the minute text. If the reads give 8 and 5, the result is
            // "8", the hour text, "5", the minute text; minutes are not zero-padded.
            WndSchedulemodel.SetRunTime02 = string.Format("{0}{1}{2}{3}",
                CalAddress.mGetConverterAddrToHighByte(data, 393).ToString(),
                Res2Str("hour"),
                CalAddress.mGetConverterAddrToLowByte(data, 393),
                Res2Str("minute"));

            WndSchedulemodel.SetRunTime03 = string.Format("{0}{1}{2}{3}",
                CalAddress.mGetConverterAddrToHighByte(data, 394).ToString(),
                Res2Str("hour"),
                CalAddress.mGetConverterAddrToLowByte(data, 394),
                Res2Str("minute"));

            WndSchedulemodel.SetRunTime04 = string.Format("{0}{1}{2}{3}",
                CalAddress.mGetConverterAddrToHighByte(data, 395).ToString(),
                Res2Str("hour"),
                CalAddress.mGetConverterAddrToLowByte(data, 395),
                Res2Str("minute"));

            WndSchedulemodel.SetRunTime05 = string.Format("{0}{1}{2}{3}",
                CalAddress.mGetConverterAddrToHighByte(data, 396).ToString(),
                Res2Str("hour"),
                CalAddress.mGetConverterAddrToLowByte(data, 396),
                Res2Str("minute"));

            WndSchedulemodel.SetRunTime06 = string.Format("{0}{1}{2}{3}",
                CalAddress.mGetConverterAddrToHighByte(data, 397).ToString(),
                Res2Str("hour"),
                CalAddress.mGetConverterAddrToLowByte(data, 397),
                Res2Str("minute"));

            WndSchedulemodel.SetRunTime07 = string.Format("{0}{1}{2}{3}",
                CalAddress.mGetConverterAddrToHighByte(data, 398).ToString(),
                Res2Str("hour"),
                CalAddress.mGetConverterAddrToLowByte(data, 398),
                Res2Str("minute"));

            WndSchedulemodel.SetRunTime08 = string.Format("{0}{1}{2}{3}",
                CalAddress.mGetConverterAddrToHighByte(data, 399).ToString(),
                Res2Str("hour"),
                CalAddress.mGetConverterAddrToLowByte(data, 399),
                Res2Str("minute"));

            WndSchedulemodel.SetRunTime09 = string.Format("{0}{1}{2}{3}",
                CalAddress.mGetConverterAddrToHighByte(data, 400).ToString(),
                Res2Str("hour"),
                CalAddress.mGetConverterAddrToLowByte(data, 400),
                Res2Str("minute"));

            WndSchedulemodel.SetRunTime10 = string.Format("{0}{1}{2}{3}",
                CalAddress.mGetConverterAddrToHighByte(data, 401).ToString(),
                Res2Str("hour"),
                CalAddress.mGetConverterAddrToLowByte(data, 401),
                Res2Str("minute"));

            //temper
            s = CalAddress.mGetConverterAddrToInt16(data, 402);
            // Step temperatures are signed words at 402 to 411 in tenths of a degree: 235 becomes
            // "23.5℃" and -55 becomes "-5.5℃". btnSetupScheduleTemp_Click writes these same
            // addresses with scale 10.
            WndSchedulemodel.SetTemp01 = string.Format("{0:F1}℃", s * 0.1);

            s = CalAddress.mGetConverterAddrToInt16(data, 403);
            // The remaining temperature steps follow the same one-address-per-step pattern, so
            // step N is always read from 401 + N.
            WndSchedulemodel.SetTemp02 = string.Format("{0:F1}℃", s * 0.1);

            s = CalAddress.mGetConverterAddrToInt16(data, 404);
            WndSchedulemodel.SetTemp03 = string.Format("{0:F1}℃", s * 0.1);

            s = CalAddress.mGetConverterAddrToInt16(data, 405);
            WndSchedulemodel.SetTemp04 = string.Format("{0:F1}℃", s * 0.1);

            s = CalAddress.mGetConverterAddrToInt16(data, 406);
            WndSchedulemodel.SetTemp05 = string.Format("{0:F1}℃", s * 0.1);

            s = CalAddress.mGetConverterAddrToInt16(data, 407);
            WndSchedulemodel.SetTemp06 = string.Format("{0:F1}℃", s * 0.1);

            s = CalAddress.mGetConverterAddrToInt16(data, 408);
            WndSchedulemodel.SetTemp07 = string.Format("{0:F1}℃", s * 0.1);

            s = CalAddress.mGetConverterAddrToInt16(data, 409);
            WndSchedulemodel.SetTemp08 = string.Format("{0:F1}℃", s * 0.1);

            s = CalAddress.mGetConverterAddrToInt16(data, 410);
            WndSchedulemodel.SetTemp09 = string.Format("{0:F1}℃", s * 0.1);

            s = CalAddress.mGetConverterAddrToInt16(data, 411);
            WndSchedulemodel.SetTemp10 = string.Format("{0:F1}℃", s * 0.1);

            //humi
            s = CalAddress.mGetConverterAddrToInt16(data, 412);
            // Step humidities are signed words at 412 to 421, also in tenths: 455 becomes "45.5%".
            // btnSetupScheduleHumi_Click writes these addresses with scale 10.
            WndSchedulemodel.SetHumi01 = string.Format("{0:F1}%", s * 0.1);

            s = CalAddress.mGetConverterAddrToInt16(data, 413);
            WndSchedulemodel.SetHumi02 = string.Format("{0:F1}%", s * 0.1);

            s = CalAddress.mGetConverterAddrToInt16(data, 414);
            WndSchedulemodel.SetHumi03 = string.Format("{0:F1}%", s * 0.1);

            s = CalAddress.mGetConverterAddrToInt16(data, 415);
            WndSchedulemodel.SetHumi04 = string.Format("{0:F1}%", s * 0.1);

            s = CalAddress.mGetConverterAddrToInt16(data, 416);
            WndSchedulemodel.SetHumi05 = string.Format("{0:F1}%", s * 0.1);

            s = CalAddress.mGetConverterAddrToInt16(data, 417);
            WndSchedulemodel.SetHumi06 = string.Format("{0:F1}%", s * 0.1);

            s = CalAddress.mGetConverterAddrToInt16(data, 418);
            WndSchedulemodel.SetHumi07 = string.Format("{0:F1}%", s * 0.1);

            s = CalAddress.mGetConverterAddrToInt16(data, 419);
            WndSchedulemodel.SetHumi08 = string.Format("{0:F1}%", s * 0.1);

            s = CalAddress.mGetConverterAddrToInt16(data, 420);
            WndSchedulemodel.SetHumi09 = string.Format("{0:F1}%", s * 0.1);

            s = CalAddress.mGetConverterAddrToInt16(data, 421);
            WndSchedulemodel.SetHumi10 = string.Format("{0:F1}%", s * 0.1);

            // Called once, after every schedule field has been assigned, rather than once per
            // property.
            WndSchedulemodel.UIUpdate();
        }

        /// <summary>
        /// Resets only the view model. WndSchedulemodel keeps whatever the last UpdateUI wrote into
        /// it.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// The only handler here that checks controller for null; the others index
        /// controller.recent_data directly. The current power word at recent_data[45] goes to
        /// address 245, the same minus-200 pairing the other handlers use.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
                SetupChangePowerValue(245, (ushort)controller.recent_data[45], 1); //0x00F5

        }

        /// <summary>
        /// Temperature set point at 260 with scale 10, the factor that matches the one-decimal
        /// range text. The numeric limits -20 and 80 repeat the bounds written in that text.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"),
                model.Setting_Temp,
                "℃", 260, 10, Range2Str("-20.0~80.0","℃"), -20, 80);
        }

        /// <summary>
        /// Humidity set point at 261 follows the same tenth-based pattern, with 0 and 100 as
        /// limits.
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"),
                model.Setting_Humi,
                "%", 261, 10, Range2Str("0.0~100.0", "%"), 0, 100);

        }

        /// <summary>
        /// The four deviation settings at 262 to 265 share the 0.1 to 9.9 range and scale 10; only
        /// the title, the unit and the current-value field differ.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"),
                model.Setting_CoolingDev,
                "℃", 262, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"),
                model.Setting_HeatingDev,
                "℃", 263, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"),
                model.Setting_HumiDev,
                "%", 264, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"),
                model.Setting_DehumiDev,
                "%", 265, 10, Range2Str("0.1~9.9","%"), 0.1, 9.9);
        }

        /// <summary>
        /// Fan rate at 375 uses scale 1 and an integer range text, unlike the tenth-based settings
        /// above.
        /// </summary>
        private void btnSetupFanProportion_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("fan_rate"),
                model.Setting_FanRate,
                "%", 375, 1, Range2Str("0~100","%"), 0, 100);
        }

        /// <summary>
        /// Operation-mode codes 0 to 4 at 379, with the current code from recent_data[179]. Like
        /// btnSetupScheduleUse_Click, it passes false where most list setups here pass true.
        /// </summary>
        private void btnSetupOpMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("air_blow_mode"));
            items.Add(1, Res2Str("cooling_mode"));
            items.Add(2, Res2Str("heating_mode"));
            items.Add(3, Res2Str("constant_temp_mode"));
            items.Add(4, Res2Str("user_mode"));

            SetupControllerListValue(Res2Str("op_mode"),
                controller.recent_data[179],
                379, false, items);
        }

        /// <summary>
        /// The four user-mode flags share word 380 as bits 0x01, 0x02, 0x04 and 0x08 of
        /// recent_data[180]. Each handler passes its own mask and the inverse of that bit's state:
        /// with recent_data[180] = 0x05, cooling (0x01) reads as used and passes false, while
        /// heating (0x02) reads as unused and passes true.
        /// </summary>
        private void btnSetupUserCooling_Click(object sender, RoutedEventArgs e)
        {
            bool use = (controller.recent_data[180] & 0x01) > 0 ? true : false;
            SetupBitControl(Res2Str("user_cooling"), 380, 1, !use, Res2Str("used"), Res2Str("unused"), false);
        }

        private void btnSetupUserHeating_Click(object sender, RoutedEventArgs e)
        {
            bool use = (controller.recent_data[180] & 0x02) > 0 ? true : false;
            SetupBitControl(Res2Str("user_heating"), 380, 2, !use, Res2Str("used"), Res2Str("unused"), false);
        }

        private void btnSetupUserHumi_Click(object sender, RoutedEventArgs e)
        {
            bool use = (controller.recent_data[180] & 0x04) > 0 ? true : false;
            SetupBitControl(Res2Str("user_humi"), 380, 4, !use, Res2Str("used"), Res2Str("unused"), false);
        }

        private void btnSetupUserDehumi_Click(object sender, RoutedEventArgs e)
        {
            bool use = (controller.recent_data[180] & 0x08) > 0 ? true : false;
            SetupBitControl(Res2Str("user_dehumi"), 380, 8, !use, Res2Str("used"), Res2Str("unused"), false);
        }

        /// <summary>
        /// Damper positions are plain percentages. The current text is the raw recent_data value
        /// with a percent sign, and the address is that index plus 200: OA 146/346, RA 147/347, EA
        /// 148/348, SA 149/349.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("oa_damper"),
                string.Format("{0}%", controller.recent_data[146]),
                "%", 346, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ea_damper"),
                string.Format("{0}%", controller.recent_data[148]),
                "%", 348, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ra_damper"),
                string.Format("{0}%", controller.recent_data[147]),
                "%", 347, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("sa_damper"),
                string.Format("{0}%", controller.recent_data[149]),
                "%", 349, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e)
        {
            // The mix damper follows the same pattern with recent_data[178] and address 378.
            SetupControllerValue(Res2Str("mix_damper"),
                string.Format("{0}%", controller.recent_data[178]),
                "%", 378, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// Delay settings use the single-matched-value form: a range of 1 to 250 seconds plus the
        /// extra value 0, passed with the unused text. The last argument is true when the stored
        /// value is already 0, here recent_data[49] for address 249.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), 
                model.SettingParam_OutageRecovery,
                Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"),
                (controller.recent_data[49] == 0));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Stop delay at 250, read from recent_data[50]. The remaining delays at 251 to 254 use
            // the same 1-to-250 range and treat 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"),
                model.SettingParam_StopDelay,
                Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"),
                (controller.recent_data[50] == 0));
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"),
                model.SettingParam_PumpDown,
                Res2Str("sec"), 254, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"),
                (controller.recent_data[54] == 0));
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"),
                model.SettingParam_CoolingDelay,
                Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"),
                (controller.recent_data[51] == 0));
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"),
                model.SettingParam_HeatingDelay,
                Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"),
                (controller.recent_data[52] == 0));
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"),
                model.SettingParam_HumiDelay,
                Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"),
                (controller.recent_data[53] == 0));
        }

        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            // Damper delay follows the same pattern but sits at 376, read from recent_data[176].
            SetupControllerValue_SingleMatchedValue(Res2Str("damper_delay"),
                model.SettingParam_DamperDelay,
                Res2Str("sec"), 376, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"),
               (controller.recent_data[176] == 0));
        }

        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Same matched-value form with a tenth-based range of 0.1 to 30.0 ℃ and scale 10. The
            // value 0 again stands for unused, and it lies below the lowest settable value.
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"),
                model.SettingParam_DehumiStopTemp,
                "℃", 259, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30, true, 0, Res2Str("unused"),
                (controller.recent_data[59] == 0));
        }

        private void btnSetupUsingRF_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // RF use is a two-entry list at 381, read from recent_data[181].
            SetupControllerListValue(Res2Str("using_rf"), controller.recent_data[181], 381, true, items);
        }

        /// <summary>
        /// Cooling step codes: 0 is unused, 1 to 4 are step counts, and direct and inverse
        /// proportional are 5 and 6. The heating list inserts step5, which moves the proportional
        /// codes to 6 and 7, so the same code means different things across lists.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("direct_prop"));
            items.Add(6, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[66], 266, true, items);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("step5"));
            items.Add(6, Res2Str("direct_prop"));
            items.Add(7, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[68], 268, true, items);
        }

        /// <summary>
        /// The humidify list has only two step counts, so its proportional codes are 3 and 4.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("direct_prop"));
            items.Add(4, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[69], 269, true, items);
        }

        /// <summary>
        /// The dehumidify step list depends on the model's DehumiType. COOLING gets the seven-entry
        /// list that matches cooling; any other type gets the eight-entry list that matches
        /// heating. Both write 377 from recent_data[177], so a stored 6 shows as inverse
        /// proportional in the first case and direct proportional in the second.
        /// </summary>
        private void btnSetupDehumiStep_Click(object sender, RoutedEventArgs e)
        {
            if (model.DehumiType == DV_HVACDDC470_OPMode_V250Model.DEHUMI_TYPE.COOLING)
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("step3"));
                items.Add(4, Res2Str("step4"));
                items.Add(5, Res2Str("direct_prop"));
                items.Add(6, Res2Str("inverse_prop"));
                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[177], 377, true, items);
            }
            else
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("step3"));
                items.Add(4, Res2Str("step4"));
                items.Add(5, Res2Str("step5"));
                items.Add(6, Res2Str("direct_prop"));
                items.Add(7, Res2Str("inverse_prop"));
                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[177], 377, true, items);
            }
        }

        /// <summary>
        /// The three alternation settings at 340 to 342 share a two-entry list: 0 is sequential
        /// switching, 1 is integral shift.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[140], 340, true, items);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[141], 341, true, items);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[142], 342, true, items);
        }

        /// <summary>
        /// Dehumidify type codes 0 to 2 at 267, read from recent_data[67].
        /// </summary>
        private void btnSetupDehumiType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));
            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[67], 267, true, items);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Humidity setting during cooling is a used/unused switch at 270, read from
            // recent_data[70].
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[70], 270, true, items);
        }

        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("wl"));
            items.Add(1, Res2Str("dehumi"));
            // DO18 and the AO titles below are fixed labels passed as-is, not resource keys.
            SetupControllerListValue("DO18", 
                controller.recent_data[138], 338, true, items);
        }

        private void btnSetupSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            // Option labels for the control sensor are literal strings, not translated through
            // Res2Str.
            items.Add(0, "STH-CR5N");
            items.Add(1, "AI");
            SetupControllerListValue(Res2Str("control_sensor"),
                controller.recent_data[174], 374, true, items);
        }

        /// <summary>
        /// AO1 to AO4 share an eleven-entry list, codes 0 to 10. They write 326 to 329 and read
        /// recent_data[126] to [129].
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Fan");
            items.Add(10, "Mix");
            SetupControllerListValue("AO1", 
                controller.recent_data[126], 326, true, items);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Fan");
            items.Add(10, "Mix");
            SetupControllerListValue("AO2",
                controller.recent_data[127], 327, true, items);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Fan");
            items.Add(10, "Mix");
            SetupControllerListValue("AO3",
                controller.recent_data[128], 328, true, items);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            items.Add(9, "Fan");
            items.Add(10, "Mix");
            SetupControllerListValue("AO4",
                controller.recent_data[129], 329, true, items);
        }

        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            // Calibration titles join the model's current AO assignment text with the calibration
            // label. Values at 330 to 333 are whole percents from -20 to 20 with scale 1.
            ParameterSetupControllerValue(string.Format("{0} {1}", model.SettingAO_AO1,Res2Str("calibration")),
                model.SettingAO_AO1Cal,
                "%", 330, 1, Range2Str("-20~20","%"), -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", model.SettingAO_AO2, Res2Str("calibration")),
                model.SettingAO_AO2Cal,
                "%", 331, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", model.SettingAO_AO3, Res2Str("calibration")),
                model.SettingAO_AO3Cal,
                "%", 332, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(string.Format("{0} {1}", model.SettingAO_AO4, Res2Str("calibration")),
                model.SettingAO_AO4Cal,
                "%", 333, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Control temperature limits sit at 334 for the lower and 335 for the upper, so the
            // upper button writes the higher address; the humidity pair follows at 336 (lower) and
            // 337 (upper).
            ParameterSetupControllerValue(Res2Str("control_temper_max"),
                model.SettingRecord_ControlTempUpper,
                "℃", 335, 10, Range2Str("-50.0~100.0","℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_temper_min"),
                model.SettingRecord_ControlTempLower,
                "℃", 334, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_humi_max"),
                model.SettingRecord_ControlHumiUpper,
                "%", 337, 10, Range2Str("0.0~100.0","%"), 0, 100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("control_humi_min"),
                model.SettingRecord_ControlHumiLower,
                "%", 336, 10, Range2Str("0.0~100.0", "%"), 0, 100);

        }

        private void btnSetupWatchTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Monitoring limits use the same lower-then-upper ordering: temperature at 366/367 and
            // humidity at 368/369, all with scale 10.
            ParameterSetupControllerValue(Res2Str("monitoring_temper_upper_limit"),
                model.SettingRecord_MonitorTempUpper,
                "℃", 367, 10, Range2Str("-50.0~100.0","℃"), -50, 100);
        }

        private void btnSetupWatchTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_lower_limit"),
               model.SettingRecord_MonitorTempLower,
               "℃", 366, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupWatchHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_upper_limit"),
               model.SettingRecord_MonitorHumiUpper,
               "%", 369, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupWatchHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_lower_limit"),
               model.SettingRecord_MonitorHumiLower,
               "%", 368, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("oa_sensor"), controller.recent_data[154], 354, true, items);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("ea_sensor"), controller.recent_data[155], 355, true, items);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("mix_sensor"), controller.recent_data[156], 356, true, items);
        }

        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("monitoring_temper"), controller.recent_data[152], 352, true, items);

        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("monitoring_humi"), controller.recent_data[153], 353, true, items);
        }

        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Sensor calibrations are tenth-based offsets from -20.0 to 20.0 with scale 10, at
            // 313/314 for control, 357 to 362 for the OA, EA and mix sensors, and 372/373 for
            // monitoring.
            ParameterSetupControllerValue(Res2Str("temper_cal"),
                model.SetttingSC_ControlTemp,
                "℃", 313, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"),
                model.SetttingSC_ControlHumi,
                "%", 314, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"),
                model.SetttingSC_OATemp,
                "℃", 357, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"),
                model.SetttingSC_OAHumi,
                "%", 358, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"),
                model.SetttingSC_EATemp,
                "℃", 359, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"),
                model.SetttingSC_EAHumi,
                "%", 360, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"),
               model.SetttingSC_MixTemp,
               "℃", 361, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"),
               model.SetttingSC_MixHumi,
               "%", 362, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupWatchTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_temper_cal"),
               model.SetttingSC_MonitorTemp,
               "℃", 372, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupWatchHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("monitoring_humi_cal"),
               model.SetttingSC_MonitorHumi,
               "%", 373, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Alarm times use the 1-to-250-second matched-value form with 0 as unused. Each
            // address is its recent_data index plus 200: 295 to 297, then 301 to 304 and 307 to
            // 310.
            SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"),
                model.SettingAlarm_SF,
                Res2Str("sec"), 295, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"),
                (controller.recent_data[95] == 0));
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
             SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"),
                model.SettingAlarm_RF,
                Res2Str("sec"), 296, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"),
                (controller.recent_data[96] == 0));
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"),
                model.SettingAlarm_Comp,
                Res2Str("sec"), 297, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"),
                (controller.recent_data[97] == 0));
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Heating alarm time writes 301 and takes its current text from model.SettingAlarm_RH.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"),
               model.SettingAlarm_RH,
               Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"),
               (controller.recent_data[101] == 0));
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"),
                model.SettingAlarm_Humi,
                Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"),
                (controller.recent_data[102] == 0));
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"),
                model.SettingAlarm_WaterLeak,
                Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"),
                (controller.recent_data[103] == 0));
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"),
                model.SettingAlarm_DP,
                Res2Str("sec"), 304, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"),
                (controller.recent_data[104] == 0));
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"),
                model.SettingAlarm_Halon,
                Res2Str("sec"), 307, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"),
                (controller.recent_data[107] == 0));
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"),
                model.SettingAlarm_Remote,
                Res2Str("sec"), 308, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"),
                (controller.recent_data[108] == 0));
        }

        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarms at 255 and 256 use -201 rather than 0 as the unused value,
            // because 0 lies inside the settable -20 to 90 range and -201 lies outside it. The
            // flag compares the stored value with -201.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"),
                model.SettingAlarm_TempLow,
                "℃", 256, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"),
                (controller.recent_data[56] == -201));
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"),
                model.SettingAlarm_TempHigh,
                "℃", 255, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"),
                (controller.recent_data[55] == -201));
        }

        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Humidity alarms at 257 and 258 use -1 as the unused value, because 0 is a valid
            // humidity in the 0 to 100 range.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"),
                model.SettingAlarm_HumiLow,
                "%", 258, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"),
                (controller.recent_data[58] == -1));
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"),
                model.SettingAlarm_HumiHigh,
                "%", 257, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"),
                (controller.recent_data[57] == -1));
        }

        private void btnSetupMediumFilterAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Filter alarm times at 309 and 310 return to the seconds form with 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("medium_filter_alarm"),
                model.SettingAlarm_MediumFilter,
                Res2Str("sec"), 309, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"),
                (controller.recent_data[109] == 0));
        }

        private void btnSetupHEPAFilterAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("hepa_filter_alarm"),
                model.SettingAlarm_HEPAFilter,
                Res2Str("sec"), 310, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"),
                (controller.recent_data[110] == 0));
        }

        /// <summary>
        /// Weekly schedule dialog. It fills the window from recent_data (use flag 163, per-day use
        /// flags 86 to 92, start indexes 72 to 78, end indexes 79 to 85, each from Sunday to
        /// Saturday) and, on confirmation, writes the matching addresses 363 and 272 to 292.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC window = new ScheduleWndForHVAC();

            // Check boxes are only ever set to true here; a zero leaves each box in the state the
            // window starts with.
            if (controller.recent_data[163] > 0)
                window.chkUseSchedule.IsChecked = true;

            if (controller.recent_data[86] > 0)
                window.chkSundayUse.IsChecked = true;
            // Stored start and end values are used directly as combo-box indexes and written back
            // the same way, so the controller holds a position in the list rather than a clock
            // value.
            window.cmbSundayStartTime.SelectedIndex = controller.recent_data[72];
            window.cmbSundayEndTime.SelectedIndex = controller.recent_data[79];

            if (controller.recent_data[87] > 0)
                window.chkMondayUse.IsChecked = true;
            window.cmbMondayStartTime.SelectedIndex = controller.recent_data[73];
            window.cmbMondayEndTime.SelectedIndex = controller.recent_data[80];

            if (controller.recent_data[88] > 0)
                window.chkTuesdayUse.IsChecked = true;
            window.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[74];
            window.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[81];

            if (controller.recent_data[89] > 0)
                window.chkWednsdayUse.IsChecked = true;
            window.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[75];
            window.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[82];

            if (controller.recent_data[90] > 0)
                window.chkThursdayUse.IsChecked = true;
            window.cmbThursdayStartTime.SelectedIndex = controller.recent_data[76];
            window.cmbThursdayEndTime.SelectedIndex = controller.recent_data[83];

            if (controller.recent_data[91] > 0)
                window.chkFridayUse.IsChecked = true;
            window.cmbFridayStartTime.SelectedIndex = controller.recent_data[77];
            window.cmbFridayEndTime.SelectedIndex = controller.recent_data[84];

            if (controller.recent_data[92] > 0)
                window.chkSaturdayUse.IsChecked = true;
            window.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[78];
            window.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[85];

            // A cancelled or closed dialog writes nothing.
            if ((bool)window.ShowDialog())
            {
                // Schedule changes are refused while bit 0 of recent_data[45] is set. Byte 0x03
                // counts as running and 0x02 does not. The dialog has already been confirmed at
                // this point, so a refusal drops every edit made in it.
                byte curState = (byte)controller.recent_data[45];
                // Only bit 0 is tested, so other bits in the state byte do not affect the refusal.
                bool running = (curState & 0x01) > 0 ? true : false;
                if (running)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));

                }
                else
                {
                    ushort u;
                    // Writes go in a fixed order: the use flag at 363, start indexes 272 to 278,
                    // end indexes 279 to 285, then day flags 286 to 292, with each group running
                    // Sunday to Saturday. A SelectedIndex of -1 would become 65535 through the
                    // ushort cast.
                    SetValueForController(363, window.chkUseSchedule.IsChecked == true ? 1 : 0);
                    u = (ushort)window.cmbSundayStartTime.SelectedIndex;
                    SetValueForController(272, u);
                    u = (ushort)window.cmbMondayStartTime.SelectedIndex;
                    SetValueForController(273, u);
                    u = (ushort)window.cmbTuesdayStartTime.SelectedIndex;
                    SetValueForController(274, u);
                    u = (ushort)window.cmbWednsdayStartTime.SelectedIndex;
                    SetValueForController(275, u);
                    u = (ushort)window.cmbThursdayStartTime.SelectedIndex;
                    SetValueForController(276, u);
                    u = (ushort)window.cmbFridayStartTime.SelectedIndex;
                    SetValueForController(277, u);
                    u = (ushort)window.cmbSaturdayStartTime.SelectedIndex;
                    SetValueForController(278, u);

                    u = (ushort)window.cmbSundayEndTime.SelectedIndex;
                    SetValueForController(279, u);
                    u = (ushort)window.cmbMondayEndTime.SelectedIndex;
                    SetValueForController(280, u);
                    u = (ushort)window.cmbTuesdayEndTime.SelectedIndex;
                    SetValueForController(281, u);
                    u = (ushort)window.cmbWednsdayEndTime.SelectedIndex;
                    SetValueForController(282, u);
                    u = (ushort)window.cmbThursdayEndTime.SelectedIndex;
                    SetValueForController(283, u);
                    u = (ushort)window.cmbFridayEndTime.SelectedIndex;
                    SetValueForController(284, u);
                    u = (ushort)window.cmbSaturdayEndTime.SelectedIndex;
                    SetValueForController(285, u);

                    u = (ushort)(window.chkSundayUse.IsChecked == true ? 1 : 0);
                    SetValueForController(286, u);
                    u = (ushort)(window.chkMondayUse.IsChecked == true ? 1 : 0);
                    SetValueForController(287, u);
                    u = (ushort)(window.chkTuesdayUse.IsChecked == true ? 1 : 0);
                    SetValueForController(288, u);
                    u = (ushort)(window.chkWednsdayUse.IsChecked == true ? 1 : 0);
                    SetValueForController(289, u);
                    u = (ushort)(window.chkThursdayUse.IsChecked == true ? 1 : 0);
                    SetValueForController(290, u);
                    u = (ushort)(window.chkFridayUse.IsChecked == true ? 1 : 0);
                    SetValueForController(291, u);
                    u = (ushort)(window.chkSaturdayUse.IsChecked == true ? 1 : 0);
                    // Only the last of the 22 writes passes the changed_schedule text.
                    SetValueForController(292, u, Res2Str("changed_schedule"));
                }
            }
        }

        private void btnSchedule2_Click(object sender, RoutedEventArgs e)
        {
            if (WndSchedule == null)
            {
                // The dialog is built around the shared WndSchedulemodel, so it opens with
                // whatever the last UpdateUI decoded.
                WndSchedule = new XProtocol.SetupWindows.SetupWndForSchedule2(WndSchedulemodel);
                WndSchedule.Owner = XProtocolManager.Instance().Owner;
                // The two delegates route the dialog's buttons back into this view: single-value
                // buttons go to btnInSchedule, and per-step buttons go to btnInScheduleArray with
                // a step number.
                WndSchedule.SetBtnHandler += new SetupWndForSchedule2.SetBtnClickDelegate(btnInSchedule);
                WndSchedule.SetBtnArrayHandler += new SetupWndForSchedule2.SetBtnClickArrayDelegate(btnInScheduleArray);
                // ShowDialog blocks until the window closes, and any callbacks the window raises
                // arrive while it waits. Clearing WndSchedule afterwards lets the next click build
                // a fresh window.
                WndSchedule.ShowDialog();
                WndSchedule = null;
            }
        }

        /// <summary>
        /// Finish is accepted and ignored. Use and Step go to the single-value editors, and any
        /// other type passes through with no action.
        /// </summary>
        void btnInSchedule(object sender, SetupWndForSchedule2.eBtnType type)
        {
            
            switch(type)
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
        /// The step number arrives as arrayindex and is treated as 1-based by each editor, which
        /// adds it to its block base minus one.
        /// </summary>
        void btnInScheduleArray(object sender, SetupWndForSchedule2.eBtnType type, int arrayindex)
        {
            switch(type)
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
        /// mul 1 prints whole numbers: (1, 10, 1, u) gives "range : 1 ~ 10" followed by u. Any
        /// other mul prints one decimal after dividing: (-200, 900, 10, "℃") gives "-20.0 ~ 90.0℃".
        /// min/mul divides an int by a double, so nothing is truncated.
        /// </summary>
        string GetRange(int min, int max, double mul, string unit)
        {
            string result = string.Empty;

            if( mul == 1)
                result = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, unit) ;
            else
                result = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), min/mul, max/mul, unit);

            return result;
        }

        void btnSetupScheduleUse_Click(object sender)
        {
            //390
            ushort usAddr = (ushort)(390);
            
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Reads recent_data[190] for address 390, spelling out the minus-200 offset the other
            // handlers apply with literal indexes.
            SetupControllerListValue(sender, controller.recent_data[usAddr - 200], usAddr, false, items);
        }

        void btnSetupScheduleStep_Click(object sender)
        {
            //391
            ushort usAddr = 391;

            // The step_2 text serves as both the title and the unit suffix of the range, which
            // reads "1 ~ 10" followed by that text.
            string title = Res2Str("step_2");
            string range = GetRange(1, 10, 1, title);


            // Step count at 391 is set with scale 1 between 1 and 10, so a count of 0 cannot be
            // entered here even though UpdateUI handles 0.
            ParameterSetupControllerValue(sender,
                   title,
                  usAddr, 1, range, 1, 10);
        }

        /// <summary>
        /// Step 1 to 10 maps to 392 to 401; step 4, for example, writes 395, the word UpdateUI
        /// shows as SetRunTime04. Each branch picks that step's hour and minute fields from the
        /// model and the step label. A step outside 1 to 10 matches no branch and nothing happens.
        /// </summary>
        void btnSetupScheduleTime_Click(object sender, int step)
        {

            int startTime = 392;
            int idx = startTime + (step - 1);

            if (step == 1)
                SetupControllerTwoBytesTimeValue24Hour(
                    string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step1_2")),
                    model.step1hours, model.step1min, (ushort)idx);
            else if (step == 2)
                SetupControllerTwoBytesTimeValue24Hour(
                    string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step2_2")),
                    model.step2hours, model.step2min, (ushort)idx);
            else if (step == 3)
                SetupControllerTwoBytesTimeValue24Hour(
                    string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step3_2")),
                    model.step3hours, model.step3min, (ushort)idx);
            else if (step == 4)
                SetupControllerTwoBytesTimeValue24Hour(
                    string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step4_2")),
                    model.step4hours, model.step4min, (ushort)idx);
            else if (step == 5)
                SetupControllerTwoBytesTimeValue24Hour(
                    string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step5_2")),
                    model.step5hours, model.step5min, (ushort)idx);
            else if (step == 6)
                SetupControllerTwoBytesTimeValue24Hour(
                    string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step6_2")),
                    model.step6hours, model.step6min, (ushort)idx);
            else if (step == 7)
                SetupControllerTwoBytesTimeValue24Hour(
                    string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step7_2")),
                    model.step7hours, model.step7min, (ushort)idx);
            else if (step == 8)
                SetupControllerTwoBytesTimeValue24Hour(
                    string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step8_2")),
                    model.step8hours, model.step8min, (ushort)idx);
            else if (step == 9)
                SetupControllerTwoBytesTimeValue24Hour(
                    string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step9_2")),
                    model.step9hours, model.step9min, (ushort)idx);
            else if (step == 10)
                SetupControllerTwoBytesTimeValue24Hour(
                    string.Format("{0}", Res2Str("schedule_start_time") + " " + Res2Str("step10_2")),
                    model.step10hours, model.step10min, (ushort)idx);
        }

        /// <summary>
        /// Step temperatures go to 402 to 411 with scale 10, limited to -20 to 100. The current
        /// text comes from the clicked button through GetCurValue rather than from a model field,
        /// so it is whatever the dialog shows.
        /// </summary>
        void btnSetupScheduleTemp_Click(object sender, int step)
        {
            int startTemp = 402;
            int idx = startTemp + (step - 1);
            string unit = "℃";

            string range = string.Empty;

            range = range = string.Format("{0} : -20.0 ~ 100.0{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(GetScheduleStepTitle(step, SetupWndForSchedule2.eBtnType.Temp),
               GetCurValue(sender),
                unit, (ushort)idx, 10, range, -20, 100);
        }

        /// <summary>
        /// Step humidities go to 412 to 421 with scale 10, limited to 0 to 100, with the current
        /// text taken from the button in the same way.
        /// </summary>
        void btnSetupScheduleHumi_Click(object sender, int step)
        {
            int startHumi = 412;
            int idx = startHumi + (step - 1);
            string unit = "%";

            string range = string.Empty;

            range = range = string.Format("{0} : 0.0 ~ 100.0{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(GetScheduleStepTitle(step, SetupWndForSchedule2.eBtnType.Humi),
               GetCurValue(sender),
                unit, (ushort)idx, 10, range, 0, 100);
        }

        private void btnUseSchedule_Click(object sender, RoutedEventArgs e)
        {
            // Same editor as the schedule dialog's Use button, with this click's sender passed
            // through.
            btnSetupScheduleUse_Click(sender);
        }

        /// <summary>
        /// Builds the step label, a space, then the field label. A step outside 1 to 10 or an
        /// unlisted type leaves its part empty, so the result can begin or end with a space.
        /// </summary>
        string GetScheduleStepTitle(int step, SetupWndForSchedule2.eBtnType type)
        {
            string s = string.Empty;
            string tp = string.Empty;

            switch (step)
            {
                case 1:
                    s = Res2Str("step1_2");
                    break;
                case 2:
                    s = Res2Str("step2_2");
                    break;
                case 3:
                    s = Res2Str("step3_2");
                    break;
                case 4:
                    s = Res2Str("step4_2");
                    break;
                case 5:
                    s = Res2Str("step5_2");
                    break;
                case 6:
                    s = Res2Str("step6_2");
                    break;
                case 7:
                    s = Res2Str("step7_2");
                    break;
                case 8:
                    s = Res2Str("step8_2");
                    break;
                case 9:
                    s = Res2Str("step9_2");
                    break;
                case 10:
                    s = Res2Str("step10_2");
                    break;
            }

            switch (type)
            {
                case SetupWndForSchedule2.eBtnType.Time:
                    tp = Res2Str("operation_time");
                    break;
                case SetupWndForSchedule2.eBtnType.Temp:
                    tp = Res2Str("set_temp");
                    break;
                case SetupWndForSchedule2.eBtnType.Humi:
                    tp = Res2Str("set_humi");
                    break;
            }

            return string.Format("{0} {1}", s, tp);
        }

        /// <summary>
        /// Expects the button content to be a StackPanel whose last child is a TextBlock holding
        /// the value. Any other shape returns an empty string instead of throwing.
        /// </summary>
        string GetCurValue(object sender)
        {
            Button btn = sender as Button;
            if (btn == null) return string.Empty;

            StackPanel pn = btn.Content as StackPanel;
            if (pn == null) return string.Empty;

            // Fewer than two children counts as having no value text, even if the only child is a
            // TextBlock.
            if (pn.Children.Count < 2) return string.Empty;

            TextBlock cur = pn.Children[pn.Children.Count-1] as TextBlock;
            if (cur == null) return string.Empty;

            return cur.Text.ToString();
        }

    }
}
