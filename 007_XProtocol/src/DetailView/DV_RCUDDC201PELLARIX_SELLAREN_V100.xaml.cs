/*
 * Shows one controller's status and settings in a detail panel, and lets a user with enough
 * authority change them. UpdateUI takes a raw status packet and decodes two-byte words and single
 * bytes at fixed offsets into text, LEDs, row visibility and a fan animation. It then passes the
 * current temperature, humidity and differential pressure to a realtime graph. The graph's three
 * series are created in Init and are trimmed and extended only inside UpdateRealtimeGraphCall, on
 * the plotter's dispatcher. The pressure-unit byte sets dDPmult and strDPUnit, which later
 * decoding and the setup dialogs reuse. Each handler that reads controller.recent_data[k] sends
 * its edit to address 200 + k.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Util;
using XControls;
using XLanguage;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_RCUDDC201PELLARIX_SELLAREN_V100.xaml
    /// </summary>
    public partial class DV_RCUDDC201PELLARIX_SELLAREN_V100 : BaseDetailView
    {
        /// <summary>
        /// Point series for the graph, in this order: temperature, humidity, differential pressure.
        /// Init binds each one to a line. UpdateRealtimeGraphCall appends to them and drops old
        /// points from the front, so each series stays in ascending time order.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        /// <summary>
        /// Line colours filled in Init. Index i belongs to the series added i-th, so rt_colors[0]
        /// goes with rtgraph_col1.
        /// </summary>
        Color[] rt_colors = null;

        /// <summary>
        /// Divisor for raw differential-pressure words. It is 100 while the unit is mmAq and 1 for
        /// Pa, so a raw 250 shows as 2.5 mmAq or as 250 Pa. Until the first packet arrives, the
        /// mmAq defaults apply to both decoding and the setup dialog ranges.
        /// </summary>
        double dDPmult = 100;
        /// <summary>
        /// Unit suffix appended to every pressure value. UpdateUI always changes it together with
        /// dDPmult, so the two stay consistent.
        /// </summary>
        string strDPUnit = "mmAq";

        /// <summary>
        /// Builds the view without a controller, so controller keeps whatever the base class holds.
        /// imgPower_MouseUp checks it for null before use.
        /// </summary>
        public DV_RCUDDC201PELLARIX_SELLAREN_V100()
        {
            // The XAML elements must exist before Init runs, because Init calls realtimePlotter
            // and its data mapping uses dateAxis.
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Builds the view for a given controller and shows controllerName in the header text.
        /// </summary>
        public DV_RCUDDC201PELLARIX_SELLAREN_V100(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            // Assigned before Init so that the object is in place before any data can arrive.
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// Signature used to re-post ShowUI onto the element's own dispatcher thread.
        /// </summary>
        delegate void ShowUIDelegate(UIElement el, bool b);
        /// <summary>
        /// Shows or collapses el from any thread. A call made off the UI thread returns at once,
        /// and the change applies later when the dispatcher runs the queued call.
        /// </summary>
        public void ShowUI(UIElement el, bool b)
        {
            // CheckAccess is true only on the thread that owns el. Setting Visibility from any
            // other thread would throw, so the call is queued instead.
            if (el.CheckAccess())
            {
                // Collapsed is used rather than Hidden, so a hidden element also gives up its
                // layout space.
                if (b)
                    el.Visibility = Visibility.Visible;
                else
                    el.Visibility = Visibility.Collapsed;
            }
            else
                el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), el, b);
        }

        /// <summary>
        /// Signature used to re-post ShowGrid onto the row's dispatcher thread.
        /// </summary>
        delegate void ShowGridDelegate(System.Windows.Controls.RowDefinition control, bool b);
        /// <summary>
        /// Shows or hides a grid row by setting its height: 45 units when shown, 0 when hidden.
        /// UpdateUI uses it for the current-value rows whose sensor is enabled or disabled.
        /// </summary>
        void ShowGrid(System.Windows.Controls.RowDefinition control, bool b)
        {
            if (control.CheckAccess())
            {
                // Height 0 hides every element in the row without touching the elements' own
                // Visibility.
                if (b)
                    control.Height = new GridLength(45);
                else
                    control.Height = new GridLength(0);
            }
            else
            {
                // Same marshalling as ShowUI. The height change is queued and applied later on the
                // owning thread.
                control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), control, b);
            }
        }

        /// <summary>
        /// Prepares the graph: three colours, three empty collections and one line per collection.
        /// The legend labels come from resource keys. It must run once, after InitializeComponent
        /// and before UpdateUI first posts graph data.
        /// </summary>
        void Init()
        {
            rt_colors = new Color[] {
                Color.FromRgb(255,0,0),
                Color.FromRgb(0,255,54),
                Color.FromRgb(42,0,255)
            };

            // These collections are the only storage behind the lines. The plotter reads them
            // through the data sources, so adding or removing items in UpdateRealtimeGraphCall is
            // what moves the lines.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            // Line width 2 for all three. Series order here fixes which collection gets which
            // colour and legend text.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("dp"));
            // Moves the plotter's legend to the right edge.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a collection as a plottable source. X is the item's timestamp converted by
        /// dateAxis, so the points line up with that time axis. Y is the item's Rate value.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds =
                    new EnumerableDataSource<RealtimeGraphItem>(rates);
            // ConvertToDouble turns each DateTime into the axis's numeric scale, so every point
            // must carry a real timestamp.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Decodes one status packet. A word at index k sits in data[2k+3] (high byte) and
        /// data[2k+4] (low byte). For example, word 4 is data[11]..data[12] and is written back
        /// through address 204. Single-byte settings read only the low byte. Decoded values go to
        /// text blocks. Bit flags in data[194], data[195], data[196], data[198] and data[214] drive
        /// the power button, the system, warning and output LEDs, and the fan animation. The
        /// highest byte read is data[222], so the packet must hold at least 223 bytes.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Null and empty packets are ignored and leave the display as it was. Any other short
            // array fails at the first index it lacks.
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            // Collects which sensor groups are enabled. Bit 0x01 means temperature/humidity and
            // bit 0x02 means differential pressure. It decides whether the current-value panel is
            // visible and which series UpdateRealtimeGraphCall extends.
            byte ubit = 0;

            // Two-byte scratch buffer, reused for every word. The packet's high byte goes into
            // index 1 and the low byte into index 0.
            byte[] tmpword = new byte[2];

            Int16 itmpdata;
            UInt16 utmpdata;
            double dtmpdata;

            string stmpdata = string.Empty;

            // These stay 0 until the current-value words near the end are decoded, and they are
            // then handed to the graph.
            double curTempData = 0;
            double curHumiData = 0;
            double curDPData = 0;


            // 팬소속
            if (data[6] == 0)
                stmpdata = "저속";
            else if (data[6] == 1)
                stmpdata = "중속";
            else if (data[6] == 2)
                stmpdata = "고속";
            // data[6] is the low byte of word 1, and its value 0, 1 or 2 picks one of three speed
            // labels. btnSetupFanSpeed_Click offers the same three values and writes them to
            // address 201.
            UpdateTextBlock(txtSetupFanSpeed, stmpdata);

            // 댐퍼개도
            tmpword[0] = data[8];
            // The bytes are swapped so that BitConverter, on a little-endian host, reads data[7]
            // as the high byte. For example, data[7]=0x00 and data[8]=0x32 become 50, shown as
            // 50%.
            tmpword[1] = data[7];
            // BitConverter follows the machine's byte order, and this decoding relies on that
            // order being little-endian.
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            stmpdata = utmpdata.ToString() + "%";
            // Damper 1 is shown unscaled, matching the multiplier 1 and range 0 to 100 used by
            // btnSetupDamper1_Click.
            UpdateTextBlock(txtSetupDamper1, stmpdata);
            
            // 배기운전
            if (data[10] == 0)
                stmpdata = Res2Str("stop");
            else if (data[10] == 1)
                stmpdata = Res2Str("run");
            // data[10] is the low byte of word 3, shown as stop (0) or run (1).
            UpdateTextBlock(txtSetupExhaustOperation, stmpdata);

            // 설정 온도
            tmpword[0] = data[12];
            tmpword[1] = data[11];
            // Read as signed so that set points below zero decode correctly. Bytes 0xFF 0x06 give
            // -250, shown as -25.0℃. Bytes 0x00 0xFA give 250, shown as 25.0℃.
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            // The ×0.1 scale matches the multiplier 10 that btnSetupTemp_Click passes when writing
            // the same word.
            dtmpdata = itmpdata * 0.1;
            stmpdata = dtmpdata.ToString() + "℃";
            UpdateTextBlock(txtSetupTemp, stmpdata);

            // 냉방편차
            tmpword[0] = data[14];
            tmpword[1] = data[13];
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            // A raw 0 means the deviation is switched off, so the text shows the unused label
            // instead of 0℃.
            if (itmpdata == 0)
                stmpdata = Res2Str("unused");
            else
            {
                dtmpdata = itmpdata * 0.1;
                stmpdata = dtmpdata.ToString() + "℃";
            }
            // Heating deviation below uses the same rule: 0 means unused, anything else is tenths
            // of a degree.
            UpdateTextBlock(txtSetupCoolingDev, stmpdata);

            // 난방편차
            tmpword[0] = data[16];
            tmpword[1] = data[15];
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            if (itmpdata == 0)
                stmpdata = Res2Str("unused");
            else
            {
                dtmpdata = itmpdata * 0.1;
                stmpdata = dtmpdata.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHeatingDev, stmpdata);

            // The unit must be chosen before any pressure word is decoded further down. data[162]
            // is the low byte of word 79, the same setting shown in txtSetupUnit and written by
            // btnSetupUnit_Click to address 279. Any nonzero value selects Pa.
            if (data[162] == 0)
            {
                dDPmult = 100;
                strDPUnit = "mmAq";
            }
            else
            {
                dDPmult = 1;
                strDPUnit = "Pa";
            }

            // 차압설정
            tmpword[0] = data[18];
            tmpword[1] = data[17];
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            // Raw pressure words are divided by the current divisor. A raw -120 becomes -1.2 mmAq,
            // or -120 Pa.
            dtmpdata = (double)itmpdata / (double)dDPmult;
            stmpdata = dtmpdata.ToString() + strDPUnit;
            // The set point shown here is also the text btnSetupDP_Click passes to its dialog.
            UpdateTextBlock(txtSetupDP, stmpdata);

            // 차압편차
            tmpword[0] = data[20];
            tmpword[1] = data[19];
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            dtmpdata = (double)itmpdata / (double)dDPmult;
            stmpdata = dtmpdata.ToString() + strDPUnit;
            // The deviation uses the same divisor, so switching units changes how every pressure
            // figure in this view is scaled.
            UpdateTextBlock(txtSetupDPDev, stmpdata);

            // 복전지연
            tmpword[0] = data[22];
            tmpword[1] = data[21];
            // The delay words below are unsigned seconds, and 0 means the feature is unused. The
            // click handlers offer 1 to 250 seconds with 0 as their unused value.
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            if (utmpdata == 0)
                stmpdata = Res2Str("unused");
            else
                stmpdata = utmpdata.ToString() + Res2Str("sec");
            // The stop delay, cooling delay and heating delay blocks that follow repeat this same
            // 0-means-unused rule.
            UpdateTextBlock(txtSetupPowerReturn, stmpdata);

            // 정지유예
            tmpword[0] = data[24];
            tmpword[1] = data[23];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            if (utmpdata == 0)
                stmpdata = Res2Str("unused");
            else
                stmpdata = utmpdata.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, stmpdata);

            // 냉방정지지연
            tmpword[0] = data[26];
            tmpword[1] = data[25];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            if (utmpdata == 0)
                stmpdata = Res2Str("unused");
            else
                stmpdata = utmpdata.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, stmpdata);

            // 난방정지지연
            tmpword[0] = data[28];
            tmpword[1] = data[27];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            if (utmpdata == 0)
                stmpdata = Res2Str("unused");
            else
                stmpdata = utmpdata.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingDelay, stmpdata);

            // 배기시간
            tmpword[0] = data[30];
            tmpword[1] = data[29];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            // Here the off-value is 251, not 0, and it shows a fixed literal label.
            // btnSetupExhaustTime_Click uses 251 as its matched value as well.
            if (utmpdata == 251)
                stmpdata = "항상켜짐";
            else
                stmpdata = utmpdata.ToString() + Res2Str("minute");
            // Other values are minutes; the click handler's range is 1 to 250.
            UpdateTextBlock(txtSetupExhaustTime, stmpdata);

            // 온 습도 사용유무
            if (data[36] == 0)
            {
                stmpdata = Res2Str("unused");
                // With the temperature/humidity sensor off, both current-value rows shrink to
                // height 0 and ubit keeps bit 0x01 clear.
                ShowGrid(curTempPanel, false);
                ShowGrid(curHumiPanel, false);
            }
            else if (data[36] == 1)
            {
                ShowGrid(curTempPanel, true);
                ShowGrid(curHumiPanel, true);
                stmpdata = Res2Str("used");
                // A plain assignment is enough because ubit is still 0 at this point. The pressure
                // branch below must use |= so that it keeps this bit.
                ubit = 0x01;
            }
            UpdateTextBlock(txtSetupTempHumiUse, stmpdata);

            // 차압센서 사용유무
            if (data[38] == 0)
            {
                stmpdata = Res2Str("unused");
                // With the pressure sensor disabled, its current-value row is hidden and bit 0x02
                // is not set.
                ShowGrid(curDPPanel, false);
            }
            else if (data[38] == 1)
            {
                stmpdata = Res2Str("used");
                ShowGrid(curDPPanel, true);
                // Setting bit 0x02 is what lets UpdateRealtimeGraphCall add points to the pressure
                // series.
                ubit |= 0x02;
            }
            UpdateTextBlock(txtSetupDPUse, stmpdata);

            // The current-value panel is hidden only when both sensor groups are off. For example,
            // ubit 0x02 keeps it visible with only the pressure row.
            if (ubit == 0)
                ShowUI(brCurPanel, false);
            else
                ShowUI(brCurPanel, true);


            // bfu출력설정
            if (data[40] == 0)
                stmpdata = Res2Str("step");
            else if (data[40] == 1)
                stmpdata = "비례";
            // data[40] is the low byte of word 18, which btnSetupOutput_Click writes to address
            // 218.
            UpdateTextBlock(txtSetupOutput, stmpdata);

            // 고속차압1
            tmpword[0] = data[42];
            tmpword[1] = data[41];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            stmpdata = utmpdata.ToString() + "%";
            // The three speed percentages for set 1 are plain unsigned words with no scaling,
            // matching the multiplier 1 in their click handlers.
            UpdateTextBlock(txtSetupHighSpeed1, stmpdata);

            // 중속차압1
            tmpword[0] = data[44];
            tmpword[1] = data[43];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            stmpdata = utmpdata.ToString() + "%";
            UpdateTextBlock(txtSetupMiddleSpeed1, stmpdata);

            // 저속차압1
            tmpword[0] = data[46];
            tmpword[1] = data[45];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            stmpdata = utmpdata.ToString() + "%";
            UpdateTextBlock(txtSetupLowSpeed1, stmpdata);


            // 운전지연
            tmpword[0] = data[48];
            tmpword[1] = data[47];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            stmpdata = utmpdata.ToString() + Res2Str("sec");
            // The operating delay is shown in seconds with no off-value. Its handler allows 0 to
            // 250.
            UpdateTextBlock(txtSetupOperatingDelay, stmpdata);


            // AO설정1
            if (data[50] == 0)
                stmpdata = Res2Str("unused");
            else if (data[50] == 1)
                stmpdata = "BFU자동";
            else if (data[50] == 2)
                stmpdata = "BFU수동";
            else if (data[50] == 3)
                stmpdata = Res2Str("damper");
            else if (data[50] == 4)
                stmpdata = "VAV";
            else if (data[50] == 5)
                stmpdata = Res2Str("cooling");
            else if (data[50] == 6)
                stmpdata = Res2Str("heating");
            // AO1 and AO2 use the same seven codes, 0 to 6, that btnSetupAO1_Click and
            // btnSetupAO2_Click list.
            UpdateTextBlock(txtSetupAO1, stmpdata);

            // AO설정2
            if (data[52] == 0)
                stmpdata = Res2Str("unused");
            else if (data[52] == 1)
                stmpdata = "BFU자동";
            else if (data[52] == 2)
                stmpdata = "BFU수동";
            else if (data[52] == 3)
                stmpdata = Res2Str("damper");
            else if (data[52] == 4)
                stmpdata = "VAV";
            else if (data[52] == 5)
                stmpdata = Res2Str("cooling");
            else if (data[52] == 6)
                stmpdata = Res2Str("heating");
            UpdateTextBlock(txtSetupAO2, stmpdata);

            // 출력방식
            if (data[54] == 0)
                stmpdata = Res2Str("direct_prop");
            else if (data[54] == 1)
                stmpdata = Res2Str("inverse_prop");
            // data[54] is the low byte of word 25, written through address 225.
            UpdateTextBlock(txtSetupAOType, stmpdata);

            // 출력하한
            stmpdata = data[56].ToString() + "℃";
            // The lower limit is a single unscaled byte shown in ℃, matching the multiplier 1 in
            // btnSetupAOLowerLimit_Click.
            UpdateTextBlock(txtSetupAOLowerLimit, stmpdata);

            // 출력상한
            stmpdata = data[58].ToString() + "℃";
            // Same for the upper limit, from data[58].
            UpdateTextBlock(txtSetupAOUpperLimit, stmpdata);

            // DO5 출력설정
            if (data[60] == 0)
            {
                stmpdata = "CAVR";
                UpdateTextBlock(txtAccumTimeDO5Text, stmpdata);
                // The DO5 label is reused both as the accumulated-time caption and as the output
                // caption, so the three places show the same text.
                UpdateTextBlock(txtOutputDO5, stmpdata);
            }
            else if (data[60] == 1)
            {
                stmpdata = "배기댐퍼";
                UpdateTextBlock(txtAccumTimeDO5Text, stmpdata);
                UpdateTextBlock(txtOutputDO5, stmpdata);
            }
            else if (data[60] == 2)
            {
                stmpdata = "소독배기";
                UpdateTextBlock(txtAccumTimeDO5Text, stmpdata);
                UpdateTextBlock(txtOutputDO5, stmpdata);
            }
            // The same text also goes to the setup field for DO5.
            UpdateTextBlock(txtSetupDO5, stmpdata);
            // The cooling step count (0 to 2) is kept because the DI and DO labelling further down
            // branches on it.
            int iCoolingStep = (int)data[62];
            if (iCoolingStep == 0)
                stmpdata = Res2Str("unused");
            else
                stmpdata = iCoolingStep.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupCoolingStep, stmpdata);
            // The heating step count is used the same way, but only where the cooling step is 1 or
            // 0.
            int iHeatingStep = (int)data[64];
            if (iHeatingStep == 0)
                stmpdata = Res2Str("unused");
            else
                stmpdata = iHeatingStep.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupHeatingStep, stmpdata);

            // BFU1
            tmpword[0] = data[66];
            tmpword[1] = data[65];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            if (utmpdata == 0)
                stmpdata = Res2Str("unused");
            else
                stmpdata = utmpdata.ToString() + Res2Str("sec");
            // The BFU1 alarm delay follows the 0-means-unused seconds rule.
            UpdateTextBlock(txtSetupWarnBFU1, stmpdata);
            // Cooling step 2 labels DO6 and DO7 as two cooling stages. Step 1 labels DO6 as
            // cooling and DO7 as heating when any heating step is set, or as disinfection exhaust
            // otherwise. Any other value hides the DI1 button, labels DO6 as heating, and gives
            // DO7 the second heating label only when the heating step is 2.
            if (iCoolingStep == 2)
            {
                // DI1
                ShowControl(btnSetupWarnDI1, true);
                UpdateTextBlock(txtSetupWarnDI1Text,"냉방1");
                UpdateTextBlock(txtSetupWarnDI2Text,"냉방2");
                UpdateTextBlock(txtAccumTimeDO6Text, "냉방1");
                UpdateTextBlock(txtAccumTimeDO7Text, "냉방2");
                UpdateTextBlock(txtOutputDO6, "냉방1");
                UpdateTextBlock(txtOutputDO7, "냉방2");
            }
            else if (iCoolingStep == 1)
            {
                // DI1
                ShowControl(btnSetupWarnDI1, true);
                UpdateTextBlock(txtSetupWarnDI1Text, "냉방경보");
                UpdateTextBlock(txtSetupWarnDI2Text,"난방과열");
                UpdateTextBlock(txtAccumTimeDO6Text, "냉방1");
                UpdateTextBlock(txtOutputDO6, "냉방1");
                // For example, cooling step 1 with heating step 2 still takes this branch, because
                // only "greater than 0" is tested.
                if (iHeatingStep > 0)
                {
                    UpdateTextBlock(txtAccumTimeDO7Text, "난방1");
                    UpdateTextBlock(txtOutputDO7, "난방1");
                }
                else
                {
                    UpdateTextBlock(txtAccumTimeDO7Text, "소독배기");
                    UpdateTextBlock(txtOutputDO7, "소독배기");
                }
            }
            else
            {
                // DI1
                ShowControl(btnSetupWarnDI1, false);
                UpdateTextBlock(txtSetupWarnDI2Text,"난방과열");
                UpdateTextBlock(txtAccumTimeDO6Text, "난방1");
                UpdateTextBlock(txtOutputDO6, "난방1");
                if (iHeatingStep == 2)
                {
                    UpdateTextBlock(txtAccumTimeDO7Text, "난방2");
                    UpdateTextBlock(txtOutputDO7, "난방2");
                }
                else
                {
                    UpdateTextBlock(txtAccumTimeDO7Text, "소독배기");
                    UpdateTextBlock(txtOutputDO7, "소독배기");
                }
            }

            // DI1
            tmpword[0] = data[68];
            tmpword[1] = data[67];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            if (utmpdata == 0)
                stmpdata = Res2Str("unused");
            else
                stmpdata = utmpdata.ToString() + Res2Str("sec");
            // DI1 and DI2 delays share the 0-means-unused seconds rule. Their dialogs take their
            // titles from the label text chosen above.
            UpdateTextBlock(txtSetupWarnDI1, stmpdata);

            // DI2
            tmpword[0] = data[70];
            tmpword[1] = data[69];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            if (utmpdata == 0)
                stmpdata = Res2Str("unused");
            else
                stmpdata = utmpdata.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnDI2, stmpdata);

            // 필터차압
            tmpword[0] = data[72];
            tmpword[1] = data[71];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            if (utmpdata == 0)
                stmpdata = Res2Str("unused");
            else
                stmpdata = utmpdata.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnFilterDP, stmpdata);

            // 누수경보
            tmpword[0] = data[74];
            tmpword[1] = data[73];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            if (utmpdata == 0)
                stmpdata = Res2Str("unused");
            else
                stmpdata = utmpdata.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnWaterLeak, stmpdata);

            // E.Fan 경보
            tmpword[0] = data[76];
            tmpword[1] = data[75];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            if (utmpdata == 0)
                stmpdata = Res2Str("unused");
            else
                stmpdata = utmpdata.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnEFan, stmpdata);

            // BFU2
            tmpword[0] = data[78];
            tmpword[1] = data[77];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            if (utmpdata == 0)
                stmpdata = Res2Str("unused");
            else
                stmpdata = utmpdata.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnBFU2, stmpdata);

            // 리모트
            tmpword[0] = data[80];
            tmpword[1] = data[79];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            if (utmpdata == 0)
                stmpdata = Res2Str("unused");
            else
                stmpdata = utmpdata.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWarnRemote, stmpdata);

            // 온도센서
            tmpword[0] = data[86];
            tmpword[1] = data[85];
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            dtmpdata = itmpdata * 0.1;
            stmpdata = dtmpdata.ToString() + "℃";
            // Calibration offsets are signed tenths. Bytes 0xFF 0xF6 give -10, shown as -1.0℃.
            UpdateTextBlock(txtSetupTempCal, stmpdata);

            // 습도센서
            tmpword[0] = data[88];
            tmpword[1] = data[87];
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            dtmpdata = itmpdata * 0.1;
            stmpdata = dtmpdata.ToString() + "%";
            UpdateTextBlock(txtSetupHumiCal, stmpdata);

            // 차압센서
            tmpword[0] = data[90];
            tmpword[1] = data[89];
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            dtmpdata = (double)itmpdata / (double)dDPmult;
            stmpdata = dtmpdata.ToString() + strDPUnit;
            // The pressure calibration is scaled by the current divisor like every other pressure
            // figure.
            UpdateTextBlock(txtSetupDPCal, stmpdata);

            // AO 1
            tmpword[0] = data[98];
            tmpword[1] = data[97];
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            stmpdata = itmpdata.ToString() + "%";
            // AO calibration is a signed whole percentage. Its handler allows -20 to 20.
            UpdateTextBlock(txtSetupAO1Cal, stmpdata);

            // AO 2
            tmpword[0] = data[100];
            tmpword[1] = data[99];
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            stmpdata = itmpdata.ToString() + "%";
            UpdateTextBlock(txtSetupAO2Cal, stmpdata);

            // 누적 운전시간
            tmpword[0] = data[102];
            tmpword[1] = data[101];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            stmpdata = utmpdata.ToString() + Res2Str("hours");
            // Accumulated run hours are unsigned words, so each counter shows 0 to 65535 hours.
            UpdateTextBlock(txtAccumTimeHighSpeed, stmpdata);

            tmpword[0] = data[104];
            tmpword[1] = data[103];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            stmpdata = utmpdata.ToString() + Res2Str("hours");
            // Words 51 to 55 hold the middle speed, low speed, CAV, DO5 and DO6 hours, in that
            // order. DO7 follows below.
            UpdateTextBlock(txtAccumTimeMIddleSpeed, stmpdata);


            tmpword[0] = data[106];
            tmpword[1] = data[105];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            stmpdata = utmpdata.ToString() + Res2Str("hours");
            UpdateTextBlock(txtAccumTimeLowSpeed, stmpdata);

            tmpword[0] = data[108];
            tmpword[1] = data[107];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            stmpdata = utmpdata.ToString() + Res2Str("hours");
            UpdateTextBlock(txtAccumTimeCAV, stmpdata);

            tmpword[0] = data[110];
            tmpword[1] = data[109];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            stmpdata = utmpdata.ToString() + Res2Str("hours");
            UpdateTextBlock(txtAccumTimeDO5, stmpdata);


            tmpword[0] = data[112];
            tmpword[1] = data[111];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            stmpdata = utmpdata.ToString() + Res2Str("hours");
            UpdateTextBlock(txtAccumTimeDO6, stmpdata);


            tmpword[0] = data[114];
            tmpword[1] = data[113];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            stmpdata = utmpdata.ToString() + Res2Str("hours");
            UpdateTextBlock(txtAccumTimeDO7, stmpdata);


            // 냉방위험
            tmpword[0] = data[124];
            tmpword[1] = data[123];
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            // -251 marks the cooling alarm as unused, matching the matched value passed by
            // btnSetupWarnLowTemp_Click. Any other raw value is tenths of a degree.
            if (itmpdata == -251)
                stmpdata = Res2Str("unused");
            else
            {
                dtmpdata = itmpdata * 0.1;
                stmpdata = dtmpdata.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupWarnLowTemp, stmpdata);

            // 난방위험
            tmpword[0] = data[126];
            tmpword[1] = data[125];
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            // The heating alarm uses the same -251 off-value.
            if (itmpdata == -251)
                stmpdata = Res2Str("unused");
            else
            {
                dtmpdata = itmpdata * 0.1;
                stmpdata = dtmpdata.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupWarnHighTemp, stmpdata);

            // 저하습위험
            tmpword[0] = data[128];
            tmpword[1] = data[127];
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            // For the humidity alarms the off-value is -1, so the raw word -1 never shows as
            // -0.1%.
            if (itmpdata == -1)
                stmpdata = Res2Str("unused");
            else
            {
                dtmpdata = itmpdata * 0.1;
                stmpdata = dtmpdata.ToString() + "%";
            }
            UpdateTextBlock(txtSetupWarnLowHumi, stmpdata);

            // 고하습위험
            tmpword[0] = data[130];
            tmpword[1] = data[129];
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            if (itmpdata == -1)
                stmpdata = Res2Str("unused");
            else
            {
                dtmpdata = itmpdata * 0.1;
                stmpdata = dtmpdata.ToString() + "%";
            }
            UpdateTextBlock(txtSetupWarnHighHumi, stmpdata);

            // 저차압
            tmpword[0] = data[132];
            tmpword[1] = data[131];
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            // The pressure alarms are off at raw -510. Other values go through the current
            // divisor, so a raw 300 shows as 3 mmAq, or as 300 Pa.
            if (itmpdata == -510)
                stmpdata = Res2Str("unused");
            else
            {
                dtmpdata = (double)itmpdata / (double)dDPmult;
                stmpdata = dtmpdata.ToString() + strDPUnit;
            }
            UpdateTextBlock(txtSetupWarnLowDP, stmpdata);

            // 고차압
            tmpword[0] = data[134];
            tmpword[1] = data[133];
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            if (itmpdata == -510)
                stmpdata = Res2Str("unused");
            else
            {
                dtmpdata = (double)itmpdata / (double)dDPmult;
                stmpdata = dtmpdata.ToString() + strDPUnit;
            }
            UpdateTextBlock(txtSetupWarnHighDP, stmpdata);

            // 댐퍼개도2
            tmpword[0] = data[136];
            tmpword[1] = data[135];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            stmpdata = utmpdata.ToString() + "%";
            // Damper 2 and the set-2 speed percentages below are unscaled unsigned words, written
            // through addresses 266 to 269.
            UpdateTextBlock(txtSetupDamper2, stmpdata);

            // 고속차압2
            tmpword[0] = data[138];
            tmpword[1] = data[137];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            stmpdata = utmpdata.ToString() + "%";
            UpdateTextBlock(txtSetupHighSpeed2, stmpdata);

            // 중속차압2
            tmpword[0] = data[140];
            tmpword[1] = data[139];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            stmpdata = utmpdata.ToString() + "%";
            UpdateTextBlock(txtSetupMiddleSpeed2, stmpdata);

            // 저속차압2
            tmpword[0] = data[142];
            tmpword[1] = data[141];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            stmpdata = utmpdata.ToString() + "%";
            UpdateTextBlock(txtSetupLowSpeed2, stmpdata);

            // DO8 출력설정
            if (data[144] == 0)
                stmpdata = "통합경보";
            else
                stmpdata = "램프";
            UpdateTextBlock(txtSetupDO8, stmpdata);
            // The DO8 function text goes to both the setup field and the output caption.
            UpdateTextBlock(txtOutputDO8, stmpdata);

            // 램프모드
            if (data[146] == 0)
                stmpdata = Res2Str("manual");
            else
                stmpdata = Res2Str("auto");
            UpdateTextBlock(txtSetupLampMode, stmpdata);

            // 램프출력
            if (data[148] == 0)
                stmpdata = Res2Str("stop");
            else
                stmpdata = "운동";
            UpdateTextBlock(txtSetupLampOutput, stmpdata);

            // DO7
            if (data[150] == 0)
                stmpdata = Res2Str("unused");
            else
                stmpdata = "소독배기";
            // DO7 here is the setup field for word 73. The DO7 captions chosen earlier depend on
            // the step counts instead.
            UpdateTextBlock(txtSetupDO7, stmpdata);

            // 소독배기
            if (data[160] == 0)
                stmpdata = Res2Str("manual");
            else if (data[160] == 1)
                stmpdata = Res2Str("temper");
            else if (data[160] == 2)
                stmpdata = Res2Str("auto");
            else if (data[160] == 3)
                stmpdata = Res2Str("dp");
            // data[160] is the low byte of word 78, with codes 0 to 3 matching
            // btnSetupExhaustFan_Click.
            UpdateTextBlock(txtSetupExhaustFan, stmpdata);


            // 단위설정
            if (data[162] == 0)
                stmpdata = "mmAq";
            else
                stmpdata = "Pa";
            // This repeats the unit test made earlier for dDPmult, only to show the chosen unit as
            // text.
            UpdateTextBlock(txtSetupUnit, stmpdata);

            // 팬인터록
            if (data[164] == 0)
                stmpdata = "해제";
            else
                stmpdata = "인터록";
            UpdateTextBlock(txtSetupFanInterlock, stmpdata);

            // 제습스텝
            if (data[166] == 0)
                stmpdata = Res2Str("unused");
            else
                stmpdata = Res2Str("used");
            UpdateTextBlock(txtSetupDehumiStep, stmpdata);

            // 설정습도
            tmpword[0] = data[168];
            tmpword[1] = data[167];
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            dtmpdata = itmpdata * 0.1;
            stmpdata = dtmpdata.ToString() + "%";
            // The humidity set point and deviation are tenths of a percent, matching multiplier 10
            // in their handlers.
            UpdateTextBlock(txtSetupHumi, stmpdata);

            // 습도편차
            tmpword[0] = data[170];
            tmpword[1] = data[169];
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            dtmpdata = itmpdata * 0.1;
            stmpdata = dtmpdata.ToString() + "%";
            UpdateTextBlock(txtSetupHumiDev, stmpdata);

            // 리모트 운전
            tmpword[0] = data[172];
            tmpword[1] = data[171];
            utmpdata = BitConverter.ToUInt16(tmpword, 0);
            if (utmpdata == 0)
                stmpdata = Res2Str("stop");
            else
                stmpdata = Res2Str("run");
            // Any nonzero word shows run. This is word 84, written through address 284 by
            // btnSetupRCH_U_Click.
            UpdateTextBlock(txtSetupRCH_U, stmpdata);


            // Power on/off
            SetImagePowerButton(imgPower, data[194], 1);

            // Cooling 1 on/off
            SetLEDForSystem(data[194], 0x02, imgSystemCooling);

            // Heating 1 on/off
            SetLEDForSystem(data[194], 0x04, imgSystemHeating);


            // 팬 이상
            SetLEDForWarning(data[196], 0x01, imgWarnFan);

            // 냉방1 이상
            SetLEDForWarning(data[196], 0x02, imgWarnCooling1);

            // 난방1 이상
            SetLEDForWarning(data[196], 0x04, imgWarnHeating1);

            // 필터차압 이상
            SetLEDForWarning(data[196], 0x08, imgWarnFilterDP);

            // 누수경보 이상
            SetLEDForWarning(data[196], 0x10, imgWarnWaterLeak);

            // 온도센서 이상
            SetLEDForWarning(data[196], 0x20, imgWarnTempSensor);

            // 습도센서 이상
            SetLEDForWarning(data[196], 0x40, imgWarnHumiSensor);

            // 냉방 위험
            SetLEDForWarning(data[196], 0x80, imgWarnLowTemp);

            // 난방 위험
            SetLEDForWarning(data[195], 0x01, imgWarnHighTemp);

            // 저하습 위험
            SetLEDForWarning(data[195], 0x02, imgWarnLowHumi);

            // 고하습 위험
            SetLEDForWarning(data[195], 0x04, imgWarnHIghHumi);

            // 저차압 위험
            SetLEDForWarning(data[195], 0x08, imgWarnLowDP);

            // 고차압 위험
            SetLEDForWarning(data[195], 0x10, imgWarnHighDP);

            // 팬이상 BFU1
            SetLEDForWarning(data[195], 0x20, imgWarnBFU1);

            // 팬이상 BFU2
            SetLEDForWarning(data[195], 0x40, imgWarnBFU2);

            // 차압센서 이상
            SetLEDForWarning(data[195], 0x80, imgWarnDPSensor);

            // DI1
            SetLEDForWarning(data[198], 0x01, imgWarnCooling2);

            // DI2
            SetLEDForWarning(data[198], 0x02, imgWarnHeater2);

            // 소독배기
            SetLEDForWarning(data[198], 0x04, imgWarnExhaustFan);


            //운전 출력 
            SetLEDForSystem(data[214], 0x01, imgOutputHighSpeed);

            //운전 출력 
            SetLEDForSystem(data[214], 0x02, imgOutputMiddleSpeed);

            //운전 출력 
            SetLEDForSystem(data[214], 0x04, imgOutputLowSpeed);

            //운전 출력 
            SetLEDForSystem(data[214], 0x08, imgOutputCAV);

            //운전 출력 
            SetLEDForSystem(data[214], 0x10, imgOutputDO5);

            //운전 출력 
            SetLEDForSystem(data[214], 0x20, imgOutputDO6);

            //운전 출력 
            SetLEDForSystem(data[214], 0x40, imgOutputDO7);

            //운전 출력 
            SetLEDForSystem(data[214], 0x80, imgOutputDO8);


            // Bits 0x01, 0x02 and 0x04 of data[214] are the high, middle and low speed outputs
            // whose LEDs are set just above. The fan animation runs while any one of them is on.
            // For example, 0x08 alone (CAV only) stops it.
            if ((data[214] & 0x01) > 0 ||
                (data[214] & 0x02) > 0 ||
                (data[214] & 0x04) > 0)
                UpdateAnimation(ani, "Fan", true);
            else
                UpdateAnimation(ani, "Fan", false);

            // 현재 온도
            tmpword[0] = data[218];
            // Word 107 holds the current temperature in signed tenths. The value is kept in
            // curTempData for the graph as well as shown.
            tmpword[1] = data[217];
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            curTempData = itmpdata * 0.1;
            stmpdata = curTempData.ToString() + "℃";
            UpdateTextBlock(curTemper, stmpdata);

            // 현재 습도
            tmpword[0] = data[220];
            tmpword[1] = data[219];
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            // Current humidity in tenths of a percent, also kept for the graph.
            curHumiData = itmpdata * 0.1;
            stmpdata = curHumiData.ToString() + "%";
            UpdateTextBlock(curHumi, stmpdata);

            // 현재 차압
            tmpword[0] = data[222];
            tmpword[1] = data[221];
            itmpdata = BitConverter.ToInt16(tmpword, 0);
            // Current pressure uses the divisor chosen earlier in this call. The three values and
            // ubit then go to UpdateRealtimeGraph as the last step.
            curDPData = (double)itmpdata / (double)dDPmult;
            stmpdata = curDPData.ToString() + strDPUnit;
            UpdateTextBlock(curDP, stmpdata);

            // 실시간 그래프
            UpdateRealtimeGraph(curTempData, curHumiData, curDPData, ubit);
        }

        /// <summary>
        /// Signature used to queue UpdateRealtimeGraphCall on the plotter's dispatcher.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, byte bValue4);
        /// <summary>
        /// Update realtime graph data
        /// </summary>
        void UpdateRealtimeGraph(double value1, double value2, double value3, byte bValue4)
        {
            // The values are passed as arguments and the call is queued without waiting. UpdateUI
            // may therefore run on any thread, while the collections are touched only on the
            // plotter's thread.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, bValue4);
        }


        /// <summary>
        /// Adds one sample to the enabled series after pruning expired points. Series 1 and 2 get a
        /// point only when bit 0x01 of bValue4 is set, and series 3 only when bit 0x02 is set.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1, double value2, double value3, byte bValue4)
        {
            // One timestamp is captured up front so that all points added in this call share the
            // same X value.
            DateTime current = DateTime.Now;
            try
            {
                // Removes points from the front while they are older than RealtimeGraphWidth
                // minutes. With a width of 10, anything older than 600 seconds goes. The loop
                // stops at the first recent point, which relies on each series being in ascending
                // time order.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem oldItem = rtgraph_col1[0];
                    if ((DateTime.Now - oldItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                // Series 2 is trimmed on the same rule independently, because it can hold a
                // different number of points.
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem oldItem = rtgraph_col2[0];
                    if ((DateTime.Now - oldItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem oldItem = rtgraph_col3[0];
                    if ((DateTime.Now - oldItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }

                // If the newest temperature point is not older than now, the whole sample is
                // skipped. This keeps the X values of series 1 strictly increasing. Only series 1
                // is checked.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (current <= item.Date)
                        return;
                }

                if ((bValue4 & 0x01) > 0)
                {
                    // Temperature and humidity are always added together, so series 1 and 2 stay
                    // the same length.
                    rtgraph_col1.Add(new RealtimeGraphItem() { Date = current, Rate = value1 });
                    rtgraph_col2.Add(new RealtimeGraphItem() { Date = current, Rate = value2 });
                }

                if ((bValue4 & 0x02) > 0)
                    rtgraph_col3.Add(new RealtimeGraphItem() { Date = current, Rate = value3 });
            }
            catch (Exception ex)
            {
                // Any exception is logged with its stack trace and dropped, so one bad sample does
                // not stop later updates.
                Logging.PrintLog("DV_Chiller2CycleV24::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Toggles the run state. It needs a controller and an authority above NORMAL. It asks the
        /// user for confirmation, then writes the inverted state.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // A NORMAL user gets an error box and nothing is sent.
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"),
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The run flag is read from word 95, bit 0x01 (the same bit SetImagePowerButton shows
            // from data[194]), and written to address 295, following the 200 + k pattern.
            ushort addr = 95;
            byte val = 1;
            ushort powerval = 295;

            ushort srcVal = (ushort)(controller.recent_data[addr]);
            // Only bit 0 decides the current state. Other bits in word 95 carry the cooling and
            // heating flags.
            bool bStarted = (srcVal & val) > 0;
            MessageBoxResult res;
            if (bStarted)
                res = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"),
                    MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                res = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"),
                    MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (res == MessageBoxResult.No)
                return;

            // The flag is inverted only after the user confirms, so the value sent is 1 to start
            // and 0 to stop.
            bStarted = !bStarted;
            ushort svalue = 0;
            if (bStarted)
                svalue = 1;

            string log = string.Format("{0} : {1}", Res2Str("operation"), bStarted ? Res2Str("run") : Res2Str("stop"));

            // The log line records the requested state. On failure the error text comes from
            // XProtocolManager's DisplayErrMsg.
            if (SetValueForController(powerval, svalue, log, 1, bStarted ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"),
                    MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"),
                    MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Returns the panel to a blank state: the animation stops, the listed LEDs are switched
        /// off with mask 0, the listed text fields are emptied, and the power image is reset.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            // With mask 0, no bit of the value can match, so each LED goes to its off state.
            SetLEDForSystem(0, 0, imgSystemCooling);
            SetLEDForSystem(0, 0, imgSystemHeating);
            SetLEDForSystem(0, 0, imgOutputCAV);
            SetLEDForSystem(0, 0, imgOutputDO5);
            SetLEDForSystem(0, 0, imgOutputDO6);
            SetLEDForSystem(0, 0, imgOutputDO7);
            SetLEDForSystem(0, 0, imgOutputDO8);
            SetLEDForSystem(0, 0, imgOutputHighSpeed);
            SetLEDForSystem(0, 0, imgOutputLowSpeed);
            SetLEDForSystem(0, 0, imgOutputMiddleSpeed);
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

            // The current-value texts are emptied. The graph collections are left untouched.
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
            UpdateTextBlock(txtSetupDehumiStep, "");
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
            UpdateTextBlock(txtSetupHumi, "");
            UpdateTextBlock(txtSetupHumiCal, "");
            UpdateTextBlock(txtSetupHumiDev, "");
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

            // Value 0 with mask 0 shows the power button as stopped.
            SetImagePowerButton(imgPower, 0, 0);
        }

        /// <summary>
        /// Offers the three speed codes used by UpdateUI and writes the choice to address 201. The
        /// current choice comes from recent_data[1].
        /// </summary>
        private void btnSetupFanSpeed_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item_values = new ListValueItems();
            item_values.Add(0, "저속");
            item_values.Add(1, "중속");
            item_values.Add(2, "고속");

            SetupControllerListValue("팬속도", controller.recent_data[1], 201, false, item_values);
        }

        private void btnSetupDamper1_Click(object sender, RoutedEventArgs e)
        {
            // Multiplier 1 means the entered percentage is sent unscaled, matching how UpdateUI
            // shows the damper.
            SetupControllerValue(Res2Str("damper1"), txtSetupDamper1.Text, "%", 202, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupDamper2_Click(object sender, RoutedEventArgs e)
        {
            // Damper 2 uses word 66 and address 266. Its text comes from txtSetupDamper2.
            SetupControllerValue(Res2Str("damper2"), txtSetupDamper2.Text, "%", 266, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupExhaustOperation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item_values = new ListValueItems();
            item_values.Add(0, Res2Str("stop"));
            item_values.Add(1, Res2Str("run"));

            // The list for word 3 offers stop and run. The current value comes from
            // recent_data[3].
            SetupControllerListValue("배기운전", controller.recent_data[3], 203, false, item_values);
        }

        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            // Multiplier 10 pairs with UpdateUI's ×0.1, so 25.0℃ entered is sent as 250. The
            // allowed range is -25 to 75.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemp.Text, "℃", 204, 10, "범위:-25.0~75.0℃", -25, 75);
        }

        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            // A raw 0 is the unused value here. The last argument tells the dialog whether word 5
            // currently holds that value.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_dev"), txtSetupCoolingDev.Text, "℃", 205, 10, "범위:0.1~9.9℃", 0.1, 9.9,
                false, 0, Res2Str("unused"), controller.recent_data[5] == 0);
        }

        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            // Same as cooling deviation, for word 6 and address 206.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingDev.Text, "℃", 206, 10, "범위:0.1~9.9℃", 0.1, 9.9,
                false, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        private void btnSetupDP_Click(object sender, RoutedEventArgs e)
        {
            // The range follows the current unit: -5 to 5 in mmAq, or -500 to 500 in Pa. The
            // multiplier is the divisor itself, so 1.2 mmAq is sent as 120.
            double minVal = -500 / dDPmult;
            double maxVal = 500 / dDPmult;
            SetupControllerValue("차압설정", txtSetupDP.Text, strDPUnit, 207, dDPmult, "범위:" + minVal.ToString() + "~" + maxVal.ToString() + strDPUnit, minVal, maxVal);
        }

        private void btnSetupDPDev_Click(object sender, RoutedEventArgs e)
        {
            // For mmAq the range is 0.01 to 3, and for Pa it is 1 to 300.
            double minVal = 1 / dDPmult;
            double maxVal = 300 / dDPmult;
            SetupControllerValue("차압편차", txtSetupDPDev.Text, strDPUnit, 208, dDPmult, "범위:" + minVal.ToString() + "~" + maxVal.ToString() + strDPUnit, minVal, maxVal);
        }

        private void btnSetupLampOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item_values = new ListValueItems();
            item_values.Add(0, Res2Str("stop"));
            item_values.Add(1, Res2Str("run"));

            // The lamp output list writes word 72 through address 272.
            SetupControllerListValue("램프출력", controller.recent_data[72], 272, false, item_values);
        }

        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            // Set humidity runs 0 to 99.9%, sent in tenths, so 45.5% becomes 455.
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumi.Text, "%", 282, 10, "범위:0~99.9%", 0, 99.9);
        }

        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humi_dev"), txtSetupHumiDev.Text, "%", 283, 10, "범위:0~9.9%", 0, 9.9);
        }

        private void btnSetupPowerReturn_Click_1(object sender, RoutedEventArgs e)
        {
            // This and the following delay handlers accept 1 to 250 seconds. Each one checks
            // whether its word in recent_data (9 to 12) currently holds the unused value 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 209, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        private void btnSetupStopDelay_Click_1(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 210, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[10] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 211, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[11] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 212, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[12] == 0);
        }

        private void btnSetupExhaustTime_Click(object sender, RoutedEventArgs e)
        {
            // The off-value here is 251, the same value UpdateUI shows with its own label.
            SetupControllerValue_SingleMatchedValue("배기시간", txtSetupExhaustTime.Text, Res2Str("minute"), 213, 1, "범위:1~250분", 1, 250,
                true, 251, Res2Str("unused"), controller.recent_data[13] == 251);
        }

        private void btnSetupDO5_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item_values = new ListValueItems();
            item_values.Add(0, "CAVR");
            item_values.Add(1, "배기댐퍼");
            item_values.Add(2, "소독배기");

            // These codes match the three DO5 labels that UpdateUI decodes from data[60].
            SetupControllerListValue("DO5 출력설정", controller.recent_data[28], 228, true, item_values);
        }


        private void btnSetupDO8_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item_values = new ListValueItems();
            item_values.Add(0, "통합경보");
            item_values.Add(1, "램프");

            // Code 0 and code 1 match the two texts UpdateUI shows for data[144].
            SetupControllerListValue("DO8 출력설정", controller.recent_data[70], 270, true, item_values);
        }

        private void btnSetupLampMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item_values = new ListValueItems();
            item_values.Add(0, Res2Str("manual"));
            item_values.Add(1, Res2Str("auto"));

            SetupControllerListValue("램프모드", controller.recent_data[71], 271, true, item_values);
        }

        private void btnSetupExhaustFan_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item_values = new ListValueItems();
            item_values.Add(0, Res2Str("manual"));
            item_values.Add(1, Res2Str("temper"));
            item_values.Add(2, Res2Str("auto"));
            item_values.Add(3, Res2Str("dp"));

            // These four codes match the labels UpdateUI decodes from data[160].
            SetupControllerListValue("소독배기", controller.recent_data[78], 278, true, item_values);
        }

        private void btnSetupUnit_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item_values = new ListValueItems();
            item_values.Add(0, "mmAq");
            item_values.Add(1, "Pa");

            // After the controller takes the new unit, the next UpdateUI changes dDPmult. Until
            // then, pressure dialogs keep using the old unit.
            SetupControllerListValue("단위설정", controller.recent_data[79], 279, true, item_values);
        }

        private void btnSetupFanInterlock_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item_values = new ListValueItems();
            item_values.Add(0, "해제");
            item_values.Add(1, "인터록");

            SetupControllerListValue("팬인터록", controller.recent_data[80], 280, true, item_values);
        }

        private void btnSetupDehumiStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item_values = new ListValueItems();
            item_values.Add(0, Res2Str("unused"));
            item_values.Add(1, Res2Str("used"));

            // Word 81 takes 0 for unused and 1 for used.
            SetupControllerListValue("제습스텝", controller.recent_data[81], 281, true, item_values);
        }

        private void btnSetupTempHumiUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item_values = new ListValueItems();
            item_values.Add(0, Res2Str("unused"));
            item_values.Add(1, Res2Str("used"));

            // Turning the sensor on or off here changes, on later packets, which current-value
            // rows and graph series UpdateUI maintains.
            SetupControllerListValue("온습도센서 사용유무", controller.recent_data[16], 216, true, item_values);
        }

        private void btnSetupDPUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item_values = new ListValueItems();
            item_values.Add(0, Res2Str("unused"));
            item_values.Add(1, Res2Str("used"));

            // The same applies to the pressure sensor, through word 17 and address 217.
            SetupControllerListValue("차압센서 사용유무", controller.recent_data[17], 217, true, item_values);
        }


        private void btnSetupOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item_values = new ListValueItems();
            item_values.Add(0, "스텝");
            item_values.Add(1, Res2Str("proportion"));

            // Word 18 selects between the two BFU output modes decoded from data[40].
            SetupControllerListValue("BFU 출력설정", controller.recent_data[18], 218, true, item_values);
        }

        private void btnSetupHighSpeed1_Click(object sender, RoutedEventArgs e)
        {
            // The speed percentages for both sets are sent unscaled in the range 0 to 100. Set 1
            // uses addresses 219 to 221 and set 2 uses 267 to 269.
            ParameterSetupControllerValue("고속1", txtSetupHighSpeed1.Text, "%", 219, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupMiddleSpeed1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("중속1", txtSetupMiddleSpeed1.Text, "%", 220, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupLowSpeed1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("저속1", txtSetupLowSpeed1.Text, "%", 221, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupHighSpeed2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("고속2", txtSetupHighSpeed2.Text, "%", 267, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupMiddleSpeed2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("중속2", txtSetupMiddleSpeed2.Text, "%", 268, 1, "범위:0~100%", 0, 100);
        }
        private void btnSetupLowSpeed2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("저속2", txtSetupLowSpeed2.Text, "%", 269, 1, "범위:0~100%", 0, 100);
        }

        private void btnSetupOperatingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Operating delay, 0 to 250 seconds, unscaled, sent to address 222.
            ParameterSetupControllerValue(Res2Str("run_delay"), txtSetupOperatingDelay.Text, Res2Str("sec"), 222, 1, "범위:0~250초", 0, 250);
        }

        private void btnSetupWarnBFU1_Click(object sender, RoutedEventArgs e)
        {
            // Each alarm-delay handler uses 0 as unused and 1 to 250 seconds, pairing word k with
            // address 200 + k: 31, 34, 35, 36, 37 and 38.
            SetupControllerValue_SingleMatchedValue("BFU1", txtSetupWarnBFU1.Text, Res2Str("sec"), 231, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[31] == 0);
        }

        private void btnSetupWarnFilterDP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("필터차압", txtSetupWarnFilterDP.Text, Res2Str("sec"), 234, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[34] == 0);
        }

        private void btnSetupWarnWaterLeak_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("누수경보", txtSetupWarnWaterLeak.Text, Res2Str("sec"), 235, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[35] == 0);
        }

        private void btnSetupWarnEFan_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("E.FAN 경보", txtSetupWarnEFan.Text, Res2Str("sec"), 236, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[36] == 0);
        }

        private void btnSetupWarnRCU2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("BFU2", txtSetupWarnBFU2.Text, Res2Str("sec"), 237, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[37] == 0);
        }

        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("리모트", txtSetupWarnRemote.Text, Res2Str("sec"), 238, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[38] == 0);
        }

        private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarms use -251 as the unused value and tenths of a degree, so 30.0℃ is
            // sent as 300.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupWarnLowTemp.Text, "℃", 260, 10, "범위:-25.0~75.0℃", -25, 75,
                true, -251, Res2Str("unused"), controller.recent_data[60] == -251);
        }

        private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupWarnHighTemp.Text, "℃", 261, 10, "범위:-25.0~75.0℃", -25, 75,
                true, -251, Res2Str("unused"), controller.recent_data[61] == -251);
        }

        private void btnSetupWarnLowHumi_Click(object sender, RoutedEventArgs e)
        {
            // Humidity alarms use -1 as unused and tenths of a percent, within 0 to 99.9.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetupWarnLowHumi.Text, "%", 262, 10, "범위:0~99.9%", 0, 99.9,
                true, -1, Res2Str("unused"), controller.recent_data[62] == -1);
        }

        private void btnSetupWarnHighHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupWarnHighHumi.Text, "%", 263, 10, "범위:0~99.9%", 0, 99.9,
                true, -1, Res2Str("unused"), controller.recent_data[63] == -1);
        }

        private void btnSetupWarnLowDP_Click(object sender, RoutedEventArgs e)
        {
            // Pressure alarms use -510 as unused and the current divisor as multiplier. The range
            // text and limits stay fixed at -50.9 to 50 whatever the unit.
            SetupControllerValue_SingleMatchedValue("저차압", txtSetupWarnLowDP.Text, strDPUnit, 264, dDPmult, "범위:-50.9~50.0" + strDPUnit, -50.9, 50,
                true, -510, Res2Str("unused"), controller.recent_data[64] == -510);
        }

        private void btnSetupWarnHighDP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("고차압", txtSetupWarnHighDP.Text, strDPUnit, 265, dDPmult, "범위:-50.9~50.0" + strDPUnit, -50.9, 50,
                true, -510, Res2Str("unused"), controller.recent_data[65] == -510);
        }

        private void btnSetupWawrnDI2_Click(object sender, RoutedEventArgs e)
        {
            // The dialog title is whatever label UpdateUI last put in txtSetupWarnDI2Text, so it
            // depends on the configured step counts.
            SetupControllerValue_SingleMatchedValue(txtSetupWarnDI2Text.Text, txtSetupWarnDI2.Text, Res2Str("sec"), 233, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[33] == 0);
        }

        private void btnSetupWarnDI1_Click(object sender, RoutedEventArgs e)
        {
            // DI1 works the same way as DI2, with word 32 and address 232.
            SetupControllerValue_SingleMatchedValue(txtSetupWarnDI1Text.Text, txtSetupWarnDI1.Text, Res2Str("sec"), 232, 1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item_values = new ListValueItems();
            item_values.Add(0, Res2Str("unused"));
            item_values.Add(1, "BFU자동");
            item_values.Add(2, "BFU수동");
            item_values.Add(3, Res2Str("damper"));
            item_values.Add(4, "VAV");
            item_values.Add(5, Res2Str("cooling"));
            item_values.Add(6, Res2Str("heating"));

            // The seven AO codes match the ones UpdateUI decodes for data[50] and data[52].
            SetupControllerListValue("AO설정1", controller.recent_data[23], 223, true, item_values);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item_values = new ListValueItems();
            item_values.Add(0, Res2Str("unused"));
            item_values.Add(1, "BFU자동");
            item_values.Add(2, "BFU수동");
            item_values.Add(3, Res2Str("damper"));
            item_values.Add(4, "VAV");
            item_values.Add(5, Res2Str("cooling"));
            item_values.Add(6, Res2Str("heating"));

            SetupControllerListValue("AO설정2", controller.recent_data[24], 224, true, item_values);
        }

        private void btnSetupAOType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item_values = new ListValueItems();
            item_values.Add(0, Res2Str("direct_prop"));
            item_values.Add(1, Res2Str("inverse_prop"));

            // Word 25 selects between direct and inverse proportional output.
            SetupControllerListValue("출력방식", controller.recent_data[25], 225, true, item_values);
        }

        private void btnSetupAOLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // The output limits are sent unscaled within 0 to 100, matching the single-byte
            // display in UpdateUI.
            ParameterSetupControllerValue("출력하한", txtSetupAOLowerLimit.Text, "℃", 226, 1, "범위:0~100℃", 0, 100);
        }

        private void btnSetupAOUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("출력상한", txtSetupAOUpperLimit.Text, "℃", 227, 1, "범위:0~100℃", 0, 100);
        }


        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item_values = new ListValueItems();
            item_values.Add(0, Res2Str("unused"));
            item_values.Add(1, Res2Str("step1"));
            item_values.Add(2, Res2Str("step2"));

            // The step count written here drives the DI and DO label branching in UpdateUI.
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[29], 229, true, item_values);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item_values = new ListValueItems();
            item_values.Add(0, Res2Str("unused"));
            item_values.Add(1, Res2Str("step1"));
            item_values.Add(2, Res2Str("step2"));

            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[30], 230, true, item_values);
        }

        private void btnSetupDO7_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item_values = new ListValueItems();
            item_values.Add(0, Res2Str("unused"));
            item_values.Add(1, "소독배기");

            // Word 73 takes 0 for unused or 1 for the exhaust function.
            SetupControllerListValue("DO7", controller.recent_data[73], 273, true, item_values);
        }

        private void btnSetupTempCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets run from -9.9 to 9.9 and are sent in tenths, so -1.5 becomes
            // -15.
            ParameterSetupControllerValue("온도센서", txtSetupTempCal.Text, "℃", 241, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("습도센서", txtSetupHumiCal.Text, "%", 242, 10, "범위:-9.9~9.9%", -9.9, 9.9);
        }

        private void btnSetupDPCal_Click(object sender, RoutedEventArgs e)
        {
            // The pressure calibration range follows the unit: -1 to 1 mmAq or -100 to 100 Pa.
            double minVal = -100 / dDPmult;
            double maxVal = 100 / dDPmult;

            ParameterSetupControllerValue("차압센서", txtSetupDPCal.Text, strDPUnit, 243, dDPmult, "범위:" + minVal.ToString() + "~" + maxVal.ToString() + strDPUnit, minVal, maxVal);
        }

        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            // The AO calibration offsets are whole percentages from -20 to 20, through addresses
            // 247 and 248.
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Cal.Text, "%", 247, 1, "범위:-20~20%", -20, 20);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Cal.Text, "%", 248, 1, "범위:-20~20%", -20, 20);
        }

        private void btnSetupRCH_U_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item_values = new ListValueItems();
            item_values.Add(0, Res2Str("stop"));
            item_values.Add(1, Res2Str("run"));

            // This passes the clicked element, not a title string, to a SetupControllerListValue
            // overload. It writes word 84 through address 284.
            SetupControllerListValue(sender, controller.recent_data[84], 284, true, item_values);
        }
    }
}
