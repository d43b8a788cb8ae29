/*
 * Detail view for a five-compressor chiller controller. UpdateUI passes each incoming byte array
 * to the model declared in the XAML resources, keeps the remote-stop and Halon flags in two
 * fields, and copies the output and mode flags into the animation model; a one-second
 * DispatcherTimer turns those flags into blinking text. Each button handler opens a setup prompt
 * through base-class helpers, passing a write number, a unit, a factor (10 on one-decimal
 * temperature settings, 1 elsewhere), a display range and numeric bounds. Where a handler also
 * reads the current value from controller.recent_data, the index is the write number minus 200.
 * The schedule button prefills a dialog from recent_data and, once it is confirmed and the
 * controller is not running, writes 22 schedule values one at a time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Facilities;
using XControls;
using XLanguage;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Chiller5cycle_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_Chiller5cycle_V100 : BaseDetailView
    {
        /// <summary>
        /// Parsed view of the latest data frame, taken from the XAML resource dictionary in Init,
        /// so it is the instance the XAML bindings see; UpdateUI refreshes it before reading any
        /// flag.
        /// </summary>
        DV_Chiller5cycle_V100Model model = null;
        /// <summary>
        /// Animation state owned by the ani control, fetched once in Init; UpdateUI writes
        /// compressor, pump and cooling/heating flags into it on every frame.
        /// </summary>
        Chiller5cycleModel aniModel = null;

        //원격 정지/Halon 이 On인 경우는 텍스트의 Visibility를 조절하여 깜박깜박 되게 한다
        bool bRemoteStop = false;
        /// <summary>
        /// Both flags are written only by UpdateUI and read only by the timer tick, so a change in
        /// the data shows on screen at the next tick, up to one second later.
        /// </summary>
        bool bHalonStop = false;
        /// <summary>
        /// Drives the blinking text; it is created and started in Init, started again on Loaded and
        /// stopped on Unloaded so that no ticks run while the view is off screen.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Parameterless constructor, used without a controller; controller keeps its inherited
        /// value, so the handlers that dereference it need a controller assigned some other way.
        /// </summary>
        public DV_Chiller5cycle_V100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Shows the controller name in the header and stores ctrl before Init runs, so every setup
        /// handler can reach ctrl.recent_data.
        /// </summary>
        public DV_Chiller5cycle_V100(Controller ctrl)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, ctrl.Name);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Must run after InitializeComponent, because it looks up the "model" resource and the ani
        /// control, which exist only once the XAML has loaded.
        /// </summary>
        private void Init()
        {
            // The as-cast gives null if the resource is missing or of another type, and
            // model.Update in UpdateUI would then throw.
            model = Resources["model"] as DV_Chiller5cycle_V100Model;
            aniModel = ani.GetModel();

            // The timer starts in Init and keeps ticking while the view is loaded.
            stopFlickerTimer = new DispatcherTimer();
            // The tick handler only toggles visibility, so the interval set below sets the blink
            // rate: each text is visible for one second and hidden for the next.
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // One-second interval: a text shown at tick n is hidden at tick n+1 and shown again at
            // n+2, a two-second blink cycle.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Restarting on Loaded means that a view which is unloaded and then shown again
            // resumes blinking.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        /// <summary>
        /// Runs on the UI thread, as DispatcherTimer ticks do, so it can set control visibility
        /// directly; the two texts are handled independently and can blink at the same time.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // While the flag is set, each tick flips the current visibility. The blink phase
            // therefore depends on the state the text had when the flag turned on.
            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible) txtRemoteStop.Visibility = Visibility.Hidden;
                else txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                // When the flag clears, the text is forced hidden, so the blink never stops on a
                // visible frame.
                txtRemoteStop.Visibility = Visibility.Hidden;
            }

            if (bHalonStop)
            {
                if (txtHalonStop.Visibility == Visibility.Visible) txtHalonStop.Visibility = Visibility.Hidden;
                else txtHalonStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtHalonStop.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Entry point for each new data frame. The order matters: model.Update must run first so
        /// that the flags and outputs read below come from this frame and not the previous one.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            // Only the fields are set here and the controls are not touched; the next timer tick
            // turns these values into visibility changes.
            bRemoteStop = model.System_RemoteStop;
            bHalonStop = model.Alarm_Halon;

            // The animation model has five compressors and three pumps; the circulation-pump
            // output feeds the property named ReturnPump.
            aniModel.Comp1 = model.Output_Comp1;
            aniModel.Comp2 = model.Output_Comp2;
            aniModel.Comp3 = model.Output_Comp3;
            aniModel.Comp4 = model.Output_Comp4;
            aniModel.Comp5 = model.Output_Comp5;
            aniModel.MainPump = model.Output_MainPump;
            aniModel.SubPump = model.Output_SubPump;
            aniModel.ReturnPump = model.Output_CirculationPump;
            aniModel.Cooling = model.System_Cooling;
            aniModel.Heating = model.System_Heating;
        }

        /// <summary>
        /// Toggles controller power through the base helper. It passes write number 244 together
        /// with recent_data[44], the same word whose bit 0 the schedule handler treats as
        /// "running".
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read, so the handler shows a
            // localized error message and sends nothing.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }
        /// <summary>
        /// Set temperature: write 340, factor 10, bounds -50.0 to 100.0 ℃; the cooling and heating
        /// deviation handlers below use 341 and 342 with 0.1 to 5.0 ℃.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 340, 10, Range2Str("-50.0~100.0", "℃"), -50, 100.0);
        }

        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 341, 10, Range2Str("0.1~5.0", "℃"), 0.1, 5.0);
        }

        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 342, 10, Range2Str("0.1~5.0", "℃"), 0.1, 5.0);
        }

        /// <summary>
        /// Seconds setting where 0 is shown as "unused": valid entries are 1 to 250, the match
        /// value 0 is given the "unused" label, and the last argument says whether recent_data[50]
        /// currently holds that 0. The three handlers that follow use the same pattern on 251, 253
        /// and 252.
        /// </summary>
        private void btnParamOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            //SetupControllerValue_SingleValue : 0 => 0, 이외의 값 => 값
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[50] == 0));
        }

        private void btnParamStopDelay_Click(object sender, RoutedEventArgs e)
        {
            //SetupControllerValue_SingleValue : 0 => 0, 이외의 값 => 값
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[51] == 0));
        }

        private void btnParamPumpDown_Click(object sender, RoutedEventArgs e)
        {
            //SetupControllerValue_SingleValue : 0 => 0, 이외의 값 => 값
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[53] == 0));
        }

        private void btnParamCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            //SetupControllerValue_SingleValue : 0 => 0, 이외의 값 => 값
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[52] == 0));
        }
        #region 2019
        /// <summary>
        /// Sensor calibration offset, -20.0 to 20.0 ℃ at factor 10, written through the parameter
        /// variant of the setup helper as write 307.
        /// </summary>
        private void btnSensorControlSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 307, 10, Range2Str("-20.0~20.0", "℃"), -20, 20.0);
        }
        /// <summary>
        /// Cooling step choice: the keys 0 to 5 are the stored values and the resource strings are
        /// their labels. The current selection comes from recent_data[49] and the result goes to
        /// write 249.
        /// </summary>
        private void btnOSCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // A fresh list is built on every click, so the labels follow the current language
            // resources.
            ListValueItems listVals = new ListValueItems();
            listVals.Add(0, Res2Str("unused"));
            listVals.Add(1, Res2Str("step1"));
            listVals.Add(2, Res2Str("step2"));
            listVals.Add(3, Res2Str("step3"));
            listVals.Add(4, Res2Str("step4"));
            listVals.Add(5, Res2Str("step5"));

            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[49], 249, true, listVals);
        }

        /// <summary>
        /// Two-option list, 0 for sequential switching and 1 for integral shift, read from
        /// recent_data[143] and written as 343.
        /// </summary>
        private void btnOSCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listVals = new ListValueItems();
            listVals.Add(0, Res2Str("sequencial_switching"));
            listVals.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[143], 343, true, listVals);
        }

        /// <summary>
        /// Freeze-protect on/off as list values 0 and 1, paired as recent_data[145] and write 345.
        /// </summary>
        private void btnFPUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listVals = new ListValueItems();
            listVals.Add(0, Res2Str("unused"));
            listVals.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("freeze_protect_use"), controller.recent_data[145], 345, true, listVals);
        }

        /// <summary>
        /// Freeze-protect set temperature uses the same -50.0 to 100.0 ℃ bounds as the main set
        /// temperature, but on write 346.
        /// </summary>
        private void btnFPSettingTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 346, 10, Range2Str("-50.0~100.0", "℃"), -50, 100.0);
        }

        /// <summary>
        /// Freeze-protect deviation allows up to 9.9 ℃, a wider limit than the 5.0 ℃ of the cooling
        /// and heating deviations.
        /// </summary>
        private void btnFPSettingTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 347, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// Freeze-protect run time in whole minutes, 1 to 999, with factor 1.
        /// </summary>
        private void btnFPRuntime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 348, 1, Range2Str("1~999", Res2Str("minute")), 1, 999);
        }

        /// <summary>
        /// Stop time uses the matched-value helper, so 0 means "unused", while the run time above
        /// has no such option; recent_data[149] pairs with write 349.
        /// </summary>
        private void btnFPStoptime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 349, 1, Range2Str("1~999", Res2Str("minute")), 1, 999, true, 0, Res2Str("unused"), (controller.recent_data[149] == 0));
        }
        /// <summary>
        /// The four analog outputs AO1 to AO4 share the same four options and differ only in their
        /// read index (150 to 153) and write number (350 to 353).
        /// </summary>
        private void btnAnlaogAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listVals = new ListValueItems();
            listVals.Add(0, Res2Str("unused"));
            listVals.Add(1, Res2Str("heating"));
            listVals.Add(2, Res2Str("cooling"));
            listVals.Add(3, Res2Str("temper_record"));

            SetupControllerListValue("AO1", controller.recent_data[150], 350, true, listVals);
        }

        private void btnAnlaogAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listVals = new ListValueItems();
            listVals.Add(0, Res2Str("unused"));
            listVals.Add(1, Res2Str("heating"));
            listVals.Add(2, Res2Str("cooling"));
            listVals.Add(3, Res2Str("temper_record"));

            SetupControllerListValue("AO2", controller.recent_data[151], 351, true, listVals);
        }

        private void btnAnlaogAO3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listVals = new ListValueItems();
            listVals.Add(0, Res2Str("unused"));
            listVals.Add(1, Res2Str("heating"));
            listVals.Add(2, Res2Str("cooling"));
            listVals.Add(3, Res2Str("temper_record"));

            SetupControllerListValue("AO3", controller.recent_data[152], 352, true, listVals);
        }

        private void btnAnlaogAO4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listVals = new ListValueItems();
            listVals.Add(0, Res2Str("unused"));
            listVals.Add(1, Res2Str("heating"));
            listVals.Add(2, Res2Str("cooling"));
            listVals.Add(3, Res2Str("temper_record"));

            SetupControllerListValue("AO4", controller.recent_data[153], 353, true, listVals);
        }

        /// <summary>
        /// Upper limit for the temperature-record output, write 324; its lower-limit partner
        /// further down is write 323, and both allow -50.0 to 100.0 ℃.
        /// </summary>
        private void btnAnlaogTempRecordUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 324, 10, Range2Str("-50.0~100.0", "℃"), -50, 100.0);
        }
        /// <summary>
        /// Per-output calibration in whole percent, -100 to 100, on writes 354 to 357 for AO1 to
        /// AO4.
        /// </summary>
        private void btnAnlaogAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 354, 1, Range2Str("-100~100", "%"), -100, 100);
        }
        private void btnAnlaogAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 355, 1, Range2Str("-100~100", "%"), -100, 100);
        }
        private void btnAnlaogAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 356, 1, Range2Str("-100~100", "%"), -100, 100);
        }
        private void btnAnlaogAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 357, 1, Range2Str("-100~100", "%"), -100, 100);
        }
        private void btnAnlaogTempRecordLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 323, 10, Range2Str("-50.0~100.0", "℃"), -50, 100.0);
        }
        /// <summary>
        /// Sensor enable flags use the lowest paired indices in this file: recent_data[100] and
        /// [101] go with writes 300 and 301.
        /// </summary>
        private void btnSensorUseHeatingMonitoring_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listVals = new ListValueItems();
            listVals.Add(0, Res2Str("unused"));
            listVals.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("heating_monitor"), controller.recent_data[100], 300, true, listVals);
        }

        private void btnSensorUseFreezeProtectMonitoring_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listVals = new ListValueItems();
            listVals.Add(0, Res2Str("unused"));
            listVals.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("freezing_protect_sensor"), controller.recent_data[101], 301, true, listVals);
        }

        /// <summary>
        /// Calibration offsets for the heating-monitor and freeze-protect sensors share the -20.0
        /// to 20.0 ℃ range of the control sensor on 307.
        /// </summary>
        private void btnSensorHeatingMonitorSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 308, 10, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }
        private void btnSensorFreezeProtectSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 309, 10, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
        }
        /// <summary>
        /// The heating-monitor limits allow up to 150.0 ℃, above the 100.0 ℃ ceiling used by the
        /// other temperature settings here.
        /// </summary>
        private void btnSensorHeatingMonitorLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 338, 10, Range2Str("-50.0~150.0", "℃"), -50.0, 150.0);
        }
        private void btnSensorHeatingMonitorUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 339, 10, Range2Str("-50.0~150.0", "℃"), -50.0, 150.0);
        }
        #endregion

        #region 알람 설정
        /// <summary>
        /// Alarm delays in seconds. Each one pairs recent_data[n] with write 200+n and treats 0 as
        /// "unused", for n from 54 to 57 and from 62 to 68.
        /// </summary>
        private void btnAlarmSettingMainPump_Click(object sender, RoutedEventArgs e)
        {
            //SetupControllerValue_SingleValue : 0 => 0, 이외의 값 => 값
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[54] == 0));
        }

        private void btnAlarmSettingSubPump_Click(object sender, RoutedEventArgs e)
        {
            //SetupControllerValue_SingleValue : 0 => 0, 이외의 값 => 값
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 255, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[55] == 0));
        }

        private void btnAlarmSettingCirculationPump_Click(object sender, RoutedEventArgs e)
        {
            //SetupControllerValue_SingleValue : 0 => 0, 이외의 값 => 값
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 256, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[56] == 0));
        }

        private void btnAlarmSettingComp_Click(object sender, RoutedEventArgs e)
        {
            //SetupControllerValue_SingleValue : 0 => 0, 이외의 값 => 값
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 257, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[57] == 0));
        }

        private void btnAlarmSettingOverheating_Click(object sender, RoutedEventArgs e)
        {
            //SetupControllerValue_SingleValue : 0 => 0, 이외의 값 => 값
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 262, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[62] == 0));
        }

        private void btnAlarmSettingOvercooling_Click(object sender, RoutedEventArgs e)
        {
            //SetupControllerValue_SingleValue : 0 => 0, 이외의 값 => 값
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 263, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[63] == 0));
        }

        private void btnAlarmSettingWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            //SetupControllerValue_SingleValue : 0 => 0, 이외의 값 => 값
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 264, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[64] == 0));
        }

        private void btnAlarmSettingHalon_Click(object sender, RoutedEventArgs e)
        {
            //SetupControllerValue_SingleValue : 0 => 0, 이외의 값 => 값
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 268, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[68] == 0));
        }

        private void btnAlarmSettingRemote_Click(object sender, RoutedEventArgs e)
        {
            //SetupControllerValue_SingleValue : 0 => 0, 이외의 값 => 값
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 265, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[65] == 0));
        }

        private void btnAlarmSettingLowWaterLevel_Click(object sender, RoutedEventArgs e)
        {
            //SetupControllerValue_SingleValue : 0 => 0, 이외의 값 => 값
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 266, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[66] == 0));
        }

        private void btnAlarmSettingHighWaterLevel_Click(object sender, RoutedEventArgs e)
        {
            //SetupControllerValue_SingleValue : 0 => 0, 이외의 값 => 값
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 267, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[67] == 0));
        }

        /// <summary>
        /// Temperature alarms cannot use 0 as "unused" because 0 is a valid temperature inside
        /// -50.0 to 100.0 ℃. They use -501 as the matched value instead, and the last argument
        /// compares recent_data[72] against that same -501.
        /// </summary>
        private void btnAlarmSettingLowTemp_Click(object sender, RoutedEventArgs e)
        {
            //SetupControllerValue_SingleValue : 0 => 0, 이외의 값 => 값
            SetupControllerValue_SingleMatchedValue(sender, "℃", 272, 10, Range2Str("-50.0~100.0", "℃"),
                -50, 100, true, -501, Res2Str("unused"), (controller.recent_data[72] == -501));
        }

        /// <summary>
        /// Same pattern as the low-temperature alarm, on recent_data[73] and write 273.
        /// </summary>
        private void btnAlarmSettingHighTemp_Click(object sender, RoutedEventArgs e)
        {
            //SetupControllerValue_SingleValue : 0 => 0, 이외의 값 => 값
            SetupControllerValue_SingleMatchedValue(sender, "℃", 273, 10, Range2Str("-50.0~100.0", "℃"),
                -50, 100, true, -501, Res2Str("unused"), (controller.recent_data[73] == -501));
        }
        #endregion

        /// <summary>
        /// Prefills the schedule dialog from recent_data, shows it modally and writes the values
        /// back only if the user confirms and the controller is not running.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC dlg = new ScheduleWndForHVAC();

            // Checkboxes are only ever set to true here; a stored 0 leaves the dialog's default
            // state. The stored use flags are at indices 90 to 96, Sunday first.
            if (controller.recent_data[74] > 0) dlg.chkUseSchedule.IsChecked = true;
            if (controller.recent_data[90] > 0) dlg.chkSundayUse.IsChecked = true;
            // Stored start and end values are used directly as combo-box indices, so each one must
            // fall inside the dialog's item list. The starts are at 76 to 82 and the ends at 83 to
            // 89, Sunday first.
            dlg.cmbSundayStartTime.SelectedIndex = controller.recent_data[76];
            dlg.cmbSundayEndTime.SelectedIndex = controller.recent_data[83];
            if (controller.recent_data[91] > 0) dlg.chkMondayUse.IsChecked = true;
            dlg.cmbMondayStartTime.SelectedIndex = controller.recent_data[77];
            dlg.cmbMondayEndTime.SelectedIndex = controller.recent_data[84];
            if (controller.recent_data[92] > 0) dlg.chkTuesdayUse.IsChecked = true;
            dlg.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[78];
            dlg.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[85];
            if (controller.recent_data[93] > 0) dlg.chkWednsdayUse.IsChecked = true;
            dlg.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[79];
            dlg.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[86];
            if (controller.recent_data[94] > 0) dlg.chkThursdayUse.IsChecked = true;
            dlg.cmbThursdayStartTime.SelectedIndex = controller.recent_data[80];
            dlg.cmbThursdayEndTime.SelectedIndex = controller.recent_data[87];
            if (controller.recent_data[95] > 0) dlg.chkFridayUse.IsChecked = true;
            dlg.cmbFridayStartTime.SelectedIndex = controller.recent_data[81];
            dlg.cmbFridayEndTime.SelectedIndex = controller.recent_data[88];
            if (controller.recent_data[96] > 0) dlg.chkSaturdayUse.IsChecked = true;
            dlg.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[82];
            dlg.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[89];

            // A cancelled or closed dialog returns false or null and nothing is written.
            if (dlg.ShowDialog() == true)
            {
                // Bit 0 of recent_data[44] counts as running. For example, 3 (binary 11) blocks
                // the change and 2 (binary 10) allows it. This check is made after the dialog
                // closes, so a confirmed edit is dropped with a message while the unit runs.
                int run = controller.recent_data[44];
                bool b1 = (run & 1) > 0;
                if (b1)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                ushort val = 0;

                // The writes follow recent_data's layout at index plus 200: the use flag at 274,
                // starts at 276 to 282, ends at 283 to 289 and day flags at 290 to 296.
                SetValueForController(274, (double)(dlg.chkUseSchedule.IsChecked.Value ? 1 : 0));
                val = (ushort)dlg.cmbSundayStartTime.SelectedIndex;
                SetValueForController(276, val);
                val = (ushort)dlg.cmbMondayStartTime.SelectedIndex;
                SetValueForController(277, val);
                val = (ushort)dlg.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(278, val);
                val = (ushort)dlg.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(279, val);
                val = (ushort)dlg.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(280, val);
                val = (ushort)dlg.cmbFridayStartTime.SelectedIndex;
                SetValueForController(281, val);
                val = (ushort)dlg.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(282, val);
                val = (ushort)dlg.cmbSundayEndTime.SelectedIndex;
                SetValueForController(283, val);
                val = (ushort)dlg.cmbMondayEndTime.SelectedIndex;
                SetValueForController(284, val);
                val = (ushort)dlg.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(285, val);
                val = (ushort)dlg.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(286, val);
                val = (ushort)dlg.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(287, val);
                val = (ushort)dlg.cmbFridayEndTime.SelectedIndex;
                SetValueForController(288, val);
                val = (ushort)dlg.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(289, val);
                // IsChecked.Value assumes each checkbox holds true or false and never the
                // indeterminate null.
                val = (ushort)(dlg.chkSundayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(290, val);
                val = (ushort)(dlg.chkMondayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(291, val);
                val = (ushort)(dlg.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(292, val);
                val = (ushort)(dlg.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(293, val);
                val = (ushort)(dlg.chkThursdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(294, val);
                val = (ushort)(dlg.chkFridayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(295, val);
                val = (ushort)(dlg.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                // Only this last of the 22 writes carries the "changed_schedule" text.
                SetValueForController(296, val, Res2Str("changed_schedule"));
            }
        }

        /// <summary>
        /// Hands the reset over to model.Init; the flag fields keep their last values until the
        /// next UpdateUI.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }
    }
}
