/*
 * Shows one HVAC controller's live state and lets the operator change its settings. Raw data
 * frames go through UpdateUI into the model that the XAML declares under the resource key "model",
 * and a one-second timer blinks the halon and remote-stop warnings from that model's flags. Each
 * setup handler reads the current value, either from the model or from controller.recent_data, and
 * passes a label, unit, write address and range to a BaseDetailView helper. Wherever a handler
 * reads recent_data, the address it writes is that index plus 200 (for example, it reads
 * recent_data[48] and writes 248). The schedule handler fills a dialog from recent_data and,
 * unless the unit is running, writes every field back one address at a time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Common;
using XProtocol.SetupWindows;
using XControls;

using XLanguage;
using HVACControlLibrary;
using Util;
using Facilities;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    public partial class DV_HVACDDC470PreCoolingMidARPre6After6V101 : BaseDetailView
    {
        /// <summary>
        /// The same instance the XAML declares under the resource key "model", so the values that
        /// Update and Init put into it reach the bindings. It is assigned in Init, and the timer
        /// tick and the setting handlers read it.
        /// </summary>
        DV_HVACDDC470PreCoolingMidARPre6After6V101Model model;
        /// <summary>
        /// Created and started in Init, after model is assigned, because its tick reads model
        /// flags.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// This constructor assigns no controller, so Init does not copy a controller name, and
        /// imgPower_MouseUp shows its invalid-controller error.
        /// </summary>
        public DV_HVACDDC470PreCoolingMidARPre6After6V101()
        {
            // InitializeComponent must run before Init, because Init takes the model from
            // this.Resources, which the XAML fills.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The usual constructor. The controller it receives supplies the name for the model and
        /// the recent_data array that most handlers read.
        /// </summary>
        public DV_HVACDDC470PreCoolingMidARPre6After6V101(Controller ctrl)
        {
            InitializeComponent();
            // Assigned before Init so that the name copy in Init sees the controller.
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Wires the model and the blink timer. It runs once per construction, from either
        /// constructor.
        /// </summary>
        private void Init()
        {
            // The cast uses "as", so a resource of another type leaves model null, and the tick,
            // UpdateUI and InitializeUI would then fail on first use.
            model = this.Resources["model"] as DV_HVACDDC470PreCoolingMidARPre6After6V101Model;
            // Runs only when a controller was given. Otherwise ControllerName keeps whatever the
            // XAML-declared model starts with.
            if(controller != null)            
				model.ControllerName = controller.Name;

            // This one-second timer drives the blinking warnings. It runs while the view is loaded.
            stopFlickerTimer = new DispatcherTimer();
            // The handler is attached once here. Loaded and Unloaded only start and stop the same
            // timer object, so the handler is never attached twice.
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // A one-second interval gives each blinking text one second visible and one second
            // hidden, a two-second cycle.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            // Starting here means ticks begin at construction, before the view is first shown. The
            // Loaded handler starts it again after an Unloaded stop, such as when the view is
            // taken out of the visual tree and put back.
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }
                
        /// <summary>
        /// Flips each warning text between Visible and Hidden while its model flag is set, and
        /// forces it Hidden when the flag is clear. The two texts are handled independently, so
        /// each keeps its own phase.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // The flag is read fresh on every tick, so a change that UpdateUI makes shows within
            // one second.
            if (model.System_Halon)
            {
                // Hidden rather than Collapsed keeps the text's layout space, so neighbouring
                // elements do not shift each time the warning blinks.
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                // Forcing Hidden here matters when the flag clears while the text happens to be in
                // its visible phase. Without it, the text would stay on screen with no alarm.
                txtHaronStop.Visibility = Visibility.Hidden;
            }

            // Same toggle as the halon warning. Because each text keeps its own Visibility, the
            // two warnings can blink out of step if their flags were set on different ticks.
            if (model.System_RemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                // Clears a remote-stop text left visible from the last blinking tick.
                txtRemoteStop.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Entry point for fresh controller data. The whole frame is handed to model.Update, which
        /// does the parsing, and the bindings then refresh the screen.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame is ignored, so the model and the screen keep their last values
            // instead of being cleared.
            if (data == null) return;
            if (data.Length == 0) return;

            model.Update(data);
        }

        /// <summary>
        /// Resets the displayed values by delegating entirely to model.Init. Nothing else in the
        /// view is touched, and the blink timer keeps running.
        /// </summary>
        public override void InitializeUI()
        {
            
            model.Init();
        }

        /// <summary>
        /// Power toggle on the image. It checks the controller first, because the call below reads
        /// controller.recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without this check, the recent_data access below would throw for a view built with
            // the parameterless constructor.
            if (this.controller == null)
            {
                // Message and caption both come from Res2Str keys. The method then returns without
                // sending anything.
                MessageBox.Show(Res2Str("control_invalid_controller"),
                   Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Writes address 244 using the current word from recent_data[44]. btnSchedule_Click
            // reads the low bit of this same word as the running flag. The cast to ushort is
            // needed because the helper takes that type.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        #region [Event handler]
        /// <summary>
        /// Room set temperature. It passes label, current model value, unit, write address 259, a
        /// factor of 10 and the range. The range text and the numeric bounds are separate
        /// arguments, so a change to one must be matched in the other.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"),
                model.Setting_Temp,
                "℃",
                259,
                10,
                Range2Str("-20.0~80.0", "℃"),
                -20.0,
                80.0);
        }

        /// <summary>
        /// Humidity set point, address 260. It uses the one-decimal 0.0~100.0 range, which is why
        /// the factor is 10, as for the temperature above.
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"),
                model.Setting_Humi,
                "%",
                260,
                10,
                Range2Str("0.0~100.0", "%"),
                0.0,
                100.0);
        }
        
        /// <summary>
        /// Outside-air temperature set point, address 365. It shares the -20.0~80.0 bounds of the
        /// room set point at 259.
        /// </summary>
        private void btnSetupOATemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("oa_temper"),
                model.Setting_OATemp,
                "℃",
                365,
                10,
                Range2Str("-20.0~80.0", "℃"),
                -20.0,
                80.0);
        }

        /// <summary>
        /// Cooling deviation, address 261. Like the other deviations, it is limited to 0.1~9.9, so
        /// zero is rejected by the lower bound.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"),
                model.SettingDev_Cooling,
                "℃",
                261,
                10,
                Range2Str("0.1~9.9", "℃"),
                0.1,
                9.9);
        }

        /// <summary>
        /// Heating deviation, address 262. It follows 261, and the humidify and dehumidify
        /// deviations continue at 263 and 264.
        /// </summary>
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"),
                model.SettingDev_Heating,
                "℃",
                262,
                10,
                Range2Str("0.1~9.9", "℃"),
                0.1,
                9.9);
        }

        /// <summary>
        /// Humidify deviation, address 263. The unit is % rather than ℃, but the 0.1~9.9 bounds are
        /// the same.
        /// </summary>
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"),
                model.SettingDev_Humi,
                "%",
                263,
                10,
                Range2Str("0.1~9.9", "%"),
                0.1,
                9.9);
        }

        /// <summary>
        /// Dehumidify deviation, address 264, with the same one-decimal bounds and factor 10.
        /// </summary>
        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"),
                model.SettingDev_Dehumi,
                "%",
                264,
                10,
                Range2Str("0.1~9.9", "%"),
                0.1,
                9.9);
        }

        /// <summary>
        /// Outside-air cooling deviation, address 366, next to the outside-air set point at 365.
        /// </summary>
        private void btnSetupOACoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("oa_cooling_dev"),
                model.SettingDev_OACooling,
                "℃",
                366,
                10,
                Range2Str("0.1~9.9", "℃"),
                0.1,
                9.9);
        }

        /// <summary>
        /// Outside-air heating deviation, address 367. The addresses 365 to 367 form the
        /// outside-air group.
        /// </summary>
        private void btnSetupOAHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("oa_heating_dev"),
                model.SettingDev_OAHeating,
                "℃",
                367,
                10,
                Range2Str("0.1~9.9", "℃"),
                0.1,
                9.9);
        }

        /// <summary>
        /// OA damper, address 345. The dampers use whole percentages, so the factor is 1 and the
        /// range text has no decimals.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("oa_damper"),
                model.SettingDamper_OA,
                "%",
                345,
                1,
                Range2Str("0~100", "%"),
                0.0,
                100.0);
        }

        /// <summary>
        /// EA damper writes 347. The damper addresses are not in button order: OA is 345, RA 346,
        /// EA 347 and SA 348.
        /// </summary>
        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ea_damper"),
                model.SettingDamper_EA,
                "%",
                347,
                1,
                Range2Str("0~100", "%"),
                0.0,
                100.0);
        }

        /// <summary>
        /// RA damper, address 346, with the same 0~100 whole-percent bounds.
        /// </summary>
        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ra_damper"),
                model.SettingDamper_RA,
                "%",
                346,
                1,
                Range2Str("0~100", "%"),
                0.0,
                100.0);
        }

        /// <summary>
        /// SA damper, address 348, the last of the four damper addresses.
        /// </summary>
        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("sa_damper"),
                model.SettingDamper_SA,
                "%",
                348,
                1,
                Range2Str("0~100", "%"),
                0.0,
                100.0);
        }

        /// <summary>
        /// Outage recovery delay, address 248. The extra arguments (true, 0, "unused") name one
        /// special value, 0, that shows as "unused". The last argument says whether the stored word
        /// already holds that value. For example, recent_data[48] == 0 passes true. Zero lies just
        /// below the 1~250 bounds, so it cannot collide with a real delay.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"),
                model.SettingParam_OutageRecovery,
                Res2Str("sec"),
                248,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1.0,
                250.0, true, 0,Res2Str("unused") , controller.recent_data[48] == 0);
        }

        /// <summary>
        /// Stop delay. It reads recent_data[49] and writes 249, following the index plus 200 rule.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"),
                model.SettingParam_StopDelay,
                 Res2Str("sec"),
                249,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1.0,
                250.0, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        /// <summary>
        /// A/C delay. It reads recent_data[50] and writes 250, with 0 again reserved for "unused".
        /// </summary>
        private void btnSetupACDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("ac_delay"),
                model.SettingParam_ACDelay,
                Res2Str("sec"),
                250,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1.0,
                250.0, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        /// <summary>
        /// P/C delay. It reads recent_data[169] and writes 369, outside the 248 to 253 run that the
        /// other delays use.
        /// </summary>
        private void btnSetupPCDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pc_delay"),
                model.SettingParam_PCDelay,
                Res2Str("sec"),
                369,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1.0,
                250.0, true, 0, Res2Str("unused"), controller.recent_data[169] == 0);
        }

        /// <summary>
        /// Heating delay. It reads recent_data[51] and writes 251.
        /// </summary>
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"),
                model.SettingParam_HeatingDelay,
                Res2Str("sec"),
                251,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1.0,
                250.0, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        /// <summary>
        /// Humidifier delay. It reads recent_data[52] and writes 252.
        /// </summary>
        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"),
                model.SettingParam_HumiDelay,
                Res2Str("sec"),
                252,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1.0,
                250.0, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        /// <summary>
        /// Pump-down delay. It reads recent_data[53] and writes 253, the last of the consecutive
        /// delay addresses.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"),
                model.SettingParam_PumpDown,
                Res2Str("sec"),
                253,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1.0,
                250.0, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }
        
        /// <summary>
        /// Dehumidify stop temperature, address 258. It is a one-decimal value (factor 10) with a
        /// 0.1 minimum, so a stored 0 is still below the range and is kept as the "unused" marker.
        /// </summary>
        private void btnSetupDehumiStopTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"),
                model.SettingParam_DehumiStopTemp,
                "℃",
                258,
                10,
                Range2Str("0.1~30.0", "℃"),
                0.1,
                30.0, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        /// <summary>
        /// S/F alarm delay. The label is the literal "S/F", not a Res2Str key. It reads
        /// recent_data[94] and writes 294, where the alarm-delay block starts.
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("S/F",                
                model.SettingAlarm_SF,                
                Res2Str("sec"),
                294,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1.0,
                250.0, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);          
        }        

        /// <summary>
        /// R/F alarm delay. It reads recent_data[95] and writes 295.
        /// </summary>
        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("R/F",
                model.SettingAlarm_RF,
                Res2Str("sec"),
                295,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1.0,
                250.0, true, 0, Res2Str("unused"), controller.recent_data[95] == 0);          
        }


        /// <summary>
        /// Compressor 1 alarm delay. COMP1 to COMP6 use consecutive addresses 296 to 301, matching
        /// recent_data[96] to [101].
        /// </summary>
        private void btnSetupComp1Alarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("COMP1",
                model.SettingAlarm_Comp1,                
                Res2Str("sec"),
                296,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1.0,
                250.0, true, 0, Res2Str("unused"), controller.recent_data[96] == 0);         
        }

        /// <summary>
        /// Compressor 2 alarm delay, address 297, read from recent_data[97].
        /// </summary>
        private void btnSetupComp2Alarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("COMP2",
                model.SettingAlarm_Comp2,
                Res2Str("sec"),
                297,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1.0,
                250.0, true, 0, Res2Str("unused"), controller.recent_data[97] == 0);            
        }

        /// <summary>
        /// Compressor 3 alarm delay, address 298, read from recent_data[98].
        /// </summary>
        private void btnSetupComp3Alarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("COMP3",
                model.SettingAlarm_Comp3,
                Res2Str("sec"),
                298,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1.0,
                250.0, true, 0, Res2Str("unused"), controller.recent_data[98] == 0);          
        }

        /// <summary>
        /// Compressor 4 alarm delay, address 299, read from recent_data[99].
        /// </summary>
        private void btnSetupComp4Alarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("COMP4",
                model.SettingAlarm_Comp4,               
                Res2Str("sec"),
                299,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1.0,
                250.0, true, 0, Res2Str("unused"), controller.recent_data[99] == 0);         
        }

        /// <summary>
        /// Compressor 5 alarm delay, address 300, read from recent_data[100].
        /// </summary>
        private void btnSetupComp5Alarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("COMP5",
                model.SettingAlarm_Comp5,               
                Res2Str("sec"),
                300,
                1,
                Range2Str("1~250", Res2Str("sec")),
                1.0,
                250.0, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);          
        }

        /// <summary>
        /// Compressor 6 alarm delay, address 301, read from recent_data[101].
        /// </summary>
        private void btnSetupComp6Alarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("COMP6",
               model.SettingAlarm_Comp6,               
               Res2Str("sec"),
               301,
               1,
               Range2Str("1~250", Res2Str("sec")),
               1.0,
               250.0, true, 0, Res2Str("unused"), controller.recent_data[101] == 0);          
        }

        /// <summary>
        /// Heater alarm delay, address 302. From here the labels come from Res2Str keys again.
        /// </summary>
        private void btnSetupHeaterAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heater"),
               model.SettingAlarm_Heater,
               Res2Str("sec"),
               302,
               1,
               Range2Str("1~250", Res2Str("sec")),
               1.0,
               250.0, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);          
        }

        /// <summary>
        /// Halon alarm delay, address 303, read from recent_data[103].
        /// </summary>
        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("halon"),
              model.SettingAlarm_Halon,
              Res2Str("sec"),
              303,
              1,
              Range2Str("1~250", Res2Str("sec")),
              1.0,
              250.0, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);          
        }

        /// <summary>
        /// Water-leak alarm delay, address 304, read from recent_data[104].
        /// </summary>
        private void btnSetupWLAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("wl"),
              model.SettingAlarm_WaterLeak,
              Res2Str("sec"),
              304,
              1,
              Range2Str("1~250", Res2Str("sec")),
              1.0,
              250.0, true, 0, Res2Str("unused"), controller.recent_data[104] == 0);          
        }

        /// <summary>
        /// DP alarm delay, address 305, read from recent_data[105].
        /// </summary>
        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dp"),
              model.SettingAlarm_DP,
              Res2Str("sec"),
              305,
              1,
              Range2Str("1~250", Res2Str("sec")),
              1.0,
              250.0, true, 0, Res2Str("unused"), controller.recent_data[105] == 0);          
        }


        /// <summary>
        /// Remote alarm delay, address 306, read from recent_data[106].
        /// </summary>
        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("remote"),
              model.SettingAlarm_Remote,
              Res2Str("sec"),
              306,
              1,
              Range2Str("1~250", Res2Str("sec")),
              1.0,
              250.0, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);          
        }

        /// <summary>
        /// Humidifier 1 alarm delay. The five humidifier alarms use 307 to 311, read from
        /// recent_data[107] to [111].
        /// </summary>
        private void btnSetuphumid1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi1"),
              model.SettingAlarm_Humid1,
              Res2Str("sec"),
              307,
              1,
              Range2Str("1~250", Res2Str("sec")),
              1.0,
              250.0, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        /// <summary>
        /// Humidifier 2 alarm delay, address 308.
        /// </summary>
        private void btnSetuphumid2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi2"),
              model.SettingAlarm_Humid2,
              Res2Str("sec"),
              308,
              1,
              Range2Str("1~250", Res2Str("sec")),
              1.0,
              250.0, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        /// <summary>
        /// Humidifier 3 alarm delay, address 309.
        /// </summary>
        private void btnSetuphumid3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi3"),
              model.SettingAlarm_Humid3,
              Res2Str("sec"),
              309,
              1,
              Range2Str("1~250", Res2Str("sec")),
              1.0,
              250.0, true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        /// <summary>
        /// Humidifier 4 alarm delay, address 310.
        /// </summary>
        private void btnSetuphumid4_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi4"),
              model.SettingAlarm_Humid4,
              Res2Str("sec"),
              310,
              1,
              Range2Str("1~250", Res2Str("sec")),
              1.0,
              250.0, true, 0, Res2Str("unused"), controller.recent_data[110] == 0);
        }

        /// <summary>
        /// Humidifier 5 alarm delay, address 311, the end of the alarm-delay block that began at
        /// 294.
        /// </summary>
        private void btnSetuphumid5_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi5"),
              model.SettingAlarm_Humid5,
              Res2Str("sec"),
              311,
              1,
              Range2Str("1~250", Res2Str("sec")),
              1.0,
              250.0, true, 0, Res2Str("unused"), controller.recent_data[111] == 0);
        }


        /// <summary>
        /// Low-temperature alarm, address 255. The "unused" marker here is -201 rather than 0,
        /// because 0 is a valid temperature inside -20.0~90.0. The comparison needs a signed stored
        /// word. -201 lies below the minimum whether the word is read directly or as tenths (-20.0
        /// being -200).
        /// </summary>
        private void btnSetupTempLowAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("low_temper"),
                model.SettingAlarm_TempLow,
                "℃",
                255,
                10,
                Range2Str("-20.0~90.0", "℃"),
                -20.0,
                90.0, true, -201, Res2Str("unused"), controller.recent_data[55] == -201);            
        }

        /// <summary>
        /// High-temperature alarm, address 254. Note that the high alarm sits one address below the
        /// low alarm. It uses the same -201 marker.
        /// </summary>
        private void btnSetupTempHighAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_temper"),
                model.SettingAlarm_TempHigh,
                "℃",
                254,
                10,
                Range2Str("-20.0~90.0", "℃"),
                -20.0,
                90.0, true, -201, Res2Str("unused"), controller.recent_data[54] == -201);              
        }

        /// <summary>
        /// Low-humidity alarm, address 257. The range starts at 0.0, so the marker is -1, one step
        /// below the minimum.
        /// </summary>
        private void btnSetupHumiLowAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi"),
                model.SettingAlarm_HumiLow,
                "%",
                257,
                10,   
                Range2Str("0.0~100.0", "%"),
                0.0,
                100.0, true, -1, Res2Str("unused"), controller.recent_data[57] == -1);            
        }

        /// <summary>
        /// High-humidity alarm, address 256, again one below its low counterpart. It uses the same
        /// -1 marker.
        /// </summary>
        private void btnSetupHumiHighAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi"),
                model.SettingAlarm_HumiHigh,
                "%",
                256,
                10,
                Range2Str("0.0~100.0", "%"),
                0.0,
                100.0, true, -1, Res2Str("unused"), controller.recent_data[56] == -1);            
        }

        /// <summary>
        /// Recording upper temperature limit, address 334. It goes through
        /// ParameterSetupControllerValue, not SetupControllerValue, and allows a wider -50.0~100.0
        /// range than the set points.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"),
                model.SettingRecord_TempUpper,
                "℃",
                334,
                10,
                Range2Str("-50.0~100.0", "℃"),
                -50.0,
                100.0);
        }

        /// <summary>
        /// Recording lower temperature limit, address 333, one below the upper limit. The code does
        /// not check that lower stays below upper.
        /// </summary>
        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"),
                model.SettingRecord_TempLower,
                "℃",
                333,
                10,
                Range2Str("-50.0~100.0", "℃"),
                -50.0,
                100.0);
        }

        /// <summary>
        /// Recording upper humidity limit, address 336.
        /// </summary>
        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("record_humi_upper_limit"),
                model.SettingRecord_HumiUpper,
                "%",
                336,
                10,
                Range2Str("0.0~100.0", "%"),
                0.0,
                100.0);
        }

        /// <summary>
        /// Recording lower humidity limit, address 335.
        /// </summary>
        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("record_humi_lower_limit"),
                model.SettingRecord_HumiLower,
                "%",
                335,
                10,
                Range2Str("0.0~100.0", "%"),
                0.0,
                100.0);
        }

        /// <summary>
        /// Humidifier port 1. All five port buttons share word 371, and each owns one bit: masks 1,
        /// 2, 4, 8 and 16 are bits 0 to 4. The mask is passed twice to SettingBitValue3, with
        /// "used" and "unused" as the two labels.
        /// </summary>
        private void btnHumiport1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 371;
            ushort setval = 1;
            SettingBitValue3(sender, addr, setval, setval, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Port 2 uses mask 2 (bit 1) of the same word 371.
        /// </summary>
        private void btnHumiport2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 371;
            ushort setval = 2;
            SettingBitValue3(sender, addr, setval, setval, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Port 3 uses mask 4 (bit 2).
        /// </summary>
        private void btnHumiport3_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 371;
            ushort setval = 4;
            SettingBitValue3(sender, addr, setval, setval, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Port 4 uses mask 8 (bit 3).
        /// </summary>
        private void btnHumiport4_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 371;
            ushort setval = 8;
            SettingBitValue3(sender, addr, setval, setval, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Port 5 uses mask 16 (bit 4), the highest bit these buttons touch.
        /// </summary>
        private void btnHumiport5_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 371;
            ushort setval = 16;
            SettingBitValue3(sender, addr, setval, setval, Res2Str("used"), Res2Str("unused"));
        }


        /// <summary>
        /// OA sensor choice. The list keys are the raw values written: 0 for unused and 1 for used.
        /// The current selection comes from recent_data[153] and is written to 353.
        /// </summary>
        private void btnSetupOASensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("oa_sensor"),
                controller.recent_data[153],
                353,
            true,
              items);
        }

        /// <summary>
        /// EA sensor choice. It reads recent_data[154] and writes 354, with the same 0/1 list.
        /// </summary>
        private void btnSetupEASensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("ea_sensor"),
                controller.recent_data[154],
                354,
            true,
              items);
        }

        /// <summary>
        /// Mix sensor choice. It reads recent_data[155] and writes 355.
        /// </summary>
        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("mix_sensor"),
                controller.recent_data[155],
                355,
            true,
              items);
        }

        /// <summary>
        /// Pre-OA sensor choice. It reads recent_data[149] and writes 349, just before the AI2 to
        /// AI4 type addresses.
        /// </summary>
        private void btnSetupPreOASensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("pre_oa_sensor"),
                controller.recent_data[149],
                349,
            true,
              items);
        }

        /// <summary>
        /// AI2 input type, with three keys: 0 unused, 1 temperature, 2 pressure. It reads
        /// recent_data[150] and writes 350.
        /// </summary>
        private void btnSetupAI2Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("pressure"));

            SetupControllerListValue("AI2",
                controller.recent_data[150],
                350,
            true,
              items);
        }

        /// <summary>
        /// AI3 input type. It reads recent_data[151] and writes 351.
        /// </summary>
        private void btnSetupAI3Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("pressure"));

            SetupControllerListValue("AI3",
                controller.recent_data[151],
                351,
            true,
              items);
        }

        /// <summary>
        /// AI4 input type. It reads recent_data[152] and writes 352.
        /// </summary>
        private void btnSetupAI4Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("pressure"));

            SetupControllerListValue("AI4",
                controller.recent_data[152],
                352,
            true,
              items);
        }

        /// <summary>
        /// Room temperature calibration offset, address 312. It is symmetric about zero
        /// (-20.0~20.0) with one decimal, hence factor 10.
        /// </summary>
        private void btnSetupSCTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("temper_cal"),
                model.SetttingSC_Temp,
                "℃",
                312,
                10,
                Range2Str("-20.0~20.0", "℃"),
                -20.0,
                20.0);
        }

        /// <summary>
        /// Room humidity calibration offset, address 313.
        /// </summary>
        private void btnSetupSCHumi_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"),
                model.SetttingSC_Humi,
                "%",
                313,
                10,
                Range2Str("-20.0~20.0", "%"),
                -20.0,
                20.0);
        }

        /// <summary>
        /// Outside-air temperature calibration, address 356. The OA, EA and mix calibrations run in
        /// temperature and humidity pairs from 356 to 361.
        /// </summary>
        private void btnSetupSCOATemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"),
                model.SetttingSC_OATemp,
                "℃",
                356,
                10,
                Range2Str("-20.0~20.0", "℃"),
                -20.0,
                20.0);
        }

        /// <summary>
        /// Outside-air humidity calibration, address 357.
        /// </summary>
        private void btnSetupSCOAHumi_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"),
                model.SetttingSC_OAHumi,
                "%",
                357,
                10,
                Range2Str("-20.0~20.0", "%"),
                -20.0,
                20.0);
        }

        /// <summary>
        /// Exhaust-air temperature calibration, address 358.
        /// </summary>
        private void btnSetupSCEATemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"),
                model.SetttingSC_EATemp,
                "℃",
                358,
                10,
                Range2Str("-20.0~20.0", "℃"),
                -20.0,
                20.0);
        }

        /// <summary>
        /// Exhaust-air humidity calibration, address 359.
        /// </summary>
        private void btnSetupSCEAHumi_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"),
                model.SetttingSC_EAHumi,
                "%",
                359,
                10,
                Range2Str("-20.0~20.0", "%"),
                -20.0,
                20.0);
        }

        /// <summary>
        /// Mix temperature calibration, address 360.
        /// </summary>
        private void btnSetupSCMixTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"),
                model.SetttingSC_MixTemp,
                "℃",
                360,
                10,
                Range2Str("-20.0~20.0", "℃"),
                -20.0,
                20.0);
        }

        /// <summary>
        /// Mix humidity calibration, address 361.
        /// </summary>
        private void btnSetupSCMixHumi_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"),
                model.SetttingSC_MixHumi,
                "%",
                361,
                10,
                Range2Str("-20.0~20.0", "%"),
                -20.0,
                20.0);
        }

        /// <summary>
        /// Pre-OA temperature calibration, address 372. It is separate from the other sensor
        /// calibrations and just after the humidifier port word at 371.
        /// </summary>
        private void btnSetupSCPreOATemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("pre_sensor_cal"),
                model.SetttingSC_PreOATemp,
                "℃",
                372,
                10,
                Range2Str("-20.0~20.0", "℃"),
                -20.0,
                20.0);
        }

        /// <summary>
        /// AI2 calibration, address 373. The unit is empty because AI2 can be set to either
        /// temperature or pressure in btnSetupAI2Sensor_Click.
        /// </summary>
        private void btnSetupSCAI2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ai2_cal"),
                model.SetttingSC_AI2,
                "",
                373,
                10,
                Range2Str("-20.0~20.0", ""),
                -20.0,
                20.0);
        }

        /// <summary>
        /// AI3 calibration, address 374, with the same empty unit.
        /// </summary>
        private void btnSetupSCAI3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ai3_cal"),
                model.SetttingSC_AI3,
                "",
                374,
                10,
                Range2Str("-20.0~20.0", ""),
                -20.0,
                20.0);
        }

        /// <summary>
        /// AI4 calibration, address 375.
        /// </summary>
        private void btnSetupSCAI4_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ai4_cal"),
                model.SetttingSC_AI4,
                "",
                375,
                10,
                Range2Str("-20.0~20.0", ""),
                -20.0,
                20.0);
        }

        /// <summary>
        /// DO3 output mode, with keys 0 unused, 1 after and 2 pre. DO3 to DO8 read recent_data[185]
        /// to [190] and write 385 to 390.
        /// </summary>
        private void btnSetOutPut3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("after"));
            items.Add(2, Res2Str("pre"));

            SetupControllerListValue(Res2Str("DO3_SetOutput"),
                controller.recent_data[185],
                385,
            true,
              items);
        }

        /// <summary>
        /// DO4 output mode. It reads recent_data[186] and writes 386.
        /// </summary>
        private void btnSetOutPut4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("after"));
            items.Add(2, Res2Str("pre"));

            SetupControllerListValue(Res2Str("DO4_SetOutput"),
                controller.recent_data[186],
                386,
            true,
              items);
        }

        /// <summary>
        /// DO5 output mode. It reads recent_data[187] and writes 387.
        /// </summary>
        private void btnSetOutPut5_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("after"));
            items.Add(2, Res2Str("pre"));

            SetupControllerListValue(Res2Str("DO5_SetOutput"),
                controller.recent_data[187],
                387,
            true,
              items);
        }

        /// <summary>
        /// DO6 output mode. It reads recent_data[188] and writes 388.
        /// </summary>
        private void btnSetOutPut6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("after"));
            items.Add(2, Res2Str("pre"));

            SetupControllerListValue(Res2Str("DO6_SetOutput"),
                controller.recent_data[188],
                388,
            true,
              items);
        }

        /// <summary>
        /// DO7 output mode. It reads recent_data[189] and writes 389.
        /// </summary>
        private void btnSetOutPut7_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("after"));
            items.Add(2, Res2Str("pre"));

            SetupControllerListValue(Res2Str("DO7_SetOutput"),
                controller.recent_data[189],
                389,
            true,
              items);
        }

        /// <summary>
        /// DO8 output mode. It reads recent_data[190] and writes 390.
        /// </summary>
        private void btnSetOutPut8_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("after"));
            items.Add(2, Res2Str("pre"));

            SetupControllerListValue(Res2Str("DO8_SetOutput"),
                controller.recent_data[190],
                390,
            true,
              items);
        }


        /// <summary>
        /// AO1 output source, chosen from ten keys, 0 to 9. The list is rebuilt on every click, and
        /// AO1 to AO4 use identical lists. It reads recent_data[125] and writes 325.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            items.Add(3, Res2Str("temper_prop"));
            items.Add(4, Res2Str("humidity_prop"));
            items.Add(5, Res2Str("oa_damper"));
            items.Add(6, Res2Str("ea_damper"));
            items.Add(7, Res2Str("ra_damper"));
            items.Add(8, Res2Str("sa_damper"));
            items.Add(9, Res2Str("pre_heating"));

            SetupControllerListValue("AO1",
                controller.recent_data[125],
                325,
            true,
              items);
        }

        /// <summary>
        /// AO2 output source. It reads recent_data[126] and writes 326.
        /// </summary>
        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            items.Add(3, Res2Str("temper_prop"));
            items.Add(4, Res2Str("humidity_prop"));
            items.Add(5, Res2Str("oa_damper"));
            items.Add(6, Res2Str("ea_damper"));
            items.Add(7, Res2Str("ra_damper"));
            items.Add(8, Res2Str("sa_damper"));
            items.Add(9, Res2Str("pre_heating"));

            SetupControllerListValue("AO2",
                controller.recent_data[126],
                326,
            true,
              items);
        }

        /// <summary>
        /// AO3 output source. It reads recent_data[127] and writes 327.
        /// </summary>
        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            items.Add(3, Res2Str("temper_prop"));
            items.Add(4, Res2Str("humidity_prop"));
            items.Add(5, Res2Str("oa_damper"));
            items.Add(6, Res2Str("ea_damper"));
            items.Add(7, Res2Str("ra_damper"));
            items.Add(8, Res2Str("sa_damper"));
            items.Add(9, Res2Str("pre_heating"));

            SetupControllerListValue("AO3",
                controller.recent_data[127],
                327,
            true,
              items);
        }

        /// <summary>
        /// AO4 output source. It reads recent_data[128] and writes 328.
        /// </summary>
        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            items.Add(3, Res2Str("temper_prop"));
            items.Add(4, Res2Str("humidity_prop"));
            items.Add(5, Res2Str("oa_damper"));
            items.Add(6, Res2Str("ea_damper"));
            items.Add(7, Res2Str("ra_damper"));
            items.Add(8, Res2Str("sa_damper"));
            items.Add(9, Res2Str("pre_heating"));

            SetupControllerListValue("AO4",
                controller.recent_data[128],
                328,
            true,
              items);
        }

        /// <summary>
        /// AO1 correction, address 329. It is a whole percentage (factor 1) within -20~20. AO1 to
        /// AO4 corrections occupy 329 to 332.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao1_cal"),
              model.SettingAO_AO1Cal,
              "%",
              329,
              1,
              Range2Str("-20~20", "%"),
              -20.0,
              20.0);
        }

        /// <summary>
        /// AO2 correction, address 330.
        /// </summary>
        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao2_cal"),
              model.SettingAO_AO2Cal,
              "%",
              330,
              1,
              Range2Str("-20~20", "%"),
              -20.0,
              20.0);
        }

        /// <summary>
        /// AO3 correction, address 331.
        /// </summary>
        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao3_cal"),
              model.SettingAO_AO3Cal,
              "%",
              331,
              1,
              Range2Str("-20~20", "%"),
              -20.0,
              20.0);
        }

        /// <summary>
        /// AO4 correction, address 332.
        /// </summary>
        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao4_cal"),
              model.SettingAO_AO4Cal,
              "%",
              332,
              1,
              Range2Str("-20~20", "%"),
              -20.0,
              20.0);
        }
        /// <summary>
        /// A/C step mode. The step choices offered depend on the P/C step count, so that the two
        /// together never exceed six steps. It reads recent_data[65] and writes 265.
        /// </summary>
        private void btnSetupACStep_Click(object sender, RoutedEventArgs e)
        {
            // The current P/C setting taken from the model. A value of i leaves 6 - i step choices
            // for A/C.
            int i = model.SettingOS_PC_Numeric;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            // Step k is offered only when i <= 6 - k. For example, with i = 2, steps 1 to 4 are
            // added and steps 5 and 6 are not. Keys stay fixed when entries are skipped, so key 7
            // still means direct proportional.
            if(i <= 5) items.Add(1, Res2Str("step1_3"));
            if (i <= 4) items.Add(2, Res2Str("step2_3"));
            if (i <= 3) items.Add(3, Res2Str("step3_3"));
            if (i <= 2) items.Add(4, Res2Str("step4_3"));
            if (i <= 1) items.Add(5, Res2Str("step5_3"));
            if (i <= 0) items.Add(6, Res2Str("step6_3"));
            // Keys 0, 7 and 8 are always offered, whatever the P/C count.
            items.Add(7, Res2Str("direct_prop"));
            items.Add(8, Res2Str("inverse_prop"));
            SetupControllerListValue("A/C step",              
                controller.recent_data[65],
                265, 
            true,
              items);
        }

        /// <summary>
        /// P/C step mode, the mirror of btnSetupACStep_Click. It limits P/C steps by the A/C
        /// setting, reads recent_data[168] and writes 368.
        /// </summary>
        private void btnSetupPCStep_Click(object sender, RoutedEventArgs e)
        {
          
            // The current A/C mode from the model. Values 7 and 8 are the proportional keys from
            // the A/C list, not step counts.
            int i = model.SettingOS_AC_Numeric;
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            // Step k is offered when the A/C count leaves room (i <= 6 - k) or when A/C is
            // proportional (i >= 7). For example, A/C = 3 offers P/C steps 1 to 3, and A/C = 7
            // offers all six.
            if (i <= 5 || i >= 7) items.Add(1, Res2Str("step1_3"));
            if (i <= 4 || i >= 7) items.Add(2, Res2Str("step2_3"));
            if (i <= 3 || i >= 7) items.Add(3, Res2Str("step3_3"));
            if (i <= 2 || i >= 7) items.Add(4, Res2Str("step4_3"));
            if (i <= 1 || i >= 7) items.Add(5, Res2Str("step5_3"));
            if (i <= 0 || i >= 7) items.Add(6, Res2Str("step6_3"));
            SetupControllerListValue("P/C step",
                controller.recent_data[168],
                368,
            true,
              items);
        }

        /// <summary>
        /// Heating step mode. The keys differ from the A/C list: here direct proportional is 2 and
        /// inverse is 3. It reads recent_data[67] and writes 267.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1_3"));
            items.Add(2, Res2Str("direct_prop"));
            items.Add(3, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("heating_step"),
                controller.recent_data[67],
                267,
                true,
                items);
        }

        /// <summary>
        /// Humidifier step mode. Direct proportional is key 3 in this list. It reads
        /// recent_data[68] and writes 268.
        /// </summary>
        private void btnSetupHumiStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1_3"));
            items.Add(2, Res2Str("step2_3"));
            items.Add(3, Res2Str("direct_prop"));
            items.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("humi_step"),
                controller.recent_data[68],
                268,
                true,
                items);
        }

        /// <summary>
        /// Cooling rotation mode, with 0 sequential and 1 runtime. It reads recent_data[139] and
        /// writes 339.
        /// </summary>
        private void btnSetupCooligSwitch_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial"));
            items.Add(1, Res2Str("runtime"));          

            SetupControllerListValue(Res2Str("cooling_shift"),
                controller.recent_data[139],
                339,
                true,
                items);
        }

        /// <summary>
        /// Humidifier rotation mode, with the same keys. It reads recent_data[141] and writes 341.
        /// </summary>
        private void btnSetupHumiSwitch_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial"));
            items.Add(1, Res2Str("runtime"));

            SetupControllerListValue(Res2Str("humidify_shift"),
                controller.recent_data[141],
                341,
                true,
                items);
        }

        /// <summary>
        /// Dehumidify method, with 0 unused, 1 cooling and 2 heating. It reads recent_data[66] and
        /// writes 266.
        /// </summary>
        private void btnSetupDehumiType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));

            SetupControllerListValue(Res2Str("dehumi_type"),
                controller.recent_data[66],
                266,
                true,
                items);
        }

        /// <summary>
        /// Humidity control during cooling, on or off. It reads recent_data[69] and writes 269.
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("set_humi_in_cooling"),
                controller.recent_data[69],
                269,
                true,
                items);
        }       

        /// <summary>
        /// DO18 function, with 0 water leak and 1 dehumidify. Neither key means unused. It reads
        /// recent_data[137] and writes 337.
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("wl"));
            items.Add(1, Res2Str("dehumi"));

            SetupControllerListValue("DO18",
                controller.recent_data[137],
                337,
                true,
                items);
        }       

        /// <summary>
        /// Opens the weekly schedule dialog preloaded from recent_data. After OK, it writes the
        /// schedule flag, then every day's start, end and use values, but only while the unit is
        /// stopped.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC wnd = new ScheduleWndForHVAC();

            #region [Set Play Data.]
            // Checkboxes are only ever set true here. A zero word leaves the window's initial
            // state. Any positive value, not just 1, counts as in use.
            if (controller.recent_data[162] > 0)
                wnd.chkUseSchedule.IsChecked = true;

            // Per-day layout in recent_data: use flags at 85 to 91, start indexes at 71 to 77 and
            // end indexes at 78 to 84, each in Sunday-to-Saturday order.
            if (controller.recent_data[85] > 0)
                wnd.chkSundayUse.IsChecked = true;
            // The raw word becomes the combo box index directly, so a stored value must match the
            // dialog's list positions.
            wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];
            if (controller.recent_data[86] > 0)
                wnd.chkMondayUse.IsChecked = true;
            wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];
            if (controller.recent_data[87] > 0)
                wnd.chkTuesdayUse.IsChecked = true;
            wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];
            if (controller.recent_data[88] > 0)
                wnd.chkWednsdayUse.IsChecked = true;
            wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];
            if (controller.recent_data[89] > 0)
                wnd.chkThursdayUse.IsChecked = true;
            wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];
            if (controller.recent_data[90] > 0)
                wnd.chkFridayUse.IsChecked = true;
            wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];
            if (controller.recent_data[91] > 0)
                wnd.chkSaturdayUse.IsChecked = true;
            wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];
            #endregion
            // Nothing is written unless the dialog returns true.
            if (wnd.ShowDialog().Value)
            {

                #region [Check controller is on off]
                // Bit 0 of the status word at recent_data[44] is the running flag. For example, a
                // status of 3 has bit 0 set and blocks the change, and 2 does not.
                int cStatus = controller.recent_data[44];
                bool isOn = (cStatus & 0x01) > 0 ? true : false;
                // The check comes after the dialog closes, so edits made while the unit runs are
                // dropped after the message, with no write.
                if (isOn)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }
                #endregion

                // Reused for each write. The indexes and flags are cast to ushort before sending.
                ushort val = 0;
                #region[Code to program]
                // The master schedule flag goes to 362, matching the recent_data[162] it was
                // loaded from.
                SetValueForController(362, wnd.chkUseSchedule.IsChecked.Value ? (double) 1:(double)0);

                // Start times are written to 271 to 277 in Sunday-to-Saturday order, mirroring the
                // load from recent_data[71] to [77].
                val = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                SetValueForController(271, val);
                val = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController(272, val);
                val = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(273, val);
                val = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(274, val);
                val = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(275, val);
                val = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                SetValueForController(276, val);
                val = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(277, val);

                // End times are written to 278 to 284, mirroring the load from recent_data[78] to
                // [84].
                val = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                SetValueForController(278, val);
                val = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                SetValueForController(279, val);
                val = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(280, val);
                val = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(281, val);
                val = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(282, val);
                val = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                SetValueForController(283, val);
                val = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(284, val);

                // Day-use flags are written as 0 or 1 to 285 to 291, even though any positive
                // value counted as checked on load.
                val = (ushort)(wnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(285, val);
                val = (ushort)(wnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(286, val);
                val = (ushort)(wnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(287, val);
                val = (ushort)(wnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(288, val);
                val = (ushort)(wnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(289, val);
                val = (ushort)(wnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(290, val);
                val = (ushort)(wnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);

                // Only this last write carries the "changed_schedule" text, so the Saturday flag
                // must stay the final write in the sequence.
                SetValueForController(291, val, Res2Str("changed_schedule"));
                #endregion                
            }
        }
        #endregion
    }
}
