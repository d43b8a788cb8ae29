/*
 * Shows one controller's live status and settings, and lets an authorised user change those
 * settings. UpdateUI takes a raw register block and decodes fixed register addresses into the
 * clock, the output and warning LEDs, readings, setpoints, timers and counters. It then passes
 * four live readings to UpdateRealtimeGraph, which trims and appends the four plot series on the
 * plotter's dispatcher. Each setup click handler passes a register address, unit, scale and
 * allowed range to helpers such as SetupControllerValue, and reads current values from
 * controller.recent_data, where the index is always the register address minus 200. Init must run
 * after InitializeComponent, because it binds the series to realtimePlotter and fetches the fan
 * storyboard from Resources.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ET_CYVITIX_V110.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ET_CYVITIX_V110 : BaseDetailView
    {
        /// <summary>
        /// Four parallel plot series, one for each line graph added in Init: control temperature,
        /// control humidity, discharge 1 and discharge 2. UpdateRealtimeGraphCall adds to all four
        /// together and removes from all four together. They therefore keep the same length, and
        /// each index describes one shared timestamp.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        /// <summary>
        /// Line colours for the four series, indexed the same way as rtgraph_col1 to rtgraph_col4.
        /// They are only read when Init adds the graphs, so changing them later has no effect on
        /// lines already plotted.
        /// </summary>
        private Color[] rt_colors;
        /// <summary>
        /// Fan animation fetched from the control's Resources in Init. It is begun and stopped only
        /// through UpdateStoryBoard, so it is always driven on the storyboard's own thread.
        /// </summary>
        private System.Windows.Media.Animation.Storyboard sbRunFan;
        /// <summary>
        /// Last fan output bit seen by UpdateUI. The storyboard is begun or stopped only when this
        /// value flips, so a running animation is not restarted on every refresh. InitializeUI sets
        /// it back to false and stops the animation.
        /// </summary>
        private bool bRunFan = false;

        #region 생성자
        /// <summary>
        /// Constructor without arguments. It builds the XAML and the graph series but does not
        /// assign controller or the controller name text, so only display code that needs no
        /// controller can work on an instance made this way.
        /// </summary>
        public DV_ET_CYVITIX_V110()
        {
            InitializeComponent();

            this.Init();
        }


        /// <summary>
        /// Signature used to call ShowGrid again through the row's dispatcher when the caller is on
        /// another thread.
        /// </summary>
        private delegate void ShowButtonDelegate(RowDefinition control, bool b);
        /// <summary>
        /// Collapses or reveals a grid row by setting its height to 0 or to 60 device-independent
        /// pixels. When the caller is not on the row's thread, the method queues itself with
        /// BeginInvoke and returns at once. The height then changes on a later dispatcher pass, not
        /// before the method returns.
        /// </summary>
        private void ShowGrid(RowDefinition control, bool b)
        {
            if (control.CheckAccess() == true)
            {
                if (b == true)
                    control.Height = new GridLength(60.0);
                else
                    control.Height = new GridLength(0.0);

            }
            else
            {
                // BeginInvoke does not wait, so when this path is taken the new height appears
                // only after the current caller, for example UpdateUI, has moved on.
                control.Dispatcher.BeginInvoke(new ShowButtonDelegate(ShowGrid), control, b);
            }
        }

        /// <summary>
        /// Main constructor. It shows controllerName in txtDetailController, stores the controller
        /// whose recent_data and IsRunning the handlers read, and then builds the graph series.
        /// </summary>
        public DV_ET_CYVITIX_V110(Common.Controller ctrl, string controllerName)
        {
            this.InitializeComponent();

            this.UpdateTextBlock(txtDetailController, controllerName);

            // controller has to be set before any setup handler, the schedule dialog or
            // imgPower_MouseUp runs, because they read controller.recent_data or
            // controller.IsRunning.
            this.controller = ctrl;

            this.Init();
        }

        /// <summary>
        /// Builds the four colours and the empty series, and binds each series to realtimePlotter
        /// as a line of thickness 2 labelled with a resource string. It then moves the legend to
        /// the right and fetches sbRunFan. It relies on InitializeComponent having created
        /// realtimePlotter and loaded Resources, which is why both constructors call it afterwards.
        /// </summary>
        private void Init()
        {
            rt_colors = new Color[4];
            rt_colors[0] = Color.FromRgb(255, 0, 0); // 빨간색
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);

            // The series start empty. Points appear only once UpdateUI has called
            // UpdateRealtimeGraph.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            // The order matters. UpdateRealtimeGraphCall puts value1 to value4 into col1 to col4,
            // and UpdateUI passes current temperature, current humidity, discharge 1 and discharge
            // 2 in that order, which matches these four labels.
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("control_temper"));
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("control_humi"));
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("discharge1"));
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("discharge2"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // This is a direct cast, so a resource entry of another type throws here while the
            // view is being built.
            this.sbRunFan = (System.Windows.Media.Animation.Storyboard)this.Resources["sbRunFan"];
        }

        /// <summary>
        /// Begins (b true) or stops the storyboard on the thread that owns it. It marshals through
        /// BeginInvoke when needed, following the same pattern as ShowGrid.
        /// </summary>
        private void UpdateStoryBoard(System.Windows.Media.Animation.Storyboard sb, Boolean b)
        {
            if (sb.CheckAccess() == true)
            {
                UpdateSotryBoardCall(sb, b);
            }
            else
            {
                sb.Dispatcher.BeginInvoke(new Action<System.Windows.Media.Animation.Storyboard, bool>(UpdateSotryBoardCall), sb, b);
            }
        }

        /// <summary>
        /// Begin starts the animation from its beginning. Stop ends it and returns the animated
        /// properties to their base values, so the fan image comes to rest.
        /// </summary>
        private void UpdateSotryBoardCall(System.Windows.Media.Animation.Storyboard sb, Boolean b)
        {
            if (b == true)
                sb.Begin();
            else
                sb.Stop();
        }

        /// <summary>
        /// Wraps one series in an EnumerableDataSource. The source maps each item's Date through
        /// dateAxis to the x coordinate and its Rate to the y coordinate. The graph is never
        /// rebuilt afterwards, so all later additions and removals reach the plot through the
        /// collection handed in here.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> old_ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // The lambda reads dateAxis each time a point is mapped. The axis therefore has to
            // exist whenever points are plotted, not only when the source is created.
            old_ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            old_ds.SetYMapping(ci => ci.Rate);

            return old_ds;
        }
        #endregion

        /// <summary>
        /// Decodes one register block from the controller and refreshes the whole view. Word fields
        /// are read by register address through Util.CalAddress. Bit fields use
        /// mGetConverterAddressPos(address) + 1 to reach one byte, and the other byte of the same
        /// register sits at that position - 1. The four live values collected on the way go to the
        /// graph only at the very end, so an exception partway through leaves this block without a
        /// graph point.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // On null or empty input nothing is cleared, and the values from the last good block
            // stay on screen.
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            byte[] val = new byte[2];
            // i16Temp holds signed registers such as temperatures, alarms and calibrations, which
            // can go below zero. u16Temp holds counters, timers, countdowns and selectors.
            short i16Temp;
            ushort u16Temp;
            int Position = 0;
            string str = string.Empty;
            string strTemp = string.Empty;

            /// 시간 출력
            {
                // Date and time come from registers 200 to 205. The registers run hour, minute,
                // second, day, month, year, and the text is built year first. Each part is padded
                // to two digits, so hour 9, minute 5 and second 0 print as 09:05:00. The year
                // register holds only its last two digits, and the literal "20" is put in front of
                // it.
                u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 205); // 년
                str = string.Format("20{0:D2}/", u16Temp);

                u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 204); // 월
                str += string.Format("{0:D2}/", u16Temp);

                u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 203); // 일
                str += string.Format("{0:D2} ", u16Temp);

                u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 200);// 시
                str += string.Format("{0:D2}:", u16Temp);

                u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 201);// 분
                str += string.Format("{0:D2}:", u16Temp);

                u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 202);// 초
                str += string.Format("{0:D2}", u16Temp);

                this.UpdateTextBlock(txtDate, str);
            }

            // This byte of register 207 carries eight output bits, and each SetLEDForSystem call
            // below tests one mask against it. Bit 0x01 also drives the fan animation.
            Position = Util.CalAddress.mGetConverterAddressPos(207) + 1;    // 운전Data 출력 bit High
            SetLEDForSystem(data[Position], 0x01, imgOutputFan);
            SetLEDForSystem(data[Position], 0x02, imgOutputSV);
            SetLEDForSystem(data[Position], 0x04, imgOutputComp);
            SetLEDForSystem(data[Position], 0x08, imgOutputTemperDamper);
            SetLEDForSystem(data[Position], 0x10, imgOutputHumiDamper);
            SetLEDForSystem(data[Position], 0x20, imgOutputHumi);
            SetLEDForSystem(data[Position], 0x40, imgOutputDehumi);
            SetLEDForSystem(data[Position], 0x80, imgOutputInjection1);
            // Only a change of bit 0x01 touches the storyboard. For example, with bRunFan false
            // and a byte of 0x05, the bit is set, so bRunFan becomes true and the animation
            // begins. A following block with 0x05 again does nothing.
            if (this.bRunFan != ((data[Position] & 1) > 0))
            {
                this.bRunFan = ((data[Position] & 1) > 0);
                this.UpdateStoryBoard(this.sbRunFan, this.bRunFan);
            }

            // Register 208 adds one more output bit, 0x01, for the second injection LED. No other
            // bit of this byte is read here.
            Position = Util.CalAddress.mGetConverterAddressPos(208) + 1;    // 운전Data 출력 bit High
            SetLEDForSystem(data[Position], 1, imgOutputInjection2);

            // Signed tenths printed with one decimal. A raw 253 reads 25.3℃ and a raw -15 reads
            // -1.5℃.
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 213); // 온도값(표시값)
            this.UpdateTextBlock(txtTemper1, string.Format("{0:F1}℃", i16Temp * 0.1));

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 214); // 습도값(표시값)
            this.UpdateTextBlock(txtHumi1, string.Format("{0:F1}%", i16Temp * 0.1));

            // Analog output levels are shown as whole percent with no scaling. Later in this same
            // call, an AO setting of 0 overwrites this text with "-".
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 215); // 1번 AO 출력값(100%)
            this.UpdateTextBlock(txtAO1, string.Format("{0}%", i16Temp));

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 216); // 2번 AO 출력값(100%)
            this.UpdateTextBlock(txtAO2, string.Format("{0}%", i16Temp));

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 217); // 3번 AO 출력값(100%)
            this.UpdateTextBlock(txtAO3, string.Format("{0}%", i16Temp));

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 218); // 4번 AO 출력값(100%)
            this.UpdateTextBlock(txtAO4, string.Format("{0}%", i16Temp));

            // Discharge 1 and discharge 2 are kept in variables as well as shown, because they
            // become series 3 and 4 of the graph.
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 220); // 토출1온도값(표시값)
            var curdischarge1 = i16Temp * 0.1;
            this.UpdateTextBlock(txtCurDischarge1, string.Format("{0:F1}℃", curdischarge1));

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 221); // 토출2온도값(표시값)
            var curdischarge2 = i16Temp * 0.1;
            this.UpdateTextBlock(txtCurDischarge2, string.Format("{0:F1}℃", curdischarge2));

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 226); // 보조센서온도(표시값)
            this.UpdateTextBlock(txtTemper2, string.Format("{0:F1}℃", i16Temp * 0.1));

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 227); // 보조센서습도(표시값)
            this.UpdateTextBlock(txtHumi2, string.Format("{0:F1}%", i16Temp * 0.1));

            // Registers 228 and 229 are shown in txtCurTemper and txtCurHumi and also feed series
            // 1 and 2 of the graph. Registers 213 and 214 above are only shown, not graphed.
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 228);
            var curtemper = i16Temp * 0.1;
            this.UpdateTextBlock(txtCurTemper, string.Format("{0:F1}℃", curtemper));

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
            var curhumi = i16Temp * 0.1;
            this.UpdateTextBlock(txtCurHumi, string.Format("{0:F1}%", curhumi));

            // Damper openings are unsigned whole percent with no scaling.
            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 230); // 현재온도DA개도(100%)
            this.UpdateTextBlock(txtCurTemperDamper, string.Format("{0}%", u16Temp));

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 231); // 현재습도DA개도(100%)
            this.UpdateTextBlock(txtCurHumiDamper, string.Format("{0}%", u16Temp));

            // A countdown of 0 hides the compressor restart panel. Any other value shows the panel
            // with the number followed by the sec text, so 45 shows 45 plus that text.
            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 232); // 가동 카운트다운값
            if (u16Temp == 0)
                this.ShowControl(stkCompRestart, false);
            else
            {
                this.ShowControl(stkCompRestart, true);
                this.UpdateTextBlock(txtCompRestartTime, string.Format("{0}{1}", u16Temp, Res2Str("sec")));
            }

            // The run/stop state comes from this byte of register 244. It is passed with 1, the
            // same address and 1 that imgPower_MouseUp uses when it writes the power value.
            Position = Util.CalAddress.mGetConverterAddressPos(244) + 1;
            this.SetImagePowerButton(imgPower, data[Position], 1); // 운전/정지 제어 0000 : 정지, 0001 : 운전

            // Warning bits span registers 245 and 246. Position first points at the byte carrying
            // bits 0 to 7. The --Position below then moves to the other byte of the same register
            // for bits 8 to 15, and the + 1 byte of register 246 gives bits 16 to 21.
            Position = Util.CalAddress.mGetConverterAddressPos(245) + 1;
            SetLEDForWarning(data[Position], 1, imgWarnAirblower); // +0 : C_BIT00	송풍기ON
            SetLEDForWarning(data[Position], 2, imgWarnComp);  // +0 : C_BIT01	컴프레셔ON
            SetLEDForWarning(data[Position], 4, imgWarnLP); // +0:C_BIT02	저압압력스위치 발생
            SetLEDForWarning(data[Position], 8, imgWarnHP); // +0:C_BIT03	고압압력스위치 발생
            SetLEDForWarning(data[Position], 0x10, imgWarnCompOverheat); // +0:C_BIT04	C_BIT05	컴프리셔과부하 발생
            SetLEDForWarning(data[Position], 0x20, imgWarnTemperDamper); // +0:C_BIT05	온도DA 과개도ON상태
            SetLEDForWarning(data[Position], 0x40, imgWarnHumiDamper); // +0:C_BIT06	습도DA 과개도ON상태
            SetLEDForWarning(data[Position], 0x80, imgWarnHumi); // +0:C_BIT07	가습 경보 발생

            // Stepping back one byte reaches bits 8 to 15. Like the + 1 above, this assumes the
            // two bytes of each register sit next to each other, with the low bits at the higher
            // index.
            --Position;
            SetLEDForWarning(data[Position], 1, imgWarnDehumi); // +1:C_BIT08	제습 경보
            SetLEDForWarning(data[Position], 2, imgWarnLPUnstable); // +1:C_BIT09	저압압력 SW	불안정
            SetLEDForWarning(data[Position], 4, imgWarnLowTemper); // +1:C_BIT10	저온도 경보
            SetLEDForWarning(data[Position], 8, imgWarnHighTemper); // +1:C_BIT11 고온도 경보
            SetLEDForWarning(data[Position], 0x10, imgWarnLowHumi); // +1:C_BIT12	저습도 경보
            SetLEDForWarning(data[Position], 0x20, imgWarnHighHumi); // +1:C_BIT13	고습도 경보
            SetLEDForWarning(data[Position], 0x40, imgWarnSensor1Temper); // +1:C_BIT14	센서 고장(온도 센서)
            SetLEDForWarning(data[Position], 0x80, imgWarnSensor1Humi); // +1:C_BIT15	센서 고장(습도 센서)

            Position = Util.CalAddress.mGetConverterAddressPos(246) + 1;
            SetLEDForWarning(data[Position], 1, imgWarnSensor2Temper); // +2:C_BIT16	보조 온도 센서 고장
            SetLEDForWarning(data[Position], 2, imgWarnSensor2Humi); // +2:C_BIT17	보조 습도 센서 고장
            SetLEDForWarning(data[Position], 4, imgWarnDischarge1); // +2:C_BIT18 토출1센서 고장
            SetLEDForWarning(data[Position], 8, imgWarnDischarge2); // +2:C_BIT19 토출2센서 고장
            SetLEDForWarning(data[Position], 0x10, imgWarnDischarge1Overheat); // +2:C_BIT20	토출1 과열
            SetLEDForWarning(data[Position], 0x20, imgWarnDischarge2Overheat); // +2:C_BIT21	토출2 과열

            // Timer settings in seconds. A value of 0 means the feature is off and shows the
            // unused text. Any other value is the plain number plus the sec text, so 30 shows 30
            // plus that text. The matching setup handler passes 0 as its special value, and that
            // is the same marker tested here.
            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 248); // 가동복귀시간설정
            if (u16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0}{1}", u16Temp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupOutageRecovery, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 249); // 정지지연시간설정
            if (u16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0}{1}", u16Temp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupStopDelay, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 250); // 압축기 ON 지연 시간 설정(compressor delay time)
            if (u16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0}{1}", u16Temp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupCompDelay, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 251); // 압축기 OFF 후 ON 가능 시간 설정(compressor restart time)
            if (u16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0}{1}", u16Temp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupCompRestart, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 253); // Pump Down Delay Time
            if (u16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0}{1}", u16Temp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupPumpDown, strTemp);

            // The off marker for temperature alarms is -201 rather than 0, because 0.0℃ lies
            // inside the allowed -20.0 to 80.0 range. Any other raw value is shown in tenths, so
            // 350 shows 35.0℃.
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 254); // High Temperature alarm
            if (i16Temp == -201)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupAlarmHighTemper, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 255); // Low Temperature alarm
            if (i16Temp == -201)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupAlarmLowTemper, strTemp);

            // Humidity alarms use -1 as the off marker. It sits one tenth below the 0.0% minimum,
            // so 0.0% stays a valid threshold.
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 256); // High Humidity Alarm
            if (i16Temp == -1)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0:F1}%", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupAlarmHighHumi, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 257); // Low Humidity Alarm
            if (i16Temp == -1)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0:F1}%", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupAlarmLowHumi, strTemp);

            // The temperature and humidity setpoints and the temperature differential have no off
            // marker and are always shown in tenths.
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 258);// 설정온도
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupTemper, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 259);// 설정습도
            strTemp = string.Format("{0:F1}%", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupHumi, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 260);// 설정온도차이값
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupTemperDev, strTemp);

            // The humidify and dehumidify deviations treat 0 as off. Their handlers allow only 0.1
            // to 10.0 and pass 0 as the special value, so a stored 0 can only mean unused.
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 261);// 설정습도가습편차
            if (i16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0:F1}%", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupHumiDev, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 262);// 설정습도제습편차
            if (i16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0:F1}%", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupDehumiDev, strTemp);

            // Each warning's alarm delay follows the same timer rule as above: 0 is unused,
            // anything else is whole seconds. The setup handlers for registers 287 to 298 pass 0
            // as their special value.
            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 287);// 환풍기ON 경보
            if (u16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0}{1}", u16Temp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupAlarmAirblower, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 288);// 저압 스위치 경보
            if (u16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0}{1}", u16Temp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupAlarmLP, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 289);// 고압 스위치 경보
            if (u16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0}{1}", u16Temp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupAlarmHP, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 290);// 컴프레셔ON 경보
            if (u16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0}{1}", u16Temp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupAlarmComp, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 291);// 압축기 과부하 경보
            if (u16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0}{1}", u16Temp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupAlarmCompOverheat, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 292);// 온도 댐퍼 ON 경보
            if (u16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0}{1}", u16Temp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupAlarmTemperDamper, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 293);// 습도 댐퍼 ON 경보
            if (u16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0}{1}", u16Temp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupAlarmHumiDamper, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 294);// 가습기 장애 발생
            if (u16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0}{1}", u16Temp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupAlarmHumi, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 295);// 제습 발생
            if (u16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0}{1}", u16Temp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupAlarmDehumi, strTemp);

            // Register 298 is shown in txtSetupAlarmRemote and follows the same timer rule.
            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 298);
            if (u16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0}{1}", u16Temp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupAlarmRemote, strTemp);

            // Calibration offsets are signed tenths and have no off marker, so a raw -12 shows
            // -1.2℃ and a raw 0 shows 0.0℃.
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 305);// 센서1온도 교정값
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupSensor1TemperCal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 306);// 센서1습도 교정값
            strTemp = string.Format("{0:F1}%", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupSensor1HumiCal, strTemp);

            // Run-time counters are unsigned whole hours, so they can show at most 65535.
            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 307); // 환풍기 가동시간
            strTemp = string.Format("{0}{1}", u16Temp, Res2Str("hours"));
            this.UpdateTextBlock(txtAccumAirblower, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 308); // 컴프레셔 가동시간
            strTemp = string.Format("{0}{1}", u16Temp, Res2Str("hours"));
            this.UpdateTextBlock(txtAccumComp, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 309); // 온도댐퍼 가동시간
            strTemp = string.Format("{0}{1}", u16Temp, Res2Str("hours"));
            this.UpdateTextBlock(txtAccumTemperDamper, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 310); // 습도댐퍼 가동시간
            strTemp = string.Format("{0}{1}", u16Temp, Res2Str("hours"));
            this.UpdateTextBlock(txtAccumHumiDamper, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 311); // 가습 가동 시간
            strTemp = string.Format("{0}{1}", u16Temp, Res2Str("hours"));
            this.UpdateTextBlock(txtAccumHumi, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 312); // 제습가동 시간
            strTemp = string.Format("{0}{1}", u16Temp, Res2Str("hours"));
            this.UpdateTextBlock(txtAccumDehumi, strTemp);

            // AO assignment selector: 0 is unused, 1 is temperature and 2 is humidity. On 0, the
            // live AO1 text written earlier in this call is replaced by "-". This block must
            // therefore stay after the AO value block, or the dash would be overwritten by a
            // percentage.
            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 318); // AO 출력1 설정
            if (u16Temp == 0)
            {
                strTemp = Res2Str("unused");
                this.UpdateTextBlock(txtAO1, "-");
            }
            else if (u16Temp == 1)
                strTemp = Res2Str("temper");
            else if (u16Temp == 2)
                strTemp = Res2Str("humi");
            this.UpdateTextBlock(txtSetupAO1, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 319); // AO 출력2 설정
            if (u16Temp == 0)
            {
                strTemp = Res2Str("unused");
                this.UpdateTextBlock(txtAO2, "-");
            }
            else if (u16Temp == 1)
                strTemp = Res2Str("temper");
            else if (u16Temp == 2)
                strTemp = Res2Str("humi");
            this.UpdateTextBlock(txtSetupAO2, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 320); // AO 출력3 설정
            if (u16Temp == 0)
            {
                strTemp = Res2Str("unused");
                this.UpdateTextBlock(txtAO3, "-");
            }
            else if (u16Temp == 1)
                strTemp = Res2Str("temper");
            else if (u16Temp == 2)
                strTemp = Res2Str("humi");
            this.UpdateTextBlock(txtSetupAO3, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 321); // AO 출력4 설정
            if (u16Temp == 0)
            {
                strTemp = Res2Str("unused");
                this.UpdateTextBlock(txtAO4, "-");
            }
            else if (u16Temp == 1)
                strTemp = Res2Str("temper");
            else if (u16Temp == 2)
                strTemp = Res2Str("humi");
            this.UpdateTextBlock(txtSetupAO4, strTemp);

            // AO calibrations are signed whole percent, not tenths, which matches the scale of 1
            // passed by the AO calibration handlers.
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 322); // AO 출력1 교정값
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(txtSetupAO1Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 323);// AO 출력2 교정값
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(txtSetupAO2Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 324);// AO 출력3 교정값
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(txtSetupAO3Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 325);// AO 출력4 교정값
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(txtSetupAO4Cal, strTemp);

            // Damper lower and upper opening limits are in whole percent. Each setup handler
            // bounds one limit by the other's current value from recent_data.
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 326);// 온도DA 하한 개도 설정값
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(txtSetupTemperDamperLower, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 327);// 온도DA 상한 개도 설정값
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(txtSetupTemperDamperUpper, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 328);// 습도DA 하한 개도 설정값
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(txtSetupHumiDamperLower, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 329);// 습도DA 상한 개도 설정값
            strTemp = string.Format("{0}%", i16Temp);
            this.UpdateTextBlock(txtSetupHumiDamperUpper, strTemp);

            // The damper control setpoints and deviations are signed tenths, in the same units as
            // the main setpoints.
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 334);// 온도DA 설정온도
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupTemperDamper, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 335);// 온도DA 편차값
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupTemperDamperDev, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 336);// 습도DA 설정습도
            strTemp = string.Format("{0:F1}%", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupHumiDamper, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 337);// 습도DA 편차값
            strTemp = string.Format("{0:F1}%", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupHumiDamperDev, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 342);// 센서2온도 교정값
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupSensor2TemperCal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 343);// 센서2습도 교정값
            strTemp = string.Format("{0:F1}%", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupSensor2HumiCal, strTemp);

            // Both values 0 and 1 are mapped to text, and btnSetupAirblowType_Click offers the
            // same two choices for register 344.
            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 344);// 송풍기 운전 선택
            if (u16Temp == 0)
                strTemp = Res2Str("manual");
            else if (u16Temp == 1)
                strTemp = Res2Str("auto");
            this.UpdateTextBlock(txtSetupAirblowType, strTemp);

            // The displayed sensor number is one higher than the stored value: raw 0 shows sensor
            // 1 and raw 1 shows sensor 2.
            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 345);// 온도제어 센서선택
            if (u16Temp == 0)
                strTemp = Res2Str("sensor") + "1";
            else if (u16Temp == 1)
                strTemp = Res2Str("sensor") + "2";
            this.UpdateTextBlock(txtSetupTemperControl, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 346);// 습도제어 센서선택
            if (u16Temp == 0)
                strTemp = Res2Str("sensor") + "1";
            else if (u16Temp == 1)
                strTemp = Res2Str("sensor") + "2";
            this.UpdateTextBlock(txtSetupHumiControl, strTemp);

            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 347);// 압축기 정지 조건 선택
            if (u16Temp == 0)
                strTemp = Res2Str("indivisual");
            else if (u16Temp == 1)
                strTemp = Res2Str("temper_humi");
            this.UpdateTextBlock(txtSetupCompStop, strTemp);

            // ON/OFF is a literal string, not a resource lookup, both here and in
            // btnSetupDamperControlType_Click.
            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 350);// 댐퍼 개도 제어방식 설정
            if (u16Temp == 0)
                strTemp = "ON/OFF";
            else if (u16Temp == 1)
                strTemp = Res2Str("proportion");
            this.UpdateTextBlock(txtSetupDamperControlType, strTemp);

            // This setting is a count rather than a time. A value of 0 is unused, and anything
            // else is the number followed by the count text.
            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 351);// 저압SW 불안정 횟수
            if (u16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0}{1}", u16Temp, Res2Str("count"));
            this.UpdateTextBlock(txtSetupAlarmLPUnstable, strTemp);

            // Injection output mode: 0 is unused, 1 is time and 2 is temperature, the same list
            // btnSetupInjectionOutput_Click offers.
            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 352);// 인젝션 출력
            if (u16Temp == 0)
                strTemp = Res2Str("unused");
            else if (u16Temp == 1)
                strTemp = Res2Str("time");
            else if (u16Temp == 2)
                strTemp = Res2Str("temper");
            this.UpdateTextBlock(txtSetupInjectionOutput, strTemp);

            // Compressor stop and injection output temperatures treat 0 as off. Their handlers
            // allow 0.1 to 150.0, so 0.0 can never be entered as a real value.
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 353);// 압축기1 정지온도
            if (i16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupComp1StopTemper, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 354);// 인젝션1 출력설정 온도
            if (i16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupInjection1OutputTemper, strTemp);

            // Stop deviations have no off marker and are always shown in tenths.
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 355);// 인젝션1 정지 편차 설정
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupInjection1StopDev, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 356);// 압축기2 정지온도
            if (i16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupComp2StopTemper, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 357);// 인젝션2 출력설정 온도
            if (i16Temp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupInjection2OutputTemper, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 358);// 인젝션2 정지 편차 설정
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupInjection2StopDev, strTemp);

            // The injection delay has no unused case and is shown in seconds even when it is 0.
            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 359);// 인젝션 출력 지연시간 설정
            strTemp = string.Format("{0}{1}", u16Temp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupInjectionDelay, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 360);// 토출1 보정값
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupDischarge1Cal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 361);// 토출2 보정값
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(txtSetupDischarge2Cal, strTemp);

            // Subcooling calibration, setpoint and deviation are all tenths. Only the setpoint and
            // deviation rows are hidden when subcooling control is off.
            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 362);// 과냉각 보정값
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(txtSubcoolingCal, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 363);// 과냉각 설정
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(txtSubcoolingSet, strTemp);

            i16Temp = Util.CalAddress.mGetConverterAddrToInt16(data, 364);// 과냉각 편차
            strTemp = string.Format("{0:F1}℃", i16Temp * 0.1);
            this.UpdateTextBlock(txtSubcoolingDev, strTemp);

            // A subcooling control value of 0 collapses rdfSet and rdfDev to zero height, and 1
            // restores them to 60. The change goes through ShowGrid, which marshals onto the rows'
            // thread when needed.
            u16Temp = Util.CalAddress.mGetConverterAddrToUInt16(data, 365);// 과냉각 제어
            if (u16Temp == 0)
            {
                strTemp = Res2Str("unused");
                this.ShowGrid(rdfSet, false);
                this.ShowGrid(rdfDev, false);
            }
            else if (u16Temp == 1)
            {
                strTemp = Res2Str("used");
                this.ShowGrid(rdfSet, true);
                this.ShowGrid(rdfDev, true);
            }
            this.UpdateTextBlock(txtSubcoolingCtrl, strTemp);

            // Last step: the four readings go to the graph in series order, which is current
            // temperature, current humidity, discharge 1, discharge 2.
            this.UpdateRealtimeGraph(curtemper, curhumi, curdischarge1, curdischarge2);
        }

        /// <summary>
        /// Signature for queueing UpdateRealtimeGraphCall on the plotter's dispatcher.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4);
        /// <summary>
        /// Always queues through BeginInvoke, even when already on the UI thread. The series are
        /// therefore only changed on the plotter's thread, and UpdateUI never waits for the graph.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(
                new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4);
        }

        /// <summary>
        /// Slides the time window and appends one point to each series. Points are dropped while
        /// col1's oldest is older than RealtimeGraphWidth minutes, and a second pass does the same
        /// keyed on col2. Each removal takes one item from every series, which keeps the indices
        /// aligned. If col1's newest point is not older than now, the call returns without adding,
        /// so x values keep rising. Exceptions are logged and swallowed, so one bad call does not
        /// stop later updates.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4)
        {
            // One timestamp is shared by all four new points. The age test below reads
            // DateTime.Now again, which may be a little later than this value.
            DateTime now = DateTime.Now;

            try
            {
                {
                    while (rtgraph_col1.Count > 0)
                    {
                        var item = rtgraph_col1[0];
                        // For example, with RealtimeGraphWidth 10 the window is 600 s, so a point
                        // 601 s old is removed and one 599 s old ends the loop. Points are
                        // appended in time order, so once the first point is young enough, all
                        // later ones are too.
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            // Removing from every series at once keeps them the same length. The
                            // Count checks make the removal do nothing for a series that is
                            // already empty.
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0)
                                rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0)
                                rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0)
                                rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0)
                                rtgraph_col4.RemoveAt(0);
                        }
                        else
                            break;
                    }

                    // Guards against a repeated or backwards timestamp, such as two calls within
                    // the same clock tick or a clock that was set back. In that case the point is
                    // skipped rather than drawn out of order, and none of the four series gains a
                    // point.
                    if (rtgraph_col1.Count > 0)
                    {
                        var item = rtgraph_col1[rtgraph_col1.Count - 1];
                        if (now <= item.Date)
                            return;
                    }
                }

                {
                    // A second trim keyed on col2. Because the series are kept aligned, this
                    // usually finds nothing left to remove after the first pass.
                    while (rtgraph_col2.Count > 0)
                    {
                        var item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0)
                                rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0)
                                rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0)
                                rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0)
                                rtgraph_col4.RemoveAt(0);
                        }
                        else
                            break;
                    }

                    // All four points share now, so index i in each series describes the same
                    // moment.
                    rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
                    rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = value2 });
                    rtgraph_col3.Add(new RealtimeGraphItem { Date = now, Rate = value3 });
                    rtgraph_col4.Add(new RealtimeGraphItem { Date = now, Rate = value4 });
                }

            }
            catch (Exception ex)
            {
                // The error is only logged. The view carries on, and the next call tries again
                // with fresh values.
                Util.Logging.PrintLog("DV_ET_CYVITIX_V110::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Temperature setpoint, register 258. The scale of 10 matches UpdateUI's ×0.1, so a shown
        /// 23.5℃ corresponds to raw 235. The range text shown to the user is built separately and
        /// must be kept in step with the -20 and 80 limits passed.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 258, 10d, range, -20d, 80d);
        }

        /// <summary>
        /// Humidity setpoint, register 259, in tenths, from 0 to 100.0%.
        /// </summary>
        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0~100.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 259, 10d, range, 0d, 100d);
        }

        /// <summary>
        /// The temperature differential at register 260 cannot be set below 0.1, so a zero
        /// differential is never offered here.
        /// </summary>
        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~10.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 260, 10d, range, 0.1, 10d);
        }

        /// <summary>
        /// Humidify deviation goes through the single-matched-value helper with 0 as its special
        /// value and the unused text as its label, and UpdateUI shows that 0 as unused.
        /// </summary>
        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~10.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "%", 261, 10d, range, 0.1, 10d, false, 0d, Res2Str("unused"));
        }

        /// <summary>
        /// Dehumidify deviation, register 262, with the same range and 0 marker as the humidify
        /// deviation.
        /// </summary>
        private void btnSetupDehumiDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~10.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "%", 262, 10d, range, 0.1, 10d, false, 0d, Res2Str("unused"));
        }

        /// <summary>
        /// The damper temperature setpoint and deviation, registers 334 and 335, use the same
        /// limits as the main setpoint and differential.
        /// </summary>
        private void btnSetupTemperDamper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 334, 10d, range, -20d, 80d);
        }

        private void btnSetupTemperDamperDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~10.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 335, 10d, range, 0.1, 10d);
        }

        /// <summary>
        /// The damper humidity setpoint and deviation, registers 336 and 337, mirror the main
        /// humidity setpoint limits.
        /// </summary>
        private void btnSetupHumiDamper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0~100.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 336, 10d, range, 0d, 100d);
        }

        private void btnSetupHumiDamperDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~10.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 337, 10d, range, 0.1, 10d);
        }

        /// <summary>
        /// Timer settings take whole seconds from 1 to 250 with a scale of 1. They pass 0 as the
        /// special value, which UpdateUI displays as the unused text.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string sec = Res2Str("sec");
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), sec);
            SetupControllerValue_SingleMatchedValue(sender, sec, 248, 1d, range, 1d, 250d, true, 0d, Res2Str("unused"));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string sec = Res2Str("sec");
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), sec);
            SetupControllerValue_SingleMatchedValue(sender, sec, 249, 1d, range, 1d, 250d, true, 0d, Res2Str("unused"));
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string sec = Res2Str("sec");
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), sec);
            SetupControllerValue_SingleMatchedValue(sender, sec, 250, 1d, range, 1d, 250d, true, 0d, Res2Str("unused"));
        }

        /// <summary>
        /// Compressor restart time allows up to 600 s, unlike the other timers, which stop at 250
        /// s, and its range text must say the same.
        /// </summary>
        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            string sec = Res2Str("sec");
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), sec);
            SetupControllerValue_SingleMatchedValue(sender, sec, 251, 1d, range, 1d, 600d, true, 0d, Res2Str("unused"));
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string sec = Res2Str("sec");
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), sec);
            SetupControllerValue_SingleMatchedValue(sender, sec, 253, 1d, range, 1d, 250d, true, 0d, Res2Str("unused"));
        }

        /// <summary>
        /// List selectors pass the current raw value together with the address to write and the
        /// value-to-text list. recent_data[144] is register 344, because the index is the address
        /// minus 200.
        /// </summary>
        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems vals = new SetupWindows.ListValueItems();
            vals.Add(0, Res2Str("manual"));
            vals.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[144], 344, true, vals);
        }

        private void btnSetupTemperControl_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems vals = new SetupWindows.ListValueItems();
            vals.Add(0, Res2Str("sensor") + "1");
            vals.Add(1, Res2Str("sensor") + "2");

            SetupControllerListValue(sender, controller.recent_data[145], 345, true, vals);
        }

        private void btnSetupHumiControl_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems vals = new SetupWindows.ListValueItems();
            vals.Add(0, Res2Str("sensor") + "1");
            vals.Add(1, Res2Str("sensor") + "2");

            SetupControllerListValue(sender, controller.recent_data[146], 346, true, vals);
        }

        private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems vals = new SetupWindows.ListValueItems();
            vals.Add(0, Res2Str("indivisual"));
            vals.Add(1, Res2Str("temper_humi"));

            SetupControllerListValue(sender, controller.recent_data[147], 347, true, vals);
        }

        private void btnSetupDamperControlType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems vals = new SetupWindows.ListValueItems();
            vals.Add(0, "ON/OFF");
            vals.Add(1, Res2Str("proportion"));

            SetupControllerListValue(sender, controller.recent_data[150], 350, true, vals);
        }

        /// <summary>
        /// Alarm delays for registers 287 to 298 share the same 1 to 250 s timer rule, with 0 as
        /// unused.
        /// </summary>
        private void btnSetupAlarmAirblower_Click(object sender, RoutedEventArgs e)
        {
            string sec = Res2Str("sec");
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), sec);
            SetupControllerValue_SingleMatchedValue(sender, sec, 287, 1d, range, 1d, 250d, true, 0d, Res2Str("unused"));
        }

        private void btnSetupAlarmLP_Click(object sender, RoutedEventArgs e)
        {
            string sec = Res2Str("sec");
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), sec);
            SetupControllerValue_SingleMatchedValue(sender, sec, 288, 1d, range, 1d, 250d, true, 0d, Res2Str("unused"));
        }

        private void btnSetupAlarmHP_Click(object sender, RoutedEventArgs e)
        {
            string sec = Res2Str("sec");
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), sec);
            SetupControllerValue_SingleMatchedValue(sender, sec, 289, 1d, range, 1d, 250d, true, 0d, Res2Str("unused"));
        }

        private void btnSetupAlarmComp_Click(object sender, RoutedEventArgs e)
        {
            string sec = Res2Str("sec");
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), sec);
            SetupControllerValue_SingleMatchedValue(sender, sec, 290, 1d, range, 1d, 250d, true, 0d, Res2Str("unused"));
        }

        private void btnSetupAlarmCompOverheat_Click(object sender, RoutedEventArgs e)
        {
            string sec = Res2Str("sec");
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), sec);
            SetupControllerValue_SingleMatchedValue(sender, sec, 291, 1d, range, 1d, 250d, true, 0d, Res2Str("unused"));
        }

        private void btnSetupAlarmTemperDamper_Click(object sender, RoutedEventArgs e)
        {
            string sec = Res2Str("sec");
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), sec);
            SetupControllerValue_SingleMatchedValue(sender, sec, 292, 1d, range, 1d, 250d, true, 0d, Res2Str("unused"));
        }

        private void btnSetupAlarmHumiDamper_Click(object sender, RoutedEventArgs e)
        {
            string sec = Res2Str("sec");
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), sec);
            SetupControllerValue_SingleMatchedValue(sender, sec, 293, 1d, range, 1d, 250d, true, 0d, Res2Str("unused"));
        }

        private void btnSetupAlarmHumi_Click(object sender, RoutedEventArgs e)
        {
            string sec = Res2Str("sec");
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), sec);
            SetupControllerValue_SingleMatchedValue(sender, sec, 294, 1d, range, 1d, 250d, true, 0d, Res2Str("unused"));
        }

        private void btnSetupAlarmDehumi_Click(object sender, RoutedEventArgs e)
        {
            string sec = Res2Str("sec");
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), sec);
            SetupControllerValue_SingleMatchedValue(sender, sec, 295, 1d, range, 1d, 250d, true, 0d, Res2Str("unused"));
        }

        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            string sec = Res2Str("sec");
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), sec);
            SetupControllerValue_SingleMatchedValue(sender, sec, 298, 1d, range, 1d, 250d, true, 0d, Res2Str("unused"));
        }

        private void btnSetupAlarmHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            string range = string.Format("{0}:-20.0~80.0{1}", Res2Str("range"), unit);
            // "Unused" writes -201 (-20.1℃) as is, without scaling. This is the same
            // marker UpdateUI checks for.
            SetupControllerValue_SingleMatchedValue(sender, unit, 254, 10d, range, -20d, 80d, true, -201, Res2Str("unused"));
        }

        /// <summary>
        /// Low temperature alarm, register 255. It uses the same range and the same -201 marker as
        /// the high alarm, so both read as unused the same way in UpdateUI.
        /// </summary>
        private void btnSetupAlarmLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            string range = string.Format("{0}:-20.0~80.0{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 255, 10d, range, -20d, 80d, true, -201, Res2Str("unused"));
        }

        private void btnSetupAlarmHighHumi_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            string range = string.Format("{0}:0~100.0{1}", Res2Str("range"), unit);
            // "Unused" writes -1 (-0.1%) as is, without scaling, matching the humidity alarm
            // marker.
            SetupControllerValue_SingleMatchedValue(sender, unit, 256, 10d, range, 0d, 100d, true, -1, Res2Str("unused"));
        }

        /// <summary>
        /// Low humidity alarm, register 257, with the same -1 marker as the high humidity alarm.
        /// </summary>
        private void btnSetupAlarmLowHumi_Click(object sender, RoutedEventArgs e)
        {
            string unit = "%";
            string range = string.Format("{0}:0~100.0{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 257, 10d, range, 0d, 100d, true, -1, Res2Str("unused"));
        }

        /// <summary>
        /// Low-pressure instability count from 1 to 20, scale 1, with 0 as unused, matching the
        /// count display in UpdateUI.
        /// </summary>
        private void btnSetupAlarmLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            string count = Res2Str("count");
            string range = string.Format("{0}:1~20{1}", Res2Str("range"), count);
            SetupControllerValue_SingleMatchedValue(sender, count, 351, 1d, range, 1d, 20d, true, 0d, Res2Str("unused"));
        }

        /// <summary>
        /// Calibration offsets go through ParameterSetupControllerValue with ±20.0 in tenths. They
        /// have no off marker, so 0.0 is a real offset here.
        /// </summary>
        private void btnSetupSensor1TemperCal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 305, 10d, range, -20d, 20d);
        }

        private void btnSetupSensor1HumiCal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 306, 10d, range, -20d, 20d);
        }

        private void btnSetupSensor2TemperCal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 342, 10d, range, -20d, 20d);
        }

        private void btnSetupSensor2HumiCal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 343, 10d, range, -20d, 20d);
        }

        /// <summary>
        /// Discharge sensor offsets, registers 360 and 361, use the same ±20.0℃ range in tenths as
        /// the sensor calibrations.
        /// </summary>
        private void btnSetupDischarge1Cal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 360, 10d, range, -20d, 20d);
        }

        private void btnSetupDischarge2Cal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 361, 10d, range, -20d, 20d);
        }

        /// <summary>
        /// AO assignment list: 0 is unused, 1 is temperature and 2 is humidity, read from
        /// recent_data[118] for register 318. Choosing unused makes UpdateUI show "-" for that
        /// output's level.
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems vals = new SetupWindows.ListValueItems();
            vals.Add(0, Res2Str("unused"));
            vals.Add(1, Res2Str("temper"));
            vals.Add(2, Res2Str("humi"));

            SetupControllerListValue(sender, controller.recent_data[118], 318, true, vals);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems vals = new SetupWindows.ListValueItems();
            vals.Add(0, Res2Str("unused"));
            vals.Add(1, Res2Str("temper"));
            vals.Add(2, Res2Str("humi"));

            SetupControllerListValue(sender, controller.recent_data[119], 319, true, vals);
        }

        private void btnSetupAO3_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems vals = new SetupWindows.ListValueItems();
            vals.Add(0, Res2Str("unused"));
            vals.Add(1, Res2Str("temper"));
            vals.Add(2, Res2Str("humi"));

            SetupControllerListValue(sender, controller.recent_data[120], 320, true, vals);
        }

        private void btnSetupAO4_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems vals = new SetupWindows.ListValueItems();
            vals.Add(0, Res2Str("unused"));
            vals.Add(1, Res2Str("temper"));
            vals.Add(2, Res2Str("humi"));

            SetupControllerListValue(sender, controller.recent_data[121], 321, true, vals);
        }

        /// <summary>
        /// AO calibration is in whole percent with a scale of 1 and a range of -20 to 20, matching
        /// the unscaled display in UpdateUI.
        /// </summary>
        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 322, 1d, range, -20d, 20d);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 323, 1d, range, -20d, 20d);
        }

        private void btnSetupAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 324, 1d, range, -20d, 20d);
        }

        private void btnSetupAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 325, 1d, range, -20d, 20d);
        }

        /// <summary>
        /// The upper damper limit cannot go below the current lower limit, and recent_data[126] is
        /// register 326. For example, a lower limit of 30 gives the range 30 to 100%. The bound
        /// comes from the last received block, not from anything just typed in another dialog.
        /// </summary>
        private void btnSetupTemperDamperUpper_Click(object sender, RoutedEventArgs e)
        {
            int lower = controller.recent_data[126];
            string range = string.Format("{0}:{1}~100%", Res2Str("range"), lower);
            ParameterSetupControllerValue(sender, "%", 327, 1d, range, lower, 100d);
        }

        /// <summary>
        /// The lower limit is capped by the current upper limit, register 327, so an upper limit of
        /// 80 gives the range 0 to 80%.
        /// </summary>
        private void btnSetupTemperDamperLower_Click(object sender, RoutedEventArgs e)
        {
            int upper = controller.recent_data[127];
            string range = string.Format("{0}:0~{1}%", Res2Str("range"), upper);
            ParameterSetupControllerValue(sender, "%", 326, 1d, range, 0d, upper);
        }

        /// <summary>
        /// Humidity damper limits follow the same pairing, with registers 328 and 329 bounding each
        /// other.
        /// </summary>
        private void btnSetupHumiDamperUpper_Click(object sender, RoutedEventArgs e)
        {
            int lower = controller.recent_data[128];
            string range = string.Format("{0}:{1}~100%", Res2Str("range"), lower);
            ParameterSetupControllerValue(sender, "%", 329, 1d, range, lower, 100d);
        }

        private void btnSetupHumiDamperLower_Click(object sender, RoutedEventArgs e)
        {
            int upper = controller.recent_data[129];
            string range = string.Format("{0}:0~{1}%", Res2Str("range"), upper);
            ParameterSetupControllerValue(sender, "%", 328, 1d, range, 0d, upper);
        }

        /// <summary>
        /// Injection output mode list for register 352, with the same three choices that UpdateUI
        /// displays.
        /// </summary>
        private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems vals = new SetupWindows.ListValueItems();
            vals.Add(0, Res2Str("unused"));
            vals.Add(1, Res2Str("time"));
            vals.Add(2, Res2Str("temper"));

            SetupControllerListValue(sender, controller.recent_data[152], 352, true, vals);
        }

        /// <summary>
        /// Range 0.1 to 150.0℃ in tenths, with 0 as unused, so 0.0 can never be entered as a real
        /// temperature.
        /// </summary>
        private void btnSetupComp1StopTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            string range = string.Format("{0}:0.1~150.0{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 353, 10d, range, 0.1, 150d, true, 0d, Res2Str("unused"));
        }

        private void btnSetupInjection1OutputTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            string range = string.Format("{0}:0.1~150.0{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 354, 10d, range, 0.1, 150d, true, 0d, Res2Str("unused"));
        }

        /// <summary>
        /// Injection stop deviation, register 355, from 0.1 to 10.0℃ in tenths, with no unused
        /// marker.
        /// </summary>
        private void btnSetupInjection1StopDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~10.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 355, 10d, range, 0.1, 10d);
        }

        private void btnSetupComp2StopTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            string range = string.Format("{0}:0.1~150.0{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 356, 10d, range, 0.1, 150d, true, 0d, Res2Str("unused"));
        }

        private void btnSetupInjection2OutputTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            string range = string.Format("{0}:0.1~150.0{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 357, 10d, range, 0.1, 150d, true, 0d, Res2Str("unused"));
        }

        private void btnSetupInjection2StopDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~10.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 358, 10d, range, 0.1, 10d);
        }

        /// <summary>
        /// Injection delay has no unused marker. Its 1 to 250 s range leaves out 0, although
        /// UpdateUI would show a stored 0 as zero seconds.
        /// </summary>
        private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), unit);
            ParameterSetupControllerValue(sender, unit, 359, 1d, range, 1d, 250d);
        }

        /// <summary>
        /// Subcooling setpoint, register 363, from 1.0 to 150.0℃ in tenths. Register 362 is its
        /// calibration and 364 its deviation.
        /// </summary>
        private void btnSubcoolingSet_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1.0~150.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 363, 10d, range, 1d, 150d);
        }

        private void btnSubcoolingDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~10.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 364, 10d, range, 0.1, 10d);
        }

        private void btnSubcoolingCal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 362, 10d, range, -20d, 20d);
        }

        /// <summary>
        /// Subcooling control on or off at register 365. Turning it off hides the setpoint and
        /// deviation rows on the next UpdateUI.
        /// </summary>
        private void btnSubcoolingCtrl_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems vals = new SetupWindows.ListValueItems();
            vals.Add(0, Res2Str("unused"));
            vals.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[165], 365, true, vals);
        }

        /// <summary>
        /// Opens the weekly schedule dialog and writes back only the fields the user changed. The
        /// schedule comes from recent_data[136] to [150]. Register 336 is the use flag, 337 to 343
        /// are the start times from Sunday to Saturday, and 344 to 350 are the end times. End times
        /// are stored one higher than the combo index.
        /// </summary>
        private void chkShowSchedule_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chkBox = sender as CheckBox;
            if (chkBox == null)
                return;

            // The checkbox acts as a button, so it is unchecked straight away and never stays
            // ticked.
            chkBox.IsChecked = false;
            // The dialog's controls are set before ShowDialog, so it opens showing the
            // controller's current schedule.
            SetupWindows.ScheduleWndForMushroomDryerV151 scheduleWnd = new SetupWindows.ScheduleWndForMushroomDryerV151();

            bool bLastValue = false;
            bool bSetValue = false;

            // The indices as first shown. After the dialog closes they are compared with the new
            // selections to find which fields changed.
            int [] oldstarttime = new int[7];
            int [] oldendtime = new int[7];

            // Any non-zero flag counts as in use, but only 1 or 0 is ever written back.
            if (this.controller.recent_data[136] > 0)
            {
                scheduleWnd.chkUseSchedule.IsChecked = true;
                bLastValue = true;
            }

            scheduleWnd.cmbSundayStartTime.SelectedIndex = this.controller.recent_data[137];
            // End times are stored 1-based, so a stored 5 selects index 4. A stored 0 gives -1,
            // which leaves the combo with no selection.
            scheduleWnd.cmbSundayEndTime.SelectedIndex = this.controller.recent_data[144] - 1;
            oldstarttime[0] = scheduleWnd.cmbSundayStartTime.SelectedIndex;
            oldendtime[0] = scheduleWnd.cmbSundayEndTime.SelectedIndex;


            scheduleWnd.cmbMondayStartTime.SelectedIndex = this.controller.recent_data[138];
            scheduleWnd.cmbMondayEndTime.SelectedIndex = this.controller.recent_data[145] - 1;
            oldstarttime[1] = scheduleWnd.cmbMondayStartTime.SelectedIndex;
            oldendtime[1] = scheduleWnd.cmbMondayEndTime.SelectedIndex;

            scheduleWnd.cmbTuesdayStartTime.SelectedIndex = this.controller.recent_data[139];
            scheduleWnd.cmbTuesdayEndTime.SelectedIndex = this.controller.recent_data[146] - 1;
            oldstarttime[2] = scheduleWnd.cmbTuesdayStartTime.SelectedIndex;
            oldendtime[2] = scheduleWnd.cmbTuesdayEndTime.SelectedIndex;

            scheduleWnd.cmbWednsdayStartTime.SelectedIndex = this.controller.recent_data[140];
            scheduleWnd.cmbWednsdayEndTime.SelectedIndex = this.controller.recent_data[147] - 1;
            oldstarttime[3] = scheduleWnd.cmbWednsdayStartTime.SelectedIndex;
            oldendtime[3] = scheduleWnd.cmbWednsdayEndTime.SelectedIndex;

            scheduleWnd.cmbThursdayStartTime.SelectedIndex = this.controller.recent_data[141];
            scheduleWnd.cmbThursdayEndTime.SelectedIndex = this.controller.recent_data[148] - 1;
            oldstarttime[4] = scheduleWnd.cmbThursdayStartTime.SelectedIndex;
            oldendtime[4] = scheduleWnd.cmbThursdayEndTime.SelectedIndex;

            scheduleWnd.cmbFridayStartTime.SelectedIndex = this.controller.recent_data[142];
            scheduleWnd.cmbFridayEndTime.SelectedIndex = this.controller.recent_data[149] - 1;
            oldstarttime[5] = scheduleWnd.cmbFridayStartTime.SelectedIndex;
            oldendtime[5] = scheduleWnd.cmbFridayEndTime.SelectedIndex;

            scheduleWnd.cmbSaturdayStartTime.SelectedIndex = this.controller.recent_data[143];
            scheduleWnd.cmbSaturdayEndTime.SelectedIndex = this.controller.recent_data[150] - 1;
            oldstarttime[6] = scheduleWnd.cmbSaturdayStartTime.SelectedIndex;
            oldendtime[6] = scheduleWnd.cmbSaturdayEndTime.SelectedIndex;

            // ShowDialog blocks until the dialog closes, and Value is true only when the dialog
            // result was set to true.
            if (scheduleWnd.ShowDialog().Value == true)
            {
                // address walks from 336 to 350 in the same order in which the fields were read.
                ushort i16Value = 0;
                ushort address = 336;
                string logMessage = Res2Str("changed_schedule");

                // The permission and running checks happen after the dialog closes. A normal user,
                // or anyone while the controller is running, sees the error only after editing,
                // and nothing is written.
                if (OwnerAuthority == Common.UserAuthority.NORMAL)
                {
                    MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"),
                         MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                else if (this.controller.IsRunning == true)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"),
                            MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // Each field is written only if it changed. The first write passes logMessage and
                // sets bSetValue, and later writes leave it out, so one save carries logMessage at
                // most once.
                if (bLastValue != scheduleWnd.chkUseSchedule.IsChecked.Value)
                {
                    SetValueForController(address, scheduleWnd.chkUseSchedule.IsChecked.Value == true ? 1 : 0, logMessage);
                    // There is a 100 ms pause after each write. It runs on the UI thread, so
                    // saving all 15 fields holds that thread for about 1.5 s.
                    System.Threading.Thread.Sleep(100);
                    bSetValue = true;
                }

                address = 337;
                // Start times are written as the combo index itself, with no offset.
                if (oldstarttime[0] != scheduleWnd.cmbSundayStartTime.SelectedIndex)
                {
                    i16Value = (ushort)scheduleWnd.cmbSundayStartTime.SelectedIndex;

                    if (bSetValue == true)
                        SetValueForController(address, i16Value);
                    else
                        SetValueForController(address, i16Value, logMessage);
                    bSetValue = true;

                    System.Threading.Thread.Sleep(100);
                }

                address = 338;
                if (oldstarttime[1] != scheduleWnd.cmbMondayStartTime.SelectedIndex)
                {
                    i16Value = (ushort)scheduleWnd.cmbMondayStartTime.SelectedIndex;

                    if (bSetValue == true)
                        SetValueForController(address, i16Value);
                    else
                        SetValueForController(address, i16Value, logMessage);
                    bSetValue = true;

                    System.Threading.Thread.Sleep(100);
                }

                address = 339;
                if (oldstarttime[2] != scheduleWnd.cmbTuesdayStartTime.SelectedIndex)
                {
                    i16Value = (ushort)scheduleWnd.cmbTuesdayStartTime.SelectedIndex;

                    if (bSetValue == true)
                        SetValueForController(address, i16Value);
                    else
                        SetValueForController(address, i16Value, logMessage);
                    bSetValue = true;

                    System.Threading.Thread.Sleep(100);
                }

                address = 340;
                if (oldstarttime[3] != scheduleWnd.cmbWednsdayStartTime.SelectedIndex)
                {
                    i16Value = (ushort)scheduleWnd.cmbWednsdayStartTime.SelectedIndex;

                    if (bSetValue == true)
                        SetValueForController(address, i16Value);
                    else
                        SetValueForController(address, i16Value, logMessage);
                    bSetValue = true;

                    System.Threading.Thread.Sleep(100);
                }

                address = 341;
                if (oldstarttime[4] != scheduleWnd.cmbThursdayStartTime.SelectedIndex)
                {
                    i16Value = (ushort)scheduleWnd.cmbThursdayStartTime.SelectedIndex;

                    if (bSetValue == true)
                        SetValueForController(address, i16Value);
                    else
                        SetValueForController(address, i16Value, logMessage);
                    bSetValue = true;

                    System.Threading.Thread.Sleep(100);
                }

                address = 342;
                if (oldstarttime[5] != scheduleWnd.cmbFridayStartTime.SelectedIndex)
                {
                    i16Value = (ushort)scheduleWnd.cmbFridayStartTime.SelectedIndex;

                    if (bSetValue == true)
                        SetValueForController(address, i16Value);
                    else
                        SetValueForController(address, i16Value, logMessage);
                    bSetValue = true;

                    System.Threading.Thread.Sleep(100);
                }

                address = 343;
                if (oldstarttime[6] != scheduleWnd.cmbSaturdayStartTime.SelectedIndex)
                {
                    i16Value = (ushort)scheduleWnd.cmbSaturdayStartTime.SelectedIndex;

                    if (bSetValue == true)
                        SetValueForController(address, i16Value);
                    else
                        SetValueForController(address, i16Value, logMessage);
                    bSetValue = true;

                    System.Threading.Thread.Sleep(100);
                }

                address = 344;
                if (oldendtime[0] != scheduleWnd.cmbSundayEndTime.SelectedIndex)
                {
                    // End times are written as index + 1, which undoes the -1 applied when
                    // loading. For example, index 4 writes 5.
                    i16Value = (ushort)(scheduleWnd.cmbSundayEndTime.SelectedIndex + 1);

                    if (bSetValue == true)
                        SetValueForController(address, i16Value);
                    else
                        SetValueForController(address, i16Value, logMessage);
                    bSetValue = true;

                    System.Threading.Thread.Sleep(100);
                }

                address = 345;
                if (oldendtime[1] != scheduleWnd.cmbMondayEndTime.SelectedIndex)
                {
                    i16Value = (ushort)(scheduleWnd.cmbMondayEndTime.SelectedIndex + 1);

                    if (bSetValue == true)
                        SetValueForController(address, i16Value);
                    else
                        SetValueForController(address, i16Value, logMessage);
                    bSetValue = true;

                    System.Threading.Thread.Sleep(100);
                }

                address = 346;
                if (oldendtime[2] != scheduleWnd.cmbTuesdayEndTime.SelectedIndex)
                {
                    i16Value = (ushort)(scheduleWnd.cmbTuesdayEndTime.SelectedIndex + 1);

                    if (bSetValue == true)
                        SetValueForController(address, i16Value);
                    else
                        SetValueForController(address, i16Value, logMessage);
                    bSetValue = true;

                    System.Threading.Thread.Sleep(100);
                }

                address = 347;
                if (oldendtime[3] != scheduleWnd.cmbWednsdayEndTime.SelectedIndex)
                {
                    i16Value = (ushort)(scheduleWnd.cmbWednsdayEndTime.SelectedIndex + 1);

                    if (bSetValue == true)
                        SetValueForController(address, i16Value);
                    else
                        SetValueForController(address, i16Value, logMessage);
                    bSetValue = true;

                    System.Threading.Thread.Sleep(100);
                }

                address = 348;
                if (oldendtime[4] != scheduleWnd.cmbThursdayEndTime.SelectedIndex)
                {
                    i16Value = (ushort)(scheduleWnd.cmbThursdayEndTime.SelectedIndex + 1);

                    if (bSetValue == true)
                        SetValueForController(address, i16Value);
                    else
                        SetValueForController(address, i16Value, logMessage);
                    bSetValue = true;

                    System.Threading.Thread.Sleep(100);
                }

                address = 349;
                if (oldendtime[5] != scheduleWnd.cmbFridayEndTime.SelectedIndex)
                {
                    i16Value = (ushort)(scheduleWnd.cmbFridayEndTime.SelectedIndex + 1);

                    if (bSetValue == true)
                        SetValueForController(address, i16Value);
                    else
                        SetValueForController(address, i16Value, logMessage);
                    bSetValue = true;

                    System.Threading.Thread.Sleep(100);
                }

                address = 350;
                if (oldendtime[6] != scheduleWnd.cmbSaturdayEndTime.SelectedIndex)
                {
                    i16Value = (ushort)(scheduleWnd.cmbSaturdayEndTime.SelectedIndex + 1);

                    if (bSetValue == true)
                        SetValueForController(address, i16Value);
                    else
                        SetValueForController(address, i16Value, logMessage);
                    bSetValue = true;

                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Toggles run/stop by passing register 244, its current value recent_data[44] and 1 to
        /// SetupChangePowerValue. Without a controller it shows an error and writes nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                                MessageBoxButton.OK, MessageBoxImage.Error);
                return; // 데이터가 없으면 그냥 돌아감
            }

            this.SetupChangePowerValue(244, (ushort)this.controller.recent_data[44], 1);
        }
        #region Override
        /// <summary>
        /// Returns the view to its empty state. The power image is set off, the fan animation
        /// stops, every output and warning LED gets 0, and most text blocks are cleared. The graph
        /// series, the subcooling row heights, the compressor restart panel and the AO level texts
        /// are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            this.SetImagePowerButton(imgPower, 0, 0);

            // bRunFan is reset at the same time as the animation stops, so the next UpdateUI with
            // the fan bit set starts the animation again.
            this.bRunFan = false;
            this.UpdateStoryBoard(this.sbRunFan, this.bRunFan);

            // A data byte of 0 clears every mask, and these are the same masks UpdateUI tests.
            SetLEDForSystem(0, 0x01, imgOutputFan);
            SetLEDForSystem(0, 0x02, imgOutputSV);
            SetLEDForSystem(0, 0x04, imgOutputComp);
            SetLEDForSystem(0, 0x08, imgOutputTemperDamper);
            SetLEDForSystem(0, 0x10, imgOutputHumiDamper);
            SetLEDForSystem(0, 0x20, imgOutputHumi);
            SetLEDForSystem(0, 0x40, imgOutputDehumi);
            SetLEDForSystem(0, 0x80, imgOutputInjection1);

            SetLEDForWarning(0, 0x01, imgWarnAirblower);
            SetLEDForWarning(0, 0x02, imgWarnComp);
            SetLEDForWarning(0, 0x04, imgWarnLP);
            SetLEDForWarning(0, 0x08, imgWarnHP);
            SetLEDForWarning(0, 0x10, imgWarnCompOverheat);
            SetLEDForWarning(0, 0x20, imgWarnTemperDamper);
            SetLEDForWarning(0, 0x40, imgWarnHumiDamper);
            SetLEDForWarning(0, 0x80, imgWarnHumi);

            // The masks restart at 0x01 because in UpdateUI these LEDs are tested against the
            // other byte of register 245.
            SetLEDForWarning(0, 0x01, imgWarnDehumi); // +1:C_BIT08	제습 경보
            SetLEDForWarning(0, 0x02, imgWarnLPUnstable); // +1:C_BIT09	저압압력 SW	불안정
            SetLEDForWarning(0, 0x04, imgWarnLowTemper); // +1:C_BIT10	저온도 경보
            SetLEDForWarning(0, 0x08, imgWarnHighTemper); // +1:C_BIT11 고온도 경보
            SetLEDForWarning(0, 0x10, imgWarnLowHumi); // +1:C_BIT12	저습도 경보
            SetLEDForWarning(0, 0x20, imgWarnHighHumi); // +1:C_BIT13	고습도 경보
            SetLEDForWarning(0, 0x40, imgWarnSensor1Temper); // +1:C_BIT14	센서 고장(온도 센서)
            SetLEDForWarning(0, 0x80, imgWarnSensor1Humi); // +1:C_BIT15	센서 고장(습도 센서)

            SetLEDForWarning(0, 1, imgWarnSensor2Temper); // +2:C_BIT16	보조 온도 센서 고장
            SetLEDForWarning(0, 2, imgWarnSensor2Humi); // +2:C_BIT17	보조 습도 센서 고장
            SetLEDForWarning(0, 4, imgWarnDischarge1); // +2:C_BIT18 토출1센서 고장
            SetLEDForWarning(0, 8, imgWarnDischarge2); // +2:C_BIT19 토출2센서 고장
            SetLEDForWarning(0, 0x10, imgWarnDischarge1Overheat); // +2:C_BIT20	토출1 과열
            SetLEDForWarning(0, 0x20, imgWarnDischarge2Overheat); // +2:C_BIT21	토출2 과열

            // Text is cleared to empty strings rather than "-", and the next UpdateUI fills it
            // again.
            UpdateTextBlock(txtAccumAirblower, "");
            UpdateTextBlock(txtAccumComp, "");
            UpdateTextBlock(txtAccumDehumi, "");
            UpdateTextBlock(txtAccumHumi, "");
            UpdateTextBlock(txtAccumHumiDamper, "");
            UpdateTextBlock(txtAccumTemperDamper, "");
            UpdateTextBlock(txtCompRestartTime, "");
            UpdateTextBlock(txtCurDischarge1, "");
            UpdateTextBlock(txtCurDischarge2, "");
            UpdateTextBlock(txtCurHumi, "");
            UpdateTextBlock(txtCurHumiDamper, "");
            UpdateTextBlock(txtCurTemper, "");
            UpdateTextBlock(txtCurTemperDamper, "");
            UpdateTextBlock(txtDate, "");
            UpdateTextBlock(txtHumi1, "");
            UpdateTextBlock(txtHumi2, "");
            UpdateTextBlock(txtSetupAirblowType, "");
            UpdateTextBlock(txtSetupAlarmAirblower, "");
            UpdateTextBlock(txtSetupAlarmComp, "");
            UpdateTextBlock(txtSetupAlarmCompOverheat, "");
            UpdateTextBlock(txtSetupAlarmDehumi, "");
            UpdateTextBlock(txtSetupAlarmHighHumi, "");
            UpdateTextBlock(txtSetupAlarmHighTemper, "");
            UpdateTextBlock(txtSetupAlarmHP, "");
            UpdateTextBlock(txtSetupAlarmHumi, "");
            UpdateTextBlock(txtSetupAlarmHumiDamper, "");
            UpdateTextBlock(txtSetupAlarmLowHumi, "");
            UpdateTextBlock(txtSetupAlarmLowTemper, "");
            UpdateTextBlock(txtSetupAlarmLP, "");
            UpdateTextBlock(txtSetupAlarmLPUnstable, "");
            UpdateTextBlock(txtSetupAlarmRemote, "");
            UpdateTextBlock(txtSetupAlarmTemperDamper, "");
            UpdateTextBlock(txtSetupAO1, "");
            UpdateTextBlock(txtSetupAO2, "");
            UpdateTextBlock(txtSetupAO3, "");
            UpdateTextBlock(txtSetupAO4, "");
            UpdateTextBlock(txtSetupAO1Cal, "");
            UpdateTextBlock(txtSetupAO2Cal, "");
            UpdateTextBlock(txtSetupAO3Cal, "");
            UpdateTextBlock(txtSetupAO4Cal, "");
            UpdateTextBlock(txtSetupComp1StopTemper, "");
            UpdateTextBlock(txtSetupComp2StopTemper, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCompRestart, "");
            UpdateTextBlock(txtSetupCompStop, "");
            UpdateTextBlock(txtSetupDamperControlType, "");
            UpdateTextBlock(txtSetupDehumiDev, "");
            UpdateTextBlock(txtSetupDischarge1Cal, "");
            UpdateTextBlock(txtSetupDischarge2Cal, "");
            UpdateTextBlock(txtSetupHumi, "");
            UpdateTextBlock(txtSetupHumiControl, "");
            UpdateTextBlock(txtSetupHumiDamper, "");
            UpdateTextBlock(txtSetupHumiDamperDev, "");
            UpdateTextBlock(txtSetupHumiDamperLower, "");
            UpdateTextBlock(txtSetupHumiDamperUpper, "");
            UpdateTextBlock(txtSetupHumiDev, "");
            UpdateTextBlock(txtSetupInjection1OutputTemper, "");
            UpdateTextBlock(txtSetupInjection1StopDev, "");
            UpdateTextBlock(txtSetupInjection2OutputTemper, "");
            UpdateTextBlock(txtSetupInjection2StopDev, "");
            UpdateTextBlock(txtSetupInjectionDelay, "");
            UpdateTextBlock(txtSetupInjectionOutput, "");
            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupSensor1HumiCal, "");
            UpdateTextBlock(txtSetupSensor1TemperCal, "");
            UpdateTextBlock(txtSetupSensor2HumiCal, "");
            UpdateTextBlock(txtSetupSensor2TemperCal, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperControl, "");
            UpdateTextBlock(txtSetupTemperDamper, "");
            UpdateTextBlock(txtSetupTemperDamperDev, "");
            UpdateTextBlock(txtSetupTemperDamperLower, "");
            UpdateTextBlock(txtSetupTemperDamperUpper, "");
            UpdateTextBlock(txtSetupTemperDev, "");
            UpdateTextBlock(txtTemper1, "");
            UpdateTextBlock(txtTemper2, "");
            UpdateTextBlock(txtSubcoolingCal, "");
            UpdateTextBlock(txtSubcoolingSet, "");
            UpdateTextBlock(txtSubcoolingDev, "");
            UpdateTextBlock(txtSubcoolingCtrl, "");
        }
        #endregion
    }
}
