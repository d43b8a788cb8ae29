/*
 * Shows one controller's settings, live status and readings, and lets the user edit its settings.
 * UpdateUI decodes each received byte frame into text blocks, LED images, the equipment animation
 * and, while the defrost schedule dialog is open, its chart. It then queues five readings to the
 * realtime graph through the plotter's dispatcher. The click handlers pass the current value from
 * controller.recent_data, a numeric address and limits to base-class setup helpers. The schedule
 * dialog calls back into ChangeDefrostTime, which packs an hour and minute into one word for the
 * controller, and InitializeUI blanks the displays again.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using System.Diagnostics;
using XControls;
using XProtocol.SetupWindows;
using Util;
using System.Windows.Threading;
using Common;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC2013T_BHV121.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC2013T_BHV121 : BaseDetailView
    {
        /// <summary>
        /// The signature matches UpdateRealtimeGraphCall exactly so that call can be queued with
        /// Dispatcher.BeginInvoke. The six values travel boxed in an object array, so any change to
        /// the parameter list must be made in this delegate, both graph methods and that array
        /// together, or the queued call fails at run time with a parameter mismatch.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, byte bShowValues); 

        /// <summary>
        /// Graph history, one collection per series in the order Init adds them: indoor
        /// temperature, indoor humidity, brine temperature, material temperature and discharge
        /// temperature. After Init, only UpdateRealtimeGraphCall changes them. It appends at the
        /// end and trims from index 0, so each stays oldest first, and its trimming loops rely on
        /// that order.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;

        /// <summary>
        /// Non-null only while the modal dialog opened by btnSetupDefrostSchedule_Click is showing.
        /// UpdateUI tests it to decide whether to push schedule data, and the click handler sets it
        /// back to null once ShowDialog returns.
        /// </summary>
        private SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// The parameterless form does not assign controller. Of the handlers below, only the power
        /// and forced-defrost image handlers test it for null before use.
        /// </summary>
        public DV_UC2013T_BHV121()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// InitializeComponent has to run first because both the controller-name text block and the
        /// realtimePlotter and dateAxis used by Init come from the XAML. The controller is stored
        /// before Init, though Init itself does not read it.
        /// </summary>
        public DV_UC2013T_BHV121(Common.Controller ctrl, String controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }
        /// <summary>
        /// Builds the five graph series: each collection gets its own data source and is added to
        /// realtimePlotter as a line of thickness 2 with a colour and legend text. Collection n is
        /// drawn in colors[n-1], so the colour order and the collection order must change together.
        /// Each call adds another set of lines to the same plotter.
        /// </summary>
        private void Init()
        {
            // Red, green, blue, orange and magenta, taken in series order, so col1 is red and col5
            // magenta. Reordering this array recolours the lines and their legend entries.
            Color[] colors = new Color[] { Color.FromRgb(255, 0, 0), Color.FromRgb(0, 255, 0), Color.FromRgb(0, 0, 255), Color.FromRgb(255, 127, 0), Color.FromRgb(255, 0, 255) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, "실내온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), colors[1], 2, "실내습도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), colors[2], 2, "브라인온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), colors[3], 2, "품온온도");
            // Only this fifth legend text comes from Res2Str; the four above are literal text.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), colors[4], 2, Res2Str("discharge_temper"));

            // Puts the legend on the right-hand side of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// 실시간 그래프 데이터 소스 생성
        /// </summary>
        /// <param name="rates"></param>
        /// <returns></returns>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // Each call makes a fresh source over the given collection. The line it backs is
            // changed only by adding to or removing from that collection.
            EnumerableDataSource<RealtimeGraphItem> graph = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is the item's Date run through dateAxis.ConvertToDouble, so points land on the
            // date axis' numeric scale. Y is Rate as given, already scaled to ℃ or % by UpdateUI.
            graph.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            graph.SetYMapping(ci => ci.Rate);
            return graph;
        }

        #region - UpdateUI - 컨트롤러부터 받은 데이터로 UI 업데이트
        /// <summary>
        /// UI 업데이트
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(byte[] data)
        {
            // Returns quietly on null or empty input, leaving every display as it was. Any other
            // array is read by fixed index up to data[128] with no length check or catch here. A
            // non-empty frame shorter than 129 bytes therefore throws IndexOutOfRangeException
            // partway through, after the earlier fields have already been updated.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // Scratch pair reused for every 16-bit field. Throughout this method, a setting shown
            // in a text block is read from data[2k+3] (high byte) and data[2k+4] (low byte), where
            // 200+k is the number that block's edit handler passes. For example, txtSetupTemper
            // uses data[3..4] with 200, txtSetupDefrostTime uses data[16] with 206, and
            // txtSetupUseMaterialTemper uses data[84] with 240. Single-byte settings read only the
            // low byte.
            byte[] buffer = new byte[2];
            Int16 value_s;
            UInt16 value_u;
            double value_real;
            String str;
            // Readings handed to the graph at the end. Material and discharge stay 0 when their
            // sensor flags data[84] and data[86] are 0, and bShowValues then keeps those two
            // series from being appended at all.
            double currRealtemp = 0, currHumid = 0, brineTemp = 0, materialTemper = 0, dischargeTemper = 0;
            byte bShowValues = 0;

            ushort us1 = 0, us2 = 0;
            int hour1 = 0, hour2 = 0;
            int defrostCnt = 0, defrostCycle = 0;

            /// 설정 상태

            // 실내 설정 온도
            buffer[0] = data[4];
            buffer[1] = data[3];
            // The frame holds each word high byte first, so data[n+1] goes into buffer[0] and
            // data[n] into buffer[1]; on a little-endian host BitConverter reads buffer[0] as the
            // low byte. Example: data[3]=0x00 and data[4]=0xFA give 250, shown as 25.0;
            // data[3]=0xFF and data[4]=0x38 give -200, shown as -20.0.
            value_s = BitConverter.ToInt16(buffer, 0);
            // Raw words carry tenths, so raw 255 becomes 25.5. The double is printed with ToString
            // and no fixed decimals, so a whole value such as raw 250 prints as "25". Only the two
            // calibration fields further down force one decimal.
            value_real = value_s * 0.1;
            str = value_real.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, str);

            
            // 실내 설정 습도
            buffer[0] = data[6];
            buffer[1] = data[5];
            value_s = BitConverter.ToInt16(buffer, 0);
            value_real = value_s * 0.1;
            str = value_real.ToString() + "%";
            UpdateTextBlock(txtSetupHumidity, str);
            

            // 냉동편차
            value_real = data[8] * 0.1;
            // The cooling tolerance is one unsigned byte (data[7] is not read), so it can show 0.0
            // to 25.5. Its edit handler limits input to 0.0–9.9.
            str = value_real.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, str);

            // 가열편차
            value_real = data[10] * 0.1;
            str = value_real.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingTolerance, str);

            // 제상주기
            if (data[14] == 0)
                str = "제상없음";
            else
                str = data[14].ToString() + Res2Str("hours");
            // A cycle of 0 shows "제상없음" instead of "0 hours". btnSetupDefrostCycle_Click passes
            // that same text, together with the zero test on recent_data[5].
            UpdateTextBlock(txtSetupDefrostCycle, str);

            // 제상시간
            UpdateTextBlock(txtSetupDefrostTime, data[16].ToString() + "분");

            // 브라인온도
            buffer[0] = data[18];
            buffer[1] = data[17];
            value_s = BitConverter.ToInt16(buffer, 0);
            value_real = value_s * 0.1;
            str = value_real.ToString() + "℃";
            UpdateTextBlock(txtSetupBrineTemper, str);

            // 브라인온도편차
            value_real = data[20] * 0.1;
            str = value_real.ToString() + "℃";
            UpdateTextBlock(txtSetupBrineTemperDeviation, str);

            // 제상후송풍지연
            if (data[22] == 0)
                str = Res2Str("unused");
            else
                str = data[22].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowDelayAfterDefrost, str);

            // 제상후펌프지연
            if (data[24] == 0)
                str = Res2Str("unused");
            else
                str = data[24].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDelayAfterDefrosting, str);

            // 저온경보
            buffer[0] = data[26];
            buffer[1] = data[25];
            value_u = BitConverter.ToUInt16(buffer, 0);
            value_real = value_u * 0.1;
            // The alarm limit is read unsigned, so it covers 0.0 to 6553.5. It is rounded to one
            // decimal place, and then 0 is shown as the "unused" resource text. The handlers for
            // 211 and 212 pass that same text and limit input to 0.1–80.0.
            value_real = Math.Round(value_real, 1);
            if (value_real == 0)
                str = Res2Str("unused");
            else
                str = value_real.ToString() + "℃";
            UpdateTextBlock(txtSetupLowTemper, str);

            // 고온경보
            buffer[0] = data[28];
            buffer[1] = data[27];
            value_u = BitConverter.ToUInt16(buffer, 0);
            value_real = value_u * 0.1;
            value_real = Math.Round(value_real, 1);
            if (value_real == 0)
                str = Res2Str("unused");
            else
                str = value_real.ToString() + "℃";
            UpdateTextBlock(txtSetupHighTemper, str);

            // 제상종료타입
            if (data[30] == 0)
                str = Res2Str("unused");
            else if (data[30] == 1)
                str = Res2Str("natural");
            else if (data[30] == 2)
                str = Res2Str("hotgas");
            else if (data[30] == 3)
                str = Res2Str("heater");
            // Values 0 to 3 map to the same four labels that btnSetupDefrostType_Click offers in
            // its list, so the two mappings must be kept in step.
            UpdateTextBlock(txtSetupDefrostType, str);

            // 송풍타입
            UpdateTextBlock(txtSetupAirBlowType, data[32] == 0 ? Res2Str("manual") : Res2Str("auto"));            

            // Pump Down    
            if (data[34] == 0)
                str = "LP";
            else
                str = data[34].ToString() + Res2Str("sec");
            // A pump-down value of 0 shows "LP" instead of seconds, matching the zero text that
            // btnSetupPumpDown_Click passes.
            UpdateTextBlock(txtSetupPumpDown, str);

            // 실내온도보정            
            value_s = (sbyte)data[36];
            // The cast to sbyte reads the single low byte as signed two's complement, so
            // calibrations span -12.8 to 12.7. For example, 0xF6 becomes -10 and shows -1.0, while
            // 0x0A shows 1.0. The high byte, data[35], is not read.
            value_real = value_s * 0.1;
            str = value_real.ToString() + "℃";
            UpdateTextBlock(txtSetupCalTemper, str);

            // 실내습도보정
            value_s = (sbyte)data[38];
            value_real = value_s * 0.1;
            str = value_real.ToString() + "%";
            UpdateTextBlock(txtSetupCalHumid, str);

            // 브라인온도보정
            value_s = (sbyte)data[40];
            value_real = value_s * 0.1;
            str = value_real.ToString() + "℃";
            UpdateTextBlock(txtSetupCalBrineTemper, str);

            // 브라인펌프 선행운전
            buffer[0] = data[42];
            buffer[1] = data[41];
            value_u = BitConverter.ToUInt16(buffer, 0);
            str = value_u.ToString() + Res2Str("sec");
            // Pre-run is shown from the full 16-bit word, so values up to its 300-second limit
            // fit, unlike the single-byte delays above that top out at 255.
            UpdateTextBlock(txtSetupBrinePumpPreRun, str);
            
            // 브라인펌프 정지지연
            buffer[0] = data[44];
            buffer[1] = data[43];
            value_u = BitConverter.ToUInt16(buffer, 0);
            // A stop delay of 0 shows "상시" instead of seconds, matching the zero text that
            // btnSetupBrinePumpStopDelay_Click passes for 220.
            if (value_u == 0)
                str = "상시";
            else
                str = value_u.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupBrinePumpStopDelay, str);

            // 압축기 충돌방지 지연시간
            UpdateTextBlock(txtSetupCompDelay, data[48].ToString() + Res2Str("sec"));

            // 컨덴스팬
            UpdateTextBlock(txtCPFan, data[50] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));

            // 압축기    
            UpdateTextBlock(txtCPComp, data[52] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));

            // 저압스위치
            UpdateTextBlock(txtCPLP, data[54] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));

            // 고압스위치
            UpdateTextBlock(txtCPHP, data[56] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));

            // 수냉응축
            UpdateTextBlock(txtCPWF, data[58] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));

            // B-PUMP
            UpdateTextBlock(txtCPBPump, data[60] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));

            // C-PUMP
            UpdateTextBlock(txtCPCPump, data[62] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));

            // 원격정지   
            UpdateTextBlock(txtCPRemote, data[64] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));


            //fan 경보 시간
            UpdateTextBlock(txtSetupFanWarningTime, data[66].ToString() + Res2Str("sec"));
            //comp 경보 시간
            UpdateTextBlock(txtSetupCompWarningTime, data[68].ToString() + Res2Str("sec"));
            //lp 경보 시간
            UpdateTextBlock(txtSetupLPWarningTime, data[70].ToString() + Res2Str("sec"));
            //hp 경보 시간
            UpdateTextBlock(txtSetupHPWarningTime, data[72].ToString() + Res2Str("sec"));
            //wf 경보 시간
            UpdateTextBlock(txtSetupWFWarningTime, data[74].ToString() + Res2Str("sec"));
            //bpump 경보 시간
            UpdateTextBlock(txtSetupBPumpWarningTime, data[76].ToString() + Res2Str("sec"));
            //cpump 경보 시간
            UpdateTextBlock(txtSetupCPumpWarningTime, data[78].ToString() + Res2Str("sec"));
            //원격 경보 시간
            UpdateTextBlock(txtSetupRemoteWarningTime, data[80].ToString() + Res2Str("sec"));

            // The two sensor-use flags set bits 0x01 and 0x02 of bShowValues. The same bytes later
            // decide whether the current material and discharge readings are decoded or shown as
            // "-". UpdateRealtimeGraphCall then uses the bits to skip those series.
            UpdateTextBlock(txtSetupUseMaterialTemper, data[84] == 0 ? "사용안함" : Res2Str("used"));
            if (data[84] > 0)
                bShowValues |= 1;
            UpdateTextBlock(txtSetupUseDischargeTemper, data[86] == 0 ? "사용안함" : Res2Str("used"));
            if (data[86] > 0)
                bShowValues |= 2;
            //품온 온도 보정
            value_s = (sbyte)data[88];
            value_real = value_s * 0.1;
            // F1 forces exactly one decimal in the current culture's format, so raw -5 shows -0.5
            // and raw 0 shows 0.0.
            str = string.Format("{0:F1}℃", value_real);
            UpdateTextBlock(txtSetupCalMaterialTemper, str);
            //토출 온도 보정
            value_s = (sbyte)data[90];
            value_real = value_s * 0.1;
            str = string.Format("{0:F1}℃", value_real);
            UpdateTextBlock(txtSetupCalDischargeTemper, str);
            /// Status

            // 컨트롤러 상태
            SetImagePowerButton(imgPower, data[96], 1);
            //컨트롤러 강제제상
            SetImageDefrostButton(imgForcedDefrosting, data[96], 2);
            //컨트롤러 제상
            SetLEDForSystem(data[96], 0x02, imgSystemDefrost);

            // 컨트롤러 FAN
            SetLEDForSystem(data[96], 0x04, imgSystemFan);

            // 컨트롤러 C-PUMP
            SetLEDForSystem(data[96], 0x08, imgSystemCPump);

            // 컨트롤러 가열
            SetLEDForSystem(data[96], 0x10, imgSystemHeatSV);

            // 컨트롤러 B-PUMP
            SetLEDForSystem(data[96], 0x20, imgSystemBPump);

            // 컨트롤러 가습
            SetLEDForSystem(data[96], 0x40, imgSystemHumi);

            // 컨트롤러 핫가스
            SetLEDForSystem(data[96], 0x80, imgSystemDefrostHotGas);

            // 컨트롤러 제상히터
            SetLEDForSystem(data[95], 0x01, imgSystemDefrostHeater);

            // 알람 장애
            SetLEDForWarning(data[98], 0x01, imgWarnFan);
            // The status word just above is data[95..96]. data[96] goes to the power image with 1
            // and the defrost image with 2, and its bits 0x02–0x80 each light one system LED; bit
            // 0x01 of data[95] lights the heater LED. Alarms follow the same pattern: data[98]
            // holds the first eight alarm bits and data[97] the next eight, one image per bit.
            SetLEDForWarning(data[98], 0x02, imgWarnComp);
            SetLEDForWarning(data[98], 0x04, imgWarnLP);
            SetLEDForWarning(data[98], 0x08, imgWarnHP);
            SetLEDForWarning(data[98], 0x10, imgWarnWaterCirculation);
            SetLEDForWarning(data[98], 0x20, imgWarnBrinePump);
            SetLEDForWarning(data[98], 0x40, imgWarnCirculationPump);
            SetLEDForWarning(data[98], 0x80, imgWarnLowTemper);
            SetLEDForWarning(data[97], 0x01, imgWarnHighTemper);
            SetLEDForWarning(data[97], 0x02, imgWarnLPUnstable);
            SetLEDForWarning(data[97], 0x04, imgWarnIndoorTHSensor);
            SetLEDForWarning(data[97], 0x08, imgWarnBrineSensor);
            SetLEDForWarning(data[97], 0x10, imgWarnIndoorTemperSensor);
            SetLEDForWarning(data[97], 0x20, imgWarnIndoorHumiSensor);
            SetLEDForWarning(data[97], 0x40, imgWarnMaterialTemperSensor);
            SetLEDForWarning(data[97], 0x80, imgWarnDischargeTemperSensor);

            // 출력 상태
            SetLEDForSystem(data[100], 0x01, imgOutputFan);
            // The output byte data[100] maps one bit per output LED. Bits 0x02 to 0x40 also drive
            // the animation parts near the end of this method, so a mask changed here must be
            // changed there too.
            SetLEDForSystem(data[100], 0x02, imgOutputSV);
            SetLEDForSystem(data[100], 0x04, imgOutputCoolingSV);
            SetLEDForSystem(data[100], 0x08, imgOutputHeatingSV);
            SetLEDForSystem(data[100], 0x10, imgOutputComp);
            SetLEDForSystem(data[100], 0x20, imgOutputBPump);
            SetLEDForSystem(data[100], 0x40, imgOutputCPump);
            SetLEDForSystem(data[100], 0x80, imgOutputHumi);

            // The remote-stop LED takes bit 0x80 of data[102] together with data[64], the same
            // remote contact setting shown in txtCPRemote.
            SetLEDForRemoteStop4(data[102], 0x80, data[64], 1, imgSystemRemoteStop);

            // 현재 실내온도
            buffer[0] = data[104];
            buffer[1] = data[103];
            value_s = BitConverter.ToInt16(buffer, 0);
            value_real = value_s * 0.1;
            // Kept for the graph as well as shown.
            currRealtemp = value_real;
            str = value_real.ToString() + "℃";
            UpdateTextBlock(curTemper, str);

            // 현재 실내습도
            buffer[0] = data[106];
            buffer[1] = data[105];
            // Humidity is read unsigned, so it cannot go negative: raw 655 shows 65.5%.
            value_u = BitConverter.ToUInt16(buffer, 0);
            value_real = value_u * 0.1;
            currHumid = value_real;
            str = value_real.ToString() + "%";
            UpdateTextBlock(curHumid, str);

            // 현재 브라인온도                        
            buffer[0] = data[108];
            buffer[1] = data[107];
            value_s = BitConverter.ToInt16(buffer, 0);
            value_real = value_s * 0.1;
            brineTemp = value_real;
            str = value_real.ToString() + "℃";
            UpdateTextBlock(curBrineTemper, str);    

            // 현재 품온온도
            if (data[84] > 0)
            {
                // Decoded only when the material sensor flag is set. Otherwise the block shows "-"
                // and the graph value stays 0.
                buffer[0] = data[118];
                buffer[1] = data[117];
                value_s = BitConverter.ToInt16(buffer, 0);
                value_real = value_s * 0.1;
                materialTemper = value_real;
                str = value_real.ToString() + "℃";
            }
            else
            {
                str = "-";
            }
            UpdateTextBlock(curMaterialTemper, str);

            // 현재 토출온도
            if (data[86] > 0)
            {
                buffer[0] = data[120];
                buffer[1] = data[119];
                value_s = BitConverter.ToInt16(buffer, 0);
                value_real = value_s * 0.1;
                dischargeTemper = value_real;
                str = value_real.ToString() + "℃";
            }
            else
            {
                str = "-";
            }
            // The defrost countdown that follows reuses bit 0x02 of data[96], the defrost LED bit.
            // While that bit is set, it shows data[114] minutes until defrost ends. Otherwise it
            // shows data[110] hours and data[112] minutes until defrost starts, with the minutes
            // zero-padded by D2, so 3 and 5 read "3시간 05분".
            UpdateTextBlock(curDischargeTemper, str);


            // remainingTimeOfDefrosting
            if ((data[96] & 0x02) > 0)
                UpdateTextBlock(txtDefrostTime, String.Format("{0}분 후 제상 종료", data[114]));
            else
                UpdateTextBlock(txtDefrostTime, String.Format("{0}시간 {1:D2}분 후 제상 시작", data[110], data[112]));

            // 0 : 가습,  1 : 제습
            buffer[0] = data[124];
            buffer[1] = data[123];
            value_u = BitConverter.ToUInt16(buffer, 0);
            // A mode word of 0 selects the humidify labels and any nonzero value the dehumidify
            // labels. value_u is kept on purpose: the next block chooses the deviation field from
            // it, so no other read may land in value_u between the two.
            if (value_u == 0)
            {
                str = Res2Str("humidify");
                UpdateTextBlock(TitleSystemDo8, Res2Str("humidify"));
                UpdateTextBlock(OutPutHumiTitle, Res2Str("humidify"));
            }
            else
            {
                str = Res2Str("dehumi");
                UpdateTextBlock(TitleSystemDo8, Res2Str("dehumi"));
                UpdateTextBlock(OutPutHumiTitle, Res2Str("dehumi"));
            }
            UpdateTextBlock(txtSetupDO8, str);

            // 가습편차, 제습편차
            if (value_u == 0)
            {
                // The humidify deviation is read from data[12] (handler 204) and the dehumidify
                // deviation from data[122] (handler 259). btnSetupHumidDeviation_Click chooses
                // between 204 and 259 from recent_data[60], the same mode word.
                value_real = data[12] * 0.1;
                str = value_real.ToString() + "%";
                UpdateTextBlock(TitleDO8, Res2Str("humidifi_dev"));
            }
            else
            {
                value_real = data[122] * 0.1;
                str = value_real.ToString() + "%";
                UpdateTextBlock(TitleDO8, Res2Str("dehumidifi_dev"));
            }
            UpdateTextBlock(txtSetupHumidDeviation, str);

            // 제상 실행 기준
            buffer[0] = data[126];
            buffer[1] = data[125];
            value_u = BitConverter.ToUInt16(buffer, 0);
            // 0 shows the cycle label and any nonzero value the hours label, in the same order as
            // the list in btnSetupDefrostRunCondition_Click.
            if (value_u == 0)
                str = Res2Str("cycle");
            else
                str = Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostRunCondition, str);

            // 제상 실행 단계
            buffer[0] = data[128];
            buffer[1] = data[127];
            value_u = BitConverter.ToUInt16(buffer, 0);
            // A whole number of steps. The same word is read again below through CalAddress with
            // 262, where it decides how many schedule slots carry a duration.
            value_real = value_u;
            str = value_real.ToString() + Res2Str("step_2");
            UpdateTextBlock(txtSetupDefrostExecutionStep, str);

            // 스케줄 차트 설정
            defrostCnt = CalAddress.mGetConverterAddrToUInt16(data, 272);          // 제상계획 횟수
            defrostCycle = CalAddress.mGetConverterAddrToUInt16(data, 273);        // 제상주기

            // Schedule data is pushed only while the dialog is open.
            if (defrostScheduleWnd != null)
            {
                us1 = CalAddress.mGetConverterAddrToUInt16(data, 206);          // 제상시간 (분)
                defrostScheduleWnd.scheduleChart.SetCurrentTime((byte)defrostCnt, (byte)defrostCycle);

                // us2 is the step count. Slot n (1 to 9, numbers 263 to 271) gets the defrost
                // duration us1 when n ≤ us2 and 0 otherwise, but its hour and minute are always
                // sent. Example: with us2 = 3, slots 1–3 get us1 minutes and slots 4–9 get 0. Each
                // word's high byte is the hour and its low byte the minute, the same packing
                // SetDefrostTimeForDWController writes. us1 is narrowed to byte.
                us2 = CalAddress.mGetConverterAddrToUInt16(data, 262);
                if (us2 >= 1)
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(1, CalAddress.mGetConverterAddrToHighByte(data, 263), CalAddress.mGetConverterAddrToLowByte(data, 263), (byte)us1);
                else
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(1, CalAddress.mGetConverterAddrToHighByte(data, 263), CalAddress.mGetConverterAddrToLowByte(data, 263), 0);

                if (us2 >= 2)
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(2, CalAddress.mGetConverterAddrToHighByte(data, 264), CalAddress.mGetConverterAddrToLowByte(data, 264), (byte)us1);
                else
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(2, CalAddress.mGetConverterAddrToHighByte(data, 264), CalAddress.mGetConverterAddrToLowByte(data, 264), 0);

                if (us2 >= 3)
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(3, CalAddress.mGetConverterAddrToHighByte(data, 265), CalAddress.mGetConverterAddrToLowByte(data, 265), (byte)us1);
                else
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(3, CalAddress.mGetConverterAddrToHighByte(data, 265), CalAddress.mGetConverterAddrToLowByte(data, 265), 0);

                if (us2 >= 4)
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(4, CalAddress.mGetConverterAddrToHighByte(data, 266), CalAddress.mGetConverterAddrToLowByte(data, 266), (byte)us1);
                else
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(4, CalAddress.mGetConverterAddrToHighByte(data, 266), CalAddress.mGetConverterAddrToLowByte(data, 266), 0);

                if (us2 >= 5)
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(5, CalAddress.mGetConverterAddrToHighByte(data, 267), CalAddress.mGetConverterAddrToLowByte(data, 267), (byte)us1);
                else
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(5, CalAddress.mGetConverterAddrToHighByte(data, 267), CalAddress.mGetConverterAddrToLowByte(data, 267), 0);

                if (us2 >= 6)
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(6, CalAddress.mGetConverterAddrToHighByte(data, 268), CalAddress.mGetConverterAddrToLowByte(data, 268), (byte)us1);
                else
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(6, CalAddress.mGetConverterAddrToHighByte(data, 268), CalAddress.mGetConverterAddrToLowByte(data, 268), 0);

                if (us2 >= 7)
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(7, CalAddress.mGetConverterAddrToHighByte(data, 269), CalAddress.mGetConverterAddrToLowByte(data, 269), (byte)us1);
                else
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(7, CalAddress.mGetConverterAddrToHighByte(data, 269), CalAddress.mGetConverterAddrToLowByte(data, 269), 0);

                if (us2 >= 8)
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(8, CalAddress.mGetConverterAddrToHighByte(data, 270), CalAddress.mGetConverterAddrToLowByte(data, 270), (byte)us1);
                else
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(8, CalAddress.mGetConverterAddrToHighByte(data, 270), CalAddress.mGetConverterAddrToLowByte(data, 270), 0);

                // Slot 9 is the last one, so any us2 of 9 or more gives all nine slots the
                // duration.
                if (us2 >= 9)
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(9, CalAddress.mGetConverterAddrToHighByte(data, 271), CalAddress.mGetConverterAddrToLowByte(data, 271), (byte)us1);
                else
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(9, CalAddress.mGetConverterAddrToHighByte(data, 271), CalAddress.mGetConverterAddrToLowByte(data, 271), 0);
            }

            // 애니메이션 설정
            // SV가 1이면 SV3 == true
            if ((data[100] & 0x02) > 0)
                UpdateAnimation(ani, "SV3", true);
            else
                UpdateAnimation(ani, "SV3", false);

            // 냉동이 1이면 SV1 == true
            if ((data[100] & 0x04) > 0)
                UpdateAnimation(ani, "SV1", true);
            else
                UpdateAnimation(ani, "SV1", false);

            // 가열이 1이면 SV4 == true
            if ((data[100] & 0x08) > 0)
                UpdateAnimation(ani, "SV4", true);
            else
                UpdateAnimation(ani, "SV4", false);

            // Comp
            if ((data[100] & 0x10) > 0)
                UpdateAnimation(ani, "Comp", true);
            else
                UpdateAnimation(ani, "Comp", false);

            // BPump True/False
            if ((data[100] & 0x20) > 0)
                UpdateAnimation(ani, "Pump2", true);
            else
                UpdateAnimation(ani, "Pump2", false);

            // CPump True/False
            if ((data[100] & 0x40) > 0)
                UpdateAnimation(ani, "Pump1", true);
            else
                UpdateAnimation(ani, "Pump1", false);

            // The animation names above (SV3, SV1, SV4, Comp, Pump2, Pump1) follow bits 0x02 to
            // 0x40 of data[100], the same bits as the output LEDs. The graph update comes last and
            // is asynchronous, so this method returns before the points are added.
            UpdateRealtimeGraph(currRealtemp, currHumid, brineTemp, materialTemper, dischargeTemper, bShowValues);
        }
        #endregion

        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, byte bShowValues)
        {
            // BeginInvoke queues the call on realtimePlotter's dispatcher and returns without
            // waiting. Whichever thread calls this, the collections are changed only on the thread
            // that owns the plotter, and calls queued at one priority run in order, so points are
            // appended in call order.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3, value4, value5, bShowValues});
        }
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, byte bShowValues)
        {
            // One timestamp is shared by all points of this sample so the series line up on X. The
            // trimming checks below read DateTime.Now again on each pass.
            DateTime date = DateTime.Now;

            try
            {
                RealtimeGraphItem gItem;
                // Drops points from the front of each series while the oldest is older than
                // RealtimeGraphWidth * 60 seconds, so the width is taken in minutes: a width of 10
                // removes points older than 600 s. Because items are oldest first, the loop stops
                // at the first point still inside the window or when the series is empty.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        gItem = rtgraph_col1[0];
                        // The width is fetched from XProtocolManager on every pass, so a changed
                        // setting takes effect on the next sample.
                        if ((DateTime.Now - gItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        gItem = rtgraph_col2[0];
                        if ((DateTime.Now - gItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        gItem = rtgraph_col3[0];
                        if ((DateTime.Now - gItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        gItem = rtgraph_col4[0];
                        if ((DateTime.Now - gItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                // Series 4 and 5 are trimmed even when their sensor is off and no new points
                // arrive, so old points age out of view.
                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        gItem = rtgraph_col5[0];
                        if ((DateTime.Now - gItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col5.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }


                // Skips the whole sample when the new time is not later than the newest point of
                // col1, for example with two calls in the same clock tick, keeping X strictly
                // increasing. col1 is the reference because it receives a point on every accepted
                // sample.
                if (rtgraph_col1.Count > 0)
                {
                    gItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (date <= gItem.Date)
                    {
                        return;
                    }
                }

                // The first three series always get a point. Series 4 and 5 get one only when
                // their bShowValues bit is set, so they can hold fewer points and show a gap while
                // a sensor was disabled.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = date, Rate = value1});
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = date, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = date, Rate = value3 });
                if((bShowValues & 0x01) > 0)
                    rtgraph_col4.Add(new RealtimeGraphItem() { Date = date, Rate = value4 });
                if ((bShowValues & 0x02) > 0)
                    rtgraph_col5.Add(new RealtimeGraphItem() { Date = date, Rate = value5 });
            }
            catch (Exception exp)
            {
                // The exception is logged with its stack trace and not rethrown, so a failed
                // update loses only that one sample.
                Util.Logging.PrintLog("DV_UC2013T_BH::UpdateRealtimeGraphCall() : " + exp.Message + "\n" + exp.StackTrace);
            }
        }

        #region - Warning
        /// <summary>
        /// Each alarm-time handler passes a title, the shown text, the unit, a number from 231 to
        /// 238, scale 1, the range text and limits 1 to 240. Each number pairs with the byte its
        /// text block is read from, for example 231 with data[66] and 238 with data[80].
        /// </summary>
        private void btnSetupFanWarningTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("FAN 경보시간", txtSetupFanWarningTime.Text, Res2Str("sec"), 231, 1, "범위:1~240초", 1, 240);
        }

        private void btnSetupCompWarningTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("COMP 경보시간", txtSetupCompWarningTime.Text, Res2Str("sec"), 232, 1, "범위:1~240초", 1, 240);
        }

        private void btnSetupLPWarningTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("LP 경보시간", txtSetupLPWarningTime.Text, Res2Str("sec"), 233, 1, "범위:1~240초", 1, 240);
        }

        private void btnSetupHPWarningTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("HP 경보시간", txtSetupHPWarningTime.Text, Res2Str("sec"), 234, 1, "범위:1~240초", 1, 240);
        }

        private void btnSetupBPumpWarningTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("B-Pump 경보시간", txtSetupBPumpWarningTime.Text, Res2Str("sec"), 236, 1, "범위:1~240초", 1, 240);
        }

        private void btnSetupCPumpWarningTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("C-Pump 경보시간", txtSetupCPumpWarningTime.Text, Res2Str("sec"), 237, 1, "범위:1~240초", 1, 240);
        }

        private void btnSetupWFWarningTime_Click(object sender, RoutedEventArgs e)
        {
            // WF uses 235, between HP 234 and B-Pump 236, matching data[74], which sits between
            // data[72] and data[76].
            ParameterSetupControllerValue("WF 경보시간", txtSetupWFWarningTime.Text, Res2Str("sec"), 235, 1, "범위:1~240초", 1, 240);
        }

        private void btnSetupRemoteWarningTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("remote_alarm"), txtSetupRemoteWarningTime.Text, Res2Str("sec"), 238, 1, "범위:1~240초", 1, 240);
        }
        #endregion

        #region - 설정온도

        /// <summary>
        /// 설정온도
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The 10.0 argument appears on every setting that UpdateUI shows at 0.1 resolution,
            // and 1 on whole-unit ones. The limits are in display units, here -20.0 to 80.0.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10.0, "범위:-20.0~80.0℃", -20, 80.0);
        }
        private void btnSetupHumidity_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumidity.Text, "%", 201, 10.0, "범위:5.0~90.0%", 5, 90.0);
        }
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 202, 10.0, "범위:0.0~9.9℃", 0.0, 9.9);
        }
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 203, 10.0, "범위:0.0~9.9℃", 0.0, 9.9);
        }
        private void btnSetupHumidDeviation_Click(object sender, RoutedEventArgs e)
        {
            // recent_data[60] is the mode word that btnSetupDO8_Click sends with 260. A value of 0
            // edits 204 and anything else edits 259, which mirrors UpdateUI choosing between
            // data[12] and data[122]. In every handler here, recent_data[k] pairs with number
            // 200+k.
            if (controller.recent_data[60] == 0)
                SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidDeviation.Text, "%", 204, 10.0, "범위:0.0~9.9%", 0.0, 9.9);
            else
                SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupHumidDeviation.Text, "%", 259, 10.0, "범위:0.0~9.9%", 0.0, 9.9);
        }
        private void btnSetupBrineTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("브라인설정온도", txtSetupBrineTemper.Text, "℃", 207, 10.0, "범위:-20.0~20.0℃", -20, 20.0);
        }
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Besides the usual arguments, this helper takes a flag, the special value 0, the text
            // UpdateUI shows for 0, and whether recent_data[5] (paired with 205) is currently 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 205, 1, "범위:1~24시간", 1, 24, false, 0, "제상없음", (controller.recent_data[5] == 0));
        }
        #endregion

        #region - 설정시간
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 206, 1, "범위:1~59분", 1, 59);
        }
        private void btnSetupBrineTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("브라인온도편차", txtSetupBrineTemperDeviation.Text, "℃", 208, 10.0, "범위:0.2~9.9℃", 0.2, 9.9);
        }
        private void btnSetupAirBlowDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            // The same shape is used for 209 and 210: a value of 0 is shown and offered as the
            // "unused" text, and the limits are 1–250 seconds.
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupAirBlowDelayAfterDefrost.Text, Res2Str("sec"), 209, 1, "범위:1~250초", 1, 250, false, 0.0, Res2Str("unused"), (controller.recent_data[9] == 0));
        }
        private void btnSetupPumpDelayAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("제상후 펌프지연", txtSetupPumpDelayAfterDefrosting.Text, Res2Str("sec"), 210, 1, "범위:1~250초", 1, 250, false, 0.0, Res2Str("unused"), (controller.recent_data[10] == 0));
        }
        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // The low and high alarm limits pass true where the delay handlers pass false; both
            // take 0.1–80.0, with zero shown as the "unused" text.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", 211, 10.0, "범위:0.1~80.0℃", 0.1, 80.0, true, 0, Res2Str("unused"), (controller.recent_data[11] == 0));
        }
        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHighTemper.Text, "℃", 212, 10.0, "범위:0.1~80.0℃", 0.1, 80.0, true, 0, Res2Str("unused"), (controller.recent_data[12] == 0));
        }
        #endregion

        #region - 리스트
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // The keys must match how UpdateUI decodes data[30]: 0 unused, 1 natural, 2 hot gas, 3
            // heater. The current value comes from recent_data[13], paired with 213.
            SetupWindows.ListValueItems valList = new SetupWindows.ListValueItems();
            valList.Add(0, Res2Str("unused"));          // 0 : 미사용
            valList.Add(1, Res2Str("natural"));          // 1 : 자연제상
            valList.Add(2, Res2Str("hotgas"));          // 2 : 핫가스
            valList.Add(3, Res2Str("heater"));          // 3 : 히터
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[13], 213, true, valList);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            // 0 is manual and 1 is auto, while UpdateUI shows any nonzero data[32] as auto.
            SetupWindows.ListValueItems valList = new SetupWindows.ListValueItems();
            valList.Add(0, Res2Str("manual"));          // 0 : 수동
            valList.Add(1, Res2Str("auto"));          // 1 : 자동
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[14], 214, true, valList);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Zero is offered as "LP", matching how UpdateUI shows a stored 0 for pump down.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 215, 1, "범위:1~250초", 1, 250, true, 0, "LP", (controller.recent_data[15] == 0));
        }
        #endregion

        #region - ETC
        private void btnSetupCalTemper_Click(object sender, RoutedEventArgs e)
        {
            // The calibration limits of ±9.9 fit inside the -12.8 to 12.7 that UpdateUI can decode
            // from the signed byte.
            ParameterSetupControllerValue("실내온도보정", txtSetupCalTemper.Text, "℃", 216, 10.0, "범위:-9.9~9.9℃", -9.9, 9.9);
        }
        private void btnSetupCalHumid_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("실내습도보정", txtSetupCalHumid.Text, "%", 217, 10.0, "범위:-9.9~9.9%", -9.9, 9.9);

        }
        private void btnSetupCalBrineTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("브라인온도보정", txtSetupCalBrineTemper.Text, "℃", 218, 10.0, "범위:-9.9~9.9℃", -9.9, 9.9);
        }
        private void btnSetupBrinePumpPreRun_Click(object sender, RoutedEventArgs e)
        {
            // Pre-run accepts 0, unlike the stop delay below, which treats 0 as its special "상시"
            // value.
            ParameterSetupControllerValue("브라인펌프 선행운전", txtSetupBrinePumpPreRun.Text, Res2Str("sec"), 219, 1, "범위:0~300초", 0, 300);
        }
        private void btnSetupBrinePumpStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("브라인펌프 정지지연", txtSetupBrinePumpStopDelay.Text, Res2Str("sec"), 220, 1, "범위:1~300초", 1, 300, true, 0, "상시", (controller.recent_data[20] == 0));
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            // 222 pairs with data[48], which UpdateUI shows as whole seconds.
            ParameterSetupControllerValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 222, 1, "범위:0~250초", 0, 250);
        }

        /// <summary>
        /// 품온온도 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCalMaterialTemper_Click(object sender, RoutedEventArgs e)
        {
            // 242 and 243 pair with data[88] and data[90], which UpdateUI decodes as signed bytes
            // and formats with F1.
            ParameterSetupControllerValue("품온온도 보정", txtSetupCalMaterialTemper.Text, "℃", 242, 10.0, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// 토출온도 보정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCalDischargeTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출온도 보정", txtSetupCalDischargeTemper.Text, "℃", 243, 10.0, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// 품온온도 사용
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupUseMaterialTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems valList = new SetupWindows.ListValueItems();
            valList.Add(0, Res2Str("unused"));          // 0 : 미사용
            valList.Add(1, Res2Str("used"));          // 1 : 사용
            // 240 pairs with data[84] and recent_data[40]. Setting it to 1 makes UpdateUI decode
            // the material reading and add that graph series.
            SetupControllerListValue("품온센서 사용", controller.recent_data[40], 240, true, valList);
        }

        /// <summary>
        /// 토출온도 사용
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupUseDischargeTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems valList = new SetupWindows.ListValueItems();
            valList.Add(0, Res2Str("unused"));          // 0 : 미사용
            valList.Add(1, Res2Str("used"));          // 1 : 사용
            SetupControllerListValue("토출센서 사용", controller.recent_data[41], 241, true, valList);
        }



        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // With no controller, an error box is shown and nothing is sent. Otherwise the current
            // status word recent_data[46] is sent for 246 with 1; the forced-defrost handler below
            // uses the same number with 2, and both images are redrawn from data[96] by UpdateUI.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SetupChangePowerValue(246, (ushort)controller.recent_data[46], 1);
        }

        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                SetupChangeDefrostValue(246, (ushort)controller.recent_data[46], 2);
        }


        private void btnSetupDO8_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems valList = new SetupWindows.ListValueItems();
            valList.Add(0, Res2Str("humidify"));          // 0 : 가습
            valList.Add(1, Res2Str("dehumi"));          // 1 : 제습
            // Passes sender rather than a title string, so a different SetupControllerListValue
            // overload is used. The list keys 0 and 1 match how UpdateUI labels the mode word.
            SetupControllerListValue(sender, controller.recent_data[60], 260, true, valList);
        }

        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            // A new window is made on each click. The field is set before ShowDialog so that
            // UpdateUI can feed the chart while the dialog is modal, and it is cleared once the
            // dialog closes. The chart's defrost-time event routes each edit to ChangeDefrostTime.
            defrostScheduleWnd = new SetupWindows.ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }
        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 nSendAddr = 0;

            // Buffer layout: bytes 0–1 are read as one UInt16 in host byte order, then byte 2
            // converter, byte 3 controller, byte 4 slot, byte 5 hour and byte 6 minute. It needs
            // at least 7 bytes, and there is no catch here. The arguments are passed by position,
            // so the first three fill converter_id, controller_id and eqpNo in that order.
            nSendAddr = BitConverter.ToUInt16(buffer, 0);
            byte bConverterID = buffer[2];
            byte bControllerID = buffer[3];
            byte bDefrostCount = buffer[4];
            byte bDefrostHour = buffer[5];
            byte bDefrostMinute = buffer[6];

            SetDefrostTimeForDWController(nSendAddr, bConverterID, bControllerID, bDefrostCount, bDefrostHour, bDefrostMinute);
        }

        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    UInt16 sendAddress = 0;

                    // Slots 1 to 9 map to 263 to 271, the same words UpdateUI reads the schedule
                    // from. Any other count leaves sendAddress at 0, and the write below still
                    // runs.
                    switch (count)
                    {
                        case 1:
                            sendAddress = 263;
                            break;
                        case 2:
                            sendAddress = 264;
                            break;
                        case 3:
                            sendAddress = 265;
                            break;
                        case 4:
                            sendAddress = 266;
                            break;
                        case 5:
                            sendAddress = 267;
                            break;
                        case 6:
                            sendAddress = 268;
                            break;
                        case 7:
                            sendAddress = 269;
                            break;
                        case 8:
                            sendAddress = 270;
                            break;
                        case 9:
                            sendAddress = 271;
                            break;
                    }

                    byte[] buffer = new byte[2];

                    // Puts the hour in the high byte and the minute in the low byte on a
                    // little-endian host: 6:30 becomes 6 × 256 + 30 = 1566 (0x061E). UpdateUI
                    // unpacks the same words the same way.
                    buffer[1] = hour;
                    buffer[0] = minute;

                    ushort value = BitConverter.ToUInt16(buffer, 0);
                    // The resource text is used as a format string, with count, hour and minute as
                    // arguments 0, 1 and 2.
                    string str = String.Format(Res2Str("change_defrost_time"), count, hour, minute);
                    // This runs only when controller is non-null; otherwise nothing is sent or
                    // shown. Any exception is logged and not rethrown.
                    SetValueForController(sendAddress, value, str);
                }
            }
            catch (Exception exp)
            {
                Logging.PrintLog("DV_UC1CycleSepV330::SetDefrostTimeForDWController() : " + exp.Message + "\n" + exp.StackTrace);
            }
        }
        private void btnSetupDefrostExecutionStep_Click(object sender, RoutedEventArgs e)
        {
            // 262 is the step count (1 to 9) that UpdateUI uses to decide how many schedule slots
            // get the defrost duration.
            ParameterSetupControllerValue("제상 실행 단계", txtSetupDefrostExecutionStep.Text, Res2Str("step_2"), 262, 1, "범위:1~9단계", 1, 9);
        }

        private void btnSetupDefrostRunCondition_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems valList = new SetupWindows.ListValueItems();
            valList.Add(0, Res2Str("cycle"));          // 0 : 사이클
            valList.Add(1, Res2Str("hours"));           // 1 : 시간
            // Also passes sender, like btnSetupDO8_Click. Keys 0 (cycle) and 1 (hours) match how
            // UpdateUI labels the run condition.
            SetupControllerListValue(sender, controller.recent_data[61], 261, true, valList);
        }
        #endregion

        #region - InitializeUI -
        /// <summary>
        /// UI 초기화
        /// </summary>
        public override void InitializeUI()
        {
            // Stops the animation, passes value and mask 0 so each LED gets its cleared state, and
            // empties every reading and setting text. The graph collections are left as they are,
            // and the next UpdateUI refills everything.
            RunAnimation(ani, false);
            // Power
            SetImagePowerButton(imgPower, 0, 0);
            // Forced Defrosting
            SetImageDefrostButton(imgForcedDefrosting, 0, 0);
            // System Defrost
            SetLEDForSystem(0, 0, imgSystemDefrost);
            // System FAN
            SetLEDForSystem(0, 0, imgSystemFan);
            // System C-Pump
            SetLEDForSystem(0, 0, imgSystemCPump);
            // System 가열
            SetLEDForSystem(0, 0, imgSystemHeatSV);
            // System B-pump
            SetLEDForSystem(0, 0, imgSystemBPump);
            // System 가습
            SetLEDForSystem(0, 0, imgSystemHumi);
            // System 핫가스
            SetLEDForSystem(0, 0, imgSystemDefrostHotGas);

            // The alarm images get the same zero value and mask.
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

            // The remote-stop image is reset through SetLEDForSystem, while UpdateUI drives it
            // with SetLEDForRemoteStop4.
            SetLEDForSystem(0, 0, imgSystemRemoteStop);

            // 현재 실내 온도
            UpdateTextBlock(curTemper, "");

            // 현재 실내습도
            UpdateTextBlock(curHumid, "");

            // 현재 브라인 온도
            UpdateTextBlock(curBrineTemper, "");

            // 현재 품온 온도
            UpdateTextBlock(curMaterialTemper, "");

            // 현재 토출 온도
            UpdateTextBlock(curDischargeTemper, "");

            // 설정값
            UpdateTextBlock(txtSetupTemper, "");
            // The setting texts stay blank until the next frame arrives, and their edit handlers
            // then read the current values from controller.recent_data, not from these blocks.
            UpdateTextBlock(txtSetupHumidity, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupBrineTemper, "");
            UpdateTextBlock(txtSetupBrineTemperDeviation, "");
            UpdateTextBlock(txtSetupAirBlowDelayAfterDefrost, "");
            UpdateTextBlock(txtSetupPumpDelayAfterDefrosting, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHighTemper, "");

            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupPumpDown, "");

            UpdateTextBlock(txtSetupCalTemper, "");
            UpdateTextBlock(txtSetupCalHumid, "");
            UpdateTextBlock(txtSetupCalBrineTemper, "");
            UpdateTextBlock(txtSetupBrinePumpPreRun, "");
            UpdateTextBlock(txtSetupBrinePumpStopDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");

            UpdateTextBlock(txtCPFan, "");
            UpdateTextBlock(txtCPComp, "");
            UpdateTextBlock(txtCPLP, "");
            UpdateTextBlock(txtCPHP, "");
            UpdateTextBlock(txtCPWF, "");
            UpdateTextBlock(txtCPBPump, "");
            UpdateTextBlock(txtCPCPump, "");
            UpdateTextBlock(txtCPRemote, "");

            // 알람 설정
            UpdateTextBlock(txtSetupFanWarningTime, "");
            UpdateTextBlock(txtSetupCompWarningTime, "");
            UpdateTextBlock(txtSetupLPWarningTime, "");
            UpdateTextBlock(txtSetupHPWarningTime, "");
            UpdateTextBlock(txtSetupWFWarningTime, "");
            UpdateTextBlock(txtSetupBPumpWarningTime, "");
            UpdateTextBlock(txtSetupCPumpWarningTime, "");
            UpdateTextBlock(txtSetupRemoteWarningTime, "");

            UpdateTextBlock(txtSetupRemoteWarningTime, "");

            UpdateTextBlock(txtSetupCalMaterialTemper, "");
            UpdateTextBlock(txtSetupCalDischargeTemper, "");

            UpdateTextBlock(txtSetupUseMaterialTemper, "");
            UpdateTextBlock(txtSetupUseDischargeTemper, "");
        }
        #endregion
    }
}
