/*
 * Shows live status for a single-cycle chiller controller and lets the user edit its settings.
 * UpdateUI decodes a raw status packet at fixed byte offsets into text fields, system and warning
 * lamps, 3D animation states and a rolling temperature graph. The graph is updated by queuing work
 * to the plotter's dispatcher, which trims old points and appends the newest reading to
 * rtgraph_col1. Each setup click handler passes the base-class dialog helpers a parameter
 * category, a scale factor, range text and limits. Some handlers also read controller.recent_data
 * to show the current mode or the 'unused' state.
 */
using XProtocol.SetupWindows;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using XProtocol.GLOBAL;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Chiller1Cycle.xaml에 대한 상호 작용 논리
    /// </summary>

    public partial class DV_Chiller1CycleV24 : BaseDetailView
    {
        /// <summary>
        /// Points backing the temperature line. Appends only ever add a strictly later timestamp,
        /// so the oldest point is always at index 0, which the trimming loop relies on.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Builds the view with its graph but leaves controller unassigned, so a power click on
        /// this instance ends in the invalid-controller message box.
        /// </summary>
        public DV_Chiller1CycleV24()
        {
            InitializeComponent();

            // A single orange colour for the one temperature series.
            System.Windows.Media.Color[] colors = { System.Windows.Media.Color.FromRgb(255, 161, 0) };


            //setup 그래프
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // Line thickness is 2 and the legend entry uses the localized "temper" label.
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
   
        }

        /// <summary>
        /// Stores the controller that the click handlers read recent_data from and send settings
        /// for, and shows its name in the header.
        /// </summary>
        public DV_Chiller1CycleV24(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            System.Windows.Media.Color[] colors = { System.Windows.Media.Color.FromRgb(255, 161, 0) };


            //setup 그래프
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
         
        }

        /// <summary>
        /// Maps each item's Date onto the X axis through dateAxis, so points line up with the time
        /// axis, and uses Rate as the Y value.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var data = new EnumerableDataSource<RealtimeGraphItem>(rates);
            data.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            data.SetYMapping(ci => ci.Rate);
            return data;
        }

        /// <summary>
        /// UI갱신에 따른 3D Animation View 제어
        /// </summary>
        /// <param name="data">실시간 데이터</param>
        public override void UpdateUI(byte[] data)
        {
            // Only null and empty packets are ignored; any other packet is indexed up to data[42],
            // so it must hold at least 43 bytes.
            if (data == null) return;
            if (data.Length == 0) return;


            // 설정 온도
            byte[] val = new byte[2];
            // 16-bit fields are stored with the high byte first, so the bytes are swapped into val
            // for BitConverter on a little-endian host. For example, data[3]=0x00 and data[4]=0xFA
            // give 250, shown as 25.0℃; 0xFF,0x9C gives -100, shown as -10.0℃.
            val[0] = data[4];
            val[1] = data[3];
            short currTemper = BitConverter.ToInt16(val, 0);

            // The raw value is in tenths of a degree. Default double formatting is used here, so
            // whole values show without a decimal place, unlike the F1 format for the current
            // temperature.
            double currdoubleTemper = currTemper * 0.1;
            string str = currdoubleTemper.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, str);

            // 냉매과냉각 설정온도
            currdoubleTemper = data[6] * 0.1;
            str = currdoubleTemper.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTemper, str);

            // LP 경고시간
            if (data[8] == 0) str = Res2Str("unused");
            else str = data[8].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupLPWarning, str);

            // 압축기 지연시간
            if (data[10] == 0) str = Res2Str("unused");
            else str = data[10].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, str);

            // For pump-down, zero shows "LP" rather than "unused", matching the "LP" label the
            // click handler passes for the zero value.
            if (data[12] == 0) str = "LP";
            else str = data[12].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDownTime, str);

            currdoubleTemper = data[14] * 0.1;
            str = currdoubleTemper.ToString() + "℃";
            UpdateTextBlock(txtSetupSensorDeviation, str);

            // Shown as plain seconds with no zero sentinel; the same applies to the stop delay at
            // data[18].
            str = data[16].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturnTime, str);

            str = data[18].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelayTime, str);

            val[0] = data[20];
            val[1] = data[19];
            // Read unsigned, unlike the set temperature. Raw values of 19 or less (1.9℃ and below)
            // mean the urgent low-temperature alarm is off. The same 19 threshold is used in
            // btnSetupLowTemperUrgent_Click.
            ushort currUShortTemper = BitConverter.ToUInt16(val, 0);
            if (currUShortTemper <= 19) str = Res2Str("unused");
            else {
                currdoubleTemper = currUShortTemper * 0.1;
                str = currdoubleTemper.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupLowTemperUrgent, str);

            val[0] = data[22];
            val[1] = data[21];
            currTemper = BitConverter.ToInt16(val, 0);

            currdoubleTemper = currTemper * 0.1;
            str = currdoubleTemper.ToString() + "℃";
            UpdateTextBlock(txtSetupFreezingProtection, str);

            // data[24] selects the mode: 0 is warm-up and any other value is freeze protection.
            // Both the value text and the row title switch with it.
            UpdateTextBlock(txtSetupFreezingProtectionWarmup, data[24] == 0 ? Res2Str("warmingup") : Res2Str("freeze_protection"));
            UpdateTextBlock(txtSetupFreezingProtectionTitle, data[24] == 0 ? Res2Str("warmingup_temper") : Res2Str("freeze_protection_temper"));

            // data[26] is a bit field: 0x01 drives the power button image, and the higher bits
            // drive the system lamps and animations below.
            SetImagePowerButton(imgPower, data[26], 0x01);

            // Bits 0x02 to 0x40 each light one system lamp. In the animations that follow, one
            // pipe animation runs when either bit 0x04 or 0x08 is set, and the water animation
            // needs both 0x08 and 0x10.
            SetLEDForSystem(data[26], 0x02, imgSystemPump);
            SetLEDForSystem(data[26], 0x04, imgSystemComp);
            SetLEDForSystem(data[26], 0x08, imgSystemSol);
            SetLEDForSystem(data[26], 0x10, imgSystemWaterSupply);
            SetLEDForSystem(data[26], 0x20, imgSystemHeater);
            SetLEDForSystem(data[26], 0x40, imgSystemManualPump);

            // 펌프
            if ((data[26] & 0x02) > 0) UpdateAnimation(ani, "CirculatingPump", true);
            else UpdateAnimation(ani, "CirculatingPump", false);

            // 컴프레셔
            if ((data[26] & 0x04) > 0) UpdateAnimation(ani, "Compressor", true);
            else UpdateAnimation(ani, "Compressor", false);

            // 솔레노이드
            if ((data[26] & 0x08) > 0) UpdateAnimation(ani, "SolenoidValve", true);
            else UpdateAnimation(ani, "SolenoidValve", false);

            // 냉매배관
            if (((data[26] & 0x04) > 0) || ((data[26] & 0x08) > 0)) UpdateAnimation(ani, "CoolingWaterPipe", true);
            else UpdateAnimation(ani, "CoolingWaterPipe", false);

            // 냉각수배관
            if ((data[26] & 0x02) > 0) UpdateAnimation(ani, "RefrigerantPipe", true);
            else UpdateAnimation(ani, "RefrigerantPipe", false);

            // 냉각수공급
            if (((data[26] & 0x08) > 0) && ((data[26] & 0x10) > 0)) UpdateAnimation(ani, "Water", true);
            else UpdateAnimation(ani, "Water", false);

            // 히터
            if ((data[26] & 0x20) > 0) UpdateAnimation(ani, "Heater", true);
            else UpdateAnimation(ani, "Heater", false);

            //경고
            SetLEDForWarning(data[28], 0x01, imgWarnLP);
            // data[28] holds eight warning flags, from 0x01 (LP) to 0x80, each lighting one
            // warning lamp.
            SetLEDForWarning(data[28], 0x02, imgWarnPumpOverCurrent);
            SetLEDForWarning(data[28], 0x04, imgWarnCompOverCurrent);
            SetLEDForWarning(data[28], 0x08, imgWarnOverCooling);
            SetLEDForWarning(data[28], 0x10, imgWarnWaterCircular);
            SetLEDForWarning(data[28], 0x20, imgWarnSensor);
            SetLEDForWarning(data[28], 0x40, imgWarnLowWater);
            SetLEDForWarning(data[28], 0x80, imgWarnReverse);

    
            //현재온도
            val[0] = data[30];
            // Current temperature, signed and in tenths. The same decoded value is sent to the
            // realtime graph at the end of UpdateUI.
            val[1] = data[29];
            currTemper = BitConverter.ToInt16(val, 0);

            double currTemperature = currTemper * 0.1;
            // F1 always shows one decimal place, so 250 is shown as "25.0℃".
            str = string.Format("{0:F1}℃", currTemperature);
            UpdateTextBlock(curTemper, str);

            // 압축기 경고시간
            if (data[32] == 0) str = Res2Str("unused");
            else str = data[32].ToString() + Res2Str("sec");
            // Zero again means the compressor warning is disabled.
            UpdateTextBlock(txtSetupCompWarning, str);

            str = data[34].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, str);

            //펌프운전
            val[0] = data[38];
            val[1] = data[37];
            // Run-time counters are unsigned 16-bit values in hours, so they range from 0 to
            // 65535. The same decoding repeats for the compressor at data[39..40] and the heater
            // at data[41..42].
            currUShortTemper = BitConverter.ToUInt16(val, 0);
            str = currUShortTemper.ToString() + Res2Str("hours");
            UpdateTextBlock(txtPumpRunTime, str);

            //컴프레셔
            val[0] = data[40];
            val[1] = data[39];
            currUShortTemper = BitConverter.ToUInt16(val, 0);
            str = currUShortTemper.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCompRunTime, str);

            //히터
            val[0] = data[42];
            val[1] = data[41];
            currUShortTemper = BitConverter.ToUInt16(val, 0);
            str = currUShortTemper.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeaterRunTime, str);

            // Called last, after all UI fields are set, with the scaled value (e.g. 25.0), not the
            // raw one.
            UpdateRealtimeGraph(currTemperature);
        }


        private delegate void UpdateRealtimGraphDelegate(double value1);
        private void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke queues the call asynchronously on the plotter's dispatcher, so
            // rtgraph_col1 is only touched on that thread and the caller does not wait for the
            // graph update.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }
        private void UpdateRealtimeGraphCall(double value1)
        {
            // The timestamp is taken once, so the duplicate check and the new point use the same
            // time.
            DateTime currentDate = DateTime.Now;
            try
            {
                // Removes points from the front while they are older than the window.
                // RealtimeGraphWidth is in minutes, so a width of 10 keeps the last 600 seconds.
                // The loop stops at the first point still inside the window.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem topgraph_item = rtgraph_col1[0];
                    double timeSpan = (DateTime.Now - topgraph_item.Date).TotalSeconds;
                    if (timeSpan > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col1.RemoveAt(0);
                    else break;
                }

                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_col1[rtgraph_col1.Count - 1];
                    // A reading whose time is not later than the last point is dropped. This keeps
                    // X values strictly increasing even if the clock steps back or two updates
                    // share a timestamp.
                    if (currentDate <= rgi.Date) return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = currentDate, Rate = value1 });

            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failed graph update does not stop the
                // next one.
                Logging.PrintLog("DV_Chiller2CycleV24::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = $"{Res2Str("range")} : -35.0~75.0℃";
            // The factor 10.0 matches the tenth-degree scaling used when decoding, and the limits
            // -35.0 and 75.0 mirror the range text shown to the user.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", (ushort)(Enums.eParameterCategory.PC_CHL_TEMP), 10.0, strRange, -35.0, 75.0);
        }

        private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = $"{Res2Str("range")} : 0.2~5.0℃";
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTemper.Text, "℃", (ushort)(Enums.eParameterCategory.PC_DERIVATED_COOL_TEMP), 10.0, strRange, 0.2, 5.0);
        }
        private void btnSetupLPWarning_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("1~60{0}",Res2Str("minute"));
            // The trailing arguments pair the value 0.0 with the "unused" label, as UpdateUI does
            // for a zero LP time. They also pass whether recent_data[2] is currently zero; this is
            // the field UpdateUI reads from data[8].
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm2"), txtSetupLPWarning.Text, Res2Str("minute"), (ushort)(Enums.eParameterCategory.PC_CHL_LP_PROTECT), 1.0, strRange, 1.0, 60.0, true, 0.0, Res2Str("unused"), controller.recent_data[2] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("1~240{0}", Res2Str("sec"));
            // Uses recent_data[3], the field shown from data[10], for the zero check.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("minute"), (ushort)(Enums.eParameterCategory.PC_COMP_DELAY), 1.0, strRange, 1.0, 240.0, true, 0.0, Res2Str("unused"), controller.recent_data[3] == 0);
        }

        private void btnSetupPumpDownTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("1~240{0}", Res2Str("sec"));
            // Pairs zero with the "LP" label, the same text UpdateUI shows for a zero pump-down
            // time; recent_data[4] corresponds to data[12].
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDownTime.Text, Res2Str("sec"), (ushort)(Enums.eParameterCategory.PC_CHL_PUMPDOWN_PROTECTION), 1.0, strRange, 1.0, 240.0, true, 0.0, "LP", controller.recent_data[4] == 0);
        }

        private void btnSetupSensorDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = $"{Res2Str("range")} : 0~9.9℃";
            // Scale 10.0 with limits 0.0 to 9.9, matching the tenths decoding of data[14].
            ParameterSetupControllerValue(Res2Str("sensor_dev"), txtSetupSensorDeviation.Text, "℃", (ushort)(Enums.eParameterCategory.PC_SNS_DEVIATION), 10.0, strRange, 0.0, 9.9);        
        }

        private void btnSetupPowerCutReturnTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("1~240{0}", Res2Str("sec"));
            // Whole seconds, so the scale factor is 1.0.
            ParameterSetupControllerValue(Res2Str("outage_recovery"), txtSetupPowerCutReturnTime.Text, Res2Str("sec"), (ushort)(Enums.eParameterCategory.PC_POWER_RETURN_DELAY_TIME), 1.0, strRange, 1.0, 240.0);
        }

        private void btnSetupStopDelayTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("1~240{0}", Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelayTime.Text, Res2Str("sec"), (ushort)(Enums.eParameterCategory.PC_PUMP_STOP_DELAY_TIME), 1.0, strRange, 1.0, 240.0);
      
        }

        private void btnSetupLowTemperUrgent_Click(object sender, RoutedEventArgs e)
        {
            // The matched value 19.0 and the check recent_data[8] <= 19 reuse UpdateUI's threshold
            // for an "unused" urgent low-temperature setting. The range text here is not prefixed
            // with the localized "range" label.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemperUrgent.Text, "℃", (ushort)(Enums.eParameterCategory.PC_EMG_LOW_SET_TEMP), 10.0, "2.0~80.0℃", 2.0, 80.0, true, 19.0, Res2Str("unused"), controller.recent_data[8] <= 19);
        }

        private void btnSetupFreezingProtection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = $"{Res2Str("range")} : -36.0~75.0℃";
            // The dialog title follows the mode in recent_data[10] (0 is warm-up), the same switch
            // UpdateUI applies to the row title.
            ParameterSetupControllerValue(controller.recent_data[10] == 0 ? Res2Str("warmingup_temper") : Res2Str("freeze_protection_temper"), txtSetupFreezingProtection.Text, Res2Str("sec"), (ushort)(Enums.eParameterCategory.PC_FREEZE_PROTECT_SET_TEMP), 10.0, strRange, -36.0, 75.0);       
        }

        private void btnSetupFreezingProtectionWarmup_Click(object sender, RoutedEventArgs e)
        {
            // Item 0 is warm-up and item 1 is freeze protection, matching UpdateUI's rule that 0
            // means warm-up.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("warmingup"));
            items.Add(1, Res2Str("freeze_protection"));
            // The current selection comes from recent_data[10], so the dialog opens on the mode
            // the controller last reported.
            SetupControllerListValue(Res2Str("warmingup_freeze_protect"), controller.recent_data[10], (ushort)(Enums.eParameterCategory.PC_FREEZE_PROTECT_USABLE), true, items);
        }

        private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
        {

            string strRange = string.Format("1~250{0}", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupCompWarning.Text, Res2Str("sec"), (ushort)(Enums.eParameterCategory.PC_WATER_LACK_COMP_DELAY), 1.0, strRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[14] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = $"{Res2Str("range")} : 1~60{Res2Str("sec")}";
            ParameterSetupControllerValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), (ushort)(Enums.eParameterCategory.PC_WATER_LACK_DELAY), 1.0, strRange, 1.0, 60.0);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read, so the user gets an error and
            // no change is sent.
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
          
            // Passes the power byte from recent_data[11], the field UpdateUI reads from data[26],
            // along with the power parameter category.
            SetupChangePowerValue((ushort)(Enums.eParameterCategory.PC_POWER), (ushort)this.controller.recent_data[11], 1);
        }

        public override void InitializeUI()
        {
            // Stops all animations and turns off every lamp and text. The warning lamps are also
            // reset through SetLEDForSystem with a zero value and mask. rtgraph_col1 is not
            // cleared, so graph history is kept.
            RunAnimation(ani, false);
            SetLEDForSystem(0, 0x00, imgSystemPump);
            SetLEDForSystem(0, 0x00, imgSystemComp);
            SetLEDForSystem(0, 0x00, imgSystemSol);
            SetLEDForSystem(0, 0x00, imgSystemWaterSupply);
            SetLEDForSystem(0, 0x00, imgSystemHeater);
            SetLEDForSystem(0, 0x00, imgSystemManualPump);

            SetLEDForSystem(0, 0x00, imgWarnLP);
            SetLEDForSystem(0, 0x00, imgWarnPumpOverCurrent);
            SetLEDForSystem(0, 0x00, imgWarnCompOverCurrent);
            SetLEDForSystem(0, 0x00, imgWarnOverCooling);
            SetLEDForSystem(0, 0x00, imgWarnWaterCircular);
            SetLEDForSystem(0, 0x00, imgWarnSensor);
            SetLEDForSystem(0, 0x00, imgWarnLowWater);
            SetLEDForSystem(0, 0x00, imgWarnReverse);


            UpdateTextBlock(curTemper, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTemper, "");
            UpdateTextBlock(txtSetupLPWarning, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupPumpDownTime, "");
            UpdateTextBlock(txtSetupSensorDeviation, "");
            UpdateTextBlock(txtSetupPowerCutReturnTime, "");
            UpdateTextBlock(txtSetupStopDelayTime, "");
            UpdateTextBlock(txtSetupLowTemperUrgent, "");

            UpdateTextBlock(txtSetupFreezingProtection, "");
            UpdateTextBlock(txtSetupFreezingProtectionWarmup, "");
            UpdateTextBlock(txtSetupCompWarning, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");

            UpdateTextBlock(txtPumpRunTime, "");
            UpdateTextBlock(txtCompRunTime, "");
            UpdateTextBlock(txtHeaterRunTime, "");

            // A zero value and mask put the power button image in its off state.
            SetImagePowerButton(imgPower, 0x00, 0x00);
        }
    }
}
