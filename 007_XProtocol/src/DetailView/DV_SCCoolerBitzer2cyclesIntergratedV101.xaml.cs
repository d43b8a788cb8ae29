/*
 * Shows one controller's detail page in WPF. UpdateUI decodes each received byte frame at fixed
 * offsets into output and alarm LEDs, text blocks, sensor row heights and six realtime graph
 * series. The button handlers open value editors or a weekly schedule dialog that write registers
 * back to the controller. UpdateUI stores RunningMode, ControlType and the sensor-in-use flags;
 * the setpoint handlers later pick a cooling or heating register from RunningMode. Graph,
 * row-height and label changes are queued on the dispatcher, so they land after UpdateUI returns.
 * Init must run before the first frame, because it creates the collections those queued graph
 * calls fill.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Facilities;
using Util;
using XProtocol.SetupWindows;
using System.Windows.Media.Animation;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts.Navigation;

namespace XProtocol.DetailView
{
    /// <summary>
    /// 입구온도를 기준으로 구현됨, 2cycleintergrated_v1.1
    /// </summary>
    public partial class DV_SCCoolerBitzer2cyclesIntergratedV101 : XProtocol.DetailView.BaseDetailView
    {
        /// <summary>
        /// UpdateUI sets RunningMode from data[348] on every frame: 0 gives COOLING and any other
        /// byte gives HEATING. The setpoint click handlers read it to pick the odd (cooling) or
        /// even (heating) register of each pair.
        /// </summary>
        private enum RUNNINGMODE { COOLING = 1, HEATING = 2 };
        /// <summary>
        /// Read only by UpdateUIControlCall. HEATPUMP shows the running-mode button, UNITCOOLER
        /// swaps the pump labels for blower labels, and CHILLER takes the defaults of both
        /// branches.
        /// </summary>
        private enum PRODUCTMODE { HEATPUMP = 0, CHILLER = 1, UNITCOOLER = 2 };
        /// <summary>
        /// UpdateUI derives it from data[102]: 0 gives TEMPER and any other byte gives PRESSURE. It
        /// picks the "℃" or "bar" suffix for the compressor step values shown near the top of the
        /// frame decode.
        /// </summary>
        private enum CONTROLTYPE { TEMPER = 0, PRESSURE = 1 };
        /// <summary>
        /// Only DEFROSTINPUT is tested. It switches the defrost alarm label and the title of the
        /// defrost-time editor to the detection wording; the other three values all get the alarm
        /// wording.
        /// </summary>
        private enum DEFROSTRUNNINGMODE { CYCLE = 0,TEMPER = 1, CYCLEANDTEMPER=2, DEFROSTINPUT = 3};
        /// <summary>
        /// Matches ShowSensorRowDefinitionCall, so a row-height change can be queued with
        /// Dispatcher.BeginInvoke when UpdateUI runs on a thread that does not own the grid.
        /// </summary>
        private delegate void ResizeCurValuesPanelDelegate(RowDefinition rdf, bool bShow);

        #region 그래프 변수 ==========================================================================================
        /// <summary>
        /// Signature of UpdateRealtimeGraphCall: six sensor readings plus the in-use bit mask.
        /// UpdateRealtimeGraph boxes these seven arguments into an object array for BeginInvoke, so
        /// the order here must match the order of the call's parameters.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, byte bit);
        /// <summary>
        /// One collection per plotted sensor. Series 1 to 6 pair with value1..value6 and with graph
        /// bits 0x1, 0x2, 0x4, 0x8, 0x10 and 0x20, in the legend order set up in Init. All six are
        /// created in Init and only added to or trimmed in UpdateRealtimeGraphCall.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        /// <summary>
        /// Line colours indexed in parallel with the six collections: index 0 colours series 1,
        /// index 5 colours series 6. Filled in Init before any graph is added.
        /// </summary>
        private Color[] rt_colors = null;
        #endregion


        /// <summary>
        /// Starts as COOLING, so a setpoint button pressed before the first frame arrives edits the
        /// cooling register.
        /// </summary>
        private RUNNINGMODE RunningMode = RUNNINGMODE.COOLING;
        /// <summary>
        /// The default HEATPUMP keeps the running-mode button visible and leaves the pump labels
        /// when UpdateUIControlCall runs.
        /// </summary>
        private PRODUCTMODE ProductMode = PRODUCTMODE.HEATPUMP;
        /// <summary>
        /// Rewritten by UpdateUI before the compressor step values are formatted, so their unit
        /// always follows the frame being decoded.
        /// </summary>
        private CONTROLTYPE ControlType = CONTROLTYPE.TEMPER;
        /// <summary>
        /// The default CYCLE selects the alarm wording in UpdateUIControlCall and the alarm title
        /// in btnSetupWarnDefrosttime_Click.
        /// </summary>
        private DEFROSTRUNNINGMODE DefrostRunningMode = DEFROSTRUNNINGMODE.CYCLE;
        /// <summary>
        /// Index 0..5 follows the sensor order of the graph series. UpdateUI sets an entry only
        /// when the matching use byte is exactly 0 or 1; any other byte leaves the entry from the
        /// previous frame.
        /// </summary>
        bool[] bUseSensor = new bool[6]; 

        #region UI 초기화

        /// <summary>
        /// Builds the graph through Init but assigns no controller and leaves the controller name
        /// text unset.
        /// </summary>
        public DV_SCCoolerBitzer2cyclesIntergratedV101()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Assigns controller before Init so the handlers that read controller.recent_data work as
        /// soon as the view is shown. The name goes straight into the header text block.
        /// </summary>
        public DV_SCCoolerBitzer2cyclesIntergratedV101(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Creates the colours and the six collections, then registers each collection as a line of
        /// width 2. The order of the AddLineGraph calls decides the legend order and must stay
        /// aligned with the graph bits used in UpdateRealtimeGraphCall.
        /// </summary>
        private void Init()
        {
            // Six entries, one per series; index n colours the series fed by value n+1.
            rt_colors = new Color[6];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(255, 255, 0);
            rt_colors[5] = Color.FromRgb(90, 170, 107);
            // The collections exist only after these lines. A queued UpdateRealtimeGraphCall that
            // ran before them would dereference null; its catch block would log the error and drop
            // that sample.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            // Each line gets its own EnumerableDataSource over its collection, so removing or
            // adding points in a collection changes only that line. Some legend names come from
            // resources and some are fixed Korean text.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("inlet_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("outlet_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "토출1온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, "토출2온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("oa_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "제상온도");
            // Puts the legend at the right edge of the plotter.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        //실시간 그래프 datasource 생성
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // Wraps the collection without copying the items. The mapping lambdas below are
            // evaluated per item whenever the plotter reads the data.
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is the item's timestamp converted through dateAxis, so points line up with the
            // plotter's date axis; Y is the raw Rate value, already scaled to degrees by UpdateUI.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }
        #endregion

        #region 상태값 UI갱신

        /// <summary>
        /// UpdateUI may run on a non-UI thread. If the row belongs to the calling thread, the
        /// height changes at once; otherwise the change is queued with BeginInvoke and this method
        /// returns before the row is resized.
        /// </summary>
        private void ShowSensorRowDefinition(RowDefinition rdf, bool bShow)
        {
            // CheckAccess is true only on the thread that owns the row's dispatcher, so the direct
            // call is taken only there.
            if (rdf.CheckAccess()) ShowSensorRowDefinitionCall(rdf,bShow);
            else rdf.Dispatcher.BeginInvoke(new ResizeCurValuesPanelDelegate(ShowSensorRowDefinitionCall), new object[] { rdf, bShow });
        }

        /// <summary>
        /// Does the resize itself; it must run on the row's dispatcher thread.
        /// </summary>
        private void ShowSensorRowDefinitionCall(RowDefinition rdf, bool bShow)
        {
            // 45 shows the row and 0 collapses it. The RowDefinition stays in the grid, so a later
            // frame can show it again.
            if (bShow) rdf.Height = new GridLength(45); else rdf.Height = new GridLength(0);
        }

        /// <summary>
        /// 소켓에서 수신받은 데이타 UI갱신
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame changes nothing. The frame must hold at least 381 bytes,
            // because the last setpoint read is data[380]; a shorter frame throws partway through,
            // after the controls decoded so far have already been updated.
            if (data == null) return;
            if (data.Length == 0) return;

            //왜 역순으로 넘어오는지 원인을 알아내지 못해 여기서는 수정하지 않는다. 이 함수에서 바이트배열은 정방향 순으로 재정의 해 사용할 것

            byte[] tmp = new byte[2];
            // tmp is reused for every 16-bit field. The two bytes are copied in swapped order so
            // that BitConverter, which reads in host order, yields the big-endian word the frame
            // carries.
            short tmpValue;
            // Unsigned decode, used only for the compressor hour counters so values above 32767
            // are not shown as negative.
            ushort tmpUValue;

            // value1..value6 keep the six current readings for the graph at the end. value7 is
            // scratch space for the compressor step values and is not plotted.
            double value1 = 0;
            double value2 = 0;
            double value3 = 0;
            double value4 = 0;
            double value5 = 0;
            double value6 = 0;
            double value7 = 0;

            // Collects one bit per sensor that the frame marks as in use. Only set bits add a
            // point to the matching graph series.
            byte graphbit = 0;

            // data[18] carries eight output flags, one mask per LED. For example, 0x05 sets bits
            // 0x1 and 0x4, so only the pump and compressor 1-1 LEDs test as set.
            SetLEDForSystem(data[18], 0x1, imgOutputPump);
            SetLEDForSystem(data[18], 0x2, imgOutputSV1);
            SetLEDForSystem(data[18], 0x4, imgOutputComp11);
            SetLEDForSystem(data[18], 0x8, imgOutputComp12);
            SetLEDForSystem(data[18], 0x10, imgOutputCR11);
            SetLEDForSystem(data[18], 0x20, imgOutputCR12);
            SetLEDForSystem(data[18], 0x40, imgOutputCR13);
            SetLEDForSystem(data[18], 0x80, imgOutputCR14);

            // Second output byte, data[20], with the same one-bit-per-LED layout for the second
            // circuit's outputs.
            SetLEDForSystem(data[20], 0x1, imgOutputInjection1);
            SetLEDForSystem(data[20], 0x2, imgOutputSV2);
            SetLEDForSystem(data[20], 0x4, imgOutputComp21);
            SetLEDForSystem(data[20], 0x8, imgOutputComp22);
            SetLEDForSystem(data[20], 0x10, imgOutputCR21);
            SetLEDForSystem(data[20], 0x20, imgOutputCR22);
            SetLEDForSystem(data[20], 0x40, imgOutputCR23);
            SetLEDForSystem(data[20], 0x80, imgOutputCR24);

            // Only the low four bits of data[22] are mapped; bits 0x10 to 0x80 are not shown
            // anywhere.
            SetLEDForSystem(data[22], 0x1, imgOutputInjection2);
            SetLEDForSystem(data[22], 0x2, imgOutputBYPASS1);
            SetLEDForSystem(data[22], 0x4, imgOutputBYPASS2);
            SetLEDForSystem(data[22], 0x8, imgOutputTotalUrgent);

            

            // Scratch double reused for every scaled value below.
            double dtmp;
            //AO1 출력리시브
            dtmp = data[30]  * 0.1;
            // The AO value is one byte in tenths of a percent: 125 shows "12.5%", and the largest
            // byte, 255, shows "25.5%".
            string str = dtmp.ToString() + "%";
            UpdateTextBlock(txtSetupAO1Output, str);
            //AO2 출력리시브
            dtmp = data[32] * 0.1;
            str = dtmp.ToString() + "%";
            UpdateTextBlock(txtSetupAO1Output, str);

            //입구온도
            tmp[0] = data[40];
            // The word is big-endian in the frame, with data[39] high and data[40] low. For
            // example, 0x01 and 0x2C give 0x012C = 300, shown as "30", and 0xFF and 0x38 give
            // -200, shown as "-20".
            tmp[1] = data[39];
            // ToInt16 reads tmp in host order, which is little-endian on the Windows x86/x64 hosts
            // WPF runs on, so tmp[0] is taken as the low byte. The result is signed, so words from
            // 0x8000 upward become negative temperatures.
            tmpValue = BitConverter.ToInt16(tmp, 0);
            //A/D에서 받은 온도변환값
            value1 = tmpValue * 0.1;
            // The raw word counts tenths of a degree, so 300 becomes 30.0 and is shown as "30℃";
            // double.ToString drops the trailing ".0".
            str = value1.ToString() + "℃";
            UpdateTextBlock(txtCurInnerTemper, str);
            
            //출구온도
            tmp[0] = data[42];
            tmp[1] = data[41];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            //A/D에서 받은 온도변환값
            value2 = tmpValue * 0.1;
            str = value2.ToString() + "℃";
            UpdateTextBlock(txtCurOuterTemper, str);
            //토출1온도
            tmp[0] = data[44];
            tmp[1] = data[43];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            //A/D에서 받은 온도변환값
            value3 = tmpValue * 0.1;
            str = value3.ToString() + "℃";
            UpdateTextBlock(txtCurDischargeTemper1, str);
            //토출2온도
            tmp[0] = data[46];
            tmp[1] = data[45];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            //A/D에서 받은 온도변환값
            value4 = tmpValue * 0.1;
            str = value4.ToString() + "℃";
            UpdateTextBlock(txtCurDischargeTemper2, str);
            //외기온도
            tmp[0] = data[48];
            tmp[1] = data[47];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            //A/D에서 받은 온도변환값
            value5 = tmpValue * 0.1;
            str = value5.ToString() + "℃";
            UpdateTextBlock(txtCurOutairTemper, str);
            //제상온도
            tmp[0] = data[50];
            tmp[1] = data[49];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            //A/D에서 받은 온도변환값
            value6 = tmpValue * 0.1;
            str = value6.ToString() + "℃";
            UpdateTextBlock(txtCurDefrostTemper, str);
            // Set before the step values are decoded so their unit follows this frame. data[102]
            // is read again further down to choose where the setpoint comes from.
            ControlType = (data[102] == 0) ? CONTROLTYPE.TEMPER : CONTROLTYPE.PRESSURE;
            //1-50%  설정값
            tmp[0] = data[64];
            tmp[1] = data[63];
            // The same big-endian word decode as the temperatures. The scaled result goes into
            // value7 only for display, so the step values never reach the graph.
            tmpValue = BitConverter.ToInt16(tmp, 0);
            ////A/D에서 받은 온도변환값
            value7 = tmpValue * 0.1;
            // The suffix follows ControlType: the same tenths value shows as, for example, "2.5℃"
            // under temperature control and "2.5bar" under pressure control.
            str = value7.ToString() + (ControlType == CONTROLTYPE.TEMPER ? "℃" : "bar");
            UpdateTextBlock(txtCompOperation1_50, str);
            //1-75% 설정값
            tmp[0] = data[66];
            tmp[1] = data[65];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            ////A/D에서 받은 온도변환값
            value7 = tmpValue * 0.1;
            str = value7.ToString() + (ControlType == CONTROLTYPE.TEMPER ? "℃" : "bar");
            UpdateTextBlock(txtCompOperation1_75, str);
            //1-100% 설정값
            tmp[0] = data[68];
            tmp[1] = data[67];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            ////A/D에서 받은 온도변환값
            value7 = tmpValue * 0.1;
            str = value7.ToString() + (ControlType == CONTROLTYPE.TEMPER ? "℃" : "bar");
            UpdateTextBlock(txtCompOperation1_100, str);
            //2-50% 설정값
            tmp[0] = data[70];
            tmp[1] = data[69];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            ////A/D에서 받은 온도변환값
            value7 = tmpValue * 0.1;
            str = value7.ToString() + (ControlType == CONTROLTYPE.TEMPER ? "℃" : "bar");
            UpdateTextBlock(txtCompOperation2_50, str);

            if (data[72] == 0) str = "대기중"; else if (data[72] == 1) str = "스타트운전"; else if (data[72] == 2) str = "50%"; else if (data[72] == 3) str = "75%"; else if (data[72] == 4) str = "100%";
            if (data[74] == 0) str = "대기중"; else if (data[74] == 1) str = "스타트운전"; else if (data[74] == 2) str = "50%"; else if (data[74] == 3) str = "75%"; else if (data[74] == 4) str = "100%";
            //2-75% 설정값
            tmp[0] = data[82];
            tmp[1] = data[81];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            ////A/D에서 받은 온도변환값
            value7 = tmpValue * 0.1;
            str = value7.ToString() + (ControlType == CONTROLTYPE.TEMPER ? "℃" : "bar");
            UpdateTextBlock(txtCompOperation2_75, str);
            //2-100% 설정값
            tmp[0] = data[84];
            tmp[1] = data[83];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            ////A/D에서 받은 온도변환값
            value7 = tmpValue * 0.1;
            str = value7.ToString() + (ControlType == CONTROLTYPE.TEMPER ? "℃" : "bar");
            UpdateTextBlock(txtCompOperation2_100, str);

            //모드 
            SetImagePowerButton(imgPower, data[92], 1);
            //제상
            SetImageDefrostButton(imgForcedDefrosting, data[92], 2);

            //경보 LED
            //펌프경보
            SetLEDForWarning(data[94], 0b0000_0001, imgWarnPump);
            //콤프1경보, 콤프2경보
            SetLEDForWarning(data[94], 0b0000_0010, imgWarnComp1);
            // data[93] and data[94] form one big-endian alarm word, just like the temperature
            // words: the first eight alarms are bits of data[94], the low byte, and the next eight
            // are bits of data[93]. The sensor alarms use data[96] and data[95] in the same way.
            SetLEDForWarning(data[94], 0b0000_0100, imgWarnComp2);
            //LP1경보
            SetLEDForWarning(data[94], 0b0000_1000, imgWarnLP1);
            //LP2경보
            SetLEDForWarning(data[94], 0b0001_0000, imgWarnLP2);
            //HP1경보
            SetLEDForWarning(data[94], 0b0010_0000, imgWarnHP1);
            //HP2경보
            SetLEDForWarning(data[94], 0b0100_0000, imgWarnHP2);
            //OFS1경보
            SetLEDForWarning(data[94], 0b1000_0000, imgWarnOfs1);
            //OFS2경보
            SetLEDForWarning(data[93], 0b0000_0001, imgWarnOfs2);
            //OLS1경보
            SetLEDForWarning(data[93], 0b0000_0010, imgWarnOls1);
            //OLS2경보
            SetLEDForWarning(data[93], 0b0000_0100, imgWarnOls2);
            //인터락1경보
            SetLEDForWarning(data[93], 0b0000_1000, imgWarnInt1);
            //인터락2경보
            SetLEDForWarning(data[93], 0b0001_0000, imgWarnInt2);
            //물흐름 감지경보
            SetLEDForWarning(data[93], 0b0010_0000, imgWarnWfs);
            //역상감지경보
            SetLEDForWarning(data[93], 0b0100_0000, imgWarnReverse);
            //하론상 감지경보
            SetLEDForWarning(data[93], 0b1000_0000, imgWarnHaron);
            //설정 온도 하한경보
            SetLEDForWarning(data[96], 0b0000_0001, imgWarnLowTemper);
            //설정 온도상한경보
            SetLEDForWarning(data[96], 0b0000_0010, imgWarnHighTemper);
            
            //입구온도 센서이상 경보
            SetLEDForWarning(data[96], 0b0000_0100, imgWarnSensor1);
            //출구온도 센서이상 경보
            SetLEDForWarning(data[96], 0b0000_1000, imgWarnSensor2);
            //토출1온도 센서이상 경보
            SetLEDForWarning(data[96], 0b0001_0000, imgWarnSensor3);
            //토출2온도 센서이상 경보
            SetLEDForWarning(data[96], 0b0010_0000, imgWarnSensor4);
            //센서5 이상 경보
            SetLEDForWarning(data[96], 0b0100_0000, imgWarnSensor5);
            //센서6 이상 경보
            SetLEDForWarning(data[96], 0b1000_0000, imgWarnSensor6);
            //센서7 이상 경보
            SetLEDForWarning(data[95], 0b0000_0001, imgWarnSensor7);
            //센서8 이상 경보
            SetLEDForWarning(data[95], 0b0000_0010, imgWarnSensor8);
            //LP1센서변환값 불안정 경보
            SetLEDForWarning(data[95], 0b0000_0100, imgWarnLP1Unstable);
            //LP2센서변환값 불안정 경보
            SetLEDForWarning(data[95], 0b0000_1000, imgWarnLP2Unstable);
            //토출온도1 과열알람
            SetLEDForWarning(data[95], 0b0001_0000, imgWarnDischargeOverTemper1);

            //토출온도2 과열알람
            SetLEDForWarning(data[95], 0b0010_0000, imgWarnDischargeOverTemper2);

            //설정관련 화면
            //펌프운전
            if (data[104] == 0) str = Res2Str("manual"); else if (data[104] == 1) str = Res2Str("auto");
            // Only 0 (manual) and 1 (auto) set new text. Any other byte leaves str holding the
            // string built for the previous field, and that string is what gets shown.
            UpdateTextBlock(txtSetupPumpControl, str);
            //콤프운전방식
            if (data[106] == 0) str = "Y-D"; else if (data[106] == 1) str = "part wine";
            // 0 and 1 match the two list entries offered by btnSetupCompRunType_Click for the same
            // setting.
            UpdateTextBlock(txtSetupCompRunType, str);
            //냉각단계
            if (data[108] == 1) str = Res2Str("step1"); else if (data[108] == 2) str = Res2Str("step2");
            // The accepted values are 1 and 2, not 0 and 1, matching the keys
            // btnSetupCoolingStep_Click offers.
            UpdateTextBlock(txtSetupCoolingStep, str);

            //제어온도설정
            if (data[112] == 0)
            {
                // 0 selects inlet control: the inlet current-value row is shown and the outlet row
                // is collapsed. The sensor-use bytes further down never touch these two rows, so
                // this byte alone decides which of them is visible.
                str = "입구온도"; ShowSensorRowDefinition(rdfInnerTemper,true);ShowSensorRowDefinition(rdfOuterTemper, false);
            }
            else if (data[112] == 1)
            {
                // 1 selects outlet control and shows only the outlet current-value row. Any other
                // byte leaves both row heights as they were.
                str = "출구온도"; ShowSensorRowDefinition(rdfInnerTemper, false); ShowSensorRowDefinition(rdfOuterTemper, true);
            }
            // str is set only in the 0 and 1 branches, so any other byte shows the previous
            // field's text.
            UpdateTextBlock(txtSetupControlTemper, str);
            
            //4WAY출력
            if (data[114] == 0) str = Res2Str("cooling"); else if (data[114] == 1) str = Res2Str("heating");
            // 0 is cooling and 1 is heating, matching the two entries btnSetup4Way_Click offers.
            UpdateTextBlock(txtSetup4Way, str);

            //냉난방전환시간          
            str = data[116].ToString() + Res2Str("sec");
            // Shown as whole seconds with no "unused" case, so 0 shows "0" plus the seconds unit.
            UpdateTextBlock(txtSetupAirSwtitchtime, str);
            //리턴전원차단시간
            if (data[118] == 0) str = Res2Str("unused");
            else str = data[118].ToString() + Res2Str("sec");
            // Each timer below is one byte of whole seconds, where 0 means the feature is off. For
            // example, 30 shows "30" followed by the localized seconds unit, and 0 shows the
            // "unused" text.
            UpdateTextBlock(txtSetupReturnPowerCut, str);
            //정시시간  Stop Delay
            if (data[120] == 0) str = Res2Str("unused");
            else str = data[120].ToString() + Res2Str("sec");
            // The same zero-means-unused rule, applied to the stop delay edited through
            // btnSetupStopDelay_Click.
            UpdateTextBlock(txtSetupStopDelay, str);

            //냉각지연
            if (data[122] == 0) str = Res2Str("unused");
            else str = data[122].ToString() + Res2Str("sec");
            // Cooling delay in seconds; 0 is shown as unused.
            UpdateTextBlock(txtSetupCoolingDelay, str);
            //comp재가동 시간
            if (data[124] == 0) str = Res2Str("unused");
            else str = data[124].ToString() + Res2Str("sec");
            // Compressor restart time in seconds; 0 is shown as unused.
            UpdateTextBlock(txtSetupCompRestart, str);
            //펌프다운시간
            if (data[126] == 0) str = Res2Str("unused");
            else str = data[126].ToString() + Res2Str("sec");
            // Pump-down time in seconds; 0 is shown as unused.
            UpdateTextBlock(txtSetupPumpDown, str);
            //PW전환시간
            if (data[128] == 0) str = Res2Str("unused");
            else str = data[128].ToString() + Res2Str("sec");
            // PW switch time in seconds; 0 is shown as unused.
            UpdateTextBlock(txtSetupPwTurnTime, str);

            //콤프종류
            if (data[130] == 0) str = "CSH타입"; else if (data[130] == 1) str = "HSN64타입"; else if (data[130] == 2) str = "HSN74타입";
            // The codes 0, 1 and 2 match the three compressor types offered by
            // btnSetupCompType_Click. Any other byte keeps the previous str.
            UpdateTextBlock(txtSetupCompType, str);
            //단계운전방식
            if (data[132] == 0) str = "3단계"; else if (data[132] == 1) str = "1단계";
            // 0 shows three-step and 1 shows one-step operation, the same two codes
            // btnSetupCompStep_Click offers.
            UpdateTextBlock(txtSetupCompStep, str);

            //50%운전
            if (data[134] == 0) str = Res2Str("unused");
            else str = data[134].ToString() + Res2Str("minute");
            // Counted in minutes rather than seconds; 0 is shown as unused, in line with the zero
            // sentinel btnSetup50perRun_Click passes.
            UpdateTextBlock(txtSetup50perRun, str);
            //스텝별 최소운전
            if (data[136] == 0) str = Res2Str("unused");
            else str = data[136].ToString() + Res2Str("sec");
            // Minimum run times for steps 1 to 4 sit in four consecutive even bytes, each in whole
            // seconds with 0 shown as unused.
            UpdateTextBlock(txtSetupStep1Minimum, str);
            // Step 2 minimum run time, same encoding as step 1.
            if (data[138] == 0) str = Res2Str("unused");
            else str = data[138].ToString() + Res2Str("sec");
            // Step 3 minimum run time, same encoding.
            UpdateTextBlock(txtSetupStep2Minimum, str);
            if (data[140] == 0) str = Res2Str("unused");
            else str = data[140].ToString() + Res2Str("sec");
            // Step 4 minimum run time; its editor is btnSetupStep4Minimum_Click.
            UpdateTextBlock(txtSetupStep3Minimum, str);
            if (data[142] == 0) str = Res2Str("unused");
            else str = data[142].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep4Minimum, str);
            //콤프정지온도
            tmp[0] = data[146];
            tmp[1] = data[145];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            // Any raw word of 9 or less, negatives included, shows as unused; 9 is the value
            // btnSetupCompStopTemper_Click passes as its unused marker. Raw 10 shows "1℃" and raw
            // 1500 shows "150℃", the editor's range limits.
            if (tmpValue <= 9) str = Res2Str("unused");
            else
            {
                dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
            }
            // Shows whichever text the threshold test above chose.
            UpdateTextBlock(txtSetupCompStopTemper, str);

            //인젝션 출력온도
            tmp[0] = data[148];
            tmp[1] = data[147];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            // Same 9-or-less unused rule as the compressor stop temperature, matching the marker 9
            // in btnSetupInjectionOutputTemper_Click.
            if (tmpValue <= 9) str = Res2Str("unused");
            else
            {
                dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupInjectionOutputTemper, str);
            //인젝션 정지편차
            tmp[0] = data[150];
            tmp[1] = data[149];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            // No unused case here: the deviation is always shown in tenths, so the editor's 0.1 to
            // 9.9 ℃ range appears as raw words 1 to 99.
            dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
            UpdateTextBlock(txtSetupInjectionStopCal, str);

            //펌프경보시간
            str = data[152].ToString() + Res2Str("sec");
            // The alarm delays below are single bytes of seconds. Unlike the timers above, 0 is
            // shown as "0" seconds rather than as unused.
            UpdateTextBlock(txtSetupWarnPumptime , str);

            //콤프경보 시간
            str = data[154].ToString() + Res2Str("sec");
            // Compressor alarm delay, one byte of seconds.
            UpdateTextBlock(txtSetupWarnComptime, str);


            //LP압력
            str = data[156].ToString() + Res2Str("sec");
            // LP alarm delay in seconds.
            UpdateTextBlock(txtSetupWarnLptime , str);

            //HP압력
            str = data[158].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnHptime, str);
     
            //저압력 스위치
            str = data[160].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnOfstime , str);

            //과부하 스위치
            str = data[162].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnOlstime , str);

            //인터락 시간
            str = data[164].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnInttime , str);

            //제상감지/제상알람 시간
            str = data[178].ToString() + Res2Str("sec");
            // The same byte feeds both label variants; only the caption chosen in
            // UpdateUIControlCall changes with DefrostRunningMode.
            UpdateTextBlock(txtSetupWarnDefrosttime, str);

            //물 흐름 감지시간
            str = data[180].ToString() + Res2Str("sec");
            // Water-flow detection delay in seconds.
            UpdateTextBlock(txtSetupWarnWfstime , str);

            //역상 감지시간
            str = data[182].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnReversetime , str);

            //하론감지
            str = data[184].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnHarontime , str);

            //리모트 감지시간
            str = data[186].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnRemotetime , str);

            //저온경보 알람설정
            tmp[0] = data[188];
            tmp[1] = data[187];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            // -501 is the unused marker; the same value is passed by btnSetupWarnLowtemper_Click.
            // As tenths it would be -50.1 ℃, just below the editor's -50.0 ℃ lower limit, so it
            // cannot clash with a real setting. In the frame it arrives as 0xFE then 0x0B.
            if (tmpValue == -501) str = Res2Str("unused");
            else
            {
                dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
            }
            // Shows either the unused text or the scaled alarm temperature.
            UpdateTextBlock(txtSetupWarnLowtemper, str);
            //고온경보 알람설정
            tmp[0] = data[190];
            tmp[1] = data[189];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            // The high-temperature alarm uses the same -501 marker and scaling as the low alarm.
            if (tmpValue == -501) str = Res2Str("unused");
            else
            {
                dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupWarnHightemper, str);

            //LP압력 불안정 알람
            if (data[192] == 0) str = Res2Str("unused");
            else str = data[192].ToString() + "회";
            // A count of occurrences, not a time: 1 to 20 matches the editor range, and 0 is shown
            // as unused.
            UpdateTextBlock(txtSetupWarnLpUnstable , str);

            // Any non-zero byte is shown as "in use"; the day-by-day schedule itself is edited
            // only through the schedule dialog.
            if (data[194] == 0) str = Res2Str("unused");
            else str = "사용중";
            // Shows the schedule state chosen above.
            UpdateTextBlock(txtSetupDefrostSchedule, str);



            //센서 사용/미사용     
            if (data[244] == 0)
            {
                // Each sensor-use byte below sets the display text, the bUseSensor entry and the
                // graph bit together. Inlet and outlet (indexes 0 and 1) do not resize rows,
                // because the control-temperature byte handles those rows.
                str = Res2Str("unused"); bUseSensor[0] = false;
            }
            else if (data[244] == 1)
            {
                // Adding is safe here because each bit is added at most once per frame, so + gives
                // the same result as |. If all six sensors are in use, graphbit ends at 0x3F.
                str = Res2Str("used"); graphbit = (byte)(graphbit + 0x1); bUseSensor[0] = true;
            }
            // Only 0 and 1 set text; any other byte keeps the previous str.
            UpdateTextBlock(txtSetupInnerTemper, str);

            // Outlet sensor: bit 0x2 and bUseSensor[1].
            if (data[246] == 0)
            {
                str = Res2Str("unused"); bUseSensor[1] = false;
            }
            else if (data[246] == 1)
            {
                str = Res2Str("used"); graphbit = (byte)(graphbit + 0x2); bUseSensor[1] = true;
            }
            UpdateTextBlock(txtSetupOuterTemper, str);

            if (data[248] == 0)
            {
                // From the third sensor on, use also controls the current-value row: unused
                // collapses it and used shows it at 45 units high.
                str = Res2Str("unused");bUseSensor[2] = false; ShowSensorRowDefinition(rdfDischargeTemper1 , false);
            }
            else if (data[248] == 1)
            {
                // Discharge 1 feeds graph series 3 through bit 0x4.
                str = Res2Str("used"); graphbit = (byte)(graphbit + 0x4); bUseSensor[2] = true; ShowSensorRowDefinition(rdfDischargeTemper1, true);
            }
            UpdateTextBlock(txtSetupDischarge1Temper, str);

            if (data[250] == 0)
            {
                str = Res2Str("unused"); bUseSensor[3] = false; ShowSensorRowDefinition(rdfDischargeTemper2, false);
            }
            else if (data[250] == 1)
            {
                str = Res2Str("used"); graphbit = (byte)(graphbit + 0x8); bUseSensor[3] = true; ShowSensorRowDefinition(rdfDischargeTemper2, true);
            }
            UpdateTextBlock(txtSetupDischarge2Temper, str);

            if (data[252] == 0)
            {
                str = Res2Str("unused"); bUseSensor[4] = false; ShowSensorRowDefinition(rdfOutairTemper , false);
            }
            else if (data[252] == 1)
            {
                str = Res2Str("used"); graphbit = (byte)(graphbit + 0x10); bUseSensor[4] = true; ShowSensorRowDefinition(rdfOutairTemper, true);
            }
            UpdateTextBlock(txtSetupOuterAirTemper , str);

            if (data[254] == 0)
            {
                // Defrost sensor, the last series: bit 0x20 and bUseSensor[5].
                str = Res2Str("unused"); bUseSensor[5] = false; ShowSensorRowDefinition(rdfDefrostTemper, false);
            }
            else if (data[254] == 1)
            {
                str = Res2Str("used"); graphbit = (byte)(graphbit + 0x20); bUseSensor[5] = true; ShowSensorRowDefinition(rdfDefrostTemper, true);
            }
            UpdateTextBlock(txtSetupDefrostTemper, str);

            //입구온도
            tmp[0] = data[260];
            tmp[1] = data[259];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            // The six sensor calibration offsets are signed tenths with no unused marker. For
            // example, -15 shows "-1.5℃", inside the ±9.9 ℃ that the calibration editors accept.
            dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
            UpdateTextBlock(txtSetupInnerTemperCal, str);
            //출구
            tmp[0] = data[262];
            tmp[1] = data[261];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
            // Outlet calibration, same encoding as the inlet.
            UpdateTextBlock(txtSetupOuterTemperCal, str);
           // 토출1
            tmp[0] = data[264];
            tmp[1] = data[263];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
            UpdateTextBlock(txtSetupDischarge1TemperCal, str);

            //토출2
            tmp[0] = data[266];
            tmp[1] = data[265];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
            UpdateTextBlock(txtSetupDischarge2TemperCal, str);
    
            //외기
            tmp[0] = data[268];
            tmp[1] = data[267];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
            UpdateTextBlock(txtSetupOuterAirTemperCal, str);
            //제상
            tmp[0] = data[270];
            tmp[1] = data[269];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostTemperCal, str);


            //AO1 출력
            if (data[292] == 0) str = "입구온도레코드"; else if (data[292] == 1) str = "출구온도레코드"; else if (data[292] == 2) str = "토출1온도레코드"; else if (data[292] == 3) str = "토출2온도레코드"; else if(data[292] == 4) str = "외기온도레코드"; else if(data[292] == 5) str = "제상온도레코드";
            // Codes 0 to 5 name the six sensors in the same order as the graph series. Any other
            // code leaves str from the previous field.
            UpdateTextBlock(txtSetupAO1Output, str);
            //AO2 출력
            if (data[294] == 0) str = "입구온도레코드"; else if (data[294] == 1) str = "출구온도레코드"; else if (data[294] == 2) str = "토출1온도레코드"; else if (data[294] == 3) str = "토출2온도레코드"; else if (data[294] == 4) str = "외기온도레코드"; else if (data[294] == 5) str = "제상온도레코드";
            // Uses the same six codes as AO1.
            UpdateTextBlock(txtSetupAO2Output, str);

            //AO1 보정
            tmp[0] = data[296];
            tmp[1] = data[295];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            // The AO calibration is shown unscaled in whole percent, matching the factor of 1 and
            // the ±100 % range in btnSetupAO1Cal_Click.
            str = tmpValue.ToString() + "%";
            UpdateTextBlock(txtSetupAO1Cal, str);
            //AO2보정
            tmp[0] = data[298];
            tmp[1] = data[297];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            str = tmpValue.ToString() + "%";
            UpdateTextBlock(txtSetupAO2Cal, str);
 
      
            tmp[0] = data[308];
            tmp[1] = data[307];
            // Unsigned decode so the counter covers 0 to 65535 hours; bytes 0xFF and 0xFF show
            // "65535" instead of -1.
            tmpUValue = BitConverter.ToUInt16(tmp, 0);
            str = tmpUValue.ToString() + Res2Str("hours");
            // Compressor 1 hour counter shown with the localized hours unit.
            UpdateTextBlock(txtComp1AccumTime, str);
            
            tmp[0] = data[310];
            tmp[1] = data[309];
            tmpUValue = BitConverter.ToUInt16(tmp, 0);
            str = tmpUValue.ToString() + Res2Str("hours");
            // Compressor 2 hour counter, decoded the same way from the next word.
            UpdateTextBlock(txtComp2AccumTime, str);


            //온도하한
            tmp[0] = data[316];
            tmp[1] = data[315];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            // The lower and upper temperature limits are signed tenths with no unused marker;
            // their editors accept -50 to 150 ℃.
            dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperLower,str);
            //온도 상단
            tmp[0] = data[318];
            tmp[1] = data[317];
            tmpValue = BitConverter.ToInt16(tmp, 0);
            dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
            // Upper limit, same decode as the lower one.
            UpdateTextBlock(txtSetupTemperUpper, str);

            //바이패스 출력시간                
            if (data[332] == 0) str = Res2Str("unused");
            else
                str = data[332].ToString() + Res2Str("sec");
            // Seconds in one byte; 0 shows unused, the same zero marker
            // btnSetupbtnSetupBypassOutputTime_Click passes.
            UpdateTextBlock(txtSetupBypassOutputTime, str);

            //스타트 최소운전           
            if (data[334] == 0) str = Res2Str("unused");
            else
                str = data[334].ToString() + Res2Str("sec");
            // Start minimum run time in seconds, with 0 shown as unused.
            UpdateTextBlock(txtSetupStartMinimum, str);

            //LSV           
            if (data[336] == 0) str = Res2Str("unused");
            else if (data[336] == 1) str = Res2Str("used");
            // LSV on or off: 0 unused and 1 used; any other byte keeps the previous str.
            UpdateTextBlock(txtSetupLSV, str);

            //동파방지운전
            if (data[338] == 0) str = Res2Str("unused");
            else if (data[338] == 1) str = "상시";
            else if (data[338] == 2) str = "운전시";
            // Three modes, 0 to 2, matching the three entries of btnSetupFreezeProtectRun_Click.
            UpdateTextBlock(txtSetupFreezeProtecRun, str);
            //동파방지 설정온도         
            SByte tmpSValue;
            // The byte is reinterpreted as signed so negative setpoints work: 0xF6 becomes -10,
            // shown as "-1℃". The editor range of -10.0 to 10.0 ℃ is raw -100 to 100, which fits
            // in a signed byte's -128 to 127.
            tmpSValue = (SByte)data[340];
            dtmp = tmpSValue * 0.1; str = dtmp.ToString() + "℃";
            // Shows the freeze-protection setpoint decoded above.
            UpdateTextBlock(txtSetupFreezeProtectTemper, str);
            
            //동파방지 편차
            tmpSValue = (SByte)data[342];
            // Also read as a signed byte of tenths; the editor's 0.1 to 10.0 ℃ range is raw 1 to
            // 100.
            dtmp = tmpSValue * 0.1; str = dtmp.ToString() + "℃";
            UpdateTextBlock(txtSetupFreezeProtectDeviation, str);
          
            //동파방지 운전시간 
            if (data[344] != 0) str = data[344].ToString() + Res2Str("minute");
            else str = Res2Str("unused");
            // Minutes in one byte; 0 shows unused, as the editor's zero marker does.
            UpdateTextBlock(txtSetupFreezeProtectRunTime, str);
 
            //동파방지 정지시간
            if (data[346] != 0) str = data[346].ToString() + Res2Str("minute");
            else str = Res2Str("unused");
            // Stop time uses the same minutes-or-unused rule as the run time.
            UpdateTextBlock(txtSetupFreezeProtectStopTime, str);


            //운전모드
            if (data[348] == 0) str = Res2Str("cooling"); else str = Res2Str("heating");
            // Any non-zero byte reads as heating, the same split the setpoint branch below uses
            // for RunningMode.
            UpdateTextBlock(txtSetupRunningMode, str);
            
            // The same byte that set ControlType picks temperature or pressure here. Only the main
            // setpoint has four separate locations: cooling and heating, each for temperature and
            // for pressure. The six step values share their offsets between the two control types
            // and differ only in the unit text.
            if (data[102] == 0) //온도제어
            {
                // data[348] decides the mode and is stored in RunningMode, so the setpoint click
                // handlers later write the register that matches the values shown.
                if (data[348] == 0) //0.냉각운전
                {
                    // Cooling under temperature control: the setpoint comes from data[349..350],
                    // and the step values from the pairs starting at 357 and moving up by four
                    // bytes.
                    RunningMode = RUNNINGMODE.COOLING;
                    tmp[0] = data[350];
                    tmp[1] = data[349];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    // The setpoint in tenths: raw 75 shows "7.5℃".
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
                    UpdateTextBlock(txtSetupTemper, str);
                
                    // Step 1-50% cooling value; the heating value sits two bytes later, at
                    // data[359..360].
                    tmp[0] = data[358];
                    tmp[1] = data[357];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
                    UpdateTextBlock(txtSetup1_50perRunning , str);

                    tmp[0] = data[362];
                    tmp[1] = data[361];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
                    UpdateTextBlock(txtSetup1_75perRunning, str);

                    tmp[0] = data[366];
                    tmp[1] = data[365];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
                    UpdateTextBlock(txtSetup1_100perRunning, str);

                    tmp[0] = data[370];
                    tmp[1] = data[369];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
                    UpdateTextBlock(txtSetup2_50perRunning, str);

                    tmp[0] = data[374];
                    tmp[1] = data[373];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
                    UpdateTextBlock(txtSetup2_75perRunning, str);

                    tmp[0] = data[378];
                    tmp[1] = data[377];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
                    UpdateTextBlock(txtSetup2_100perRunning, str);
                }
                else //1.난방운전
                {
                    // Heating reads the pair two bytes after each cooling pair: setpoint
                    // data[351..352], then steps from data[359..360] upward by four.
                    RunningMode = RUNNINGMODE.HEATING;
                    // Heating temperature setpoint word; data[351] is the high byte.
                    tmp[0] = data[352];
                    tmp[1] = data[351];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
                    UpdateTextBlock(txtSetupTemper, str);

                    tmp[0] = data[360];
                    tmp[1] = data[359];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
                    UpdateTextBlock(txtSetup1_50perRunning, str);

                    tmp[0] = data[364];
                    tmp[1] = data[363];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
                    UpdateTextBlock(txtSetup1_75perRunning, str);

                    tmp[0] = data[368];
                    tmp[1] = data[367];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
                    UpdateTextBlock(txtSetup1_100perRunning, str);

                    tmp[0] = data[372];
                    tmp[1] = data[371];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
                    UpdateTextBlock(txtSetup2_50perRunning, str);

                    tmp[0] = data[376];
                    tmp[1] = data[375];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
                    UpdateTextBlock(txtSetup2_75perRunning, str);

                    tmp[0] = data[380];
                    tmp[1] = data[379];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "℃";
                    UpdateTextBlock(txtSetup2_100perRunning, str);
                }
            } else    
            {
                // Pressure control uses the same mode split as temperature control.
                if (data[348] == 0) //0.냉각운전
                {
                    // The pressure cooling setpoint comes from data[353..354]; the steps reuse the
                    // temperature offsets with the "bar" suffix.
                    RunningMode = RUNNINGMODE.COOLING;
                    // Raw tenths of a bar: 120 shows "12bar".
                    tmp[0] = data[354];
                    tmp[1] = data[353];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "bar";
                    UpdateTextBlock(txtSetupTemper, str);

                    tmp[0] = data[358];
                    tmp[1] = data[357];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "bar";
                    UpdateTextBlock(txtSetup1_50perRunning, str);

                    tmp[0] = data[362];
                    tmp[1] = data[361];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "bar";
                    UpdateTextBlock(txtSetup1_75perRunning, str);

                    tmp[0] = data[366];
                    tmp[1] = data[365];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "bar";
                    UpdateTextBlock(txtSetup1_100perRunning, str);

                    tmp[0] = data[370];
                    tmp[1] = data[369];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "bar";
                    UpdateTextBlock(txtSetup2_50perRunning, str);

                    tmp[0] = data[374];
                    tmp[1] = data[373];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "bar";
                    UpdateTextBlock(txtSetup2_75perRunning, str);

                    tmp[0] = data[378];
                    tmp[1] = data[377];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "bar";
                    UpdateTextBlock(txtSetup2_100perRunning, str);
                }
                else //1.난방운전
                {
                    // The pressure heating setpoint is in data[355..356]; the steps come from the
                    // same heating offsets used under temperature control.
                    RunningMode = RUNNINGMODE.HEATING;
                    // Heating pressure setpoint word; data[355] is the high byte.
                    tmp[0] = data[356];
                    tmp[1] = data[355];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "bar";
                    UpdateTextBlock(txtSetupTemper, str);

                    tmp[0] = data[360];
                    tmp[1] = data[359];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "bar";
                    UpdateTextBlock(txtSetup1_50perRunning, str);

                    tmp[0] = data[364];
                    tmp[1] = data[363];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "bar";
                    UpdateTextBlock(txtSetup1_75perRunning, str);

                    tmp[0] = data[368];
                    tmp[1] = data[367];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "bar";
                    UpdateTextBlock(txtSetup1_100perRunning, str);

                    tmp[0] = data[372];
                    tmp[1] = data[371];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "bar";
                    UpdateTextBlock(txtSetup2_50perRunning, str);

                    tmp[0] = data[376];
                    tmp[1] = data[375];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "bar";
                    UpdateTextBlock(txtSetup2_75perRunning, str);

                    tmp[0] = data[380];
                    tmp[1] = data[379];
                    tmpValue = BitConverter.ToInt16(tmp, 0);
                    dtmp = tmpValue * 0.1; str = dtmp.ToString() + "bar";
                    // The last heating step. After this branch the frame's readings go to the
                    // graph and the label refresh is queued.
                    UpdateTextBlock(txtSetup2_100perRunning, str);
                }
            }
           
           

            //그래프에 표시
            UpdateRealtimeGraph(value1,value2,value3,value4,value5,value6,graphbit);

            //UI
            UpdateUIControl();

        }

        /// <summary>
        /// Queues the label and visibility refresh at the end of each frame; it does not wait for
        /// it to run.
        /// </summary>
        private void UpdateUIControl()        
        {
            // Uses the plotter's dispatcher, the UI thread that owns the buttons and text blocks
            // changed in UpdateUIControlCall.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateUIControlDelegate(UpdateUIControlCall));
        }

        /// <summary>
        /// Parameterless delegate so UpdateUIControlCall can be handed to BeginInvoke.
        /// </summary>
        private delegate void UpdateUIControlDelegate();

        /// <summary>
        /// Runs on the UI thread. It recomputes visibility and captions from ProductMode and
        /// DefrostRunningMode each time, so repeated calls give the same result.
        /// </summary>
        private void UpdateUIControlCall()
        {
            // Hidden rather than Collapsed keeps the button's layout space, so the controls around
            // it do not move when the product mode changes.
            if(ProductMode == PRODUCTMODE.HEATPUMP) btnSetupRunningMode.Visibility = Visibility.Visible;
            else btnSetupRunningMode.Visibility = Visibility.Hidden;
            // Only the unit-cooler mode swaps the pump wording for blower wording; both other
            // modes show the pump captions.
            if(ProductMode == PRODUCTMODE.UNITCOOLER)
            {
                txtPumpControl.Text = "송풍제어"; txtPumptime.Text = "송풍시간";
            } else
            {
                txtPumpControl.Text = "펌프제어"; txtPumptime.Text = "펌프시간";
            }
            // Only the DEFROSTINPUT mode gets the detection caption; the other three get the alarm
            // caption.
            if(DefrostRunningMode == DEFROSTRUNNINGMODE.DEFROSTINPUT) txtDefrostDetect.Text ="제상감지"; else txtDefrostDetect.Text = "제상알람";
        }

        /// <summary>
        /// Boxes the readings and mask into an object array and queues UpdateRealtimeGraphCall on
        /// the plotter's dispatcher, so the collections are touched only on the UI thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, byte bit)
        {            
            // BeginInvoke returns immediately; the point is added later, after UpdateUI has
            // finished decoding the frame.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3, value4, value5, value6, bit });
        }

        /// <summary>
        /// Trims points older than the window, then appends one point per in-use sensor. Every step
        /// runs on the UI thread.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6,byte bit)
        {            
            // Taken once, so all series receive the same timestamp for this sample and the
            // freshness checks below compare against one value.
            DateTime updatedTime = DateTime.Now;

            // Any exception is logged and swallowed, so one bad sample is dropped without stopping
            // later updates.
            try
            {
                // Holds the head item for the age test and then the tail item for the freshness
                // test.
                RealtimeGraphItem tmpItem;
                // Trims from the head while series 1's oldest point is outside the window. The
                // window is RealtimeGraphWidth times 60 seconds: a width of 5 keeps 300 seconds,
                // and a point 301 seconds old is removed.
                while (true)
                {
                    // An empty series ends the loop, so the trim also stops safely when everything
                    // has aged out.
                    if (rtgraph_col1.Count > 0)
                    {
                        // Points are appended in time order, so index 0 is the oldest point in the
                        // series.
                        tmpItem = rtgraph_col1[0];
                        // Uses DateTime.Now, not updatedTime, so the age is measured at the moment
                        // of the test.
                        if ((DateTime.Now - tmpItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            // One expired head removes the head of all six series in the same
                            // pass, so the series keep the same count whenever they have all been
                            // filled together.
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0) rtgraph_col4.RemoveAt(0);
                            if (rtgraph_col5 != null && rtgraph_col5.Count > 0) rtgraph_col5.RemoveAt(0);
                            if (rtgraph_col6 != null && rtgraph_col6.Count > 0) rtgraph_col6.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }
                // If series 1 already ends at or after this sample's time, for example because the
                // clock moved back, the call returns and nothing is added. Later series are then
                // left untrimmed for this call.
                if (rtgraph_col1.Count > 0)
                {
                    tmpItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Comparing with <= also rejects a point with exactly the same timestamp.
                    if (updatedTime <= tmpItem.Date)
                    {
                        // Returning here skips every append below, not only series 1's.
                        return;
                    }
                }
                // Repeats the trim with series 2's head as the test. A series can hold points when
                // series 1 does not, if only some sensors are in use.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        tmpItem = rtgraph_col2[0];
                        if ((DateTime.Now - tmpItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0) rtgraph_col4.RemoveAt(0);
                            if (rtgraph_col5 != null && rtgraph_col5.Count > 0) rtgraph_col5.RemoveAt(0);
                            if (rtgraph_col6 != null && rtgraph_col6.Count > 0) rtgraph_col6.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }
                // Freshness guard for series 2, with the same early return.
                if (rtgraph_col2.Count > 0)
                {
                    tmpItem = rtgraph_col2[rtgraph_col2.Count - 1];
                    if (updatedTime <= tmpItem.Date)
                    {
                        return;
                    }
                }
                // Trim loop keyed on series 3's oldest point.
                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        tmpItem = rtgraph_col3[0];
                        if ((DateTime.Now - tmpItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0) rtgraph_col4.RemoveAt(0);
                            if (rtgraph_col5 != null && rtgraph_col5.Count > 0) rtgraph_col5.RemoveAt(0);
                            if (rtgraph_col6 != null && rtgraph_col6.Count > 0) rtgraph_col6.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }
                // Freshness guard for series 3.
                if (rtgraph_col3.Count > 0)
                {
                    tmpItem = rtgraph_col3[rtgraph_col3.Count - 1];
                    if (updatedTime <= tmpItem.Date)
                    {
                        return;
                    }
                }
                // Trim loop keyed on series 4's oldest point.
                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        tmpItem = rtgraph_col4[0];
                        if ((DateTime.Now - tmpItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0) rtgraph_col4.RemoveAt(0);
                            if (rtgraph_col5 != null && rtgraph_col5.Count > 0) rtgraph_col5.RemoveAt(0);
                            if (rtgraph_col6 != null && rtgraph_col6.Count > 0) rtgraph_col6.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }
                // Freshness guard for series 4.
                if (rtgraph_col4.Count > 0)
                {
                    tmpItem = rtgraph_col4[rtgraph_col4.Count - 1];
                    if (updatedTime <= tmpItem.Date)
                    {
                        return;
                    }
                }
                // Trim loop keyed on series 5's oldest point.
                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        tmpItem = rtgraph_col5[0];
                        if ((DateTime.Now - tmpItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0) rtgraph_col4.RemoveAt(0);
                            if (rtgraph_col5 != null && rtgraph_col5.Count > 0) rtgraph_col5.RemoveAt(0);
                            if (rtgraph_col6 != null && rtgraph_col6.Count > 0) rtgraph_col6.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }
                // Freshness guard for series 5.
                if (rtgraph_col5.Count > 0)
                {
                    tmpItem = rtgraph_col5[rtgraph_col5.Count - 1];
                    if (updatedTime <= tmpItem.Date)
                    {
                        return;
                    }
                }
                // Trim loop keyed on series 6, the last one checked.
                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        tmpItem = rtgraph_col6[0];
                        if ((DateTime.Now - tmpItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0) rtgraph_col4.RemoveAt(0);
                            if (rtgraph_col5 != null && rtgraph_col5.Count > 0) rtgraph_col5.RemoveAt(0);
                            if (rtgraph_col6 != null && rtgraph_col6.Count > 0) rtgraph_col6.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }
                // Freshness guard for series 6; after it, the sample is known to be newer than
                // every series' last point.
                if (rtgraph_col6.Count > 0)
                {
                    tmpItem = rtgraph_col6[rtgraph_col6.Count - 1];
                    if (updatedTime <= tmpItem.Date)
                    {
                        return;
                    }
                }
                // A series gets a point only when its bit is set. With graphbit 0x05, only series
                // 1 and 3 grow, and the unused lines stop at their last point.
                if((bit & 0x1) > 0) rtgraph_col1.Add(new RealtimeGraphItem() { Date = updatedTime, Rate = value1 });
                if ((bit & 0x2) > 0) rtgraph_col2.Add(new RealtimeGraphItem() { Date = updatedTime, Rate = value2 });
                if ((bit & 0x4) > 0) rtgraph_col3.Add(new RealtimeGraphItem() { Date = updatedTime, Rate = value3 });
                if ((bit & 0x8) > 0) rtgraph_col4.Add(new RealtimeGraphItem() { Date = updatedTime, Rate = value4 });
                if ((bit & 0x10) > 0) rtgraph_col5.Add(new RealtimeGraphItem() { Date = updatedTime, Rate = value5 });
                // The defrost reading goes to series 6 only when bit 0x20 is set.
                if ((bit & 0x20) > 0) rtgraph_col6.Add(new RealtimeGraphItem() { Date = updatedTime, Rate = value6 });
                
            }
            catch (Exception ex)
            {
                // Logged with message and stack trace; the sample is not retried.
                Logging.PrintLog("DV_RackControllerRack100V19::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
            
        }


        #endregion

        #region UI 컨트롤 이벤트
        //원격ON/OFF
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller nothing is sent; an error box is shown instead.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Writes register 244 starting from the current word held in recent_data[44]. The
            // final 1 matches the value passed when the power image is drawn from byte 92 of the
            // frame.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }
        //강제제상
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Uses the same register and current word as the power button, with 2 instead of 1,
            // the value the defrost image is drawn with.
            SetupChangeDefrostValue(244, (ushort)controller.recent_data[44],2);
        }
        #endregion

        /// <summary>
        /// Returns the page to a blank state: every output and alarm LED gets a zero byte with a
        /// zero mask, so no bit can test as set, and every value text block gets an empty string.
        /// </summary>
        public override void InitializeUI()
        {
            // The warning LEDs are cleared with SetLEDForSystem here, while UpdateUI drives them
            // with SetLEDForWarning.
            SetLEDForSystem(0, 0, imgWarnPump);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnLP1);
            SetLEDForSystem(0, 0, imgWarnLP2);
            SetLEDForSystem(0, 0, imgWarnHP1);
            SetLEDForSystem(0, 0, imgWarnHP2);
            SetLEDForSystem(0, 0, imgWarnOfs1);
            SetLEDForSystem(0, 0, imgWarnOfs2);
            SetLEDForSystem(0, 0, imgWarnOls1);
            SetLEDForSystem(0, 0, imgWarnOls2);
            SetLEDForSystem(0, 0, imgWarnInt1);
            SetLEDForSystem(0, 0, imgWarnInt2);
            SetLEDForSystem(0, 0, imgWarnWfs);
            SetLEDForSystem(0, 0, imgWarnReverse);
            SetLEDForSystem(0, 0, imgWarnHaron);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnSensor1);
            SetLEDForSystem(0, 0, imgWarnSensor2);
            SetLEDForSystem(0, 0, imgWarnSensor3);
            SetLEDForSystem(0, 0, imgWarnSensor4);
            SetLEDForSystem(0, 0, imgWarnSensor5);
            SetLEDForSystem(0, 0, imgWarnSensor6);
            SetLEDForSystem(0, 0, imgWarnSensor7);
            SetLEDForSystem(0, 0, imgWarnSensor8);
            SetLEDForSystem(0, 0, imgWarnLP1Unstable);
            SetLEDForSystem(0, 0, imgWarnLP2Unstable);
            SetLEDForSystem(0, 0, imgWarnDischargeOverTemper1);
            SetLEDForSystem(0, 0, imgWarnDischargeOverTemper2);
            // The output LEDs, cleared in the same order as the three output bytes are decoded.
            SetLEDForSystem(0, 0, imgOutputPump);
            SetLEDForSystem(0, 0, imgOutputSV1);
            SetLEDForSystem(0, 0, imgOutputComp11);
            SetLEDForSystem(0, 0, imgOutputComp12);
            SetLEDForSystem(0, 0, imgOutputCR11);
            SetLEDForSystem(0, 0, imgOutputCR12);
            SetLEDForSystem(0, 0, imgOutputCR13);
            SetLEDForSystem(0, 0, imgOutputCR14);
            SetLEDForSystem(0, 0, imgOutputInjection1);
            SetLEDForSystem(0, 0, imgOutputSV2);
            SetLEDForSystem(0, 0, imgOutputComp21);
            SetLEDForSystem(0, 0, imgOutputComp22);
            SetLEDForSystem(0, 0, imgOutputCR21);
            SetLEDForSystem(0, 0, imgOutputCR22);
            SetLEDForSystem(0, 0, imgOutputCR23);
            SetLEDForSystem(0, 0, imgOutputCR24);
            SetLEDForSystem(0, 0, imgOutputInjection2);
            SetLEDForSystem(0, 0, imgOutputBYPASS1);
            SetLEDForSystem(0, 0, imgOutputBYPASS2);
            SetLEDForSystem(0, 0, imgOutputTotalUrgent);

            
            
            // Clears hours, current readings and setup texts so values from an earlier frame do
            // not remain visible.
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtCurInnerTemper, "");
            UpdateTextBlock(txtCurOuterTemper, "");
            UpdateTextBlock(txtCurDischargeTemper1, "");
            UpdateTextBlock(txtCurDischargeTemper2, "");
            UpdateTextBlock(txtCurOutairTemper, "");
            UpdateTextBlock(txtCurDefrostTemper, "");
            UpdateTextBlock(txtSetupInnerTemper, "");
            UpdateTextBlock(txtSetupOuterTemper, "");
            UpdateTextBlock(txtSetupDischarge1Temper, "");
            UpdateTextBlock(txtSetupDischarge2Temper, "");
            UpdateTextBlock(txtSetupOuterAirTemper, "");
            UpdateTextBlock(txtSetupDefrostTemper, "");
            UpdateTextBlock(txtSetupInnerTemperCal, "");
            UpdateTextBlock(txtSetupOuterTemperCal, "");
            UpdateTextBlock(txtSetupDischarge1TemperCal, "");
            UpdateTextBlock(txtSetupDischarge2TemperCal, "");
            UpdateTextBlock(txtSetupOuterAirTemperCal, "");
            UpdateTextBlock(txtSetupDefrostTemperCal, "");
            UpdateTextBlock(txtSetupRunningMode, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetup1_50perRunning, "");
            UpdateTextBlock(txtSetup1_75perRunning, "");
            UpdateTextBlock(txtSetup1_100perRunning, "");
            UpdateTextBlock(txtSetup2_50perRunning, "");
            UpdateTextBlock(txtSetup2_75perRunning, "");
            UpdateTextBlock(txtSetup2_100perRunning, "");
            UpdateTextBlock(txtSetupReturnPowerCut, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCompRestart, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupPwTurnTime, "");
            UpdateTextBlock(txtSetupBypassOutputTime, "");
            UpdateTextBlock(txtSetupWarnPumptime, "");
            UpdateTextBlock(txtSetupWarnComptime, "");
            UpdateTextBlock(txtSetupWarnLptime, "");
            UpdateTextBlock(txtSetupWarnHptime, "");
            UpdateTextBlock(txtSetupWarnOfstime, "");
            UpdateTextBlock(txtSetupWarnOlstime, "");
            UpdateTextBlock(txtSetupWarnInttime, "");
            UpdateTextBlock(txtSetupWarnDefrosttime, "");
            UpdateTextBlock(txtSetupWarnWfstime,"");
            UpdateTextBlock(txtSetupWarnReversetime, "");
            UpdateTextBlock(txtSetupWarnHarontime, "");
            UpdateTextBlock(txtSetupWarnRemotetime, "");
            UpdateTextBlock(txtSetupWarnLowtemper, "");
            UpdateTextBlock(txtSetupWarnHightemper, "");
            UpdateTextBlock(txtSetupPumpControl, "");
            UpdateTextBlock(txtSetupCompRunType, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupControlTemper, "");
            UpdateTextBlock(txtSetup4Way, "");
            UpdateTextBlock(txtSetupAirSwtitchtime, "");
            UpdateTextBlock(txtSetupFreezeProtecRun, "");
            UpdateTextBlock(txtSetupFreezeProtectTemper, "");
            UpdateTextBlock(txtSetupFreezeProtectDeviation, "");
            UpdateTextBlock(txtSetupFreezeProtectRunTime, "");
            UpdateTextBlock(txtSetupFreezeProtectStopTime, "");
            UpdateTextBlock(txtSetupCompType, "");
            UpdateTextBlock(txtSetupCompStep, "");
            UpdateTextBlock(txtSetup50perRun, "");
            UpdateTextBlock(txtSetupStep1Minimum, "");
            UpdateTextBlock(txtSetupStep2Minimum, "");
            UpdateTextBlock(txtSetupStep3Minimum, "");
            UpdateTextBlock(txtSetupStep4Minimum, "");
            UpdateTextBlock(txtSetupStartMinimum, "");
            UpdateTextBlock(txtSetupLSV, "");
            UpdateTextBlock(txtSetupCompStopTemper, "");
            UpdateTextBlock(txtSetupInjectionOutputTemper, "");
            UpdateTextBlock(txtSetupInjectionStopCal, "");
            UpdateTextBlock(txtSetupAO1Output, "");
            UpdateTextBlock(txtSetupAO2Output, "");
            UpdateTextBlock(txtSetupAO1Cal, "");
            UpdateTextBlock(txtSetupAO2Cal, "");
            UpdateTextBlock(txtSetupTemperUpper, "");
            UpdateTextBlock(txtSetupTemperLower, "");
            // Draws both buttons with zero state and zero as the last argument.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrosting, 0, 0);
        }

        #region 설정값 수신 이벤트
        //운전모드
        private void btnSetupMode_Click(object sender, RoutedEventArgs e)
        {


            // Two codes, 0 cooling and 1 heating. The current value comes from recent_data[172]
            // and is written to register 372. In these list handlers the recent_data index is the
            // register number minus 200, e.g. 120 and 320.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            // The only list editor here that passes false as its fourth argument; the other list
            // handlers pass true.
            SetupControllerListValue("운전모드", controller.recent_data[172], 372,  false, items);
        }

        //설정온도/설정압력
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {   
            // recent_data[49] decides temperature or pressure editing, and RunningMode from the
            // last decoded frame picks the cooling or heating register.
            if(controller.recent_data[49] == 0) {
                // Registers 373 (cooling) and 374 (heating). The factor 10 matches the tenths
                // scaling UpdateUI uses for the shown value; the range is -50 to 150 ℃.
                if(RunningMode == RUNNINGMODE.COOLING)  SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 373, 10, "범위:-50.0℃ ~ 150.0℃", -50, 150);
                else if(RunningMode == RUNNINGMODE.HEATING)  SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 374, 10, "범위:-50.0℃ ~ 150.0℃", -50, 150); 
            }
            else {
                 // Pressure setpoints use their own registers, 375 and 376, with a range of -1.0
                 // to 35.0 bar.
                 if(RunningMode == RUNNINGMODE.COOLING)  SetupControllerValue("설정압력", txtSetupTemper.Text,"bar", 375, 10, "범위:-1.0bar ~ 35.0bar", -1, 35);
                else if(RunningMode == RUNNINGMODE.HEATING)  SetupControllerValue("설정압력", txtSetupTemper.Text,"bar", 376, 10, "범위:-1.0bar ~ 35.0bar", -1, 35);
            }
        }
        /// <summary>
        /// Step offsets use the same register for ℃ and bar; only the unit and range text differ.
        /// Cooling writes 377 and any other mode writes 378, both limited to ±9.9 in tenths.
        /// </summary>
        private void btnSetup1_50perRunning_Click(object sender, RoutedEventArgs e)
        {
            if(controller.recent_data[49] == 0) {
                if(RunningMode == RUNNINGMODE.COOLING) SetupControllerValue_Eng("[Data Setting] 1-50%", txtSetup1_50perRunning.Text, "℃", 377, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
                else SetupControllerValue_Eng("[Data Setting] 1-50%", txtSetup1_50perRunning.Text, "℃", 378, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
            }
            else {
                if(RunningMode == RUNNINGMODE.COOLING) SetupControllerValue_Eng("[Data Setting] 1-50%", txtSetup1_50perRunning.Text,"bar", 377, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
                else SetupControllerValue_Eng("[Data Setting] 1-50%", txtSetup1_50perRunning.Text, "bar", 378, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
            }
        }

        /// <summary>
        /// 1-75% step: register 379 for cooling and 380 otherwise.
        /// </summary>
        private void btnSetup1_75perRunning_Click(object sender, RoutedEventArgs e)
        {
            if(controller.recent_data[49] == 0) {
                if(RunningMode == RUNNINGMODE.COOLING) SetupControllerValue_Eng("[Data Setting] 1-75%", txtSetup1_75perRunning.Text, "℃", 379, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
                else SetupControllerValue_Eng("[Data Setting] 1-75%", txtSetup1_75perRunning.Text, "℃", 380, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
            }
            else {
                if(RunningMode == RUNNINGMODE.COOLING) SetupControllerValue_Eng("[Data Setting] 1-75%", txtSetup1_75perRunning.Text,"bar", 379, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
                else SetupControllerValue_Eng("[Data Setting] 1-75%", txtSetup1_75perRunning.Text, "bar", 380, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
            }
        }

        /// <summary>
        /// 1-100% step: register 381 for cooling and 382 otherwise.
        /// </summary>
        private void btnSetup1_100perRunning_Click(object sender, RoutedEventArgs e)
        {
            if(controller.recent_data[49] == 0) {
                if(RunningMode == RUNNINGMODE.COOLING) SetupControllerValue_Eng("[Data Setting] 1-100%", txtSetup1_100perRunning.Text, "℃", 381, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
                else SetupControllerValue_Eng("[Data Setting] 1-100%", txtSetup1_100perRunning.Text, "℃", 382, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
            }
            else {
                if(RunningMode == RUNNINGMODE.COOLING) SetupControllerValue_Eng("[Data Setting] 1-100%", txtSetup1_100perRunning.Text,"bar", 381, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
                else SetupControllerValue_Eng("[Data Setting] 1-100%", txtSetup1_100perRunning.Text, "bar", 382, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
            }
        }
        /// <summary>
        /// 2-50% step: register 383 for cooling and 384 otherwise.
        /// </summary>
        private void btnSetup2_50perRunning_Click(object sender, RoutedEventArgs e)
        {
            if(controller.recent_data[49] == 0) {
                if(RunningMode == RUNNINGMODE.COOLING) SetupControllerValue_Eng("[Data Setting] 2-50%", txtSetup2_50perRunning.Text, "℃", 383, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
                else SetupControllerValue_Eng("[Data Setting] 2-50%", txtSetup2_50perRunning.Text, "℃", 384, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
            }
            else {
                if(RunningMode == RUNNINGMODE.COOLING) SetupControllerValue_Eng("[Data Setting] 2-50%", txtSetup2_50perRunning.Text, "bar", 383, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
                else SetupControllerValue_Eng("[Data Setting] 2-50%", txtSetup2_50perRunning.Text, "bar", 384, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
            }
        }

        /// <summary>
        /// 2-75% step: register 385 for cooling and 386 otherwise.
        /// </summary>
        private void btnSetup2_75perRunning_Click(object sender, RoutedEventArgs e)
        {
            if(controller.recent_data[49] == 0) {
                if(RunningMode == RUNNINGMODE.COOLING) SetupControllerValue_Eng("[Data Setting] 2-75%", txtSetup2_75perRunning.Text, "℃", 385, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
                else SetupControllerValue_Eng("[Data Setting] 2-75%", txtSetup2_75perRunning.Text, "℃", 386, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
            }
            else {
                if(RunningMode == RUNNINGMODE.COOLING) SetupControllerValue_Eng("[Data Setting] 2-75%", txtSetup2_75perRunning.Text, "bar", 385, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
                else SetupControllerValue_Eng("[Data Setting] 2-75%", txtSetup2_75perRunning.Text, "bar", 386, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
            }
        }
        /// <summary>
        /// 2-100% step: register 387 for cooling and 388 otherwise.
        /// </summary>
        private void btnSetup2_100perRunning_Click(object sender, RoutedEventArgs e)
        {
            if(controller.recent_data[49] == 0) {
                if(RunningMode == RUNNINGMODE.COOLING) SetupControllerValue_Eng("[Data Setting] 2-100%", txtSetup2_100perRunning.Text, "℃", 387, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
                else SetupControllerValue_Eng("[Data Setting] 2-100%", txtSetup2_100perRunning.Text, "℃", 388, 10, "Range:-9.9℃ ~ 9.9℃", -9.9, 9.9);
            }
            else {
                if(RunningMode == RUNNINGMODE.COOLING) SetupControllerValue_Eng("[Data Setting] 2-100%", txtSetup2_100perRunning.Text, "bar", 387, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
                else SetupControllerValue_Eng("[Data Setting] 2-100%", txtSetup2_100perRunning.Text, "bar", 388, 10, "Range:-9.9bar ~ 9.9bar", -9.9, 9.9);
            }
        }

        // 입구온도 사용유무
        private void btnSetupInnerTemper_Click(object sender, RoutedEventArgs e)
        {
            // The sensor-use editors offer 0 unused and 1 used, the only two bytes UpdateUI
            // accepts. Registers 320 to 325 follow the sensor order of the graph series.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Inlet sensor: current value recent_data[120], written to register 320.
            SetupControllerListValue("입구온도", controller.recent_data[120], 320, true, items);
        }
        //출구온도 사용유무
        private void btnSetupOuterTemper_Click(object sender, RoutedEventArgs e)
        {
            // Outlet sensor, register 321.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("출구온도", controller.recent_data[121], 321, true, items);
        }
        //토출1온도 사용유무
        private void btnSetupDischarge1Temper_Click(object sender, RoutedEventArgs e)
        {
            // Discharge 1 sensor, register 322; switching it also shows or hides its current-value
            // row on the next frame.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("토출1온도", controller.recent_data[122], 322, true, items);
        }
        //토출2온도 사용유무
        private void btnSetupDischarge2Temper_Click(object sender, RoutedEventArgs e)
        {
            // Discharge 2 sensor, register 323.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("토출2온도", controller.recent_data[123], 323, true, items);
        }

        //외기온도 사용유무
        private void btnSetupOuterAirTemper_Click(object sender, RoutedEventArgs e)
        {
            // Outside-air sensor, register 324.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("oa_temper"), controller.recent_data[124], 324, true, items);
        }
        //제상온도 사용유무
        private void btnSetupDefrostTemper_Click(object sender, RoutedEventArgs e)
        {
            // Defrost sensor, register 325.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("defrost_temper"), controller.recent_data[125], 325, true, items);
        }

        /// <summary>
        /// The calibration registers 328 to 333 take ±9.9 ℃ with factor 10, i.e. raw values -99 to
        /// 99, the same tenths UpdateUI shows.
        /// </summary>
        private void btnSetupInnerTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("inlet_temper_cal"), txtSetupInnerTemperCal.Text, "℃", 328, 10, "범위:-9.9℃ ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupOuterTemperCal_Click(object sender, RoutedEventArgs e)
        {
            // Outlet calibration, register 329.
            ParameterSetupControllerValue("출구온도보정", txtSetupOuterTemperCal.Text, "℃", 329, 10, "범위:-9.9℃ ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDischarge1TemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출1온도보정", txtSetupDischarge1TemperCal.Text, "℃", 330, 10, "범위:-9.9℃ ~ 9.9℃", -9.9, 9.9);
        }
        private void btnSetupDischarge2TemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출2온도보정", txtSetupDischarge2TemperCal.Text, "℃", 331, 10, "범위:-9.9℃ ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupOuterAirTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("외기온도보정", txtSetupOuterAirTemperCal.Text, "℃", 332, 10, "범위:-9.9℃ ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDefrostTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상도보정", txtSetupDefrostTemperCal.Text, "℃", 333, 10, "범위:-9.9℃ ~ 9.9℃", -9.9, 9.9);
        }

        // 리턴전원차단 타이머
        private void btnSetupReturnPowerCut_Click(object sender, RoutedEventArgs e)
        {
            // The timer registers 257 to 262 take 0 to 250 whole seconds with factor 1; 0 is then
            // shown as unused by UpdateUI.
            ParameterSetupControllerValue(Res2Str("outage_recovery"), txtSetupReturnPowerCut.Text, Res2Str("sec"), 257, 1, "범위:0초 ~ 250초", 0, 250);
        }

        //정지 지연 딜레이타임     Stop Delay
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 258, 1, "범위:0초 ~ 250초", 0, 250);
        }
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Cooling delay, register 259.
            ParameterSetupControllerValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 259, 1, "범위:0초 ~ 250초", 0, 250);
        }

        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("콤프재가동", txtSetupCompRestart.Text, Res2Str("sec"), 260, 1, "범위:0초 ~ 250초", 0, 250);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 261, 1, "범위:0초 ~ 250초", 0, 250);
        }
        // PW전환시간
        private void btnSetupPwTurnTime_Click(object sender, RoutedEventArgs e)
        {
            // PW switch time, register 262.
            ParameterSetupControllerValue("PW전환시간", txtSetupPwTurnTime.Text, Res2Str("sec"), 262, 1, "범위:0초 ~ 250초", 0, 250);
        }
        //펌프경보 시간
        private void btnSetupWarnPumptime_Click(object sender, RoutedEventArgs e)
        {
            // The alarm delays use registers 274 to 280, each 0 to 250 seconds.
            ParameterSetupControllerValue("펌프경보", txtSetupWarnPumptime.Text, Res2Str("sec"), 274, 1, "범위:0초 ~ 250초", 0, 250);
        }

        //콤프경보 시간
        private void btnSetupWarnComptime_Click(object sender, RoutedEventArgs e)
        {
            // Compressor alarm delay, register 275.
            ParameterSetupControllerValue(Res2Str("alarm_comp"), txtSetupWarnComptime.Text, Res2Str("sec"), 275, 1, "범위:0초 ~ 250초", 0, 250);
        }

        //LP압력
        private void btnSetupWarnLptime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("lp_alarm"), txtSetupWarnLptime.Text, Res2Str("sec"), 276, 1, "범위:0초 ~ 250초", 0, 250);
        }
        //HP압력
        private void btnSetupWarnHptime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("hp_alarm"), txtSetupWarnHptime.Text, Res2Str("sec"), 277, 1, "범위:0초 ~ 250초", 0, 250);
        }
        //저압력 스위치
        private void btnSetupWarnOfstime_Click(object sender, RoutedEventArgs e)
        {
            // OFS alarm delay, register 278.
            ParameterSetupControllerValue("OFS경보", txtSetupWarnOfstime.Text, Res2Str("sec"), 278, 1, "범위:0초 ~ 250초", 0, 250);
        }
        //과부하 스위치
        private void btnSetupWarnOlstime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("OLS경보", txtSetupWarnOlstime.Text, Res2Str("sec"), 279, 1, "범위:0초 ~ 250초", 0, 250);
        }

        //인터락 시간
        private void btnSetupWarnInttime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("int_alarm"), txtSetupWarnInttime.Text, Res2Str("sec"), 280, 1, "범위:0초 ~ 250초", 0, 250);
        }

        //제상감지/제상알람 시간
        private void btnSetupWarnDefrosttime_Click(object sender, RoutedEventArgs e)
        {
            // Both titles write the same register, 287; only the dialog caption follows
            // DefrostRunningMode.
            if(DefrostRunningMode == DEFROSTRUNNINGMODE.DEFROSTINPUT) ParameterSetupControllerValue("제상감지", txtSetupWarnDefrosttime.Text, Res2Str("sec"), 287, 1, "범위:0초 ~ 250초", 0, 250);
            else ParameterSetupControllerValue("제상알람", txtSetupWarnDefrosttime.Text, Res2Str("sec"), 287, 1, "범위:0초 ~ 250초", 0, 250);
        }



        //물 흐름 감지시간
        private void btnSetupWarnWfstime_Click(object sender, RoutedEventArgs e)
        {
            // The detection delays use registers 288 to 291 with the same 0 to 250 second range.
            ParameterSetupControllerValue("물흐름감지", txtSetupWarnWfstime.Text, Res2Str("sec"), 288, 1, "범위:0초 ~ 250초", 0, 250);
        }

        //역상 감지시간
        private void btnSetupWarnReversetime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("역상감지", txtSetupWarnReversetime.Text, Res2Str("sec"), 289, 1, "범위:0초 ~ 250초", 0, 250);
        }

        //하론감지
        private void btnSetupWarnHarontime_Click(object sender, RoutedEventArgs e)
        {
            // Halon detection delay, register 290.
            ParameterSetupControllerValue("하론감지", txtSetupWarnHarontime.Text, Res2Str("sec"), 290, 1, "범위:0초 ~ 250초", 0, 250);
        }

        //리모트 감지시간
        private void btnSetupWarnRemotetime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("리모트감지", txtSetupWarnRemotetime.Text, Res2Str("sec"), 291, 1, "범위:0초 ~ 250초", 0, 250);
        }

        //저온경보 알람설정
        private void btnSetupWarnLowtemper_Click(object sender, RoutedEventArgs e)
        {
            // The trailing arguments give the special raw value -501, its "unused" label, and
            // whether recent_data[92] currently holds it. Normal entries are limited to -50 to 80
            // ℃ in tenths.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupWarnLowtemper.Text, "℃", 292, 10, "범위:-50.0℃ ~ 80.0℃", -50, 80, true, -501, Res2Str("unused"), controller.recent_data[92] == -501);
        }
        //고온경보 알람설정
        private void btnSetupWarnHightemper_Click(object sender, RoutedEventArgs e)
        {
            // High alarm, register 293, with the same marker and range as the low alarm.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupWarnHightemper.Text, "℃", 293, 10, "범위:-50.0℃ ~ 80.0℃", -50, 80, true, -501, Res2Str("unused"), controller.recent_data[93] == -501);
        }

        //LP압력 불안정 알람
        private void btnSetupWarnLpUnstable_Click(object sender, RoutedEventArgs e)
        {
            
            // Counts of 1 to 20 with factor 1; 0 is the unused marker, tested against
            // recent_data[94].
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable"), txtSetupWarnLpUnstable.Text, "회", 294, 1, "범위:1~20회", 1, 20, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }
        //바이패스 출력시간
        private void btnSetupbtnSetupBypassOutputTime_Click(object sender, RoutedEventArgs e)
        {
            // 1 to 250 seconds, or 0 for unused; the current state is read from recent_data[164].
            SetupControllerValue_SingleMatchedValue("바이패스 출력시간", txtSetupBypassOutputTime.Text, Res2Str("sec"), 364, 1,"범위:1~250초", 1, 250, true, 0, Res2Str("unused"),  controller.recent_data[164] == 0);
        }
        //스타트 최소운전
        private void btnSetupStartMinimum_Click(object sender, RoutedEventArgs e)
        {
            // 1 to 240 seconds, or 0 for unused, for register 365.
            SetupControllerValue_SingleMatchedValue("스타트 최소운전", txtSetupStartMinimum.Text, Res2Str("sec"), 365, 1,"범위:1~240초", 1, 240, true, 0, Res2Str("unused"), controller.recent_data[165] == 0);
        }
        /// <summary>
        /// Passes the sender instead of a title string, so a different SetupControllerListValue
        /// overload is used; values 0 and 1 for register 366.
        /// </summary>
        private void btnSetupLSV_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // The current value comes from recent_data[166].
            SetupControllerListValue(sender, controller.recent_data[166], 366, true, items);
        }

        //제상 스케쥴    
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            // Loads the dialog from recent_data and snapshots every value. After OK, each field
            // that differs from its snapshot goes out as its own eight-byte write. The layout is:
            // overall flag 95, start times 97 to 103, end times 104 to 110, day flags 111 to 117,
            // Sunday first, each written to the register 200 higher.
            ScheduleWndForHVAC wnd = new ScheduleWndForHVAC();
            // Becomes true after the first frame is sent; later frames then use the overload
            // without a command index or description.
            bool bChagned = false;
            // Index 0 is the overall schedule flag and indexes 1 to 7 are Sunday to Saturday.
            bool[] oldVals = new bool[8];
            // Start and end arrays are indexed 0 to 6, Sunday to Saturday.
            int[] oldTimeVals = new int[7];
            int[] oldEndTimeVals = new int[7];
            // Any non-zero word checks the box. A box left unchecked stays at its default, and its
            // snapshot stays false.
            if (controller.recent_data[95] > 0)
            {
                wnd.chkUseSchedule.IsChecked = true;                
                oldVals[0] = true;
            }
            if (controller.recent_data[111] > 0)
            {
                wnd.chkSundayUse.IsChecked = true; oldVals[1] = true;
            }

            // The raw register goes straight into SelectedIndex, so the start and end combos must
            // list their entries in the same order as the controller's codes.
            wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[97];
            wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[104];
            // The snapshot reads SelectedIndex back instead of the raw word, so the later
            // comparison is against what the combo actually holds.
            oldTimeVals[0] = wnd.cmbSundayStartTime.SelectedIndex;
            oldEndTimeVals[0] = wnd.cmbSundayEndTime.SelectedIndex;
            if (controller.recent_data[112] > 0)
            {
                wnd.chkMondayUse.IsChecked = true; oldVals[2] = true;
            }
            wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[98];
            wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[105];
            oldTimeVals[1] = wnd.cmbMondayStartTime.SelectedIndex;
            oldEndTimeVals[1] = wnd.cmbMondayEndTime.SelectedIndex;
            if (controller.recent_data[113] > 0)
            {
                wnd.chkTuesdayUse.IsChecked = true; oldVals[3] = true;
            }
            wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[99];
            wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[106];
            oldTimeVals[2] = wnd.cmbTuesdayStartTime.SelectedIndex;
            oldEndTimeVals[2] = wnd.cmbTuesdayEndTime.SelectedIndex;
            if (controller.recent_data[114] > 0)
            {
                wnd.chkWednsdayUse.IsChecked = true; oldVals[4] = true;
            }
            wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[100];
            wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[107];
            oldTimeVals[3] = wnd.cmbWednsdayStartTime.SelectedIndex;
            oldEndTimeVals[3] = wnd.cmbWednsdayEndTime.SelectedIndex;
            if (controller.recent_data[115] > 0)
            {
                wnd.chkThursdayUse.IsChecked = true; oldVals[5] = true;
            }
            wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[101];
            wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[108];
            oldTimeVals[4] = wnd.cmbThursdayStartTime.SelectedIndex;
            oldEndTimeVals[4] = wnd.cmbThursdayEndTime.SelectedIndex;
            if (controller.recent_data[116] > 0)
            {
                wnd.chkFridayUse.IsChecked = true; oldVals[6] = true;
            }
            wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[102];
            wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[109];
            oldTimeVals[5] = wnd.cmbFridayStartTime.SelectedIndex;
            oldEndTimeVals[5] = wnd.cmbFridayEndTime.SelectedIndex;
            if (controller.recent_data[117] > 0)
            {
                wnd.chkSaturdayUse.IsChecked = true; oldVals[7] = true;
            }
            wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[103];
            wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[110];
            oldTimeVals[6] = wnd.cmbSaturdayStartTime.SelectedIndex;
            oldEndTimeVals[6] = wnd.cmbSaturdayEndTime.SelectedIndex;

            // ShowDialog returns a nullable bool and .Value reads it; only a true result leads to
            // any writes.
            if (wnd.ShowDialog().Value)
            {
           
                // The running check happens after the dialog closes: if bit 0 of recent_data[44]
                // is set, a message is shown and none of the edits are sent.
                int iRunning = controller.recent_data[44];
                // Only bit 0 is tested; for example, a word of 0x0003 counts as running.
                bool isRunning = (iRunning & 0b0000_0001) > 0;
                if (isRunning)
                {
                    // Returns without writing anything, so the user has to reopen the dialog after
                    // the unit stops.
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }
                
                //스케쥴 설정
                ushort txValue = 0;
                // txAddress holds the target register; its bytes are swapped into big-endian order
                // for the frame.
                ushort txAddress = 0;              
                byte[] valueArr;
                // Every frame is eight bytes: controller ID, function code 0x06, address high and
                // low, value high and low, then the two CRC bytes.
                byte[] txBytes = new byte[8];

                ushort crcVal;
                // Passed only with the first frame sent, together with the description text, so
                // one change record covers the whole dialog.
                ushort cmdindex = 317;
                // Description passed alongside cmdindex on that first frame.
                string cmd_exp = Res2Str("changed_schedule");
                // Compares the snapshot with the checkbox's nullable state; a different value
                // sends the overall schedule flag to register 295.
                if (oldVals[0] != wnd.chkUseSchedule.IsChecked)
                {
                    
                    // The first byte addresses the frame to this controller by its ID.
                    txBytes[0] = controller.ID;
                    // Function code 0x06 is the same for every schedule frame.
                    txBytes[1] = (byte)0x06;
                    txAddress = 295;
                    // GetBytes is little-endian on these hosts, so [1] is the high byte: 295 =
                    // 0x0127 gives txBytes[2] = 0x01 and txBytes[3] = 0x27.
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    // The flag fits in the low value byte, so the high byte is fixed at zero.
                    txBytes[4] = 0x00;                    
                    // Checked sends 1; unchecked or indeterminate sends 0.
                    txBytes[5] = (byte)(wnd.chkUseSchedule.IsChecked == true ? 1 : 0);

                    // The CRC covers the six header and value bytes, not the CRC slots it fills.
                    crcVal = CRC.GetCRC16(txBytes, 6);
                    // The two CRC bytes are stored high byte first, the same swap used for address
                    // and value.
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    // This is always the first frame of the dialog, so it carries the command
                    // index and description.
                    SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    // Marks that the command index has been used, so later frames take the short
                    // overload.
                    bChagned = true;
                }

               
                //요일설정 : 일
                if (oldTimeVals[0] != wnd.cmbSundayStartTime.SelectedIndex)
                {
                    // A new array per frame, so the array handed to the previous
                    // SetCommandForController call is not overwritten.
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 297;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    // The combo index is the value sent: index 13 becomes 0x000D, i.e. bytes 0x00
                    // and 0x0D.
                    txValue = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    // The first changed field, whichever it is, carries the command index; all
                    // later ones are sent without it.
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);                    
                    bChagned = true;
                }
                //요일설정 : 월
                if (oldTimeVals[1] != wnd.cmbMondayStartTime.SelectedIndex)
                {
                    // Monday start time to register 298; the other start days follow one register
                    // apart, up to Saturday at 303.
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 298;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    txValue = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    bChagned = true;
                }
                //요일설정 : 화
                if (oldTimeVals[2] != wnd.cmbTuesdayStartTime.SelectedIndex)
                {
                    // Tuesday start time, register 299.
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 299;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    txValue = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    bChagned = true;
                }
                //요일설정 : 수
                if (oldTimeVals[3] != wnd.cmbWednsdayStartTime.SelectedIndex)
                {
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 300;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    txValue = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    bChagned = true;
                }
                //요일설정 : 목
                if (oldTimeVals[4] != wnd.cmbThursdayStartTime.SelectedIndex)
                {
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 301;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    txValue = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    bChagned = true;
                }
                //요일설정 : 금
                if (oldTimeVals[5] != wnd.cmbFridayStartTime.SelectedIndex)
                {
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 302;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    txValue = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    bChagned = true;
                }
                //요일설정 : 토
                if (oldTimeVals[6] != wnd.cmbSaturdayStartTime.SelectedIndex)
                {
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 303;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    txValue = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    bChagned = true;
                }

                //종료시간 :: 일
                if (oldEndTimeVals[0] != wnd.cmbSundayEndTime.SelectedIndex)
                {
                    // The end times use registers 304 (Sunday) to 310 (Saturday), in the same
                    // frame format as the start times.
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 304;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    // The end combo's index is sent as the value, just like the start times.
                    txValue = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    bChagned = true;
                }
                //종료시간 :: 월
                if (oldEndTimeVals[1] != wnd.cmbMondayEndTime.SelectedIndex)
                {
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 305;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    txValue = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    bChagned = true;
                }
                //종료시간 :: 화
                if (oldEndTimeVals[2] != wnd.cmbTuesdayEndTime.SelectedIndex)
                {
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 306;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    txValue = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    bChagned = true;
                }
                //종료시간 :: 수
                if (oldEndTimeVals[3] != wnd.cmbWednsdayEndTime.SelectedIndex)
                {
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 307;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    txValue = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    bChagned = true;
                }
                //종료시간 :: 목
                if (oldEndTimeVals[4] != wnd.cmbThursdayEndTime.SelectedIndex)
                {
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 308;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    txValue = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    bChagned = true;
                }
                //종료시간 :: 금
                if (oldEndTimeVals[5] != wnd.cmbFridayEndTime.SelectedIndex)
                {
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 309;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    txValue = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    bChagned = true;
                }
                //종료시간 :: 토
                if (oldEndTimeVals[6] != wnd.cmbSaturdayEndTime.SelectedIndex)
                {
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 310;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    txValue = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    bChagned = true;
                }


                //사용여부 :: 일
                if (oldVals[1] != wnd.chkSundayUse.IsChecked)
                {
                    // The day-use flags use registers 311 (Sunday) to 317 (Saturday).
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 311;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    // Checked sends 1; unchecked or indeterminate sends 0, placed in the low value
                    // byte.
                    txValue = (ushort)(wnd.chkSundayUse.IsChecked == true ? 1 : 0);
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    bChagned = true;
                }
                //사용여부 :: 월
                if (oldVals[2] != wnd.chkMondayUse.IsChecked)
                {
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 312;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    txValue = (ushort)(wnd.chkMondayUse.IsChecked == true ? 1 : 0);
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    bChagned = true;
                }
                //사용여부 :: 화
                if (oldVals[3] != wnd.chkTuesdayUse.IsChecked)
                {
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 313;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    txValue = (ushort)(wnd.chkTuesdayUse.IsChecked == true ? 1 : 0);
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    bChagned = true;
                }
                //사용여부 :: 수
                if (oldVals[4] != wnd.chkWednsdayUse.IsChecked)
                {
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 314;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    txValue = (ushort)(wnd.chkWednsdayUse.IsChecked == true ? 1 : 0);
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    bChagned = true;
                }
                //사용여부 :: 목
                if (oldVals[5] != wnd.chkThursdayUse.IsChecked)
                {
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 315;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    txValue = (ushort)(wnd.chkThursdayUse.IsChecked == true ? 1 : 0);
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    bChagned = true;
                }
                //사용여부 :: 금
                if (oldVals[6] != wnd.chkFridayUse.IsChecked)
                {
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 316;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    txValue = (ushort)(wnd.chkFridayUse.IsChecked == true ? 1 : 0);
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    bChagned = true;
                }
                //사용여부 :: 토
                if (oldVals[7] != wnd.chkSaturdayUse.IsChecked)
                {
                    txBytes = new byte[8];
                    txBytes[0] = controller.ID;
                    txBytes[1] = (byte)0x06;
                    txAddress = 317;
                    valueArr = BitConverter.GetBytes(txAddress);
                    txBytes[2] = valueArr[1];
                    txBytes[3] = valueArr[0];
                    txValue = (ushort)(wnd.chkSaturdayUse.IsChecked == true ? 1 : 0);
                    valueArr = BitConverter.GetBytes(txValue);
                    txBytes[4] = valueArr[1];
                    txBytes[5] = valueArr[0];

                    crcVal = CRC.GetCRC16(txBytes, 6);
                    valueArr = BitConverter.GetBytes(crcVal);
                    txBytes[6] = valueArr[1];
                    txBytes[7] = valueArr[0];
                    if (bChagned) SetCommandForController(txBytes, txBytes.Length);
                    else SetCommandForController(txBytes, txBytes.Length, cmdindex, cmd_exp);
                    bChagned = true;
                }
            }
        }


        //펌프운전
        private void btnSetupPumpControl_Click(object sender, RoutedEventArgs e)
        {
            // 0 manual and 1 auto; the current value comes from recent_data[50] and is written to
            // register 250.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue("펌프운전", controller.recent_data[50], 250, true, items);
        }
        //콤프운전방식
        private void btnSetupCompRunType_Click(object sender, RoutedEventArgs e)
        {
            // 0 and 1 for register 251, the two codes UpdateUI names.
            ListValueItems items = new ListValueItems();
            items.Add(0, "Y-D");
            items.Add(1, "Part wine");
            SetupControllerListValue("콤프운전방식", controller.recent_data[51], 251, true, items);
        }

        //냉각단계
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // The codes start at 1, not 0, matching the two values UpdateUI accepts for the
            // cooling step.
            ListValueItems items = new ListValueItems();
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[52], 252, true, items);
        }

        //제어온도설정
        private void btnSetupControlTemper_Click(object sender, RoutedEventArgs e)
        {
            // Register 254 chooses inlet or outlet control, which in turn decides which
            // current-value row UpdateUI shows.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("inlet_temper"));
            items.Add(1, Res2Str("outlet_temper"));
            SetupControllerListValue("제어온도설정", controller.recent_data[54], 254, true, items);
        }

        //4WAY출력
        private void btnSetup4Way_Click(object sender, RoutedEventArgs e)
        {
            // Cooling or heating output for register 255.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            SetupControllerListValue("4WAY출력", controller.recent_data[55], 255, true, items);
        }


        //냉난방전환시간
        private void btnSetupAirSwitchtime_Click(object sender, RoutedEventArgs e)
        {
            // 0 to 250 seconds with factor 1, for register 256.
            ParameterSetupControllerValue("냉난방전환시간", txtSetupAirSwtitchtime.Text, Res2Str("sec"), 256, 1, "범위:0.0초 ~ 250초", 0, 250);
        }
        //동파방지운전
        private void btnSetupFreezeProtectRun_Click(object sender, RoutedEventArgs e)
        {
            // Three modes, 0 to 2, for register 367.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "상시");
            items.Add(2, "운전시");
            SetupControllerListValue("동파방지운전", controller.recent_data[167], 367, true, items);
        }
        //동파방지 설정온도
        private void btnSetupFreezeProtectTemper_Click(object sender, RoutedEventArgs e)
        {
            // -10.0 to 10.0 ℃ with factor 10 gives raw -100 to 100, which UpdateUI reads back as
            // one signed byte.
            ParameterSetupControllerValue(Res2Str("set_temp"), txtSetupFreezeProtectTemper.Text, "℃", 368, 10, "범위: -10.0℃ ~ 10.0℃", -10, 10);
        }

        //동파방지 편차
        private void btnSetupFreezeProtectDeviation_Click(object sender, RoutedEventArgs e)
        {
            // 0.1 to 10.0 ℃ with factor 10, i.e. raw 1 to 100.
            ParameterSetupControllerValue("동파편차", txtSetupFreezeProtectDeviation.Text, "℃", 369, 10, "범위: 0.1℃ ~ 10.0℃", 0.1, 10);
        }

        //동파방지 운전시간
        private void btnSetupFreezeProtectRunTime_Click(object sender, RoutedEventArgs e)
        {
            // 1 to 90 minutes, or 0 for unused, for register 370.
            SetupControllerValue_SingleMatchedValue("운전시간", txtSetupFreezeProtectRunTime.Text, Res2Str("minute"), 370, 1, "범위:1~90분", 1, 90, true, 0, Res2Str("unused"), controller.recent_data[170] == 0);
        }
        //동파방지 정지시간
        private void btnSetupFreezeProtectStopTime_Click(object sender, RoutedEventArgs e)
        {
            // Stop time, register 371, with the same range and zero marker as the run time.
            SetupControllerValue_SingleMatchedValue("정지시간", txtSetupFreezeProtectStopTime.Text, Res2Str("minute"), 371, 1, "범위:1~90분", 1, 90, true, 0, Res2Str("unused"), controller.recent_data[171] == 0);
        }


        //콤프레샤종류
        private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
        {
            // Codes 0 to 2 for register 263, in the same order UpdateUI names them.
            ListValueItems items = new ListValueItems();
            items.Add(0, "CSH타입");
            items.Add(1, "HSN64타입");
            items.Add(2, "HSN74타입");
            SetupControllerListValue("콤프레샤종류", controller.recent_data[63], 263, true, items);
        }

        //단계 운전방식
        private void btnSetupCompStep_Click(object sender, RoutedEventArgs e)
        {
            // 0 three-step and 1 one-step, for register 264.
            ListValueItems items = new ListValueItems();
            items.Add(0, "3단계");
            items.Add(1, "1단계");
            SetupControllerListValue("단계운전방식", controller.recent_data[64], 264, true, items);
        }
        //50%운전
        private void btnSetup50perRun_Click(object sender, RoutedEventArgs e)
        {
            // 1 to 240 minutes, or 0 for unused, for register 265.
            SetupControllerValue_SingleMatchedValue("50%운전", txtSetup50perRun.Text, Res2Str("minute"), 265, 1, "범위:1~240분", 1, 240, true, 0, Res2Str("unused"),  controller.recent_data[65] == 0);
        }
        /// <summary>
        /// The step minimums use registers 266 to 269, each 1 to 240 seconds, with 0 meaning
        /// unused.
        /// </summary>
        private void btnSetupStep1Minimum_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("스텝1최소운전", txtSetupStep1Minimum.Text, Res2Str("sec"), 266, 1, "범위:1~240초", 1, 240, true, 0, Res2Str("unused"), controller.recent_data[66] == 0);
        }
        private void btnSetupStep2Minimum_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("스텝2최소운전", txtSetupStep2Minimum.Text, Res2Str("sec"), 267, 1, "범위:1~240초", 1, 240, true, 0, Res2Str("unused"), controller.recent_data[67] == 0);
        }
        private void btnSetupStep3Minimum_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("스텝3최소운전", txtSetupStep3Minimum.Text, Res2Str("sec"), 268, 1, "범위:1~240초", 1, 240, true, 0, Res2Str("unused"), controller.recent_data[68] == 0);
        }
        private void btnSetupStep4Minimum_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("스텝4최소운전", txtSetupStep4Minimum.Text, Res2Str("sec"), 269, 1, "범위:1~240초", 1, 240, true, 0, Res2Str("unused"), controller.recent_data[69] == 0);
        }

        //콤프정지온도
        private void btnSetupCompStopTemper_Click(object sender, RoutedEventArgs e)
        {
            // 1.0 to 150.0 ℃ in tenths, with 9 as the unused marker; UpdateUI treats any raw word
            // up to 9 as unused.
            SetupControllerValue_SingleMatchedValue("콤프정지온도", txtSetupCompStopTemper.Text, "℃", 271, 10, "범위:1.0~150.0℃", 1, 150, true, 9, Res2Str("unused"), controller.recent_data[71] == 9);
        }

        //인젝션출력온도
        private void btnSetupInjectionOutputTemper_Click(object sender, RoutedEventArgs e)
        {
            // Register 272, with the same marker and range as the compressor stop temperature.
            SetupControllerValue_SingleMatchedValue("인젝션출력온도", txtSetupInjectionOutputTemper.Text, "℃", 272, 10, "범위:1.0~150.0℃", 1, 150, true, 9, Res2Str("unused"), controller.recent_data[72] == 9);
        }

        //인젝션 정지편차
        private void btnSetupInjectionStopCal_Click(object sender, RoutedEventArgs e)
        {
            // 0.1 to 9.9 ℃ with factor 10 for register 273; there is no unused marker.
            ParameterSetupControllerValue("인젝션정지편차", txtSetupInjectionStopCal.Text, "℃", 273, 10, "범위:0.1℃ ~ 9.9℃", 0.1, 9.9);
        }

        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            // Codes 0 to 5 follow the sensor order UpdateUI uses for AO1; written to register 344.
            ListValueItems items = new ListValueItems();
            items.Add(0, "입구온도레코드");
            items.Add(1, "출구온도레코드");
            items.Add(2, "토출온도레코드");
            items.Add(3, "토출2온도레코드");
            items.Add(4, "외기온도레코드");
            items.Add(5, "제상온도레코드");            
            SetupControllerListValue("AO1출력", controller.recent_data[144], 344, true, items);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "입구온도레코드");
            items.Add(1, "출구온도레코드");
            items.Add(2, "토출온도레코드");
            items.Add(3, "토출2온도레코드");
            items.Add(4, "외기온도레코드");
            items.Add(5, "제상온도레코드");
            SetupControllerListValue("AO2출력", controller.recent_data[145], 345, true, items);
        }

        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Whole percent from -100 to 100 with factor 1, for register 346.
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Cal.Text, "%", 346, 1, "범위:-100% ~ 100%", -100, 100);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Cal.Text, "%", 347, 1, "범위:-100% ~ 100%", -100, 100);
        }

        private void btnSetupTemperLower_Click(object sender, RoutedEventArgs e)
        {
            // -50 to 150 ℃ in tenths, for register 356.
            ParameterSetupControllerValue("온도하한", txtSetupTemperLower.Text, "℃", 356, 10, "범위:-50℃ ~ 150℃", -50, 150);
        }

        private void btnSetupTemperUpper_Click(object sender, RoutedEventArgs e)
        {
            // Upper limit, register 357, with the same range and scaling as the lower one.
            ParameterSetupControllerValue("온도상한", txtSetupTemperUpper.Text, "℃", 357, 10, "범위:-50℃ ~ 150℃", -50, 150);
        }
        #endregion
        
    }
}
