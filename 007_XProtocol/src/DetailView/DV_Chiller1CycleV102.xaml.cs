/*
 * Shows one chiller controller's settings, alarms and live temperatures, and opens setup dialogs
 * to change settings. UpdateUI decodes a received byte frame at fixed offsets and fills text
 * blocks, LED images and equipment animations. It also shows or collapses the sensor rows and
 * queues the three current sensor temperatures to a time-window line chart on the UI dispatcher.
 * The click handlers hand each setting to base-class setup helpers with its write address, scale,
 * range and current value. That current value comes from controller.recent_data at index address −
 * 200 (0x00CA → 2, 0x00E2 → 26, 0x010C → 68). InitializeUI blanks the text blocks and LEDs that
 * UpdateUI fills.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using XProtocol.SetupWindows;
using System.Windows.Markup;
using Common;
using Util;
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Chiller1CycleV102.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_Chiller1CycleV102 : BaseDetailView
    {
        /// <summary>
        /// Sub-cool sensor series, oldest point first, trimmed to the configured time window. Its
        /// newest timestamp alone decides whether a frame is appended to all three series.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Outlet sensor series. It is only ever appended in the same call as rtgraph_col1, with
        /// the same timestamp, so the series stay the same length.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Inlet sensor series, appended together with the other two in the same way.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        /// <summary>
        /// Line colors by series index: 0 sub-cool, 1 outlet, 2 inlet, in the same order as the
        /// AddLineGraph calls in the constructors.
        /// </summary>
        private Color[] rt_colors = null;

        /// <summary>
        /// Signature used to queue ShowSensorRowDefinitionCall on a row's dispatcher through
        /// BeginInvoke when the caller is on another thread.
        /// </summary>
        private delegate void ResizeCurValuesPanelDelegate(RowDefinition rdf, bool bShow);
        /// <summary>
        /// Signature used to queue UpdateRealtimeGraphCall on the plotter's dispatcher with the
        /// three temperatures from one frame.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3);

        /// <summary>
        /// Builds the same three-series chart as the controller constructor. It leaves controller
        /// unset and the controller name text untouched, so imgPower_MouseUp answers with its
        /// invalid-controller error box.
        /// </summary>
        public DV_Chiller1CycleV102()
        {
            InitializeComponent();
            rt_colors = new Color[3];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 0, 0);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(245, 158, 47);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(42, 0, 255);

            // The collections must exist before AddLineGraph wraps them, because each data source
            // keeps the instance it was given.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            // Each series is bound once here, and later points reach the chart only by adding to
            // these same collection instances. Assigning a new collection to a field would leave
            // the chart showing the old one.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col1), rt_colors[0], 2, "과냉센서");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col2), rt_colors[1], 2, "출구센서");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col3), rt_colors[2], 2, "입구센서");
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Keeps the controller whose recent_data the setup handlers read, builds the three-series
        /// chart, and shows the name of the selected controller.
        /// </summary>
        public DV_Chiller1CycleV102(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            this.controller = ctrl;
            rt_colors = new Color[3];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 0, 0);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(245, 158, 47);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(42, 0, 255);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col1), rt_colors[0], 2, "과냉센서");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col2), rt_colors[1], 2, "출구센서");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col3), rt_colors[2], 2, "입구센서");
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
            //MainWindow의 리스트뷰에서 더블클릭된 항목 컨트롤러 이름을 바인딩
            this.UpdateTextBlock(this.txtDetailController, controllerName);
        }

        /// <summary>
        /// Shows (45 px) or collapses (0 px) a sensor row from any thread. On the row's own
        /// dispatcher thread it runs at once; otherwise the change is queued without waiting, so
        /// the row changes after UpdateUI has moved on.
        /// </summary>
        private void ShowSensorRowDefinition(RowDefinition rdf, bool bShow)
        {
            if (rdf.CheckAccess())
            {
                ShowSensorRowDefinitionCall(rdf, bShow);
            }
            else
            {
                rdf.Dispatcher.BeginInvoke(new ResizeCurValuesPanelDelegate(ShowSensorRowDefinitionCall), rdf, bShow);
            }
        }

        /// <summary>
        /// A height of 0 hides the row's content while keeping the row in the grid, so showing the
        /// sensor again only needs the 45 px height back.
        /// </summary>
        private void ShowSensorRowDefinitionCall(RowDefinition rdf, bool bShow)
        {
            if (bShow)
                rdf.Height = new GridLength(45);
            else
                rdf.Height = new GridLength(0);
        }

        /// <summary>
        /// Wraps a live series collection for the plotter. X is the item's Date converted through
        /// dateAxis so points line up with the time axis, and Y is Rate, the temperature in ℃.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds1 = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds1.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds1.SetYMapping(ci => ci.Rate);
            return ds1;
        }
        #region "XProtocol API"
        //xml 수신 프로토콜에 맞게 화면 표시
        public override void UpdateUI(byte[] data)
        {
            // callback 배열 할당이 제대로 되지 않았으면 종료
            if (data == null) return;
            if (data.Length == 0) return;
            // Fields are read in frame order and each one writes only its own controls. Apart from
            // the null and empty checks the array is indexed directly, up to offset 168 plus the
            // CalAddress position. Frames need at least that many bytes.
            double dValue = 0;
            string strValue = "";
            byte[] baTemp = new byte[2];
            short sValue = 0;
            ushort usValue = 0;

            //4-5byte 설정자 온도 short
            baTemp[0] = data[4];
            baTemp[1] = data[3];
            // baTemp gets the two bytes swapped, so on a little-endian machine data[3] is the high
            // byte. For example, 0x00,0xFA gives 250 → 25.0℃, and 0xFF,0x38 gives -200 → -20.0℃.
            // Every two-byte field below is read the same way.
            sValue = BitConverter.ToInt16(baTemp, 0);
            dValue = sValue * 0.1;
            strValue = dValue + "℃";
            // The set temperature written back by btnSetupTemper_Click goes to address 0x00C8
            // (200), with factor 10 matching the ×0.1 used here.
            UpdateTextBlock(this.txtSetupTemper, strValue);

            //6번지 바이트	냉방 편차(1 번지)	0.1~30.0	10	℃
            dValue = data[6] * 0.1;
            // A single unsigned byte scaled by 0.1, so 50 → 5.0℃ and the shown range is 0.0 to
            // 25.5℃.
            strValue = dValue + "℃";
            UpdateTextBlock(this.txtSetupCoolingTemper, strValue);

            //8번지 바이트	난방 편차(1번지)	미 사용 / 0.1~30.0	0	℃
            if (data[8] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[8] + "℃";
            // Zero shows the localized unused text. Any other value is the raw byte followed by ℃,
            // with no scaling, e.g. 15 → 15℃.
            UpdateTextBlock(this.txtSetupHeatingTemper, strValue);

            //12번지 바이트	정전 복귀(1 번지)	미 사용 / 1~250	180	초
            if (data[12] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[12] + Res2Str("sec");
            // Same zero-means-unused rule, with the raw byte followed by the localized seconds
            // suffix, e.g. 180 → 180 seconds.
            UpdateTextBlock(this.txtSetupelectretrurn, strValue);

            //14번지 바이트	정지 지연(1 번지)	미 사용 / 1 ~ 250	240	초
            if (data[14] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[14] + Res2Str("sec");
            UpdateTextBlock(this.txtSetupStopDelay, strValue);

            //16번지 바이트	펌프 방식(1 번지)	수동 / 자동	1	-
            if (data[16] == 0)
                strValue = "수동";
            else
                strValue = "자동";
            // Any nonzero byte shows 자동, not only 1. The next three two-choice fields use the same
            // zero versus nonzero split.
            UpdateTextBlock(this.txtSetupPumpsystem, strValue);

            //18번지 바이트	알림 동작(1 번지)	전체정지 / 개별정지	0	-
            if (data[18] == 0)
                strValue = "전체정지";
            else
                strValue = "개별정지";
            UpdateTextBlock(this.txtSetupAlarmAction, strValue);

            //20번지 바이트	제어 센서(1 번지)	입구 / 출구	0	-
            if (data[20] == 0)
                strValue = "입구센서";
            else
                strValue = "출구센서";
            UpdateTextBlock(this.txtSetupCtrlSensor, strValue);

            //22번지 바이트	통신 설정(1 번지)	원격 / 리모트	0	-
            if (data[22] == 0)
                strValue = "원격";
            else
                strValue = "리모트";
            UpdateTextBlock(this.txtSetupCommunicationset, strValue);

            // 무알림/운전/정지/유압(0), 무알림/운전/정지/과냉(1)
            if (data[24] == 0)
                strValue = "유압";
            else
                strValue = "과냉";
            UpdateTextBlock(this.txtSetupDi7, strValue);
            // DI7's meaning is written to four text blocks (setup row, DI7 label, input setting
            // and input state), so all four change together on every frame.
            UpdateTextBlock(this.txtDi7, strValue);
            UpdateTextBlock(this.txtInputDi7, strValue);
            UpdateTextBlock(this.txtInStateDi7, strValue);


            //25-26byte 온도DI8 눈금 TT_INT 2 설정자08 ushort
            baTemp[0] = data[26];
            baTemp[1] = data[25];
            // DI8 has three choices: 0 → 리모트, 1 → 저수위, and any other value, 2 or larger, → 응축기팬.
            usValue = BitConverter.ToUInt16(baTemp, 0);

            // 무알림/운전/정지/리모트(0), 무알림/운전/정지/저수위(1), 무알림/운전/정지/응축기팬(2)
            if (usValue == 0)
                strValue = "리모트";
            else if (usValue == 1)
                strValue = "저수위";
            else
                strValue = "응축기팬";
            UpdateTextBlock(this.txtSetupDi8, strValue);
            UpdateTextBlock(this.txtDi8, strValue);
            UpdateTextBlock(this.txtInputDi8, strValue);
            UpdateTextBlock(this.txtInStateDi8, strValue);


            //28번지 바이트	냉방 지연(1 번지)	미 사용 / 1~250	30	초
            if (data[28] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[28] + Res2Str("sec");
            // Cooling and compressor delays follow the zero-means-unused rule, with the raw byte
            // in seconds.
            UpdateTextBlock(this.txtSetupCoolingDelay, strValue);

            //30번지 바이트	콤프 지연(1 번지)	사용안함 / 1~250	30	초
            if (data[30] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[30] + Res2Str("sec");
            UpdateTextBlock(this.txtSetupCompDelay, strValue);

            //32번지 바이트	펌프 다운(1 번지)	펌프 / LP	0	초
            if (data[32] == 0)
                strValue = "LP";
            else
                strValue = data[32] + Res2Str("sec");
            // Here zero shows LP instead of unused, the same label btnSetupPumpDown_Click passes
            // for its zero value.
            UpdateTextBlock(this.txtSetupPumpDown, strValue);

            //34번지 바이트	DI3 설정(1 번지)	LP / 저수위	0	-
            if (data[34] == 0)
                strValue = "LP";
            else
                strValue = "저수위";
            // Any nonzero byte shows 저수위, with 0 as LP.
            UpdateTextBlock(this.txtSetupDi3, strValue);

            //219번지 바이트	입력 설정(1 번지)	None	0	제어기(2), 바이트(1), 바이트(1), 사용, 연결할 수 있는 입력수, 문자번호, 단위 표시문자번호
            // Facilities에서 체크박스는 bit가 아닌 byte단위로 값을 읽어옴
            // byte단위와 bit단위가 맞지 않아 데이터를 오인할 수 있으므로
            // 데이터를 직접 읽도록 수정함
            int pos = CalAddress.mGetConverterAddressPos(219);

            //0=>b접점, 1=>a접점
            UpdateTextBlock(this.txtInput1, (data[pos + 1] & 0x1) > 0 ? "B접점" : "A접점");
            // Each bit of data[pos + 1] is one input's contact type, from bit 0 for input 1 to bit
            // 7 for input 8, and a set bit shows B접점. For example, 0x05 makes inputs 1 and 3 B접점
            // and the other six A접점. btnInput1_Click to btnInput8_Click toggle the same masks at
            // address 0x00DB (219), the address used to find pos.
            UpdateTextBlock(this.txtInput2, (data[pos + 1] & 0x2) > 0 ? "B접점" : "A접점");
            UpdateTextBlock(this.txtInput3, (data[pos + 1] & 0x4) > 0 ? "B접점" : "A접점");
            UpdateTextBlock(this.txtInput4, (data[pos + 1] & 0x8) > 0 ? "B접점" : "A접점");
            UpdateTextBlock(this.txtInput5, (data[pos + 1] & 0x10) > 0 ? "B접점" : "A접점");
            UpdateTextBlock(this.txtInput6, (data[pos + 1] & 0x20) > 0 ? "B접점" : "A접점");
            UpdateTextBlock(this.txtInput7, (data[pos + 1] & 0x40) > 0 ? "B접점" : "A접점");
            UpdateTextBlock(this.txtInput8, (data[pos + 1] & 0x80) > 0 ? "B접점" : "A접점");

            //44번지 바이트	펌프(6 번지)	None / 사용안함, 1~250	10	초
            if (data[44] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[44] + Res2Str("sec");
            // Input delay times are at offsets 44 to 58, one even byte per input in input order,
            // and all follow the zero-means-unused rule in seconds.
            UpdateTextBlock(this.txtInputTime1, strValue);

            //46번지 바이트	콤프(7 번지)	None / 사용안함, 1~250	10	초
            if (data[46] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[46] + Res2Str("sec");
            UpdateTextBlock(this.txtInputTime2, strValue);

            //48번지 바이트	저압(8 번지)	None / 사용안함, 1~600	20	초
            if (data[48] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[48] + Res2Str("sec");
            UpdateTextBlock(this.txtInputTime3, strValue);

            //50번지 바이트	고압(9 번지)	None / 사용안함, 1~250	10	초
            if (data[50] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[50] + Res2Str("sec");
            UpdateTextBlock(this.txtInputTime4, strValue);

            //52번지 바이트	콤프과열(10 번지)	None / 사용안함, 1~600	30	초
            if (data[52] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[52] + Res2Str("sec");
            UpdateTextBlock(this.txtInputTime5, strValue);

            //54번지 바이트	물흐름(11 번지)	None / 사용안함, 1~250	30	초
            if (data[54] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[54] + Res2Str("sec");
            UpdateTextBlock(this.txtInputTime6, strValue);

            //56번지 바이트	과냉(12 번지)	None / 사용안함, 1~250	30	초
            if (data[56] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[56] + Res2Str("sec");
            // This delay belongs to input 7, whose title in btnInputTime7_Click follows the DI7
            // setting.
            UpdateTextBlock(this.txtInputTime7, strValue);

            //58번지 바이트	DI8(13 번지)	None / 사용안함, 1~250	10	초
            if (data[58] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[58] + Res2Str("sec");
            // This delay belongs to input 8, whose title in btnInputTime8_Click follows the DI8
            // setting.
            UpdateTextBlock(this.txtInputTime8, strValue);

            //59-60byte	
            baTemp[0] = data[60];
            baTemp[1] = data[59];
            // Freeze-protection run mode: 0 → 사용안함, 1 → 상시, and any other value → 운전시.
            usValue = BitConverter.ToUInt16(baTemp, 0);
            //미 사용/상시/운전시, 미 사용(0), 상시(1), 운전시(2)
            if (usValue == 0)
                strValue = "사용안함";
            else if (usValue == 1)
                strValue = "상시";
            else
                strValue = "운전시";
            UpdateTextBlock(this.txtFreezeRun, strValue);

            //61-62byte 
            baTemp[0] = data[62];
            baTemp[1] = data[61];
            // Signed tenths like the set temperature, so -50 in the frame shows as -5.0℃.
            // btnSetupFreezeSetTemp_Click caps new values at the current set temperature.
            sValue = BitConverter.ToInt16(baTemp, 0);
            dValue = sValue * 0.1;
            strValue = dValue + "℃";
            UpdateTextBlock(this.txtFreezeSetTemp, strValue);

            //64번지 바이트	동파 편차(67 번지)	미 사용 / 0.1~30.0	0	℃
            dValue = data[64] * 0.1;
            strValue = dValue + "℃";
            // Freeze deviation is one unsigned byte × 0.1, e.g. 20 → 2.0℃.
            UpdateTextBlock(this.txtFreezeDev, strValue);

            //66번지 바이트	동파 가동 시간(66 번지)	미 사용 / 0~90	0	분
            if (data[66] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[66] + "분";
            // Freeze run and stop times are the raw byte in minutes, with zero shown as unused.
            UpdateTextBlock(this.txtFreezeRunTime, strValue);

            //68번지 바이트	동파 정지 시간(68 번지)	미 사용 / 0~90	0	분
            if (data[68] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[68] + "분";
            UpdateTextBlock(this.txtFreezeStopTime, strValue);

            //69-70byte 
            baTemp[0] = data[70];
            baTemp[1] = data[69];
            // Sensor-in-use flags also drive layout. Zero collapses that sensor's row and any
            // nonzero value shows it, so row visibility is recomputed from every frame for the
            // sub-cool, outlet and inlet rows.
            usValue = BitConverter.ToUInt16(baTemp, 0);
            //사용안함/사용함, 사용안함(0), 사용함(1)
            if (usValue == 0)
            {
                strValue = "사용안함";
                ShowSensorRowDefinition(this.rdfSubCool, false);
            }
            else
            {
                strValue = "사용함";
                ShowSensorRowDefinition(this.rdfSubCool, true);
            }
            UpdateTextBlock(this.txtSubCoolSensorused, strValue);

            //71-72byte 
            baTemp[0] = data[72];
            baTemp[1] = data[71];
            usValue = BitConverter.ToUInt16(baTemp, 0);
            //사용안함/사용함, 사용안함(0), 사용함(1)
            if (usValue == 0)
            {
                strValue = "사용안함";
                ShowSensorRowDefinition(this.rdfExSensor, false);
            }
            else
            {
                strValue = "사용함";
                ShowSensorRowDefinition(this.rdfExSensor, true);
            }
            UpdateTextBlock(this.txtExSensorused, strValue);

            //73-74byte 
            baTemp[0] = data[74];
            baTemp[1] = data[73];
            usValue = BitConverter.ToUInt16(baTemp, 0);
            //사용안함/사용함, 사용안함(0), 사용함(1)
            if (usValue == 0)
            {
                strValue = "사용안함";
                ShowSensorRowDefinition(this.rdfEntSensor, false);
            }
            else
            {
                strValue = "사용함";
                ShowSensorRowDefinition(this.rdfEntSensor, true);
            }
            UpdateTextBlock(this.txtEntSensorused, strValue);

            //82번지 바이트	과냉 센서(30 번지)	-9.9~9.9	0	℃
            dValue = data[82] * 0.1;
            // Sensor corrections are read as one unsigned byte × 0.1, e.g. 12 → 1.2℃, so the text
            // shows 0.0 to 25.5℃.
            strValue = dValue + "℃";
            UpdateTextBlock(this.txtSubCoolSensorCur, strValue);
            //84번지 바이트	출구 센서(31 번지)	-9.9~9.9	0	℃
            dValue = data[84] * 0.1;
            strValue = dValue + "℃";
            UpdateTextBlock(this.txtExSensorCur, strValue);
            //86번지 바이트	입구 센서(32 번지)	-9.9~9.9	0	℃
            dValue = data[86] * 0.1;
            strValue = dValue + "℃";
            UpdateTextBlock(this.txtEntSensorCur, strValue);

            //93-94byte 
            baTemp[0] = data[94];
            baTemp[1] = data[93];
            // Sensor sensitivity: 0 → 32회, 1 → 64회, and any other value → 128회.
            usValue = BitConverter.ToUInt16(baTemp, 0);
            //32회/64회/128회, 32회(0), 64회(1), 128회(2)
            if (usValue == 0)
            {
                strValue = "32회";
            }
            else if (usValue == 1)
            {
                strValue = "64회";
            }
            else
                strValue = "128회";
            UpdateTextBlock(this.txtSensorsensitivity, strValue);

            //96번지 바이트	저온 경보	미 사용 / 0.1~50.0	0	℃
            if (data[96] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[96] + "℃";
            // Low and high temperature alarms show the raw byte with ℃, and their delays show the
            // raw byte in minutes. Zero means unused for all four.
            UpdateTextBlock(this.txtLowTempAlarm, strValue);
            //98번지 바이트	저온 지연	미 사용 / 0~240	0	분
            if (data[98] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[98] + "분";
            UpdateTextBlock(this.txtLowTempDelay, strValue);
            //100번지 바이트	고온 경보	미 사용 / 0.1~50.0	0	℃
            if (data[100] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[100] + "℃";
            UpdateTextBlock(this.txtHighTempAlarm, strValue);
            //102번지 바이트	고온 지연	미 사용 / 0~240	0	분
            if (data[102] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[102] + "분";
            UpdateTextBlock(this.txtHighTempDelay, strValue);

            //104번지 바이트	과냉 경보(46 번지)	미 사용 / -35.1~75.0	-35.1	℃
            //short형 음수값의 오버플로
            sValue = CalAddress.mGetConverterAddrToInt16(data, 250);
            // mGetConverterAddrToInt16 reads address 250 as a signed 16-bit value. The mask leaves
            // 351 unchanged, so the test is sValue == -351, which is shown as unused;
            // btnSubCoolAlarm_Click passes the same -351. Other values are tenths, e.g. 125 →
            // 12.5℃ and -20 → -2.0℃.
            if (sValue == -(0x0000ffff & 351))
                strValue = Res2Str("unused");
            else
                strValue = (sValue / 10.0) + "℃";
            UpdateTextBlock(this.txtSubCoolAlarm, strValue);

            //106번지 바이트	과냉 편차(45 번지)	0.1~30.0	5	℃
            dValue = data[106] * 0.1;
            strValue = dValue + "℃";
            // Sub-cool deviation is one unsigned byte × 0.1, e.g. 50 → 5.0℃.
            UpdateTextBlock(this.txtSubCoolDev, strValue);

            //120번지 바이트	LP 불안정(61 번지)	사용(1), 0~20	0	-
            if (data[120] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[120] + "회";
            // LP instability is a raw count shown with 회, with zero shown as unused.
            UpdateTextBlock(this.txtLPUnstable, strValue);

            //122번지 바이트	펌프 적산 시간(110 번지)	0~60000	0	시간
            dValue = data[122] * 0.1;
            // Integration times are read here as one byte × 0.1 hours, e.g. 37 → 3.7시간.
            strValue = dValue + "시간";
            UpdateTextBlock(this.txtPumpIntegrationtime, strValue);

            //124번지 바이트	콤프 적산 시간(108 번지)	0~60000	0	시간
            dValue = data[124] * 0.1;
            strValue = dValue + "시간";
            UpdateTextBlock(this.txtCompIntegrationtime, strValue);

            //128번지 바이트	히터 적산 시간(109 번지)	0~60000	0	시간
            dValue = data[128] * 0.1;
            strValue = dValue + "시간";
            UpdateTextBlock(this.txtHeatIntegrationtime, strValue);

            //140번지 ASBIT, b0:전원표시, b1:UP, b2:정상운전, b3:리모콘, b4:통신운전,
            //              b5:펌프운전, b6:콤프운전, b7:솔밸, b8:히터, b9:34번지설정키누름 상태
            //              b10:과냉감지중, b11:불량버튼, b12: 동파방지운전 b13:수동펌프운전
            SetImagePowerButton(this.imgPower, data[140], 0x01);
            //140번지 ANBIT, b12: 동파방지운전 b13:수동펌프운전
            SetLEDForSystem(data[140], 0x20, this.imgSystemFreezeoperation);
            // These two status LEDs test masks 0x20 and 0x40 of data[140], and the power image
            // above uses mask 0x01 of the same byte.
            SetLEDForSystem(data[140], 0x40, this.imgSystemManualpump);

            //146번지 ASBIT. b0:순환펌프, b1:전자밸브, b2:콤프, b3:압축펌프, b4:크랭크히터
            //b5:D/O5, b6:D/O6, b7:히터
            if ((data[146] & 0x01) > 0)
            {
                // Each output bit of data[146] starts or stops its named animation: 0x01
                // circulating pump, 0x02 solenoid valve, 0x04 compressor, 0x80 heater. Both
                // branches run on every frame, so for example 0x05 runs the pump and compressor
                // and stops the valve and heater.
                UpdateAnimation(this.ani, "CirculatingPump", true);
            }
            else
            {
                UpdateAnimation(this.ani, "CirculatingPump", false);
            }
            if ((data[146] & 0x04) > 0)
            {
                UpdateAnimation(this.ani, "Compressor", true);
            }
            else
            {
                UpdateAnimation(this.ani, "Compressor", false);
            }
            if ((data[146] & 0x02) > 0)
            {
                UpdateAnimation(this.ani, "SolenoidValve", true);
            }
            else
            {
                UpdateAnimation(this.ani, "SolenoidValve", false);
            }
            if ((data[146] & 0x80) > 0)
            {
                UpdateAnimation(this.ani, "Heater", true);
            }
            else
            {
                UpdateAnimation(this.ani, "Heater", false);
            }

            //142번지 ANBIT, b0:입구센서, b4:과냉센서, b5:출구센서, b6:HP, b7:LP 
            SetLEDForWarning(data[142], 0x01, this.imgWarnEntSensor);
            // Warning LEDs each test one mask of an alarm byte (141 to 144), so one frame can
            // light several at once and clear the rest.
            SetLEDForWarning(data[142], 0x10, this.imgWarnSubCoolSensor);
            SetLEDForWarning(data[142], 0x20, this.imgWarnExSensor);
            SetLEDForWarning(data[142], 0x40, this.imgWarnHP);
            SetLEDForWarning(data[142], 0x80, this.imgWarnLP);

            //141번지 ANBIT, b0:펌프, b1:콤프, b2:저압, b5:물흐름, 
            //b6:역상, b7:과냉, 
            SetLEDForWarning(data[141], 0x01, this.imgWarnPump);
            SetLEDForWarning(data[141], 0x02, this.imgWarnComp);
            SetLEDForWarning(data[141], 0x04, this.imgWarnLowPressure);
            SetLEDForWarning(data[141], 0x20, this.imgWarnWaterCircular);
            SetLEDForWarning(data[141], 0x40, this.imgWarnReverse);
            SetLEDForWarning(data[141], 0x80, this.imgWarnSubCool);

            //144번지 ANBIT, b0:유압, b1:고압, b2:LP불안정
            SetLEDForWarning(data[144], 0x01, this.imgWarnOilPressure);
            SetLEDForWarning(data[144], 0x02, this.imgWarnHighPressure);
            SetLEDForWarning(data[144], 0x04, this.imgWarnLowPressureInstability);

            //143번지 ANBIT, b0:응축기팬, b1:저수위, b2:콤프과열, b3:급수
            SetLEDForWarning(data[143], 0x01, this.imgWarnCondenserpan);
            SetLEDForWarning(data[143], 0x02, this.imgWarnLowwaterlevel);
            SetLEDForWarning(data[143], 0x04, this.imgWarnCompOverheating);
            SetLEDForWarning(data[143], 0x08, this.imgWarnWatersupply);

            //148번지 ASBIT
            SetLEDForSystem(data[148], 0x01, this.imgInputPump);
            // Input state LEDs take one bit each of data[148], bit 0x01 for the pump input up to
            // 0x80 for the last input.
            SetLEDForSystem(data[148], 0x02, this.imgInputComp);
            SetLEDForSystem(data[148], 0x04, this.imgInputLowPress);
            SetLEDForSystem(data[148], 0x08, this.imgInputHighPress);
            SetLEDForSystem(data[148], 0x10, this.imgInputCompoverheating);
            SetLEDForSystem(data[148], 0x20, this.imgInputflowwater);
            SetLEDForSystem(data[148], 0x40, this.imgInputsupercooledpressure);
            SetLEDForSystem(data[148], 0x80, this.imgInputRemotelevelfan);

            //163-164BYTE SH SCOOL센서 TT_SINT 2 과냉	-
            baTemp[0] = data[164]; baTemp[1] = data[163];
            // Current temperatures are signed tenths like the set temperature.
            sValue = BitConverter.ToInt16(baTemp, 0);
            //과냉 센서 temperature는 실시간으로 표시되어야 함.
            double dSubCoolTemp = sValue * 0.1;
            strValue = string.Format("{0:F1}℃", dSubCoolTemp);
            // F1 keeps exactly one decimal in the text, e.g. -35 → -3.5℃.
            UpdateTextBlock(this.CurScoolTemp, strValue);


            //165-166BYTE SH EX센서 TT_SINT 2 출구	-
            baTemp[0] = data[166]; baTemp[1] = data[165];
            sValue = BitConverter.ToInt16(baTemp, 0);
            double dExTemp = sValue * 0.1;
            strValue = string.Format("{0:F1}℃", dExTemp);
            UpdateTextBlock(this.CurExTemp, strValue);

            //167-168BYTE SH ENT센서 TT_SINT 2 입구	-
            baTemp[0] = data[168]; baTemp[1] = data[167];
            sValue = BitConverter.ToInt16(baTemp, 0);
            double dEntTemp = sValue * 0.1;
            strValue = string.Format("{0:F1}℃", dEntTemp);
            // The unrounded values of this same frame are passed on to the chart.
            UpdateTextBlock(this.CurEntTemp, strValue);

            //실시간 데이터 처리
            UpdateRealtimeGraph(dSubCoolTemp, dExTemp, dEntTemp);
        }

        /// <summary>
        /// Always queues with BeginInvoke, even on the UI thread, so the chart changes after
        /// UpdateUI returns. The three collections are therefore changed only on the plotter's
        /// dispatcher.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3)
        {
            ///실시간 그래프 업데이트
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3);
        }

        /// <summary>
        /// Drops points older than RealtimeGraphWidth minutes from the front of each series, then
        /// appends one point to each series with the same timestamp. With a width of 5, points
        /// older than 300 seconds go. Any exception ends this update without being passed on.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3)
        {
            // 현재 시간
            DateTime now = DateTime.Now;
            // rtgraph_col의 첫번째 시간 값이 현재 시간 - rtgraph_width(분)보다 이전이라면 첫번째 값을 제거
            try
            {
                // Points are appended in time order, so trimming stops at the first point inside
                // the window. DateTime.Now is read again on each check, not the captured now.
                while (true)
                {
                    if (this.rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem rt = this.rtgraph_col1[0];
                        if ((System.DateTime.Now - rt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (this.rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem rt = this.rtgraph_col2[0];
                        if ((System.DateTime.Now - rt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                while (true)
                {
                    if (this.rtgraph_col3.Count > 0)
                    {
                        RealtimeGraphItem rt = this.rtgraph_col3[0];
                        if ((System.DateTime.Now - rt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                // If the clock has not moved past the newest point, for example two frames in one
                // clock tick or the clock set back, this frame is not charted. This keeps X values
                // increasing, and only col1 is checked because the three series are appended
                // together.
                if (this.rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem rt = this.rtgraph_col1[this.rtgraph_col1.Count - 1];
                    if (now <= rt.Date)
                        return;
                }

                // One shared now puts all three temperatures at the same X position.
                this.rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
                this.rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = value2 });
                this.rtgraph_col3.Add(new RealtimeGraphItem { Date = now, Rate = value3 });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Needs a controller. It writes to address 0x010C (268) using recent_data[68], the stored
        /// value under the address − 200 rule, and mask 0x01, the same mask UpdateUI uses for the
        /// power image in data[140].
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangePowerValue(0x010C, (ushort)controller.recent_data[68], 0x01);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0} : {1}℃", Res2Str("range"),  "-50.0~85.0");
            // Set temperature at address 0x00C8 (200) with factor 10, which pairs with UpdateUI's
            // ×0.1 (25.0℃ ↔ 250), in the range -50 to 85.
            SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", 0x00C8, 10, strMatchchedValue, -50, 85);
        }

        private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0} : {1}℃", Res2Str("range"), "0.1~30.0");
            // Cooling deviation at 0x00C9 (201), tenths with factor 10, from 0.1 to 30.
            SetupControllerValue(Res2Str("cooling_dev"), this.txtSetupCoolingTemper.Text, "℃", 0x00C9, 10, strMatchchedValue, 0.1, 30);
        }

        private void btnSetupHeatingTemper_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0}{1}", "0.1~30.0", "℃");
            // The single-value variant also passes 0.0 with the unused label. The last argument
            // says whether recent_data[2] (address 0x00CA) is 0, the case UpdateUI shows as
            // unused.
            SetupControllerValue_SingleMatchedValue("난방 편차", this.txtSetupHeatingTemper.Text, "℃", 0x00CA, 10, strMatchchedValue, 0, 30, true, 0.0, Res2Str("unused"), controller.recent_data[2]==0 );
        }

        private void btnSetupelectrostaticreturn_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0}{1}", "1~250", Res2Str("sec"));
            // Power restore delay at 0x00CC (204) with factor 1 in seconds; the zero check reads
            // recent_data[4].
            SetupControllerValue_SingleMatchedValue("정전 복귀", this.txtSetupelectretrurn.Text, Res2Str("sec"), 0x00CC, 1, strMatchchedValue, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[4] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0}{1}", "1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("정지 지연", this.txtSetupStopDelay.Text, Res2Str("sec"), 0x00CD, 1, strMatchchedValue, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[5] == 0);
        }

        private void btnSetupPumpsystem_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "수동");
            list.Add(1, "자동");
            // List settings pass the current code from recent_data (here index 6 for 0x00CE) and
            // the code-to-label pairs that the dialog offers.
            SetupControllerListValue("펌프 방식", controller.recent_data[6], 0x00CE, true, list);
        }

        private void btnSetupAlarmAction_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "전체정지");
            list.Add(1, "개별정지");
            // Alarm action at 0x00CF (207), reading its current code from recent_data[7].
            SetupControllerListValue("알림동작", controller.recent_data[7], 0x00CF, true, list);
        }

        private void btnSetupCtrlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "입구센서");
            list.Add(1, "출구센서");
            SetupControllerListValue("제어센서", controller.recent_data[8], 0x00D0, true, list);
        }

        private void btnSetupCommunicationset_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "원격");
            list.Add(1, "리모트");
            // Communication setting at 0x00D1 (209), reading its current code from recent_data[9].
            SetupControllerListValue("통신설정", controller.recent_data[9], 0x00D1, true, list);
        }

        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "유압");
            list.Add(1, "과냉");
            // DI7 setting at 0x00D2 (210); recent_data[10] also picks the title in
            // btnInputTime7_Click.
            SetupControllerListValue("DI7설정", controller.recent_data[10], 0x00D2, true, list);
        }

        private void btnSetupDI8_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "리모트");
            list.Add(1, "저수위");
            list.Add(2, "응축기팬");
            // DI8 offers the same three codes UpdateUI shows; recent_data[11] also picks the title
            // in btnInputTime8_Click.
            SetupControllerListValue("DI8설정", controller.recent_data[11], 0x00D3, true, list);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0}{1}", "1~600", Res2Str("sec"));
            // Cooling delay at 0x00D4 (212) in seconds, with the zero check on recent_data[12].
            SetupControllerValue_SingleMatchedValue("냉방 지연", this.txtSetupCoolingDelay.Text, Res2Str("sec"), 0x00D4, 1, strMatchchedValue, 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[12] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0}{1}", "1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("콤프 지연", this.txtSetupCompDelay.Text, Res2Str("sec"), 0x00D5, 1, strMatchchedValue, 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[13] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0}{1}", "1~600", Res2Str("sec"));
            // Pump down uses LP as the label for 0, the same text UpdateUI shows when byte 32 is
            // 0.
            SetupControllerValue_SingleMatchedValue("펌프 다운", this.txtSetupPumpDown.Text, Res2Str("sec"), 0x00D6, 1, strMatchchedValue, 1, 600, true, 0.0, "LP", controller.recent_data[14] == 0);
        }

        private void btnSetupSetupDi3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "LP");
            list.Add(1, "저수위");
            // DI3 setting at 0x00D7 (215), reading recent_data[15].
            SetupControllerListValue("DI3 설정", controller.recent_data[15], 0x00D7, true, list);
        }

        private void btnInput1_Click(object sender, RoutedEventArgs e)
        {
            //새주소체계
            //219
            UInt16 addr = 0x00DB;
            // Each input button flips one bit of address 0x00DB (219). The mask doubles from 0x01
            // for input 1 to 0x80 for input 8, matching the bits UpdateUI tests, with B접점 as the
            // set-bit label.
            byte bit = 0x01;
            //펌프 타겟 : _di_20 (219)
            SettingBitValue3(sender, addr, bit, bit, "B접점", "A접점");
        }

        private void btnInput2_Click(object sender, RoutedEventArgs e)
        {
            //새주소체계
            //219
            UInt16 addr = 0x00DB;
            byte bit = 0x02;
            SettingBitValue3(sender, addr, bit, bit, "B접점", "A접점");
        }

        private void btnInput3_Click(object sender, RoutedEventArgs e)
        {
            //새주소체계
            //219
            UInt16 addr = 0x00DB;
            byte bit = 0x04;
            SettingBitValue3(sender, addr, bit, bit, "B접점", "A접점");
        }

        private void btnInput4_Click(object sender, RoutedEventArgs e)
        {
            //새주소체계
            //219
            UInt16 addr = 0x00DB;
            byte bit = 0x08;
            SettingBitValue3(sender, addr, bit, bit, "B접점", "A접점");
        }

        private void btnInput5_Click(object sender, RoutedEventArgs e)
        {
            //새주소체계
            //219
            UInt16 addr = 0x00DB;
            byte bit = 0x10;
            SettingBitValue3(sender, addr, bit, bit, "B접점", "A접점");
        }

        private void btnInput6_Click(object sender, RoutedEventArgs e)
        {
            //새주소체계
            //219
            UInt16 addr = 0x00DB;
            byte bit = 0x20;
            SettingBitValue3(sender, addr, bit, bit, "B접점", "A접점");
        }

        private void btnInput7_Click(object sender, RoutedEventArgs e)
        {
            //새주소체계
            //219
            UInt16 addr = 0x00DB;
            byte bit = 0x40;
            SettingBitValue3(sender, addr, bit, bit, "B접점", "A접점");
        }

        private void btnInput8_Click(object sender, RoutedEventArgs e)
        {
            //새주소체계
            UInt16 addr = 0x00DB;
            byte bit = 0x80;
            // Input 8 uses the top bit, 0x80.
            SettingBitValue3(sender, addr, bit, bit, "B접점", "A접점");
        }

        private void btnInputTime1_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0}{1}", "1~250", Res2Str("sec"));
            // Input delay addresses run from 0x00DC (220) to 0x00E3 (227), one per input, and the
            // zero checks read recent_data[20] to [27].
            SetupControllerValue_SingleMatchedValue("펌프", this.txtInputTime1.Text, Res2Str("sec"), 0x00DC, 1, strMatchchedValue, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[20] == 0);
        }

        private void btnInputTime2_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0}{1}", "1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("콤프", this.txtInputTime2.Text, Res2Str("sec"), 0x00DD, 1, strMatchchedValue, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        private void btnInputTime3_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0}{1}", "1~600", Res2Str("sec"));
            // The low-pressure and compressor-overheat delays allow up to 600 s; the other inputs
            // allow 250.
            SetupControllerValue_SingleMatchedValue("저압", this.txtInputTime3.Text, Res2Str("sec"), 0x00DE, 1, strMatchchedValue, 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        private void btnInputTime4_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0}{1}", "1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("고압", this.txtInputTime4.Text, Res2Str("sec"), 0x00DF, 1, strMatchchedValue, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnInputTime5_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0}{1}", "1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("콤프과열", this.txtInputTime5.Text, Res2Str("sec"), 0x00E0, 1, strMatchchedValue, 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[24] == 0);
        }

        private void btnInputTime6_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0}{1}", "1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("물흐름", this.txtInputTime6.Text, Res2Str("sec"), 0x00E1, 1, strMatchchedValue, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[25] == 0);
        }

        private void btnInputTime7_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue;
            // The title follows DI7's current code in recent_data[10]: 0 → 유압, 1 → 과냉. For any
            // other code no dialog opens, and both branches write the same address 0x00E2.
            if (controller.recent_data[10] == 0)
            {
                strMatchchedValue = string.Format("{0}{1}", "1~250", Res2Str("sec"));
                SetupControllerValue_SingleMatchedValue("유압", this.txtInputTime7.Text, Res2Str("sec"), 0x00E2, 1, strMatchchedValue, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[26] == 0);
            }
            else if (controller.recent_data[10] == 1)
            {
                strMatchchedValue = string.Format("{0}{1}", "1~250", Res2Str("sec"));
                SetupControllerValue_SingleMatchedValue("과냉", this.txtInputTime7.Text, Res2Str("sec"), 0x00E2, 1, strMatchchedValue, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[26] == 0);
            }
        }

        private void btnInputTime8_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue;
            // Same for input 8, using DI8's code in recent_data[11] with three titles. Codes above
            // 2 open no dialog.
            if(controller.recent_data[11] == 0)
            {
                strMatchchedValue = string.Format("{0}{1}", "1~250", Res2Str("sec"));
                SetupControllerValue_SingleMatchedValue("리모트", this.txtInputTime8.Text, Res2Str("sec"), 0x00E3, 1, strMatchchedValue, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[27] == 0);
            }
            else if(controller.recent_data[11] == 1)
            {
                strMatchchedValue = string.Format("{0}{1}", "1~250", Res2Str("sec"));
                SetupControllerValue_SingleMatchedValue("저수위", this.txtInputTime8.Text, Res2Str("sec"), 0x00E3, 1, strMatchchedValue, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[27] == 0);
            }
            else if(controller.recent_data[11] == 2)
            {
                strMatchchedValue = string.Format("{0}{1}", "1~250", Res2Str("sec"));
                SetupControllerValue_SingleMatchedValue("응축기팬", this.txtInputTime8.Text, Res2Str("sec"), 0x00E3, 1, strMatchchedValue, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[27] == 0);
            }
        }

        private void btnSetupFreezeRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "사용안함");
            list.Add(1, "상시");
            list.Add(2, "운전시");
            // Freeze run mode at 0x00E4 (228), with codes 0 to 2 as UpdateUI labels them.
            SetupControllerListValue("동파 운전", controller.recent_data[28], 0x00E4, true, list);
        }

        private void btnSetupFreezeSetTemp_Click(object sender, RoutedEventArgs e)
        {
            // The upper bound is the controller's current set temperature, recent_data[0] in
            // tenths, so 70 allows at most 7.0℃. The lower bound is fixed at -35.
            String strMatchchedValue = string.Format("{0} : -35.0~{1}℃", Res2Str("range"), controller.recent_data[0] / 10.0);
            SetupControllerValue("동파설정온도", this.txtFreezeSetTemp.Text, "℃", 0x00E5, 10, strMatchchedValue, -35, controller.recent_data[0] / 10.0);
        }

        private void btnSetupFreezeDev_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0} : {1}℃", Res2Str("range"), "0.1~30.0");
            // Freeze deviation at 0x00E6 (230), tenths from 0.1 to 30.
            SetupControllerValue("동파편차", this.txtFreezeDev.Text, "℃", 0x00E6, 10, strMatchchedValue, 0.1, 30);
        }

        private void btnFreezeRunTime_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0}{1}", "0~90", Res2Str("minute"));
            // Minutes from 1 to 90 at 0x00E7 (231). The zero check reads recent_data[31], and 0 is
            // offered with the unused label.
            SetupControllerValue_SingleMatchedValue("동파운전시간", this.txtFreezeRunTime.Text, Res2Str("minute"), 0x00E7, 1, strMatchchedValue, 1, 90, true, 0.0, Res2Str("unused"), controller.recent_data[31] == 0);
        }

        private void btnFreezeStopTime_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0}{1}", "0~90", Res2Str("minute"));
            // Freeze stop time at 0x00E8 (232), with the zero check on recent_data[32].
            SetupControllerValue_SingleMatchedValue("동파정지시간", this.txtFreezeStopTime.Text, Res2Str("minute"), 0x00E8, 1, strMatchchedValue, 1, 90, true, 0.0, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        private void btnSubCoolSensorused_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "사용안함");
            list.Add(1, "사용함");
            // Changing a sensor-in-use flag also changes layout, because UpdateUI shows or
            // collapses that sensor's row from the flag on the next frame.
            SetupControllerListValue("과냉센서 사용유무", controller.recent_data[33], 0x00E9, true, list);
        }

        private void btnExSensorused_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "사용안함");
            list.Add(1, "사용함");
            SetupControllerListValue("출구센서 사용유무", controller.recent_data[34], 0x00EA, true, list);
        }

        private void btnEntSensorused_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "사용안함");
            list.Add(1, "사용함");
            SetupControllerListValue("입구센서 사용유무", controller.recent_data[35], 0x00EB, true, list);
        }

        private void btnSetupSubCoolSensorCur_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0} : {1}℃", Res2Str("range"), "-9.9~9.9");
            // Corrections are written with factor 10 at 0x00EC to 0x00EE (236 to 238), from -9.9
            // to 9.9.
            SetupControllerValue("과냉센서 보정", this.txtSubCoolSensorCur.Text, "℃", 0x00EC, 10, strMatchchedValue, -9.9, 9.9);
        }

        private void btnSetupExSensorCur_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0} : {1}℃", Res2Str("range"), "-9.9~9.9");
            SetupControllerValue("출구센서 보정", this.txtExSensorCur.Text, "℃", 0x00ED, 10, strMatchchedValue, -9.9, 9.9);
        }

        private void btnSetupEntSensorCur_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0} : {1}℃", Res2Str("range"), "-9.9~9.9");
            SetupControllerValue("입구센서 보정", this.txtEntSensorCur.Text, "℃", 0x00EE, 10, strMatchchedValue, -9.9, 9.9);
        }

        private void btnSensorsensitivity_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "32회");
            list.Add(1, "64회");
            list.Add(2, "128회");
            // Sensitivity at 0x00F5 (245), the address whose two bytes UpdateUI reads at offsets
            // 93 and 94.
            SetupControllerListValue("센서 감도", controller.recent_data[45], 0x00F5, true, list);
        }

        private void btnLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0}{1}", "0.1~50.0", "℃");
            // Alarm temperatures in tenths with factor 10, from 0.1 to 50, where 0 marks unused.
            SetupControllerValue_SingleMatchedValue("저온경보", this.txtLowTempAlarm.Text, "℃", 0x00F6, 10, strMatchchedValue, 0.1, 50, true, 0.0, Res2Str("unused"), controller.recent_data[46] == 0);
        }

        private void btnLowTempDelay_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0}{1}", "0~240", Res2Str("minute"));
            // Delays in minutes from 0 to 240, with 0 also offered as unused.
            SetupControllerValue_SingleMatchedValue("저온지연", this.txtLowTempDelay.Text, Res2Str("minute"), 0x00F7, 1, strMatchchedValue, 0, 240, true, 0.0, Res2Str("unused"), controller.recent_data[47] == 0);
        }

        private void btnHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0}{1}", "0.1~50.0", "℃");
            SetupControllerValue_SingleMatchedValue("고온경보", this.txtHighTempAlarm.Text, "℃", 0x00F8, 10, strMatchchedValue, 0.1, 50, true, 0.0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnHighTempDelay_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0}{1}", "0~240", Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue("고온지연", this.txtHighTempDelay.Text, Res2Str("minute"), 0x00F9, 1, strMatchchedValue, 0, 240, true, 0.0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSubCoolAlarm_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0}{1}", "-35.1~75.0", "℃");
            // The unused marker here is -351, not 0, matching UpdateUI's check on address 250
            // (0x00FA). A current recent_data[50] of -351 flags the setting as unused.
            SetupControllerValue_SingleMatchedValue("과냉경보", this.txtSubCoolAlarm.Text, "℃", 0x00FA, 10, strMatchchedValue, -35.1, 75, true, -351, Res2Str("unused"), controller.recent_data[50] == -351);
        }

        private void btnSetupSubCoolDev_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0} : {1}℃", Res2Str("range"), "0.1~30.0");
            // Sub-cool deviation at 0x00FB (251), tenths from 0.1 to 30.
            SetupControllerValue("과냉편차", this.txtSubCoolDev.Text, "℃", 0x00FB, 10, strMatchchedValue, 0.1, 30);
        }

        private void btnLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0}{1}", "0~20", "회");
            // LP instability count at 0x0102 (258) with factor 1, which UpdateUI reads from byte
            // 120.
            SetupControllerValue_SingleMatchedValue("LP불안정", this.txtLPUnstable.Text, "회", 0x0102, 1, strMatchchedValue, 0, 20, true, 0.0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        private void btnPumpIntegrationtime_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0} : 0~60000{1}", Res2Str("range"), "시간");
            // Integration times are written with factor 1, from 0 to 60000 hours, at 0x0103 to
            // 0x0105 (259 to 261).
            SetupControllerValue("펌프적산시간", this.txtPumpIntegrationtime.Text, "시간", 0x0103, 1, strMatchchedValue, 0, 60000);
        }

        private void btnCompIntegrationtime_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0} : 0~60000{1}", Res2Str("range"), "시간");
            SetupControllerValue("콤프적산시간", this.txtCompIntegrationtime.Text, "시간", 0x0104, 1, strMatchchedValue, 0, 60000);
        }

        private void btnHeatIntegrationtime_Click(object sender, RoutedEventArgs e)
        {
            String strMatchchedValue = string.Format("{0} : 0~60000{1}", Res2Str("range"), "시간");
            SetupControllerValue("히터적산시간", this.txtHeatIntegrationtime.Text, "시간", 0x0105, 1, strMatchchedValue, 0, 60000);
        }

        //화면 초기화
        public override void InitializeUI()
        {
            //순환펌프
            RunAnimation(this.ani, false);

            //특수상태
            SetLEDForSystem(0x00, 0x00, this.imgSystemFreezeoperation);
            // Passing 0x00 as both value and mask leaves no set bit, so each LED gets its
            // cleared-bit image. The warning and input LEDs below are reset the same way.
            SetLEDForSystem(0x00, 0x00, this.imgSystemManualpump);

            //경보
            SetLEDForSystem(0x00, 0x00, this.imgWarnEntSensor);
            SetLEDForSystem(0x00, 0x00, this.imgWarnSubCoolSensor);
            SetLEDForSystem(0x00, 0x00, this.imgWarnExSensor);
            SetLEDForSystem(0x00, 0x00, this.imgWarnHP);
            SetLEDForSystem(0x00, 0x00, this.imgWarnLP);

            SetLEDForSystem(0x00, 0x00, this.imgWarnPump);
            SetLEDForSystem(0x00, 0x00, this.imgWarnComp);
            SetLEDForSystem(0x00, 0x00, this.imgWarnLowPressure);
            SetLEDForSystem(0x00, 0x00, this.imgWarnWaterCircular);
            SetLEDForSystem(0x00, 0x00, this.imgWarnReverse);
            SetLEDForSystem(0x00, 0x00, this.imgWarnSubCool);

            SetLEDForSystem(0x00, 0x00, this.imgWarnOilPressure);
            SetLEDForSystem(0x00, 0x00, this.imgWarnHighPressure);
            SetLEDForSystem(0x00, 0x00, this.imgWarnLowPressureInstability);

            SetLEDForSystem(0x00, 0x00, this.imgWarnCondenserpan);
            SetLEDForSystem(0x00, 0x00, this.imgWarnLowwaterlevel);
            SetLEDForSystem(0x00, 0x00, this.imgWarnCompOverheating);
            SetLEDForSystem(0x00, 0x00, this.imgWarnWatersupply);

            //입력
            SetLEDForSystem(0x00, 0x00, this.imgInputPump);
            SetLEDForSystem(0x00, 0x00, this.imgInputComp);
            SetLEDForSystem(0x00, 0x00, this.imgInputLowPress);
            SetLEDForSystem(0x00, 0x00, this.imgInputHighPress);
            SetLEDForSystem(0x00, 0x00, this.imgInputCompoverheating);
            SetLEDForSystem(0x00, 0x00, this.imgInputflowwater);
            SetLEDForSystem(0x00, 0x00, this.imgInputsupercooledpressure);
            SetLEDForSystem(0x00, 0x00, this.imgInputRemotelevelfan);
            
            //현재 상태
            //과냉 센서
            UpdateTextBlock(this.CurScoolTemp, "");
            //출구 센서
            UpdateTextBlock(this.CurExTemp, "");
            //입구 센서
            UpdateTextBlock(this.CurEntTemp, "");

            //설정 상태
            UpdateTextBlock(this.txtSetupTemper, "");
            // Blanks the setting text blocks that UpdateUI fills. Sensor row heights and chart
            // series are not changed here and keep their last state until the next frame.
            UpdateTextBlock(this.txtSetupCoolingTemper, "");
            UpdateTextBlock(this.txtSetupHeatingTemper, "");
            UpdateTextBlock(this.txtSetupelectretrurn, "");
            UpdateTextBlock(this.txtSetupStopDelay, "");
            UpdateTextBlock(this.txtSetupPumpsystem, "");
            UpdateTextBlock(this.txtSetupAlarmAction, "");
            UpdateTextBlock(this.txtSetupCtrlSensor, "");
            UpdateTextBlock(this.txtSetupCommunicationset, "");
            UpdateTextBlock(this.txtSetupDi7, "");
            UpdateTextBlock(this.txtSetupDi8, "");
            UpdateTextBlock(this.txtSetupCoolingDelay, "");
            UpdateTextBlock(this.txtSetupCompDelay, "");
            UpdateTextBlock(this.txtSetupPumpDown, "");
            UpdateTextBlock(this.txtSetupDi3, "");
            UpdateTextBlock(this.txtDi7, "");
            UpdateTextBlock(this.txtInputDi7, "");
            UpdateTextBlock(this.txtInStateDi7, "");
            UpdateTextBlock(this.txtDi8, "");
            UpdateTextBlock(this.txtInputDi8, "");
            UpdateTextBlock(this.txtInStateDi8, "");
            UpdateTextBlock(this.txtInput1, "");
            UpdateTextBlock(this.txtInput2, "");
            UpdateTextBlock(this.txtInput3, "");
            UpdateTextBlock(this.txtInput4, "");
            UpdateTextBlock(this.txtInput5, "");
            UpdateTextBlock(this.txtInput6, "");
            UpdateTextBlock(this.txtInput7, "");
            UpdateTextBlock(this.txtInput8, "");
            UpdateTextBlock(this.txtInputTime1, "");
            UpdateTextBlock(this.txtInputTime2, "");
            UpdateTextBlock(this.txtInputTime3, "");
            UpdateTextBlock(this.txtInputTime4, "");
            UpdateTextBlock(this.txtInputTime5, "");
            UpdateTextBlock(this.txtInputTime6, "");
            UpdateTextBlock(this.txtInputTime7, "");
            UpdateTextBlock(this.txtInputTime8, "");
            UpdateTextBlock(this.txtFreezeRun, "");
            UpdateTextBlock(this.txtFreezeSetTemp, "");
            UpdateTextBlock(this.txtFreezeDev, "");
            UpdateTextBlock(this.txtFreezeRunTime, "");
            UpdateTextBlock(this.txtFreezeStopTime, "");
            UpdateTextBlock(this.txtSubCoolSensorused, "");
            UpdateTextBlock(this.txtExSensorused, "");
            UpdateTextBlock(this.txtEntSensorused, "");
            UpdateTextBlock(this.txtSubCoolSensorCur, "");
            UpdateTextBlock(this.txtExSensorCur, "");
            UpdateTextBlock(this.txtEntSensorCur, "");
            UpdateTextBlock(this.txtSensorsensitivity, "");
            UpdateTextBlock(this.txtLowTempAlarm, "");
            UpdateTextBlock(this.txtLowTempDelay, "");
            UpdateTextBlock(this.txtHighTempAlarm, "");
            UpdateTextBlock(this.txtHighTempDelay, "");
            UpdateTextBlock(this.txtSubCoolAlarm, "");
            UpdateTextBlock(this.txtSubCoolDev, "");
            UpdateTextBlock(this.txtLPUnstable, "");
            UpdateTextBlock(this.txtPumpIntegrationtime, "");
            UpdateTextBlock(this.txtCompIntegrationtime, "");
            // After the last setting field is blanked, the power image is reset with value and
            // mask 0.
            UpdateTextBlock(this.txtHeatIntegrationtime, "");

            //전원
            SetImagePowerButton(this.imgPower, 0x00, 0x00);
        }       

        #endregion

    }
}
