/*
 * Shows the live state of one controller (heat pump, chiller or unit cooler) and sends setting
 * changes back to it. UpdateUI takes a raw register snapshot and finds each value through
 * Util.CalAddress by register number. It scales and formats the values into text blocks, LEDs, row
 * heights and state borders, then passes two readings to a rolling chart that is updated on the
 * plotter's dispatcher. The click handlers write new values through base-class helpers and take
 * each current value from controller.recent_data, indexed by register number minus 200. Two flags
 * set inside UpdateUI, bPressure and bCooling, choose the units and which register of each pair
 * the later clicks write, so every click reflects the last snapshot processed.
 */
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCStepless2StepIntegratedV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCStepless2StepIntegratedV100 : BaseDetailView
    {
        #region 멤버변수 
        /// <summary>
        /// Chart series for the inlet temperature, outlet temperature, LP1 and LP2 lines, in that
        /// order. UpdateRealtimeGraphCall adds to them according to bits 1, 2, 4 and 8 of
        /// nShowGraph. New points always carry the current time and go on the end, so each series
        /// stays in time order. The trimming loops depend on that order when they drop old points
        /// from the front.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Outlet-temperature series. It receives the second value passed to the chart whenever bit
        /// 2 is set, which happens only in temperature mode.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// LP1 series. It receives the first value passed to the chart whenever bit 4 is set, which
        /// happens only in pressure mode, so in practice it holds pressure1.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        /// <summary>
        /// LP2 series. It receives the second value whenever bit 8 is set, which happens only in
        /// pressure mode, so in practice it holds pressure2.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;

        /// <summary>
        /// Signature matches UpdateRealtimeGraphCall, so the call and its three arguments can be
        /// queued on the plotter's dispatcher with BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, byte nShowGraph);

        /// <summary>
        /// Two line colours: index 0 red and index 1 green. The inlet and LP1 lines share index 0
        /// and the outlet and LP2 lines share index 1. This causes no clash, because temperature
        /// mode and pressure mode set different chart bits and never draw the two pairs together.
        /// </summary>
        private Color[] rt_colors = null;
        /// <summary>
        /// Border styles read once in Init from the StateON and StateOFF resources. The 'as' cast
        /// leaves either one null if the resource is not a Style, and SetStateCall would then clear
        /// the border's style.
        /// </summary>
        private Style onStyle = null;
        private Style offStyle = null;
        /// <summary>
        /// True when register 249 was non-zero in the last snapshot. It switches the compressor
        /// setpoint labels and the tempUnit of the staged setpoints from ℃ to Bar. It also decides
        /// whether the chart gets temperatures or pressures, shows btnSetupPressure and
        /// btnSetupTemperDev, and sets the unit used by the stage click handlers.
        /// </summary>
        private bool bPressure = false;
        /// <summary>
        /// Set from register 368: 0 makes it true, 1 makes it false, and any other value keeps the
        /// previous state. When it is true, UpdateUI and the paired setpoint handlers use the odd
        /// register of each pair (369, 371 … 387); when false they use the even one (370, 372 …
        /// 388).
        /// </summary>
        private bool bCooling = false;
        #endregion

        #region 생성자
        /// <summary>
        /// Parameterless constructor. Init reads controller.ProtocolKey, so on this path controller
        /// has to be supplied already by the base class before Init runs.
        /// </summary>
        public DV_SCStepless2StepIntegratedV100() : base()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Main constructor. controller is assigned before Init because Init reads its ProtocolKey
        /// to decide which setup buttons to show, and the later handlers all read
        /// controller.recent_data.
        /// </summary>
        public DV_SCStepless2StepIntegratedV100(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);

            controller = ctrl;

            Init();
        }
        #endregion // 생성자

        #region 초기화
        /// <summary>
        /// Prepares the chart and styles. It creates the four empty series and registers only the
        /// inlet and outlet lines; the LP1 and LP2 lines are added later by UpdateRealtimeGraphCall
        /// when the pressure bits ask for them. It then puts the legend on the right, loads the two
        /// border styles and sets the visibility of two setup buttons from the protocol key.
        /// </summary>
        private void Init()
        {
            rt_colors = new Color[2];
            // Colour components are given as hex bytes: index 0 is pure red and index 1 a bright
            // green.
            rt_colors[0] = Color.FromRgb(0xff, 0x00, 0x00);
            rt_colors[1] = Color.FromRgb(0x00, 0xff, 0x36);
            // All four collections exist before any line is registered, because each line is bound
            // to its collection object and keeps that reference for its whole life.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            // The legend text comes from Res2Str. UpdateRealtimeGraphCall later finds lines by
            // comparing each LineGraph's Description text with names built from the same resource
            // keys, so those keys and this description have to stay in step.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("inlet_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("outlet_temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // Indexing Resources throws if the key is missing from this control's resources; the
            // following cast only covers a value of the wrong type.
            onStyle = this.Resources["StateON"] as Style;
            offStyle = this.Resources["StateOFF"] as Style;

            // Only this exact key hides the cooling-switching and increase-delay buttons; every
            // other key shows them. The comparison is ordinal and case-sensitive. If controller
            // were null here, the property read would throw before either branch ran.
            if (controller.ProtocolKey == "SCDDC470STEPLESS2STEPV100001")
            {
                ShowControl(btnSetupCoolingSwitching, false);
                ShowControl(btnSetupIncreaseDelay, false);
            }
            else
            {
                ShowControl(btnSetupCoolingSwitching, true);
                ShowControl(btnSetupIncreaseDelay, true);
            }
        }

        /// <summary>
        /// Wraps one series in a plotter data source. X is the item's Date converted to the date
        /// axis's numeric scale, and Y is the item's Rate. The collection instance itself is passed
        /// in, and later adds and removals are made on that same instance. Init and the re-add path
        /// in UpdateRealtimeGraphCall both call it, each time creating a fresh data source over the
        /// same collection.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var rightDataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X positions follow dateAxis's own conversion of DateTime, so the line matches the
            // axis labels instead of using raw tick counts.
            rightDataSource.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            rightDataSource.SetYMapping(ci => ci.Rate);

            return rightDataSource;
        }
        #endregion // 초기화

        #region 라벨 상태 변경
        /// <summary>
        /// Queues the style change on the border's own dispatcher instead of setting Style
        /// directly, so UpdateUI and InitializeUI can call it whichever thread they run on. The
        /// change takes effect after SetState has returned, and queued calls run in the order they
        /// were posted.
        /// </summary>
        private void SetState(Border bd, bool bState)
        {
            bd.Dispatcher.BeginInvoke(new SetStateDelegate(SetStateCall), new object[] { bd, bState });
        }

        /// <summary>
        /// The parameter name differs from SetStateCall's, but the types match, which is all the
        /// delegate needs.
        /// </summary>
        private delegate void SetStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Runs on the UI thread: true applies onStyle and false applies offStyle. If the style was
        /// not found in Init, the border gets a null Style.
        /// </summary>
        private void SetStateCall(Border bd, bool bState)
        {
            if (bState) bd.Style = onStyle;
            else bd.Style = offStyle;
        }
        #endregion // 라벨 상태 변경

        #region UI 업데이트
        /// <summary>
        /// Decodes one snapshot. mGetConverterAddressPos(register) gives the byte offset of a
        /// register in data. 16-bit values are read at that offset with mGetConverterByteToUInt16
        /// or mGetConverterByteToInt16, and bit flags are read from data[offset + 1] and
        /// data[offset] separately. Order matters: bPressure is updated before any
        /// pressure-dependent text, and bCooling before the paired setpoints. Both flags then
        /// outlive the call and steer the click handlers.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Null or empty input leaves the whole view as it was. A non-empty array too short for
            // the highest offset used would throw IndexOutOfRangeException partway through, after
            // some labels had already been updated.
            if (data == null) return;
            if (data.Length == 0) return;

            // _temp holds signed readings (temperatures, pressures, offsets) and _utemp holds
            // unsigned ones (times, counts and enumeration codes). The choice of converter decides
            // how a raw word with its top bit set is shown.
            Int16 _temp;
            UInt16 _utemp;

            // szData is rebuilt for each label in turn and passed straight to UpdateTextBlock.
            string szData;
            // temper and temper2 (registers 218 and 219) and pressure1 and pressure2 (224 and 225)
            // are kept past their labels because the last step of UpdateUI sends one of these
            // pairs to the chart. The other four temperatures are only displayed.
            double temper = 0;
            double temper2 = 0;
            double temper3 = 0;
            double temper4 = 0;
            double temper5 = 0;
            double temper6 = 0;
            double pressure1 = 0;
            double pressure2 = 0;
            // Bit set of the chart series to feed. It starts at 0 and is filled in from the
            // sensor-use registers 320, 321, 326 and 327 further down.
            byte nShowGraph = 0;

            // Unit for the six key temperatures. In the setpoint block further down it is changed
            // to Bar when bPressure is set, and only the staged setpoints after that point see the
            // change.
            string tempUnit = "℃";

            // The date and time are read at fixed indexes rather than through
            // mGetConverterAddressPos. The year is 2000 plus data[14], followed by month data[12],
            // day data[10], hour data[4], minute data[6] and second data[8]. D2 pads with zeros,
            // so hour 9, minute 5 and second 0 print as 09:05:00. The trailing space leaves room
            // for the weekday.
            szData = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2} ", 2000 + data[14], data[12], data[10], data[4], data[6], data[8]);

            // Register 206 carries the weekday in its second byte, with 1 to 7 running from Sunday
            // to Saturday. Any other value adds no weekday text, and the date and time are still
            // shown.
            int addr1 = Util.CalAddress.mGetConverterAddressPos(206);
            switch (data[addr1 + 1])
            {
                case 1: szData += "일요일"; break;
                case 2: szData += "월요일"; break;
                case 3: szData += "화요일"; break;
                case 4: szData += "수요일"; break;
                case 5: szData += "목요일"; break;
                case 6: szData += "금요일"; break;
                case 7: szData += "토요일"; break;
            }
            // UpdateTextBlock is the base helper used for every label here.
            UpdateTextBlock(txtCurrentDate, szData);

            // 출력상태
            addr1 = Util.CalAddress.mGetConverterAddressPos(207);
            // Register 207 drives eight output LEDs from its second byte. Each call receives the
            // whole byte and one mask, from 1 for the lowest bit to 128 for the highest, so each
            // LED follows exactly one bit.
            SetLEDForSystem(data[addr1 + 1], 1, imgOutputPump);
            SetLEDForSystem(data[addr1 + 1], 2, imgOutputSV1);
            SetLEDForSystem(data[addr1 + 1], 4, imgOutputComp1);
            SetLEDForSystem(data[addr1 + 1], 8, imgOutputComp1Y);
            SetLEDForSystem(data[addr1 + 1], 16, imgOutputComp1D);
            SetLEDForSystem(data[addr1 + 1], 32, imgOutputStartSV1);
            SetLEDForSystem(data[addr1 + 1], 64, imgOutputIS1);
            SetLEDForSystem(data[addr1 + 1], 128, imgOutputDS1);

            // Register 208 uses the same eight-bit layout for the second compressor group and the
            // first injection output.
            addr1 = Util.CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[addr1 + 1], 1, imgOutputInjection1);
            SetLEDForSystem(data[addr1 + 1], 2, imgOutputSV2);
            SetLEDForSystem(data[addr1 + 1], 4, imgOutputComp2);
            SetLEDForSystem(data[addr1 + 1], 8, imgOutputComp2Y);
            SetLEDForSystem(data[addr1 + 1], 16, imgOutputComp2D);
            SetLEDForSystem(data[addr1 + 1], 32, imgOutputStartSV2);
            SetLEDForSystem(data[addr1 + 1], 64, imgOutputIS2);
            SetLEDForSystem(data[addr1 + 1], 128, imgOutputDS2);

            // Register 209 uses only its three lowest bits: the second injection, the four-way
            // output and defrost. The higher bits are ignored.
            addr1 = Util.CalAddress.mGetConverterAddressPos(209);
            SetLEDForSystem(data[addr1 + 1], 1, imgOutputInjection2);
            SetLEDForSystem(data[addr1 + 1], 2, imgOutput4Way);
            SetLEDForSystem(data[addr1 + 1], 4, imgOutputDefrost);

            // Register 249 is read here, before any value that depends on it is formatted. Moving
            // this below the compressor setpoints would label them with the previous snapshot's
            // unit.
            addr1 = Util.CalAddress.mGetConverterAddressPos(249);
            if (data[addr1 + 1] > 0)
                bPressure = true;
            else
                bPressure = false;

            addr1 = Util.CalAddress.mGetConverterAddressPos(213);
            // Registers 213 and 214 are shown as whole percentages with no scaling, so a raw 75
            // reads 75%.
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            szData = string.Format("{0}%", _utemp);
            UpdateTextBlock(txtAO1, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(214);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            szData = string.Format("{0}%", _utemp);
            UpdateTextBlock(txtAO2, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(218);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            // Temperatures are stored as signed tenths: a raw 253 shows as 25.3℃ and a raw -15 as
            // -1.5℃. F1 always prints exactly one decimal.
            temper = _temp * 0.1;
            szData = string.Format("{0:F1}{1}", temper, tempUnit);
            UpdateTextBlock(txtKeyValue1, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(219);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            // temper2 is the second value sent to the chart in temperature mode, alongside temper.
            temper2 = _temp * 0.1;
            szData = string.Format("{0:F1}{1}", temper2, tempUnit);
            UpdateTextBlock(txtKeyValue2, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(220);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            // Registers 220 to 223 use the same tenths scaling and are only displayed.
            temper3 = _temp * 0.1;
            szData = string.Format("{0:F1}{1}", temper3, tempUnit);
            UpdateTextBlock(txtKeyValue3, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(221);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            temper4 = _temp * 0.1;
            szData = string.Format("{0:F1}{1}", temper4, tempUnit);
            UpdateTextBlock(txtKeyValue4, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(222);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            temper5 = _temp * 0.1;
            szData = string.Format("{0:F1}{1}", temper5, tempUnit);
            UpdateTextBlock(txtKeyValue5, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(223);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            temper6 = _temp * 0.1;
            szData = string.Format("{0:F1}{1}", temper6, tempUnit);
            UpdateTextBlock(txtKeyValue6, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(224);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            // Registers 224 and 225 use the same tenths scaling but are always labelled Bar,
            // whatever bPressure says. These two values are the ones charted in pressure mode.
            pressure1 = _temp * 0.1;
            szData = string.Format("{0:F1}Bar", pressure1);
            UpdateTextBlock(txtKeyValue7, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(225);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            pressure2 = _temp * 0.1;
            szData = string.Format("{0:F1}Bar", pressure2);
            UpdateTextBlock(txtKeyValue8, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(227);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            // Register 227 is a plain count of minutes.
            szData = string.Format("{0}분", _utemp);
            UpdateTextBlock(txtDefrostRemain, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(228);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            // Registers 228 and 229 are joined into one label, hours first and then minutes, so 3
            // and 20 give '3시 20분'.
            szData = string.Format("{0}시", _utemp);
            addr1 = Util.CalAddress.mGetConverterAddressPos(229);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            szData += string.Format(" {0}분", _utemp);
            UpdateTextBlock(txtDefrostRemainCycle, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(230);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            // Compressor-1 setpoints follow the control mode. The same tenths scaling is labelled
            // Bar when bPressure is set and ℃ otherwise, so a raw 35 reads as either 3.5Bar or
            // 3.5℃.
            if (bPressure)
                szData = string.Format("{0:F1}Bar", _temp * 0.1);
            else
                szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtCompRunning1, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(231);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            if (bPressure)
                szData = string.Format("{0:F1}Bar", _temp * 0.1);
            else
                szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtCompStop1, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(232);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            if (bPressure)
                szData = string.Format("{0:F1}Bar", _temp * 0.1);
            else
                szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtCompIncrease1, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(233);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            if (bPressure)
                szData = string.Format("{0:F1}Bar", _temp * 0.1);
            else
                szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtCompDecrease1, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(234);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            // Register 234 is the compressor-1 stage: 0, 1 and 2 map to the three state texts.
            if (_utemp == 0) szData = "대기중";
            else if (_utemp == 1) szData = "스타트운전";
            else if (_utemp == 2) szData = "운전중";
            UpdateTextBlock(txtCompStep1, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(235);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            // Register 235 uses the same three codes for compressor 2.
            if (_utemp == 0) szData = "대기중";
            else if (_utemp == 1) szData = "스타트운전";
            else if (_utemp == 2) szData = "운전중";
            UpdateTextBlock(txtCompStep2, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(236);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            // Registers 236 to 238 are whole seconds with no scaling and no 'unused' marker, so 0
            // shows as 0초.
            szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtRestartTime1, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(237);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtRestartTime2, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(238);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSwitchOver, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(239);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            // Registers 239 to 242 repeat the layout of registers 230 to 233 for compressor 2,
            // with the same unit switch on bPressure.
            if (bPressure)
                szData = string.Format("{0:F1}Bar", _temp * 0.1);
            else
                szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtCompRunning2, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(240);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            if (bPressure)
                szData = string.Format("{0:F1}Bar", _temp * 0.1);
            else
                szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtCompStop2, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(241);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            if (bPressure)
                szData = string.Format("{0:F1}Bar", _temp * 0.1);
            else
                szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtCompIncrease2, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(242);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            if (bPressure)
                szData = string.Format("{0:F1}Bar", _temp * 0.1);
            else
                szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtCompDecrease2, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(244);
            // Register 244 packs status bits into its second byte. The whole byte goes to
            // SetImagePowerButton with mask 1 for the power image; bit 2 lights the defrost border
            // and bit 4 the schedule border. Both borders go through SetState, so their styles
            // change later on the UI thread.
            SetImagePowerButton(imgPower, data[addr1 + 1], 1);

            if ((data[addr1 + 1] & 2) > 0) SetState(bdDefrost, true);
            else SetState(bdDefrost, false);

            if ((data[addr1 + 1] & 4) > 0) SetState(bdSchedule, true);
            else SetState(bdSchedule, false);

            // 경보상태
            addr1 = Util.CalAddress.mGetConverterAddressPos(245);
            // Register 245 drives sixteen alarm LEDs. Its second byte covers the pump, blower,
            // compressor and LP/HP alarms, and its first byte covers the remaining alarms. Each
            // LED reads one mask from one byte.
            SetLEDForWarning(data[addr1 + 1], 1, imgWarnPump);
            SetLEDForWarning(data[addr1 + 1], 2, imgWarnAirblow);
            SetLEDForWarning(data[addr1 + 1], 4, imgWarnComp1);
            SetLEDForWarning(data[addr1 + 1], 8, imgWarnComp2);
            SetLEDForWarning(data[addr1 + 1], 16, imgWarnLP1);
            SetLEDForWarning(data[addr1 + 1], 32, imgWarnLP2);
            SetLEDForWarning(data[addr1 + 1], 64, imgWarnHP1);
            SetLEDForWarning(data[addr1 + 1], 128, imgWarnHP2);

            // These masks are taken from the first byte at the same offset, not from the second
            // byte used just above.
            SetLEDForWarning(data[addr1], 1, imgWarnOP1);
            SetLEDForWarning(data[addr1], 2, imgWarnINT1);
            SetLEDForWarning(data[addr1], 4, imgWarnWaterFlow);
            SetLEDForWarning(data[addr1], 8, imgWarnReverse);
            SetLEDForWarning(data[addr1], 16, imgWarnLowTemper);
            SetLEDForWarning(data[addr1], 32, imgWarnHighTemper);
            SetLEDForWarning(data[addr1], 64, imgWarnInletSensor);
            SetLEDForWarning(data[addr1], 128, imgWarnOutletSensor);

            // Register 246 has the same two-byte layout. All eight bits of its second byte are
            // used, but only the six low bits of its first byte.
            addr1 = Util.CalAddress.mGetConverterAddressPos(246);
            SetLEDForWarning(data[addr1 + 1], 1, imgWarnDischarge1Sensor);
            SetLEDForWarning(data[addr1 + 1], 2, imgWarnDischarge2Sensor);
            SetLEDForWarning(data[addr1 + 1], 4, imgWarnOutdoorSensor);
            SetLEDForWarning(data[addr1 + 1], 8, imgWarnDefrostSensor);
            SetLEDForWarning(data[addr1 + 1], 16, imgWarnLP1Sensor);
            SetLEDForWarning(data[addr1 + 1], 32, imgWarnLP2Sensor);
            SetLEDForWarning(data[addr1 + 1], 64, imgWarnLP1Unstable);
            SetLEDForWarning(data[addr1 + 1], 128, imgWarnLP2Unstable);

            SetLEDForWarning(data[addr1], 1, imgWarnOP2);
            SetLEDForWarning(data[addr1], 2, imgWarnINT2);
            SetLEDForWarning(data[addr1], 4, imgWarnHaron);
            SetLEDForWarning(data[addr1], 8, imgWarnHeater);
            SetLEDForWarning(data[addr1], 16, imgWarnDischargeOverTemper1);
            SetLEDForWarning(data[addr1], 32, imgWarnDischargeOverTemper2);

            // 셋업
            addr1 = Util.CalAddress.mGetConverterAddressPos(248);
            // Register 248 picks the product type. Each of 0, 1 and 2 sets a fixed visibility for
            // the setup buttons and for the freeze-protection and defrost tabs. Type 2 also
            // changes the first output, contact and alarm titles from pump wording to blower
            // wording.
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0)
            {
                szData = "히트펌프";
                // Only the heat-pump type shows btnSetupRunType, which writes register 368 and so
                // decides bCooling.
                ShowControl(btnSetupRunType, true);
                ShowControl(btnSetupHeatingDev, false);
                ShowControl(btnSetup4Way, true);
                ShowControl(btnSetupSwitchingTime, true);
                ShowControl(btnSetupAlarmHeater, false);
                ShowControl(btnSetupAlarmDefrost, true);
                ShowControl(btnSetupAlarmWaterFlow, true);
                ShowControl(tabFreezeProtection, true);
                ShowControl(tabDefrost, true);
                UpdateTextBlock(txtOutputTitle1, "펌프");
                UpdateTextBlock(txtContactTitle1, "펌프");
                UpdateTextBlock(txtSetupAlarm1Title, "펌프경보시간");
                UpdateTextBlock(txtSetupPumpRunTitle, "펌프운전설정");
                UpdateTextBlock(txtSetupDefrostNPumpDelayTitle, "제상후펌프지연");
            }
            else if (_utemp == 1)
            {
                szData = "칠러";
                // For the chiller, the run-type and four-way settings are hidden, the heating
                // deviation and heater alarm are shown, and defrost is hidden while freeze
                // protection stays visible.
                ShowControl(btnSetupRunType, false);
                ShowControl(btnSetupHeatingDev, true);
                ShowControl(tabFreezeProtection, true);
                ShowControl(tabDefrost, false);
                ShowControl(btnSetup4Way, false);
                ShowControl(btnSetupSwitchingTime, false);
                ShowControl(btnSetupAlarmHeater, true);
                ShowControl(btnSetupAlarmDefrost, false);
                ShowControl(btnSetupAlarmWaterFlow, true);
                UpdateTextBlock(txtOutputTitle1, "펌프");
                UpdateTextBlock(txtContactTitle1, "펌프");
                UpdateTextBlock(txtSetupAlarm1Title, "펌프경보시간");
                UpdateTextBlock(txtSetupPumpRunTitle, "펌프운전설정");
                UpdateTextBlock(txtSetupDefrostNPumpDelayTitle, "제상후펌프지연");
            }
            else if (_utemp == 2)
            {
                szData = "유니트쿨러";
                // The unit cooler is the only type that hides freeze protection and the water-flow
                // alarm while keeping defrost.
                ShowControl(btnSetupRunType, false);
                ShowControl(btnSetupHeatingDev, true);
                ShowControl(tabFreezeProtection, false);
                ShowControl(tabDefrost, true);
                ShowControl(btnSetup4Way, false);
                ShowControl(btnSetupSwitchingTime, false);
                ShowControl(btnSetupAlarmHeater, true);
                ShowControl(btnSetupAlarmDefrost, true);
                ShowControl(btnSetupAlarmWaterFlow, false);
                UpdateTextBlock(txtOutputTitle1, "송풍기");
                UpdateTextBlock(txtContactTitle1, "송풍기");
                UpdateTextBlock(txtSetupAlarm1Title, "송풍기경보시간");
                UpdateTextBlock(txtSetupPumpRunTitle, "송풍운전설정");
                UpdateTextBlock(txtSetupDefrostNPumpDelayTitle, "제상후송풍지연");
            }
            // The product name goes to its label after the branch, whichever type was chosen.
            UpdateTextBlock(txtSetupProduct, szData);

            // This uses bPressure as set from register 249 earlier in the same call.
            if (bPressure) szData = "압력";
            else szData = Res2Str("temper");
            UpdateTextBlock(txtSetupControlType, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(250);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            // The enumeration registers here (250–252, 254, 255) each map a few raw codes to fixed
            // texts; register 252 starts at 1 rather than 0. Each code matches an item value
            // offered by the corresponding click handler, so the display and the editor agree.
            if (_utemp == 0) szData = Res2Str("manual");
            else if (_utemp == 1) szData = Res2Str("auto");
            UpdateTextBlock(txtSetupPumpRun, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(251);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = "Y-D설정";
            else if (_utemp == 1) szData = "part wine";
            UpdateTextBlock(txtSetupCompRunType, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(252);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 1) szData = Res2Str("step1");
            else if (_utemp == 2) szData = Res2Str("step2");
            UpdateTextBlock(txtSetupCoolingStep, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(254);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = "입구온도";
            else if (_utemp == 1) szData = "출구온도";
            UpdateTextBlock(txtSetupControlTemper, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(255);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("cooling");
            else if (_utemp == 1) szData = Res2Str("heating");
            UpdateTextBlock(txtSetup4Way, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(256);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            // Register 256 and most of the timers below share one rule: 0 means unused, and any
            // other value is whole seconds as stored, so 30 shows as '30초'. Their setup handlers
            // pass the same 0 as the value labelled unused.
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupSwitchingTime, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(257);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupOutageRecovery, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(258);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupStopDelay, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(259);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupCoolingDelay, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(260);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupCompRestart, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(261);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupPumpDown, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(262);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            // Register 262 is the one timer stored in tenths of a second: 15 shows as 1.5초. That
            // is why its setup handler passes scale 10 and a range of 0.1 to 25.0.
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0:F1}초", _utemp * 0.1);
            UpdateTextBlock(txtSetupdeltaRunTime, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(263);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupStartMaintain, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(264);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            // Registers 264 and 265 map 0 and 1 to the two ON-behaviour texts.
            if (_utemp == 0) szData = "ON시 OFF";
            else if (_utemp == 1) szData = "ON시 ON";
            UpdateTextBlock(txtSetupIncreaseSVRun, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(265);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = "ON시 OFF";
            else if (_utemp == 1) szData = "ON시 ON";
            UpdateTextBlock(txtSetupDecreaseSVRun, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(266);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            // Registers 266 to 269 are the increase and decrease run and cycle times in seconds,
            // with 0 meaning unused.
            UpdateTextBlock(txtSetupIncreaseRun, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(267);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupIncreaseCycle, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(268);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupDecreaseRun, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(269);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupDecreaseCycle, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(270);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else if (_utemp == 1) szData = Res2Str("used");
            // Register 270 maps 0 to unused and 1 to used.
            UpdateTextBlock(txtSetupStartDecreaseRun, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(271);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            // Registers 271 to 273 use the raw value 9 as their unused marker, the same value
            // their setup handlers pass as the matched value. Any other raw number is a
            // temperature in tenths, so 450 shows as 45.0℃.
            if (_temp == 9) szData = Res2Str("unused");
            else szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtSetupCompStopTemper, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(272);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            if (_temp == 9) szData = Res2Str("unused");
            else szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtSetupInjectionOutput, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(273);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            if (_temp == 9) szData = Res2Str("unused");
            else szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtSetupInjectionStopDev, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(274);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            // Registers 274 to 279 are alarm delays in seconds with 0 meaning unused. Their
            // handlers for 275 to 279 also write a second register that is not displayed here.
            UpdateTextBlock(txtSetupAlarmAirblower, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(275);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupAlarmComp, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(276);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupAlarmLP, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(277);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupAlarmHP, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(278);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupAlarmOP, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(279);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupAlarmINT, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(286);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            // Registers 286 to 291 follow the same seconds rule with 0 meaning unused.
            UpdateTextBlock(txtSetupAlarmHeater, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(287);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupAlarmDefrost, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(288);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupAlarmWaterFlow, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(289);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupAlarmReverse, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(290);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupAlarmHaron, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(291);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupAlarmRemote, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(292);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            // Registers 292 and 293 use -201 as their unused marker. Because they are read as
            // signed values, -200 still shows as -20.0℃; only exactly -201 reads as unused.
            if (_temp == -201) szData = Res2Str("unused");
            else szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtSetupAlarmLowTemper, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(293);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            if (_temp == -201) szData = Res2Str("unused");
            else szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtSetupAlarmHighTemper, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(294);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            // Register 294 is a count of times (회), not a duration, and 0 means unused.
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}회", _utemp);
            UpdateTextBlock(txtSetupAlarmLPUnsatble, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(318);
            // Register 318 gives each input's contact type: a clear bit shows N.O and a set bit
            // shows N.C. The second byte covers the eight inputs above, and the first byte, read
            // from the same offset, covers the rest.
            UpdateTextBlock(txtContactPump, (data[addr1 + 1] & 1) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtContactComp1, (data[addr1 + 1] & 2) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtContactLP1, (data[addr1 + 1] & 4) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtContactHP1, (data[addr1 + 1] & 8) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtContactOP1, (data[addr1 + 1] & 16) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtContactINT1, (data[addr1 + 1] & 32) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtContactComp2, (data[addr1 + 1] & 64) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtContactLP2, (data[addr1 + 1] & 128) == 0 ? "N.O" : "N.C");
            // From here on the masks are read from the first byte.
            UpdateTextBlock(txtContactHP2, (data[addr1] & 1) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtContactOP2, (data[addr1] & 2) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtContactINT2, (data[addr1] & 4) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtContactRH, (data[addr1] & 16) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtContactDefrost, (data[addr1] & 32) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtContactWFS, (data[addr1] & 64) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtContactReverse, (data[addr1] & 128) == 0 ? "N.O" : "N.C");

            addr1 = Util.CalAddress.mGetConverterAddressPos(319);
            // Register 319 carries two more contact bits in its second byte.
            UpdateTextBlock(txtContactHaron, (data[addr1 + 1] & 1) > 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtContactRemote, (data[addr1 + 1] & 2) > 0 ? "N.O" : "N.C");

            addr1 = Util.CalAddress.mGetConverterAddressPos(320);
            // Sensor-use registers 320 to 327 each show or collapse one reading row: a non-zero
            // second byte sets the row to 45 pixels and zero collapses it to 0. Inlet and outlet
            // also set chart bits 1 and 2, but only in temperature mode.
            if (data[addr1 + 1] > 0)
            {
                szData = Res2Str("used");
                SetRowDefinitionHeight(rdInlet, 45, GridUnitType.Pixel);
                // With both temperature sensors in use in temperature mode, nShowGraph ends up as
                // 1 | 2 = 3. A plain assignment is enough here because no bit has been set before
                // this point.
                if (!bPressure)
                    nShowGraph = 1;
            }
            else
            {
                szData = Res2Str("unused");
                SetRowDefinitionHeight(rdInlet, 0, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupInletSensor, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(321);
            if (data[addr1 + 1] > 0)
            {
                szData = Res2Str("used");
                SetRowDefinitionHeight(rdOutlet, 45, GridUnitType.Pixel);
                if (!bPressure)
                    nShowGraph |= 2;
            }
            else
            {
                szData = Res2Str("unused");
                SetRowDefinitionHeight(rdOutlet, 0, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupOutletSensor, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(322);
            if (data[addr1 + 1] > 0)
            {
                szData = Res2Str("used");
                // The discharge, outdoor and defrost sensor rows follow the same 45-or-0 rule but
                // feed no chart series.
                SetRowDefinitionHeight(rdDischarge1, 45, GridUnitType.Pixel);
            }
            else
            {
                szData = Res2Str("unused");
                SetRowDefinitionHeight(rdDischarge1, 0, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupDischarge1Sensor, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(323);
            if (data[addr1 + 1] > 0)
            {
                szData = Res2Str("used");
                SetRowDefinitionHeight(rdDischarge2, 45, GridUnitType.Pixel);
            }
            else
            {
                szData = Res2Str("unused");
                SetRowDefinitionHeight(rdDischarge2, 0, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupDischarge2Sensor, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(324);
            if (data[addr1 + 1] > 0)
            {
                szData = Res2Str("used");
                SetRowDefinitionHeight(rdOutdoor, 45, GridUnitType.Pixel);
            }
            else
            {
                szData = Res2Str("unused");
                SetRowDefinitionHeight(rdOutdoor, 0, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupOutdoorSensor, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(325);
            if (data[addr1 + 1] > 0)
            {
                szData = Res2Str("used");
                SetRowDefinitionHeight(rdDefrost, 45, GridUnitType.Pixel);
            }
            else
            {
                szData = Res2Str("unused");
                SetRowDefinitionHeight(rdDefrost, 0, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupDefrostSensor, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(326);
            if (data[addr1 + 1] > 0)
            {
                szData = Res2Str("used");
                SetRowDefinitionHeight(rdLP1, 45, GridUnitType.Pixel);
                // LP1 and LP2 set bits 4 and 8 only in pressure mode. Assigning 4 instead of
                // OR-ing cannot lose bits 1 or 2, since those are set only when bPressure is
                // false. With both LP sensors in use, nShowGraph becomes 4 | 8 = 12.
                if (bPressure)
                    nShowGraph = 4;
            }
            else
            {
                szData = Res2Str("unused");
                SetRowDefinitionHeight(rdLP1, 0, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupLP1Sensor, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(327);
            if (data[addr1 + 1] > 0)
            {
                szData = Res2Str("used");
                SetRowDefinitionHeight(rdLP2, 45, GridUnitType.Pixel);
                if (bPressure)
                    nShowGraph |= 8;
            }
            else
            {
                szData = Res2Str("unused");
                SetRowDefinitionHeight(rdLP2, 0, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupLP2Sensor, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(328);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            // Calibration offsets 328 to 335 are signed tenths, so -5 shows as -0.5.
            szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtSetupInletSensorCal, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(329);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtSetupOutletSensorCal, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(330);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtSetupDischarge1SensorCal, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(331);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtSetupDischarge2SensorCal, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(332);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtSetupOutdoorSensorCal, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(333);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtSetupDefrostSensorCal, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(334);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtSetupLP1SensorCal, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(335);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtSetupLP2SensorCal, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(344);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            // Registers 344 and 345 pick the source of each analog output, codes 0 to 5, in the
            // same order the AO setup lists offer them.
            switch (_utemp)
            {
                case 0: szData = "입구온도레코드"; break;
                case 1: szData = "출구온도레코드"; break;
                case 2: szData = "토출1온도레코드"; break;
                case 3: szData = "토출2온도레코드"; break;
                case 4: szData = "외기온도레코드"; break;
                case 5: szData = "제상온도레코드"; break;
            }
            UpdateTextBlock(txtSetupAO1Output, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(345);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            switch (_utemp)
            {
                case 0: szData = "입구온도레코드"; break;
                case 1: szData = "출구온도레코드"; break;
                case 2: szData = "토출1온도레코드"; break;
                case 3: szData = "토출2온도레코드"; break;
                case 4: szData = "외기온도레코드"; break;
                case 5: szData = "제상온도레코드"; break;
            }
            UpdateTextBlock(txtSetupAO2Output, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(346);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            // Registers 346 and 347 are signed whole percentages with no scaling, which matches
            // scale 1 in their setup handlers.
            szData = string.Format("{0}%", _temp);
            UpdateTextBlock(txtSetupAO1Cal, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(347);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            szData = string.Format("{0}%", _temp);
            UpdateTextBlock(txtSetupAO2Cal, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(352);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            // Registers 352 and 353 are accumulated run hours, read unsigned, so they can show up
            // to 65535.
            szData = string.Format("{0}시간", _utemp);
            UpdateTextBlock(txtComp1Accum, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(353);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            szData = string.Format("{0}시간", _utemp);
            UpdateTextBlock(txtComp2Accum, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(356);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            szData = string.Format("{0:F1}℃", _temp * 0.1);
            // Registers 356 and 357 are the lower and upper temperature limits, in tenths.
            UpdateTextBlock(txtSetupTemperLowerLimit, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(357);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtSetupTemperUpperLimit, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(358);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            // Register 358 picks the defrost method, codes 0 to 3, where 0 means defrost is not
            // used.
            switch (_utemp)
            {
                case 0: szData = "제상사용안함"; break;
                case 1: szData = Res2Str("air_blow"); break;
                case 2: szData = Res2Str("heater"); break;
                case 3: szData = "역사이클"; break;
            }
            UpdateTextBlock(txtSetupDefrostType, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(359);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            // Register 359 is the defrost cycle in hours and register 360 the defrost run time in
            // minutes, both unscaled.
            szData = string.Format("{0}시간", _utemp);
            UpdateTextBlock(txtSetupDefrostRunCycle, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(360);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            szData = string.Format("{0}분", _utemp);
            UpdateTextBlock(txtSetupDefrostRunTime, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(361);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            szData = string.Format("{0:F1}℃", _temp * 0.1);
            // Register 361 is the defrost start temperature in tenths.
            UpdateTextBlock(txtSetupDefrostStartTemper, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(362);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            // Registers 362 and 363 are post-defrost delays in seconds, with 0 meaning unused.
            UpdateTextBlock(txtSetupDefrostNPumpDelay, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(363);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupDefrostNCoolingDelay, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(364);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            szData = string.Format("{0:F1}℃", _temp * 0.1);
            // Registers 364 and 365 are the freeze-protection temperature and its deviation, in
            // tenths.
            UpdateTextBlock(txtSetupFreezeProtectionTemper, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(365);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtSetupFreezeProtectionDev, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(366);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}분", _utemp);
            // Registers 366 and 367 are pump run and stop times in minutes, with 0 meaning unused.
            UpdateTextBlock(txtSetupPumpRunTime, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(367);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}분", _utemp);
            UpdateTextBlock(txtSetupPumpStopTime, szData);

            // Register 368 sets bCooling. It has to be decoded before the block below, which reads
            // the cooling or heating register of each pair depending on it. bCooling then stays
            // set for the click handlers.
            addr1 = Util.CalAddress.mGetConverterAddressPos(368);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0)
            {
                szData = Res2Str("cooling");
                bCooling = true;
            }
            else if (_utemp == 1)
            {
                szData = Res2Str("heating");
                bCooling = false;
            }
            UpdateTextBlock(txtSetupRunType, szData);

            // Cooling reads the odd register of each pair (369, 371, 373 … 387) and heating reads
            // the even one (370, 372 … 388). Both branches write the same text blocks, so only the
            // active mode's values are visible.
            if (bCooling)
            {
                addr1 = Util.CalAddress.mGetConverterAddressPos(369);
                _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                szData = string.Format("{0:F1}℃", _temp * 0.1);
                UpdateTextBlock(txtSetupTemper, szData);

                if (bPressure)
                {
                    // From here on tempUnit is Bar, so the increase/decrease and run/stop
                    // setpoints below are labelled in Bar, while txtSetupTemper above stays in ℃.
                    tempUnit = "Bar";
                    // btnSetupPressure is shown only in pressure mode. In temperature mode
                    // txtSetupPressure is not refreshed and keeps its last text behind the hidden
                    // button.
                    ShowControl(btnSetupPressure, true);

                    addr1 = Util.CalAddress.mGetConverterAddressPos(371);
                    _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                    szData = string.Format("{0:F1}Bar", _temp * 0.1);
                    UpdateTextBlock(txtSetupPressure, szData);
                }
                else
                    ShowControl(btnSetupPressure, false);

                addr1 = Util.CalAddress.mGetConverterAddressPos(373);
                _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                // In pressure mode a raw 12 gives '1.2Bar'; in temperature mode the same raw value
                // gives '1.2℃'.
                szData = string.Format("{0:F1}{1}", _temp * 0.1, tempUnit);
                UpdateTextBlock(txtSetupIncrease1, szData);

                addr1 = Util.CalAddress.mGetConverterAddressPos(375);
                _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                szData = string.Format("{0:F1}{1}", _temp * 0.1, tempUnit);
                UpdateTextBlock(txtSetupDecrease1, szData);

                addr1 = Util.CalAddress.mGetConverterAddressPos(377);
                _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                szData = string.Format("{0:F1}{1}", _temp * 0.1, tempUnit);
                UpdateTextBlock(txtSetupIncrease2, szData);

                addr1 = Util.CalAddress.mGetConverterAddressPos(379);
                _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                szData = string.Format("{0:F1}{1}", _temp * 0.1, tempUnit);
                UpdateTextBlock(txtSetupDecrease2, szData);

                addr1 = Util.CalAddress.mGetConverterAddressPos(381);
                _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                szData = string.Format("{0:F1}{1}", _temp * 0.1, tempUnit);
                UpdateTextBlock(txtSetupRun1, szData);

                addr1 = Util.CalAddress.mGetConverterAddressPos(383);
                _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                szData = string.Format("{0:F1}{1}", _temp * 0.1, tempUnit);
                UpdateTextBlock(txtSetupStop1, szData);

                addr1 = Util.CalAddress.mGetConverterAddressPos(385);
                _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                szData = string.Format("{0:F1}{1}", _temp * 0.1, tempUnit);
                UpdateTextBlock(txtSetupRun2, szData);

                addr1 = Util.CalAddress.mGetConverterAddressPos(387);
                _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                szData = string.Format("{0:F1}{1}", _temp * 0.1, tempUnit);
                UpdateTextBlock(txtSetupStop2, szData);
            }
            else
            {
                // The heating branch mirrors the cooling branch, with each register number one
                // higher.
                addr1 = Util.CalAddress.mGetConverterAddressPos(370);
                _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                szData = string.Format("{0:F1}℃", _temp * 0.1);
                UpdateTextBlock(txtSetupTemper, szData);

                if (bPressure)
                {
                    tempUnit = "Bar";
                    ShowControl(btnSetupPressure, true);

                    addr1 = Util.CalAddress.mGetConverterAddressPos(372);
                    _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                    szData = string.Format("{0:F1}Bar", _temp * 0.1);
                    UpdateTextBlock(txtSetupPressure, szData);
                }
                else
                    ShowControl(btnSetupPressure, false);

                // The setpoints follow the same order as in the cooling branch: increase 1,
                // decrease 1, increase 2, decrease 2, run 1, stop 1, run 2, stop 2.
                addr1 = Util.CalAddress.mGetConverterAddressPos(374);
                _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                szData = string.Format("{0:F1}{1}", _temp * 0.1, tempUnit);
                UpdateTextBlock(txtSetupIncrease1, szData);

                addr1 = Util.CalAddress.mGetConverterAddressPos(376);
                _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                szData = string.Format("{0:F1}{1}", _temp * 0.1, tempUnit);
                UpdateTextBlock(txtSetupDecrease1, szData);

                addr1 = Util.CalAddress.mGetConverterAddressPos(378);
                _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                szData = string.Format("{0:F1}{1}", _temp * 0.1, tempUnit);
                UpdateTextBlock(txtSetupIncrease2, szData);

                addr1 = Util.CalAddress.mGetConverterAddressPos(380);
                _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                szData = string.Format("{0:F1}{1}", _temp * 0.1, tempUnit);
                UpdateTextBlock(txtSetupDecrease2, szData);

                addr1 = Util.CalAddress.mGetConverterAddressPos(382);
                _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                szData = string.Format("{0:F1}{1}", _temp * 0.1, tempUnit);
                UpdateTextBlock(txtSetupRun1, szData);

                addr1 = Util.CalAddress.mGetConverterAddressPos(384);
                _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                szData = string.Format("{0:F1}{1}", _temp * 0.1, tempUnit);
                UpdateTextBlock(txtSetupStop1, szData);

                addr1 = Util.CalAddress.mGetConverterAddressPos(386);
                _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                szData = string.Format("{0:F1}{1}", _temp * 0.1, tempUnit);
                UpdateTextBlock(txtSetupRun2, szData);

                addr1 = Util.CalAddress.mGetConverterAddressPos(388);
                _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                szData = string.Format("{0:F1}{1}", _temp * 0.1, tempUnit);
                UpdateTextBlock(txtSetupStop2, szData);
            }

            // Register 389 is always refreshed; only the visibility of its button depends on the
            // product type set above.
            addr1 = Util.CalAddress.mGetConverterAddressPos(389);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            szData = string.Format("{0:F1}℃", _temp * 0.1);
            UpdateTextBlock(txtSetupHeatingDev, szData);

            if (bPressure)
            {
                // The reference deviation in register 390 is refreshed and its button shown only
                // in pressure mode; otherwise its text keeps the last value shown.
                ShowControl(btnSetupTemperDev, true);
                addr1 = Util.CalAddress.mGetConverterAddressPos(390);
                _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
                szData = string.Format("{0:F1}℃", _temp * 0.1);
                UpdateTextBlock(txtSetupTemperDev, szData);
            }
            else
                ShowControl(btnSetupTemperDev, false);

            addr1 = Util.CalAddress.mGetConverterAddressPos(391);
            // Register 391: 0 means unused, and 1 and 2 are the two freeze-protection usage modes.
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("unused");
            else if (_utemp == 1) szData = "기동시사용";
            else if (_utemp == 2) szData = "상시사용";
            UpdateTextBlock(txtSetupFreezeProtectionRun, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(392);
            _temp = Util.CalAddress.mGetConverterByteToInt16(data, addr1);
            szData = string.Format("{0:F1}℃", _temp * 0.1);
            // Register 392 is the defrost end temperature in tenths.
            UpdateTextBlock(txtSetupDeforstEndTemper, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(393);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            // Registers 393 and 394 pick the defrost start and stop conditions, each coded 0 to 2,
            // where 2 combines the other two.
            if (_utemp == 0) szData = Res2Str("cycle");
            else if (_utemp == 1) szData = Res2Str("temper");
            else if (_utemp == 2) szData = "주기/온도";
            UpdateTextBlock(txtSetupDefrostRunCondition, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(394);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            if (_utemp == 0) szData = Res2Str("hours");
            else if (_utemp == 1) szData = Res2Str("temper");
            else if (_utemp == 2) szData = "시간/온도";
            UpdateTextBlock(txtSetupDefrostStopCondition, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(395);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            // Register 395 follows the rule that 0 means unused and other values are whole
            // seconds.
            if (_utemp == 0) szData = Res2Str("unused");
            else szData = string.Format("{0}초", _utemp);
            UpdateTextBlock(txtSetupIncreaseDelay, szData);

            addr1 = Util.CalAddress.mGetConverterAddressPos(396);
            _utemp = Util.CalAddress.mGetConverterByteToUInt16(data, addr1);
            // Register 396 picks the compressor alternation mode, 0 or 1.
            if (_utemp == 0) szData = "개별운전";
            else if (_utemp == 1) szData = "적산교번";
            UpdateTextBlock(txtSetupCoolingSwithcing, szData);

            // The chart receives temper and temper2 in temperature mode, and pressure1 and
            // pressure2 in pressure mode. nShowGraph, built from the sensor registers, decides
            // which series actually receive those values.
            if (!bPressure)
                UpdateRealtimeGraph(temper, temper2, nShowGraph);
            else
                UpdateRealtimeGraph(pressure1, pressure2, nShowGraph);
        }

        /// <summary>
        /// Queues the chart update on the plotter's dispatcher, because WPF elements and the
        /// collections bound to them are changed on the UI thread. This method returns before the
        /// update runs.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, byte nShowGraph)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, nShowGraph });
        }

        /// <summary>
        /// Runs on the UI thread. It drops expired points from the front of every series, skips the
        /// tick if no time has passed since the last inlet point, and adds the new values to the
        /// series chosen by nShowGraph. It then adds or removes plotter lines so that only those
        /// series are drawn.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, byte nShowGraph)
        {
            // One timestamp is shared by every point added in this call, so points from the same
            // snapshot line up on the X axis.
            DateTime CurrentTime = DateTime.Now;

            try
            {
                RealtimeGraphItem item;

                // Removes points older than RealtimeGraphWidth minutes from the front. With a
                // width of 5, the limit is 300 seconds, so a point 301 seconds old is removed and
                // the next one is tested. The loop stops at the first newer point, which works
                // because points are always appended in time order.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];

                        // This takes a fresh DateTime.Now rather than CurrentTime, so any time
                        // spent inside this call counts toward a point's age.
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col1.RemoveAt(0);
                        }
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

                // The same trimming runs on the outlet series. All four series are trimmed on
                // every call, even those currently hidden, so a hidden series empties out over
                // time.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        item = rtgraph_col2[0];

                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col2.RemoveAt(0);
                        }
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

                // The same trimming runs on the LP1 series.
                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        item = rtgraph_col3[0];

                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col3.RemoveAt(0);
                        }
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

                // The same trimming runs on the LP2 series.
                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        item = rtgraph_col4[0];

                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col4.RemoveAt(0);
                        }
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

                // Only the inlet series is checked. If its last point is not older than
                // CurrentTime, nothing is added to any series and the lines are left as they are.
                // When the inlet series is empty, as it becomes in pressure mode, this check is
                // skipped.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];

                    if (CurrentTime <= item.Date)
                    {
                        return;
                    }
                }

                // Legend names to show and to hide, built from the same bits that decide whether a
                // point is added.
                List<string> show_list = new List<string>();
                List<string> hide_list = new List<string>();

                // value1 feeds bit 1 (inlet) and bit 4 (LP1), and value2 feeds bit 2 (outlet) and
                // bit 8 (LP2). With nShowGraph 12, points go to the LP1 and LP2 series and the
                // inlet and outlet names go into hide_list.
                if ((nShowGraph & 1) > 0)
                {
                    rtgraph_col1.Add(new RealtimeGraphItem() { Date = CurrentTime, Rate = value1 });
                    show_list.Add(Res2Str("inlet_temper"));
                }
                else
                    hide_list.Add(Res2Str("inlet_temper"));

                if ((nShowGraph & 2) > 0)
                {
                    rtgraph_col2.Add(new RealtimeGraphItem() { Date = CurrentTime, Rate = value2 });
                    show_list.Add(Res2Str("outlet_temper"));
                }
                else
                    hide_list.Add(Res2Str("outlet_temper"));

                if ((nShowGraph & 4) > 0)
                {
                    rtgraph_col3.Add(new RealtimeGraphItem() { Date = CurrentTime, Rate = value1 });
                    show_list.Add("LP1");
                }
                else
                    hide_list.Add("LP1");

                if ((nShowGraph & 8) > 0)
                {
                    rtgraph_col4.Add(new RealtimeGraphItem() { Date = CurrentTime, Rate = value2 });
                    show_list.Add("LP2");
                }
                else
                    hide_list.Add("LP2");

                // For each name to show, looks for a LineGraph whose Description text equals that
                // name, and adds a new line over the same collection only if none is found.
                // Children are filtered by type name, so axes and other plotter children are
                // skipped.
                foreach (var item2 in show_list)
                {
                    string name = item2;
                    bool isExists = false;

                    for (int ii = 0; ii < realtimePlotter.Children.Count(); ii++)
                    {
                        var nameType = realtimePlotter.Children[ii].GetType().Name;

                        if (nameType == "LineGraph")
                        {
                            var toElement = realtimePlotter.Children[ii] as LineGraph;

                            if (toElement.Description.ToString() == name)
                            {
                                isExists = true;
                                break;
                            }
                        }
                    }

                    if (!isExists)
                    {
                        // The temperature lines are matched here against literal texts, so they
                        // are re-added only when Res2Str returns exactly those texts. LP1 and LP2
                        // always match their literal names.
                        if (name == "입구온도")
                            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("inlet_temper"));
                        else if (name == "출구온도")
                            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("outlet_temper"));
                        else if(name == "LP1")
                            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[0], 2, "LP1");
                        else if(name == "LP2")
                            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[1], 2, "LP2");
                    }
                }

                // Removes the first LineGraph whose Description matches each hidden name. The
                // break stops the loop right after Remove, so the shifted children are not indexed
                // any further. The series collection itself stays, and it refills once its bit
                // comes back.
                foreach (var item2 in hide_list)
                {
                    string name = item2;

                    for (int ii = 0; ii < realtimePlotter.Children.Count(); ii++)
                    {
                        var nameType = realtimePlotter.Children[ii].GetType().Name;

                        if (nameType == "LineGraph")
                        {
                            var toElement = realtimePlotter.Children[ii] as LineGraph;

                            if (toElement.Description.ToString() == name)
                            {
                                realtimePlotter.Children.Remove(realtimePlotter.Children[ii]);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends this tick with a log entry holding the message and stack
                // trace. It is not rethrown, so the dispatcher keeps running later ticks.
                Util.Logging.PrintLog("DV_SCStepless2StepIntegratedV100::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        #endregion // UI 업데이트

        #region UI 초기화
        /// <summary>
        /// Clears every label, turns every output and alarm LED off, and resets the power image and
        /// both state borders. It does not touch the chart series, row heights, control visibility
        /// or the bPressure and bCooling flags, so the next UpdateUI call sets those again.
        /// </summary>
        public override void InitializeUI()
        {
            SetState(bdDefrost, false);
            SetState(bdSchedule, false);
            // Value 0 and mask 0 give the power image its off state.
            SetImagePowerButton(imgPower, 0, 0);

            // Every value label and the dynamic title labels are cleared here, including
            // txtAO1Title and txtAO2Title, which UpdateUI never sets.
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO1Title, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO2Title, "");
            UpdateTextBlock(txtComp1Accum, "");
            UpdateTextBlock(txtComp2Accum, "");
            UpdateTextBlock(txtCompDecrease1, "");
            UpdateTextBlock(txtCompDecrease2, "");
            UpdateTextBlock(txtCompIncrease1, "");
            UpdateTextBlock(txtCompIncrease2, "");
            UpdateTextBlock(txtCompRunning1, "");
            UpdateTextBlock(txtCompRunning2, "");
            UpdateTextBlock(txtCompStep1, "");
            UpdateTextBlock(txtCompStep2, "");
            UpdateTextBlock(txtCompStop1, "");
            UpdateTextBlock(txtCompStop2, "");
            UpdateTextBlock(txtContactComp1, "");
            UpdateTextBlock(txtContactComp2, "");
            UpdateTextBlock(txtContactDefrost, "");
            UpdateTextBlock(txtContactHaron, "");
            UpdateTextBlock(txtContactHP1, "");
            UpdateTextBlock(txtContactHP2, "");
            UpdateTextBlock(txtContactINT1, "");
            UpdateTextBlock(txtContactINT2, "");
            UpdateTextBlock(txtContactLP1, "");
            UpdateTextBlock(txtContactLP2, "");
            UpdateTextBlock(txtContactOP1, "");
            UpdateTextBlock(txtContactOP2, "");
            UpdateTextBlock(txtContactPump, "");
            UpdateTextBlock(txtContactRemote, "");
            UpdateTextBlock(txtContactReverse, "");
            UpdateTextBlock(txtContactRH, "");
            UpdateTextBlock(txtContactTitle1, "");
            UpdateTextBlock(txtContactWFS, "");
            UpdateTextBlock(txtCurrentDate, "");
            UpdateTextBlock(txtDefrostRemain, "");
            UpdateTextBlock(txtDefrostRemainCycle, "");
            UpdateTextBlock(txtKeyValue1, "");
            UpdateTextBlock(txtKeyValue2, "");
            UpdateTextBlock(txtKeyValue3, "");
            UpdateTextBlock(txtKeyValue4, "");
            UpdateTextBlock(txtKeyValue5, "");
            UpdateTextBlock(txtKeyValue6, "");
            UpdateTextBlock(txtKeyValue7, "");
            UpdateTextBlock(txtKeyValue8, "");
            UpdateTextBlock(txtOutputTitle1, "");
            UpdateTextBlock(txtRestartTime1, "");
            UpdateTextBlock(txtRestartTime2, "");
            UpdateTextBlock(txtSetup4Way, "");
            UpdateTextBlock(txtSetupAlarm1Title, "");
            UpdateTextBlock(txtSetupAlarmAirblower, "");
            UpdateTextBlock(txtSetupAlarmComp, "");
            UpdateTextBlock(txtSetupAlarmDefrost, "");
            UpdateTextBlock(txtSetupAlarmHaron, "");
            UpdateTextBlock(txtSetupAlarmHeater, "");
            UpdateTextBlock(txtSetupAlarmHighTemper, "");
            UpdateTextBlock(txtSetupAlarmHP, "");
            UpdateTextBlock(txtSetupAlarmINT, "");
            UpdateTextBlock(txtSetupAlarmLowTemper, "");
            UpdateTextBlock(txtSetupAlarmLP, "");
            UpdateTextBlock(txtSetupAlarmLPUnsatble, "");
            UpdateTextBlock(txtSetupAlarmOP, "");
            UpdateTextBlock(txtSetupAlarmRemote, "");
            UpdateTextBlock(txtSetupAlarmReverse, "");
            UpdateTextBlock(txtSetupAO1Cal, "");
            UpdateTextBlock(txtSetupAO1Output, "");
            UpdateTextBlock(txtSetupAO2Cal, "");
            UpdateTextBlock(txtSetupAO2Output, "");
            UpdateTextBlock(txtSetupCompRestart, "");
            UpdateTextBlock(txtSetupCompRunType, "");
            UpdateTextBlock(txtSetupCompStopTemper, "");
            UpdateTextBlock(txtSetupControlTemper, "");
            UpdateTextBlock(txtSetupControlType, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupCoolingSwithcing, "");
            UpdateTextBlock(txtSetupDecrease1, "");
            UpdateTextBlock(txtSetupDecrease2, "");
            UpdateTextBlock(txtSetupDecreaseCycle, "");
            UpdateTextBlock(txtSetupDecreaseRun, "");
            UpdateTextBlock(txtSetupDecreaseSVRun, "");
            UpdateTextBlock(txtSetupDeforstEndTemper, "");
            UpdateTextBlock(txtSetupDefrostNCoolingDelay, "");
            UpdateTextBlock(txtSetupDefrostNPumpDelay, "");
            UpdateTextBlock(txtSetupDefrostNPumpDelayTitle, "");
            UpdateTextBlock(txtSetupDefrostRunCondition, "");
            UpdateTextBlock(txtSetupDefrostRunCycle, "");
            UpdateTextBlock(txtSetupDefrostRunTime, "");
            UpdateTextBlock(txtSetupDefrostSensor, "");
            UpdateTextBlock(txtSetupDefrostSensorCal, "");
            UpdateTextBlock(txtSetupDefrostStartTemper, "");
            UpdateTextBlock(txtSetupDefrostStopCondition, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupdeltaRunTime, "");
            UpdateTextBlock(txtSetupDischarge1Sensor, "");
            UpdateTextBlock(txtSetupDischarge1SensorCal, "");
            UpdateTextBlock(txtSetupDischarge2Sensor, "");
            UpdateTextBlock(txtSetupDischarge2SensorCal, "");
            UpdateTextBlock(txtSetupFreezeProtectionDev, "");
            UpdateTextBlock(txtSetupFreezeProtectionRun, "");
            UpdateTextBlock(txtSetupFreezeProtectionTemper, "");
            UpdateTextBlock(txtSetupHeatingDev, "");
            UpdateTextBlock(txtSetupIncrease1, "");
            UpdateTextBlock(txtSetupIncrease2, "");
            UpdateTextBlock(txtSetupIncreaseCycle, "");
            UpdateTextBlock(txtSetupIncreaseDelay, "");
            UpdateTextBlock(txtSetupIncreaseRun, "");
            UpdateTextBlock(txtSetupIncreaseSVRun, "");
            UpdateTextBlock(txtSetupInjectionOutput, "");
            UpdateTextBlock(txtSetupInjectionStopDev, "");
            UpdateTextBlock(txtSetupInletSensor, "");
            UpdateTextBlock(txtSetupInletSensorCal, "");
            UpdateTextBlock(txtSetupLP1Sensor, "");
            UpdateTextBlock(txtSetupLP1SensorCal, "");
            UpdateTextBlock(txtSetupLP2Sensor, "");
            UpdateTextBlock(txtSetupLP2SensorCal, "");
            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupOutdoorSensor, "");
            UpdateTextBlock(txtSetupOutdoorSensorCal, "");
            UpdateTextBlock(txtSetupOutletSensor, "");
            UpdateTextBlock(txtSetupOutletSensorCal, "");
            UpdateTextBlock(txtSetupPressure, "");
            UpdateTextBlock(txtSetupProduct, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupPumpRun, "");
            UpdateTextBlock(txtSetupPumpRunTime, "");
            UpdateTextBlock(txtSetupPumpRunTitle, "");
            UpdateTextBlock(txtSetupPumpStopTime, "");
            UpdateTextBlock(txtSetupRun1, "");
            UpdateTextBlock(txtSetupRun2, "");
            UpdateTextBlock(txtSetupRunType, "");
            UpdateTextBlock(txtSetupStartDecreaseRun, "");
            UpdateTextBlock(txtSetupStartMaintain, "");
            UpdateTextBlock(txtSetupStop1, "");
            UpdateTextBlock(txtSetupStop2, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupSwitchingTime, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperDev, "");
            UpdateTextBlock(txtSetupTemperLowerLimit, "");
            UpdateTextBlock(txtSetupTemperUpperLimit, "");
            UpdateTextBlock(txtSwitchOver, "");
            UpdateTextBlock(txtSetupAlarmWaterFlow, "");

            // 출력상태
            SetLEDForSystem(0, 0, imgOutput4Way);
            // Each LED receives value 0 and mask 0, the same convention used for the power image
            // above.
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputComp1D);
            SetLEDForSystem(0, 0, imgOutputComp1Y);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputComp2D);
            SetLEDForSystem(0, 0, imgOutputComp2Y);
            SetLEDForSystem(0, 0, imgOutputDefrost);
            SetLEDForSystem(0, 0, imgOutputDS1);
            SetLEDForSystem(0, 0, imgOutputDS2);
            SetLEDForSystem(0, 0, imgOutputInjection1);
            SetLEDForSystem(0, 0, imgOutputInjection2);
            SetLEDForSystem(0, 0, imgOutputIS1);
            SetLEDForSystem(0, 0, imgOutputIS2);
            SetLEDForSystem(0, 0, imgOutputPump);
            SetLEDForSystem(0, 0, imgOutputStartSV1);
            SetLEDForSystem(0, 0, imgOutputStartSV2);
            SetLEDForSystem(0, 0, imgOutputSV1);
            SetLEDForSystem(0, 0, imgOutputSV2);

            // 경보상태
            SetLEDForWarning(0, 0, imgWarnAirblow);
            // Alarm LEDs are cleared with the same zero value and zero mask.
            SetLEDForWarning(0, 0, imgWarnComp1);
            SetLEDForWarning(0, 0, imgWarnComp2);
            SetLEDForWarning(0, 0, imgWarnDefrostSensor);
            SetLEDForWarning(0, 0, imgWarnDischarge1Sensor);
            SetLEDForWarning(0, 0, imgWarnDischarge2Sensor);
            SetLEDForWarning(0, 0, imgWarnDischargeOverTemper1);
            SetLEDForWarning(0, 0, imgWarnDischargeOverTemper2);
            SetLEDForWarning(0, 0, imgWarnHaron);
            SetLEDForWarning(0, 0, imgWarnHeater);
            SetLEDForWarning(0, 0, imgWarnHighTemper);
            SetLEDForWarning(0, 0, imgWarnHP1);
            SetLEDForWarning(0, 0, imgWarnHP2);
            SetLEDForWarning(0, 0, imgWarnInletSensor);
            SetLEDForWarning(0, 0, imgWarnINT1);
            SetLEDForWarning(0, 0, imgWarnINT2);
            SetLEDForWarning(0, 0, imgWarnLowTemper);
            SetLEDForWarning(0, 0, imgWarnLP1);
            SetLEDForWarning(0, 0, imgWarnLP1Sensor);
            SetLEDForWarning(0, 0, imgWarnLP1Unstable);
            SetLEDForWarning(0, 0, imgWarnLP2);
            SetLEDForWarning(0, 0, imgWarnLP2Sensor);
            SetLEDForWarning(0, 0, imgWarnLP2Unstable);
            SetLEDForWarning(0, 0, imgWarnOP1);
            SetLEDForWarning(0, 0, imgWarnOP2);
            SetLEDForWarning(0, 0, imgWarnOutdoorSensor);
            SetLEDForWarning(0, 0, imgWarnOutletSensor);
            SetLEDForWarning(0, 0, imgWarnPump);
            SetLEDForWarning(0, 0, imgWarnReverse);
            SetLEDForWarning(0, 0, imgWarnWaterFlow);
        }
        #endregion // UI 초기화

        #region 장치 ON/OFF
        /// <summary>
        /// Toggles power by asking the base class to write register 244. The current value comes
        /// from recent_data[44], the same register-minus-200 indexing every handler below uses. The
        /// final argument 1 matches the power bit UpdateUI reads from that register.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                            Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
            }
        }
        #endregion // 장치 ON/OFF

        #region 스케줄 편집 창 표시
        /// <summary>
        /// Fills the schedule dialog from cached registers: recent_data[95] is the schedule-enable
        /// flag, [97] to [103] are the start indexes from Sunday to Saturday, [104] to [110] are
        /// the end indexes, and [111] to [117] are the per-day enable flags. Check boxes are only
        /// ever set to true here, so a zero value leaves the dialog's own default.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ScheduleWndForHVAC wnd = new XProtocol.SetupWindows.ScheduleWndForHVAC();
            if (controller.recent_data[95] > 0) wnd.chkUseSchedule.IsChecked = true;
            if (controller.recent_data[111] > 0) wnd.chkSundayUse.IsChecked = true;
            // Each stored time value is used directly as the combo box's SelectedIndex, and the
            // same index is written back on save, so what is stored is the index itself.
            wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[97];
            wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[104];
            if (controller.recent_data[112] > 0) wnd.chkMondayUse.IsChecked = true;
            wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[98];
            wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[105];
            if (controller.recent_data[113] > 0) wnd.chkTuesdayUse.IsChecked = true;
            wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[99];
            wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[106];
            if (controller.recent_data[114] > 0) wnd.chkWednsdayUse.IsChecked = true;
            wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[100];
            wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[107];
            if (controller.recent_data[115] > 0) wnd.chkThursdayUse.IsChecked = true;
            wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[101];
            wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[108];
            if (controller.recent_data[116] > 0) wnd.chkFridayUse.IsChecked = true;
            wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[102];
            wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[109];
            if (controller.recent_data[117] > 0) wnd.chkSaturdayUse.IsChecked = true;
            wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[103];
            wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[110];

            // Only an accepted dialog sends anything, and nothing is sent while
            // controller.IsRunning is true; in that case the message is shown instead.
            if (wnd.ShowDialog().Value)
            {
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                }
                else
                {
                    UInt16 _tmpValue = 0;
                    // First frame: an 8-byte Modbus-style write-single-register request (function
                    // 6). It sets register 295, the schedule-enable flag the dialog read from
                    // recent_data[95], to 0 or 1.
                    byte[] command = new byte[8];
                    byte[] _byte;
                    UInt16 _crc_value;

                    command[0] = controller.ID;    // ID
                    command[1] = 6;         // COMMAND
                    // BitConverter.GetBytes(295) returns an int's four bytes. On a little-endian
                    // machine, index 1 is the high byte and index 0 the low byte, which gives the
                    // address as 0x01 0x27, high byte first.
                    _byte = BitConverter.GetBytes(295);
                    command[2] = _byte[1];  // ADDR_HI
                    command[3] = _byte[0];  // ADDD_LO
                    command[4] = 0;         // DATA_HI
                    command[5] = (byte)(wnd.chkUseSchedule.IsChecked.Value ? 1 : 0);

                    // The CRC covers the first six bytes; its two bytes are stored index 1 first,
                    // then index 0.
                    _crc_value = Util.CRC.GetCRC16(command, 6);
                    _byte = BitConverter.GetBytes(_crc_value);
                    command[6] = _byte[1];
                    command[7] = _byte[0];

                    // This enable-flag frame is sent before the time frame below; the two writes
                    // are separate requests.
                    SetCommandForController(command, command.Length);

                    // Second frame: a write-multiple-registers request (function 16). It starts at
                    // address 0x0129, which is 297, and covers 21 registers, 42 data bytes. 7
                    // header bytes + 42 data bytes + 2 CRC bytes = 51. The registers hold the
                    // seven start indexes, the seven end indexes and the seven day flags, Sunday
                    // first, matching recent_data[97] to [117] used to fill the dialog.
                    byte[] command2 = new byte[51];
                    command2[0] = controller.ID;
                    command2[1] = 16;
                    command2[2] = 1;
                    command2[3] = 41;
                    command2[4] = 0;
                    command2[5] = 21;
                    command2[6] = 42;

                    // _pos starts after the 7-byte header and advances 2 per register, high byte
                    // first. After 21 registers it reaches 49, which is where the CRC goes.
                    int _pos = 7;
                    _tmpValue = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;
                    _tmpValue = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;
                    _tmpValue = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;
                    _tmpValue = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;
                    _tmpValue = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;
                    _tmpValue = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;
                    _tmpValue = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;
                    // End times follow directly after the seven start times, so Sunday's end index
                    // goes to the 8th register, address 304.
                    _tmpValue = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;
                    _tmpValue = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;
                    _tmpValue = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;
                    _tmpValue = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;
                    _tmpValue = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;
                    _tmpValue = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;
                    _tmpValue = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;

                    // Day flags are written as 0 or 1, in the same Sunday-to-Saturday order.
                    _tmpValue = (ushort)(wnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;
                    _tmpValue = (ushort)(wnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;
                    _tmpValue = (ushort)(wnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;
                    _tmpValue = (ushort)(wnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;
                    _tmpValue = (ushort)(wnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;
                    _tmpValue = (ushort)(wnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;
                    _tmpValue = (ushort)(wnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                    _byte = BitConverter.GetBytes(_tmpValue);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0]; _pos += 2;

                    // The CRC covers bytes 0 to 48, everything before the CRC slot.
                    _crc_value = Util.CRC.GetCRC16(command2, 49);
                    _byte = BitConverter.GetBytes(_crc_value);
                    command2[_pos] = _byte[1]; command2[_pos + 1] = _byte[0];

                    SetCommandForController(command2, command2.Length, 294, "스케줄 변경");
                }
            }
        }
        #endregion // 스케줄 편집 창 표시

        #region 압력 설정
        /// <summary>
        /// Pressure setpoint: cooling writes register 371 and heating writes 372, the same pair
        /// UpdateUI shows in txtSetupPressure. Scale 10 matches the 0.1 factor applied when
        /// reading.
        /// </summary>
        private void btnSetupPressure_Click(object sender, RoutedEventArgs e)
        {
            if (bCooling)
                SetupControllerValue(sender, "Bar", 371, 10, "범위:-1.0~35.0℃", -1.0, 35.0);
            else
                SetupControllerValue(sender, "Bar", 372, 10, "범위:-1.0~35.0℃", -1.0, 35.0);
        }
        #endregion // 압력 설정

        #region 설정온도 설정
        /// <summary>
        /// The set temperature uses the 369/370 pair chosen by bCooling, as in UpdateUI, with
        /// entries limited to -20.0 to 80.0 at scale 10.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            if (bCooling)
                SetupControllerValue(sender, "℃", 369, 10, "범위:-20.0~80.0℃", -20.0, 80.0);
            else
                SetupControllerValue(sender, "℃", 370, 10, "범위:-20.0~80.0℃", -20.0, 80.0);
        }
        #endregion // 설정온도 설정

        #region 기준온도차 설정
        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            // Writes register 390, which UpdateUI shows only in pressure mode; this button is
            // visible only in that mode.
            SetupControllerValue(sender, "℃", 390, 10, "범위:0.1~5.0℃", 0.1, 5.0);
        }
        #endregion // 기준온도차 설정

        #region 난방기준온도차 설정
        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            // Writes register 389, limited to 0.1 to 9.9 at scale 10.
            SetupControllerValue(sender, "℃", 389, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }
        #endregion // 난방기준온도차 설정

        #region 1단 조작설정
        /// <summary>
        /// Stage-1 run point: register 381 in cooling or 382 in heating. The unit and range text
        /// follow bPressure, and the bounds of -9.9 to 9.9 are the same for both units. The seven
        /// stage handlers below follow this pattern with their own register pairs.
        /// </summary>
        private void btnSetupRun1_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            if (bPressure) unit = "Bar";

            if (bCooling)
                SetupControllerValue(sender, unit, 381, 10, "범위:-9.9~9.9" + unit, -9.9, 9.9);
            else
                SetupControllerValue(sender, unit, 382, 10, "범위:-9.9~9.9" + unit, -9.9, 9.9);
        }

        /// <summary>
        /// Stage-1 stop point uses registers 383 and 384.
        /// </summary>
        private void btnSetupStop1_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            if (bPressure) unit = "Bar";

            if (bCooling)
                SetupControllerValue(sender, unit, 383, 10, "범위:-9.9~9.9" + unit, -9.9, 9.9);
            else
                SetupControllerValue(sender, unit, 384, 10, "범위:-9.9~9.9" + unit, -9.9, 9.9);
        }

        /// <summary>
        /// Stage-1 increase uses registers 373 and 374.
        /// </summary>
        private void btnSetupIncrease1_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            if (bPressure) unit = "Bar";

            if (bCooling)
                SetupControllerValue(sender, unit, 373, 10, "범위:-9.9~9.9" + unit, -9.9, 9.9);
            else
                SetupControllerValue(sender, unit, 374, 10, "범위:-9.9~9.9" + unit, -9.9, 9.9);
        }

        /// <summary>
        /// Stage-1 decrease uses registers 375 and 376.
        /// </summary>
        private void btnSetupDecrease1_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            if (bPressure) unit = "Bar";

            if (bCooling)
                SetupControllerValue(sender, unit, 375, 10, "범위:-9.9~9.9" + unit, -9.9, 9.9);
            else
                SetupControllerValue(sender, unit, 376, 10, "범위:-9.9~9.9" + unit, -9.9, 9.9);
        }
        #endregion // 1단 조작설정

        #region 2단 조작설정
        /// <summary>
        /// Stage-2 run point uses registers 385 and 386.
        /// </summary>
        private void btnSetupRun2_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            if (bPressure) unit = "Bar";

            if (bCooling)
                SetupControllerValue(sender, unit, 385, 10, "범위:-9.9~9.9" + unit, -9.9, 9.9);
            else
                SetupControllerValue(sender, unit, 386, 10, "범위:-9.9~9.9" + unit, -9.9, 9.9);
        }

        /// <summary>
        /// Stage-2 stop point uses registers 387 and 388.
        /// </summary>
        private void btnSetupStop2_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            if (bPressure) unit = "Bar";

            if (bCooling)
                SetupControllerValue(sender, unit, 387, 10, "범위:-9.9~9.9" + unit, -9.9, 9.9);
            else
                SetupControllerValue(sender, unit, 388, 10, "범위:-9.9~9.9" + unit, -9.9, 9.9);
        }

        /// <summary>
        /// Stage-2 increase uses registers 377 and 378.
        /// </summary>
        private void btnSetupIncrease2_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            if (bPressure) unit = "Bar";

            if (bCooling)
                SetupControllerValue(sender, unit, 377, 10, "범위:-9.9~9.9" + unit, -9.9, 9.9);
            else
                SetupControllerValue(sender, unit, 378, 10, "범위:-9.9~9.9" + unit, -9.9, 9.9);
        }

        /// <summary>
        /// Stage-2 decrease uses registers 379 and 380.
        /// </summary>
        private void btnSetupDecrease2_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            if (bPressure) unit = "Bar";

            if (bCooling)
                SetupControllerValue(sender, unit, 379, 10, "범위:-9.9~9.9" + unit, -9.9, 9.9);
            else
                SetupControllerValue(sender, unit, 380, 10, "범위:-9.9~9.9" + unit, -9.9, 9.9);
        }
        #endregion // 2단 조작설정

        #region 순간정전 복귀 시간 설정
        /// <summary>
        /// Outage recovery time: register 257, whole seconds from 1 to 250. The trailing arguments
        /// give 0 as the value labelled unused and say whether recent_data[57] holds it now,
        /// matching UpdateUI's rule that 0 means unused. The handlers below with the same argument
        /// shape follow this rule for their own register.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 257, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }
        #endregion // 순간정전 복귀 시간 설정

        #region 델타 설정
        private void btnSetupDeltaRunTime_Click(object sender, RoutedEventArgs e)
        {
            // Register 262 is the timer stored in tenths of a second, hence scale 10 and a range
            // of 0.1 to 25.0 seconds.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 262, 10, "범위:0.1~25.0초", 0.1, 25.0, true, 0, Res2Str("unused"), controller.recent_data[62] == 0);
        }
        #endregion // 델타 설정

        #region 펌프다운 설정
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Pump-down time, register 261, checked against recent_data[61].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 261, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[61] == 0);
        }
        #endregion // 펌프다운 설정

        #region 컴프레셔 재기동 설정
        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            // Compressor restart delay, register 260, checked against recent_data[60].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 260, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[60] == 0);
        }
        #endregion // 컴프레셔 재기동 설정

        #region 냉매지연시간 설정
        private void btnSetuCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Cooling delay, register 259, checked against recent_data[59].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 259, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[59] == 0);
        }
        #endregion // 냉매지연시간 설정

        #region 정지후펌프지연 설정
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Stop delay, register 258, checked against recent_data[58].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 258, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }
        #endregion // 정지후펌프지연 설정

        #region 제품구분 설정
        /// <summary>
        /// Product type, register 248. recent_data[48] preselects the list, and the three items use
        /// the same codes 0 to 2 that UpdateUI maps to product names. After a change, the next
        /// UpdateUI shows a different set of setup controls.
        /// </summary>
        private void btnSetupProduct_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, "히트펌프");
            item.Add(1, "칠러");
            item.Add(2, "유니트쿨러");

            SetupControllerListValue(sender, controller.recent_data[48], 248, true, item);
        }
        #endregion // 제품구분 설정

        #region 조작모드 설정
        /// <summary>
        /// Control mode, register 249: 0 for temperature and 1 for pressure. The next UpdateUI
        /// turns a non-zero value into bPressure, which changes units, chart series and the
        /// pressure-only buttons.
        /// </summary>
        private void btnSetupControlType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("temper"));
            item.Add(1, "압력");

            SetupControllerListValue(sender, controller.recent_data[49], 249, true, item);
        }
        #endregion // 조작모드 설정

        #region 펌프운전 설정
        /// <summary>
        /// Pump run mode, register 250: 0 for manual and 1 for auto.
        /// </summary>
        private void btnSetupPumpRun_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("manual"));
            item.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[50], 250, true, item);
        }
        #endregion // 펌프운전 설정

        #region 컴프레셔 운전방식 설정
        /// <summary>
        /// Compressor start method, register 251, with codes 0 and 1.
        /// </summary>
        private void btnSetupCompRunType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, "Y-D설정");
            item.Add(1, "part wine");

            SetupControllerListValue(sender, controller.recent_data[51], 251, true, item);
        }
        #endregion // 컴프레셔 운전방식 설정

        #region 냉방단수 설정
        /// <summary>
        /// Register 252 uses codes 1 and 2, the same codes its display maps.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(1, Res2Str("step1"));
            item.Add(2, Res2Str("step2"));

            SetupControllerListValue(sender, controller.recent_data[52], 252, true, item);
        }
        #endregion // 냉방단수 설정

        #region 조작온도 설정
        /// <summary>
        /// Control temperature source, register 254: 0 for inlet and 1 for outlet.
        /// </summary>
        private void btnSetupControlTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("inlet_temper"));
            item.Add(1, Res2Str("outlet_temper"));

            SetupControllerListValue(sender, controller.recent_data[54], 254, true, item);
        }
        #endregion // 조작온도 설정

        #region 동작모드 설정
        /// <summary>
        /// Operation mode, register 255, preselected from recent_data[55].
        /// </summary>
        private void btnSetup4Way_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("cooling"));
            // The list writes 1 for heating, matching the display, which maps register value 1 to heating.
            item.Add(1, Res2Str("heating"));

            SetupControllerListValue(sender, controller.recent_data[55], 255, true, item);
        }
        #endregion // 동작모드 설정

        #region 스위칭 설정
        /// <summary>
        /// Switching time, register 256, with 0 meaning unused.
        /// </summary>
        private void btnSetupSwitchingTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 256, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }
        #endregion // 스위칭 설정

        #region 냉매교번 설정
        /// <summary>
        /// Alternation mode, register 396, preselected from recent_data[196].
        /// </summary>
        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, "개별운전");
            // As above, the list writes 1 for the second choice, matching the display, which maps 1 to it.
            item.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[196], 396, true, item);
        }
        #endregion // 냉매교번 설정

        #region 스타트유지시간 설정
        private void btnSetupStartMaintain_Click(object sender, RoutedEventArgs e)
        {
            // Start hold time, register 263, with 0 meaning unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 263, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }
        #endregion // 스타트유지시간 설정

        #region 기동시 역조작 설정
        /// <summary>
        /// Register 270, preselected from recent_data[70].
        /// </summary>
        private void btnSetupStartDecreaseRun_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(2, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[70], 270, true, item);
        }
        #endregion // 기동시 역조작 설정

        #region +SV조작설정
        /// <summary>
        /// Register 264, preselected from recent_data[64].
        /// </summary>
        private void btnSetupIncreaseSVRun_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, "ON시 OFF");
            item.Add(2, "ON시 ON");

            SetupControllerListValue(sender, controller.recent_data[64], 264, true, item);
        }
        #endregion // +SV조작설정

        #region -SV조작설정
        /// <summary>
        /// Register 265, preselected from recent_data[65].
        /// </summary>
        private void btnSetupDecreaseSVRun_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, "ON시 OFF");
            item.Add(2, "ON시 ON");

            SetupControllerListValue(sender, controller.recent_data[65], 265, true, item);
        }
        #endregion // -SV조작설정

        #region +조작 시간 설정
        private void btnSetupIncreaseRun_Click(object sender, RoutedEventArgs e)
        {
            // Increase run time, register 266, in whole seconds.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 266, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[66] == 0);
        }
        #endregion // +조작 시간 설정

        #region +조작 주기 설정
        private void btnSetupIncreaseCycle_Click(object sender, RoutedEventArgs e)
        {
            // Increase cycle, register 267.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 267, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[67] == 0);
        }
        #endregion // +조작 주기 설정

        #region -조작 시간 설정
        private void btnSetupDecreaseRun_Click(object sender, RoutedEventArgs e)
        {
            // Decrease run time, register 268.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 268, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[68] == 0);
        }
        #endregion // -조작 시간 설정

        #region -조작 주기 설정
        private void btnSetupDecreaseCycle_Click(object sender, RoutedEventArgs e)
        {
            // Decrease cycle, register 269.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 269, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[69] == 0);
        }
        #endregion // -조작 주기 설정

        #region 증가지연시간 설정
        private void btnSetupIncreaseDelay_Click(object sender, RoutedEventArgs e)
        {
            // Register 395 pairs with recent_data[195], the same minus-200 indexing.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 395, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[195] == 0);
        }
        #endregion // 증가지연시간 설정

        #region 냉매 OFF 온도 설정
        private void btnSetupCompStopTemper_Click(object sender, RoutedEventArgs e)
        {
            // Registers 271 and 272 use 9 as the unused marker, the same value UpdateUI checks;
            // the range is 1.0 to 150.0 at scale 10.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 271, 10, "범위:1.0~150.0℃", 1, 150, true, 9, Res2Str("unused"), controller.recent_data[71] == 9);
        }
        #endregion // 냉매 OFF 온도 설정

        #region 인젝션 OFF 온도 설정
        private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            // Register 272 follows the same rule, with marker 9 checked against recent_data[72].
            SetupControllerValue_SingleMatchedValue(sender, "℃", 272, 10, "범위:1.0~150.0℃", 1, 150, true, 9, Res2Str("unused"), controller.recent_data[72] == 9);
        }
        #endregion // 인젝션 OFF 온도 설정

        #region 스위치 온도차 설정
        private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
        {
            // Register 273 goes through ParameterSetupControllerValue, with no unused marker, in
            // the range 0.1 to 9.9.
            ParameterSetupControllerValue(sender, "℃", 273, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }
        #endregion // 스위치 온도차 설정

        #region 경보시간(송풍기) 설정
        private void btnSetupAlarmAirblower_Click(object sender, RoutedEventArgs e)
        {
            // Blower alarm time, register 274, with 0 meaning unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 274, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[74] == 0);
        }
        #endregion // 경보시간(송풍기) 설정

        #region 경보시간(컴프레셔) 설정
        private void btnSetupAlarmComp_Click(object sender, RoutedEventArgs e)
        {
            // One entered value is written to two registers, 275 and 280. UpdateUI only reads 275
            // back, and recent_data[75] decides whether the current value counts as unused.
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new UInt16[] { 275, 280 }, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[75] == 0);
        }
        #endregion // 경보시간(컴프레셔) 설정

        #region 경보시간(LP) 설정
        private void btnSetupAlarmLP_Click(object sender, RoutedEventArgs e)
        {
            // The LP alarm time is written to registers 276 and 281.
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new UInt16[] { 276, 281 }, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[76] == 0);
        }
        #endregion // 경보시간(LP) 설정

        #region 경보시간(HP) 설정
        private void btnSetupAlarmHP_Click(object sender, RoutedEventArgs e)
        {
            // The HP alarm time is written to registers 277 and 282.
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new UInt16[] { 277, 282 }, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[77] == 0);
        }
        #endregion // 경보시간(HP) 설정

        #region 경보시간(OP) 설정
        private void btnSetupAlarmOP_Click(object sender, RoutedEventArgs e)
        {
            // The OP alarm time is written to registers 278 and 283.
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new UInt16[] { 278, 283 }, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[78] == 0);
        }
        #endregion // 경보시간(OP) 설정

        #region 경보시간(INT) 설정
        private void btnSetupAlarmINT_Click(object sender, RoutedEventArgs e)
        {
            // The INT alarm time is written to registers 279 and 284.
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new UInt16[] { 279, 284 }, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[79] == 0);
        }
        #endregion // 경보시간(INT) 설정

        #region 경보시간(히터) 설정
        private void btnSetupAlarmHeater_Click(object sender, RoutedEventArgs e)
        {
            // Heater alarm time, register 286, shown only for the chiller and unit-cooler types.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 286, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[86] == 0);
        }
        #endregion // 경보시간(히터) 설정

        #region 경보시간(제상) 설정
        private void btnSetupAlarmDefrost_Click(object sender, RoutedEventArgs e)
        {
            // Defrost alarm time, register 287.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 287, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[87] == 0);
        }
        #endregion // 경보시간(제상) 설정

        #region 경보시간(WFS) 설정
        private void btnSetupAlarmWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            // Water-flow alarm time, register 288.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 288, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[88] == 0);
        }
        #endregion // 경보시간(WFS) 설정

        #region 경보시간(역조) 설정
        private void btnSetupAlarmReverse_Click(object sender, RoutedEventArgs e)
        {
            // Register 289, with 0 meaning unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 289, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[89] == 0);
        }
        #endregion // 경보시간(역조) 설정

        #region 경보시간(화론) 설정
        private void btnSetupAlarmHaron_Click(object sender, RoutedEventArgs e)
        {
            // Register 290, with 0 meaning unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 290, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[90] == 0);
        }
        #endregion // 경보시간(화론) 설정

        #region 경보시간(원격조작) 설정
        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            // Remote alarm time, register 291.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 291, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[91] == 0);
        }
        #endregion // 경보시간(원격조작) 설정

        #region 경보온도(저온도) 설정
        private void btnSetupAlarmLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // Low-temperature alarm, register 292: -201 is the unused marker, and entries run from
            // -20.0 to 80.0 at scale 10.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 292, 10, "범위:-20.0~80.0℃", -20, 80, true, -201, Res2Str("unused"), controller.recent_data[92] == -201);
        }
        #endregion // 경보온도(저온도) 설정

        #region 경보온도(고온도) 설정
        private void btnSetupAlarmHighTemper_Click(object sender, RoutedEventArgs e)
        {
            // High-temperature alarm, register 293, with the same marker and range.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 293, 10, "범위:-20.0~80.0℃", -20, 80, true, -201, Res2Str("unused"), controller.recent_data[93] == -201);
        }
        #endregion // 경보온도(고온도) 설정

        #region 증발불안정 설정
        private void btnSetupAlarmLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // Register 294 is an unscaled count with unit 회, and 0 means unused.
            SetupControllerValue_SingleMatchedValue(sender, "회", 294, 1, "범위:1~20초", 0, 20, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }
        #endregion // 증발불안정 설정

        #region 입구온도센서 사용유무 설정
        /// <summary>
        /// Sensor-use flags in registers 320 to 327: 0 for unused and 1 for used. Writing 1 makes
        /// the next UpdateUI show the sensor's row at 45 pixels, and for the inlet, outlet, LP1 and
        /// LP2 sensors it also adds the line to the chart in the matching mode.
        /// </summary>
        private void btnSetupInletSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[120], 320, true, item);
        }
        #endregion // 입구온도센서 사용유무 설정

        #region 출구온도센서 사용유무 설정
        private void btnSetupOutletSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            // Outlet sensor, register 321, preselected from recent_data[121].
            SetupControllerListValue(sender, controller.recent_data[121], 321, true, item);
        }
        #endregion // 출구온도센서 사용유무 설정

        #region 토출1온도센서 사용유무 설정
        private void btnSetupDischarge1Sensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            // Discharge-1 sensor, register 322.
            SetupControllerListValue(sender, controller.recent_data[122], 322, true, item);
        }
        #endregion // 토출1온도센서 사용유무 설정

        #region 토출2온도센서 사용유무 설정
        private void btnSetupDischarge2Sensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            // Discharge-2 sensor, register 323.
            SetupControllerListValue(sender, controller.recent_data[123], 323, true, item);
        }
        #endregion // 토출2온도센서 사용유무 설정

        #region 외기온도센서 사용유무 설정
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            // Outdoor sensor, register 324.
            SetupControllerListValue(sender, controller.recent_data[124], 324, true, item);
        }
        #endregion // 외기온도센서 사용유무 설정

        #region 제상온도센서 사용유무 설정
        private void btnSetupDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            // Defrost sensor, register 325.
            SetupControllerListValue(sender, controller.recent_data[125], 325, true, item);
        }
        #endregion // 제상온도센서 사용유무 설정

        #region LP1센서 사용유무 설정
        private void btnSetupLP1Sensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            // LP1 sensor, register 326. In pressure mode it feeds chart bit 4.
            SetupControllerListValue(sender, controller.recent_data[126], 326, true, item);
        }
        #endregion // LP1센서 사용유무 설정

        #region LP2센서 사용유무 설정
        private void btnSetupLP2Sensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            // LP2 sensor, register 327. In pressure mode it feeds chart bit 8.
            SetupControllerListValue(sender, controller.recent_data[127], 327, true, item);
        }
        #endregion // LP2센서 사용유무 설정

        #region 입구온도 보정 설정
        private void btnSetupInletSensorCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets in registers 328 to 335 are signed tenths within -9.9 to 9.9, at
            // scale 10.
            ParameterSetupControllerValue(sender, "℃", 328, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }
        #endregion // 입구온도 보정 설정

        #region 출구온도 보정 설정
        private void btnSetupOutletSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 329, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }
        #endregion // 출구온도 보정 설정

        #region 토출1온도 보정 설정
        private void btnSetupDischarge1SensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 330, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }
        #endregion // 토출1온도 보정 설정

        #region 토출2온도 보정 설정
        private void btnSetupDischarge2SensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 331, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }
        #endregion // 토출2온도 보정 설정

        #region 외기온도 보정 설정
        private void btnSetupOutdoorSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 332, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }
        #endregion // 외기온도 보정 설정

        #region 제상온도 보정 설정
        private void btnSetupDefrostSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 333, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }
        #endregion // 제상온도 보정 설정

        #region LP1 보정 설정
        private void btnSetupLP1SensorCal_Click(object sender, RoutedEventArgs e)
        {
            // LP1 offset, register 334, entered in Bar.
            ParameterSetupControllerValue(sender, "Bar", 334, 10, "범위:-9.9~9.9Bar", -9.9, 9.9);
        }
        #endregion // LP1 보정 설정

        #region LP2 보정 설정
        private void btnSetupLP2SensorCal_Click(object sender, RoutedEventArgs e)
        {
            // LP2 offset, register 335, entered in Bar.
            ParameterSetupControllerValue(sender, "Bar", 335, 10, "범위:-9.9~9.9Bar", -9.9, 9.9);
        }
        #endregion // LP2 보정 설정

        #region AO1 출력 설정
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("inlet_temper"));
            item.Add(1, Res2Str("outlet_temper"));
            item.Add(2, "토출1온도");
            item.Add(3, "토출2온도");
            item.Add(4, "외기온도레코드");
            item.Add(5, "제상온도레코드");

            // AO1 source, register 344, with codes 0 to 5 in the order UpdateUI decodes.
            SetupControllerListValue(sender, controller.recent_data[144], 344, true, item);
        }
        #endregion // AO1 출력 설정

        #region AO2 출력 설정
        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("inlet_temper"));
            item.Add(1, Res2Str("outlet_temper"));
            item.Add(2, "토출1온도");
            item.Add(3, "토출2온도");
            item.Add(4, "외기온도레코드");
            item.Add(5, "제상온도레코드");

            // AO2 source, register 345, with the same six codes.
            SetupControllerListValue(sender, controller.recent_data[145], 345, true, item);
        }
        #endregion // AO2 출력 설정

        #region AO1 보정 설정
        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            // AO1 offset, register 346, whole percent from -50 to 50 at scale 1.
            ParameterSetupControllerValue(sender, "%", 346, 1, "범위:-50~50%", -50, 50);
        }
        #endregion // AO1 보정 설정

        #region AO2 보정 설정
        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            // AO2 offset, register 347, with the same range.
            ParameterSetupControllerValue(sender, "%", 347, 1, "범위:-50~50%", -50, 50);
        }
        #endregion // AO2 보정 설정

        #region 상한온도돌입방지 설정
        private void btnSetupTemperUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Upper limit, register 357, from -50.0 to 150.0 at scale 10.
            ParameterSetupControllerValue(sender, "℃", 357, 10, "범위:-50.0~150.0℃", -50, 150);
        }
        #endregion // 상한온도돌입방지 설정

        #region 하한온도돌입방지 설정
        private void btnSetupTemperLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Lower limit, register 356, with the same range.
            ParameterSetupControllerValue(sender, "℃", 356, 10, "범위:-50.0~150.0℃", -50, 150);
        }
        #endregion // 하한온도돌입방지 설정

        #region 동파방지 사용유무 설정
        private void btnSetupFreezeProtectionRun_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, "기동시 사용");
            item.Add(2, "상시 사용");

            // Freeze-protection use, register 391, with codes 0 to 2.
            SetupControllerListValue(sender, controller.recent_data[191], 391, true, item);
        }
        #endregion // 동파방지 사용유무 설정

        #region 동파방지 온도 설정
        private void btnSetupFreezeProtectionTemper_Click(object sender, RoutedEventArgs e)
        {
            // Freeze-protection temperature, register 364, from -10.0 to 10.0.
            ParameterSetupControllerValue(sender, "℃", 364, 10, "범위:-10.0~10.0℃", -10.0, 10.0);
        }
        #endregion // 동파방지 온도 설정

        #region 동파방지 온도차 설정
        private void btnSetupFreezeProtectionDev_Click(object sender, RoutedEventArgs e)
        {
            // Freeze-protection deviation, register 365, from 0.1 to 10.0.
            ParameterSetupControllerValue(sender, "℃", 365, 10, "범위:0.1~10.0℃", 0.1, 10.0);
        }
        #endregion // 동파방지 온도차 설정

        #region 펌프운전시간 설정
        private void btnSetupPumpRunTime_Click(object sender, RoutedEventArgs e)
        {
            // Pump run time, register 366, in minutes from 1 to 90, with 0 meaning unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 366, 1, "범위:1~90분", 1, 90, true, 0, Res2Str("unused"), controller.recent_data[166] == 0);
        }
        #endregion // 펌프운전시간 설정

        #region 펌프정지시간 설정
        private void btnSetupPumpStopTime_Click(object sender, RoutedEventArgs e)
        {
            // Pump stop time, register 367, with the same rule.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 367, 1, "범위:1~90분", 1, 90, true, 0, Res2Str("unused"), controller.recent_data[167] == 0);
        }
        #endregion // 펌프정지시간 설정


        #region 제상방식 설정
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("air_blow"));
            item.Add(2, Res2Str("heater"));
            item.Add(3, "역사이클");

            // Defrost method, register 358, with codes 0 to 3.
            SetupControllerListValue(sender, controller.recent_data[158], 358, true, item);
        }
        #endregion // 제상방식 설정

        #region 실행조건 설정
        private void btnSetupDefrostRunCondition_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("cycle"));
            item.Add(1, Res2Str("temper"));
            item.Add(2, "주기/온도");

            // Defrost start condition, register 393.
            SetupControllerListValue(sender, controller.recent_data[193], 393, true, item);
        }
        #endregion // 실행조건 설정

        #region 정지조건 설정
        private void btnSetupDefrostStopCondition_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, "시간");
            item.Add(1, Res2Str("temper"));
            item.Add(2, "시간/온도");

            // Defrost stop condition, register 394.
            SetupControllerListValue(sender, controller.recent_data[194], 394, true, item);
        }
        #endregion // 정지조건 설정

        #region 제상운전주기 설정
        private void btnSetupDefrostRunCycle_Click(object sender, RoutedEventArgs e)
        {
            // Defrost cycle, register 359, in whole hours from 1 to 24.
            ParameterSetupControllerValue(sender, Res2Str("hours"), 359, 1, "범위:1~24시간", 1, 24);
        }
        #endregion // 제상운전주기 설정

        #region 제상운전시간 설정
        private void btnSetupDefrostRunTime_Click(object sender, RoutedEventArgs e)
        {
            // Defrost run time, register 360, in minutes from 1 to 60.
            ParameterSetupControllerValue(sender, Res2Str("minute"), 360, 1, "범위:1~60분", 1, 60);
        }
        #endregion // 제상운전시간 설정

        #region 기동온도 설정
        private void btnSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            // Defrost start temperature, register 361, in tenths.
            ParameterSetupControllerValue(sender, "℃", 361, 10, "범위:-50.0~150.0℃", -50, 150);
        }
        #endregion // 기동온도 설정


        #region 종료온도 설정
        private void btnSetupDeforstEndTemper_Click(object sender, RoutedEventArgs e)
        {
            // Defrost end temperature, register 392, in tenths.
            ParameterSetupControllerValue(sender, "℃", 392, 10, "범위:-50.0~150.0℃", -50, 150);
        }
        #endregion // 종료온도 설정

        #region 제상후펌프지연 설정
        private void btnSetupDefrostNPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            // Post-defrost pump delay, register 362, with 0 meaning unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 362, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[162] == 0);
        }
        #endregion // 제상후펌프지연 설정

        #region 제상후냉각지연 설정
        private void btnSetupDefrostNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Post-defrost cooling delay, register 363.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 363, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[163] == 0);
        }
        #endregion // 제상후냉각지연 설정

        #region 운전스위치 상태 설정
        private void btnSetupRunType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("cooling"));
            item.Add(1, Res2Str("heating"));

            // Run type, register 368: 0 for cooling and 1 for heating. The next UpdateUI sets
            // bCooling from it, which switches every paired setpoint handler above between its odd
            // and even register.
            SetupControllerListValue(sender, controller.recent_data[168], 368, true, item);
        }
        #endregion // 운전스위치 상태 설정
    }
}
