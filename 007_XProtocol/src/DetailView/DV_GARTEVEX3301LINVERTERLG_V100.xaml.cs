/*
 * Decodes one controller's status frame into text fields, LEDs, animations and a live temperature
 * graph, and turns button clicks into setup dialogs that write values back by register address.
 * UpdateUI reads two-byte fields at fixed frame indices (high byte first) and other values by
 * address through CalAddress; most temperatures are tenths of a degree. The bit flags in data[34],
 * data[35] and data[36] drive the LEDs and the animation parts. Each new temperature sample is
 * marshalled to the plotter's dispatcher and kept inside a sliding time window. The schedule
 * dialog field is shared with UpdateUI, which feeds it the ten stored defrost times while the
 * dialog is open.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using Util;
using Common;

using XControls;
using XProtocol.SetupWindows;

using Facilities;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_GARTEVEX3301LINVERTERLG_V100.xaml
    /// </summary>
    public partial class DV_GARTEVEX3301LINVERTERLG_V100 : BaseDetailView
    {
        /// <summary>
        /// Temperature samples behind the single line graph. Only UpdateRealtimeGraphCall changes
        /// it, on the plotter's dispatcher thread, and it keeps the dates strictly increasing.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Holds the defrost schedule dialog only while it is shown modally. UpdateUI checks it for
        /// null to decide whether to push the stored slot times into the chart.
        /// </summary>
        private ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// Parameterless construction builds the graph but assigns no controller and sets no title
        /// text.
        /// </summary>
        public DV_GARTEVEX3301LINVERTERLG_V100()
        {
            InitializeComponent();

            Init();
        }

        public DV_GARTEVEX3301LINVERTERLG_V100(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);

            // The controller must be assigned before any frame arrives, because UpdateUI and every
            // click handler read controller or its recent_data.
            this.controller = ctrl;
            this.Init();            
        }

        private void Init()
        {
            // Only the first entry of the colour table is filled and used.
            Color[] color_table = new Color[5];
            color_table[0] = Color.FromRgb(255, 161, 0); // orange
                   
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // Binds the sample collection to the plotter, so every Add or RemoveAt on rtgraph_col1
            // redraws the line.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), color_table[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps the collection as a plot data source: X is the sample time converted by the date
        /// axis and Y is the Rate value.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> source = new EnumerableDataSource<RealtimeGraphItem>(rates);
            source.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            source.SetYMapping(ci => ci.Rate);

            return source;
        }

        /// <summary>
        /// Delegate type that lets a double be passed through Dispatcher.BeginInvoke to
        /// UpdateRealtimeGraphCall.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);

        public override void UpdateUI(byte[] data)
        {
            // Only a null frame, an empty frame or a missing controller stop the update. The code
            // below reads indices up to 38 and address positions up to 235 with no further length
            // check, so it needs a full frame.
            if (data == null) return;
            if (data.Length == 0) return;
            if (controller == null) return;

            ushort us_value;
            double value;            
            string str;
            Int16 s_value;
            byte[] buffer = new byte[2];

            // 설정 온도
            buffer[0] = data[4]; 
            // The byte at the higher index goes into buffer[0], so on a little-endian host data[3]
            // is the high byte. Example: data[3]=0xFF, data[4]=0x38 gives 0xFF38 = -200, shown as
            // -20.0℃.
            buffer[1] = data[3]; 
            s_value = BitConverter.ToInt16(buffer, 0);
            value = s_value * 0.1;
            str = value.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperMainPanel,  str);
            UpdateTextBlock(txtSetupTemper, str);

            // 온도 편차
            buffer[0] = data[6];
            buffer[1] = data[5];
            s_value = BitConverter.ToInt16(buffer, 0);
            value = s_value * 0.1;
            str = value.ToString() + "℃";
            UpdateTextBlock(txtSetupToleranceTemper, str);

            // 사이클 제상 시간(Hour)
            buffer[0] = data[8];
            buffer[1] = data[7];
            // A cycle value of 0 is shown as unused, and any other value is shown as a whole
            // number of hours.
            us_value = BitConverter.ToUInt16(buffer, 0);
            if (us_value == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", us_value, Res2Str("hours"));// 24Hour max
            UpdateTextBlock(txtSetupDefrostCycle, str);

            // 제상 시간(Minute)
            buffer[0] = data[10];
            buffer[1] = data[9];
            us_value = BitConverter.ToUInt16(buffer, 0);
            str = us_value.ToString() + Res2Str("minute"); // 60분 max            
            UpdateTextBlock(txtSetupDefrostTime, str);

            // 센서 편차
            buffer[0] = data[12];
            buffer[1] = data[11];
            // Only data[12] is read, as a signed byte, so the shown sensor offset runs from -12.8
            // to 12.7℃.
            sbyte s_temp = (sbyte)data[12];
            value = s_temp * 0.1;
            str = value.ToString() + "℃";
            UpdateTextBlock(txtSetupSensorTolerance, str);

            // 저온 경보
            buffer[0] = data[14];
            buffer[1] = data[13];
            us_value = BitConverter.ToUInt16(buffer, 0);
            // Values of 4 or less are shown as unused, so 4 serves as the off marker. Example: 4
            // gives unused and 50 gives 5.0℃. The click handler offers 4 as its unused value.
            if (us_value > 4)
            {
                value = us_value * 0.1;
                str = value.ToString() + "℃";
            }
            else
                str = Res2Str("unused");
            UpdateTextBlock(txtSetupLowTemper, str);

            // 고온 경보
            buffer[0] = data[16];
            buffer[1] = data[15];
            us_value = BitConverter.ToUInt16(buffer, 0);
            if (us_value > 4)
            {
                value = us_value * 0.1;
                str = value.ToString() + "℃";
            }
            else
                str = Res2Str("unused");
            UpdateTextBlock(txtSetupHiTemper, str);

            // 가열량 설정
            us_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 207);
            if(us_value == 1)
            {
                str = Res2Str("unused"); 
            }
            else
            {
                str = string.Format("{0:F1}℃", us_value * 0.1);
            }
            UpdateTextBlock(txtSetupHeating,str);

            // 제상종료 방식
            buffer[0] = data[20];
            buffer[1] = data[19];
            us_value = BitConverter.ToUInt16(buffer, 0);
            // 0 is unused, 1 is natural, and any larger value is shown as heater, matching the
            // three choices offered by btnSetupDefrostType_Click.
            if (us_value == 0)
                str = Res2Str("unused");
            else if(us_value == 1)
                str = Res2Str("natural");
            else str = Res2Str("heater");
            UpdateTextBlock(txtSetupDefrostType, str);

            // 제상지연시간 설정 단위
            buffer[0] = data[22];
            buffer[1] = data[21];
            us_value = BitConverter.ToUInt16(buffer, 0);
            if (us_value == 0)
                str = Res2Str("sec");
            else
                str = Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostDelayTimeSettingUnit, str);
            
            // 제상 후 송풍제어시간 설정
            buffer[0] = data[24];
            buffer[1] = data[23];
            us_value = BitConverter.ToUInt16(buffer, 0);
            // The unit comes from controller.recent_data[9], the same value the unit button edits
            // at address 209, and not from this frame. The stored value is in seconds. In minute
            // mode it is divided by 60 and truncated, so 150 is shown as 2 minutes.
            if(controller.recent_data[9] == 0)
            {
                str = us_value.ToString() + Res2Str("sec");
            }
            else
            {
                str = (Math.Truncate((double)us_value / (60.0f))).ToString() + Res2Str("minute");
            }
            UpdateTextBlock(txtetupAirBlowAfterDefrosting, str);

            // 냉동시 송풍제어
            buffer[0] = data[26];
            buffer[1] = data[25];
            us_value = BitConverter.ToUInt16(buffer, 0);
            if (us_value == 0)
                str = Res2Str("manual");
            else
                str = Res2Str("auto");
            UpdateTextBlock(txtSetupAirBlowControl_Cooling, str);

            // 섬포 다운시
            buffer[0] = data[28];
            buffer[1] = data[27];
            // Read as signed. 0 is shown as LP, which is the same label the pump-down click
            // handler passes for its matched value 0.
            s_value = BitConverter.ToInt16(buffer, 0);
            if(s_value == 0)
            {
                str = "LP";
            }
            else
            {
                str = s_value.ToString() + Res2Str("sec");
            }
            UpdateTextBlock(txtSetupPumpDown, str);

            // 송풍 지연 시간 설정
            buffer[0] = data[30];
            buffer[1] = data[29];
            us_value = BitConverter.ToUInt16(buffer, 0);
            // Same seconds-or-minutes display rule as the air-blow time above, driven by the same
            // stored unit value.
            if (controller.recent_data[9] == 0)
            {
                str = us_value.ToString() + Res2Str("sec"); 
            }
            else
            {
                str = (Math.Truncate((double)us_value / (60.0f))).ToString() + Res2Str("minute");
            }
            UpdateTextBlock(txtSetupCoolingDelayAfterDefrost, str);
            

            // 전원 상태
            SetImagePowerButton(imgPower, data[34], 0x01);
            // 강제 제상 상태
            SetImageDefrostButton(imgForcedDefrost, data[34], 0x02);

            // LED - 제상 
            SetLEDForSystem(data[34], 0x0002, imgSystemDefrost);
            // LED - SOLENOID
            SetLEDForSystem(data[34], 0x0004, imgSystemSol);
            // LED -  COMP
            this.SetLEDForSystem(data[34], 0x0008, imgSystemComp);
            // LED - FAN        
            this.SetLEDForSystem(data[34], 0x0010, imgSystemFan);
            // LED - COOLING 정지
            this.SetLEDForSystem(data[34], 0x0020, imgSystemDefrostHeater);
            // LED - 급냉        
            this.SetLEDForSystem(data[34], 0x0080, imgSystemFastMode);
            

            // 값 온도 ( 온도 부호처리)
            buffer[0] = data[38];
            buffer[1] = data[37];
            s_value = BitConverter.ToInt16(buffer, 0);
            // The current temperature is signed tenths. Its value is kept in value1 so the graph
            // receives it after the rest of the frame is decoded.
            value = s_value * 0.1;

            double value1 = value;
            str = string.Format("{0:F1}℃", value);
            UpdateTextBlock(txtCurTemperMainPanel, str);
                            
            // 센서 단선 표시등
            this.SetLEDForWarning(data[36], 0x0001, imgWarnSensor);      
            // 저온 경보 표시등
            this.SetLEDForWarning(data[36], 0x0010, imgWarnLowTemper);
            // 고온 경보 표시등
            this.SetLEDForWarning(data[36], 0x0020, imgWarnHiTemper);
            // COMP 과부하 표시등
            this.SetLEDForWarning(data[36], 0x0040, imgWarnComp);
            // FAN 과부하 표시등
            this.SetLEDForWarning(data[36], 0x0080, imgWarnFan);
            // 저압 표시등
            this.SetLEDForWarning(data[35], 0x0010, imgWarnLP);
            // 불안정 저압 표시등
            this.SetLEDForWarning(data[35], 0x0080, imgWarnLPUnstabled);
      
            us_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
            // Pump-down mode: 0 is shown as normal and any other value as continuity.
            if (us_value == 0)
                str = Res2Str("normal");
            else
                str = Res2Str("continuity");

            UpdateTextBlock(txtSetupPumpDown2, str);

            us_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            // 0 means unused. Otherwise the value is shown as a step count, which the step click
            // handler limits to 1 to 10.
            if (us_value == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", us_value, Res2Str("step_2"));// 10단계 max
            UpdateTextBlock(txtSetupDefrostStep, str);

            // This start-condition value stays in us_value and is passed to every schedule slot
            // below, so the chart receives it along with each time.
            us_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 223);
            if (us_value == 0)
                str = Res2Str("cycle");
            else if (us_value == 1)
                str = Res2Str("time");
            UpdateTextBlock(txtSetupStartCondition, str);

            int pos;
            // Runs only while the schedule dialog is open. Slots 1 to 10 map to addresses 224 to
            // 233, and each call passes the two bytes found at that address's frame position.
            if(defrostScheduleWnd != null)
            {            
                // 제상 시작 시간 시각
                pos = Util.CalAddress.mGetConverterAddressPos(224);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[pos], data[pos + 1], us_value);
                
                pos = Util.CalAddress.mGetConverterAddressPos(225);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[pos], data[pos + 1], us_value);

                pos = Util.CalAddress.mGetConverterAddressPos(226);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[pos], data[pos + 1], us_value);

                pos = Util.CalAddress.mGetConverterAddressPos(227);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[pos], data[pos + 1], us_value);

                pos = Util.CalAddress.mGetConverterAddressPos(228);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[pos], data[pos + 1], us_value);

                pos = Util.CalAddress.mGetConverterAddressPos(229);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[pos], data[pos + 1], us_value);

                pos = Util.CalAddress.mGetConverterAddressPos(230);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[pos], data[pos + 1], us_value);

                pos = Util.CalAddress.mGetConverterAddressPos(231);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[pos], data[pos + 1], us_value);

                pos = Util.CalAddress.mGetConverterAddressPos(232);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[pos], data[pos + 1], us_value);

                pos = Util.CalAddress.mGetConverterAddressPos(233);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, data[pos], data[pos + 1], us_value);
            }

            // 온도 측정 최저치, 최고치
            s_value = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            UpdateTextBlock(txtSetupTempLowerLimit, string.Format("{0:F1}℃", s_value * 0.1));

            s_value = (Int16)Util.CalAddress.mGetConverterAddrToInt16(data, 235);
            UpdateTextBlock(txtSetupTempUpperLimit, string.Format("{0:F1}℃", s_value * 0.1));

            // Defrost animates when any of bits 0x02, 0x20 or 0x80 is set. Example: data[34]=0x0C
            // animates the solenoid valve, compressor, condenser and pipe, but not defrost or the
            // evaporator.
            UpdateAnimation(ani, "Defrost", ((data[34] & 0x02) > 0 || (data[34] & 0x20) > 0 || (data[34] & 0x80) > 0));
            UpdateAnimation(ani, "SolenoidValve", ((data[34] & 0x04) > 0));
            if ((data[34] & 0x08) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor",true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            UpdateAnimation(ani, "Evaporator", ((data[34] & 0x10) > 0));
            UpdateAnimation(ani, "Pipe", ((data[34] & 0x04) > 0 || (data[34] & 0x08) > 0));            

            // 실시간 그래프
            UpdateRealtimeGraph(value1);
        }

        private void UpdateRealtimeGraph(double value1)
        {
            // Queues the sample asynchronously on the plotter's dispatcher, so the collection
            // bound to the chart is changed only on its own thread whatever thread calls UpdateUI.
            realtimePlotter.Dispatcher.BeginInvoke(
                        new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                        value1
                    );
        }

        /// <summary>
        /// First drops samples from the front that are older than RealtimeGraphWidth × 60 seconds,
        /// then appends the new point. Example: a width of 10 keeps about the last 600 seconds.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            DateTime current_time = DateTime.Now;
            try
            {
                RealtimeGraphItem item;
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                // update realtime graph 1
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];

                    // A sample whose time is not later than the last point is dropped, which keeps
                    // the X values strictly increasing.
                    if (current_time <= item.Date) return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = current_time, Rate = value1 });
               
            }
            catch (Exception exc)
            {
                // Errors are only logged, so a failed graph update never reaches UpdateUI.
                Logging.PrintLog("DV_GARTEVEX3301LINVERTERLG_V100::UpdateRealtimeGraphCall() : " + exc.Message + "\n" + exc.StackTrace);
            }
        }

        // 온도 설정        
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The range comes from recent_data[34] and [35] scaled by 0.1. Example: 50 and 300
            // give a range of 5.0~30.0℃ for address 200 with factor 10.
            string range = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[34] * 0.1, controller.recent_data[35] * 0.1), "℃");
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, range, controller.recent_data[34] * 0.1, controller.recent_data[35] * 0.1);
        }
        
        // 온도 편차 설정
        private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
        {
            // Temperature offset at address 201, limited to 0.1~5.0℃ with the same factor 10 used
            // for other tenth-degree values.
            SetupControllerValue(Res2Str("temper_dev"), txtSetupToleranceTemper.Text, "℃", 201, 10, string.Format("{0}:0.1~5.0{1}", Res2Str("range"), "℃"), 0.1, 5.0f);
        }

        // 사이클 제상 시간 설정
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Defrost cycle at address 202 in whole hours, limited to 1~24.
            SetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 202, 1, string.Format("{0}:1~24{1}", Res2Str("range"), Res2Str("hours")), 1, 24);
        }

        // 제상 시간 설정(분)
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            // Defrost duration at address 203 in whole minutes, limited to 1~59.
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 203, 1, string.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("minute")), 1, 59);
        }

        // 센서 편차
        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Sensor offset at address 204, limited to -5~5℃ with factor 10.
            this.ParameterSetupControllerValue(Res2Str("sensor_dev"), txtSetupSensorTolerance.Text, "℃", 204, 10, string.Format("{0}:-5~5{1}", Res2Str("range"), "℃"), -5.0f, 5.0f);
        }

        // 저온 경보 설정
        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // The last argument is true when the stored value equals the 4 that UpdateUI shows as
            // unused. The dialog is given 4.0 with the unused label as its matched choice.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", 205, 10, string.Format("{0}:0.5~30.0{1}", Res2Str("range"), "℃"), 0.5f, 30.0f, true, 4.0f, Res2Str("unused"), controller.recent_data[5] == 4 /*4(0x04가 기본값임)*/);
        }

        // 고온 경보 설정
        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHiTemper.Text, "℃", 206, 10, string.Format("{0}:0.5~30.0{1}", Res2Str("range"), "℃"), 0.5f, 30.0f, true, 4.0f, Res2Str("unused"), controller.recent_data[6] == 4 /*4(0x04가 기본값임)*/);
        }
       
        // 가열량 설정
        private void btnSetupheating_Click(object sender, RoutedEventArgs e)
        {
            // The flag is true when the stored heating value is 1, the value UpdateUI shows as
            // unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_set"), txtSetupHeating.Text, "℃", 207, 10, string.Format("{0}:0.2~9.9{1}", Res2Str("range"), "℃"), 0.1, 9.9, true, 1.0f, Res2Str("unused"), controller.recent_data[7] == 1 /*1(0x01이 기본값)*/);
        }

        // 제상 종류 설정
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("natural"));
            items.Add(2, Res2Str("heater"));

            // The list keys 0, 1 and 2 match the values UpdateUI decodes for the defrost-end
            // method. The current stored value is preselected.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[8], 208, true, items);
        }

        // 제상 지연 시간 설정 단위
        private void btnSetupDefrostDelayTimeSettingUnit_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sec"));
            items.Add(1, Res2Str("minute"));            
            
            // Changing this unit at address 209 changes how the two delay times below are entered
            // and displayed, because their handlers and UpdateUI branch on recent_data[9].
            SetupControllerListValue(Res2Str("defrost_delay_time_setting_unit"), controller.recent_data[9], 209, true, items);
        }

        // 제상 완료 후 송풍 제어시간 설정
        private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            string caption;
            double digit;

            // Both branches write address 210 and cover the same span. Seconds mode allows 1~21600
            // with factor 1, and minute mode allows 1~360 with factor 60, where 360 × 60 = 21600.
            if (controller.recent_data[9] == 0) // 초+:210
            {
                caption = Res2Str("sec");
                digit = 1.0f;
                SetupControllerValue(Res2Str("airblow_delay_after_defrost"), txtetupAirBlowAfterDefrosting.Text, caption, 210, digit, string.Format("{0}:1~21600{1}", Res2Str("range"), caption), 1, 21600);
            }
            else
            {
                caption = Res2Str("minute");
                digit = 60.0f;
                SetupControllerValue(Res2Str("airblow_delay_after_defrost"), txtetupAirBlowAfterDefrosting.Text, caption, 210, digit, string.Format("{0}:1~360{1}", Res2Str("range"), caption), 1, 360);
            }
        }

        // 냉동 재개 시간 설정
        private void btnSetupStartCoolingDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            string caption;
            double digit;
            // Same seconds-or-minutes rule as the air-blow handler, but the value is written to
            // address 213.
            if (controller.recent_data[9] == 0)  // 초+:213
            {
                caption = Res2Str("sec");
                digit = 1.0f;
                SetupControllerValue(Res2Str("cooling_delay_after_defrost"), txtSetupCoolingDelayAfterDefrost.Text, caption, 213, digit, string.Format("{0}:1~21600{1}", Res2Str("range"), caption), 1, 21600);
            }
            else
            {
                caption = Res2Str("minute");
                digit = 60.0f;
                SetupControllerValue(Res2Str("cooling_delay_after_defrost"), txtSetupCoolingDelayAfterDefrost.Text, caption, 213, digit, string.Format("{0}:1~360{1}", Res2Str("range"), caption), 1, 360);
            }            
        }

        // 송풍제어 냉동 설정
        private void btnSetupAirBlowControl_Cooling_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            
            SetupControllerListValue("냉동시 송풍제어", controller.recent_data[11], 211, true, items);
        }

        // 섬프 다운 설정
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Pump-down time at address 212, 1~250 seconds. 0 is offered as the LP choice, and the
            // flag is true when the stored value is already 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 212, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, "LP", controller.recent_data[12] == 0);
        }

        // 전원 버튼
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Sends the current value at address 215 with mask 1 so the power bit can be changed.
            // The forced-defrost handler uses the same address with mask 2.
            SetupChangePowerValue(215, (ushort)controller.recent_data[15]/*eqp->info.eqpno*/, 1);
        }

        // 강제제상 버튼
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangeDefrostValue(215, (ushort)controller.recent_data[15]/*eqp->info.eqpno*/, 2);   
        }

        private void btnSetupPumpDown2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("normal"));
            items.Add(1, Res2Str("continuity"));            
            
            // Pump-down mode at address 221. The keys 0 and 1 match the normal and continuity
            // texts shown by UpdateUI.
            SetupControllerListValue(sender, controller.recent_data[21], 221, true, items);
        }

        // 초기 화면 설정
        public override void InitializeUI()
        {
            // Returns the view to a no-data state. Animations stop, every LED is drawn with zero
            // flags, and the main text fields are blanked.
            RunAnimation(ani, false);

            SetImagePowerButton(imgPower, 0, 0);

            // LED - 제상 
            SetLEDForSystem(0, 0, imgSystemDefrost);
            // LED - SOLENOID
            SetLEDForSystem(0, 0, imgSystemSol);
            // LED -  COMP
            SetLEDForSystem(0, 0, imgSystemComp);
            // LED - FAN
            SetLEDForSystem(0, 0, imgSystemFan);
            // LED - COOLING 정지
            SetLEDForSystem(0, 0, imgSystemDefrostHeater);
            // LED - 급냉
            SetLEDForSystem(0, 0, imgSystemFastMode);
            // LED - SENSOR
            SetLEDForSystem(0, 0, imgWarnSensor);
            // LED - LOW TEMP
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            // LED - HI TEMP
            SetLEDForSystem(0, 0, imgWarnHiTemper);
            // LED - COMP 과부하
            SetLEDForSystem(0, 0, imgWarnComp);
            // LED - FAN 과부하
            SetLEDForSystem(0, 0, imgWarnFan);
            // LED - 저압
            SetLEDForSystem(0, 0, imgWarnLP);
            // LED - 불안정 저압
            SetLEDForSystem(0, 0, imgWarnLPUnstabled);

            UpdateTextBlock(txtSetupTemperMainPanel,"");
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
            UpdateTextBlock(txtSetupPumpDown, "");
        }

        // 제상 시간 변경
        private void ChangeDefrostTime(byte[] buffer)
        {
            ushort converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            // The schedule chart's buffer holds the converter id in bytes 0-1 (host byte order),
            // then the controller id, equipment number, slot number, hour and minute in single
            // bytes 2 to 6.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        // 제상 
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller == null) return;

                ushort address = 0;
                // Slot numbers 1 to 10 map to addresses 224 to 233, the same addresses UpdateUI
                // reads to fill the chart.
                switch (count)
                {
                    case 1: address = 224; break;
                    case 2: address = 225; break;
                    case 3: address = 226; break;
                    case 4: address = 227; break;
                    case 5: address = 228; break;
                    case 6: address = 229; break;
                    case 7: address = 230; break;
                    case 8: address = 231; break;
                    case 9: address = 232; break;
                    case 10: address = 233; break;
                }

                // Hour goes in the high byte and minute in the low byte on a little-endian host.
                // Example: 06:30 becomes 0x061E = 1566.
                byte[] buffer = new byte[2];
                buffer[1] = hour;
                buffer[0] = minute;
                UInt16 value = BitConverter.ToUInt16(buffer, 0); // hour, minute
                
                // The confirmation text is built from the localized format with the slot number,
                // hour and minute.
                string msg = string.Format(Res2Str("defrost_time_range_format"), count, hour, minute);
                SetValueForController(address, value, msg);
            }
            catch (Exception e)
            {
                // Errors are logged instead of being thrown back into the schedule chart's handler
                // call.
                Logging.PrintLog("DV_UC1SycleAverageControl::SetDefrostTimeForDWController() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        // 제상 스케줄 설정
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            // A new dialog is built on every click and stored in the field, so UpdateUI fills its
            // slots while it is open. ShowDialog blocks until the dialog closes, and the field is
            // then cleared so UpdateUI stops feeding it.
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true; // 6~10번까지 사용
            defrostScheduleWnd.scheduleChart.eqpNo = 0; // UC-1에서는 eqpNo가 필요없지만 공통 모듈이라서 추가
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Edits made in the chart come back through ChangeDefrostTime, which writes each slot
            // to its address.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;            
        }

        // 제상 단계 설정
        private void btnSetupDefrostStep_Click(object sender, RoutedEventArgs e)
        {
            string caption = Res2Str("step_2");
            string range = string.Format("{0}:1~10{1}", Res2Str("range"), caption);
            // Defrost step count at address 222, 1~10. 0 is labelled unused, and the flag is true
            // when the stored value is 0.
            SetupControllerValue_SingleMatchedValue(sender, caption, 222, 1, range, 1, 10, false, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        // 시작 조건
        private void btnSetupStartCondition_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("time"));

            // Start condition at address 223, 0 for cycle and 1 for time. This is the value
            // UpdateUI also passes to each schedule slot.
            SetupControllerListValue(sender, controller.recent_data[23], 223, false, items);
        }

        // 온도 최고값
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data == null) return;
                // The upper limit may not go below the current lower limit at address 234.
                // Example: a lower limit of -200 gives an allowed range of -20.0~45.0℃.
                double value = CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, 234) * 0.1;
                ParameterSetupControllerValue(Res2Str("temper_max"), txtSetupTempUpperLimit.Text, "℃", 235, 10, string.Format("{0}:{1:F1}~45.0℃", Res2Str("range"), value), value, 45.0f);           
        }

        // 온도 최소값
        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data == null) return;
                // This mirrors the upper-limit handler. The lower limit may range from -45.0℃ up
                // to the current upper limit at address 235, so the lower limit never exceeds the
                // upper one.
                double value = CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, 235) * 0.1;
                ParameterSetupControllerValue(Res2Str("temper_min"), txtSetupTempLowerLimit.Text, "℃", 234, 10, string.Format("{0}:-45.0~{1:F1}℃", Res2Str("range"), value), -45.0f, value);            
        }
    }
}
