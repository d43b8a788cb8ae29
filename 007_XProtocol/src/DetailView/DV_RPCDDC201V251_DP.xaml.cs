/*
 * Shows one controller's setup values, live readings, alarm and output LEDs and a four-line
 * real-time graph, and lets the user send new setup values back to it. UpdateUI decodes one status
 * frame by walking the offset nFront through fixed byte positions. It turns each two-byte field
 * into scaled text, shows or hides panels and LEDs, and at the end queues one graph sample on the
 * plotter's dispatcher. The pressure-unit fields dDPmult and strDPUnit are reset by each UpdateUI
 * call that gets past its empty check. The click handlers then reuse them for scale factors and
 * ranges, so the handlers follow the unit of the last frame seen. Each click handler opens an edit
 * helper keyed by a register number and reads the current raw value from controller.recent_data.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using Facilities;
using Common;
using Util;
using XProtocol.SetupWindows;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_RPCDDC201V251_DP.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_RPCDDC201V251_DP : BaseDetailView
    {
        /// <summary>
        /// Leaves controller at whatever the base class holds; of the handlers below, only the
        /// power handler checks it for null.
        /// </summary>
        public DV_RPCDDC201V251_DP()
        {
            InitializeComponent();

            // Init uses the plotter, axis and legend created from XAML, so it must follow
            // InitializeComponent.
            Init();

        }

        /// <summary>
        /// Stores the controller before Init so the click handlers can read controller.recent_data,
        /// and writes controllerName into the header text block.
        /// </summary>
        public DV_RPCDDC201V251_DP(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            controller = ctrl;

            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// Sets el to Visible or Collapsed; Collapsed also removes it from layout. When called from
        /// a thread that does not own el, it re-posts itself through the element's dispatcher with
        /// BeginInvoke, so the change happens later and the caller does not wait for it.
        /// </summary>
        public void ShowUI(UIElement el, bool b)
        {
            if (el.CheckAccess())
            {
                if (b)
                    el.Visibility = System.Windows.Visibility.Visible;
                else
                    el.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
                el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), new object[] { el, b });
        }

        #region "DUAL DP 적용"

        /// <summary>
        /// Line colours for the four graph series, matched by index to rtgraph_col1 through
        /// rtgraph_col4 in Init.
        /// </summary>
        Color[] rt_colors = null;
        /// <summary>
        /// Point buffers behind the four graph lines, fed with temperature, humidity, pressure 1
        /// and pressure 2 in that order. UpdateRealtimeGraphCall is the only code shown that
        /// changes them, and it runs on the plotter's dispatcher.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;

        /// <summary>
        /// Divisor that turns a raw pressure count into display units: 10 when frame byte 194 is 0
        /// (mmAq, so raw 125 shows 12.5), otherwise 1 (Pa, so raw 125 shows 125). The pressure
        /// click handlers read it for their ranges and scale factor, so until the first frame they
        /// use 10 and mmAq.
        /// </summary>
        double dDPmult = 10d;
        string strDPUnit = "mmAq";

        /// <summary>
        /// Shows or hides a grid row by setting its height to 45 or 0; a zero-height row hides what
        /// is in it without collapsing the elements. Calls from another thread are re-posted to the
        /// row's dispatcher asynchronously.
        /// </summary>
        private void ShowGrid(RowDefinition control, bool b)
        {
            if (control.CheckAccess())
            {
                if (b)
                    control.Height = new GridLength(45);
                else
                    control.Height = new GridLength(0);
            }
            else
            {
                control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), new object[] { control, b });
            }
        }

        /// <summary>
        /// The four buffers must exist before AddLineGraph, because each data source is built
        /// around one of them. Each series is added as a 2-pixel line with its colour and a
        /// localized legend name.
        /// </summary>
        void Init()
        {
            rt_colors = new Color[4];

            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(255, 52, 240);

            
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();


            //실시간 그래프 
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("dp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("dp2"));

            //범례 위치 조정
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }
        #region 실시간 그래프
        

        /// <summary>
        /// Adapts a point buffer for the plotter: X is the item's Date converted to a double by
        /// dateAxis, so the horizontal axis shows time, and Y is Rate. The plotted points come from
        /// the collection passed in.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }
        #endregion
        /// <summary>
        /// Decodes one status frame. Only null and empty arrays are rejected, and every later read
        /// indexes data directly. A frame shorter than 205 bytes therefore throws
        /// IndexOutOfRangeException partway through, after the earlier fields have already been
        /// written to the screen. Screen updates go through helpers that take the target control,
        /// and the graph sample is posted last.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // bb is a two-byte scratch buffer reused for every field. The first wire byte goes
            // into bb[1] and the second into bb[0], so on a little-endian host BitConverter reads
            // the pair as big-endian. Bytes 0x00 0xFA give 250, and bytes 0xFF 0x06 give -250 as
            // Int16.
            byte[] bb = new byte[2];
            short sTemp;
            ushort usTemp;
            
            double dMult = 0.1;

            string str = string.Empty;
            // Live readings kept for the graph call at the end. All four are assigned on any frame
            // long enough to reach the end.
            double dbTemper = 0;
            double dbHumi = 0;
            double dbDP = 0;
            double dbDP2 = 0;

            // Bit mask of enabled sensors, built while parsing: 0x1 for temperature/humidity, 0x2
            // for pressure 1 and 0x4 for pressure 2. It decides which graph series get a point and
            // whether brCurPanel is shown; a value of 0 hides the panel.
            byte bDPUse = 0; //차압값 Panel Grid 표시 유무 확인용

            //차압단위
            if (data[194] == 0)
            {
                // Read before any pressure field because every later pressure value is divided by
                // dDPmult. The sequential walk below later steps past byte 194 without reading it
                // again.
                dDPmult = 10;
                strDPUnit = "mmAq";
            }
            else
            {
                dDPmult = 1;
                strDPUnit = "Pa";
            }

            UpdateTextBlock(txtSetupUnit, strDPUnit);

            //설정값 파싱---------------------------------------------------------
            //200
            int nFront = 3;
            // Bytes 3 and 4 hold the temperature setpoint as a signed count of tenths, so 250
            // becomes 25.0℃. The pre-increment leaves nFront on the field's second byte, so the
            // next field starts at ++nFront, the following byte.
            bb[1] = data[nFront]; bb[0] = data[++nFront];

            sTemp = BitConverter.ToInt16(bb, 0);
            dMult = (double)sTemp * 0.1;
            str = dMult.ToString() + "℃";
            UpdateTextBlock(txtSetupTemp, str);

            //201 Cooling deviation set
            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);

            // A raw 0 shows the localized unused text instead of 0℃. The register 201 edit handler
            // passes the same 0 as its special value.
            if (sTemp == 0)
                str = Res2Str("unused");
            else
            {
                dMult = (double)sTemp * 0.1;
                str = dMult.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupCoolingDev, str);

            //202 Heating deviation set
            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);
            if (sTemp == 0)
                str = Res2Str("unused");
            else
            {
                dMult = (double)sTemp * 0.1;
                str = dMult.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHeatingDev, str);

            //203 Power recovery delay
            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            // Delays at bytes 9 to 16 are unsigned whole seconds with no scaling; 0 again shows as
            // unused.
            usTemp = BitConverter.ToUInt16(bb, 0);
            if (usTemp == 0)
                str = Res2Str("unused");
            else
                str = usTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerReturn, str);

            //204 Active stop delay
            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            if (usTemp == 0)
                str = Res2Str("unused");
            else
                str = usTemp.ToString() + Res2Str("sec"); ;
            UpdateTextBlock(txtSetupStopDelay, str);

            //205 Cooling delay
            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            if (usTemp == 0)
                str = Res2Str("unused");
            else
                str = usTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, str);

            //206 Heating delay
            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            if (usTemp == 0)
                str = Res2Str("unused");
            else
                str = usTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingDelay, str);

            //210 누적시간
            nFront = 20;
            // The runtime counters start from a fixed offset: nFront 20 puts the first pair at
            // bytes 21 and 22. Seven unsigned hour counters and two damper percentages follow back
            // to back up to byte 38, so a counter shows at most 65535 hours.
            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            str = usTemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtAccumTimeHighSpeed, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            str = usTemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtAccumTimeMIddleSpeed, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            str = usTemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtAccumTimeLowSpeed, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            str = usTemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtAccumTimeCAV, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            str = usTemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtAccumTimeDO5, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            str = usTemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtAccumTimeDO6, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            str = usTemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtAccumTimeDO7, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            str = usTemp.ToString() + "%";
            // Damper positions at bytes 35–36 and 37–38 are unsigned whole percents with no
            // scaling.
            UpdateTextBlock(txtSetupDamper1, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            str = usTemp.ToString() + "%";
            UpdateTextBlock(txtSetupDamper2, str);

            //경보
            nFront += 2;
            
            // nFront moves from 38 to 40, skipping bytes 39 and 40, so the eight alarm delays fill
            // bytes 41 to 56 in pairs. Each is whole seconds, and 0 shows as unused.
            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            if(usTemp == 0) str = Res2Str("unused");
            else str = usTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnBFU1, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            if (usTemp == 0) str = Res2Str("unused");
            else str = usTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnDI1, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            if (usTemp == 0) str = Res2Str("unused");
            else str = usTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnDI2, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            if (usTemp == 0) str = Res2Str("unused");
            else str = usTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnFilterDP, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            if (usTemp == 0) str = Res2Str("unused");
            else str = usTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnWaterLeak, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            if (usTemp == 0) str = Res2Str("unused");
            else str = usTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnEFan, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            if (usTemp == 0) str = Res2Str("unused");
            else str = usTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnBFU2, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            if (usTemp == 0) str = Res2Str("unused");
            else str = usTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnRemote, str);

            //보정

            nFront = 60;
            // Calibration offsets restart at a fixed offset, bytes 61 to 68. Temperature and
            // humidity are signed tenths, and the two pressure offsets are divided by dDPmult, so
            // raw -15 shows as -1.5 mmAq or -15 Pa.
            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);
            dMult = (double)sTemp * 0.1;
            str = dMult.ToString() + "℃";
            UpdateTextBlock(txtSetupTempCal, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);
            dMult = (double)sTemp * 0.1;
            str = dMult.ToString() + "%";
            UpdateTextBlock(txtSetupHumiCal, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);
            dMult = (double)sTemp / dDPmult;
            str = dMult.ToString() + strDPUnit;
            UpdateTextBlock(txtSetupDPCal, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);
            dMult = (double)sTemp / dDPmult;
            str = dMult.ToString() + strDPUnit;
            UpdateTextBlock(txtSetupDP2Cal, str);

            nFront += 6;
            // nFront jumps from 68 to 74, so the temperature alarm limits sit at bytes 75–76 and
            // 77–78. Raw -251 is the unused marker checked here and passed as the special value by
            // the low and high temperature edit handlers.
            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);
            if (sTemp == -251) str = Res2Str("unused");
            else
            {
                dMult = (double)sTemp * 0.1;
                str = dMult.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupWarnLowTemp, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);
            if (sTemp == -251) str = Res2Str("unused");
            else
            {
                dMult = (double)sTemp * 0.1;
                str = dMult.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupWarnHighTemp, str);


            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);
            // The humidity alarm limits use -1 as their unused marker rather than -251. Any other
            // value is signed tenths, so 455 shows 45.5%.
            if (sTemp == -1) str = Res2Str("unused");
            else
            {
                dMult = (double)sTemp * 0.1;
                str = dMult.ToString() + "%";
            }
            UpdateTextBlock(txtSetupWarnLowHumi, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);
            if (sTemp == -1) str = Res2Str("unused");
            else
            {
                dMult = (double)sTemp * 0.1;
                str = dMult.ToString() + "%";
            }
            UpdateTextBlock(txtSetupWarnHighHumi, str);

            // The analogue output calibrations at bytes 83 to 86 are signed tenths of a percent.
            // The two output limits after them, bytes 87 to 90, are unsigned whole percents.
            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);
            dMult = (double)sTemp * 0.1;
            str = dMult.ToString() + "%";
            UpdateTextBlock(txtSetupAO1Cal, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);
            dMult = (double)sTemp * 0.1;
            str = dMult.ToString() + "%";
            UpdateTextBlock(txtSetupAO2Cal, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            str = usTemp.ToString() + "%";
            UpdateTextBlock(txtSetupAOLowerLimit, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            str = usTemp.ToString() + "%";
            UpdateTextBlock(txtSetupAOUpperLimit, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            // Raw 251 at bytes 91–92 shows the fixed 항상켜짐 label instead of minutes. The exhaust
            // time handler passes 0xFB, which is the same 251, as its special value.
            if(usTemp == 251) str = "항상켜짐";
            else str = usTemp.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupExhaustTime, str);

            // From here, single-byte settings sit at every second byte: nFront += 2 is followed by
            // reading data[nFront] alone. This one is byte 94, and only 0, 1 and 2 have labels.
            nFront += 2;
            if(data[nFront]==0) str="저속";
            else if(data[nFront]==1) str="중속";
            else if(data[nFront]==2) str="고속";
            UpdateTextBlock(txtSetupFanSpeed, str);

            nFront += 2;
            // Byte 96 holds the exhaust run state; 0 and 1 have labels.
            if(data[nFront]==0) str=Res2Str("stop");
            else if(data[nFront]==1) str=Res2Str("run");
            UpdateTextBlock(txtSetupExhaustOperation, str); 

            nFront += 2;
            // Byte 98 turns pressure sensor 1 on or off. A 1 shows its current-value row and sets
            // bit 0x2 in bDPUse. A 0 collapses the row and leaves the bit clear, so the third
            // graph series gets no points.
            if (data[nFront] == 0)
            {
                str = Res2Str("unused");
                ShowGrid(curDPPanel, false);
            }
            else if (data[nFront] == 1)
            {
                str = Res2Str("used");
                ShowGrid(curDPPanel, true);
                 bDPUse = (byte)(bDPUse | 0x2); //0010
            }
            UpdateTextBlock(txtSetupDPUse, str);

            nFront += 2;
            // nFront goes from 98 to 100, so pressure deviation, setpoint and the low and high
            // alarm limits fill bytes 101 to 108, all divided by dDPmult.
            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);
            dMult = (double)sTemp / dDPmult;
            str = dMult.ToString() + strDPUnit;
            UpdateTextBlock(txtSetupDPDev, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);
            dMult = (double)sTemp / dDPmult;
            str = dMult.ToString() + strDPUnit;
            UpdateTextBlock(txtSetupDP, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);

            // -510 marks an unused limit and matches the special value in the pressure limit
            // handlers. It is compared on the raw value before scaling, so it works in either
            // unit.
            if (sTemp == -510) str = Res2Str("unused");
            else
            {
                dMult = (double)sTemp / dDPmult;
                str = dMult.ToString() + strDPUnit;
            }

            UpdateTextBlock(txtSetupWarnLowDP, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);

            if (sTemp == -510) str = Res2Str("unused");
            else
            {
                dMult = (double)sTemp / dDPmult;
                str = dMult.ToString() + strDPUnit;
            }

            UpdateTextBlock(txtSetupWarnHighDP, str);

            nFront += 2;
            // Byte 110 is a status bit field: the whole byte drives the power button image, and
            // bits 0x02 and 0x08 light the cooling and heating LEDs.
            SetImagePowerButton(imgPower, data[nFront], 1);
            SetLEDForSystem(data[nFront], 0x02, imgSystemCooling);
            SetLEDForSystem(data[nFront], 0x08, imgSystemHeating);

            //경보 LED
            nFront += 2;
            // The alarm bits span bytes 111 and 112. Byte 112 (nFront) carries eight alarms from
            // bit 0x01 up, and byte 111 (nFront - 1) carries the next eight. For example, byte 112
            // = 0x40 lights only the humidity sensor LED among these eight.
            SetLEDForWarning(data[nFront], 0x01, imgWarnFan);
            SetLEDForWarning(data[nFront], 0x02, imgWarnCooling1);
            SetLEDForWarning(data[nFront], 0x04, imgWarnHeating1);
            SetLEDForWarning(data[nFront], 0x08, imgWarnFilterDP);
            SetLEDForWarning(data[nFront], 0x10, imgWarnWaterLeak);
            SetLEDForWarning(data[nFront], 0x20, imgWarnTempSensor);
            SetLEDForWarning(data[nFront], 0x40, imgWarnHumiSensor);
            SetLEDForWarning(data[nFront], 0x80, imgWarnLowTemp);

            SetLEDForWarning(data[nFront - 1], 0x01, imgWarnHighTemp);
            SetLEDForWarning(data[nFront - 1], 0x02, imgWarnLowHumi);
            SetLEDForWarning(data[nFront - 1], 0x04, imgWarnHIghHumi);
            SetLEDForWarning(data[nFront - 1], 0x08, imgWarnLowDP);
            SetLEDForWarning(data[nFront - 1], 0x10, imgWarnHighDP);
            SetLEDForWarning(data[nFront - 1], 0x20, imgWarnBFU1);
            SetLEDForWarning(data[nFront - 1], 0x40, imgWarnBFU2);
            SetLEDForWarning(data[nFront - 1], 0x80, imgWarnDPSensor);

            nFront += 2;
            // Byte 114 adds five more alarms; bit 0x08 is not mapped to any LED here.
            SetLEDForWarning(data[nFront], 0x01, imgWarnCooling2);
            SetLEDForWarning(data[nFront], 0x02, imgWarnHeater2);
            SetLEDForWarning(data[nFront], 0x04, imgWarnExhaustFan);
            SetLEDForWarning(data[nFront], 0x10, imgWarnLowDP2);
            SetLEDForWarning(data[nFront], 0x20, imgWarnHighDP2);


            // data[130] : Output Status1 Bitfield
            nFront = 130;
            // The output bits are read from the fixed byte 130 rather than continuing from the
            // alarm offset; each bit lights one output LED.
            SetLEDForSystem(data[nFront], 0x01, imgOutputHighSpeed);
            SetLEDForSystem(data[nFront], 0x02, imgOutputMiddleSpeed);
            SetLEDForSystem(data[nFront], 0x04, imgOutputLowSpeed);
            SetLEDForSystem(data[nFront], 0x08, imgOutputCAV);
            SetLEDForSystem(data[nFront], 0x10, imgOutputDO5);
            SetLEDForSystem(data[nFront], 0x20, imgOutputDO6);
            SetLEDForSystem(data[nFront], 0x40, imgOutputDO7);
            SetLEDForSystem(data[nFront], 0x80, imgOutputDO8);

            // The fan animation runs while any of the three speed bits 0x01, 0x02 or 0x04 is set.
            // A byte of 0x04 alone starts it, and 0x08 alone stops it.
            if ((data[nFront] & 0x01) > 0 || (data[nFront] & 0x02) > 0 || (data[nFront] & 0x04) > 0)
                UpdateAnimation(ani, "Fan", true);
            else
                UpdateAnimation(ani, "Fan", false);


            //Actual present conditions
            nFront += 2;
            // Live readings fill bytes 133 to 142. Temperature and humidity are signed tenths,
            // pressure 1 is divided by dDPmult, and the two analogue outputs are unsigned whole
            // percents. The three decoded readings are kept for the graph sample.
            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);
            dbTemper = (double)sTemp * 0.1;
            str = dbTemper.ToString() + "℃";
            UpdateTextBlock(curTemper, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);
            dbHumi = (double)sTemp * 0.1;
            str = dbHumi.ToString() + "%";
            UpdateTextBlock(curHumi, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);
            dbDP = (double)sTemp / dDPmult;
            str = dbDP.ToString() + strDPUnit;
            UpdateTextBlock(curDP, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            str = usTemp.ToString() + "%";
            UpdateTextBlock(txtAnalogueAO1, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            str = usTemp.ToString() + "%";
            UpdateTextBlock(txtAnalogueAO2, str);

            nFront += 2;
            // Byte 144 turns the temperature/humidity sensor on or off. A 1 shows both rows and
            // sets bit 0x1, which later sends points to the first two graph series together.
            if (data[nFront] == 0)
            {
                str = Res2Str("unused");
                
                ShowGrid(curTempPanel, false);
                ShowGrid(curHumiPanel, false);
            }
            else if (data[nFront] == 1)
            {
                ShowGrid(curTempPanel, true);
                ShowGrid(curHumiPanel, true);
                str = Res2Str("used");
                bDPUse = (byte)(bDPUse | 0x1);
            }

            UpdateTextBlock(txtSetupTempHumiUse, str);

            //---------------------------------------------------------------------

            nFront += 2;
            // Byte 146 is the fan output mode, and the three first-set speed percentages follow at
            // bytes 147 to 152.
            if (data[nFront] == 0) str = Res2Str("step");
            else if (data[nFront] == 1) str = "비례";
            UpdateTextBlock(txtSetupOutput, str); 

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            str = usTemp.ToString() + "%";
            UpdateTextBlock(txtSetupHighSpeed1, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            str = usTemp.ToString() + "%";
            UpdateTextBlock(txtSetupMiddleSpeed1, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            str = usTemp.ToString() + "%";
            UpdateTextBlock(txtSetupLowSpeed1, str);

            nFront += 2;
            // Bytes 154 and 156 select what the two analogue outputs do. They use the same five
            // codes, 0 to 4, as the AO1 and AO2 edit handlers.
            if (data[nFront] == 0) str = Res2Str("unused");
            else if (data[nFront] == 1) str = "BFU자동";
            else if (data[nFront] == 2) str = "BFU수동";
            else if (data[nFront] == 3) str = Res2Str("damper");
            else if (data[nFront] == 4) str = "VAV";
            UpdateTextBlock(txtSetupAO1, str);

            nFront += 2;
            if (data[nFront] == 0) str = Res2Str("unused");
            else if (data[nFront] == 1) str = "BFU자동";
            else if (data[nFront] == 2) str = "BFU수동";
            else if (data[nFront] == 3) str = Res2Str("damper");
            else if (data[nFront] == 4) str = "VAV";
            UpdateTextBlock(txtSetupAO2, str);

            nFront += 2;
            // Byte 158 chooses direct or inverse proportional output, using the same two labels as
            // its edit handler.
            if (data[nFront] == 0) str = Res2Str("direct_prop");
            else if (data[nFront] == 1) str = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupAOType, str);

            nFront += 2;
            //다이렉트 송풍/소독배기
            if (data[nFront] == 0)
            {
                // Byte 160 chooses the DO5 function. Its label is written to the runtime-counter
                // caption and the output LED caption as well as the setup field, so all three stay
                // the same.
                str = "CAVR";

                UpdateTextBlock(txtAccumTimeDO5Text, str);
                UpdateTextBlock(txtOutputDO5, str);

            }
            else if (data[nFront] == 1)
            {
                str = "소독배기";

                UpdateTextBlock(txtAccumTimeDO5Text, str);
                UpdateTextBlock(txtOutputDO5, str);

            }
            UpdateTextBlock(txtSetupDO5, str);


            // Byte 162 gives the cooling step count and byte 164 the heating step count. Both are
            // kept in nCool and nHeat because the DO6/DO7 captions at the end depend on them.
            nFront += 2;
            //냉방1/2 출력설정
            int nCool = data[nFront];
            if (nCool == 0) str = Res2Str("unused");
            else str = nCool.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupCoolingStep, str);

            nFront += 2;
            //난방1/2 출력설정
            int nHeat = data[nFront];
            if (nHeat == 0) str = Res2Str("unused");
            else str = nHeat.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupHeatingStep, str);


            // nFront goes from 164 to 168, skipping bytes 165 to 168. The operating delay is at
            // bytes 169–170, and the second set of speed percentages at 171 to 176.
            nFront += 4;

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            if (usTemp == 0) str = Res2Str("unused");
            else str = usTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOperatingDelay, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            str = usTemp.ToString() + "%";
            UpdateTextBlock(txtSetupHighSpeed2, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            str = usTemp.ToString() + "%";
            UpdateTextBlock(txtSetupMiddleSpeed2, str);

            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            usTemp = BitConverter.ToUInt16(bb, 0);
            str = usTemp.ToString() + "%";
            UpdateTextBlock(txtSetupLowSpeed2, str);

            nFront += 2;
            // At byte 178, 0 picks the first label and any non-zero value the second. The result
            // is shown both in setup and on the DO8 output caption.
            if (data[nFront] == 0) str = "통합경보";
            else str = "램프";
            UpdateTextBlock(txtSetupDO8, str);
            UpdateTextBlock(txtOutputDO8, str);

            nFront += 2;
            // Byte 180 is the lamp mode and byte 182 the lamp output; for both, any non-zero value
            // shows the second label.
            if (data[nFront] == 0) str = Res2Str("manual");
            else str = Res2Str("auto");
            UpdateTextBlock(txtSetupLampMode, str);

            nFront += 2;
            if (data[nFront] == 0) str = Res2Str("stop");
            else str = "운동";
            UpdateTextBlock(txtSetupLampOutput, str);

            // Together with the next step, this moves nFront from 182 to 188, passing over bytes
            // 183 to 187; DO7's setting is byte 188.
            nFront += 4;

            nFront += 2;
            if (data[nFront] == 0) str = Res2Str("unused");
            else str = "배기팬";
            UpdateTextBlock(txtSetupDO7, str);


            // Byte 190 is passed over, and the exhaust fan mode is read from byte 192.
            nFront += 2;



            nFront += 2;
            if (data[nFront] == 0) str = Res2Str("manual");
            else if (data[nFront] == 1) str = Res2Str("auto");
            UpdateTextBlock(txtSetupExhaustFan, str);


            // Byte 194, the pressure unit already read at the top, is passed over; the fan
            // interlock is byte 196.
            nFront += 2;



            nFront += 2;
            if (data[nFront] == 0) str = "해제";
            else str = "인터록";
            UpdateTextBlock(txtSetupFanInterlock, str);


            // Byte 198 turns pressure sensor 2 on or off and sets bit 0x4 in bDPUse. Its low and
            // high alarm limits and current value follow at bytes 199 to 204, the last bytes this
            // method reads.
            nFront += 2;
            //차압2 사용유무
            if (data[nFront] == 0)
            {
                str = Res2Str("unused");
                ShowGrid(curDPPanel2, false);
            }
            else if (data[nFront] == 1)
            {
                str = Res2Str("used");
                ShowGrid(curDPPanel2, true);
                bDPUse = (byte)(bDPUse | 0x4);
            }
            UpdateTextBlock(txtSetupDPUse2, str);

            ///차압2 필터
            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            // Pressure 2's limits use the same raw -510 unused marker and dDPmult scaling as
            // pressure 1's.
            sTemp = BitConverter.ToInt16(bb, 0);
            if (sTemp == -510) str = Res2Str("unused");
            else
            {
                dMult = (double)sTemp / dDPmult;
                str = dMult.ToString() + strDPUnit;
            }
            UpdateTextBlock(txtSetupWarnLowDP2, str);

            ///차압2 스모그
            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);
            if (sTemp == -510) str = Res2Str("unused");
            else
            {
                dMult = (double)sTemp / dDPmult;
                str = dMult.ToString() + strDPUnit;
            }
            UpdateTextBlock(txtSetupWarnHighDP2, str);

            ///차압2 현재값
            bb[1] = data[++nFront]; bb[0] = data[++nFront];
            sTemp = BitConverter.ToInt16(bb, 0);
            // The current pressure 2 value feeds the fourth graph series only when bit 0x4 was set
            // above.
            dbDP2 = (double)sTemp / dDPmult;
            str = dbDP2.ToString() + strDPUnit;
            UpdateTextBlock(curDP2, str);

            // The DO6/DO7 captions and the first digital-input alarm depend on the step counts.
            // With nCool 2 both outputs are cooling stages. With nCool 1, DO6 is cooling and DO7
            // is heating if nHeat is above 0, otherwise the exhaust fan. For any other nCool, DO6
            // is heating and DO7 is the second heating stage only when nHeat is 2; for example,
            // nCool 0 and nHeat 1 give heating on DO6 and the exhaust fan on DO7.
            if (nCool == 2)
            {
                ShowControl(btnSetupWarnDI1, true);
                UpdateTextBlock(txtSetupWarnDI1Text, "냉방1");
                UpdateTextBlock(txtSetupWarnDI2Text, "냉방2");

                //Actual Out 
                UpdateTextBlock(txtAccumTimeDO6Text, "냉방1");
                UpdateTextBlock(txtAccumTimeDO7Text, "냉방2");

                //Actual Output 
                UpdateTextBlock(txtOutputDO6, "냉방1");
                UpdateTextBlock(txtOutputDO7, "냉방2");
            }
            else if (nCool == 1)
            {
                ShowControl(btnSetupWarnDI1, true);
                UpdateTextBlock(txtSetupWarnDI1Text, "냉방경보");
                UpdateTextBlock(txtSetupWarnDI2Text, "난방과열");

                //Actual Out 
                UpdateTextBlock(txtAccumTimeDO6Text, "냉방1");
                UpdateTextBlock(txtOutputDO6, "냉방1");

                if (nHeat > 0)
                {
                    UpdateTextBlock(txtAccumTimeDO7Text, "난방1");
                    UpdateTextBlock(txtOutputDO7, "난방1");
                }
                else
                {
                    UpdateTextBlock(txtAccumTimeDO7Text, "배기팬");
                    UpdateTextBlock(txtOutputDO7, "배기팬");
                }
            }
            else
            {
                // With no cooling steps the first digital-input alarm button is hidden, and its
                // caption is not rewritten.
                ShowControl(btnSetupWarnDI1, false);
                UpdateTextBlock(txtSetupWarnDI2Text, "난방과열");

                //Actual Out 
                UpdateTextBlock(txtAccumTimeDO6Text, "난방1");
                UpdateTextBlock(txtOutputDO6, "난방1");

                if (nHeat == 2)
                {
                    UpdateTextBlock(txtAccumTimeDO7Text, "난방2");
                    UpdateTextBlock(txtOutputDO7, "난방2");
                }
                else
                {
                    UpdateTextBlock(txtAccumTimeDO7Text, "배기팬");
                    UpdateTextBlock(txtOutputDO7, "배기팬");
                }
            }

            // The outer current-value panel is hidden only when no sensor bit was set.
            if (bDPUse == 0)
                ShowUI(brCurPanel, false);
            else
                ShowUI(brCurPanel, true);

            // Posted only after all parsing has finished, so a frame that throws partway adds no
            // graph point.
            UpdateRealtimeGraph(dbTemper, dbHumi, dbDP, dbDP2, bDPUse);
        }

        /// <summary>
        /// Queues the sample on the plotter's dispatcher with BeginInvoke and returns at once. The
        /// buffers are changed only in the queued call, so all collection edits happen on the
        /// plotter's thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, byte bValue)
        {
            ((DispatcherObject)realtimePlotter).Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3, value4, bValue });
        }

        /// <summary>
        /// 실시간 그래프 데이터를 업데이트한다.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, byte bValue)
        {
            // One timestamp is taken, so the up to four points added in this call share the same
            // Date.
            DateTime curTime = DateTime.Now;

            try
            {
                // Drops points from the front of each buffer while they are older than
                // RealtimeGraphWidth minutes; the setting is multiplied by 60 to compare with
                // seconds. With a width of 5, a point 301 seconds old is removed, and the loop
                // stops at the first point 300 seconds old or newer. This relies on each buffer
                // being in time order, which the appends below keep.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem rgi = rtgraph_col1[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col1.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;

                }

                // The other three buffers are trimmed the same way, each on its own. A disabled
                // sensor's buffer stops growing and drains to empty once the window passes.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem rgi = rtgraph_col2[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col2.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;

                }

                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        RealtimeGraphItem rgi = rtgraph_col3[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col3.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;

                }

                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        RealtimeGraphItem rgi = rtgraph_col4[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col4.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;

                }

                // Skips the whole sample if the newest temperature point is not older than
                // curTime, so a second call with the same clock reading, or after the clock moved
                // back, adds nothing. When the first buffer is empty, for example with the
                // temperature/humidity sensor off, no check is made.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (curTime <= rgi.Date) return;
                }

                // Temperature and humidity share bit 0x1, so in this method their buffers grow
                // together.
                if ((bValue & 0x1) > 0)
                {
                    rtgraph_col1.Add(new RealtimeGraphItem
                    {
                        Date = curTime,
                        Rate = value1
                    });

                    rtgraph_col2.Add(new RealtimeGraphItem
                    {
                        Date = curTime,
                        Rate = value2
                    });
                }

                // Each pressure series gets a point only when its own enable bit is set.
                if ((bValue & 0x2) > 0)
                    rtgraph_col3.Add(new RealtimeGraphItem
                    {
                        Date = curTime,
                        Rate = value3
                    });

                if ((bValue & 0x4) > 0)
                    rtgraph_col4.Add(new RealtimeGraphItem
                    {
                        Date = curTime,
                        Rate = value4
                    });
            }
            catch (Exception e)
            {
                // Any exception from the buffers or the settings lookup is logged with its message
                // and stack trace, and the rest of the sample is dropped.
                Logging.PrintLog("DV_Chiller2CycleV24::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }


/// <summary>
/// Shows an error dialog and stops when no controller is set. Otherwise it passes register 0xFD
/// (253) with the current raw value recent_data[53]. Index 53 is the register number minus 200, the
/// same relation the handlers below use when they read their own register.
/// </summary>
private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                        Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangePowerValue((ushort)0xFD, (ushort)controller.recent_data[53], 1);
        }

        /// <summary>
        /// The list handlers build their option tables with the codes UpdateUI decodes, here 0 to 2
        /// as at byte 94. This one passes register 245 with its current value recent_data[45].
        /// </summary>
        private void btnSetupFanSpeed_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, "저속");
            lvi.Add(1, "중속");
            lvi.Add(2, "고속");

            SetupControllerListValue("송풍출력", controller.recent_data[45], 245, false, lvi);
        }

        private void btnSetupDamper1_Click(object sender, RoutedEventArgs e)
        {
            // The numeric handlers pass a register, a scale factor and a range in display units.
            // The dampers use factor 1, so a typed percent maps one to one onto the raw value.
            SetupControllerValue(Res2Str("damper1"), txtSetupDamper1.Text, "%", 216, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupDamper2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("damper2"), txtSetupDamper2.Text, "%", 217, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupExhaustOperation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("stop"));
            lvi.Add(1, Res2Str("run"));

            SetupControllerListValue("배기운전", controller.recent_data[46], 246, false, lvi);
        }

        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            // Factor 10 is the inverse of the 0.1 used when decoding, so 25.0℃ corresponds to raw
            // 250. The range -25 to 75 is given in display units.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemp.Text, "℃", 200, 10, "범위:-25.0~75.0℃", -25, 75);
        }

        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            // Also passes a special raw value (here 0), the label shown for it, and whether
            // recent_data[1] currently equals it. These pair with UpdateUI's rule that raw 0 shows
            // as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_dev"),
                txtSetupCoolingDev.Text, "℃", 201, 10, "범위:0.1~9.9℃", 0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[1] == 0);
        }

        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"),
                txtSetupHeatingDev.Text, "℃", 202, 10, "범위:0.1~9.9℃", 0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[2] == 0);

        }

        private void btnSetupDP_Click(object sender, RoutedEventArgs e)
        {
            // The range depends on the unit of the last frame. With dDPmult 10 it is -50 to 50
            // mmAq, with 1 it is -500 to 500 Pa; dDPmult is also the scale factor, so both cover
            // raw -500 to 500.
            double dMin = -500d / dDPmult;
            double dMax = 500d / dDPmult;

            SetupControllerValue("차압설정", txtSetupDP.Text, strDPUnit, 250, dDPmult, "범위:" + dMin.ToString() + "~" + dMax.ToString() + strDPUnit, dMin, dMax);
        }

        private void btnSetupDPDev_Click(object sender, RoutedEventArgs e)
        {
            // The deviation range is raw 1 to 300 in either unit: 0.1 to 30 mmAq, or 1 to 300 Pa.
            double dMin = 1d / dDPmult;
            double dMax = 300d / dDPmult;

            SetupControllerValue("차압편차", txtSetupDPDev.Text, strDPUnit, 249, dDPmult, "범위:" + dMin.ToString() + "~" + dMax.ToString() + strDPUnit, dMin, dMax);
        }

        private void btnSetupLampOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("stop"));
            lvi.Add(1, Res2Str("run"));

            // Register 289 with codes 0 and 1; UpdateUI shows any non-zero byte 182 with the
            // second label.
            SetupControllerListValue("램프출력", controller.recent_data[89], 289, false, lvi);
        }

        private void btnSetupPowerReturn_Click_1(object sender, RoutedEventArgs e)
        {
            // The seconds-delay handlers share one pattern: a range of 1 to 250 with factor 1, and
            // raw 0 as the unused value, matching the 0 check in UpdateUI.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), 
                txtSetupPowerReturn.Text, Res2Str("sec"), 203, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[3] == 0);
        }

        private void btnSetupStopDelay_Click_1(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), 
                txtSetupStopDelay.Text, Res2Str("sec"), 204, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[4] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), 
                txtSetupCoolingDelay.Text, Res2Str("sec"), 205, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[5] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), 
                txtSetupHeatingDelay.Text, Res2Str("sec"), 206, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        private void btnSetupExhaustTime_Click(object sender, RoutedEventArgs e)
        {
            // Here the special raw value is 0xFB (251), which UpdateUI shows with the same fixed
            // label.
            SetupControllerValue_SingleMatchedValue("배기시간", 
                txtSetupExhaustTime.Text, Res2Str("minute"), 244, 1, "범위:1~250분", 1, 250, true, 0xFB, "항상켜짐", controller.recent_data[44] == 0xFB);
        }

        private void btnSetupDO5_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, "CAVR");
            lvi.Add(1, "소독배기");

            // The DO5 choice, register 278; UpdateUI copies the chosen label to three captions.
            SetupControllerListValue("DO5 출력설정", controller.recent_data[78], 278, true, lvi);
        }
private void btnSetupDO8_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, "통합경보");
            lvi.Add(1, "UV램프");
            
            // DO8 codes 0 and 1 go to register 287; UpdateUI shows any non-zero byte 178 with its
            // second label.
            SetupControllerListValue("DO8 출력설정", controller.recent_data[87], 287, true, lvi);
        }

        private void btnSetupLampMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("manual"));
            lvi.Add(1, Res2Str("auto"));

            // Lamp mode, register 288, uses the same manual/auto codes as byte 180 in UpdateUI.
            SetupControllerListValue("램프모드", controller.recent_data[88], 288, true, lvi);
        }

        private void btnSetupExhaustFan_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("manual"));
            lvi.Add(1, Res2Str("auto"));

            // Exhaust fan mode, register 294, matches byte 192 in UpdateUI.
            SetupControllerListValue("배기팬", controller.recent_data[94], 
                (ushort)294, true, lvi);
        }

        private void btnSetupUnit_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, "mmAq");
            lvi.Add(1, "Pa");

            // Register 295 sets the pressure unit. Once the next frame carries the new byte 194,
            // dDPmult, strDPUnit and the pressure ranges in these handlers switch with it.
            SetupControllerListValue("단위 설정", controller.recent_data[95],
                295, true, lvi);
        }

        private void btnSetupFanInterlock_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, "해제");
            lvi.Add(1, "인터록");

            // Fan interlock, register 296, decoded from byte 196.
            SetupControllerListValue("팬 인터록", controller.recent_data[96],
                296, true, lvi);
        }

        private void btnSetupTempHumiUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));

            // Register 270 turns the temperature/humidity sensor on or off; byte 144 of the next
            // frame decides whether its rows and graph lines appear.
            SetupControllerListValue("온습도센서 사용유무", controller.recent_data[70],
                270, true, lvi);
        }

        private void btnSetupDPUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));

            // Register 247 turns pressure sensor 1 on or off; byte 98 of the next frame decides
            // whether its row and graph line appear.
            SetupControllerListValue("차압1센서 사용유무", controller.recent_data[47],
                247, true, lvi);
        }

        private void btnSetupOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, "스텝");
            lvi.Add(1, Res2Str("proportion"));

            // Fan output mode, register 271, decoded from byte 146.
            SetupControllerListValue("FAN 출력설정", controller.recent_data[71],
                271, true, lvi);
        }

        private void btnSetupHighSpeed1_Click(object sender, RoutedEventArgs e)
        {
            // Takes the same argument order as SetupControllerValue. The speed percentages use
            // factor 1 and a range of 0 to 100.
            ParameterSetupControllerValue("고속1", txtSetupHighSpeed1.Text,
                "%", 272, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupMiddleSpeed1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("중속1", txtSetupMiddleSpeed1.Text,
                "%", 273, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupLowSpeed1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("저속1", txtSetupLowSpeed1.Text,
                "%", 274, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupHighSpeed2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("고속2", txtSetupHighSpeed2.Text,
                "%", 284, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupMiddleSpeed2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("중속2", txtSetupMiddleSpeed2.Text,
                "%", 285, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupLowSpeed2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("저속2", txtSetupLowSpeed2.Text,
                "%", 286, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupOperatingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Operating delay on register 283, with raw 0 as unused, like the other delays.
            SetupControllerValue_SingleMatchedValue(Res2Str("run_delay"),
                txtSetupOperatingDelay.Text, Res2Str("sec"), 283, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"),controller.recent_data[83] == 0);
        }

        private void btnSetupWarnBFU1_Click(object sender, RoutedEventArgs e)
        {
            // The alarm delay handlers use registers 219 to 226 with raw 0 as unused, read from
            // recent_data[19] to [26].
            SetupControllerValue_SingleMatchedValue("BFU1",
                txtSetupWarnBFU1.Text, Res2Str("sec"), 219, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        private void btnSetupWarnFilterDP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("필터차압",
                txtSetupWarnFilterDP.Text, Res2Str("sec"), 222, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        private void btnSetupWarnWaterLeak_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("누수경보",
                txtSetupWarnWaterLeak.Text, Res2Str("sec"), 223, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSetupWarnEFan_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("E.FAN 경보",
                txtSetupWarnEFan.Text, Res2Str("sec"), 224, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[24] == 0);
        }

        private void btnSetupWarnRCU2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("BFU2",
                txtSetupWarnBFU2.Text, Res2Str("sec"), 225, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[25] == 0);
        }

        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("리모트",
                txtSetupWarnRemote.Text, Res2Str("sec"), 226, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[26] == 0);
        }

        private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
        {
            // The temperature alarm limits use -251 as the special raw value, the same marker
            // UpdateUI treats as unused, with factor 10 for tenths.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"),
                txtSetupWarnLowTemp.Text, "℃", 236, 10, "범위:-25.0~75.0℃", -25, 75, true, -251, Res2Str("unused"), controller.recent_data[36] == -251);
        }

        private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"),
                txtSetupWarnHighTemp.Text, "℃", 237, 10, "범위:-25.0~75.0℃", -25, 75, true, -251, Res2Str("unused"), controller.recent_data[37] == -251);
        }

        private void btnSetupWarnLowHumi_Click(object sender, RoutedEventArgs e)
        {
            // The humidity alarm limits use -1 as the special raw value, matching the -1 check in
            // UpdateUI.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"),
                txtSetupWarnLowHumi.Text, "%", 238, 10, "범위:0.0~99.9%", 0, 99.9, true, -1, Res2Str("unused"), controller.recent_data[38] == -1);
        }

        private void btnSetupWarnHighHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"),
                txtSetupWarnHighHumi.Text, "%", 239, 10, "범위:0.0~99.9%", 0, 99.9, true, -1, Res2Str("unused"), controller.recent_data[39] == -1);
        }

        private void btnSetupWarnLowDP_Click(object sender, RoutedEventArgs e)
        {
            // The pressure alarm limits use dDPmult as the factor and -510 as the unused raw
            // value. The range label and the -50.9 to 50 limits stay the same whichever unit is
            // active.
            SetupControllerValue_SingleMatchedValue("저차압1",
                txtSetupWarnLowDP.Text, strDPUnit, 251, dDPmult, 
                "범위:-50.9~50.0" + strDPUnit, -50.9, 50, true, -510, Res2Str("unused"), controller.recent_data[51] == -510);
        }

        private void btnSetupWarnHighDP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("고차압1", txtSetupWarnHighDP.Text,
                strDPUnit, 252, dDPmult,
                "범위:-50.9~50.0" + strDPUnit, -50.9, 50, true, -510, Res2Str("unused"), controller.recent_data[52] == -510);
        }

        private void btnSetupWawrnDI2_Click(object sender, RoutedEventArgs e)
        {
            // The dialog title is taken from the caption text that UpdateUI set from the cooling
            // step count, so it changes with that setting.
            SetupControllerValue_SingleMatchedValue(txtSetupWarnDI2Text.Text,
                txtSetupWarnDI2.Text, Res2Str("sec"), 221, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        private void btnSetupWarnDI1_Click(object sender, RoutedEventArgs e)
        {
            // Its button is hidden by UpdateUI when the cooling step count is neither 1 nor 2.
            SetupControllerValue_SingleMatchedValue(txtSetupWarnDI1Text.Text,
                txtSetupWarnDI1.Text, Res2Str("sec"), 220, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[20] == 0);
        }

        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, "BFU자동");
            lvi.Add(2, "BFU수동");
            lvi.Add(3, Res2Str("damper"));
            lvi.Add(4, "VAV");

            // Codes 0 to 4 go to register 275, the same table UpdateUI uses for byte 154.
            SetupControllerListValue("AO설정1", controller.recent_data[75], 275, true, lvi);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, "BFU자동");
            lvi.Add(2, "BFU수동");
            lvi.Add(3, Res2Str("damper"));
            lvi.Add(4, "VAV");

            SetupControllerListValue("AO설정2", controller.recent_data[76], 276, true, lvi);
        }

        private void btnSetupAOType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("direct_prop"));
            lvi.Add(1, Res2Str("inverse_prop"));

            // Register 277 with the same two labels as byte 158 in UpdateUI.
            SetupControllerListValue("출력방식", controller.recent_data[77], 277, true, lvi);
        }

        private void btnSetupAOLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // The lower limit's maximum is the current upper limit recent_data[43] (register 243),
            // and the upper limit's minimum is the current lower limit recent_data[42]. Each range
            // is therefore bounded by the other limit's last value read.
            ParameterSetupControllerValue("출력하한",
                txtSetupAOLowerLimit.Text, "%", 242, 1, 
                "범위:0~" + controller.recent_data[43] + "%", 0, controller.recent_data[43]);
        }

        private void btnSetupAOUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("출력상한",
                txtSetupAOUpperLimit.Text, "%", 243,1, 
                "범위:" + controller.recent_data[42] + "~100%", controller.recent_data[42], 100);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("step1"));
            lvi.Add(2, Res2Str("step2"));

            // The cooling step register 279 takes 0 to 2; the new count changes the DO6/DO7
            // captions once the next frame arrives.
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[79], 279, true, lvi);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("step1"));
            lvi.Add(2, Res2Str("step2"));

            // The heating step register 280 takes 0 to 2, which the DO7 caption logic in UpdateUI
            // reads back as nHeat.
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[80], 280, true, lvi);
        }

        private void btnSetupDO7_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, "배기팬");

            // The DO7 choice, register 292, decoded from byte 188.
            SetupControllerListValue("DO7출력", controller.recent_data[92], 292, true, lvi);
        }

        private void btnSetupTempCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibrations use factor 10 and the range ±9.9, matching the signed tenths decoded
            // from bytes 61 to 64.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTempCal.Text,
                "℃", 229, 10, "범위:-9.9~9.9℃", -9.9, 9.9);

        }

        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumiCal.Text,
                "%", 230, 10, "범위:-9.9~9.9%", -9.9, 9.9);

        }

        private void btnSetupDPCal_Click(object sender, RoutedEventArgs e)
        {
            // The range is raw -100 to 100: ±10 mmAq or ±100 Pa.
            double dMin = -100d / dDPmult;
            double dMax = 100d / dDPmult;

            ParameterSetupControllerValue("차압1센서보정", txtSetupDPCal.Text,
                strDPUnit, 231, dDPmult, "범위:" + dMin.ToString() + "~" + dMax.ToString() + strDPUnit, dMin, dMax);

        }

        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Cal.Text,
                "%", 240, 10, "범위:-9.9~9.9%", -9.9, 9.9);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Cal.Text,
                "%", 241, 10, "범위:-9.9~9.9%", -9.9, 9.9);
        }

        /// <summary>
        /// 차압2 센서 사용설정
        /// </summary>
        private void btnSetupDPUse2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));

            // Register 297 turns pressure sensor 2 on or off; byte 198 of the next frame decides
            // whether its row and graph line appear.
            SetupControllerListValue("차압2센서 사용유무", controller.recent_data[97],
                297, true, lvi);
        }

        /// <summary>
        /// 저차압2 설정
        /// </summary>
        private void btnSetupWarnLowDP2_Click(object sender, RoutedEventArgs e)
        {
            // Same rule as pressure sensor 1's limits, on registers 298 and 299, with raw -510 as
            // unused.
            SetupControllerValue_SingleMatchedValue("저차압2", txtSetupWarnLowDP2.Text, strDPUnit, 298, dDPmult, "범위:-50.9~50.0" + strDPUnit, -50.9, 50, true, -510, Res2Str("unused"), controller.recent_data[98] == -510);
        }

        /// <summary>
        /// 고차압2 설정
        /// </summary>
        private void btnSetupWarnHighDP2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("고차압2", txtSetupWarnHighDP2.Text, strDPUnit, 299, dDPmult, "범위:-50.9~50.0" + strDPUnit, -50.9, 50, true, -510, Res2Str("unused"), controller.recent_data[99] == -510);
        }

        /// <summary>
        /// 차압2 센서 보정
        /// </summary>
        private void btnSetupDP2Cal_Click(object sender, RoutedEventArgs e)
        {
            double dMin = -100d / dDPmult;
            double dMax = 100d / dDPmult;

            // Same calibration range as sensor 1, on register 232.
            ParameterSetupControllerValue("차압2센서보정", txtSetupDP2Cal.Text, strDPUnit, 232, dDPmult, "범위:" + dMin.ToString() + "~" + dMax.ToString() + strDPUnit, dMin, dMax);
        }

        
        #endregion

        /// <summary>
        /// Returns the view to a blank state. It stops the fan animation, turns each listed LED
        /// off, clears the listed setup and reading text blocks and sets the power image to its
        /// zero state. The graph buffers and panel visibility are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            // Passes value 0 and mask 0, so each LED is driven to its off state regardless of
            // bits.
            SetLEDForSystem(0, 0, imgSystemCooling);
            SetLEDForSystem(0, 0, imgSystemHeating);

            //Output
            SetLEDForSystem(0, 0, imgOutputCAV);
            SetLEDForSystem(0, 0, imgOutputDO5);
            SetLEDForSystem(0, 0, imgOutputDO6);
            SetLEDForSystem(0, 0, imgOutputDO7);
            SetLEDForSystem(0, 0, imgOutputDO8);
            SetLEDForSystem(0, 0, imgOutputHighSpeed);
            SetLEDForSystem(0, 0, imgOutputLowSpeed);
            SetLEDForSystem(0, 0, imgOutputMiddleSpeed);

            //Warning
            SetLEDForSystem(0, 0, imgWarnBFU1);
            SetLEDForSystem(0, 0, imgWarnBFU2);
            SetLEDForSystem(0, 0, imgWarnCooling1);
            SetLEDForSystem(0, 0, imgWarnCooling2);
            SetLEDForSystem(0, 0, imgWarnDPSensor);
            SetLEDForSystem(0, 0, imgWarnExhaustFan);
            SetLEDForSystem(0, 0, imgWarnFan);
            SetLEDForSystem(0, 0, imgWarnFilterDP);
            SetLEDForSystem(0, 0, imgWarnHeater2);
            SetLEDForSystem(0, 0, imgWarnHeating1);
            SetLEDForSystem(0, 0, imgWarnHighDP);
            SetLEDForSystem(0, 0, imgWarnHIghHumi);
            SetLEDForSystem(0, 0, imgWarnHighTemp);
            SetLEDForSystem(0, 0, imgWarnHumiSensor);
            SetLEDForSystem(0, 0, imgWarnLowDP);
            SetLEDForSystem(0, 0, imgWarnLowHumi);
            SetLEDForSystem(0, 0, imgWarnLowTemp);
            SetLEDForSystem(0, 0, imgWarnTempSensor);
            SetLEDForSystem(0, 0, imgWarnWaterLeak);

            //Device
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumi, "");
            UpdateTextBlock(curDP, "");
            UpdateTextBlock(txtSetupAO1, "");
            UpdateTextBlock(txtSetupAO1Cal, "");
            UpdateTextBlock(txtSetupAO2, "");
            UpdateTextBlock(txtSetupAO2Cal, "");
            UpdateTextBlock(txtSetupAOLowerLimit, "");
            UpdateTextBlock(txtSetupAOType, "");
            UpdateTextBlock(txtSetupAOUpperLimit, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCoolingDev, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupDamper1, "");
            UpdateTextBlock(txtSetupDamper2, "");
            UpdateTextBlock(txtSetupDO5, "");
            UpdateTextBlock(txtSetupDO7, "");
            UpdateTextBlock(txtSetupDO8, "");
            UpdateTextBlock(txtSetupDP, "");
            UpdateTextBlock(txtSetupDPCal, "");
            UpdateTextBlock(txtSetupDPDev, "");
            UpdateTextBlock(txtSetupDPUse, "");
            UpdateTextBlock(txtSetupExhaustFan, "");
            UpdateTextBlock(txtSetupExhaustOperation, "");
            UpdateTextBlock(txtSetupExhaustTime, "");
            UpdateTextBlock(txtSetupFanInterlock, "");
            UpdateTextBlock(txtSetupFanSpeed, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHeatingDev, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHighSpeed1, "");
            UpdateTextBlock(txtSetupHighSpeed2, "");
            UpdateTextBlock(txtSetupDP2Cal, "");
            UpdateTextBlock(txtSetupHumiCal, "");
            UpdateTextBlock(txtSetupDPUse2, "");
            UpdateTextBlock(txtSetupLampMode, "");
            UpdateTextBlock(txtSetupLampOutput, "");
            UpdateTextBlock(txtSetupLowSpeed1, "");
            UpdateTextBlock(txtSetupLowSpeed2, "");
            UpdateTextBlock(txtSetupMiddleSpeed1, "");
            UpdateTextBlock(txtSetupMiddleSpeed2, "");
            UpdateTextBlock(txtSetupOperatingDelay, "");
            UpdateTextBlock(txtSetupOutput, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTemp, "");
            UpdateTextBlock(txtSetupTempCal, "");
            UpdateTextBlock(txtSetupTempHumiUse, "");
            UpdateTextBlock(txtSetupUnit, "");
            UpdateTextBlock(txtSetupWarnBFU1, "");
            UpdateTextBlock(txtSetupWarnDI1, "");
            UpdateTextBlock(txtSetupWarnDI1Text, "");
            UpdateTextBlock(txtSetupWarnDI2, "");
            UpdateTextBlock(txtSetupWarnDI2Text, "");
            UpdateTextBlock(txtSetupWarnEFan, "");
            UpdateTextBlock(txtSetupWarnFilterDP, "");
            UpdateTextBlock(txtSetupWarnHighDP, "");
            UpdateTextBlock(txtSetupWarnHighHumi, "");
            UpdateTextBlock(txtSetupWarnHighTemp, "");
            UpdateTextBlock(txtSetupWarnLowDP, "");
            UpdateTextBlock(txtSetupWarnLowHumi, "");
            UpdateTextBlock(txtSetupWarnLowTemp, "");
            UpdateTextBlock(txtSetupWarnBFU2, "");
            UpdateTextBlock(txtSetupWarnRemote, "");
            UpdateTextBlock(txtSetupWarnWaterLeak, "");

            // Zero state and mode 0 for the power button, unlike UpdateUI, which passes the status
            // byte with mode 1.
            SetImagePowerButton(imgPower, 0, 0);
        }

        #region "Delegate"
        /// <summary>
        /// Signatures used to re-post ShowUI, ShowGrid and UpdateRealtimeGraphCall through
        /// Dispatcher.BeginInvoke. The object arrays passed there must match these parameter lists
        /// in order and type, including the byte mask.
        /// </summary>
        delegate void ShowUIDelegate(UIElement el, bool b);
        delegate void ShowGridDelegate(RowDefinition control, bool b);
        delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, byte bValue);
        #endregion
    }


}
