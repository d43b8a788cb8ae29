/*
 * Shows and edits the state of one controller in a WPF detail view. UpdateUI takes a raw status
 * packet and decodes big-endian 16-bit words and single bytes at fixed offsets. From these it
 * fills setting texts, status and warning LEDs, equipment animations, the remaining defrost time
 * and the schedule fields, then passes the current inner temperature to a rolling realtime graph.
 * The graph's points live in rtgraph_col1, which Init creates, so Init has to run before the first
 * UpdateUI; new points are added on the plotter's dispatcher. Click handlers pass a command code,
 * the shown text and the controller's stored raw value to base-class setup helpers, and
 * InitializeUI blanks every control.
 */
using Common;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol.SetupWindows;
using Binding = System.Windows.Data.Binding;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCFentemex1CycleSepV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCFentemex1CycleSepV100 : BaseDetailView
    {
        /// <summary>
        /// Points of the single realtime line, oldest first. Init creates it; after that, only
        /// UpdateRealtimeGraphCall changes it, trimming from the front and appending at the end.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        #region PART_METHOD
        /// <summary>
        /// DetailView에는 반드시 파라미터 없는 생성자가 선언되어 있어야 함.
        /// </summary>
        public DV_UCFentemex1CycleSepV100()
        {
            // InitializeComponent must come before Init, because Init uses realtimePlotter and
            // dateAxis from the XAML. This constructor does not assign controller.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// DV_UCFentemex1CycleSepV100의 생성자.
        /// </summary>
        public DV_UCFentemex1CycleSepV100(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            // Base-class field that the click handlers read recent_data and IsRunning from.
            this.controller = ctrl;
            Init();
        }
        
        /// <summary>
        /// DV_UCFentemex1CycleSepV100의 초기화 함수.
        /// </summary>
        private void Init()
        {
            #region GRAPH_INIT
            // Must exist before the data source below wraps it, and before any UpdateUI queues a
            // graph point.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // Adds one line with colour RGB(255,161,0), thickness 2 and the localized legend label
            // taken from the resource key.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), 
                new System.Windows.Media.Color[] { System.Windows.Media.Color.FromRgb(255, 161, 000)}[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            #endregion GRAPH_INIT
        }

        /// <summary>
        /// Wraps the collection so the plotter reads it directly. X comes from
        /// dateAxis.ConvertToDouble of the item's Date, so the axis places points by time, and Y is
        /// the Rate value as given.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> source = new EnumerableDataSource<RealtimeGraphItem>(rates);
            source.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            source.SetYMapping(ci => ci.Rate);
            return source;
        }

        /// <summary>
        /// UI를 업데이트하는 함수. (컨트롤러로부터 네트워크 패킷 수신 시 호출됨)
        /// </summary>
        public override void UpdateUI(byte[] data)
        {            
            #region NULL_CHECK
            // A null or empty packet leaves every control as it is. A packet shorter than the
            // highest offset read here (data[76]) throws partway through, after the earlier fields
            // have already been updated.
            if (data == null) return;
            if (data.Length == 0) return;
            #endregion NULL_CHECK

            UInt16 uival;
            Int16 ival;
            double dval;
            double graph_data;
            string str;

            // Each 16-bit field arrives high byte first: for word n the high byte is data[2n+3]
            // and the low byte is data[2n+4]. Copying the low byte into uibuf[0] and the high byte
            // into uibuf[1] lets BitConverter read it correctly on a little-endian host.
            byte[] uibuf = new byte[2];
            #region UPDATE_MONITORING_VALUE
            uibuf[0] = data[4];
            uibuf[1] = data[3];
            // Signed, so set temperatures below zero decode. Bytes 0xFF,0xCE give -50, shown as
            // -5℃, and bytes 0x00,0xFA give 250, shown as 25℃.
            ival = System.BitConverter.ToInt16(uibuf, 0);
            dval = (double)ival * 0.1;
            str = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, str);

            uibuf[0] = data[6];
            uibuf[1] = data[5];
            ival = System.BitConverter.ToInt16(uibuf, 0);
            dval = (double)ival * 0.1;
            str = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, str);

            uibuf[0] = data[8];
            uibuf[1] = data[7];
            ival = System.BitConverter.ToInt16(uibuf, 0);
            dval = (double)ival * 0.1;
            str = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingTolerance, str);

            uibuf[0] = data[10];
            uibuf[1] = data[9];
            uival = System.BitConverter.ToUInt16(uibuf, 0);
            // 0 shows the localized unused text; any other raw value is a count of hours, e.g. 6
            // shows 6 with the hours suffix.
            if (uival == 0)
                str = Res2Str("unused");
            else 
                str = uival.ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle, str);
                            
            uibuf[0] = data[12];
            uibuf[1] = data[11];
            uival = System.BitConverter.ToUInt16(uibuf, 0);
            str = uival.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, str);

            uibuf[0] = data[14];
            uibuf[1] = data[13];
            uival = System.BitConverter.ToUInt16(uibuf, 0);
            str = uival.ToString() + Res2Str("sec");
            // The seconds text is built first but is replaced by the unused text when the raw
            // value is 0.
            if (uival == 0)
                UpdateTextBlock(txtSetupAirBlowDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAirBlowDelay, str);

            uibuf[0] = data[16];
            uibuf[1] = data[15];
            uival = System.BitConverter.ToUInt16(uibuf, 0);
            str = uival.ToString() + Res2Str("sec");
            if(uival == 0)
                UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingDelay, str);

            // Unsigned, unlike the set temperature, so the decoded value can never be negative and
            // only raw 0 reaches the unused branch; raw 355 shows 35.5℃.
            uibuf[0] = data[18];
            uibuf[1] = data[17];
            uival = System.BitConverter.ToUInt16(uibuf, 0);
            dval = (double)uival * 0.1;
            dval = Math.Round(dval, 2);
            if (dval <= 0)
                str = Res2Str("unused");
            else
                str = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupLowTemper, str);

            uibuf[0] = data[20];
            uibuf[1] = data[19];
            uival = System.BitConverter.ToUInt16(uibuf, 0);
            dval = (double)uival * 0.1;
            dval = Math.Round(dval, 2);
            if (dval <= 0)
                str = Res2Str("unused");
            else
                str = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupHighTemper, str);

            // Only raw values 0, 1 and 2 have a label; any other value leaves the text block
            // showing what it showed before.
            uibuf[0] = data[22];
            uibuf[1] = data[21];
            uival = System.BitConverter.ToUInt16(uibuf, 0);
            if (uival == 0)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("natural"));
            else if (uival == 1)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("heater"));
            else if (uival == 2)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("comp_run_time"));
                        

            // Reads only the low byte of word 10 (data[24]); 0 is manual and every other value is
            // auto.
            UpdateTextBlock(txtSetupAirBlowType, data[24] == 0 ? Res2Str("manual") : Res2Str("auto"));
           
            uibuf[0] = data[26];
            uibuf[1] = data[25];
            uival = System.BitConverter.ToUInt16(uibuf, 0);
            // 0 shows the fixed text LP instead of a time, the same label the pump-down setup
            // passes for 0.
            UpdateTextBlock(txtSetupPumpDown, uival == 0 ? "LP" : uival.ToString() + Res2Str("sec"));

            // A single signed byte, the low byte of word 12: 0xF6 is -10, shown as -1℃. The high
            // byte data[27] is not read.
            sbyte bval = (sbyte)data[28];
            dval = (double)bval * 0.1;
            str = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupInnerSensorTemperCal, str);                        

            uibuf[0] = data[30];
            uibuf[1] = data[29];
            uival = System.BitConverter.ToUInt16(uibuf, 0);
            if (uival == 0)
                str = Res2Str("unused");
            else
                str = uival.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompWarning, str);

            uibuf[0] = data[32];
            uibuf[1] = data[31];
            uival = System.BitConverter.ToUInt16(uibuf, 0);
            // 0 is unused, 1–59 are seconds, and 60 and above are minutes counted from 59. So 60
            // shows 1 minute and 119 shows 60 minutes, the same encoding btnSetupLP_Click offers.
            if (uival == 0)
                str = Res2Str("unused");
            else if (uival <= 59)
                str = uival.ToString() + Res2Str("sec");
            else
                str = (uival - 59).ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupLP, str);

            uibuf[0] = data[34];
            uibuf[1] = data[33];
            uival = System.BitConverter.ToUInt16(uibuf, 0);
            // Any nonzero value counts as used.
            UpdateTextBlock(txtSetupDefrostEndingUse, uival == 0 ? Res2Str("unused") : Res2Str("used"));


            uibuf[0] = data[36];
            uibuf[1] = data[35];
            // Signed tenths like the set temperature, so a defrost end temperature below zero
            // decodes correctly.
            ival = System.BitConverter.ToInt16(uibuf, 0);
            dval = (double)ival * 0.1;
            str = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostEndingTemper, str);

            // Same signed single-byte encoding as the inner sensor calibration, taken from the low
            // byte of word 17.
            bval = (sbyte)data[38];
            dval = (double)bval * 0.1;
            str = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostSensorTemperCal, str);


            #endregion UPDATE_MONITORING_VALUE

            #region SET_UI_CONTROL_BUTTON
            // data[54] and data[40] are the low bytes of words 25 and 18. Each call gets one of
            // these bytes and a bit value: 1 for power, 2 for defrost.
            SetImagePowerButton(imgPower, data[54], 1);
            SetImageDefrostButton(imgForcedDefrost, data[40], 2);
            #endregion SET_UI_CONTROL_BUTTON

            #region SET_STATUS_LED_ON_OFF            
            // Bits 2, 4, 8, 16, 32 and 64 of data[40] drive one system LED each; bit 1 of data[40]
            // is not used here.
            SetLEDForSystem(data[40], 2, imgSystemDefrost);
            SetLEDForSystem(data[40], 4, imgSystemSol);
            SetLEDForSystem(data[40], 8, imgSystemComp);
            SetLEDForSystem(data[40], 16, imgSystemFan);
            SetLEDForSystem(data[40], 32, imgSystemDefrostHeater);
            SetLEDForSystem(data[40], 64, imgSystemRoomHeater);
            // The remote-stop LED takes bit 2 of data[54], the byte the power button also reads.
            SetLEDForSystem(data[54], 2, imgSystemRemoteStop);

            #endregion SET_STATUS_LED_ON_OFF        

            #region UPDATE_ANIMATION
            // The defrost animation runs when any of bits 2, 32 or 64 is set, so the heater bits
            // alone start it. Example: data[40] = 0x0C (bits 4 and 8) turns on the solenoid valve,
            // compressor, condenser and pipe, and leaves defrost and evaporator off.
            if((data[40] & 2) > 0 || (data[40] & 32) > 0 || (data[40] & 64) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            if ((data[40] & 4) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            // Compressor and condenser always switch together on bit 8.
            if ((data[40] & 8) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }
            
            // The pipe animation follows either bit 4 or bit 8.
            if ((data[40] & 4) > 0 || (data[40] & 8) > 0)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            if ((data[40] & 16) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);
            #endregion UPDATE_ANIMATION

            #region SET_WARN_LED
            // Warning bits are spread over two bytes: all eight bits of data[42] and bits 1–32 of
            // data[41].
            SetLEDForWarning(data[42], 1, imgWarnInnerSensor);
            SetLEDForWarning(data[42], 2, imgWarnFan);
            SetLEDForWarning(data[42], 4, imgWarnComp);
            SetLEDForWarning(data[42], 8, imgWarnReverse);
            SetLEDForWarning(data[42], 16, imgWarnDefrostHeater);
            SetLEDForWarning(data[42], 32, imgWarnLP);
            SetLEDForWarning(data[42], 64, imgWarnLowTemper);
            SetLEDForWarning(data[42], 128, imgWarnHighTemper);

            SetLEDForWarning(data[41], 1, imgWarnDefrostSensor);
            SetLEDForWarning(data[41], 2, imgWarnLPUnstable);
            SetLEDForWarning(data[41], 4, imgWarnHP);
            SetLEDForWarning(data[41], 8, imgWarnOP);
            SetLEDForWarning(data[41], 16, imgWarnOverCooling);
            SetLEDForWarning(data[41], 32, imgWarnINT);

            // The door warning takes the whole byte data[56], with no bit value.
            SetLEDDoorOpen(data[56], imgWarnDoorOpen);
            #endregion SET_WARN_LED
            #region GET_CURRENT_INNER_TEMPERATURE

            uibuf[0] = data[44];
            uibuf[1] = data[43];
            ival = System.BitConverter.ToInt16(uibuf, 0);
            dval = (double)ival * 0.1;
            // Kept for the graph, which is updated last, after all the texts.
            graph_data = dval;
            // F1 always shows one decimal (25 shows 25.0℃), unlike the setting texts above, which
            // use the default ToString.
            str = string.Format("{0:F1}℃", dval);
            UpdateTextBlock(curInnerTemper, str);

            uibuf[0] = data[46];
            uibuf[1] = data[45];
            ival = System.BitConverter.ToInt16(uibuf, 0);
            dval = (double)ival * 0.1;
            str = string.Format("{0:F1}℃", dval);
            UpdateTextBlock(curDefrostTemper, str);
            #endregion GET_CURRENT_INNER_TEMPERATURE


            // While defrost bit 2 is set, the line shows the minutes left until defrost stops,
            // from data[52]. Otherwise it shows the hours and minutes until the next defrost, from
            // data[48] and data[50]. Each is a single low byte, so each count is 0–255.
            if((data[40] & 2) > 0)
            {
                UpdateTextBlock(txtDefrostingTime, string.Format("{0} : {1}{2}", Res2Str("remain_time_stop_to_defrost"), data[52], Res2Str("minute")));
            }
            else
            {
                UpdateTextBlock(txtDefrostingTime, string.Format("{0} : {1}{2} {3}{4}",
                    Res2Str("remain_time_start_to_defrost"), data[48], Res2Str("hours"), data[50], Res2Str("minute")));
            }

            #region SCHEDULE

            // 0 is unused, 1 is used, and any other value shows a fixed fallback text.
            uibuf[0] = data[72];
            uibuf[1] = data[71];
            uival = System.BitConverter.ToUInt16(uibuf, 0);
            if (uival == 0)
                str = Res2Str("unused");
            else if(uival == 1)
                str = Res2Str("used");
            else
                str = "Unkown";
            UpdateTextBlock(txtSetupScheduleEnable, str);

            // Times are two separate bytes, not one 16-bit number: data[73] is the hour and
            // data[74] the minute, so 0x08,0x1E shows 8 hours 30 minutes. The usual swap into
            // uibuf puts the hour in uibuf[1].
            uibuf[0] = data[74];
            uibuf[1] = data[73];
            str = string.Format("{0}{1} ", uibuf[1], Res2Str("hour"));
            str += string.Format("{0}{1}", uibuf[0], Res2Str("minute"));
            UpdateTextBlock(txtSetupScheduleStartTime, str);

            uibuf[0] = data[76];
            uibuf[1] = data[75];
            str = string.Format("{0}{1} ", uibuf[1], Res2Str("hour"));
            str += string.Format("{0}{1}", uibuf[0], Res2Str("minute"));
            UpdateTextBlock(txtSetupScheduleFinishTime, str);
            #endregion SCHEDULE

            // Queued on the dispatcher, so the point is added after UpdateUI returns.
            UpdateRealtimeGraph(graph_data);
        }

        /// <summary>
        /// 실시간 그래프에 새로운 데이타를 입력한다.
        /// </summary>
        /// <param name="value1"></param>
        private void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke does not wait. Whatever thread calls UpdateUI, the collection the
            // plotter reads is changed only on the plotter's own thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1);

        /// <summary>
        /// 실시간 그래프에 새로운 데이타를 입력한다.
        /// </summary>
        /// <param name="value1"></param>
        private void UpdateRealtimeGraphCall(double value1)
        {
            // Taken once and used as the new point's time; the trimming below reads DateTime.Now
            // again.
            DateTime curDate = DateTime.Now;
            RealtimeGraphItem item;

            try
            {
                // Drops points from the front while the oldest one is older than
                // RealtimeGraphWidth * 60 seconds, so the width is in minutes: with 10, points
                // older than 600 s go. Stopping at the first recent point works because the items
                // stay in time order.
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
                    else
                        break;
                }

                // A point whose time is not later than the last point's is dropped. This keeps the
                // collection in strictly increasing time order, which the trimming loop relies on.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (curDate <= item.Date) return;
                }

                {
                    RealtimeGraphItem newItem = new RealtimeGraphItem()
                    {
                        Date = curDate,
                        Rate = value1
                    };

                    rtgraph_col1.Add(newItem);
                }
            }
            catch(Exception ex)
            {
                // Any exception is logged with its message and stack trace, and the point is lost;
                // nothing is rethrown to the dispatcher.
                Util.Logging.PrintLog("DV_UC1CycleSepV25::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Setters pass the title, the shown text, the unit, a command code, a scale, the range
        /// text and its bounds. A scale of 10 matches the tenths that UpdateUI decodes. Codes
        /// 200–217 follow the packet words, so code 200+n belongs to word n: here code 200 is word
        /// 0 at data[3] and data[4].
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"),
            txtSetupTemper.Text,
            "℃", 200,
            10, string.Format("{0}:-45~80℃", Res2Str("range")), -45, 80
            );
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"),
            txtSetupCoolingTolerance.Text,
            "℃", 201,
            10, string.Format("{0}:0.2~9.9℃", Res2Str("range")), 0.2, 9.9
            );
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"),
            txtSetupHeatingTolerance.Text,
            "℃", 202,
            10, string.Format("{0}:0.2~9.9℃", Res2Str("range")), 0.2, 9.9
            );
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
           
            // SingleMatchedValue adds one special value, here raw 0 labelled unused, plus a flag
            // telling whether recent_data[3] currently holds that 0. Index 3 lines up with word 3,
            // which UpdateUI reads from data[9] and data[10].
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"),
            txtSetupDefrostCycle.Text,
            Res2Str("hours"), 203,
            1, string.Format("{0}:1~24{1}", Res2Str("range"), Res2Str("hours")), 1, 24, false, 0, Res2Str("unused"), controller.recent_data[3] == 0
            );
        }


        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            // Plain range 1–59 minutes with scale 1 and no special value.
            SetupControllerValue(Res2Str("defrost_time"),
            txtSetupDefrostTime.Text,
            Res2Str("minute"), 204,
            1, string.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("minute")), 1, 59
            );
        }

        private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern for both delays, with recent_data[5] and recent_data[6]; UpdateUI also
            // shows 0 as unused for each.
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"),
            txtSetupAirBlowDelay.Text,
            Res2Str("sec"), 205,
            1, string.Format("{0}:1~240{1}", Res2Str("range"), Res2Str("sec")), 1, 240, false, 0, Res2Str("unused"), controller.recent_data[5] == 0
            );
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"),
            txtSetupCoolingDelay.Text,
            Res2Str("sec"), 206,
            1, string.Format("{0}:1~360{1}", Res2Str("range"), Res2Str("sec")), 1, 360, false, 0, Res2Str("unused"), controller.recent_data[6] == 0
            );
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // These two pass true where the delay handlers pass false, use scale 10 and the range
            // 0.1–80.0℃, and keep 0 as the unused value that UpdateUI shows for 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"),
            txtSetupLowTemper.Text,
            "℃", 207,
            10, string.Format("{0}:0.1~80.0℃", Res2Str("range")), 0.1, 80, true, 0, Res2Str("unused"), controller.recent_data[7] == 0
            );
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"),
            txtSetupHighTemper.Text,
            "℃", 208,
            10, string.Format("{0}:0.1~80.0℃", Res2Str("range")), 0.1, 80, true, 0, Res2Str("unused"), controller.recent_data[8] == 0
            );
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // The list keys are the raw values that UpdateUI maps to the same labels, so the list
            // and the display agree. recent_data[9] supplies the current selection.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("comp_run_time"));

            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[9], 209,
                true, items
                );
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            // 0 is manual and 1 is auto; UpdateUI shows every nonzero value as auto.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[10], 210,
                true, items
                );
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Here the special value 0 is labelled LP, the same text UpdateUI shows for 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"),
            txtSetupPumpDown.Text,
            Res2Str("sec"), 211,
            1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, "LP", controller.recent_data[11] == 0
            );
        }

        private void btnSetupInnerSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibrations go through ParameterSetupControllerValue rather than
            // SetupControllerValue. The signed range -9.9 to 9.9 at scale 10 matches the signed
            // byte that UpdateUI reads.
            ParameterSetupControllerValue(Res2Str("sensor_cal"),
            txtSetupInnerSensorTemperCal.Text,
            "℃", 212,
            10, string.Format("{0}:-9.9~9.9℃", Res2Str("range")), -9.9, 9.9
            );
        }

        private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
        {
            // 0 is unused and 1–250 are seconds, with recent_data[13] supplying the zero flag.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"),
            txtSetupCompWarning.Text,
            Res2Str("sec"), 213,
            1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[13] == 0
            );
        }

        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            // Builds the minute choices of the LP encoding: key 0 is unused and keys 60–119 are
            // 1–60 minutes (i = 0 gives key 60, shown as 1 minute). Seconds 1–59 come from the
            // numeric range instead, so together they cover raw values 0–119.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            for (int i = 0; i < 60; i++)
            {
                items.Add(i + 60, string.Format("{0}{1}", i + 1, Res2Str("minute")));
            }
            SetupControllerValue_MultiMatchedValue(Res2Str("lp_alarm"),
            txtSetupLP.Text,
            Res2Str("sec"), 214,
            1, string.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("sec")), 1, 59, true, items, controller.recent_data[14]
            );
        }

        private void btnSetupDefrostEndingUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // 0 is unused and 1 is used, with recent_data[15] as the current selection and command
            // 215.
            SetupControllerListValue(Res2Str("defrost_fin_set_temp"), controller.recent_data[15], 215,
                true, items
                );
        }

        private void btnSetupDefrostEndingTemper_Click(object sender, RoutedEventArgs e)
        {
            // Signed tenths from -45 to 80℃, sent through ParameterSetupControllerValue like the
            // calibrations.
            ParameterSetupControllerValue(Res2Str("defrost_end_temper"),
            txtSetupDefrostEndingTemper.Text,
            "℃", 216,
            10, string.Format("{0}:-45~80℃", Res2Str("range")), -45, 80
            );
        }

        private void btnSetupDefrostSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_temper_cal"),
            txtSetupDefrostSensorTemperCal.Text,
            "℃", 217,
            10, string.Format("{0}:-9.9~9.9℃", Res2Str("range")), -9.9, 9.9
            );
        }

        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Without a controller the image shows an error and returns before the call below
            // reads controller.recent_data.
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }
            // Passes word 25 (whose low byte is data[54]) and word 18 (whose low byte is data[40])
            // with command 218, the same code the forced-defrost image uses.
            SetupChangePowerValue((UInt16)controller.recent_data[25], 1, 218, 1, (UInt16)controller.recent_data[18]);
        }

        private void imgForcedDefrost_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }
            // Bit value 2 is the defrost bit that UpdateUI tests in data[40].
            SetupChangeDefrostValue(218, (UInt16)controller.recent_data[18], 2);
        }

        private void btnSetupScheduleEnable_click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Command 234 pairs with recent_data[34], the word UpdateUI reads from data[71] and
            // data[72].
            SetupControllerListValue(Res2Str("use_schedule"), controller.recent_data[34], 234,
                true, items
                );
        }

        private void btnSetupScheduleStartTime_click(object sender, RoutedEventArgs e)
        {
            // Normal users cannot change schedule times; this check comes before anything reads
            // the controller.
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The button's content must be a StackPanel with at least two children, and its first
            // child must be a TextBlock; if any of this fails, the click does nothing. That
            // TextBlock's text is passed to the dialog as the current time.
            Button btn = sender as Button;
            if (btn == null) return;

            StackPanel contentPanel = btn.Content as StackPanel;
            if (contentPanel == null) return;

            if (contentPanel.Children.Count < 2) return;

            TextBlock time = contentPanel.Children[0] as TextBlock;
            if (time == null) return;

            // The stored word holds the hour in its high byte and the minute in its low byte,
            // matching data[73] and data[74]: 0x081E gives hour 8 and minute 30.
            byte hour = (byte)(controller.recent_data[35] >> 8);
            byte minute = (byte)(controller.recent_data[35] & 0xFF);

            // Times cannot be changed while the controller is running; otherwise the dialog gets
            // command 235.
            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerTwoBytesTimeValue24(time.Text, hour, minute, 235);
        }

        private void btnSetupScheduleFinishTime_click(object sender, RoutedEventArgs e)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            Button btn = sender as Button;
            if (btn == null) return;

            StackPanel contentPanel = btn.Content as StackPanel;
            if (contentPanel == null) return;

            if (contentPanel.Children.Count < 2) return;

            TextBlock time = contentPanel.Children[0] as TextBlock;
            if (time == null) return;

            // Same as the start time, using word 36 and command 236.
            byte hour = (byte)(controller.recent_data[36] >> 8);
            byte minute = (byte)(controller.recent_data[36] & 0xFF);

            if (controller.IsRunning)
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerTwoBytesTimeValue24(time.Text, hour, minute, 236);
        }

        public override void InitializeUI()
        {
            #region INIT_ANIMATION            
            // Stops the equipment animations before the controls are cleared.
            RunAnimation(ani, false);
            #endregion INIT_ANIMATION

            #region INIT_SET_CONTROLS                        
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);
            #endregion INIT_SET_CONTROLS

            #region INIT_STATUS_LED          
            SetLEDForSystem(0, 0, imgSystemDefrost);
            SetLEDForSystem(0, 0, imgSystemSol);
            SetLEDForSystem(0, 0, imgSystemComp);
            SetLEDForSystem(0, 0, imgSystemFan);
            SetLEDForSystem(0, 0, imgSystemDefrostHeater);
            SetLEDForSystem(0, 0, imgSystemRoomHeater);
            SetLEDForSystem(0, 0, imgSystemRemoteStop);

            // The warning LEDs are reset through SetLEDForSystem with zeros, the same way as the
            // system LEDs above.
            SetLEDForSystem(0, 0, imgWarnInnerSensor);
            SetLEDForSystem(0, 0, imgWarnFan);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnReverse);
            SetLEDForSystem(0, 0, imgWarnDefrostHeater);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnDefrostSensor);
            SetLEDForSystem(0, 0, imgWarnLPUnstable);
            SetLEDForSystem(0, 0, imgWarnHP);
            SetLEDForSystem(0, 0, imgWarnOP);
            SetLEDForSystem(0, 0, imgWarnOverCooling);
            SetLEDForSystem(0, 0, imgWarnINT);
            SetLEDForSystem(0, 0, imgWarnDoorOpen);
            #endregion INIT_STATUS_LED

            #region INIT_REMAIN_TIME
            // Empty strings clear every text that UpdateUI fills, so values from an earlier packet
            // do not remain on screen.
            UpdateTextBlock(txtDefrostingTime, "");
            #endregion INIT_REMAIN_TIME            

            UpdateTextBlock(curInnerTemper, "");
            UpdateTextBlock(curDefrostTemper, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupAirBlowDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupInnerSensorTemperCal, "");
            UpdateTextBlock(txtSetupCompWarning, "");
            UpdateTextBlock(txtSetupLP, "");
            UpdateTextBlock(txtSetupDefrostEndingUse, "");
            UpdateTextBlock(txtSetupDefrostEndingTemper, "");
            UpdateTextBlock(txtSetupDefrostSensorTemperCal, "");

            UpdateTextBlock(txtSetupScheduleEnable, "");
            UpdateTextBlock(txtSetupScheduleStartTime, "");
            UpdateTextBlock(txtSetupScheduleFinishTime, "");
        }
        #endregion PART_METHOD
    }
}
