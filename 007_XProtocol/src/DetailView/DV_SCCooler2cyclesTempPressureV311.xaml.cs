/*
 * Code-behind for a WPF detail view of a two-cycle cooler controller. It turns one raw register
 * snapshot into text, indicator images, a power button state and a seven-line live chart, and lets
 * the user edit controller setpoints through setup dialogs. UpdateUI finds each 16-bit register in
 * the byte array by its address through Util.CalAddress and scales most analog values by 0.1.
 * Register 256 decides whether sensors 1–4 show bar or ℃ and which names they carry, and the
 * method ends by queuing the seven sensor readings onto the chart's dispatcher. The chart keeps
 * one ObservableCollection per line; all seven are trimmed to a time window and appended together,
 * so they share timestamps. Click handlers read the controller's recent_data cache, where index n
 * is paired with register 200 + n, to build allowed ranges and current values before calling the
 * inherited setup helpers, so they need the controller that only the two-argument constructor
 * assigns.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Common;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCCooler2cyclesTempPressureV311.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCCooler2cyclesTempPressureV311 : BaseDetailView
    {
        /// <summary>
        /// One point list per chart line, col1 to col7 in the order Init registers them, fed from
        /// registers 288 to 294 in that order. Each is the live source of an EnumerableDataSource,
        /// so Add and RemoveAt here redraw the plot. After Init they are changed only by
        /// UpdateRealtimeGraphCall, which runs on the plotter's dispatcher.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        ObservableCollection<RealtimeGraphItem> rtgraph_col7;

        /// <summary>
        /// Border styles looked up from the view's resources in Init; UpdateStateCall assigns one
        /// or the other. Because of the as cast, they stay null if the resource key is missing or
        /// does not hold a Style.
        /// </summary>
        Style stateOnStyle = null;
        Style stateOffStyle = null;

        /// <summary>
        /// Line colours indexed 0 to 6, matched by position to rtgraph_col1..rtgraph_col7 in Init.
        /// </summary>
        System.Windows.Media.Color[] rt_colors = null;

        bool[] bUseSensor = new bool[6];

        /// <summary>
        /// Parameterless constructor: builds the visual tree and the chart but does not assign
        /// controller. imgPower_MouseUp then shows an error dialog, and the other click handlers,
        /// which read controller.recent_data directly, need it set.
        /// </summary>
        public DV_SCCooler2cyclesTempPressureV311()
        {
            // InitializeComponent must run before Init, which uses realtimePlotter, this.Resources
            // and, through the data sources, dateAxis, all of which come from the XAML.
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Constructor for a view bound to a live controller; controllerName is shown in the header
        /// text block.
        /// </summary>
        public DV_SCCooler2cyclesTempPressureV311(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            // Set before any handler can run; every setup handler and imgPower_MouseUp go through
            // this reference.
            controller = ctrl;

            UpdateTextBlock(txtDetailController, controllerName);

            // Init reads neither the controller nor the name, so only its place after
            // InitializeComponent matters.
            Init();
        }

        /// <summary>
        /// Builds the chart with seven colours, seven empty point lists and one line graph per
        /// list, each drawn at width 2 with a legend label, then caches the ON/OFF styles. Each
        /// constructor calls it once.
        /// </summary>
        private void Init()
        {
            // Seven entries, so index i colours line i + 1; adding a line means growing this array
            // and the set of collections together.
            rt_colors = new System.Windows.Media.Color[7];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0x00);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(0x00, 0xFF, 0x36);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(0x2a, 0x00, 0xff);
            rt_colors[3] = System.Windows.Media.Color.FromRgb(0xa7, 0x96, 0xff);
            rt_colors[4] = System.Windows.Media.Color.FromRgb(0xFF, 0xff, 0x00);
            rt_colors[5] = System.Windows.Media.Color.FromRgb(0x5a, 0xaa, 0x6b);
            rt_colors[6] = System.Windows.Media.Color.FromRgb(0x62, 0x11, 0x72);

            // Created empty; points arrive only through UpdateRealtimeGraphCall.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();

            // A legend label with a slash names both meanings of a sensor: the pressure-mode name
            // before it and the temperature-mode name after it (입구 inlet, 출구 outlet, 과냉
            // subcooling). These match the labels UpdateUI picks from register 256, where 0 means
            // pressure and 1 means temperature.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "LP1/입구센서 ");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "HP1/출구센서");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "LP2/과냉센서");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, "HP2");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "토출1센서");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "토출2센서");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, "제어센서");

            // Puts the legend at the right edge of the plot area.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            // The resource keys StateON and StateOFF must exist in the XAML resources. Otherwise
            // these fields are null, and UpdateStateCall would set the border's Style to null,
            // which drops it back to its default look.
            stateOnStyle = this.Resources["StateON"] as Style;
            stateOffStyle = this.Resources["StateOFF"] as Style;
        }

        /// <summary>
        /// Wraps one point list as a plotter data source. X is the item's Date passed through
        /// dateAxis.ConvertToDouble, so points sit on the same date-time scale the axis shows. Y is
        /// Rate, the sensor value that UpdateUI has already scaled to tenths.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// UpdateState and ShowSensorRowDefinition share one pattern. They run the work directly
        /// when already on the element's dispatcher thread; otherwise they queue it with
        /// BeginInvoke, which returns at once without waiting.
        /// </summary>
        private delegate void UpdateStateDelegate(Border bd, bool bValue);
        /// <summary>
        /// Picks the ON style for true and the OFF style for false; it must run on bd's own thread.
        /// </summary>
        private void UpdateStateCall(Border bd, bool bValue)
        {
            if (bValue)
            {
                bd.Style = stateOnStyle;
            }
            else
            {
                bd.Style = stateOffStyle;
            }
        }
        /// <summary>
        /// When this is called off the UI thread, the style change is only queued, so the caller
        /// cannot assume the border has changed when the method returns.
        /// </summary>
        private void UpdateState(Border bd, bool bValue)
        {
            if (bd.CheckAccess())
            {
                UpdateStateCall(bd, bValue);
            }
            else
            {
                // bd and bValue travel through BeginInvoke's params array and reach
                // UpdateStateCall in the order the delegate declares them.
                bd.Dispatcher.BeginInvoke(new UpdateStateDelegate(UpdateStateCall), bd, bValue);
            }
        }

        private delegate void ResizeCurValuesPanelDelegate(RowDefinition rdf, bool bShow);
        /// <summary>
        /// Shows or hides a row of sensor values by setting its height, with the same
        /// direct-or-queued dispatch as UpdateState.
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
        /// Height 0 hides the row but keeps it in the grid. The visible height is a fixed 45
        /// device-independent pixels, so the row does not size to its content.
        /// </summary>
        private void ShowSensorRowDefinitionCall(RowDefinition rdf, bool bShow)
        {
            if (!bShow)
            {
                rdf.Height = new GridLength(0);
            }
            else
            {
                rdf.Height = new GridLength(45);
            }
        }

        /// <summary>
        /// Refreshes the whole view from one register snapshot. Analog registers are signed 16-bit
        /// counts of tenths, so a raw 253 displays as 25.3. Bit-field registers are tested one bit
        /// per indicator. The seven sensor values are queued onto the chart only after every text
        /// block and indicator call for this snapshot has been made.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty snapshot leaves every field showing its previous text; only
            // InitializeUI blanks them.
            if (data == null) return;
            if (data.Length == 0) return;

            // PlantSetting	256
            int PlantSet = (int)Util.CalAddress.mGetConverterAddrToInt16(data, 256);

            // PlantSet, read from register 256 just above, decides for the whole call whether
            // sensors 1–4 and their related setpoints show bar (0) or ℃ (1). sValue and str are
            // reused for every field below.
            byte[] arrByte = new byte[2];
            short sValue = 0;
            ushort usValue = 0;
            string str = "";
            // s1 to s7 keep the scaled readings of registers 288 to 294, so the text blocks and
            // the chart at the end get the same numbers.
            double s1 = 0, s2 = 0, s3 = 0, s4 = 0, s5 = 0, s6 = 0, s7 = 0;

            // 현재 입력에 대한 값
            // 사용센서 데이터는 설정 값이 0이면 압력, 1이면 온도모드이다.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 288); s1 = sValue * 0.1;
            // Sensor 1 with a raw 125 shows "12.5bar" when PlantSet is 0 and "12.5℃" when it is 1;
            // any other PlantSet shows "Unknown".
            if (PlantSet == 0)      str = string.Format("{0:F1}bar", s1);
            else if (PlantSet == 1) str = string.Format("{0:F1}℃", s1);
            else                    str = "Unknown";
            UpdateTextBlock(txtCurSensor1, str);

            // Sensors 2–4 have no final else, so with a PlantSet other than 0 or 1, str still
            // holds the "Unknown" set for sensor 1 and they show that too.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 289); s2 = sValue * 0.1;
            if (PlantSet == 0)      str = string.Format("{0:F1}bar", s2);
            else if (PlantSet == 1) str = string.Format("{0:F1}℃", s2);
            UpdateTextBlock(txtCurSensor2, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 290); s3 = sValue * 0.1;
            if (PlantSet == 0)      str = string.Format("{0:F1}bar", s3);
            else if (PlantSet == 1) str = string.Format("{0:F1}℃", s3);
            UpdateTextBlock(txtCurSensor3, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 291); s4 = sValue * 0.1;
            if (PlantSet == 0)      str = string.Format("{0:F1}bar", s4);
            else if (PlantSet == 1) str = string.Format("{0:F1}℃", s4);
            UpdateTextBlock(txtCurSensor4, str);

            // Sensors 5–7 (registers 292–294) always show ℃, whatever register 256 holds.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 292); s5 = sValue * 0.1;
            str = string.Format("{0:F1}℃", s5);
            UpdateTextBlock(txtCurSensor5, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 293); s6 = sValue * 0.1;
            str = string.Format("{0:F1}℃", s6);
            UpdateTextBlock(txtCurSensor6, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 294); s7 = sValue * 0.1;
            str = string.Format("{0:F1}℃", s7);
            UpdateTextBlock(txtCurSensor7, str);

            // Register 295 is shown in ℃ but is not one of the seven values passed to the chart.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 295);
            str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtCurExtInput, str);

            // 모델 출력에 대한 값 - 8비트
            int pos = Util.CalAddress.mGetConverterAddressPos(282);
            // Register 282's output bits come from the byte at pos + 1, eight indicators per byte,
            // from mask 0x01 for imgOutputComp1 up to 0x80 for imgOutputComp2. The byte at pos is
            // not read for this register.
            SetLEDForSystem(data[pos + 1], 0x01, imgOutputComp1);
            SetLEDForSystem(data[pos + 1], 0x02, imgOutputC_Y1);
            SetLEDForSystem(data[pos + 1], 0x04, imgOutputC_D1);
            SetLEDForSystem(data[pos + 1], 0x08, imgOutputCR1_1);
            SetLEDForSystem(data[pos + 1], 0x10, imgOutputCR1_2);
            SetLEDForSystem(data[pos + 1], 0x20, imgOutputCR1_3);
            SetLEDForSystem(data[pos + 1], 0x40, imgOutputInjection1);
            SetLEDForSystem(data[pos + 1], 0x80, imgOutputComp2);


            // Register 283 continues the outputs in its byte at pos + 1, from 0x01 for
            // imgOutputC_Y2 up to 0x80 for imgOutputLSV1.
            pos = Util.CalAddress.mGetConverterAddressPos(283);
            SetLEDForSystem(data[pos + 1], 0x01, imgOutputC_Y2);
            SetLEDForSystem(data[pos + 1], 0x02, imgOutputC_D2);
            SetLEDForSystem(data[pos + 1], 0x04, imgOutputCR2_1);
            SetLEDForSystem(data[pos + 1], 0x08, imgOutputCR2_2);
            SetLEDForSystem(data[pos + 1], 0x10, imgOutputCR2_3);
            SetLEDForSystem(data[pos + 1], 0x20, imgOutputInjection2);
            SetLEDForSystem(data[pos + 1], 0x40, imgOutputPump);
            SetLEDForSystem(data[pos + 1], 0x80, imgOutputLSV1);


            // Register 284 uses only its four lowest bits; the higher bits have no indicator here.
            pos = Util.CalAddress.mGetConverterAddressPos(284);
            SetLEDForSystem(data[pos + 1], 0x01, imgOutputFan1);
            SetLEDForSystem(data[pos + 1], 0x02, imgOutputFan2);
            SetLEDForSystem(data[pos + 1], 0x04, imgOutputFan3);
            SetLEDForSystem(data[pos + 1], 0x08, imgOutputTotalAlarm);

            // Register 285's input bits start at 0x04; bits 0x01 and 0x02 are not shown.
            pos = Util.CalAddress.mGetConverterAddressPos(285);
            SetLEDForSystem(data[pos + 1], 0x04, imgInputComp1);
            SetLEDForSystem(data[pos + 1], 0x08, imgInputComp2);
            SetLEDForSystem(data[pos + 1], 0x10, imgInputLP1);
            SetLEDForSystem(data[pos + 1], 0x20, imgInputHP1);
            SetLEDForSystem(data[pos + 1], 0x40, imgInputLP2);
            SetLEDForSystem(data[pos + 1], 0x80, imgInputHP2);

            // Register 286 uses bits 0x01 to 0x08 only.
            pos = Util.CalAddress.mGetConverterAddressPos(286);
            SetLEDForSystem(data[pos + 1], 0x01, imgInputOilLevel);
            SetLEDForSystem(data[pos + 1], 0x02, imgInputWaterFlow);
            SetLEDForSystem(data[pos + 1], 0x04, imgInputPump);
            SetLEDForSystem(data[pos + 1], 0x08, imgInputExtControl);

            // Register 287 uses bit 0x01 and bits 0x04 to 0x20; bit 0x02 has no indicator.
            pos = Util.CalAddress.mGetConverterAddressPos(287);
            SetLEDForSystem(data[pos + 1], 0x01, imgInput287);
            SetLEDForSystem(data[pos + 1], 0x04, imgInputOverHeat1);
            SetLEDForSystem(data[pos + 1], 0x08, imgInputOverHeat2);
            SetLEDForSystem(data[pos + 1], 0x10, imgInputDp1);
            SetLEDForSystem(data[pos + 1], 0x20, imgInputDp2);

            // The power state is located through AddressToIndex rather than
            // mGetConverterAddressPos and read from data[pos] rather than pos + 1. Bit 0x01 of
            // that byte drives the power button image.
            pos = (int)AddressToIndex(273);
            SetImagePowerButton(imgPower, data[pos], 0x01);//Power

            // 경보 출력에 대한 값 - 16비트
            pos = Util.CalAddress.mGetConverterAddressPos(275);
            // Register 275 is a 16-bit warning word. The byte at pos + 1 carries the first eight
            // warnings, from 0x01 for imgWarnHp1 to 0x80 for imgWarnSensor2, and the byte at pos
            // carries the next eight. Unlike the outputs and inputs above, these go through
            // SetLEDForWarning.
            SetLEDForWarning(data[pos + 1], 0x01, imgWarnHp1);
            SetLEDForWarning(data[pos + 1], 0x02, imgWarnLp1);
            SetLEDForWarning(data[pos + 1], 0x04, imgWarnCondenser);
            SetLEDForWarning(data[pos + 1], 0x08, imgWarnWaterFlow);
            SetLEDForWarning(data[pos + 1], 0x10, imgWarnComp1OverCurrent);
            SetLEDForWarning(data[pos + 1], 0x20, imgWarnDp1);// dp1 이상
            SetLEDForWarning(data[pos + 1], 0x40, imgWarnSensor1); // 센서 1 이상
            SetLEDForWarning(data[pos + 1], 0x80, imgWarnSensor2); // 센서 2 이상

            // Second byte of register 275; all eight of its bits have an indicator.
            SetLEDForWarning(data[pos], 0x01, imgWarnSensor4);     // 센서 4 이상
            SetLEDForWarning(data[pos], 0x02, imgWarnDischarge1);  // 토출1센서 이상
            SetLEDForWarning(data[pos], 0x04, imgWarnSensor3);     // 센서 3 이상
            SetLEDForWarning(data[pos], 0x08, imgWarnRefrigerant1);// 냉매1계 부족
            SetLEDForWarning(data[pos], 0x10, imgWarnHp1Switch);   // HP1 스위치
            SetLEDForWarning(data[pos], 0x20, imgWarnOilLv);       // 오일레벨
            SetLEDForWarning(data[pos], 0x40, imgWarnRS);          // RS상
            SetLEDForWarning(data[pos], 0x80, imgWarnDischarge1HighTemp); // 토출1고온경보

            // Register 274 uses the same two-byte layout, reading the byte at pos + 1 first and
            // then the byte at pos.
            pos = Util.CalAddress.mGetConverterAddressPos(274);
            SetLEDForWarning(data[pos + 1], 0x01, imgWarnDischarge2HighTemp);//토출 2 고온경보 
            SetLEDForWarning(data[pos + 1], 0x02, imgWarnPump);             // 워터펌프
            SetLEDForWarning(data[pos + 1], 0x04, imgWarnOilN);            // 오일부족N
            SetLEDForWarning(data[pos + 1], 0x08, imgWarnComp2OverCurrent);// 압축기2과전류
            SetLEDForWarning(data[pos + 1], 0x10, imgWarnRefrigerant2);    // 냉매2계부족
            SetLEDForWarning(data[pos + 1], 0x20, imgWarnHp2Switch);       // HP2스위치
            SetLEDForWarning(data[pos + 1], 0x40, imgWarnUpBoard);        // 업보드통신
            SetLEDForWarning(data[pos + 1], 0x80, imgWarnOverCool);       // 과냉시스템이상

            // In the byte at pos of register 274, bit 0x20 has no indicator and is ignored.
            SetLEDForWarning(data[pos], 0x01, imgWarnOverHeat1);         // 과열압축기1
            SetLEDForWarning(data[pos], 0x02, imgWarnOverHeat2);          // 과열압축기2
            SetLEDForWarning(data[pos], 0x04, imgWarnDp2);                   // DP2정지
            SetLEDForWarning(data[pos], 0x08, imgWarnDischarge2);           // 토출2센서 이상
            SetLEDForWarning(data[pos], 0x10, imgWarnSensor7); // 센서 7 이상
            SetLEDForWarning(data[pos], 0x40, imgWarnHpSet1);               // 1cyle HP 설정
            SetLEDForWarning(data[pos], 0x80, imgWarnLpSet1);               // 1cyle LP 설정

            // 표시부에 대한 값
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            // Registers 201 and 202 are whole hours with no 0.1 scaling, followed by the localized
            // "hours" suffix from Res2Str.
            str = string.Format("{0}{1}", sValue, Res2Str("hours"));
            UpdateTextBlock(txtComp1AccumTime, str);//시

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 202);
            str = string.Format("{0}{1}", sValue, Res2Str("hours"));
            UpdateTextBlock(txtComp2AccumTime, str);//시

            // Registers 203 and 207–214 are temperature setpoints in tenths; a raw -55 formats as
            // "-5.5℃".
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 203);
            str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetupTemp, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 207);
            str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetup3StepIN, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 208);
            str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetup3StepOUT, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 209);
            str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetup4StepIN, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetup4StepOUT, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 211);
            str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetup7StepIN, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
            str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetup7StepOUT, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetup8StepIN, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetup8StepOUT, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
            // Register 215 is whole minutes.
            str = string.Format("{0}{1}", sValue, Res2Str("minute"));
            UpdateTextBlock(txtSetupminimumtime, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
            // Register 216 uses the codes 1 (입구온도, inlet temperature) and 2 (출구온도, outlet
            // temperature) rather than 0 and 1; every other value shows "Unknown".
            if (sValue == 1) str = "입구온도";
            else if (sValue == 2) str = "출구온도";
            else str = "Unknown";
            UpdateTextBlock(txtSetupControlWay, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
            if (sValue == 0) str = Res2Str("unused");
            else if (sValue == 1) str = Res2Str("used");

            UpdateTextBlock(txtSetupInjUse, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            if (sValue == 0) str = "기본";
            else if (sValue == 1) str = "자동";
            UpdateTextBlock(txtSetupOPWay, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 219);
            // Register 219 has a single named value, 3, and anything else shows "Unknown";
            // btnSetupCompSpec_Click offers only that value too.
            if (sValue == 3) str = "롤텍";
            else str = "Unknown";
            UpdateTextBlock(txtSetupCompSpec, str);

            // Registers 220–225 are plain integers: 220 counts minutes and 221–225 count seconds.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            str = string.Format("{0}{1}", sValue, Res2Str("minute"));
            UpdateTextBlock(txtSetupRestart, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            str = string.Format("{0}{1}", sValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupDeltaOP, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            str = string.Format("{0}{1}", sValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupStep1, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            str = string.Format("{0}{1}", sValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupStep2, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            str = string.Format("{0}{1}", sValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupStep3, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 225);
            str = string.Format("{0}{1}", sValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupStep4, str);

            // For register 227, 0 is a sentinel shown as the localized "unused" text, and any
            // other value is a number of seconds. btnSetupstopRetime_Click edits it under the same
            // rule.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 227);
            if (sValue == 0) str = Res2Str("unused");
            else str = string.Format("{0}{1}", sValue, Res2Str("sec"));

            UpdateTextBlock(txtSetupReturnPower, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 228);
            // Register 228 shows 온도 (temperature) for 0 and 시간 (time) for 1, the same two codes
            // btnSetupStopMode_Click offers.
            if (sValue == 0) str = "온도";
            else if (sValue == 1) str = "시간";
            UpdateTextBlock(txtSetupStopMode, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
            if (sValue == 0) str = "사용안함";
            else if (sValue == 1) str = "사용함";
            UpdateTextBlock(txtSetupOilAccum, str);

            // Registers 231 and 233 are seconds; btnoilchecktime_Click keeps 233 below 231.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
            str = string.Format("{0}{1}", sValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupOilAccumTime, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 233);
            str = string.Format("{0}{1}", sValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupOilChkTime, str);

            // Registers 235 and 236 are the HP and LP alarm pressures in tenths of a bar. They are
            // always shown in bar, whatever register 256 holds.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
            str = string.Format("{0:F1}bar", sValue * 0.1);
            UpdateTextBlock(txtSetupHpAlarm, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            str = string.Format("{0:F1}bar", sValue * 0.1);
            UpdateTextBlock(txtSetupLpAlarm, str);

            // Registers 240, 241 and 243 are temperatures in tenths.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 240);
            str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetupDischargeTempAlarm, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 241);
            str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetupDischargeTempControl, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 242);
            if (sValue == 0) str = "사용안함";
            else if (sValue == 1) str = "사용함";
            UpdateTextBlock(txtSetupOverCoolUse, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 243);
            str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetupOverCoolControl, str);

            // Registers 244–247 and 250 take their unit from register 256, as sensors 1–4 do; 248
            // and 249 are always ℃.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 244);
            if (PlantSet == 0) str = string.Format("{0:F1}bar", sValue * 0.1);
            else if (PlantSet == 1) str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetupLP1Val, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 245);
            if (PlantSet == 0) str = string.Format("{0:F1}bar", sValue * 0.1);
            else if (PlantSet == 1) str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetupHP1Val, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 246);
            if (PlantSet == 0) str = string.Format("{0:F1}bar", sValue * 0.1);
            else if (PlantSet == 1) str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetupLP2Val, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 247);
            if (PlantSet == 0) str = string.Format("{0:F1}bar", sValue * 0.1);
            else if (PlantSet == 1) str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetupHP2Val, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 248);
            str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetupDischarge1Val, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 249);
            str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetupDischarge2Val, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 250);
            if (PlantSet == 0) str = string.Format("{0:F1}bar", sValue * 0.1);
            else if (PlantSet == 1) str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetupControlVal, str);

            // Registers 251–255 are whole counts, all in seconds except 253, which is a number of
            // times (번).
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 251);
            str = string.Format("{0}{1}", sValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupWaterFlow, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 252);
            str = string.Format("{0}{1}", sValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupOilLevel, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 253);
            str = string.Format("{0}{1}", sValue, "번");
            UpdateTextBlock(txtSetupLpCnt, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            str = string.Format("{0}{1}", sValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupHpAlarmTime, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            str = string.Format("{0}{1}", sValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupDpAlarm, str);

            // Register 256 is read again for each label below. 0 selects the pressure-mode names
            // (LP1, HP1, LP2, HP2, control sensor) and 1 the temperature-mode names (inlet,
            // outlet, subcooling, spare 4, spare 7); any other value shows the fallback text.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if (sValue == 0) str = "압력";
            else if (sValue == 1) str = "온도";
            else str = "Unkown";
            UpdateTextBlock(txtSetupAISensor, str);


            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            // Calibration labels (보정) for the five adjustable sensors, chosen by the same register
            // 256 value.
            if (sValue == 0) str = "LP1센서 보정";
            else if (sValue == 1) str = "입구센서 보정";
            else str = "Unkown";
            UpdateTextBlock(txtSetupLP1, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if (sValue == 0) str = "HP1센서 보정";
            else if (sValue == 1) str = "출구센서 보정";
            else str = "Unkown";
            UpdateTextBlock(txtSetupHP1, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if (sValue == 0) str = "LP2센서 보정";
            else if (sValue == 1) str = "과냉센서 보정";
            else str = "Unkown";
            UpdateTextBlock(txtSetupLP2, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if (sValue == 0) str = "HP2센서 보정";
            else if (sValue == 1) str = "예비4센서 보정";
            else str = "Unkown";
            UpdateTextBlock(txtSetupHP2, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if (sValue == 0) str = "제어센서 보정";
            else if (sValue == 1) str = "예비7센서 보정";
            else str = "Unkown";
            UpdateTextBlock(txtSetupControl7, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            // Alarm labels (경보) for the same five sensors.
            if (sValue == 0) str = "LP1센서 경보";
            else if (sValue == 1) str = "입구센서 경보";
            else str = "Unkown";
            UpdateTextBlock(txtAlarm1, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if (sValue == 0) str = "HP1센서 경보";
            else if (sValue == 1) str = "출구센서 경보";
            else str = "Unkown";
            UpdateTextBlock(txtAlarm2, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if (sValue == 0) str = "LP2센서 경보";
            else if (sValue == 1) str = "과냉센서 경보";
            else str = "Unkown";
            UpdateTextBlock(txtAlarm3, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if (sValue == 0) str = "HP2센서 경보";
            else if (sValue == 1) str = "예비4센서 경보";
            else str = "Unkown";
            UpdateTextBlock(txtAlarm4, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if (sValue == 0) str = "제어센서 경보";
            else if (sValue == 1) str = "예비7센서 경보";
            else str = "Unkown";
            UpdateTextBlock(txtAlarm5, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            // Plain sensor names for the value rows, chosen the same way.
            if (sValue == 0) str = "LP1센서";
            else if (sValue == 1) str = "입구센서";
            else str = "Unkown";
            UpdateTextBlock(txtSensor1, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if (sValue == 0) str = "HP1센서";
            else if (sValue == 1) str = "출구센서";
            else str = "Unkown";
            UpdateTextBlock(txtSensor2, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if (sValue == 0) str = "LP2센서";
            else if (sValue == 1) str = "과냉센서";
            else str = "Unkown";
            UpdateTextBlock(txtSensor3, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if (sValue == 0) str = "HP2센서";
            else if (sValue == 1) str = "예비4센서";
            else str = "Unkown";
            UpdateTextBlock(txtSensor4, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if (sValue == 0) str = "제어센서";
            else if (sValue == 1) str = "예비7센서";
            else str = "Unkown";
            UpdateTextBlock(txtSensor5, str);

            // Registers 257–259 are on/off switches: 1 shows 사용함 (used) and 0 shows 사용안함 (unused).
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            if (sValue == 0) str = "사용안함";
            else if (sValue == 1) str = "사용함";
            UpdateTextBlock(txtSetupComp1Use, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            if (sValue == 0) str = "사용안함";
            else if (sValue == 1) str = "사용함";
            UpdateTextBlock(txtSetupComp2Use, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            if (sValue == 0) str = "사용안함";
            else if (sValue == 1) str = "사용함";
            UpdateTextBlock(txtSetupComp259, str);

            // Registers 260 and 261 are the upper and lower temperature limits in tenths; their
            // edit handlers keep each one on its own side of the other.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetupTempUpper, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetupTempLower, str);

            // Registers 262 and 263 are whole percentages, and register 264 is a temperature in
            // tenths.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            str = string.Format("{0}{1}", sValue, "%");
            UpdateTextBlock(txtSetupRecordOutput1Val, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
            str = string.Format("{0}{1}", sValue, "%");
            UpdateTextBlock(txtSetupRecordOutput2Val, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
            str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetupRecordInputVal, str);

            // Registers 265 and 266 are shown as bare integers with no unit.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 265);
            str = string.Format("{0}", sValue);
            UpdateTextBlock(txtUnit1Restarttime, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 266);
            str = string.Format("{0}", sValue);
            UpdateTextBlock(txtUnit2Restarttime, str);

            // Registers 268 and 269 use 0 to mean not in use, as register 227 does; any other
            // value is a number of seconds.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 268);
            if (sValue == 0) str = "사용안함";
            else str = string.Format("{0}{1}", sValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupHpAlarmChkTime, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 269);
            if (sValue == 0) str = "사용안함";
            else str = string.Format("{0}{1}", sValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupLpAlarmChkTime, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 270);
            str = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(txtSetupExtControlTemp, str);

            // Register 272 shows 수동 (manual) for 0 and 자동 (automatic) for 1.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 272);
            if (sValue == 0) str = "수동";
            else if (sValue == 1) str = "자동";
            UpdateTextBlock(txtSetupPumpControlType, str);

            // Registers 296 and 297 are live percentages, and 298 and 299 are step counts (스텝).
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 296);
            str = string.Format("{0}{1}", sValue, "%");
            UpdateTextBlock(txtRecordOutput1, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 297);
            str = string.Format("{0}{1}", sValue, "%");
            UpdateTextBlock(txtRecordOutput2, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 298);
            str = string.Format("{0}{1}", sValue, "스텝");
            UpdateTextBlock(txtStepUnit1, str);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 299);
            str = string.Format("{0}{1}", sValue, "스텝");
            UpdateTextBlock(txtStepUnit2, str);


            // 실시간 기록
            UpdateRealtimeGraph(s1, s2, s3, s4, s5, s6, s7);
        }

        // 실시간 기록 UI 갱신
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7);
        /// <summary>
        /// Always queues the chart update with BeginInvoke, even from the UI thread. The points are
        /// therefore added after UpdateUI returns, in the order the calls were queued.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, value7);
        }
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7)
        {
            // One timestamp taken up front is shared by all seven new points, so every line gets
            // the same X value for this sample.
            DateTime curtime = DateTime.Now;

            // Any exception is logged with its message and stack trace and then swallowed, so a
            // failure on one sample does not stop later updates.
            try
            {
                // Trims col1 from the front. Points are appended in time order, so index 0 is the
                // oldest, and removal stops at the first point still inside the window of
                // RealtimeGraphWidth minutes. With a width of 5, a point 301 s old is removed and
                // one 299 s old stops the loop; an empty list ends it at once.
                while (true)
                {
                    // 출력 기록 지우기
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem lastitem = rtgraph_col1[0];
                        if ((DateTime.Now - lastitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // The same trim for col2. Each list is trimmed on its own, and DateTime.Now is
                // read again on every check instead of using curtime.
                while (true)
                {
                    // 출력 기록 지우기
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem lastitem = rtgraph_col2[0];
                        if ((DateTime.Now - lastitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                // col3 to col7 repeat the same loop, so any change to the window rule has to be
                // made in all seven.
                while (true)
                {
                    // 출력 기록 지우기
                    if (rtgraph_col3.Count > 0)
                    {
                        RealtimeGraphItem lastitem = rtgraph_col3[0];
                        if ((DateTime.Now - lastitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    // 출력 기록 지우기
                    if (rtgraph_col4.Count > 0)
                    {
                        RealtimeGraphItem lastitem = rtgraph_col4[0];
                        if ((DateTime.Now - lastitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    // 출력 기록 지우기
                    if (rtgraph_col5.Count > 0)
                    {
                        RealtimeGraphItem lastitem = rtgraph_col5[0];
                        if ((DateTime.Now - lastitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col5.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    // 출력 기록 지우기
                    if (rtgraph_col6.Count > 0)
                    {
                        RealtimeGraphItem lastitem = rtgraph_col6[0];
                        if ((DateTime.Now - lastitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col6.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    // 출력 기록 지우기
                    if (rtgraph_col7.Count > 0)
                    {
                        RealtimeGraphItem lastitem = rtgraph_col7[0];
                        if ((DateTime.Now - lastitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col7.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Only col1's newest point is checked, because all seven lists are appended
                // together with one timestamp. If the clock has not moved past that point (same
                // tick, or the clock set back), the sample is dropped so that X values keep
                // strictly increasing.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastitem = rtgraph_col1[rtgraph_col1.Count - 1];

                    if (curtime <= lastitem.Date)
                        return;
                }

                // The seven Adds run back to back on the dispatcher thread, and each raises its
                // own change notification to the plotter.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = curtime, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = curtime, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem { Date = curtime, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem { Date = curtime, Rate = value4 });
                rtgraph_col5.Add(new RealtimeGraphItem { Date = curtime, Rate = value5 });
                rtgraph_col6.Add(new RealtimeGraphItem { Date = curtime, Rate = value6 });
                rtgraph_col7.Add(new RealtimeGraphItem { Date = curtime, Rate = value7 });
            }
            catch (Exception e) { Util.Logging.PrintLog("DV_SCCooler2cyclesTempPressureV311::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace); }
        }
        //////////////////////////////////////////////////////////////////////////////////////////
        //제어 UI
        //////////////////////////////////////////////////////////////////////////////////////////
        private delegate void UpdateUIControlDelegate();


        /// <summary>
        /// Handles a click on the power image. It passes register 273, its cached value
        /// recent_data[73] and mask 0x01 to SetupChangePowerValue; with no controller it shows a
        /// localized error dialog and sends nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            //Check to communicate with the controller.
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            //Power
            SetupChangePowerValue((ushort)273, (ushort)this.controller.recent_data[73], (ushort)0x01);
        }


        //////////////////////////////////////////////////////////////////////////////////////////
        //제어 명령 응답 UI 갱신
        //////////////////////////////////////////////////////////////////////////////////////////
        public override void InitializeUI()
        {
            // Resets every indicator through SetLEDForSystem with both value and mask set to 0x00.
            // This includes the warnings, which UpdateUI drives through SetLEDForWarning instead.
            SetLEDForSystem(0x00, 0x00, imgOutputComp1);
            SetLEDForSystem(0x00, 0x00, imgOutputC_Y1);
            SetLEDForSystem(0x00, 0x00, imgOutputC_D1);
            SetLEDForSystem(0x00, 0x00, imgOutputCR1_1);
            SetLEDForSystem(0x00, 0x00, imgOutputCR1_2);
            SetLEDForSystem(0x00, 0x00, imgOutputCR1_3);
            SetLEDForSystem(0x00, 0x00, imgOutputInjection1);
            SetLEDForSystem(0x00, 0x00, imgOutputComp2);


            SetLEDForSystem(0x00, 0x00, imgOutputC_Y2);
            SetLEDForSystem(0x00, 0x00, imgOutputC_D2);
            SetLEDForSystem(0x00, 0x00, imgOutputCR2_1);
            SetLEDForSystem(0x00, 0x00, imgOutputCR2_2);
            SetLEDForSystem(0x00, 0x00, imgOutputCR2_3);
            SetLEDForSystem(0x00, 0x00, imgOutputInjection2);
            SetLEDForSystem(0x00, 0x00, imgOutputPump);
            SetLEDForSystem(0x00, 0x00, imgOutputLSV1);

            SetLEDForSystem(0x00, 0x00, imgWarnPump);                //워터펌프

            SetLEDForSystem(0x00, 0x00, imgWarnDischarge1HighTemp);  // 토출1고온경보
            SetLEDForSystem(0x00, 0x00, imgWarnDischarge2HighTemp);  // 토출2고온경보
            SetLEDForSystem(0x00, 0x00, imgWarnWaterFlow);           // 수유량이상

            //팬출력
            SetLEDForSystem(0x00, 0x00, imgOutputFan1);
            SetLEDForSystem(0x00, 0x00, imgOutputFan2);
            SetLEDForSystem(0x00, 0x00, imgOutputFan3);
            SetLEDForSystem(0x00, 0x00, imgOutputTotalAlarm);



            SetLEDForSystem(0x00, 0x00, imgInputComp1);
            SetLEDForSystem(0x00, 0x00, imgInputComp2);
            SetLEDForSystem(0x00, 0x00, imgInputLP1);
            SetLEDForSystem(0x00, 0x00, imgInputHP1);
            SetLEDForSystem(0x00, 0x00, imgInputLP2);
            SetLEDForSystem(0x00, 0x00, imgInputHP2);

            SetLEDForSystem(0x00, 0x00, imgInputOilLevel);
            SetLEDForSystem(0x00, 0x00, imgInputWaterFlow);
            SetLEDForSystem(0x00, 0x00, imgInputPump);
            SetLEDForSystem(0x00, 0x00, imgInputExtControl);

            SetLEDForSystem(0x00, 0x00, imgInput287);
            SetLEDForSystem(0x00, 0x00, imgInputOverHeat1);
            SetLEDForSystem(0x00, 0x00, imgInputOverHeat2);
            SetLEDForSystem(0x00, 0x00, imgInputDp1);
            SetLEDForSystem(0x00, 0x00, imgInputDp2);

            SetLEDForSystem(0x00, 0x00, imgWarnHp1);
            SetLEDForSystem(0x00, 0x00, imgWarnLp1);
            SetLEDForSystem(0x00, 0x00, imgWarnCondenser);
            SetLEDForSystem(0x00, 0x00, imgWarnWaterFlow);
            SetLEDForSystem(0x00, 0x00, imgWarnComp1OverCurrent);
            SetLEDForSystem(0x00, 0x00, imgWarnDp1);
            SetLEDForSystem(0x00, 0x00, imgWarnSensor1);
            SetLEDForSystem(0x00, 0x00, imgWarnSensor2);

            SetLEDForSystem(0x00, 0x00, imgWarnSensor4);
            SetLEDForSystem(0x00, 0x00, imgWarnDischarge1);
            SetLEDForSystem(0x00, 0x00, imgWarnSensor3);
            SetLEDForSystem(0x00, 0x00, imgWarnRefrigerant1);
            SetLEDForSystem(0x00, 0x00, imgWarnHp1Switch);
            SetLEDForSystem(0x00, 0x00, imgWarnOilLv);
            SetLEDForSystem(0x00, 0x00, imgWarnRS);

            SetLEDForSystem(0x00, 0x00, imgWarnOilN);           // 오일부족N
            SetLEDForSystem(0x00, 0x00, imgWarnComp2OverCurrent);// 압축기2과전류
            SetLEDForSystem(0x00, 0x00, imgWarnRefrigerant2);    // 냉매2계부족
            SetLEDForSystem(0x00, 0x00, imgWarnHp2Switch);       // HP2스위치
            SetLEDForSystem(0x00, 0x00, imgWarnUpBoard);        // 업보드통신
            SetLEDForSystem(0x00, 0x00, imgWarnOverCool);       // 과냉시스템이상

            SetLEDForSystem(0x00, 0x00, imgWarnOverHeat1);         // 과열압축기1
            SetLEDForSystem(0x00, 0x00, imgWarnOverHeat2);          // 과열압축기2
            SetLEDForSystem(0x00, 0x00, imgWarnDp2);                   // DP2정지
            SetLEDForSystem(0x00, 0x00, imgWarnDischarge2);           // 토출2센서 이상
            SetLEDForSystem(0x00, 0x00, imgWarnSensor7); // 센서 7 이상
            SetLEDForSystem(0x00, 0x00, imgWarnHpSet1);               // 1cyle HP 설정
            SetLEDForSystem(0x00, 0x00, imgWarnLpSet1);               // 1cyle LP 설정

            // Blanks the text blocks with an empty string. The chart lines and their point lists
            // are left as they are.
            UpdateTextBlock(txtComp1AccumTime, "");

            UpdateTextBlock(txtComp2AccumTime, "");

            UpdateTextBlock(txtCurSensor1, "");
            UpdateTextBlock(txtCurSensor2, "");
            UpdateTextBlock(txtCurSensor3, "");
            UpdateTextBlock(txtCurSensor4, "");
            UpdateTextBlock(txtCurSensor5, "");
            UpdateTextBlock(txtCurSensor6, "");
            UpdateTextBlock(txtCurSensor7, "");
            UpdateTextBlock(txtCurExtInput, "");

            UpdateTextBlock(txtSetupTemp, "");
            UpdateTextBlock(txtSetup3StepIN, "");
            UpdateTextBlock(txtSetup3StepOUT, "");
            UpdateTextBlock(txtSetup4StepIN, "");
            UpdateTextBlock(txtSetup4StepOUT, "");
            UpdateTextBlock(txtSetup7StepIN, "");
            UpdateTextBlock(txtSetup7StepOUT, "");
            UpdateTextBlock(txtSetup8StepIN, "");
            UpdateTextBlock(txtSetup8StepOUT, "");
            UpdateTextBlock(txtSetupControlWay, "");
            UpdateTextBlock(txtSetupInjUse, "");
            UpdateTextBlock(txtSetupOPWay, "");
            UpdateTextBlock(txtSetupCompSpec, "");
            UpdateTextBlock(txtSetupRestart, "");
            UpdateTextBlock(txtSetupDeltaOP, "");
            UpdateTextBlock(txtSetupStep1, "");
            UpdateTextBlock(txtSetupStep2, "");
            UpdateTextBlock(txtSetupStep3, "");
            UpdateTextBlock(txtSetupStep4, "");
            UpdateTextBlock(txtSetupReturnPower, "");
            UpdateTextBlock(txtSetupStopMode, "");
            UpdateTextBlock(txtSetupOilAccum, "");
            UpdateTextBlock(txtSetupOilAccumTime, "");
            UpdateTextBlock(txtSetupOilChkTime, "");
            UpdateTextBlock(txtSetupHpAlarm, "");
            UpdateTextBlock(txtSetupLpAlarm, "");
            UpdateTextBlock(txtSetupDischargeTempAlarm, "");
            UpdateTextBlock(txtSetupDischargeTempControl, "");
            UpdateTextBlock(txtSetupOverCoolUse, "");
            UpdateTextBlock(txtSetupOverCoolControl, "");
            UpdateTextBlock(txtSetupLP1Val, "");
            UpdateTextBlock(txtSetupHP1Val, "");
            UpdateTextBlock(txtSetupLP2Val, "");
            UpdateTextBlock(txtSetupHP2Val, "");
            UpdateTextBlock(txtSetupDischarge1Val, "");
            UpdateTextBlock(txtSetupDischarge2Val, "");
            UpdateTextBlock(txtSetupControlVal, "");
            UpdateTextBlock(txtSetupOilLevel, "");
            UpdateTextBlock(txtSetupLpCnt, "");
            UpdateTextBlock(txtSetupHpAlarmTime, "");
            UpdateTextBlock(txtSetupDpAlarm, "");
            UpdateTextBlock(txtSetupAISensor, "");
            UpdateTextBlock(txtSetupComp1Use, "");
            UpdateTextBlock(txtSetupComp2Use, "");
            UpdateTextBlock(txtSetupComp259, "");
            UpdateTextBlock(txtSetupTempUpper, "");
            UpdateTextBlock(txtSetupTempLower, "");
            UpdateTextBlock(txtSetupLP1, "");
            UpdateTextBlock(txtSetupHP1, "");
            UpdateTextBlock(txtSetupLP2, "");
            UpdateTextBlock(txtSetupHP2, "");
            UpdateTextBlock(txtSetupControl7, "");
            UpdateTextBlock(txtAlarm1, "");
            UpdateTextBlock(txtAlarm2, "");
            UpdateTextBlock(txtAlarm3, "");
            UpdateTextBlock(txtAlarm4, "");
            UpdateTextBlock(txtAlarm5, "");
            UpdateTextBlock(txtSetupminimumtime, "");
            UpdateTextBlock(txtUnit1Restarttime, "");
            UpdateTextBlock(txtUnit2Restarttime, "");
            UpdateTextBlock(txtStepUnit1, "");
            UpdateTextBlock(txtStepUnit2, "");


            // Resets the power button image with both value and mask set to 0x00.
            SetImagePowerButton(imgPower, 0x00, 0x00); //Power
        }

        //////////////////////////////////////////////////////////////////////////////////////////
        //제어 모드 UI
        //////////////////////////////////////////////////////////////////////////////////////////
        private void btnSetup3StepIn75_Click(object sender, RoutedEventArgs e)
        {
            // Setpoint 207 may range from 0 to the current value of register 209. recent_data
            // index n holds register 200 + n, and 0.1 turns tenths into ℃, so a raw 250 gives
            // "0~25.0". The scale 10f passed to SetupControllerValue matches that tenths encoding.
            string validRangeStr = string.Format("{0}~{1:F1}", 0.0, controller.recent_data[9] * 0.1);

            SetupControllerValue(sender, "℃", (ushort)207, 10f, Range2Str(validRangeStr, "℃"), 0.0, (controller.recent_data[9] * 0.1));
        }

        private void btnSetup3StepOut75_Click(object sender, RoutedEventArgs e)
        {
            // Setpoint 208 is capped at the current value of register 207.
            string validRangeStr = string.Format("{0:F1}~{1:F1}", 0.0, controller.recent_data[7] * 0.1);

            SetupControllerValue(sender, "℃", (ushort)208, 10f, Range2Str(validRangeStr, "℃"), 0.0, (controller.recent_data[7] * 0.1));
        }
        private void btnSetup4StepIn100_Click(object sender, RoutedEventArgs e)
        {
            // Setpoint 209 lies between registers 207 and 211; with 207 = 200 and 211 = 300, the
            // range reads "20.0~30.0".
            string validRangeStr = string.Format("{0:F1}~{1:F1}", (controller.recent_data[7] * 0.1), (controller.recent_data[11] * 0.1));
            SetupControllerValue(sender, "℃", (ushort)209, 10f, Range2Str(validRangeStr, "℃"), (controller.recent_data[7] * 0.1), (controller.recent_data[11] * 0.1));
        }

        private void btnSetup4StepOut100_Click(object sender, RoutedEventArgs e)
        {
            // Setpoint 210 lies between registers 207 and 209.
            string validRangeStr = string.Format("{0:F1}~{1:F1}", (controller.recent_data[7] * 0.1), (controller.recent_data[9] * 0.1));
            SetupControllerValue(sender, "℃", (ushort)210, 10f, Range2Str(validRangeStr, "℃"), (controller.recent_data[7] * 0.1), (controller.recent_data[9] * 0.1));
        }

        private void btnSetup7StepIn75_Click(object sender, RoutedEventArgs e)
        {
            // Setpoint 211 lies between registers 209 and 213, so the setpoints 207, 209, 211 and
            // 213 form a chain in which each one is bounded by its neighbours.
            string validRangeStr = string.Format("{0:F1}~{1:F1}", (controller.recent_data[9] * 0.1), (controller.recent_data[13] * 0.1));
            SetupControllerValue(sender, "℃", (ushort)211, 10f, Range2Str(validRangeStr, "℃"), (controller.recent_data[9] * 0.1), (controller.recent_data[13] * 0.1));
        }

        private void btnSetup7StepOut75_Click(object sender, RoutedEventArgs e)
        {
            // Setpoint 212 lies between registers 209 and 211; its upper bound is formatted
            // without F1.
            string validRangeStr = string.Format("{0:F1}~{1}", (controller.recent_data[9] * 0.1), (controller.recent_data[11] * 0.1));
            SetupControllerValue(sender, "℃", (ushort)212, 10f, Range2Str(validRangeStr, "℃"), (controller.recent_data[9] * 0.1), (controller.recent_data[11] * 0.1));
        }
        private void btnSetup8StepIn100_Click(object sender, RoutedEventArgs e)
        {
            // Setpoint 213's lower bound is register 211, and its upper bound is the fixed 10
            // rather than a register.
            string validRangeStr = string.Format("{0}~{1:F1}", (controller.recent_data[11] * 0.1), 10);
            SetupControllerValue(sender, "℃", (ushort)213, 10f, Range2Str(validRangeStr, "℃"), (controller.recent_data[11] * 0.1), 10);
        }

        private void btnSetup8StepOut100_Click(object sender, RoutedEventArgs e)
        {
            // Setpoint 214 lies between registers 211 and 213.
            string validRangeStr = string.Format("{0:F1}~{1:F1}", (controller.recent_data[11] * 0.1), (controller.recent_data[13] * 0.1));
            SetupControllerValue(sender, "℃", (ushort)214, 10f, Range2Str(validRangeStr, "℃"), (controller.recent_data[11] * 0.1), (controller.recent_data[13] * 0.1));
        }

        /// <summary>
        /// Registers 201 and 202 are edited as whole hours at scale 1f, from 0 to 60000.
        /// </summary>
        private void btnSetupComp1AccumTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "시간", (ushort)201, 1f, Range2Str("0~60000", "시간"), 0.0, 60000);
        }

        private void btnSetupComp2AccumTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "시간", (ushort)202, 1f, Range2Str("0~60000", "시간"), 0.0, 60000);
        }

        /// <summary>
        /// Uses the same limits as registers 243 and 270.
        /// </summary>
        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            // Scale 10 with limits of -30.0 to 70.0.
            SetupControllerValue(sender, "℃", (ushort)203, 10f, Range2Str("-30.0~70.0", "℃"), -30.0, 70.0);
        }

        /// <summary>
        /// Register 215 is edited in whole minutes, from 0 to 360.
        /// </summary>
        private void btnSetupminimumtime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "분", (ushort)215, 1f, Range2Str("0~360", "분"), 0.0, 360.0);
        }

        /// <summary>
        /// List dialogs take the cached current value, the register, a true flag and the allowed
        /// code/label pairs. For register 216 the codes are 1 and 2, the same ones UpdateUI
        /// decodes.
        /// </summary>
        private void btnSetupControlWay_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();
            listItems.Add(1, "입구온도");
            listItems.Add(2, "출구온도");

            SetupControllerListValue(sender, controller.recent_data[16], (ushort)216, true, listItems);
        }

        private void btnSetupInjUse_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[17], (ushort)217, true, listItems);
        }

        private void btnSetupOPWay_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[18], (ushort)218, true, listItems);
        }

        /// <summary>
        /// Only code 3 is offered for register 219, the single value UpdateUI names.
        /// </summary>
        private void btnSetupCompSpec_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();
            listItems.Add(3, "롤텍");

            SetupControllerListValue(sender, controller.recent_data[19], (ushort)219, true, listItems);
        }

        /// <summary>
        /// Register 220 accepts 1 to 60 minutes, so 0 is outside the range.
        /// </summary>
        private void btnSetupRestarttime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "분", (ushort)220, 1f, Range2Str("1~60", "분"), 1, 60);
        }

        /// <summary>
        /// Register 221 accepts 1 to 100 seconds.
        /// </summary>
        private void btnSetupDeltatime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "초", (ushort)221, 1f, Range2Str("1~100", "초"), 1, 100);
        }

        /// <summary>
        /// Registers 222–225 start at 0: 0 to 180 s for 222 and 0 to 300 s for the other three.
        /// </summary>
        private void btnSetupStep1time_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "초", (ushort)222, 1f, Range2Str("0~180", "초"), 0.0, 180);
        }

        private void btnSetupStep2time_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "초", (ushort)223, 1f, Range2Str("0~300", "초"), 0.0, 300);
        }

        private void btnSetupStep3time_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "초", (ushort)224, 1f, Range2Str("0~300", "초"), 0.0, 300);
        }

        private void btnSetupStep4time_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "초", (ushort)225, 1f, Range2Str("0~300", "초"), 0.0, 300);
        }

        /// <summary>
        /// Register 227 accepts 1 to 250 seconds plus one extra value, 0, labelled with the
        /// localized "unused" text. The last argument passes whether the cached recent_data[27]
        /// currently equals 0.
        /// </summary>
        private void btnSetupstopRetime_Click(object sender, RoutedEventArgs e)
        {

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)227, 1f, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[27] == 0);
        }

        /// <summary>
        /// Register 228 offers 0 and 1 with the localized temperature and time texts.
        /// </summary>
        private void btnSetupStopMode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("temp"));
            listItems.Add(1, Res2Str("time"));

            SetupControllerListValue(sender, controller.recent_data[28], (ushort)228, true, listItems);
        }

        private void btnoilaccumulation_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[29], (ushort)229, true, listItems);
        }

        /// <summary>
        /// Register 231 accepts 0 to 600 seconds, and register 233's limit is derived from it.
        /// </summary>
        private void btnoilaccumulationtime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "초", (ushort)231, 1f, Range2Str("0~600", "초"), 0.0, 600.0);
        }

        /// <summary>
        /// Register 233 is capped one below register 231; with 231 at 600, the range is 0~599.
        /// </summary>
        private void btnoilchecktime_Click(object sender, RoutedEventArgs e)
        {
            string validRangeStr = string.Format("{0}~{1}", 0, (controller.recent_data[31] - 1));
            SetupControllerValue(sender, "초", (ushort)233, 1f, Range2Str(validRangeStr, "초"), 0.0, (controller.recent_data[31] - 1));
        }

        private void btnSetupHPalarm_Click(object sender, RoutedEventArgs e)
        {
            // The HP alarm range starts at register 236 in bar plus 1, and the upper limit passed
            // to the dialog is the fixed 36.0.
            string validRangeStr = string.Format("{0:F1}~{1:F1}", (controller.recent_data[36] * 0.1 + 1.0), 36);
            // With register 236 at raw 20 (2.0 bar), the HP alarm range becomes 3.0~36.0 bar,
            // which keeps HP at least 1 bar above LP.
            SetupControllerValue(sender, "Bar", (ushort)235, 10f, Range2Str(validRangeStr, "Bar"), (controller.recent_data[36] * 0.1 + 1.0), 36.0f);
        }

        private void btnSetupLPalarm_Click(object sender, RoutedEventArgs e)
        {
            // The LP alarm upper limit is register 235 in bar minus 1.
            string validRangeStr = string.Format("{0}~{1:F1}", (-1.0), (controller.recent_data[35] * 0.1 - 1.0));
            // With register 235 at raw 300 (30.0 bar), the LP alarm range becomes -1~29.0 bar; the
            // lower bound has no F1 format, so it shows as -1.
            SetupControllerValue(sender, "Bar", (ushort)236, 10f, Range2Str(validRangeStr, "Bar"), -1.0, (controller.recent_data[35] * 0.1 - 1.0));
        }

        /// <summary>
        /// Registers 240 and 241 share the range 0.0 to 150.0 ℃ in tenths.
        /// </summary>
        private void btnSetupDischargeTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", (ushort)240, 10f, Range2Str("0.0~150.0", "℃"), 0.0f, 150.0f);
        }

        private void btnSetupDischargeTempControl_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", (ushort)241, 10f, Range2Str("0.0~150.0", "℃"), 0.0f, 150.0f);
        }

        /// <summary>
        /// Register 242 is an on/off choice between 0 and 1.
        /// </summary>
        private void btnsubcooledSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[42], (ushort)242, true, listItems);
        }

        private void btnsubcooledalarmtemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", (ushort)243, 10f, Range2Str("-30.0~70.0", "℃"), -30.0f, 70.0f);
        }

        /// <summary>
        /// The dialog's unit follows the cached register 256 (recent_data[56]): 0 edits in bar and
        /// 1 in ℃, both within -9.9 to 9.9 at scale 10. Any other value opens no dialog.
        /// </summary>
        private void btnSetupLP1_Click(object sender, RoutedEventArgs e)
        {

            if (controller.recent_data[56] == 0)
            {
                SetupControllerValue(sender, "Bar", (ushort)244, 10f, Range2Str("-9.9~9.9", "Bar"), -9.9, 9.9);
            }
            else if (controller.recent_data[56] == 1)
            {
                SetupControllerValue(sender, "℃", (ushort)244, 10f, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
            }
        }
        /// <summary>
        /// Register 245 uses the same unit rule.
        /// </summary>
        private void btnSetupHP1_Click(object sender, RoutedEventArgs e)
        {

            if (controller.recent_data[56] == 0)
            {
                SetupControllerValue(sender, "Bar", (ushort)245, 10f, Range2Str("-9.9~9.9", "Bar"), -9.9, 9.9);
            }
            else if (controller.recent_data[56] == 1)
            {
                SetupControllerValue(sender, "℃", (ushort)245, 10f, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
            }
        }
        /// <summary>
        /// Register 246 uses the same unit rule.
        /// </summary>
        private void btnSetupLP2_Click(object sender, RoutedEventArgs e)
        {

            if (controller.recent_data[56] == 0)
            {
                SetupControllerValue(sender, "Bar", (ushort)246, 10f, Range2Str("-9.9~9.9", "Bar"), -9.9, 9.9);
            }
            else if (controller.recent_data[56] == 1)
            {
                SetupControllerValue(sender, "℃", (ushort)246, 10f, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
            }
        }

        /// <summary>
        /// Register 247 uses the same unit rule.
        /// </summary>
        private void btnSetupHP2_Click(object sender, RoutedEventArgs e)
        {

            if (controller.recent_data[56] == 0)
            {
                SetupControllerValue(sender, "Bar", (ushort)247, 10f, Range2Str("-9.9~9.9", "Bar"), -9.9, 9.9);
            }
            else if (controller.recent_data[56] == 1)
            {
                SetupControllerValue(sender, "℃", (ushort)247, 10f, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
            }
        }

        /// <summary>
        /// Registers 248 and 249 are always edited in ℃, matching UpdateUI, which never shows them
        /// in bar.
        /// </summary>
        private void btnSetupDischarge1Val_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", (ushort)248, 10f, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupDischarge2Val_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", (ushort)249, 10f, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// Register 250 opens a dialog only when the cached register 256 is 0 or 1; both cases edit
        /// in ℃ within -9.9 to 9.9.
        /// </summary>
        private void btnSetupControl_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[56] == 0)
            {
                SetupControllerValue(sender, "℃", (ushort)250, 10f, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
            }
            else if (controller.recent_data[56] == 1)
            {
                SetupControllerValue(sender, "℃", (ushort)250, 10f, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
            }
        }

        /// <summary>
        /// Registers 251–255 are whole numbers from 0 to 360 at scale 1, all in seconds except 253,
        /// which counts times (번).
        /// </summary>
        private void btnSetupflowwater_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "초", (ushort)251, 1, Range2Str("0~360", "초"), 0.0, 360.0);
        }

        private void btnSetupoillevel_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "초", (ushort)252, 1, Range2Str("0~360", "초"), 0.0, 360.0);
        }

        private void btnSetupLPCount_Click(object sender, RoutedEventArgs e)
        {

            SetupControllerValue(sender, "번", (ushort)253, 1, Range2Str("0~360", "번"), 0.0, 360.0);
        }
        private void btnSetupHPalarmTime_Click(object sender, RoutedEventArgs e)
        {

            SetupControllerValue(sender, "초", (ushort)254, 1, Range2Str("0~360", "초"), 0.0, 360.0);
        }

        private void btnSetupdistraintalarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "초", (ushort)255, 1, Range2Str("0~360", "초"), 0.0, 360.0);
        }

        /// <summary>
        /// Register 256 switches between pressure (0) and temperature (1). The next snapshot that
        /// carries the new value makes UpdateUI rename sensors 1–4 and change their units.
        /// </summary>
        private void btnSetAIsensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();
            listItems.Add(0, "압력");
            listItems.Add(1, "온도");

            SetupControllerListValue(sender, controller.recent_data[56], (ushort)256, true, listItems);
        }

        /// <summary>
        /// Registers 257–259 are on/off choices; each list holds 0 and 1 with the localized
        /// unused/used texts.
        /// </summary>
        private void btnSetComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[57], (ushort)257, true, listItems);
        }

        private void btnSetComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[58], (ushort)258, true, listItems);
        }

        private void btnablationfunction_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[59], (ushort)259, true, listItems);
        }

        /// <summary>
        /// Register 260's lower bound is register 261; with 261 at raw -50, the range is -5.0~70.0.
        /// </summary>
        private void btnSetupTempupperlimit_Click(object sender, RoutedEventArgs e)
        {
            string validRangeStr = string.Format("{0:F1}~{1:F1}", (controller.recent_data[61] * 0.1), 70);
            SetupControllerValue(sender, "℃", (ushort)260, 10f, Range2Str(validRangeStr, "℃"), (controller.recent_data[61] * 0.1), 70);
        }

        /// <summary>
        /// Register 261's upper bound is register 260; with 260 at raw 400, the range is
        /// -30.0~40.0.
        /// </summary>
        private void btnSetupTempLowerlimit_Click(object sender, RoutedEventArgs e)
        {
            string validRangeStr = string.Format("{0:F1}~{1:F1}", (-30.0), (controller.recent_data[60] * 0.1));
            SetupControllerValue(sender, "℃", (ushort)261, 10f, Range2Str(validRangeStr, "℃"), -30, (controller.recent_data[60] * 0.1));
        }

        /// <summary>
        /// Registers 262 and 263 are whole percentages from 0 to 100.
        /// </summary>
        private void btnSetupRecodeoutput1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", (ushort)262, 1f, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupRecodeoutput2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", (ushort)263, 1f, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// Register 264 is edited in tenths of ℃, within -9.9 to 9.9.
        /// </summary>
        private void btnSetupRecodeInput_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", (ushort)264, 10f, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// Registers 268 and 269 follow the same rule as register 227: 1 to 250 seconds, plus 0 for
        /// unused, which UpdateUI shows as 사용안함.
        /// </summary>
        private void btnSetupHpalarmchecktime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)268, 1f, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[68] == 0);
        }

        private void btnSetupLpalarmchecktime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)269, 1f, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[69] == 0);
        }

        /// <summary>
        /// Register 270 uses the same -30.0 to 70.0 ℃ limits as register 203.
        /// </summary>
        private void btnExternalcontroltemperature_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", (ushort)270, 10f, Range2Str("-30.0~70.0", "℃"), -30.0f, 70.0f);
        }

        /// <summary>
        /// Register 272 chooses manual (0) or automatic (1), using the localized texts.
        /// </summary>
        private void btnSetupPumpControl_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listItems = new SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("manual"));
            listItems.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[72], (ushort)272, true, listItems);
        }
    }
}
