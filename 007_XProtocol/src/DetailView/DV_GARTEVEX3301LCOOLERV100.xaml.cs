/*
 * Shows and edits one cooler controller's state in a WPF detail view. UpdateUI takes each raw
 * register snapshot and decodes signed 16-bit fields into text blocks: temperatures in tenths of a
 * degree, times, counts and modes. It drives the power and defrost buttons, the system and warning
 * LEDs and the animations from status bit masks, then queues the present temperature onto a
 * rolling real-time graph on the plotter's dispatcher. The click handlers read current raw values
 * from controller.recent_data and hand a title, unit, register address, scale factor and range to
 * the inherited setup helpers. The schedule window is held in a field only while its modal dialog
 * is open, so UpdateUI refreshes its ten slots and the chart's edits come back through
 * ChangeDefrostTime.
 */
namespace XProtocol.DetailView
{
    using Common;
    using Facilities;
    using Microsoft.Research.DynamicDataDisplay;
    using System;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using XLanguage;
    using XProtocol.SetupWindows;

    /// <summary>
    /// DV_GARTEVEX3301LCOOLERV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_GARTEVEX3301LCOOLERV100 : BaseDetailView
    {
        /// <summary>
        /// Points for the single temperature line. The plotter reads them through the data source
        /// built in CreateRealtimeGraphDataSource, and only UpdateRealtimeGraphCall trims or
        /// appends them, on the plotter's dispatcher thread.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Blinks the remote-stop label while the remote-stop status bit is set. UpdateUI enables
        /// and disables it on each snapshot.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer tFlickerRemoteStop;

        /// <summary>
        /// Non-null only while the dialog opened by btnSetupDefrostSchedule_Click is showing.
        /// UpdateUI checks it before pushing schedule slots into the chart.
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;

        #region Constructors

        /// <summary>
        /// Builds the view with no controller assigned, so UpdateUI returns early until one is set.
        /// </summary>
        public DV_GARTEVEX3301LCOOLERV100()
        {
            InitializeComponent();
            Init();
        }

        public DV_GARTEVEX3301LCOOLERV100(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);

            // Sets the inherited controller field that UpdateUI and the click handlers read their
            // raw values from.
            controller = ctrl;

            Init();

        }

        private void Init()
        {
            // A one-second DispatcherTimer ticks on the UI thread, so the tick handler can change
            // txtRemoteStop directly.
            tFlickerRemoteStop = new System.Windows.Threading.DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += tFlickerRemoteStop_Tick;
            // Stopping on Unloaded keeps the timer from ticking for a view that is gone. The next
            // UpdateUI that sees the remote-stop bit enables it again.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();


            Color[] colorsRealtime = { Color.FromRgb(255, 161, 0) };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

            // One orange line, two pixels wide, labelled with the localized temperature text and
            // bound to rtgraph_col1 through the mapped data source.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colorsRealtime[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

        }

        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            // Flipping visibility on each one-second tick makes the label blink: one second on,
            // one second off.
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        /// <summary>
        /// X maps each item's Date through dateAxis so the axis shows clock times. Y is the
        /// temperature stored in Rate.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rates)
        {
            var d1 = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            d1.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            d1.SetYMapping(ci => ci.Rate);

            return d1;
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Decodes one full register snapshot. Every field is located by its enum address through
        /// Util.CalAddress, so data must reach every address used here, including all ten schedule
        /// slots.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {

            if (data == null)
                return;

            if (data.Length == 0)
                return;

            if (controller == null)
                return;

            byte[] tdata = new byte[2];

            short sResult = 0;
            ushort usData;
            string sData;
            double _Temperature = 0;

            // Set Point
            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_UC1SERIES_ADDR.ADDR_SETUP_TEMPERATURE);
            // Temperatures are stored as signed tenths of a degree. For example, raw 250 gives 25
            // and raw -185 gives -18.5, formatted with default double formatting plus the degree
            // sign.
            _Temperature = sResult * 0.1;

            sData = _Temperature.ToString() + "℃";

            // The setpoint is shown both on the main panel and in the setup list.
            UpdateTextBlock(txtSetupTemperMainPanel, sData);
            UpdateTextBlock(txtSetupTemper, sData);

