/*
 * Shows the live state of one refrigeration controller and lets the user change its settings.
 * UpdateUI decodes a received byte frame into setting text, load and warning LEDs, equipment
 * animations, the current temperatures and a defrost countdown. It then hands the inner
 * temperature to a one-series realtime chart whose points live in rtgraph_col1. Each setup button
 * opens an edit dialog through a base-class helper, passing the text UpdateUI last showed and a
 * value from controller.recent_data. InitializeUI blanks every field and LED that UpdateUI fills.
 */
using Common;
using Facilities;
using Newtonsoft.Json;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using Util;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using System.Windows.Media;
using System.Collections.ObjectModel;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_UC1CycleINVERTERLG_V100.xaml
    /// </summary>
    public partial class DV_UC1CycleINVERTERLG_V100 : BaseDetailView
    {
        #region Member
        /// <summary>
        /// Chart points for the inner temperature, kept in ascending Date order. The plot's data
        /// source wraps this same instance, and UpdateRealtimeGraphCall appends to its end and
        /// trims from its start.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        #endregion

        #region ConStructor
        //각각의 객체가 생성될 때 , 자동으로 구성 요소를 초기화
        public DV_UC1CycleINVERTERLG_V100()
        {
            // Built without a controller, so controller stays unset; the power and defrost image
            // handlers check for that before using it.
            InitializeComponent();
            Init();
        }

        public DV_UC1CycleINVERTERLG_V100(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            // The header text is set before controller is assigned and before Init builds the
            // chart.
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }
        /// <summary>
        /// Adds exactly one line graph (orange, thickness 2, legend text from the "temper"
        /// resource) bound to a new rtgraph_col1, so UpdateUI feeds a single series.
        /// </summary>
        private void Init()
        {
            Color[] brushes = { Color.FromRgb(255, 161, 000) };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), brushes[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>구성된 코드를 통해, 화면에 선을 출력해 준다.</summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // The source wraps the caller's collection rather than a copy, so later Add and
            // RemoveAt calls on rtgraph_col1 are what the plotter draws.
            EnumerableDataSource<RealtimeGraphItem> rds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is the sample time turned into the date axis's numeric scale; Y is the stored
            // temperature.
            rds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            rds.SetYMapping(ci => ci.Rate);
            return rds;
        }
        #endregion

        #region Update UI
        /// <summary>
        /// 화면에 출력되는 내용을 실제 제어기에 맞춰 설정되는 부분.
        /// </summary>
        /// <param name="data">통신을 통해 전달받은 byte형 배열까지 변환된 데이터</param>
        public override void UpdateUI(Byte[] data)
        {
            // Null or empty frames leave the screen as it is. Longer frames are indexed up to
            // data[56] with no further length check.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            double tempDbl;
            ushort maxtemp;
            string value;
            Byte[] arrByte = new Byte[2];

            // 온도설정
            arrByte[0] = data[4]; arrByte[1] = data[3];
            // Each setting is a two-byte field starting at data[3], with the lower index as the
            // high byte: the pair is reversed before BitConverter, which reads little-endian on a
            // little-endian host. Example: data[3]=0xFF, data[4]=0x38 gives 0xFF38 = -200, shown
            // as -20℃.
            Int16 temper = BitConverter.ToInt16(arrByte, 0);        // -450~850
            // Fields stored in tenths of a degree are multiplied by 0.1; the matching setup
            // handlers pass 10.0, the reciprocal.
            tempDbl = temper * 0.1;                                 // -45.x~85.0
            value = tempDbl.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, value);

            // 냉각온도편차~ -9.9℃ ~ 9.9℃
            arrByte[0] = data[6]; arrByte[1] = data[5];
            temper = BitConverter.ToInt16(arrByte, 0);
            tempDbl = temper * 0.1;
            value = tempDbl.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, value);

            // 난방온도편차
            arrByte[0] = data[8]; arrByte[1] = data[7];
            temper = BitConverter.ToInt16(arrByte, 0);
            tempDbl = temper * 0.1;
            value = tempDbl.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingTolerance, value);

            // 제상주기 1~24시간 or 사용안함
            arrByte[0] = data[10]; arrByte[1] = data[9];
            // A defrost cycle of 0 is shown as the "unused" text; any other value is shown as
            // hours.
            maxtemp = BitConverter.ToUInt16(arrByte, 0);
            if (maxtemp == 0)
                value = Res2Str("unused");
            else
                value = maxtemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle, value);

            // 제상시간 1분~59분
            arrByte[0] = data[12]; arrByte[1] = data[11];
            maxtemp = BitConverter.ToUInt16(arrByte, 0);
            value = maxtemp.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, value);

            // 제상시 송풍지연
            arrByte[0] = data[14]; arrByte[1] = data[13];
            // The seconds text is built first but only used when the value is non-zero; 0 shows
            // "unused".
            maxtemp = BitConverter.ToUInt16(arrByte, 0);
            value = maxtemp.ToString() + Res2Str("sec");
            if (maxtemp == 0)
                UpdateTextBlock(txtSetupAirBlowDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAirBlowDelay, value);

            // 제상시 냉각지연
            arrByte[0] = data[16]; arrByte[1] = data[15];
            maxtemp = BitConverter.ToUInt16(arrByte, 0);
            value = maxtemp.ToString() + Res2Str("sec");
            if (maxtemp == 0)
                UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingDelay, value);

            // 저온알람설정
            arrByte[0] = data[18]; arrByte[1] = data[17];
            maxtemp = BitConverter.ToUInt16(arrByte, 0);
            // The alarm fields are read unsigned, so a 0.1-scaled value can only be <= 0 when the
            // raw word is 0, which then shows "unused". Example: raw 155 shows 15.5℃.
            tempDbl = maxtemp * 0.1;
            tempDbl = (Math.Round(tempDbl, 2));
            if (tempDbl <= 0)
                value = Res2Str("unused");
            else
                value = tempDbl.ToString() + "℃";
            UpdateTextBlock(txtSetupLowTemper, value);

            // 고온알람설정
            arrByte[0] = data[20]; arrByte[1] = data[19];
            maxtemp = BitConverter.ToUInt16(arrByte, 0);
            tempDbl = maxtemp * 0.1;
            tempDbl = (Math.Round(tempDbl, 2));
            if (tempDbl <= 0)
                value = Res2Str("unused");
            else
                value = tempDbl.ToString() + "℃";
            UpdateTextBlock(txtSetupHighTemper, value);

            // 제상 방식
            arrByte[0] = data[22]; arrByte[1] = data[21];
            // Only 0, 1 and 2 have a label. Any other value leaves the previous text in place,
            // unlike the air blow type below, which shows "Unknown".
            maxtemp = BitConverter.ToUInt16(arrByte, 0);
            if (maxtemp == 0)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("natural"));
            else if (maxtemp == 1)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("heater"));
            else if (maxtemp == 2)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("comp_run_time"));

            // 송풍 방식
            arrByte[0] = data[24]; arrByte[1] = data[23];
            maxtemp = BitConverter.ToUInt16(arrByte, 0);
            if (maxtemp == 0)
                UpdateTextBlock(txtSetupAirBlowType, Res2Str("manual"));
            else if (maxtemp == 1)
                UpdateTextBlock(txtSetupAirBlowType, Res2Str("auto"));
            else
                UpdateTextBlock(txtSetupAirBlowType, "Unknown");

            // 펌프다운시간
            arrByte[0] = data[26]; arrByte[1] = data[25];
            maxtemp = BitConverter.ToUInt16(arrByte, 0);
            // A pump-down time of 0 is shown as "LP" instead of a time.
            UpdateTextBlock(txtSetupPumpDown, (maxtemp == 0) ? "LP" : (maxtemp.ToString() + Res2Str("sec")));

            // 내부센서보정~		-9.9도 ~ 9.9도
            sbyte sngval;
            // Only the low byte of this field is read, as a signed byte; data[27] is ignored.
            // Example: 0xF6 becomes -10, shown as -1℃.
            sngval = (sbyte)data[28];
            tempDbl = sngval * 0.1;
            value = tempDbl.ToString() + "℃";
            UpdateTextBlock(txtSetupInnerSensorTemperCal, value);

            // 압축기기동경고설정	1초~250초
            arrByte[0] = data[30]; arrByte[1] = data[29];
            maxtemp = BitConverter.ToUInt16(arrByte, 0);
            if (maxtemp == 0)
                value = Res2Str("unused");
            else
                value = maxtemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompWarning, value);

            // LP 설정
            arrByte[0] = data[32]; arrByte[1] = data[31];
            // One number holds two units. 1 to 59 are seconds; from 60 on, the minutes are value
            // minus 59, so 60 shows 1 minute and 119 shows 60 minutes. This matches the list keys
            // built in btnSetupLP_Click.
            maxtemp = BitConverter.ToUInt16(arrByte, 0);
            if (maxtemp == 0)
                value = Res2Str("unused");
            else if (maxtemp <= 59)
                value = maxtemp.ToString() + Res2Str("sec");
            else
                value = (maxtemp - 59).ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupLP, value);

            // 제상마감 온도 사용
            arrByte[0] = data[34]; arrByte[1] = data[33];
            maxtemp = BitConverter.ToUInt16(arrByte, 0);
            UpdateTextBlock(txtSetupDefrostEndingUse, (maxtemp == 0) ? "사용안함" : Res2Str("used"));

            // 제상 마감온도
            arrByte[0] = data[36]; arrByte[1] = data[35];
            // Same signed, tenth-of-a-degree decoding as the set temperature above.
            temper = BitConverter.ToInt16(arrByte, 0);        // -450~850
            tempDbl = temper * 0.1;                                 // -45.x~85.0
            value = tempDbl.ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostEndingTemper, value);

            // 제상온도 보정~ -9.9℃ ~ 9.9℃
            sngval = (sbyte)data[38];
            tempDbl = sngval * 0.1;
            value = tempDbl.ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostSensorTemperCal, value);

            // 부하상태 정보 및 return air
            SetImagePowerButton(imgPower, data[40], 1);
            SetImageDefrostButton(imgForcedDefrost, data[40], 2);

            SetLEDForSystem(data[40], 2, imgSystemDefrost);             // 제상
            SetLEDForSystem(data[40], 4, imgSystemSol);                 // 솔레노이드밸브
            SetLEDForSystem(data[40], 8, imgSystemComp);                // 압축기
            SetLEDForSystem(data[40], 16, imgSystemFan);                // 증발팬
            SetLEDForSystem(data[40], 32, imgSystemDefrostHeater);      // 제상히터
            SetLEDForSystem(data[40], 64, imgSystemRoomHeater);         // 실내팬히터
            // The remote stop LED comes from a separate byte, data[54], bit 2, not from the load
            // status byte.
            SetLEDForSystem(data[54], 2, imgSystemRemoteStop);          // 원격중지

            // 설비 동작 명령 모니터링 진행
            //제상, 제상+ 솔레노이드, 제상히터					
            if ((data[40] & 2) > 0 || (data[40] & 32) > 0 || (data[40] & 64) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            //	솔레노이드밸브										
            if ((data[40] & 4) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            //	압축기												
            if ((data[40] & 8) > 0) {
                // Compressor and Condensor are switched together by bit 8. Defrost runs when any
                // of bits 2, 32 or 64 is set, and Pipe when bit 4 or 8 is set, so one bit can
                // drive several animations.
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }
            //응축기													
            if ((data[40] & 4) > 0 || (data[40] & 8) > 0)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            //	증발팬												
            if ((data[40] & 16) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // 부하 경고상태 정보
            SetLEDForWarning(data[42], 1, imgWarnInnerSensor);          // 실내센서
            // Warnings span two bytes: data[42] holds the first eight flags (masks 1 to 128), and
            // data[41] holds six more in masks 1 to 32.
            SetLEDForWarning(data[42], 2, imgWarnFan);                  // 팬경고
            SetLEDForWarning(data[42], 4, imgWarnComp);                 // 압축기경고
            SetLEDForWarning(data[42], 8, imgWarnReverse);              // 리버스경고
            SetLEDForWarning(data[42], 16, imgWarnDefrostHeater);       // 제상히터경고
            SetLEDForWarning(data[42], 32, imgWarnLP);                  // LP
            SetLEDForWarning(data[42], 64, imgWarnLowTemper);           // 저온
            SetLEDForWarning(data[42], 128, imgWarnHighTemper);         // 고온
            SetLEDForWarning(data[41], 1, imgWarnDefrostSensor);        // 제상센서
            SetLEDForWarning(data[41], 2, imgWarnLPUnstable);           // LP불안정
            SetLEDForWarning(data[41], 4, imgWarnHP);                   // HP
            SetLEDForWarning(data[41], 8, imgWarnOP);                   // OP
            SetLEDForWarning(data[41], 16, imgWarnOverCooling);         // OverCooling
            SetLEDForWarning(data[41], 32, imgWarnINT);                 // _INT

            // The door switch LED is given the whole data[56] byte, with no mask.
            SetLEDDoorOpen(data[56], imgWarnDoorOpen);                  // 도어스위치

            // 실내온도, 제상온도표시
            Byte[] arrTemp16 = new Byte[2];
            // The current inner and defrost temperatures use the same reversed-pair, signed,
            // tenths decoding as the settings, formatted with one decimal. Example: data[43]=0x00,
            // data[44]=0xFA gives 250, shown as "25.0℃".
            arrTemp16[0] = data[44];
            arrTemp16[1] = data[43];
            Int16 i16 = BitConverter.ToInt16(arrTemp16, 0);
            double curInnertmp = i16 * 0.1;
            string str = string.Format("{0:F1}℃", curInnertmp);   //실내온도
            UpdateTextBlock(curInnerTemper, str);


            arrTemp16[0] = data[46];
            arrTemp16[1] = data[45];
            i16 = BitConverter.ToInt16(arrTemp16, 0);
            double curDefrosttmp = i16 * 0.1;
            str = string.Format("{0:F1}℃", curDefrosttmp);      // 제상온도
            UpdateTextBlock(curDefrostTemper, str);

            // 제상상태표시:	
            // data[48] 다음제상까지시간
            // data[50] 다음제상까지분
            // data[52]	제상까지남은시간
            if ((data[40] & 2) > 0)							// 제상중일때
            {
                // While defrost bit 2 is set, only the remaining minutes in data[52] are shown.
                // Otherwise the hours and minutes to the next defrost come from data[48] and
                // data[50]; each is a single byte.
                str = string.Format("제상종료까지 {0}분 남음", data[52]);
                UpdateTextBlock(txtDefrostingTime, str);
            }
            else												// 제상중이 아닐때
            {
                str = string.Format("제상시작까지 {0}시간 {1}분 남음", data[48], data[50]);
                UpdateTextBlock(txtDefrostingTime, str);
            }

            // Only the inner temperature is charted; the defrost temperature is shown as text
            // only.
            UpdateRealtimeGraph(curInnertmp);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1);
        /// <summary>
        /// Queues the chart update on the plotter's dispatcher and returns without waiting, so
        /// rtgraph_col1 is only changed on the thread that owns the plot, whichever thread called
        /// UpdateUI.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            realtimePlotter.Dispatcher.BeginInvoke(
                new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                new object[] { value1 }
            );
        }

        /// <summary>
        /// The timestamp is taken once, when the queued call runs, not when the frame arrived. Any
        /// exception is logged and dropped, so one bad update does not stop later ones.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            DateTime datetime = DateTime.Now;
            try
            {
                // Removes points from the front while the oldest is older than the chart width.
                // RealtimeGraphWidth is multiplied by 60 to get seconds, so a width of 10 keeps
                // 600 seconds. Stopping at the first point still inside the window is only correct
                // because points stay in time order.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // A sample whose time is not later than the last point is skipped. This keeps Date
                // strictly increasing, which the front trim depends on; two calls within the same
                // clock tick add only one point.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[(rtgraph_col1.Count - 1)];
                    if (datetime <= item.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem
                {
                    Date = datetime,
                    Rate = value1
                });
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace with the class and method name as prefix.
                Logging.PrintLog("DV_UC1CycleINVERTERLG_V100::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        #endregion

        #region Event Handler
        //설정변경화면으로 진행하는 함수
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Each setup handler passes the dialog title, the text UpdateUI last showed, a unit, a
            // code from the series 0xC8 to 0xD9 (one per setting, in UpdateUI's field order), a
            // scale, a range hint and the min and max.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 0xC8, 10.0, "범위:-45~80℃", -45, 80);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 0xC9, 10.0, "범위:0.2~9.9℃", 0.2, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The variants with a trailing condition also pass a flag, a 0 value and the "unused"
            // label, plus whether the matching recent_data entry is 0. That entry is the one
            // UpdateUI shows as "unused".
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 0xCA, 10.0, "범위:0.2~9.9℃", 0.2, 9.9, false, 0f, Res2Str("unused"), controller.recent_data[2] == 0);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // The recent_data indices used by these handlers follow the order of UpdateUI's
            // two-byte fields: index n sits where UpdateUI reads data[3+2n] and data[4+2n]. For
            // example, 3 lines up with the defrost cycle at data[9..10].
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 0xCB, 1, "범위:1~24시간", 1, 24, false, 0f, Res2Str("unused"), controller.recent_data[3] == 0);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 0xCC, 1, "범위:1~59분", 1, 59);
        }

        private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupAirBlowDelay.Text, Res2Str("sec"), 0xCD, 1, "범위:1~240초", 1, 240f, false, 0f, Res2Str("unused"), controller.recent_data[5] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupCoolingDelay.Text, Res2Str("sec"), 0xCE, 1, "범위:1~360초", 1, 360f, false, 0f, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // The low and high alarm handlers pass true where the tolerance, cycle and delay
            // handlers pass false, and use a 0.1 to 80.0 range in tenths (scale 10.0).
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", 0xCF, 10.0, "범위:0.1~80.0℃", 0.1, 80f, true, 0f, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHighTemper.Text, "℃", 0xD0, 10.0, "범위:0.1~80.0℃", 0.1, 80f, true, 0f, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // The list keys 0, 1 and 2 are the same raw values UpdateUI maps to these three
            // labels, so the value from recent_data[9] selects the current entry.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("comp_run_time"));

            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[9], 0xD1, true, items);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[10], 0xD2, true, items);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Pump down uses "LP" as its special label for 0, the same text UpdateUI shows for a
            // raw 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 0xD3, 1, "범위:1~250초", 1, 250, true, 0, "LP", controller.recent_data[11] == 0);
        }

        private void btnSetupInnerSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            // The two sensor offsets and the defrost ending temperature go through
            // ParameterSetupControllerValue instead of SetupControllerValue, with the integer
            // scale 10.
            ParameterSetupControllerValue(Res2Str("sensor_cal"), txtSetupInnerSensorTemperCal.Text, "℃", 0xD4, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupCompWarning.Text, Res2Str("sec"), 0xD5, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[13] == 0);
        }

        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            // Keys 60 to 119 stand for 1 to 60 minutes, matching UpdateUI's value-minus-59 rule.
            // Keys 1 to 59 are left to the numeric 1–59 second range passed below.
            for (int i = 0; i < 60; i++)
            {
                items.Add(i + 60, String.Format("{0}분", i + 1));
            }

            // The multi-match helper gets the numeric range and the list together, plus the
            // current raw value from recent_data[14].
            SetupControllerValue_MultiMatchedValue(Res2Str("lp_alarm"), txtSetupLP.Text, Res2Str("sec"), 0xD6, 1, "범위:1~59초", 1, 59, true, items, controller.recent_data[14]);
        }

        private void btnSetupDefrostEndingUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // The dialog title here is a fixed string rather than a resource lookup.
            SetupControllerListValue("제상마감온도사용", controller.recent_data[15], 0xD7, true, items);
        }

        private void btnSetupDefrostEndingTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_end_temper"), txtSetupDefrostEndingTemper.Text, "℃", 0xD8, 10, "범위:-45~75℃", -45, 75);
        }

        private void btnSetupDefrostSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_temper_cal"), txtSetupDefrostSensorTemperCal.Text, "℃", 0xD9, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Only this handler and the forced-defrost handler check for a missing controller.
            // They show an error box and send nothing.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // 218 (0xDA) follows the 0xC8–0xD9 setup codes. recent_data[18] lines up with the load
            // status word at data[39..40], and the last argument is the same mask UpdateUI passes
            // with data[40] for the power image (1). The defrost image uses 2.
            SetupChangePowerValue(218, (ushort)controller.recent_data[18], 1);
        }

        private void imgForcedDefrost_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangeDefrostValue(218, (ushort)controller.recent_data[18], 2);
        }

        #endregion

        #region OverRide
        public override void InitializeUI()
        {
            // Stops the equipment animation first, then blanks everything UpdateUI sets, using the
            // same controls.
            RunAnimation(ani, false);

            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);

            // Each LED is reset by passing value 0 with mask 0. The warning and door LEDs use
            // SetLEDForSystem here, not the warning and door helpers that UpdateUI uses.
            SetLEDForSystem(0, 0, imgSystemDefrost);             // 제상
            SetLEDForSystem(0, 0, imgSystemSol);                 // 솔레노이드밸브
            SetLEDForSystem(0, 0, imgSystemComp);                // 압축기
            SetLEDForSystem(0, 0, imgSystemFan);                // 증발팬
            SetLEDForSystem(0, 0, imgSystemDefrostHeater);      // 제상히터
            SetLEDForSystem(0, 0, imgSystemRoomHeater);         // 실내팬히터
            SetLEDForSystem(0, 0, imgSystemRemoteStop);          // 원격중지

            SetLEDForSystem(0, 0, imgWarnInnerSensor);                  // 실내센서
            SetLEDForSystem(0, 0, imgWarnFan);                          // 팬경고
            SetLEDForSystem(0, 0, imgWarnComp);                         // 압축기경고
            SetLEDForSystem(0, 0, imgWarnReverse);                      // 리버스경고
            SetLEDForSystem(0, 0, imgWarnDefrostHeater);                // 제상히터경고
            SetLEDForSystem(0, 0, imgWarnLP);                           // LP
            SetLEDForSystem(0, 0, imgWarnLowTemper);                    // 저온
            SetLEDForSystem(0, 0, imgWarnHighTemper);                   // 고온
            SetLEDForSystem(0, 0, imgWarnDefrostSensor);                // 제상센서
            SetLEDForSystem(0, 0, imgWarnLPUnstable);                   // LP불안정
            SetLEDForSystem(0, 0, imgWarnHP);                           // HP
            SetLEDForSystem(0, 0, imgWarnOP);                           // OP
            SetLEDForSystem(0, 0, imgWarnOverCooling);                  // OverCooling
            SetLEDForSystem(0, 0, imgWarnINT);                          // _INT

            SetLEDForSystem(0, 0, imgWarnDoorOpen);                  // 도어스위치

            // The defrost countdown and both current temperatures are cleared to empty text. The
            // chart points in rtgraph_col1 are left as they are.
            UpdateTextBlock(txtDefrostingTime, "");

            //실내온도, 제상온도
            UpdateTextBlock(curInnerTemper, "");
            UpdateTextBlock(curDefrostTemper, "");

            // 설정값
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

        }
        #endregion
    }
}
