/*
 * Drives a WPF detail panel for one controller: UpdateUI decodes a raw status frame into setpoint
 * texts, LED images, equipment animations, a defrost countdown and a rolling five-line graph, and
 * the click handlers send edited settings back through base-class helpers keyed by register
 * addresses from 200 upward. In the frame, the 16-bit word for register 200+n sits big-endian at
 * data[3+2n] (high) and data[4+2n] (low), so register 246 is data[95..96] and register 260 is
 * data[123..124]. Handlers read current values from controller.recent_data, where the index used
 * is the register address minus 200 in every handler except the humidity deviation one. UpdateUI
 * also pushes data into the defrost schedule window, but only while that modal window is open.
 * Graph points are appended and trimmed through the plotter's Dispatcher.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Util;
using XProtocol.SetupWindows;


namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC2013T_BHV120.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC2013T_BHV120 : BaseDetailView
    {
        /// <summary>
        /// Series for the realtime graph in the order Init registers them: indoor temperature,
        /// indoor humidity, brine temperature, material temperature and discharge temperature. The
        /// plotter reads from these collections, so adding or removing items is what changes the
        /// curves.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;

        /// <summary>
        /// Set only while the defrost schedule dialog is open, because
        /// btnSetupDefrostSchedule_Click assigns it, blocks in ShowDialog and then clears it.
        /// UpdateUI checks it for null to decide whether to refresh the schedule chart.
        /// </summary>
        private ScheduleChartWnd defrostScheduleWnd = null;


        /// <summary>
        /// Designer constructor. It builds the graph but leaves controller as the base class
        /// initialises it, and the setup handlers dereference controller.recent_data.
        /// </summary>
        public DV_UC2013T_BHV120()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Runtime constructor. It sets controller before Init so that handlers and the power and
        /// defrost buttons have a controller to read recent_data from and write to.
        /// </summary>
        public DV_UC2013T_BHV120(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Registers the five realtime series with the plotter at width 2. color[i] and the legend
        /// label belong to rtgraph_col(i+1), so a new series needs a collection, a colour and an
        /// AddLineGraph call in matching positions.
        /// </summary>
        private void Init()
        {
            Color[] color = new Color[]
                {
                    Color.FromRgb(0xff,0x00,0x00),
                    Color.FromRgb(0x00,0xff,0x00),
                    Color.FromRgb(0x00,0x00,0xff),
                    Color.FromRgb(0xff,0x7f,0x00),
                    Color.FromRgb(0xff,0x00,0xff),
                };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();

            // Legend labels here are literal text except the discharge series, which comes from
            // the resource lookup Res2Str.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), color[0], 2, "실내온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), color[1], 2, "실내습도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), color[2], 2, "브라인온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), color[3], 2, "품온온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), color[4], 2, Res2Str("discharge_temper"));

            // Moves the legend to the plot's right edge.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a series collection in an EnumerableDataSource. X is the item's Date converted to
        /// the numeric scale of dateAxis, and Y is Rate, so points only line up with the time axis
        /// if they are converted through dateAxis.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> 
            CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ciItems = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ciItems.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ciItems.SetYMapping(ci => ci.Rate);

            return ciItems;
        }


        /// <summary>
        /// Decodes one frame and refreshes the whole view. Null or empty input returns with nothing
        /// changed. Any other array is indexed directly up to data[128], so a shorter non-empty
        /// frame throws IndexOutOfRangeException before later sections run. Values stored in tenths
        /// are multiplied by 0.1 here, which mirrors the 10d factor the setup handlers pass for the
        /// same registers.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            //-------------------------------------------------
            // 실내온도 설정
            //
            byte[] buffer = new byte[2];
            // Register 200 is signed. Copying the low byte first lets BitConverter, which is
            // little-endian on x86/x64, read data[3] as the high byte. For example, data[3]=0xFF
            // and data[4]=0x38 give 0xFF38 = -200, which shows as -20.0℃.
            buffer[0] = data[4]; buffer[1] = data[3];
            Int16 temp = BitConverter.ToInt16(buffer, 0);
            double value = temp * 0.1d;
            string szValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, szValue);

            // 실내 습도
            buffer[0] = data[6]; buffer[1] = data[5];
            temp = BitConverter.ToInt16(buffer, 0);
            value = temp * 0.1d;
            szValue = value.ToString() + "%";
            UpdateTextBlock(txtSetupHumidity, szValue);

            // 냉각편차
            value = (double)data[8] * 0.1d;
            szValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, szValue);

            // 가열편차
            value = (double)data[10] * 0.1d;
            szValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingTolerance, szValue);

            // 제상주기
            if (data[14] == 0) szValue = "제상없음";
            else szValue = data[14].ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle, szValue);

            // 제상시간
            szValue = data[16].ToString() + "분";
            UpdateTextBlock(txtSetupDefrostTime, szValue);

            // 브라인설정온도
            buffer[0] = data[18]; buffer[1] = data[17];
            temp = BitConverter.ToInt16(buffer, 0);
            value = temp * 0.1d;
            szValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupBrineTemper, szValue);

            // 브라인온도편차
            value = (double)data[20] * 0.1d;
            szValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupBrineTemperDeviation, szValue);

            // 제상 후 아웃팬지연, 송풍팬 지연
            if (data[22] == 0) szValue = Res2Str("unused");
            else szValue = data[22].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowDelayAfterDefrost, szValue);
            if (data[24] == 0) szValue = Res2Str("unused");
            else szValue = data[24].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDelayAfterDefrosting, szValue);

            // 실내온도 하한경보
            buffer[0] = data[26]; buffer[1] = data[25];

            // The alarm limits in registers 211 and 212 are read unsigned, so a negative limit
            // cannot be shown. For example, 0x0320 = 800 shows as 80.0℃.
            UInt16 utemp = BitConverter.ToUInt16(buffer, 0);
            value = utemp * 0.1d;
            // Rounding to one decimal clears binary noise such as 3 * 0.1 = 0.30000000000000004.
            // This keeps the printed text short and lets the exact 0d test below detect the
            // "unused" value.
            value = Math.Round(value, 1);
            if (value == 0d) szValue = Res2Str("unused");
            else szValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupLowTemper, szValue);


            // 실내온도 상한경보
            buffer[0] = data[28]; buffer[1] = data[27];

            utemp = BitConverter.ToUInt16(buffer, 0);
            value = utemp * 0.1d;
            value = Math.Round(value, 1);
            if (value == 0d) szValue = Res2Str("unused");
            else szValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupHighTemper, szValue);


            // 제상 방식
            if (data[30] == 0)
                szValue = Res2Str("unused"); // "사용안함";
            else if (data[30] == 1)
                szValue = Res2Str("natural"); // "제상";
            else if (data[30] == 2)
                szValue = Res2Str("hotgas"); // "핫가스 제상";
            else if (data[30] == 3)
                szValue = Res2Str("heater"); // "Heater 제상";
            UpdateTextBlock(txtSetupDefrostType, szValue);

            // 송풍팬 구동
            szValue = data[32] == 0 ? Res2Str("manual") : Res2Str("auto");
            UpdateTextBlock(txtSetupAirBlowType, szValue);

            // Pump Down
            if (data[34] == 0) szValue = "LP";
            else szValue = data[34].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, szValue);

            // 실내온도 보정
            sbyte s_temp = (sbyte)data[36];
            value = s_temp * 0.1d;
            szValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupCalTemper, szValue);

            // 실내습도 보정
            s_temp = (sbyte)data[38];
            value = s_temp * 0.1d;
            szValue = value.ToString() + "%";
            UpdateTextBlock(txtSetupCalHumid, szValue);

            // 브라인온도 보정
            s_temp = (sbyte)data[40];
            value = s_temp * 0.1d;
            szValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupCalBrineTemper, szValue);

            // 브라인펌프 선행운전
            buffer[0] = data[42]; buffer[1] = data[41];

            // Register 219 is shown as an unsigned seconds count with no special value. Its
            // handler allows 0 to 300.
            utemp = BitConverter.ToUInt16(buffer, 0);
            szValue = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupBrinePumpPreRun, szValue);

            // 브라인펌프 정지지연
            buffer[0] = data[44]; buffer[1] = data[43];

            utemp = BitConverter.ToUInt16(buffer, 0);
            // Register 220: 0 gets its own label instead of seconds. This is the special value
            // btnSetupBrinePumpStopDelay_Click offers.
            if (utemp == 0) szValue = "상시";
            else szValue = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupBrinePumpStopDelay, szValue);


            // 압축기 보호지연
            szValue = data[48].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, szValue);

            // 부하구동모듈 CP 설정
            szValue = data[50] == 0 ? Res2Str("a_cp") : Res2Str("b_cp");
            UpdateTextBlock(txtCPFan, szValue);

            szValue = data[52] == 0 ? Res2Str("a_cp") : Res2Str("b_cp");
            UpdateTextBlock(txtCPComp, szValue);

            szValue = data[54] == 0 ? Res2Str("a_cp") : Res2Str("b_cp");
            UpdateTextBlock(txtCPLP, szValue);

            szValue = data[56] == 0 ? Res2Str("a_cp") : Res2Str("b_cp");
            UpdateTextBlock(txtCPHP, szValue);

            szValue = data[58] == 0 ? Res2Str("a_cp") : Res2Str("b_cp");
            UpdateTextBlock(txtCPWF, szValue);

            szValue = data[60] == 0 ? Res2Str("a_cp") : Res2Str("b_cp");
            UpdateTextBlock(txtCPBPump, szValue);

            szValue = data[62] == 0 ? Res2Str("a_cp") : Res2Str("b_cp");
            UpdateTextBlock(txtCPCPump, szValue);

            szValue = data[64] == 0 ? Res2Str("a_cp") : Res2Str("b_cp");
            UpdateTextBlock(txtCPRemote, szValue);

            // FAN 경보시간
            szValue = data[66].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupFanWarningTime, szValue);

            // COMP 경보시간
            szValue = data[68].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompWarningTime, szValue);

            // LP 경보시간
            szValue = data[70].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupLPWarningTime, szValue);

            // HP 경보시간
            szValue = data[72].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHPWarningTime, szValue);

            // WF 경보시간
            szValue = data[74].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWFWarningTime, szValue);

            // B-Pump 경보시간
            szValue = data[76].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupBPumpWarningTime, szValue);

            // C-Pump 경보시간
            szValue = data[78].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCPumpWarningTime, szValue);

            // 원격 알람
            szValue = data[80].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRemoteWarningTime, szValue);

            // 품온 사용 유무
            UpdateTextBlock(txtSetupUseMaterialTemper, data[84] == 0 ? "사용안함" : Res2Str("used")); // "사용"
            byte bShowRtGraph = 0;
            if (data[84] > 0) bShowRtGraph = 0x01;
            // 토출온도 사용유무
            UpdateTextBlock(txtSetupUseDischargeTemper, data[86] == 0 ? "사용안함" : Res2Str("used")); // "사용"
            if (data[86] > 0) bShowRtGraph |= 0x02;


            // 품온 보정
            s_temp = (sbyte)data[88];
            value = s_temp * 0.1d;
            // These two offsets use a fixed F1 format, so 0 shows as 0.0℃, while the other
            // calibration fields above print through the plain value.ToString().
            szValue = string.Format("{0:F1}℃", value);
            UpdateTextBlock(txtSetupCalMaterialTemper, szValue);

            // 토출온도 보정
            s_temp = (sbyte)data[90];
            value = s_temp * 0.1d;
            szValue = string.Format("{0:F1}℃", value);
            UpdateTextBlock(txtSetupCalDischargeTemper, szValue);

            //-------------------------------------------------
            // Power/Defrost Button
            SetImagePowerButton(imgPower, data[96], 1);
            SetImageDefrostButton(imgForcedDefrosting, data[96], 2);

            //-------------------------------------------------
            // 시스템 상태
            //
            //  제상 : data[96] & 0x02
            //
            SetLEDForSystem(data[96], 2, imgSystemDefrost);
            //  팬 : data[96] & 0x04
            //
            SetLEDForSystem(data[96], 4, imgSystemFan);
            //  C-Pump : data[96] & 0x08
            //
            SetLEDForSystem(data[96], 8, imgSystemCPump);
            //  히팅SV : data[96] & 0x10
            //
            SetLEDForSystem(data[96], 16, imgSystemHeatSV);
            //  B-Pump : data[96] & 0x20
            //
            SetLEDForSystem(data[96], 32, imgSystemBPump);
            //  제습 : data[96] & 0x40
            //
            SetLEDForSystem(data[96], 64, imgSystemHumi);
            //  고온가스제상 : data[96] & 0x80
            //
            SetLEDForSystem(data[96], 128, imgSystemDefrostHotGas);
            //  Heater제상 : data[95] & 0x01
            //
            SetLEDForSystem(data[95], 1, imgSystemDefrostHeater);

            //-------------------------------------------------
            // 이상 LED
            //
            //  FAN이상
            SetLEDForWarning(data[98], 1, imgWarnFan);

            //  Comp이상
            SetLEDForWarning(data[98], 2, imgWarnComp);

            //  LP이상
            SetLEDForWarning(data[98], 4, imgWarnLP);

            //  HP이상
            SetLEDForWarning(data[98], 8, imgWarnHP);

            //  고온이상
            SetLEDForWarning(data[98], 16, imgWarnWaterCirculation);

            //  저온이상
            SetLEDForWarning(data[98], 32, imgWarnBrinePump);

            //  유입수조치상한
            SetLEDForWarning(data[98], 64, imgWarnCirculationPump);

            //  유입수조치하한
            SetLEDForWarning(data[98], 128, imgWarnLowTemper);

            //  냉각수 순환펌프 이상
            SetLEDForWarning(data[97], 1, imgWarnHighTemper);

            //  브라인 순환펌프 이상
            SetLEDForWarning(data[97], 2, imgWarnLPUnstable);

            //  실내온습도센서1 이상
            SetLEDForWarning(data[97], 4, imgWarnIndoorTHSensor);

            //  유입수 온도센서 이상
            SetLEDForWarning(data[97], 8, imgWarnBrineSensor);

            //  실내온도센서 이상
            SetLEDForWarning(data[97], 16, imgWarnIndoorTemperSensor);

            //  실내습도센서 이상
            SetLEDForWarning(data[97], 32, imgWarnIndoorHumiSensor);

            //  품온센서 이상
            SetLEDForWarning(data[97], 64, imgWarnMaterialTemperSensor);

            //  토출온센서 이상
            SetLEDForWarning(data[97], 128, imgWarnDischargeTemperSensor);

            //-------------------------------------------------
            // 출력 상태
            //  팬 : data[100] & 0x01
            //
            SetLEDForSystem(data[100], 1, imgOutputFan);
            //  SV : data[100] & 0x02
            //
            SetLEDForSystem(data[100], 2, imgOutputSV);
            //  냉각SV : data[100] & 0x04
            //
            SetLEDForSystem(data[100], 4, imgOutputCoolingSV);
            //  가열SV : data[100] & 0x08
            //
            SetLEDForSystem(data[100], 8, imgOutputHeatingSV);
            //  압축기 : data[100] & 0x10
            //
            SetLEDForSystem(data[100], 16, imgOutputComp);
            //  B-Pump : data[100] & 0x20
            //
            SetLEDForSystem(data[100], 32, imgOutputBPump);
            //  C-Pump : data[100] & 0x40
            //
            SetLEDForSystem(data[100], 64, imgOutputCPump);
            //  제습 : data[100] & 0x80
            //
            SetLEDForSystem(data[100], 128, imgOutputHumi);

            //  원격 정지
            SetLEDForRemoteStop4(data[102], 128, data[64], 1, imgSystemRemoteStop);

            //-------------------------------------------------
            // 현재 상태 데이터
            //
            // 실내온도
            buffer[0] = data[104]; buffer[1] = data[103];
            // Live readings start at register 250. Temperatures are signed and humidity (register
            // 251) is unsigned. The raw values are also kept in the dCur variables for the
            // realtime graph.
            temp = BitConverter.ToInt16(buffer, 0);
            value = temp * 0.1d;
            double dCurTemper = value;
            szValue = value.ToString() + "℃";
            UpdateTextBlock(curTemper, szValue);

            // 실내습도
            buffer[0] = data[106]; buffer[1] = data[105];
            utemp = BitConverter.ToUInt16(buffer, 0);
            value = utemp * 0.1d;
            double dCurHumi = value;
            szValue = value.ToString() + "%";
            UpdateTextBlock(curHumid, szValue);

            // 브라인온도
            buffer[0] = data[108]; buffer[1] = data[107];
            temp = BitConverter.ToInt16(buffer, 0);
            value = temp * 0.1d;
            double dCurBrineTemper = value;
            szValue = value.ToString() + "℃";
            UpdateTextBlock(curBrineTemper, szValue);

            // 품온
            double dCurMaterialTemper = 0d;
            if (data[84]>0)
            {
                buffer[0] = data[118]; buffer[1] = data[117];
                temp = BitConverter.ToInt16(buffer, 0);
                value = temp * 0.1d;
                dCurMaterialTemper = value;
                szValue = value.ToString() + "℃";
            }
            else
                szValue = "-";
            UpdateTextBlock(curMaterialTemper, szValue);

            // 토출온도
            double dCurDischargeTemper = 0d;
            // The discharge temperature (register 258) follows the same rule, gated by register
            // 241.
            if (data[86] > 0)
            {
                buffer[0] = data[120]; buffer[1] = data[119];
                temp = BitConverter.ToInt16(buffer, 0);
                value = temp * 0.1d;
                dCurDischargeTemper = value;
                szValue = value.ToString() + "℃";
            }
            else
                szValue = "-";
            UpdateTextBlock(curDischargeTemper, szValue);

            // 제상 종료/시작시간
            if ((data[96] & 0x02) > 0)
                UpdateTextBlock(txtDefrostTime, string.Format("{0}분 후 제상 종료", data[114]));
            else
                UpdateTextBlock(txtDefrostTime, string.Format("{0}시간 {1:D2}분 후 제상 시작", data[110], data[112]));

            // 제습/가습
            buffer[0] = data[124]; buffer[1] = data[123];
            // The whole register 260 word picks the mode. Zero is humidify and anything else is
            // dehumidify, and both title blocks and the setting text are relabelled to match.
            utemp = BitConverter.ToUInt16(buffer, 0);
            if (utemp == 0)
            {
                szValue = Res2Str("humidify"); // "가습";
                UpdateTextBlock(TitleSystemDo8, Res2Str("humidify"));
                UpdateTextBlock(OutPutHumiTitle, Res2Str("humidify"));
            }
            else
            {
                szValue = Res2Str("dehumi"); // "제습";
                UpdateTextBlock(TitleSystemDo8, Res2Str("dehumi"));
                UpdateTextBlock(OutPutHumiTitle, Res2Str("dehumi"));
            }
            UpdateTextBlock(txtSetupDO8, szValue);

            // 가습/제습 편차

            if (utemp == 0)
            {
                value = data[12] * 0.1d;
                szValue = value.ToString() + "%";
                UpdateTextBlock(TitleDO8, Res2Str("humidifi_dev"));
            }
            else
            {
                value = data[122] * 0.1d;
                szValue = value.ToString() + "%";
                UpdateTextBlock(TitleDO8, Res2Str("dehumidifi_dev"));
            }

            UpdateTextBlock(txtSetupHumidDeviation, szValue);


            // 제상종료 조건
            buffer[0] = data[126]; buffer[1] = data[125];

            // Register 261: zero selects the cycle label and any other value the second label,
            // matching btnSetupDefrostRunCondition_Click's list.
            utemp = BitConverter.ToUInt16(buffer, 0);
            if (utemp == 0) szValue = Res2Str("cycle"); // "주기";
            else szValue = Res2Str("hours"); // "온도";
            UpdateTextBlock(txtSetupDefrostRunCondition, szValue);

            // 제상단수
            buffer[0] = data[128]; buffer[1] = data[127];
            utemp = BitConverter.ToUInt16(buffer, 0);
            // Register 262 holds the number of defrost steps that
            // btnSetupDefrostExecutionStep_Click writes with a range of 1 to 9.
            ushort uDefStep = utemp;
            szValue = uDefStep.ToString() + Res2Str("step_2");
            UpdateTextBlock(txtSetupDefrostExecutionStep, szValue);


            // The local clock time marks "now" on the schedule chart. Hour (0 to 23) and minute (0
            // to 59) always fit in a byte.
            DateTime dt = DateTime.Now;
            byte hour, minute;
            hour = System.Convert.ToByte(dt.Hour);
            minute = System.Convert.ToByte(dt.Minute);

            // This runs only while the schedule dialog is open. It sends the chart nine slots read
            // at offsets 263 to 271, the same addresses SetDefrostTimeForDWController writes.
            if (defrostScheduleWnd != null)
            {
                ushort converter_id = 0;
                UInt16 uTotalDeviceNumber = 0;

                // The cast (ushort)(byte)converter_id used below keeps only the low 8 bits. For
                // example, 0x0105 becomes 5.
                converter_id = Util.CalAddress.mGetConverterAddrToUInt16(data, 206);
                defrostScheduleWnd.scheduleChart.SetCurrentTime(hour, minute);

                uTotalDeviceNumber = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);

                    // Slots numbered up to uTotalDeviceNumber receive the converter id and the
                    // rest receive 0, although every slot still gets its hour and minute. For
                    // example, with a total of 3, slots 1 to 3 carry the id and slots 4 to 9 carry
                    // 0.
                    if (uTotalDeviceNumber >= 1)
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(
                        (byte)0x01,
                        Util.CalAddress.mGetConverterAddrToHighByte(data, 263),
                        Util.CalAddress.mGetConverterAddrToLowByte(data,263),
                        (ushort)(byte)converter_id);
                else
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(
                        (byte)0x01,
                        Util.CalAddress.mGetConverterAddrToHighByte(data, 263),
                        Util.CalAddress.mGetConverterAddrToLowByte(data, 263),
                        (ushort)0);

                // Slot 2, same rule as slot 1: it carries the id only when the total is at least
                // 2.
                if (uTotalDeviceNumber >= 2)
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(
                            (byte)0x02,
                            Util.CalAddress.mGetConverterAddrToHighByte(data, 264),
                            Util.CalAddress.mGetConverterAddrToLowByte(data, 264),
                            (ushort)(byte)converter_id);
                else
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(
                        (byte)0x02,
                        Util.CalAddress.mGetConverterAddrToHighByte(data, 264),
                        Util.CalAddress.mGetConverterAddrToLowByte(data, 264),
                        (ushort)0);

                // Slot 3 at offset 265, with the id when the total is at least 3.
                if (uTotalDeviceNumber >= 3)
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(
                            (byte)0x03,
                            Util.CalAddress.mGetConverterAddrToHighByte(data, 265),
                            Util.CalAddress.mGetConverterAddrToLowByte(data, 265),
                            (ushort)(byte)converter_id);
                else
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(
                        (byte)0x03,
                        Util.CalAddress.mGetConverterAddrToHighByte(data, 265),
                        Util.CalAddress.mGetConverterAddrToLowByte(data, 265),
                        (ushort)0);

                // Slot 4 at offset 266, with the id when the total is at least 4.
                if (uTotalDeviceNumber >= 4)
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(
                            (byte)0x04,
                            Util.CalAddress.mGetConverterAddrToHighByte(data, 266),
                            Util.CalAddress.mGetConverterAddrToLowByte(data, 266),
                            (ushort)(byte)converter_id);
                else
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(
                        (byte)0x04,
                        Util.CalAddress.mGetConverterAddrToHighByte(data, 266),
                        Util.CalAddress.mGetConverterAddrToLowByte(data, 266),
                        (ushort)0);

                // Slot 5 at offset 267, with the id when the total is at least 5.
                if (uTotalDeviceNumber >= 5)
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(
                            (byte)0x05,
                            Util.CalAddress.mGetConverterAddrToHighByte(data, 267),
                            Util.CalAddress.mGetConverterAddrToLowByte(data, 267),
                            (ushort)(byte)converter_id);
                else
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(
                        (byte)0x05,
                        Util.CalAddress.mGetConverterAddrToHighByte(data, 267),
                        Util.CalAddress.mGetConverterAddrToLowByte(data, 267),
                        (ushort)0);

                // Slot 6 at offset 268, with the id when the total is at least 6.
                if (uTotalDeviceNumber >= 6)
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(
                            (byte)0x06,
                            Util.CalAddress.mGetConverterAddrToHighByte(data, 268),
                            Util.CalAddress.mGetConverterAddrToLowByte(data, 268),
                            (ushort)(byte)converter_id);
                else
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(
                        (byte)0x06,
                        Util.CalAddress.mGetConverterAddrToHighByte(data, 268),
                        Util.CalAddress.mGetConverterAddrToLowByte(data, 268),
                        (ushort)0);

                // Slot 7 at offset 269, with the id when the total is at least 7.
                if (uTotalDeviceNumber >= 7)
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(
                            (byte)0x07,
                            Util.CalAddress.mGetConverterAddrToHighByte(data, 269),
                            Util.CalAddress.mGetConverterAddrToLowByte(data, 269),
                            (ushort)(byte)converter_id);
                else
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(
                        (byte)0x07,
                        Util.CalAddress.mGetConverterAddrToHighByte(data, 269),
                        Util.CalAddress.mGetConverterAddrToLowByte(data, 269),
                        (ushort)0);

                // Slot 8 at offset 270, with the id when the total is at least 8.
                if (uTotalDeviceNumber >= 8)
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(
                            (byte)0x08,
                            Util.CalAddress.mGetConverterAddrToHighByte(data, 270),
                            Util.CalAddress.mGetConverterAddrToLowByte(data, 270),
                            (ushort)(byte)converter_id);
                else
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(
                        (byte)0x08,
                        Util.CalAddress.mGetConverterAddrToHighByte(data, 270),
                        Util.CalAddress.mGetConverterAddrToLowByte(data, 270),
                        (ushort)0);


                // Slot 9 at offset 271, with the id only when the total is 9 or more.
                if (uTotalDeviceNumber >= 9)
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(
                            (byte)0x09,
                            Util.CalAddress.mGetConverterAddrToHighByte(data, 271),
                            Util.CalAddress.mGetConverterAddrToLowByte(data, 271),
                            (ushort)(byte)converter_id);
                else
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(
                        (byte)0x09,
                        Util.CalAddress.mGetConverterAddrToHighByte(data, 271),
                        Util.CalAddress.mGetConverterAddrToLowByte(data, 271),
                        (ushort)0);
            }

            // 제상동작
            if ((data[100] & 0x02) > 0)
                UpdateAnimation(ani, "SV3", true);
            else
                UpdateAnimation(ani, "SV3", false);

            if ((data[100] & 0x04) > 0)
                UpdateAnimation(ani, "SV1", true);
            else
                UpdateAnimation(ani, "SV1", false);
            
            if ((data[100] & 0x08) > 0)
                UpdateAnimation(ani, "SV4", true);
            else
                UpdateAnimation(ani, "SV4", false);

            if ((data[100] & 0x10) > 0)
                UpdateAnimation(ani, "Comp", true);
            else
                UpdateAnimation(ani, "Comp", false);

            if ((data[100] & 0x20) > 0)
                UpdateAnimation(ani, "Pump2", true);
            else
                UpdateAnimation(ani, "Pump2", false);

            if ((data[100] & 0x40) > 0)
                UpdateAnimation(ani, "Pump1", true);
            else
                UpdateAnimation(ani, "Pump1", false);


            //-------------------------------------------------
            // 실시간 그래프 업데이트
            //
            UpdateRealtimeGraph(dCurTemper, dCurHumi, dCurBrineTemper, dCurMaterialTemper, dCurDischargeTemper, bShowRtGraph);
        }

        // 실시간 데이터 그래프 업데이트
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, byte bShowValues)
        {
            // Queues the point append on the plotter's dispatcher thread instead of touching the
            // collections here. The object[] order must match UpdateRealtimGraphDelegate's
            // parameters, because BeginInvoke binds them by position.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3, value4, value5, bShowValues });
        }
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, byte bShowValues);
        /// <summary>
        /// Keeps each series within a sliding window of XProtocolManager's RealtimeGraphWidth
        /// minutes, then appends one point per enabled series. Exceptions are logged and swallowed,
        /// so a failed update leaves the graph as it was and the caller is never told.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, byte bShowValues)
        {
            DateTime curr = DateTime.Now;

            try
            {
                // 실시간 그래프 콜렉션에서 설정된 그래프 폭(분)보다 오래된 데이터를 삭제
                RealtimeGraphItem ctr;
                // Each series is trimmed from the front and the loop stops at the first point
                // young enough to keep, which relies on points being stored oldest first. For
                // example, with a width of 10 a point older than 600 seconds is removed. Series 4
                // and 5 are trimmed even while disabled, so their old points drain away.
                while (rtgraph_col1.Count > 0)
                {
                    ctr = rtgraph_col1[0];
                    if ((DateTime.Now - ctr.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                while (rtgraph_col2.Count > 0)
                {
                    ctr = rtgraph_col2[0];
                    if ((DateTime.Now - ctr.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col3.Count > 0)
                {
                    ctr = rtgraph_col3[0];
                    if ((DateTime.Now - ctr.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col4.Count > 0)
                {
                    ctr = rtgraph_col4[0];
                    if ((DateTime.Now - ctr.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col5.Count > 0)
                {
                    ctr = rtgraph_col5[0];
                    if ((DateTime.Now - ctr.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }

                // If the newest indoor-temperature point is not older than curr, no series gets a
                // point this time. This stops duplicate or backward timestamps, for example when
                // two calls land on the same clock tick. Only series 1 is checked, on the basis
                // that series 1 to 3 always grow together.
                if (rtgraph_col1.Count > 0)
                {
                    ctr = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (curr <= ctr.Date) return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem
                {
                    Date = curr,
                    Rate = value1
                });

                rtgraph_col2.Add(new RealtimeGraphItem
                {
                    Date = curr,
                    Rate = value2
                });

                rtgraph_col3.Add(new RealtimeGraphItem
                {
                    Date = curr,
                    Rate = value3
                });

                // The optional series only grow while their bShowValues bit is set, so they can
                // hold fewer points than series 1 to 3.
                if ((bShowValues & 0x01) > 0)
                {
                    rtgraph_col4.Add(new RealtimeGraphItem
                    {
                        Date = curr,
                        Rate = value4
                    });
                }

                if ((bShowValues & 0x02) > 0)
                {
                    rtgraph_col5.Add(new RealtimeGraphItem
                    {
                        Date = curr,
                        Rate = value5
                    });
                }
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_UC2013T_BH::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }


        #region SetupButton Event Handler.

        /// <summary>
        /// Each alarm-time button edits one register with scale 1 and a range of 1 to 240 seconds.
        /// The base helper takes the title, the current text, the unit, the register address, the
        /// scale, the range text and the numeric minimum and maximum, in that order.
        /// </summary>
        private void btnSetupFanWarningTime_Click(object sender, RoutedEventArgs e)
        { 
            ParameterSetupControllerValue("FAN 경보시간", txtSetupFanWarningTime.Text, Res2Str("sec"), (ushort)231, 1d, "범위:1~240초", 1d, 240d);
        }
        private void btnSetupCompWarningTime_Click(object sender, RoutedEventArgs e)
        { 
            ParameterSetupControllerValue("COMP 경보시간", txtSetupCompWarningTime.Text, Res2Str("sec"), (ushort)232, 1d, "범위:1~240초", 1d, 240d);
        }
        private void btnSetupLPWarningTime_Click(object sender, RoutedEventArgs e)
        { 
            ParameterSetupControllerValue("LP 경보시간", txtSetupLPWarningTime.Text, Res2Str("sec"), (ushort)233, 1d, "범위:1~240초", 1d, 240d);
        }
        private void btnSetupHPWarningTime_Click(object sender, RoutedEventArgs e)
        { 
            ParameterSetupControllerValue("HP 경보시간", txtSetupHPWarningTime.Text, Res2Str("sec"), (ushort)234, 1d, "범위:1~240초", 1d, 240d);
        }
        private void btnSetupBPumpWarningTime_Click(object sender, RoutedEventArgs e)
        { 
            ParameterSetupControllerValue("B-Pump 경보시간", txtSetupBPumpWarningTime.Text, Res2Str("sec"), (ushort)236, 1d, "범위:1~240초", 1d, 240d);
        }
        private void btnSetupCPumpWarningTime_Click(object sender, RoutedEventArgs e)
        { 
            ParameterSetupControllerValue("C-Pump 경보시간", txtSetupCPumpWarningTime.Text, Res2Str("sec"), (ushort)237, 1d, "범위:1~240초", 1d, 240d);
        }
        private void btnSetupWFWarningTime_Click(object sender, RoutedEventArgs e)
        { 
            ParameterSetupControllerValue("WF 경보시간", txtSetupWFWarningTime.Text, Res2Str("sec"), (ushort)235, 1d, "범위:1~240초", 1d, 240d);
        }
        private void btnSetupRemoteWarningTime_Click(object sender, RoutedEventArgs e)
        { 
            ParameterSetupControllerValue(Res2Str("remote_alarm"), txtSetupRemoteWarningTime.Text, Res2Str("sec"), (ushort)238, 1d, "범위:1~240초", 1d, 240d);
        }
        /// <summary>
        /// Register 200 is edited with scale 10, matching the ×0.1 UpdateUI applies when reading
        /// it, within -20.0 to 80.0℃.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", (ushort)200, 10d, "범위:-20.0~80.0℃", -20, 80);
        }
        private void btnSetupHumidity_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumidity.Text, "%", (ushort)201, 10d, "범위:5.0~90.0%", 5, 90);
        }
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", (ushort)202, 10d, "범위:0.0~9.9℃", 0d, 9.9);
        }
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", (ushort)203, 10d, "범위:0.0~9.9℃", 0d, 9.9);
        }
        /// <summary>
        /// recent_data[60] is the humidify/dehumidify mode (register 260), not this field's own
        /// value. Zero writes humidification deviation register 204 and anything else writes
        /// dehumidification deviation register 259, mirroring the choice UpdateUI makes for
        /// display.
        /// </summary>
        private void btnSetupHumidDeviation_Click(object sender, RoutedEventArgs e)
        {
            if(controller.recent_data[60] == 0)
                SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidDeviation.Text, "%", (ushort)204, 10d, "범위:0.0~9.9%", 0d, 9.9);
            else
                SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupHumidDeviation.Text, "%", (ushort)259, 10d, "범위:0.0~9.9%", 0d, 9.9);
        }
        private void btnSetupBrineTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("브라인설정온도", txtSetupBrineTemper.Text, "℃", (ushort)207, 10d, "범위:-20.0~20.0℃", -20, 20);
        }        
        /// <summary>
        /// This variant also offers a single special value, 0 labelled as "no defrost", outside the
        /// 1 to 24 range. The last argument tells the dialog whether the current value
        /// (recent_data[5], register 205) already equals that special value.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), (ushort)205, 1d, "범위:1~24시간", 1d, 24d, false, 0d, "제상없음", (controller.recent_data[5] == 0));
        }
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), (ushort)206, 1d, "범위:1~59분", 1d, 59d);
        }        
        private void btnSetupBrineTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("브라인온도편차", txtSetupBrineTemperDeviation.Text, "℃", (ushort)208, 10d, "범위:0.2~9.9℃", 0.2, 9.9);
        }
        /// <summary>
        /// Registers 209 and 210 use 0 as "unused" next to the normal range of 1 to 250 seconds.
        /// The check on recent_data[9] or [10] reports whether 0 is the current value.
        /// </summary>
        private void btnSetupAirBlowDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupAirBlowDelayAfterDefrost.Text, Res2Str("sec"), (ushort)209, 1d, "범위:1~250초", 1d, 250d, false, 0d, Res2Str("unused"), (controller.recent_data[9] == 0));
        }

        private void btnSetupPumpDelayAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("제상후 펌프지연", txtSetupPumpDelayAfterDefrosting.Text, Res2Str("sec"), (ushort)210, 1d, "범위:1~250초", 1d, 250d, false, 0d, Res2Str("unused"), (controller.recent_data[10] == 0));
        }

        /// <summary>
        /// The alarm limits use scale 10 with a range of 0.1 to 80.0℃ and 0 meaning unused. Unlike
        /// the handlers just above, they pass true for the flag before the special value.
        /// </summary>
        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", (ushort)211, 10d, "범위:0.1~80.0℃", 0.1, 80d, true, 0d, Res2Str("unused"), (controller.recent_data[11] == 0));
        }

        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHighTemper.Text, "℃", (ushort)212, 10d, "범위:0.1~80.0℃", 0.1, 80d, true, 0d, Res2Str("unused"), (controller.recent_data[12] == 0));
        }
        /// <summary>
        /// List setups pass the current code (recent_data[13] for register 213) and the allowed
        /// codes with their labels. The codes must match those UpdateUI decodes for the same
        /// register.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems vals = new ListValueItems();

            vals.Add(0, Res2Str("unused")/*"사용안함"*/);
            vals.Add(1, Res2Str("natural")/*"해빙 제상"*/);
            vals.Add(2, Res2Str("hotgas")/*"핫가스 제상"*/);
            vals.Add(3, Res2Str("heater")/*"Heater 제상"*/);

            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[13], (ushort)213, true, vals);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems vals = new ListValueItems();

            vals.Add(0, Res2Str("manual")/*"수동"*/);
            vals.Add(1, Res2Str("auto")/*"자동"*/);

            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[14], (ushort)214, true, vals);
        }

        /// <summary>
        /// Register 215 offers 0 shown as LP beside the range of 1 to 250 seconds, with
        /// recent_data[15] telling whether LP is current.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), (ushort)215, 1d, "범위:1~250초", 1d, 250d, true, 0d, "LP", (controller.recent_data[15] == 0));
        }

        /// <summary>
        /// Calibration offsets use scale 10 within -9.9 to 9.9. UpdateUI reads them back as a
        /// signed byte, so the scaled value fits in -99 to 99.
        /// </summary>
        private void btnSetupCalTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("실내온도보정", txtSetupCalTemper.Text, "℃", (ushort)216, 10d, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupCalHumid_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("실내습도보정", txtSetupCalHumid.Text, "%", (ushort)217, 10d, "범위:-9.9~9.9%", -9.9, 9.9);
        }

        private void btnSetupCalBrineTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("브라인온도보정", txtSetupCalBrineTemper.Text, "℃", (ushort)218, 10d, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupBrinePumpPreRun_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("브라인펌프 선행운전", txtSetupBrinePumpPreRun.Text, Res2Str("sec"), (ushort)219, 1d, "범위:0~300초", 0d, 300d);
        }

        /// <summary>
        /// Register 220: 0 is the special value and 1 to 300 seconds is the normal range.
        /// recent_data[20] tells whether 0 is current.
        /// </summary>
        private void btnSetupBrinePumpStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("브라인펌프 정지지연", txtSetupBrinePumpStopDelay.Text, Res2Str("sec"), (ushort)220, 1d, "범위:1~300초", 1d, 300d, true, 0d, "상시", (controller.recent_data[20] == 0));
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("comp_delay")/*"압축기 보호지연"*/, txtSetupCompDelay.Text, Res2Str("sec"), (ushort)222, 1d, "범위:0~250초", 0d, 250d);
        }
        private void btnSetupCalMaterialTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("품온온도 보정", txtSetupCalMaterialTemper.Text, "℃", (ushort)242, 10d, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupCalDischargeTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출온도 보정", txtSetupCalDischargeTemper.Text, "℃", (ushort)243, 10d, "범위:-9.9~9.9℃", -9.9, 9.9);
        }
        /// <summary>
        /// Registers 240 and 241 turn the optional sensors on or off. That also turns their live
        /// text and graph lines on or off through data[84] and data[86] in UpdateUI.
        /// </summary>
        private void btnSetupUseMaterialTemper_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems vals = new ListValueItems();

            vals.Add(0, Res2Str("unused")/*"사용안함"*/);
            vals.Add(1, Res2Str("used")/*"사용"*/);

            SetupControllerListValue("품온센서 사용", controller.recent_data[40], (ushort)240, true, vals);
        }
        private void btnSetupUseDischargeTemper_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems vals = new ListValueItems();

            vals.Add(0, Res2Str("unused"));
            vals.Add(1, Res2Str("used"));

            SetupControllerListValue("토출센서 사용", controller.recent_data[41], (ushort)241, true, vals);
        }
        #endregion

        /// <summary>
        /// Power and forced defrost share register 246. Each handler passes the current word from
        /// recent_data[46] and its own bit, 0x01 for power and 0x02 for defrost, so the base helper
        /// can change one bit of the word.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data or target to write to, so only an error
            // box is shown.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                SetupChangePowerValue((ushort)246, (ushort)controller.recent_data[46], (ushort)0x01);
            }
        }

        /// <summary>
        /// Forced defrost uses bit 0x02 of register 246, the same bit UpdateUI tests for the
        /// defrost LED and the countdown text.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                SetupChangeDefrostValue((ushort)246, (ushort)controller.recent_data[46], 0x02);
            }
        }
        /// <summary>
        /// Register 260 selects humidify (0) or dehumidify (1). Changing it also changes which
        /// register btnSetupHumidDeviation_Click writes and which deviation UpdateUI shows.
        /// </summary>
        private void btnSetupDO8_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems vals = new ListValueItems();

            vals.Add(0, Res2Str("humidify"));
            vals.Add(1, Res2Str("dehumi"));

            SetupControllerListValue(sender, controller.recent_data[60], (ushort)260, true, vals);
        }
        /// <summary>
        /// Opens the schedule chart modally for this controller. The field stays set while
        /// ShowDialog blocks, so UpdateUI can keep refreshing the chart. Edits made in the chart
        /// come back through ChangeDefrostTime. Setting the field to null afterwards stops
        /// UpdateUI's schedule refresh.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks the 7-byte message the chart sends: bytes 0 to 1 are the converter id in
        /// BitConverter's byte order, then the controller id, eqpNo, slot number, hour and minute.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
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

        /// <summary>
        /// Maps slot 1 to 9 onto register 262 + slot, the same range UpdateUI reads for the chart,
        /// and sends the time as one word after a confirmation text. A count outside 1 to 9 matches
        /// no case and leaves memAddress at 0. With no controller, nothing is sent. Exceptions are
        /// logged rather than rethrown.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    ushort memAddress = 0;
                    switch (count)
                    {
                        case 0x01: memAddress = (UInt16)263; break;
                        case 0x02: memAddress = (UInt16)264; break;
                        case 0x03: memAddress = (UInt16)265; break;
                        case 0x04: memAddress = (UInt16)266; break;
                        case 0x05: memAddress = (UInt16)267; break;
                        case 0x06: memAddress = (UInt16)268; break;
                        case 0x07: memAddress = (UInt16)269; break;
                        case 0x08: memAddress = (UInt16)270; break;
                        case 0x09: memAddress = (UInt16)271; break;
                    }

                    // The hour goes in the high byte and the minute in the low byte. On a
                    // little-endian machine, hour 6 and minute 30 give sendBuf {30, 6}, which is
                    // 0x061E = 1566.
                    byte[] sendBuf = new byte[2];
                    sendBuf[1] = hour;
                    sendBuf[0] = minute;
                    UInt16 value = BitConverter.ToUInt16(sendBuf, 0);
                    // The format string receives the slot number, the hour and the minute as {0},
                    // {1} and {2}.
                    string szValue = string.Format(Res2Str("change_defrost_time")/*"제상시간을 변경하시겠습니까?\n(설정 제상시간: {0}번:{1:D2}시 {2:D2}분)"*/, count, hour, minute);

                    SetValueForController(memAddress, value, szValue);
                }
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_UC1CycleSepV330::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Register 262 is the number of defrost steps, from 1 to 9. In UpdateUI this same register
        /// sets uDefStep and also feeds uTotalDeviceNumber for the chart.
        /// </summary>
        private void btnSetupDefrostExecutionStep_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상 실행 단계", txtSetupDefrostExecutionStep.Text, Res2Str("step_2")/*"단계"*/, (ushort)262, 1d, "범위:1~9단계", 1d, 9d);
        }

        /// <summary>
        /// Register 261 is the defrost end condition: 0 for the cycle label and 1 for the second
        /// label, as decoded in UpdateUI.
        /// </summary>
        private void btnSetupDefrostRunCondition_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems vals = new ListValueItems();

            vals.Add(0, Res2Str("cycle"));
            vals.Add(1, Res2Str("hours"));
            
            SetupControllerListValue(sender, controller.recent_data[61], (ushort)261, true, vals);
        }

        /// <summary>
        /// Puts the view back to a blank state. It stops the animation, resets the buttons and the
        /// listed LEDs with zero value and mask, and empties the listed text blocks, so no reading
        /// from an earlier UpdateUI remains in those fields.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrosting, 0, 0);

            // Only the status LEDs named here are reset.
            SetLEDForSystem(0, 0, imgSystemDefrost);
            SetLEDForSystem(0, 0, imgSystemFan);
            SetLEDForSystem(0, 0, imgSystemCPump);
            SetLEDForSystem(0, 0, imgSystemHeatSV);
            SetLEDForSystem(0, 0, imgSystemBPump);
            SetLEDForSystem(0, 0, imgSystemHumi);
            SetLEDForSystem(0, 0, imgSystemDefrostHotGas);

            // Only the warning LEDs named here are reset.
            SetLEDForWarning(0, 0, imgWarnFan);
            SetLEDForWarning(0, 0, imgWarnComp);
            SetLEDForWarning(0, 0, imgWarnLP);
            SetLEDForWarning(0, 0, imgWarnHP);
            SetLEDForWarning(0, 0, imgWarnWaterCirculation);
            SetLEDForWarning(0, 0, imgWarnBrinePump);
            SetLEDForWarning(0, 0, imgWarnCirculationPump);
            SetLEDForWarning(0, 0, imgWarnLowTemper);
            SetLEDForWarning(0, 0, imgWarnHighTemper);
            SetLEDForWarning(0, 0, imgWarnLPUnstable);
            SetLEDForWarning(0, 0, imgWarnIndoorTHSensor);
            SetLEDForWarning(0, 0, imgWarnBrineSensor);
            SetLEDForWarning(0, 0, imgWarnMaterialTemperSensor);
            SetLEDForWarning(0, 0, imgWarnDischargeTemperSensor);

            SetLEDForSystem(0, 0, imgOutputFan);
            SetLEDForSystem(0, 0, imgOutputSV);
            SetLEDForSystem(0, 0, imgOutputCoolingSV);
            SetLEDForSystem(0, 0, imgOutputHeatingSV);
            SetLEDForSystem(0, 0, imgOutputComp);
            SetLEDForSystem(0, 0, imgOutputBPump);
            SetLEDForSystem(0, 0, imgOutputCPump);
            SetLEDForSystem(0, 0, imgOutputHumi);
            SetLEDForSystem(0, 0, imgSystemRemoteStop);



            // Live readings are cleared before the setup values, and the graph collections are
            // left as they are.
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curBrineTemper, "");
            UpdateTextBlock(curMaterialTemper, "");
            UpdateTextBlock(curDischargeTemper, "");

            // Setup Temperature
            UpdateTextBlock(txtSetupTemper, "");

            // Setup Humidity
            UpdateTextBlock(txtSetupHumidity, "");

            // Cooling Tolerance
            UpdateTextBlock(txtSetupCoolingTolerance, "");

            // Heating Tolerance
            UpdateTextBlock(txtSetupHeatingTolerance, "");

            // Defrost Cycle
            UpdateTextBlock(txtSetupDefrostCycle, "");

            // Defrost Time
            UpdateTextBlock(txtSetupDefrostTime, "");

            // Brine Temperature
            UpdateTextBlock(txtSetupBrineTemper, "");

            // Brine Temperature Deviation
            UpdateTextBlock(txtSetupBrineTemperDeviation, "");

            // Air Blow Delay After Defrost
            UpdateTextBlock(txtSetupAirBlowDelayAfterDefrost, "");

            // Pump Delay After Defrosting
            UpdateTextBlock(txtSetupPumpDelayAfterDefrosting, "");

            // Low Temperature Warning
            UpdateTextBlock(txtSetupLowTemper, "");

            // High Temper
            UpdateTextBlock(txtSetupHighTemper, "");

            // Defrost Type
            UpdateTextBlock(txtSetupDefrostType, "");

            // AirBlow Type
            UpdateTextBlock(txtSetupAirBlowType, "");

            // Pump down
            UpdateTextBlock(txtSetupPumpDown, "");

            // 실내온도 보정
            UpdateTextBlock(txtSetupCalTemper, "");

            // 실내습도 보정
            UpdateTextBlock(txtSetupCalHumid, "");

            // 브라인온도 보정
            UpdateTextBlock(txtSetupCalBrineTemper, "");

            // 브라인펌프 선행운전
            UpdateTextBlock(txtSetupBrinePumpPreRun, "");

            // 브라인펌프
            UpdateTextBlock(txtSetupBrinePumpStopDelay, "");

            // Pump down
            UpdateTextBlock(txtSetupPumpDown, "");

            // 부하구동 모듈
            UpdateTextBlock(txtCPFan, "");
            // The a_cp/b_cp selection texts for registers 225 to 232 are cleared.
            UpdateTextBlock(txtCPComp, "");
            UpdateTextBlock(txtCPLP, "");
            UpdateTextBlock(txtCPHP, "");
            UpdateTextBlock(txtCPWF, "");
            UpdateTextBlock(txtCPBPump, "");
            UpdateTextBlock(txtCPCPump, "");
            UpdateTextBlock(txtCPRemote, "");

            // FAN 경보시간
            UpdateTextBlock(txtSetupFanWarningTime, "");

            // COMP 경보시간
            UpdateTextBlock(txtSetupCompWarningTime, "");

            // LP 경보시간
            UpdateTextBlock(txtSetupLPWarningTime, "");

            // HP 경보시간
            UpdateTextBlock(txtSetupHPWarningTime, "");

            // WF 경보시간
            UpdateTextBlock(txtSetupWFWarningTime, "");

            // B-Pump 경보시간
            UpdateTextBlock(txtSetupBPumpWarningTime, "");

            // C-Pump 경보시간
            UpdateTextBlock(txtSetupCPumpWarningTime, "");

            // 원격 알람
            UpdateTextBlock(txtSetupRemoteWarningTime, "");

            UpdateTextBlock(txtSetupRemoteWarningTime, "");

            // The sensor calibration and enable fields for registers 240 to 243 are cleared last.
            UpdateTextBlock(txtSetupCalMaterialTemper, "");
            UpdateTextBlock(txtSetupCalDischargeTemper, "");
            UpdateTextBlock(txtSetupUseMaterialTemper, "");
            UpdateTextBlock(txtSetupUseDischargeTemper, "");
        }
    }
}