            // Temperature deviation uses the same tenth-degree scaling as the setpoint.
            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_UC1SERIES_ADDR.ADDR_TEMPERATURE_DEVIATION);
            _Temperature = sResult * 0.1;
            sData = _Temperature.ToString() + "℃";
            UpdateTextBlock(txtSetupToleranceTemper, sData);

            // The defrost interval is a plain count, shown unscaled with the localized hours unit.
            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_DEFROST_INTERVAL);
            sData = string.Format("{0}{1}", sResult, Res2Str("hours"));
            UpdateTextBlock(txtSetupDefrostCycle, sData);

            // The defrost duration is also unscaled, in minutes, matching the 1 to 59 minute range
            // in btnSetupDefrostTime_Click.
            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_DEFROST_TIME);
            sData = sResult.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, sData);

            // Sensor deviation is signed. Raw -30 shows as -3℃, inside the -5 to 5 range offered
            // by btnSetupSensorTolerance_Click.
            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_SENSING_DEVIATION);
            _Temperature = sResult * 0.1;
            sData = _Temperature.ToString() + "℃";
            UpdateTextBlock(txtSetupSensorTolerance, sData);

            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_ALARM_LOW_TEMP);
            // Raw values of 19 or less (1.9℃ or below) are shown as unused rather than as a
            // temperature.
            if (sResult <= 19)
                sData = Res2Str("unused");
            else
            {
                _Temperature = sResult * 0.1;
                sData = _Temperature.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupLowTemper, sData);

            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_ALARM_HI_TEMP);
            // Uses the same 19-or-below rule as the low alarm. btnSetupHiTemper_Click also uses 19
            // as its unused value.
            if (sResult <= 19)
                sData = Res2Str("unused");
            else
            {
                _Temperature = sResult * 0.1;
                sData = _Temperature.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHiTemper, sData);

            // UE에서는 히팅편차 값이 1(0.1)부터 시작하여 무조건 미사용 값은 0이지만, UC2에서는 0부터 시작할 수 있어 미사용 값이 변경 됨.
            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_UC1SERIES_ADDR.ADDR_HEATING_DEVIATION);
            // Here both raw 0 and raw 1 read as unused. Raw 2 shows 0.2℃, the bottom of the range
            // in btnSetupHeatingTolerance_Click.
            if (sResult <= 1)
                sData = Res2Str("unused");
            else
            {
                _Temperature = sResult * 0.1;
                sData = _Temperature.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHeatingTolerance, sData);

            // Defrost Type
            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_DEFROST_MODE);
            // Any value other than 0 or 1 is shown as heater, matching the 0, 1, 2 list in
            // btnSetupDefrostType_Click.
            if (sResult == 0)
                sData = Res2Str("unused");
            else if (sResult == 1)
                sData = Res2Str("natural");
            else
                sData = Res2Str("heater");
            UpdateTextBlock(txtSetupDefrostType, sData);

            // 제상 후 지연 단위
            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_UNIT_DEFROST_BLOWAFTER);
            // 0 selects the minute label and 1 the second label. The same unit register is read
            // again below to format both post-defrost delays.
            if (sResult == 0)
                sData = "분";
            else if (sResult == 1)
                sData = "초";
            UpdateTextBlock(txtSetupDefrostDelayUnit, sData);

            // 제상 후 Fan지연
            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_DEFROST_BLOWAFTER);
            // 0 turns the fan delay off. Any other value is a time that the unit register decides
            // how to display.
            if (sResult == 0)
                sData = Res2Str("unused");
            else
            {
                // Delays are stored in seconds. With unit 0 the value is shown in whole minutes by
                // integer division, so raw 120 shows 2 and raw 90 shows 1.
                if (Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_UNIT_DEFROST_BLOWAFTER) == 0)
                    sData = (sResult / 60).ToString() + "분";
                else
                    sData = sResult.ToString() + "초";
            }
            UpdateTextBlock(txtetupAirBlowAfterDefrosting, sData);

            // Air Blow Control                
            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_MODE_BLOW_SEN);
            // 0 is manual and 1 is auto, as in btnSetupAirBlowControl_Cooling_Click.
            if (sResult == 0)
                sData = Res2Str("manual");
            else if (sResult == 1)
                sData = Res2Str("auto");
            UpdateTextBlock(txtSetupAirBlowControl_Cooling, sData);

            // 제상 후 냉방지연
            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_COOLING_DELAY);
            // 0 again means unused for the cooling delay.
            if (sResult == 0)
                sData = Res2Str("unused");
            else
            {
                // Reads the same unit register as the fan delay, so both post-defrost delays are
                // displayed in one unit.
                if (Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_UNIT_DEFROST_BLOWAFTER) == 0)
                    sData = (sResult / 60).ToString() + "분";
                else
                    sData = sResult.ToString() + "초";
            }
            UpdateTextBlock(txtSetupCoolingAfterDefrosting, sData);


            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_HEATING_DEVIATION);
            // This read uses the cooler's own heating-deviation address and treats only raw 1 as
            // unused, the special value passed in btnSetupHeatingTolerance_Click.
            if (sResult == 1)
                sData = Res2Str("unused");
            else
            {
                _Temperature = sResult * 0.1;
                sData = _Temperature.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHeatingTolerance, sData);


            // Power, Defrost 버튼, System, Warning LED
            int start_pos;


            // 15Address LSB : 전원, LSB +1 : 제상
            start_pos = Util.CalAddress.mGetConverterAddressPos((int)DW_ITG301EZonerContactCooler_ADDR.ADDR_POWER_COMMAND);
            // Both buttons take the byte at start_pos + 1 of the power-command word. Each mask
            // combines a command bit with its status bit.
            SetImagePowerButton(imgPower, data[start_pos + 1], (byte)(enPOWER_COMMAND.ENUM_POWER_COMMAND | enPOWER_COMMAND.ENUM_POWER_STATUS));
            SetImageDefrostButton(imgForcedDefrost, data[start_pos + 1], (byte)(enDEFROST_COMMAND.ENUM_DEFROST_COMMAND | enDEFROST_COMMAND.ENUM_DEFROST_STATUS));

            // 16Address LSB : System Sol, LSB +1 : System Remote, LSB+2 : System FAN, LSB+4 : System DefrostHeater, LSB +8 : RoomHeater
            SetLEDForSystem(data[start_pos + 1], (byte)enSYSTEM_STATUS.ENUM_SOLENOIDVALVE_STATUS, imgSystemSol);
            SetLEDForSystem(data[start_pos + 1], (byte)enSYSTEM_STATUS.ENUM_REMOTE_STOP_STATUS, imgSystemRemote);
            SetLEDForSystem(data[start_pos + 1], (byte)enSYSTEM_STATUS.ENUM_FAN_STATUS, imgSystemFan);
            SetLEDForSystem(data[start_pos + 1], (byte)enSYSTEM_STATUS.ENUM_DEFROST_HEATER_STATUS, imgSystemDefrostHeater);
            SetLEDForSystem(data[start_pos + 1], (byte)enSYSTEM_STATUS.ENUM_ROOM_HEATER_STATUS, imgSystemRoomHeater);

            // The flicker timer is enabled only when it is not already running. When the bit
            // clears, the timer stops and the label is hidden, so the label can't be left visible
            // partway through a blink.
            if ((data[start_pos + 1] & (byte)enSYSTEM_STATUS.ENUM_REMOTE_STOP_STATUS) > 0)
            {
                if (!tFlickerRemoteStop.IsEnabled) tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }


            // 17Address LSB : Warn Sensor Fail, LSB +1 : Warn Door1, LSB +2 : Warn Door2, LSB +4 : Warn G,
            // LSB +8 : Warn LowTemp, LSB +10 : WarnHiTemp, LSB : WarnFan
            start_pos = Util.CalAddress.mGetConverterAddressPos((int)DW_ITG301EZonerContactCooler_ADDR.ADDR_SENSING_FAIL_WARNING);
            // Each warning LED tests its own mask against the byte at start_pos + 1 of the
            // sensing-fail warning word.
            SetLEDForWarning(data[start_pos + 1], (byte)enWARNING_STATUS.ENUM_SENSING_FAIL_STATUS, imgWarnSensor);
            SetLEDForWarning(data[start_pos + 1], (byte)enWARNING_STATUS.ENUM_DOOR1_WARNING_STATUS, imgWarnDoor1);
            SetLEDForWarning(data[start_pos + 1], (byte)enWARNING_STATUS.ENUM_DOOR2_WARNING_STATUS, imgWarnDoor2);
            SetLEDForWarning(data[start_pos + 1], (byte)enWARNING_STATUS.ENUM_WARNING_G_STATUS, imgWarnG);
            SetLEDForWarning(data[start_pos + 1], (byte)enWARNING_STATUS.ENUM_LOWTEMP_WARNING_STATUS, imgWarnLowTemper);
            SetLEDForWarning(data[start_pos + 1], (byte)enWARNING_STATUS.ENUM_HIGHTEMP_WARNING_STATUS, imgWarnHiTemper);
            SetLEDForWarning(data[start_pos + 1], (byte)enWARNING_STATUS.ENUM_FANFAULT_WARNING_STATUS, imgWarnFan);

            //---------------------------------------------------------
            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_PRESENT_TEMPERATURE);
            _Temperature = sResult * 0.1;
            // Kept in a separate variable because it is the value graphed at the end of this
            // method.
            double current_temperature = _Temperature;
            // F1 fixes one decimal, so raw 0 shows 0.0℃, unlike the setup fields, which use
            // default formatting.
            sData = string.Format("{0:F1}℃", current_temperature);
            UpdateTextBlock(txtCurTemperMainPanel, sData);

            // Recomputed because start_pos was moved to the warning word above. The status byte
            // then drives the animations. Defrost runs when the forced-defrost, defrost-heater or
            // room-heater bit is set, and each other part follows the bits tested for it.
            start_pos = Util.CalAddress.mGetConverterAddressPos((int)DW_ITG301EZonerContactCooler_ADDR.ADDR_POWER_COMMAND);

            // Defrost
            if (((data[start_pos + 1] & (byte)enSYSTEM_STATUS.ENUM_FORCED_DEFROST_STATUS) > 0) ||
                ((data[start_pos + 1] & (byte)enSYSTEM_STATUS.ENUM_DEFROST_HEATER_STATUS) > 0) ||
                ((data[start_pos + 1] & (byte)enSYSTEM_STATUS.ENUM_ROOM_HEATER_STATUS) > 0)
                )
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // Evaporator - 전자밸브
            if ((data[start_pos + 1] & (byte)enSYSTEM_STATUS.ENUM_SOLENOIDVALVE_STATUS) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            // Freezer - 증발기
            if ((data[start_pos + 1] & (byte)enSYSTEM_STATUS.ENUM_FAN_STATUS) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Evaporator - 전자밸브 + 압축기
            if (((data[start_pos + 1] & (byte)enSYSTEM_STATUS.ENUM_SOLENOIDVALVE_STATUS) > 0) ||
                ((data[start_pos + 1] & (byte)enSYSTEM_STATUS.ENUM_REMOTE_STOP_STATUS) > 0)
                )
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            // Door
            if ((data[start_pos + 1] & (byte)enSYSTEM_STATUS.ENUM_DEFROST_HEATER_STATUS) > 0)
                UpdateAnimation(ani, "Door", true);
            else
                UpdateAnimation(ani, "Door", false);

            // defrost step
            usData = Util.CalAddress.mGetConverterAddrToUInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_DEFROST_STEP);
            // The defrost step count is shown unscaled, with the localized step unit.
            sData = string.Format("{0}{1}", usData, Res2Str("step_2"));
            UpdateTextBlock(txtSetupDefrostStep, sData);

            // Start condition
            usData = Util.CalAddress.mGetConverterAddrToUInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_DEFROST_START_CONDITION);
            // usData still holds the start condition after this block, and it is passed to every
            // schedule slot below.
            if (usData == 0)
                sData = Res2Str("cycle");
            else if (usData == 1)
                sData = Res2Str("time");
            UpdateTextBlock(txtSetupStartCondition, sData);

            // Schedule
            if (defrostScheduleWnd != null)
            {

                // Each of the ten slots passes its slot number, the two bytes at that slot's
                // position and the start condition to the open chart.
                start_pos = Util.CalAddress.mGetConverterAddressPos((int)DW_ITG301EZonerContactCooler_ADDR.ADDR_SCHEDULE_1_S);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[start_pos], data[start_pos + 1], usData);


                start_pos = Util.CalAddress.mGetConverterAddressPos((int)DW_ITG301EZonerContactCooler_ADDR.ADDR_SCHEDULE_2_S);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[start_pos], data[start_pos + 1], usData);


                start_pos = Util.CalAddress.mGetConverterAddressPos((int)DW_ITG301EZonerContactCooler_ADDR.ADDR_SCHEDULE_3_S);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[start_pos], data[start_pos + 1], usData);


                start_pos = Util.CalAddress.mGetConverterAddressPos((int)DW_ITG301EZonerContactCooler_ADDR.ADDR_SCHEDULE_4_S);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[start_pos], data[start_pos + 1], usData);


                start_pos = Util.CalAddress.mGetConverterAddressPos((int)DW_ITG301EZonerContactCooler_ADDR.ADDR_SCHEDULE_5_S);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[start_pos], data[start_pos + 1], usData);


                start_pos = Util.CalAddress.mGetConverterAddressPos((int)DW_ITG301EZonerContactCooler_ADDR.ADDR_SCHEDULE_6_S);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[start_pos], data[start_pos + 1], usData);


                start_pos = Util.CalAddress.mGetConverterAddressPos((int)DW_ITG301EZonerContactCooler_ADDR.ADDR_SCHEDULE_7_S);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[start_pos], data[start_pos + 1], usData);


                start_pos = Util.CalAddress.mGetConverterAddressPos((int)DW_ITG301EZonerContactCooler_ADDR.ADDR_SCHEDULE_8_S);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[start_pos], data[start_pos + 1], usData);


                start_pos = Util.CalAddress.mGetConverterAddressPos((int)DW_ITG301EZonerContactCooler_ADDR.ADDR_SCHEDULE_9_S);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[start_pos], data[start_pos + 1], usData);

                start_pos = Util.CalAddress.mGetConverterAddressPos((int)DW_ITG301EZonerContactCooler_ADDR.ADDR_SCHEDULE_10_S);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, data[start_pos], data[start_pos + 1], usData);
            }

            // The temperature limits are formatted straight from the tenth-degree raw value with
            // one decimal.
            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_TEMP_LOW_LIMIT);
            UpdateTextBlock(txtSetupTempLowerLimit, string.Format("{0:F1}℃", sResult * 0.1));

            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_TEMP_HIGH_LIMIT);
            UpdateTextBlock(txtSetupTempUpperLimit, string.Format("{0:F1}℃", sResult * 0.1));


            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_FANFAULT_WARNING);
            // For the alarm delays, 0 means unused. Any other raw count is shown with a fixed
            // seconds or minutes label, matching the unit each click handler offers.
            if (sResult == 0)
                sData = Res2Str("unused");
            else
                sData = string.Format("{0}{1}", sResult, "초");
            UpdateTextBlock(txtSetupFanAlarm, sData);


            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_DOOR1_WARNING);
            if (sResult == 0)
                sData = Res2Str("unused");
            else
                sData = string.Format("{0}{1}", sResult, "분");
            UpdateTextBlock(txtSetupDoor1Alarm, sData);


            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_DOOR2_WARNING);
            if (sResult == 0)
                sData = Res2Str("unused");
            else
                sData = string.Format("{0}{1}", sResult, "분");
            UpdateTextBlock(txtSetupDoor2Alarm, sData);

            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_POWEROFF_WARNING);
            if (sResult == 0)
                sData = Res2Str("unused");
            else
                sData = string.Format("{0}{1}", sResult, "초");
            UpdateTextBlock(txtSetupGAlarm, sData);


            sResult = Util.CalAddress.mGetConverterAddrToInt16(data, (int)DW_ITG301EZonerContactCooler_ADDR.ADDR_REMOTESTOP_WARNING);
            if (sResult == 0)
                sData = Res2Str("unused");
            else
                sData = string.Format("{0}{1}", sResult, "초");
            UpdateTextBlock(txtSetupRemoteStop, sData);

            // Runs after all text updates and only queues the graph change on the plotter's
            // dispatcher.
            UpdateRealtimeGraph(current_temperature);


        }

        #endregion

        /// <summary>
        /// Delegate type that lets Dispatcher.BeginInvoke carry the temperature to
        /// UpdateRealtimeGraphCall.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);

        private void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke returns at once. The point is added later on the plotter's dispatcher,
            // so the collection bound to the graph is changed only on that thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        private void UpdateRealtimeGraphCall(double value1)
        {
            // The timestamp is taken before trimming and is the time compared with the last stored
            // point.
            DateTime currentDate = DateTime.Now;

            try
            {
                // Drops points from the front while the oldest is older than RealtimeGraphWidth
                // minutes. With a width of 10, anything older than 600 seconds goes. Points are
                // appended in time order, so stopping at the first point inside the window is
                // enough.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem i1 = rtgraph_col1[0];
                        if ((DateTime.Now - i1.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem tt = rtgraph_col1[rtgraph_col1.Count - 1];
                    // A point no later than the last one is skipped, which keeps the x values
                    // strictly increasing when two updates read the same clock time.
                    if (currentDate <= tt.Date)
                        return;
                }


                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = currentDate,
                    Rate = value1,
                });

            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so a failed update loses only that one point.
                Util.Logging.PrintLog("DV_GARTEVEX3301LCOOLERV100::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }

        }

        /// <summary>
        /// The range bounds come from the controller's upper and lower limit registers, so the
        /// setpoint can't be entered outside them. 10.0 is the factor between the shown degrees and
        /// the tenth-degree register.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data == null)
                return;

            double fMaxValue = Util.CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, (int)DW_UC1SERIES_ADDR.ADDR_UPPERLIMIT) * 0.1;
            double fMinValue = Util.CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, (int)DW_UC1SERIES_ADDR.ADDR_LOWERLIMIT) * 0.1;

            SetupControllerValue(
                Res2Str("set_temp"),
                txtSetupTemper.Text,
                "℃",
                (ushort)(DW_UC1SERIES_ADDR.ADDR_SETUP_TEMPERATURE),
                10.0,
                string.Format("{0}:{1:F1}~{2:F1}℃", Res2Str("range"), fMinValue, fMaxValue),
                fMinValue, fMaxValue);
        }


        /// <summary>
        /// Fixed range of 0.1 to 9.9 degrees, using the same factor of 10.
        /// </summary>
        private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("temper_dev"),
                txtSetupToleranceTemper.Text,
                "℃",
                (ushort)(DW_UC1SERIES_ADDR.ADDR_TEMPERATURE_DEVIATION),
                10.0,
                string.Format("{0}:0.1~9.9{1}", Res2Str("range"), "℃"),
                0.1, 9.9);
        }

        /// <summary>
        /// The step register holds a plain count, so the factor is 1.0 and the range is 1 to 10.
        /// </summary>
        private void btnSetupDefrostStep_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                "제상단계",
                txtSetupDefrostStep.Text,
                "단계",
                (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_DEFROST_STEP),
                1.0,
                string.Format("{0}:1~10{1}", Res2Str("range"), "단계"),
                1.0, 10.0);
        }


        /// <summary>
        /// Minutes are stored as entered, with factor 1.0, for the range 1 to 59.
        /// </summary>
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("defrost_time"),
                txtSetupDefrostTime.Text,
                Res2Str("minute"),
                (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_DEFROST_TIME),
                1.0,
                string.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("minute")),
                1.0, 59.0);
        }


        /// <summary>
        /// recent_data[0x09] is the current unit, preselected in the list. Its items match
        /// UpdateUI's decoding, where 0 is minutes and 1 is seconds.
        /// </summary>
        private void btnSetupDefrostDelayUnit_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "분");
            items.Add(1, "초");

            SetupControllerListValue(
                "제상 후 지연시간(설정단위)",
                controller.recent_data[0x09],
                (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_UNIT_DEFROST_BLOWAFTER),
                false,
                items);
        }


        private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            string unit_text;
            double unitMultiValue;

            // The unit chosen in btnSetupDefrostDelayUnit_Click sets the factor. Entering 2 with
            // unit 0 gives 2 × 60 = 120, the seconds value that UpdateUI divides by 60 to show 2
            // again.
            if (controller.recent_data[0x09] == 0)
            {
                unit_text = Res2Str("minute");
                unitMultiValue = 60.0;
            }
            else
            {
                unit_text = Res2Str("sec");
                // The value is stored in seconds, so only minutes entries are multiplied by 60.
                unitMultiValue = 1.0;
            }

            // 0 is passed as the special value labelled unused, outside the 1 to 360 range. The
            // last argument tells whether recent_data[0x0A] currently holds that value.
            SetupControllerValue_SingleMatchedValue(
                Res2Str("airblow_delay_after_defrost"),
                txtetupAirBlowAfterDefrosting.Text,
                unit_text,
                (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_DEFROST_BLOWAFTER),
                unitMultiValue,
                string.Format("{0}:1~360{1}", Res2Str("range"), unit_text),
                1.0, 360.0,
                false, 0, Res2Str("unused"),
                controller.recent_data[0x0A] == 0);
        }


        private void btnetupCoolingAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            string unit_text;
            double unitMultiValue;

            // Shares the unit at recent_data[0x09] with the fan delay, so 5 entered in minutes
            // becomes 300 with factor 60.
            if (controller.recent_data[0x09] == 0)
            {
                unit_text = Res2Str("minute");
                unitMultiValue = 60.0;
            }
            else
            {
                unit_text = Res2Str("sec");
                unitMultiValue = 1.0;
            }

            // Index 0x0D is compared with the unused value 0 to flag a cooling delay that is
            // currently off.
            SetupControllerValue_SingleMatchedValue(
                "제상 후 냉방지연",
                txtSetupCoolingAfterDefrosting.Text,
                unit_text,
                (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_COOLING_DELAY),
                unitMultiValue,
                string.Format("{0}:1~360{1}", Res2Str("range"), unit_text),
                1.0, 360.0,
                false, 0, Res2Str("unused"),
                controller.recent_data[0x0D] == 0);


        }


        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The range 0.2 to 9.9 with factor 10 covers raw 2 to 99. Raw 1 is the unused value,
            // and the second heating-deviation read in UpdateUI shows that as unused.
            SetupControllerValue_SingleMatchedValue(
                Res2Str("heating_dev"),
                txtSetupHeatingTolerance.Text,
                "℃",
                (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_HEATING_DEVIATION),
                10.0,
                string.Format("{0}:0.2~9.9{1}", Res2Str("range"), "℃"),
                0.2, 9.9,
                false, 1, Res2Str("unused"),
                controller.recent_data[0x0E] == 1); // 미사용
        }


        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
                return;

            // The range 2.0 to 30.0 with factor 10 covers raw 20 to 300. The unused value 19 sits
            // just below it, matching the 19-or-below rule in UpdateUI.
            SetupControllerValue_SingleMatchedValue(
                Res2Str("set_low_temper"),
                txtSetupLowTemper.Text,
                "℃",
                (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_ALARM_LOW_TEMP),
                10.0,
                string.Format("{0}:2.0~30.0{1}", Res2Str("range"), "℃"),
                2.0, 30.0,
                true, 19, Res2Str("unused"),
                controller.recent_data[0x05] == 19); // 미사용
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
                return;

            // Same range and unused value 19 as the low alarm, checked against recent_data[0x06].
            SetupControllerValue_SingleMatchedValue(
                Res2Str("set_high_temper"),
                txtSetupHiTemper.Text,
                "℃",
                (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_ALARM_HI_TEMP),
                10.0,
                string.Format("{0}:2.0~30.0{1}", Res2Str("range"), "℃"),
                2.0, 30.0,
                true, 19, Res2Str("unused"),
                controller.recent_data[0x06] == 19); // 미사용

        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("natural"));
            items.Add(2, Res2Str("heater"));

            // The current mode at recent_data[0x08] is preselected. Items 0, 1 and 2 match the
            // decoding in UpdateUI.
            SetupControllerListValue(
                Res2Str("defrost_type"),
                controller.recent_data[0x08],
                (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_DEFROST_MODE),
                true,
                items);

        }

        private void btnSetupStartCondition_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("time"));

            // Passes the button as sender instead of a title string. recent_data[0x17] is the
            // current start condition.
            SetupControllerListValue(
                sender,
                controller.recent_data[0x17],
                (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_DEFROST_START_CONDITION),
                true,
                items);
        }

        /// <summary>
        /// Passes the button as sender, with recent_data[0x0B] as the current mode.
        /// </summary>
        private void btnSetupAirBlowControl_Cooling_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(
                sender,
                controller.recent_data[0x0B],
                (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_MODE_BLOW_SEN),
                true,
                items);
        }

        /// <summary>
        /// This is the only signed setup range here. -5 to 5 with factor 10 corresponds to raw -50
        /// to 50 on the same tenth-degree scale as the display.
        /// </summary>
        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(
                Res2Str("sensor_dev"),
                txtSetupSensorTolerance.Text,
                "℃",
                (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_SENSING_DEVIATION),
                10.0,
                string.Format("{0}:-5~5{1}", Res2Str("range"), "℃"),
                -5.0, 5.0);
        }


        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data == null)
                return;

            // The lower bound is the current lower limit, so the upper limit can't be set below
            // it. 45.0 is a fixed ceiling.
            double fMinValue = Util.CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, (int)DW_UC1SERIES_ADDR.ADDR_LOWERLIMIT) * 0.1;

            ParameterSetupControllerValue(
                Res2Str("temper_max"),
                txtSetupTempUpperLimit.Text,
                "℃",

                (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_TEMP_HIGH_LIMIT),
                10.0,
                string.Format("{0}:{1:F1}~45.0℃", Res2Str("range"), fMinValue), fMinValue, 45.0);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data == null)
                return;

            // Mirrors the upper-limit handler: the current upper limit caps the new lower limit,
            // and -45.0 is a fixed floor.
            double fMaxValue = Util.CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, (int)DW_UC1SERIES_ADDR.ADDR_UPPERLIMIT) * 0.1;

            ParameterSetupControllerValue(
                Res2Str("temper_min"),
                txtSetupTempLowerLimit.Text,
                "℃",
                (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_TEMP_LOW_LIMIT),
                10.0,
                string.Format("{0}:-45.0~{1:F1}℃", Res2Str("range"), fMaxValue), -45.0, fMaxValue);
        }

        /// <summary>
        /// Hours are stored as entered, with factor 1.0, for the range 1 to 24.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("defrost_cycle"),
                txtSetupDefrostCycle.Text,
                Res2Str("hours"),
                (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_DEFROST_INTERVAL),
                1.0,
                string.Format("{0}:1~24{1}", Res2Str("range"), Res2Str("hours")),
                1.0, 24.0);
        }


        private void btnSetupFanAlarm_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
                return;

            // Fan alarm delay of 1 to 250 seconds, with 0 as unused. The check on
            // recent_data[0x24] tells the dialog whether the alarm is currently off.
            SetupControllerValue_SingleMatchedValue(
                "팬 경보",
                txtSetupFanAlarm.Text,
                "초",
                (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_FANFAULT_WARNING),
                1.0,
                string.Format("{0}:1~250{1}", Res2Str("range"), "초"),
                1.0, 250.0,
                true, 0, Res2Str("unused"),
                controller.recent_data[0x24] == 0); // 미사용
        }


        private void btnSetupDoor1Alarm_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
                return;

            // Door 1 alarm uses minutes, 1 to 60, with 0 unused. It is checked at
            // recent_data[0x25].
            SetupControllerValue_SingleMatchedValue(
                "도어1 경보",
                txtSetupDoor1Alarm.Text,
                "분",
                (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_DOOR1_WARNING),
                1.0,
                string.Format("{0}:1~60{1}", Res2Str("range"), "분"),
                1.0, 60.0,
                true, 0, Res2Str("unused"),
                controller.recent_data[0x25] == 0); // 미사용
        }


        private void btnSetupDoor2Alarm_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
                return;

            // Same rules as door 1, checked at recent_data[0x26].
            SetupControllerValue_SingleMatchedValue(
                "도어2 경보",
                txtSetupDoor2Alarm.Text,
                "분",
                (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_DOOR2_WARNING),
                1.0,
                string.Format("{0}:1~60{1}", Res2Str("range"), "분"),
                1.0, 60.0,
                true, 0, Res2Str("unused"),
                controller.recent_data[0x26] == 0); // 미사용
        }


        private void btnSetupGAlarm_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
                return;

            // Seconds, 1 to 250, with 0 unused. It is checked at recent_data[0x27].
            SetupControllerValue_SingleMatchedValue(
                "감금 경보",
                txtSetupGAlarm.Text,
                "초",
                (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_POWEROFF_WARNING),
                1.0,
                string.Format("{0}:1~250{1}", Res2Str("range"), "초"),
                1.0, 250.0,
                true, 0, Res2Str("unused"),
                controller.recent_data[0x27] == 0); // 미사용
        }


        private void btnSetupRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
                return;

            // Seconds, 1 to 250, with 0 unused. It is checked at recent_data[0x28].
            SetupControllerValue_SingleMatchedValue(
                "리모트정지",
                txtSetupRemoteStop.Text,
                "초",
                (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_REMOTESTOP_WARNING),
                1.0,
                string.Format("{0}:1~250{1}", Res2Str("range"), "초"),
                1.0, 250.0,
                true, 0, Res2Str("unused"),
                controller.recent_data[0x28] == 0); // 미사용

        }



        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            // Passes the current raw word at recent_data[15] together with the power command mask
            // to the inherited power helper.
            SetupChangePowerValue((ushort)DW_ITG301EZonerContactCooler_ADDR.ADDR_POWER_COMMAND, (ushort)controller.recent_data[15], (byte)enPOWER_COMMAND.ENUM_POWER_COMMAND);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }

            // Same word as the power button, but with the defrost command mask.
            SetupChangeDefrostValue((ushort)DW_ITG301EZonerContactCooler_ADDR.ADDR_POWER_COMMAND, (ushort)controller.recent_data[15], (byte)enDEFROST_COMMAND.ENUM_DEFROST_COMMAND);
        }

        /// <summary>
        /// Returns the view to a blank state. It stops the animation, gives the power button and
        /// every LED zero data and mask, and empties the setup text blocks.
        /// </summary>
        public override void InitializeUI()
        {
            // Animation
            RunAnimation(ani, false);

            // Button
            SetImagePowerButton(imgPower, 0, 0);

            // LED - System
            SetLEDForSystem(0, 0x0, imgSystemRemote);       // System Remote
            SetLEDForSystem(0, 0x0, imgSystemSol);          // System Sol
            SetLEDForSystem(0, 0x0, imgSystemFan);          // System FAN
            SetLEDForSystem(0, 0x0, imgSystemDefrostHeater);// System DefrostHeater
            SetLEDForSystem(0, 0x0, imgSystemRoomHeater);   // System RoomHeater

            // LED - Warning
            SetLEDForSystem(0, 0x0, imgWarnSensor);         // WarnSensor
            SetLEDForSystem(0, 0x0, imgWarnLowTemper);      // WarnLowTemper
            SetLEDForSystem(0, 0x0, imgWarnHiTemper);       // WarnHiTemper
            SetLEDForSystem(0, 0x0, imgWarnDoor1);          // WarnDoor1
            SetLEDForSystem(0, 0x0, imgWarnFan);            // WarnFan
            SetLEDForSystem(0, 0x0, imgWarnDoor2);          // WarnDoor2
            SetLEDForSystem(0, 0x0, imgWarnG);              // WarnG

            // Information
            UpdateTextBlock(txtSetupTemperMainPanel, "");
            UpdateTextBlock(txtCurTemperMainPanel, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupToleranceTemper, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");            
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupSensorTolerance, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHiTemper, "");
            UpdateTextBlock(txtSetupDefrostType, "");            
            UpdateTextBlock(txtetupAirBlowAfterDefrosting, "");
            UpdateTextBlock(txtSetupAirBlowControl_Cooling, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
        }

        /// <summary>
        /// Unpacks the chart's 7-byte message. Bytes 0 and 1 are the converter id in machine byte
        /// order, followed by the controller id, equipment number, slot number, hour and minute. A
        /// shorter buffer throws here, before the try in SetDefrostTimeForDWController.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            // 버퍼 조합
            ushort converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        public void SetDefrostTimeForDWController(
            ushort converter_id,
            byte controller_id,
            byte eqpNo,
            byte count,
            byte hour,
            byte minute)
        {
            try
            {
                if (controller == null)
                    return;

                ushort id = 0;

                // Maps slots 1 to 10 onto their schedule addresses. Any other count leaves id at
                // 0.
                switch (count)
                {
                    case 1:
                        id = (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_SCHEDULE_1_S);
                        break;

                    case 2:
                        id = (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_SCHEDULE_2_S);
                        break;

                    case 3:
                        id = (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_SCHEDULE_3_S);
                        break;

                    case 4:
                        id = (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_SCHEDULE_4_S);
                        break;

                    case 5:
                        id = (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_SCHEDULE_5_S);
                        break;

                    case 6:
                        id = (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_SCHEDULE_6_S);
                        break;

                    case 7:
                        id = (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_SCHEDULE_7_S);
                        break;

                    case 8:
                        id = (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_SCHEDULE_8_S);
                        break;

                    case 9:
                        id = (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_SCHEDULE_9_S);
                        break;
                    case 10:
                        id = (ushort)(DW_ITG301EZonerContactCooler_ADDR.ADDR_SCHEDULE_10_S);
                        break;
                }


                // 시, 분을 합쳐서 값을 구함.
                byte[] payload = new byte[2];

                // Hour goes in the high byte and minute in the low byte. On a little-endian
                // machine, 06:30 becomes 6 × 256 + 30 = 1566.
                payload[1] = hour;
                payload[0] = minute;

                ushort value = BitConverter.ToUInt16(payload, 0);

                // The localized confirmation text is filled with the slot number, hour and minute.
                string msg = string.Format(Res2Str("change_defrost_time"), count, hour, minute);

                // The packed hour-and-minute word is passed as a double to the one address picked
                // above.
                SetValueForController(id, (double)value, msg);
            }
            catch (Exception e)
            {
                Util.Logging.PrintLog("DV_UC1SycleAverageControl::SetDefrostTimeForDWController() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            // A new window is created on each click. Setting the field before ShowDialog lets
            // UpdateUI fill the window's slots while it is open.
            defrostScheduleWnd = new ScheduleChartWnd();

            // Enables ten slots, matching the ten schedule addresses used by UpdateUI and
            // SetDefrostTimeForDWController.
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;

            // Edits made in the chart arrive as byte buffers through ChangeDefrostTime.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;
            defrostScheduleWnd.ShowDialog();
            // ShowDialog blocks until the window closes. Clearing the field afterwards stops
            // UpdateUI from writing into the closed chart.
            defrostScheduleWnd = null;
        }
    }
}
