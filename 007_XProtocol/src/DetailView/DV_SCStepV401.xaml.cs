/*
 * Shows one controller's live state and settings in a WPF detail view, and sends setting changes
 * back through the base view's setup helpers. UpdateUI takes a raw frame and reads big-endian
 * 16-bit words from offset 3 onward, word i sitting at bytes 3+2i and 4+2i. It turns each word
 * into text, LED images or animation states. The same index i appears as register 200+i and as
 * recent_data[i] in the click handlers. Four temperature series live in observable collections
 * bound to the plotter in Init, and each frame appends a sample on the plotter's dispatcher;
 * InitializeUI blanks everything again.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Common;

using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
    using Col = System.Windows.Media.Color;
    using Log = Util.Logging;


    /// <summary>
    /// 디테일뷰 
    /// 
    /// </summary>
    public partial class DV_SCStepV401 : BaseDetailView
    {
        // 실시간 그래프
        private Col[] rt_colors = null;
        /// <summary>
        /// Signature used to marshal one graph sample onto the plotter's dispatcher: four
        /// temperatures plus a bit mask. Bit 0x01 marks inlet, 0x02 outlet, 0x04 discharge and 0x08
        /// super cooling, in the same order as the colors and collections.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(
            double value1, double value2, double value3, double value4,
            byte bShowValues);
        /// <summary>
        /// Inlet series history. Init binds it to the plotter, and UpdateRealtimeGraphCall trims
        /// old items from the front and appends new ones at the end, so items stay in time order.
        /// Only this collection's last item is checked to reject out-of-order samples for all four
        /// series.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Outlet series history, fed from value2 when bit 0x02 is set.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Discharge series history, fed from value3 when bit 0x04 is set.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        /// <summary>
        /// Super cooling series history, fed from value4 when bit 0x08 is set.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;

        /// <summary>
        /// Builds the XAML tree and then the graph setup. Unlike the other constructor, it assigns
        /// no controller and no controller name.
        /// </summary>
        public DV_SCStepV401()
        {
            // InitializeComponent creates realtimePlotter, dateAxis and the buttons that Init
            // uses, so it has to come first.
            this.InitializeComponent();

            Init();
        } // end DV_SCStepV401


        /// <summary>
        /// Main constructor: stores the controller this view talks to and shows its name in the
        /// header text block.
        /// </summary>
        public DV_SCStepV401(Controller ctrl, string controllerName)
        {
            this.InitializeComponent();

            // controller has to be set before Init, because Init reads ProtocolKey to decide which
            // extra controls to show.
            this.controller = ctrl;
            this.UpdateTextBlock(txtDetailController, controllerName);

            Init();
        } // end DV_SCStepV401


        /// <summary>
        /// Sets up the four curve colors and creates the four empty history collections. Registers
        /// each collection as a 2-pixel line graph with a localized legend title. Reveals the extra
        /// setup buttons and the oil-pressure warning only for one specific protocol key.
        /// </summary>
        private void Init()
        {
            // 실시간 커브 초기화
            rt_colors = new Col[4];
            // Colors are indexed like the series: 0 inlet, 1 outlet, 2 discharge, 3 super cooling.
            // The graph registration below and the bShowValues bits follow the same order, so
            // changing one order means changing all three.
            rt_colors[0] = Col.FromRgb(0xFF, 0xA1, 0x00);   // IN
            rt_colors[1] = Col.FromRgb(0x4B, 0xFA, 0x06);   // OUT
            rt_colors[2] = Col.FromRgb(0xFF, 0x03, 0xC7);   // Exhaust
            rt_colors[3] = Col.FromRgb(0x03, 0x0F, 0xFF);   // Super Cooling

            // The collections start empty, so nothing is drawn until UpdateRealtimeGraphCall adds
            // samples.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            // Each AddLineGraph pairs one collection, through its own data source, with the
            // matching color and legend text.
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col1)
              , rt_colors[0], 2, Res2Str("inlet_temper"));
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col2)
              , rt_colors[1], 2, Res2Str("outlet_temper"));
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col3)
              , rt_colors[2], 2, Res2Str("discharge_temper"));
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col4)
              , rt_colors[3], 2, Res2Str("supercooling_temper"));
            // Puts the legend at the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment
                = System.Windows.HorizontalAlignment.Right;

            // Controllers with this exact protocol key get extra settings (control step, DI2
            // input, 4-way valve) and an oil-pressure warning LED, and the same key check in
            // UpdateUI fills in their values. For any other key these controls keep the visibility
            // the XAML gives them.
            if (controller.ProtocolKey == "SCDDC400RV414001")
            {
                ShowControl(btnSetupControlStep, true);
                ShowControl(btnSetupDI2, true);
                ShowControl(btnSetup4Way, true);
                ShowControl(imgWarnOilDP, true);
                ShowControl(imgWarnOilDPTitle, true);
            }
        } // end Init


        /// <summary>
        /// 실시간 그래프 이력 컬렉션과  연결된 데이터 소스 생성
        /// </summary>
        /// <param name="rates"></param>
        /// <returns></returns>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(
            ObservableCollection<RealtimeGraphItem> rates)
        {
            // The source is built over the collection itself, which is how samples added later in
            // UpdateRealtimeGraphCall reach the plot.
            EnumerableDataSource<RealtimeGraphItem> res = 
                new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is the item's Date converted by dateAxis to that axis's numeric scale, so points
            // line up with the time axis labels.
            res.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            // Y is the stored temperature in ℃, already scaled by 0.1 in UpdateUI.
            res.SetYMapping(ci => ci.Rate);

            return res;
        } // end CreateRealtimeGraphDataSource


        /// <summary>
        /// 제품마다 다른 프로토콜을 처리하기 위해 제품에서 UpdateData에 각각 구현한다.
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(byte[] data)
        {
            // Null and empty frames are ignored, and the screen keeps its previous values. A
            // non-empty frame has to reach index 152, or 158 on the protocol key path. A shorter
            // frame throws IndexOutOfRangeException at the first missing offset, after the earlier
            // fields have already been updated.
            if (data == null) return;
            if (data.Length == 0) return;

            // Words arrive high byte first. Swapping the bytes into arr lets BitConverter, which
            // reads little-endian on x86 and x64 hosts, produce the right value. Example:
            // data[3]=0x00 and data[4]=0xFA give 250, shown as 25.0℃; data[3]=0xFF and
            // data[4]=0x38 give -200, shown as -20.0℃.
            byte[] arr = new byte[2];
            arr[0] = data[4]; arr[1] = data[3];
            short s = BitConverter.ToInt16(arr, 0);
            // Temperatures come in tenths of a degree, hence the 0.1 factor; it matches the scale
            // 10 that the temperature setup buttons pass.
            double temper = s * 0.1;
            string measure = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, measure);

            // The deviation word is read unsigned, so it cannot come out negative; raw 0x0014
            // becomes 2.0.
            arr[0] = data[6]; arr[1] = data[5];
            ushort _s = BitConverter.ToUInt16(arr, 0);
            temper = _s * 0.1;
            measure = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperDeviation, measure);

            // One-byte settings read only the low byte, the second byte of the word; the high byte
            // at data[7] is not looked at. Zero shows the unused label. Any other value is
            // seconds: 30 shows 30 followed by the localized seconds unit.
            measure = (data[8] == 0) ? Res2Str("unused") : 
                data[8].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, measure);

            measure = (data[10] == 0) ? Res2Str("unused") : 
                data[10].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, measure);

            measure = (data[12] == 0) ? Res2Str("unused") : 
                data[12].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, measure);

            // Pump down has two special values, 0 for unused and 251 for LP, while 1 to 250 are
            // seconds; btnSetupPumpDown_Click offers the same two specials.
            if (data[14] == 0) measure = Res2Str("unused");
            else if (data[14] == 251) measure = "LP";
            else measure = data[14].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, measure);

            // Rerun time uses the full unsigned word because its range runs to 999, beyond one
            // byte; 0 still means unused.
            arr[0] = data[16]; arr[1] = data[15];
            _s = BitConverter.ToUInt16(arr, 0);
            if (_s == 0) measure = Res2Str("unused");
            else measure = _s.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRerunTime, measure);

            // The YD value is one byte in tenths of a second, so raw 25 becomes 2.5 followed by
            // the seconds unit.
            temper = data[18] * 0.1;
            measure = temper.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupYD, measure);

            // Maximum and minimum temperatures are signed words in tenths, like the set
            // temperature.
            arr[0] = data[20]; arr[1] = data[19];
            s = BitConverter.ToInt16(arr, 0);
            temper = s * 0.1;
            measure = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupMaxTemper, measure);

            arr[0] = data[22]; arr[1] = data[21];
            s = BitConverter.ToInt16(arr, 0);
            temper = s * 0.1;
            measure = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupMinTemper, measure);

            // Control mode also picks the animation at the end of this method: 0 shows ani1, 1
            // shows ani2 and anything else hides both.
            if (data[24] == 0) measure = Res2Str("chiller");
            else if (data[24] == 1) measure = Res2Str("eng_unit");
            else if (data[24] == 2) measure = Res2Str("heatpump");
            else measure = "Unkown";
            UpdateTextBlock(txtSetupControlMode, measure);

            if (data[26] == 0) measure = Res2Str("manual");
            else if (data[26] == 1) measure = Res2Str("auto");
            else measure = "Unkown";
            UpdateTextBlock(txtSetupPumpType, measure);

            // Values 0 and 1 are the two output directions; any other value shows the fallback
            // text.
            if (data[28] == 0) measure = "정방향";
            else if (data[28] == 1) measure = "역방향";
            else measure = "Unkown";
            UpdateTextBlock(txtSetupStepOutput, measure);

            // Step 1 to 3 times share the one-byte, zero-means-unused rule, and their setup
            // buttons allow 1 to 250 seconds.
            measure = (data[30] == 0) ? Res2Str("unused") : data[30].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep1Time, measure);

            measure = (data[32] == 0) ? Res2Str("unused") : data[32].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep2Time, measure);

            measure = (data[34] == 0) ? Res2Str("unused") : data[34].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep3Time, measure);

            // Selects which sensor the controller regulates on; 0 and 1 match the list in
            // btnSetupControlSensor_Click.
            if (data[36] == 0) measure = Res2Str("outlet_temper_sensor");
            else if (data[36] == 1) measure = Res2Str("inlet_temper_sensor");
            else measure = "Unkown";
            UpdateTextBlock(txtSetupControlSensor, measure);

            // 4-way valve mode from word 17; on the protocol key path btnSetup4Way_Click edits it
            // through register 217.
            if (data[38] == 0) measure = Res2Str("heating");
            else if (data[38] == 1) measure = Res2Str("cooling");
            else measure = "Unkown";
            UpdateTextBlock(txtSetup4Way, measure);

            // The warning delays from data[40] through data[56] all follow the same rule: one byte
            // of seconds, with 0 shown as unused.
            measure = (data[40] == 0) ? Res2Str("unused") : data[40].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupDefrostingWarning, measure);

            measure = (data[42] == 0) ? Res2Str("unused") : data[42].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRemoteWarning, measure);

            measure = (data[44] == 0) ? Res2Str("unused") : data[44].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupINTHPS, measure);

            measure = (data[46] == 0) ? Res2Str("unused") : data[46].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompWarning, measure);

            measure = (data[48] == 0) ? Res2Str("unused") : data[48].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpWarning, measure);

            measure = (data[50] == 0) ? Res2Str("unused") : data[50].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOilCirculation, measure);

            measure = (data[52] == 0) ? Res2Str("unused") : data[52].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOilLevel, measure);

            measure = (data[54] == 0) ? Res2Str("unused") : data[54].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupLPS, measure);

            measure = (data[56] == 0) ? Res2Str("unused") : data[56].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWaterFlow, measure);

            // Low and high temperature warnings are signed words. The value -50.1 is the scaled
            // form of raw -501, which the matching setup buttons pass as their unused value, so
            // that reading shows unused instead of a temperature.
            arr[0] = data[58]; arr[1] = data[57];
            s = BitConverter.ToInt16(arr, 0);
            temper = s * 0.1;
            if (temper == -50.1) measure = Res2Str("unused");
            else measure = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupLowTemperWarning, measure);

            arr[0] = data[60]; arr[1] = data[59];
            s = BitConverter.ToInt16(arr, 0);
            temper = s * 0.1;
            if (temper == -50.1) measure = Res2Str("unused");
            else measure = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupHighTemperWarning, measure);

            // Words 29 to 34 (bytes 61 to 72) are not read. The injection compressor stop
            // temperature is unsigned, and a raw 0 shows unused, matching the 0 special in its
            // setup button.
            arr[0] = data[74]; arr[1] = data[73];
            _s = BitConverter.ToUInt16(arr, 0);
            temper = _s * 0.1;
            if (temper == 0) measure = Res2Str("unused");
            else measure = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupInjectionCompStop, measure);

            // Injection temperature follows the same unsigned, zero-means-unused rule as the word
            // before it.
            arr[0] = data[76]; arr[1] = data[75];
            _s = BitConverter.ToUInt16(arr, 0);
            temper = _s * 0.1;
            if (temper == 0) measure = Res2Str("unused");
            else measure = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupInjectionTemper, measure);

            // One unsigned byte in tenths: raw 15 gives 1.5℃.
            temper = data[78] * 0.1;
            measure = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupInjectionTemperDeviation, measure);

            // Over cooling mode says when the function is active; values 1 to 3 correspond to the
            // on_cooling, on_heating and on_cooling_heating items of its setup button.
            if (data[80] == 0) measure = Res2Str("unused");
            else if (data[80] == 1) measure = "냉방시";
            else if (data[80] == 2) measure = "난방시";
            else if (data[80] == 3) measure = "냉난방시";
            else measure = "Unkown";
            UpdateTextBlock(txtSetupOverCoolingMode, measure);

            // Over cooling target is a signed word in tenths, settable from -50.0 to 150.0℃.
            arr[0] = data[82]; arr[1] = data[81];
            s = BitConverter.ToInt16(arr, 0);
            temper = s * 0.1;
            measure = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupOverCooling, measure);

            // The heater offset is a single signed byte. The sbyte cast turns 0xF6 into -10,
            // giving -1.0℃. It turns 0x9C into -100, the unused marker its setup button also uses.
            sbyte _sb = (sbyte)data[84];
            temper = _sb * 0.1;
            if (_sb == -100) measure = Res2Str("unused");
            else measure = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupOverCoolingHeater, measure);

            // data[86] is a set of sensor enable bits: 0x01 inlet, 0x02 outlet, 0x04 exhaust, 0x08
            // over cooling. The same bits later decide whether each current temperature is shown
            // and plotted, and the four sensor setup buttons set them through register 241.
            if ((data[86] & 1) > 0) UpdateTextBlock(txtSetupTemperSensorIn, Res2Str("used"));
            else UpdateTextBlock(txtSetupTemperSensorIn, Res2Str("unused"));

            if ((data[86] & 2) > 0) UpdateTextBlock(txtSetupTemperSensorOut, Res2Str("used"));
            else UpdateTextBlock(txtSetupTemperSensorOut, Res2Str("unused"));

            if ((data[86] & 4) > 0) UpdateTextBlock(txtSetupTemperSensorExhaust, Res2Str("used"));
            else UpdateTextBlock(txtSetupTemperSensorExhaust, Res2Str("unused"));

            if ((data[86] & 8) > 0) UpdateTextBlock(txtSetupTemperSensorOverCooling, Res2Str("used"));
            else UpdateTextBlock(txtSetupTemperSensorOverCooling, Res2Str("unused"));

            // Calibration offsets are signed tenths; raw -15 shows -1.5℃, and the setup buttons
            // allow -20.0 to 20.0.
            arr[0] = data[88]; arr[1] = data[87];
            s = BitConverter.ToInt16(arr, 0);
            temper = s * 0.1;
            measure = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperSensorInCal, measure);

            arr[0] = data[90]; arr[1] = data[89];
            s = BitConverter.ToInt16(arr, 0);
            temper = s * 0.1;
            measure = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperSensorOutCal, measure);

            arr[0] = data[92]; arr[1] = data[91];
            s = BitConverter.ToInt16(arr, 0);
            temper = s * 0.1;
            measure = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperSensorExhaustCal, measure);

            arr[0] = data[94]; arr[1] = data[93];
            s = BitConverter.ToInt16(arr, 0);
            temper = s * 0.1;
            measure = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperSensorOverCoolingCal, measure);

            // Defrost type, run condition and stop condition are enumerations whose values line up
            // with the lists in their setup buttons; values outside those lists show the fallback
            // text.
            if (data[96] == 0) measure = Res2Str("unused");
            else if (data[96] == 1) measure = Res2Str("natural");
            else if (data[96] == 2) measure = Res2Str("heater");
            else if (data[96] == 3) measure = Res2Str("water_defrosting");
            else measure = "Unkown";
            UpdateTextBlock(txtSetupDefrostingType, measure);

            if (data[98] == 0) measure = Res2Str("cycle");
            else if (data[98] == 1) measure = Res2Str("temper");
            else if (data[98] == 2) measure = Res2Str("cycle_temp");
            else if (data[98] == 3) measure = Res2Str("defrost_sync");
            else measure = "Unkown";
            UpdateTextBlock(txtSetupDefrostingRun, measure);

            if (data[100] == 0) measure = Res2Str("hours");
            else if (data[100] == 1) measure = Res2Str("temper");
            else if (data[100] == 2) measure = Res2Str("time_temp");
            else if (data[100] == 3) measure = Res2Str("defrost_sync");
            else measure = "Unkown";
            UpdateTextBlock(txtSetupDefrostingStop, measure);

            // Defrost cycle is a raw byte of hours and defrost time a raw byte of minutes, with no
            // scaling and no unused case.
            measure = data[102].ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostingCycle, measure);

            measure = data[104].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostingTime, measure);

            // Defrost start and stop temperatures are signed tenths, settable from -20.0 to 50.0℃.
            arr[0] = data[106]; arr[1] = data[105];
            s = BitConverter.ToInt16(arr, 0);
            temper = s * 0.1;
            measure = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostingStartTemper, measure);

            arr[0] = data[108]; arr[1] = data[107];
            s = BitConverter.ToInt16(arr, 0);
            temper = s * 0.1;
            measure = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostingStopTemper, measure);

            // Air blow and cooling delays after defrost are full unsigned words, like rerun time,
            // because their range reaches 999 seconds; 0 shows unused.
            arr[0] = data[110]; arr[1] = data[109];
            _s = BitConverter.ToUInt16(arr, 0);
            if (_s == 0) measure = Res2Str("unused");
            else measure = _s.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupDefrostingAirBlowDelay, measure);

            arr[0] = data[112]; arr[1] = data[111];
            _s = BitConverter.ToUInt16(arr, 0);
            if (_s == 0) measure = Res2Str("unused");
            else measure = _s.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupDefrostingCoolingDelay, measure);

            // Bytes 113 to 116 are not read. Compressor accumulated time is an unsigned word in
            // hours, written as the localized label, " : ", the number and the hours unit.
            arr[0] = data[118]; arr[1] = data[117];
            _s = BitConverter.ToUInt16(arr, 0);
            measure = string.Format("{0} : {1}{2}",
                Res2Str("integral_time"), _s, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeComp, measure);

            // data[120] holds contact polarity bits, one input per bit: a set bit shows N.C. and a
            // clear bit shows N.O.
            if ((data[120] & 0x01) > 0)
                UpdateTextBlock(txtCPCoolingHeating, "N.C.");
            else UpdateTextBlock(txtCPCoolingHeating, "N.O.");

            if ((data[120] & 0x02) > 0)
                UpdateTextBlock(txtCPDefrosting, "N.C.");
            else UpdateTextBlock(txtCPDefrosting, "N.O.");

            if ((data[120] & 0x04) > 0)
                UpdateTextBlock(txtCPRemote, "N.C.");
            else UpdateTextBlock(txtCPRemote, "N.O.");

            if ((data[120] & 0x08) > 0)
                UpdateTextBlock(txtCPINTHPS, "N.C.");
            else UpdateTextBlock(txtCPINTHPS, "N.O.");

            if ((data[120] & 0x10) > 0)
                UpdateTextBlock(txtCPRPHCOMP, "N.C.");
            else UpdateTextBlock(txtCPRPHCOMP, "N.O.");

            if ((data[120] & 0x20) > 0)
                UpdateTextBlock(txtCPumpFan, "N.C.");
            else UpdateTextBlock(txtCPumpFan, "N.O.");

            if ((data[120] & 0x40) > 0)
                UpdateTextBlock(txtCPOFS, "N.C.");
            else UpdateTextBlock(txtCPOFS, "N.O.");

            if ((data[120] & 0x80) > 0)
                UpdateTextBlock(txtCPOLS, "N.C.");
            else UpdateTextBlock(txtCPOLS, "N.O.");

            // Bits 0x01 and 0x02 of data[119], the high byte of the same word, are the ninth and
            // tenth inputs of this polarity word.
            if ((data[119] & 0x01) > 0)
                UpdateTextBlock(txtCPLPS, "N.C.");
            else UpdateTextBlock(txtCPLPS, "N.O.");

            if ((data[119] & 0x02) > 0)
                UpdateTextBlock(txtCPWFS, "N.C.");
            else UpdateTextBlock(txtCPWFS, "N.O.");

            // The power image follows data[126], the low byte of word 61, with bit 1;
            // imgPower_MouseUp sends changes through register 261 and recent_data[61], the same
            // word.
            SetImagePowerButton(imgPower, data[126], 1);

            // Warning LEDs come from one 16-bit word, high byte data[127] and low byte data[128],
            // each bit lighting one image. Bit 0x80 of data[127] is the oil pressure warning that
            // Init reveals only on the protocol key path.
            SetLEDForWarning(data[128], 0x01, imgWarnINTHPS);      // INTHPS
            SetLEDForWarning(data[128], 0x02, imgWarnComp);
            SetLEDForWarning(data[128], 0x04, imgWarnPumpFan);
            SetLEDForWarning(data[128], 0x08, imgWarnOilCirculation);
            SetLEDForWarning(data[128], 0x10, imgWarnOilLevel);
            SetLEDForWarning(data[128], 0x20, imgWarnLPS);
            SetLEDForWarning(data[128], 0x40, imgWarnInTemperSensor);
            SetLEDForWarning(data[128], 0x80, imgWarnOutTemperSensor);

            SetLEDForWarning(data[127], 0x01, imgWarnExhaustTemperSensor);
            SetLEDForWarning(data[127], 0x02, imgWarnLowTemper);
            SetLEDForWarning(data[127], 0x04, imgWarnWaterFlow);
            SetLEDForWarning(data[127], 0x08, imgWarnHighTemper);
            SetLEDForWarning(data[127], 0x10, imgWarnOverCoolingTemperSensor);
            SetLEDForWarning(data[127], 0x20, imgWarnOverCooling);
            SetLEDForWarning(data[127], 0x40, imgWarnDefrostingOverHeating);
            SetLEDForWarning(data[127], 0x80, imgWarnOilDP);

            // Output LEDs: data[130] holds eight output bits and data[132] four more. Bits 0x20
            // and 0x40 of data[130] and bits 0x02 and 0x04 of data[132] also drive the animations
            // and the defrost time label below.
            SetLEDForSystem(data[130], 0x01, imgOutputUnloadSol1);
            SetLEDForSystem(data[130], 0x02, imgOutputUnloadSol2);
            SetLEDForSystem(data[130], 0x04, imgOutputUnloadSol3);
            SetLEDForSystem(data[130], 0x08, imgOutputMCY);
            SetLEDForSystem(data[130], 0x10, imgOutputMCD);
            SetLEDForSystem(data[130], 0x20, imgOutputSV);
            SetLEDForSystem(data[130], 0x40, imgOutputPumpFan);
            SetLEDForSystem(data[130], 0x80, imgOutputINJSV);

            SetLEDForSystem(data[132], 0x01, imgOutput4Way);
            SetLEDForSystem(data[132], 0x02, imgOutputCOMPMAIN);
            SetLEDForSystem(data[132], 0x04, imgOutputDefrost);
            SetLEDForSystem(data[132], 0x08, imgOutputSubHeater);

            // The remote-stop label depends on the remote contact polarity (data[120] bit 0x04)
            // and the remote input state (data[136] bit 0x01). With N.C. polarity it shows when
            // the input bit is set; with N.O. it shows when the bit is clear. So the label appears
            // exactly when both bits are set or both are clear.
            if ((data[120] & 0x04) > 0)
            {
                if ((data[136] & 0x01) > 0)
                    ShowControl(txtRemoteStop, true);
                else ShowControl(txtRemoteStop, false);
            }
            else
            {
                if ((data[136] & 0x01) > 0) ShowControl(txtRemoteStop, false);
                else ShowControl(txtRemoteStop, true);
            }

            // These start at zero so disabled sensors still pass a value to the graph call;
            // bShowValues marks which values are real, so those zeros are never plotted.
            double inTemper = 0;
            double outTemper = 0;
            double exhaustTemper = 0;
            double overCoolingTemper = 0;
            byte bShowValues = 0;

            // Each current temperature is read only when its sensor bit in data[86] is set.
            // Otherwise the text shows "-" and the bit stays clear in bShowValues, so that series
            // gets no point for this sample.
            if ((data[86] & 0x01) > 0)
            {
                // Current inlet temperature is a signed word at bytes 137 and 138 in tenths; raw
                // 0x00C8 gives 20.0℃.
                arr[0] = data[138]; arr[1] = data[137];
                s = BitConverter.ToInt16(arr, 0);
                inTemper = s * 0.1;
                measure = inTemper.ToString() + "℃";
                UpdateTextBlock(curInTemper, measure);
                bShowValues |= 0x01;
            }
            else UpdateTextBlock(curInTemper, "-");

            if ((data[86] & 0x02) > 0)
            {
                // Current outlet temperature, word at bytes 139 and 140, same scaling.
                arr[0] = data[140]; arr[1] = data[139];
                s = BitConverter.ToInt16(arr, 0);
                outTemper = s * 0.1;
                measure = outTemper.ToString() + "℃";
                UpdateTextBlock(curOutTemper, measure);
                bShowValues |= 0x02;
            }
            else UpdateTextBlock(curOutTemper, "-");

            if ((data[86] & 0x04) > 0)
            {
                // Current exhaust temperature, word at bytes 141 and 142, same scaling.
                arr[0] = data[142]; arr[1] = data[141];
                s = BitConverter.ToInt16(arr, 0);
                exhaustTemper = s * 0.1;
                measure = exhaustTemper.ToString() + "℃";
                UpdateTextBlock(curExhaustTemper, measure);
                bShowValues |= 0x04;
            }
            else UpdateTextBlock(curExhaustTemper, "-");

            if ((data[86] & 0x08) > 0)
            {
                // Current over cooling temperature, word at bytes 143 and 144, same scaling.
                arr[0] = data[144]; arr[1] = data[143];
                s = BitConverter.ToInt16(arr, 0);
                overCoolingTemper = s * 0.1;
                measure = overCoolingTemper.ToString() + "℃";
                UpdateTextBlock(curOverCoolingTemper, measure);
                bShowValues |= 0x08;
            }
            else UpdateTextBlock(curOverCoolingTemper, "-");

            // Current capacity step: 0 is pump down and 1 to 4 map to 25, 50, 75 and 100 percent;
            // anything else shows Unknown.
            if (data[146] == 0) measure = Res2Str("step") + " : " + Res2Str("pump_down");
            else if (data[146] == 1) measure = Res2Str("step") + " : " + "25%";
            else if (data[146] == 2) measure = Res2Str("step") + " : " + "50%";
            else if (data[146] == 3) measure = Res2Str("step") + " : " + "75%";
            else if (data[146] == 4) measure = Res2Str("step") + " : " + "100%";
            else measure = Res2Str("step") + " : " + "Unknown";
            UpdateTextBlock(txtStep, measure);

            // Bit 0x04 of data[132] is the defrost output, the same bit that lights
            // imgOutputDefrost. While it is set the label shows minutes left until defrost ends,
            // from data[148]. Otherwise it shows the time left until the next defrost, hours from
            // data[150] and minutes from data[152].
            byte terminate = (byte)(data[132] & 0x04);
            if (terminate > 0) // 종료인경우
            {
                measure = string.Format("{0} : {1}{2}",
                    Res2Str("remain_time_stop_to_defrost"), data[148], Res2Str("minute"));
                UpdateTextBlock(txtDefrosingTime, measure);
            }
            else
            {
                // {3:D2} pads the minutes to two digits: 3 hours and 5 minutes print as 3 with the
                // hours unit, then 05 with the minutes unit.
                measure = string.Format("{0} : {1}{2} {3:D2}{4}",
                    Res2Str("remain_time_start_to_defrost"), data[150], Res2Str("hours"), data[152], Res2Str("minute"));
                UpdateTextBlock(txtDefrosingTime, measure);
            }

            // Chooses the animation by control mode data[24]. The other animation is stopped and
            // hidden first, so in either branch only one of the two is visible.
            if (data[24] == 0)
            {
                RunAnimation(ani2, false);
                ShowControl(ani1, true);
                ShowControl(ani2, false);

                // Bit 0x20 of data[130] is the SV output and bit 0x40 the pump/fan output, each
                // switching one named part of ani1; the compressor follows bit 0x02 of data[132].
                if ((data[130] & 0x20) > 0) UpdateAnimation(ani1, "SolenoidValve", true);
                else UpdateAnimation(ani1, "SolenoidValve", false);

                if ((data[130] & 0x40) > 0) UpdateAnimation(ani1, "CirculatingPump", true);
                else UpdateAnimation(ani1, "CirculatingPump", false);

                if ((data[132] & 0x02) > 0) UpdateAnimation(ani1, "Compressor", true);
                else UpdateAnimation(ani1, "Compressor", false);

                // 냉매배관, 응축기 냉각수 배관, 냉각수는 압축니 동작과 제습밸브 동작으로 결정
                if ((data[132] & 0x02) > 0 || (data[130] & 0x20) > 0)
                {
                    UpdateAnimation(ani1, "RefrigerantPipe", true);
                    UpdateAnimation(ani1, "CoolingWaterPipe", true);
                    UpdateAnimation(ani1, "Water", true);
                }
                else
                {
                    UpdateAnimation(ani1, "RefrigerantPipe", false);
                    UpdateAnimation(ani1, "CoolingWaterPipe", false);
                    UpdateAnimation(ani1, "Water", false);
                }
            }
            else if (data[24] == 1)
            {
                // Mode 1 uses ani2, which has its own part names.
                RunAnimation(ani1, false);
                ShowControl(ani1, false);
                ShowControl(ani2, true);

                if ((data[130] & 0x20) > 0) UpdateAnimation(ani2, "SolenoidValve", true);
                else UpdateAnimation(ani2, "SolenoidValve", false);

                // Condensor is set here from the pump/fan bit and then set again from the
                // compressor bit below, so the compressor bit decides its final state for each
                // frame.
                if ((data[130] & 0x40) > 0) UpdateAnimation(ani2, "Condensor", true);
                else UpdateAnimation(ani2, "Condensor", false);

                if ((data[132] & 0x02) > 0)
                {
                    UpdateAnimation(ani2, "Compressor", true);
                    UpdateAnimation(ani2, "Condensor", true);
                }
                else
                {
                    UpdateAnimation(ani2, "Compressor", false);
                    UpdateAnimation(ani2, "Condensor", false);
                }

                // The defrost part follows the defrost output bit 0x04 of data[132].
                if ((data[132] & 0x04) > 0 || (data[132] & 0x04) > 0)  // 제상제어
                    UpdateAnimation(ani2, "Defrost", true);
                else UpdateAnimation(ani2, "Defrost", false);

                // The pipe animation runs while either the SV output or the compressor output is
                // on.
                if ((data[130] & 0x20) > 0 || (data[132] & 0x02) > 0) UpdateAnimation(ani2, "Pipe", true);
                else UpdateAnimation(ani2, "Pipe", false);
            }
            else
            {
                // Any other control mode stops and hides both animations.
                RunAnimation(ani1, false);
                RunAnimation(ani2, false);
                ShowControl(ani1, false);
                ShowControl(ani2, false);
            }

            // Only on this protocol key path are the control step (data[122]) and DI2 function
            // (data[158]) read. The DI2 choice also renames the defrost warning title and the
            // contact title, so those labels follow how the input is used.
            if (controller.ProtocolKey == "SCDDC400RV414001")
            {
                if (data[122] == 0) measure = Res2Str("step1_control");
                else if (data[122] == 1) measure = Res2Str("step3_control");
                else measure = "Unkown";
                UpdateTextBlock(txtSetupControlStep, measure);

                if (data[158] == 0) measure = Res2Str("oil_dp");
                else if (data[158] == 1) measure = Res2Str("defrost");
                else measure = "Unkown";
                UpdateTextBlock(txtSetupDI2, measure);
                UpdateTextBlock(txtSetupDefrostingWarningTitle, measure + " " + Res2Str("warning"));
                UpdateTextBlock(txtCPDefrostingTitle, measure);
            }


            //~~~~~~~~~~~~~~~~~~~~~~~~~~~~~
            // 실시간 그래프
            //~~~~~~~~~~~~~~~~~~~~~~~~~~~~~
            UpdateRealtimeGraph(inTemper, outTemper, exhaustTemper, overCoolingTemper, bShowValues);
        } // end UpdateUI


        /// <summary>
        /// Queues UpdateRealtimeGraphCall on the plotter's dispatcher with BeginInvoke and returns
        /// without waiting. The bound collections are therefore changed only on the dispatcher's
        /// thread, whichever thread calls UpdateUI.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, 
            double value3, double value4, byte bShowValues)
        {
            realtimePlotter.Dispatcher.BeginInvoke(
                new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                value1, value2, value3, value4, bShowValues);
        } // end UpdateRealtimeGraph


        /// <summary>
        /// Runs on the dispatcher. It first drops items older than the window from the front of
        /// each series, then appends the new sample to each series whose bit is set in bShowValues.
        /// Any exception is logged and swallowed, so one bad sample does not stop later updates.
        /// </summary>
        private void UpdateRealtimeGraphCall(
            double value1, double value2, double value3, double value4, 
            byte bShowValues)
        {
            // One time stamp is taken up front, so all four series get the same Date for this
            // sample.
            DateTime dtime = DateTime.Now;

            try
            {
                RealtimeGraphItem ii;
                // Items are appended in time order, so expired ones all sit at the front. The loop
                // removes index 0 until the oldest item is inside the window or the series is
                // empty. RealtimeGraphWidth is multiplied by 60, so it counts minutes: a width of
                // 5 keeps the last 300 seconds.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        ii = rtgraph_col1[0];
                        if ((DateTime.Now - ii.Date).TotalSeconds
                            > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Same trimming for the outlet series.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        ii = rtgraph_col2[0];
                        if ((DateTime.Now - ii.Date).TotalSeconds
                            > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Same trimming for the discharge series.
                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        ii = rtgraph_col3[0];
                        if ((DateTime.Now - ii.Date).TotalSeconds
                            > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Same trimming for the super cooling series.
                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        ii = rtgraph_col4[0];
                        if ((DateTime.Now - ii.Date).TotalSeconds
                            > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // The new item must be later than the last one.
                if (rtgraph_col1.Count > 0)
                {
                    // Only the inlet series' newest time is compared, and only when it has items.
                    // If the clock has not moved past it, the whole sample is dropped for all four
                    // series.
                    ii = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dtime <= ii.Date) return;
                }

                // Add curve item
                if ((bShowValues & 0x01) > 0)
                    rtgraph_col1.Add(new RealtimeGraphItem
                    {
                        Date = dtime,
                        Rate = value1
                    });
                // Each series grows only when its sensor was enabled, so a disabled sensor leaves
                // a stretch of time with no points rather than zeros.
                if ((bShowValues & 0x02) > 0)
                    rtgraph_col2.Add(new RealtimeGraphItem
                    {
                        Date = dtime,
                        Rate = value2
                    });

                if ((bShowValues & 0x04) > 0)
                    rtgraph_col3.Add(new RealtimeGraphItem
                    {
                        Date = dtime,
                        Rate = value3
                    });

                if ((bShowValues & 0x08) > 0)
                    rtgraph_col4.Add(new RealtimeGraphItem
                    {
                        Date = dtime,
                        Rate = value4
                    });
            }
            catch (Exception x)
            {
                // Logs the message and stack trace; that sample is lost, but the view keeps
                // running.
                Log.PrintLog("DV_AirConV278::UpdateRealtimeGraphCall() : "
                    + x.Message + "\n" + x.StackTrace);
            }
        } // end UpdateRealtimeGraphCall


        #region 설정 버튼 이벤트
        /// <summary>
        /// Set temperature goes to register 200 with scale 10, tenths as in UpdateUI, allowed from
        /// -45.0 to 80.0℃. The call receives the sender, unit, register, scale, range text and
        /// numeric bounds.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender
                   , "℃"
                   , 200 //  Regcode
                   , 10
                   , Range2Str("-45.0~80.0", "℃")
                   , -45
                   , 80);
        } // end btnSetupTemper_Click


        /// <summary>
        /// Temperature deviation, register 201, tenths, 0.2 to 10.0℃, read back as the unsigned
        /// word at data[5] and data[6].
        /// </summary>
        private void btnSetupTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender
                   , "℃"
                   , 201 //  Regcode
                   , 10
                   , Range2Str("0.2~10.0", "℃")
                   , 0.2, 10);
        } // end btnSetupTemperDeviation_Click


        /// <summary>
        /// Single-matched setups add one special value next to the range, here 0 labeled unused.
        /// The last argument says whether the current value, recent_data[2], already equals it.
        /// Register 202 lines up with recent_data[2] and with data[8] in UpdateUI.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , Res2Str("sec")
                , 202 //  Regcode
                , 1
                , Range2Str("1~250", Res2Str("sec"))
                , 1, 250, true, 0
                , Res2Str("unused"), controller.recent_data[2] == 0
                );
        } // end btnSetupPowerCutReturn_Click


        /// <summary>
        /// Stop delay, register 203 with recent_data[3], 1 to 250 seconds and 0 for unused.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , Res2Str("sec")
                , 203 //  Regcode
                , 1
                , Range2Str("1~250", Res2Str("sec"))
                , 1, 250, true, 0
                , Res2Str("unused"), controller.recent_data[3] == 0
                );
        } // end btnSetupStopDelay_Click


        /// <summary>
        /// Cooling delay, register 204 with recent_data[4], same rule.
        /// </summary>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , Res2Str("sec")
                , 204 //  Regcode
                , 1
                , Range2Str("1~250", Res2Str("sec"))
                , 1, 250, true, 0
                , Res2Str("unused"), controller.recent_data[4] == 0
                );
        } // end btnSetupCoolingDelay_Click


        /// <summary>
        /// Pump down has two specials, so it uses a list of matched values: 0 unused and 251 LP,
        /// mirroring UpdateUI's data[14] cases. The current raw value recent_data[5] is passed as
        /// it is, not as a bool.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items 
                = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(251, "LP");
            SetupControllerValue_MultiMatchedValue(sender
                , Res2Str("sec")
                , 205 //  Regcode
                , 1
                , Range2Str("1~250", Res2Str("sec"))
                , 1, 250, true, items
                , controller.recent_data[5]
                );
        } // end btnSetupPumpDown_Click


        /// <summary>
        /// Rerun time allows 1 to 999 seconds, which is why UpdateUI reads it as a full word.
        /// </summary>
        private void btnSetupRerunTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , Res2Str("sec")
                , 206 //  Regcode
                , 1
                , Range2Str("1~999", Res2Str("sec"))
                , 1, 999, true, 0
                , Res2Str("unused"), controller.recent_data[6] == 0
                );
        } // end btnSetupRerunTime_Click


        /// <summary>
        /// YD time, register 207, tenths of a second, 0.1 to 10.0.
        /// </summary>
        private void btnSetupYD_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                   , Res2Str("sec")
                   , 207 //  Regcode
                   , 10
                   , Range2Str("0.1~10.0", Res2Str("sec"))
                   , 0.1, 10);
        } // end btnSetupYD_Click


        /// <summary>
        /// Maximum temperature, register 208, tenths, -45.0 to 80.0℃.
        /// </summary>
        private void btnSetupMaxTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                   , "℃"
                   , 208 //  Regcode
                   , 10
                   , Range2Str("-45.0~80.0", "℃")
                   , -45, 80);
        } // end btnSetupMaxTemper_Click


        /// <summary>
        /// Minimum temperature, register 209, same range as the maximum; nothing here compares it
        /// with the maximum.
        /// </summary>
        private void btnSetupMinTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                   , "℃"
                   , 209 //  Regcode
                   , 10
                   , Range2Str("-45.0~80.0", "℃")
                   , -45, 80);
        } // end btnSetupMinTemper_Click


        /// <summary>
        /// Control mode list for register 210; values 0 to 2 match UpdateUI's data[24] cases and
        /// choose which animation is shown.
        /// </summary>
        private void btnSetupControlMode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items
                = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("chiller"));
            items.Add(1, Res2Str("eng_unit"));
            items.Add(2, Res2Str("heatpump"));
            SetupControllerListValue(sender, controller.recent_data[10]
                , 210
                , true, items);
        } // end btnSetupControlMode_Click


        /// <summary>
        /// Pump type, register 211, 0 manual or 1 auto.
        /// </summary>
        private void btnSetupPumpType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items
                = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[11]
                , 211
                , true, items);
        } // end btnSetupPumpType_Click


        /// <summary>
        /// Step output direction, register 212, 0 or 1.
        /// </summary>
        private void btnSetupStepOutput_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items
                = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("direct"));
            items.Add(1, Res2Str("reverse"));
            SetupControllerListValue(sender, controller.recent_data[12]
                , 212
                , true, items);
        } // end btnSetupStepOutput_Click


        /// <summary>
        /// Step 1 time, register 213; steps 2 and 3 use registers 214 and 215 with the same rule.
        /// </summary>
        private void btnSetupStep1Time_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , Res2Str("sec")
                , 213 //  Regcode
                , 1
                , Range2Str("1~250", Res2Str("sec"))
                , 1, 250, true, 0
                , Res2Str("unused"), controller.recent_data[13] == 0
                );
        } // end btnSetupStep1Time_Click


        private void btnSetupStep2Time_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , Res2Str("sec")
                , 214 //  Regcode
                , 1
                , Range2Str("1~250", Res2Str("sec"))
                , 1, 250, true, 0
                , Res2Str("unused"), controller.recent_data[14] == 0
                );
        } // end btnSetupStep2Time_Click


        private void btnSetupStep3Time_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , Res2Str("sec")
                , 215 //  Regcode
                , 1
                , Range2Str("1~250", Res2Str("sec"))
                , 1, 250, true, 0
                , Res2Str("unused"), controller.recent_data[15] == 0
                );
        } // end btnSetupStep3Time_Click


        /// <summary>
        /// Control sensor list for register 216; the first argument is a localized title string,
        /// where the other list setups pass the sender.
        /// </summary>
        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items
                = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("outlet_temper_sensor"));
            items.Add(1, Res2Str("inlet_temper_sensor"));
            SetupControllerListValue(Res2Str("control_sensor")
                , controller.recent_data[16]
                , 216
                , true, items);
        } // end btnSetupControlSensor_Click


        /// <summary>
        /// Register 218 with recent_data[18], shown by UpdateUI from data[40]. Its title is renamed
        /// by the DI2 choice on the protocol key path.
        /// </summary>
        private void btnSetupDefrostingWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , Res2Str("sec")
                , 218 //  Regcode
                , 1
                , Range2Str("1~250", Res2Str("sec"))
                , 1, 250, true, 0
                , Res2Str("unused"), controller.recent_data[18] == 0
                );
        } // end btnSetupDefrostingWarning_Click


        /// <summary>
        /// The warning delays for registers 219 to 226 repeat this pattern, each reading
        /// recent_data at the register number minus 200.
        /// </summary>
        private void btnSetupRemoteWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , Res2Str("sec")
                , 219 //  Regcode
                , 1
                , Range2Str("1~250", Res2Str("sec"))
                , 1, 250, true, 0
                , Res2Str("unused"), controller.recent_data[19] == 0
                );
        } // end btnSetupRemoteWarning_Click


        private void btnSetupINTHPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , Res2Str("sec")
                , 220 //  Regcode
                , 1
                , Range2Str("1~250", Res2Str("sec"))
                , 1, 250, true, 0
                , Res2Str("unused"), controller.recent_data[20] == 0
                );
        } // end btnSetupINTHPS_Click


        private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , Res2Str("sec")
                , 221 //  Regcode
                , 1
                , Range2Str("1~250", Res2Str("sec"))
                , 1, 250, true, 0
                , Res2Str("unused"), controller.recent_data[21] == 0
                );
        } // end btnSetupCompWarning_Click


        private void btnSetupPumpWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , Res2Str("sec")
                , 222 //  Regcode
                , 1
                , Range2Str("1~250", Res2Str("sec"))
                , 1, 250, true, 0
                , Res2Str("unused"), controller.recent_data[22] == 0
                );
        } // end btnSetupPumpWarning_Click


        private void btnSetupOilCirculation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , Res2Str("sec")
                , 223 //  Regcode
                , 1
                , Range2Str("1~250", Res2Str("sec"))
                , 1, 250, true, 0
                , Res2Str("unused"), controller.recent_data[23] == 0
                );
        } // end btnSetupOilCirculation_Click


        private void btnSetupOilLevel_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , Res2Str("sec")
                , 224 //  Regcode
                , 1
                , Range2Str("1~250", Res2Str("sec"))
                , 1, 250, true, 0
                , Res2Str("unused"), controller.recent_data[24] == 0
                );
        } // end btnSetupOilLevel_Click


        private void btnSetupLPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , Res2Str("sec")
                , 225 //  Regcode
                , 1
                , Range2Str("1~250", Res2Str("sec"))
                , 1, 250, true, 0
                , Res2Str("unused"), controller.recent_data[25] == 0
                );
        } // end btnSetupLPS_Click


        private void btnSetupWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , Res2Str("sec")
                , 226 //  Regcode
                , 1
                , Range2Str("1~250", Res2Str("sec"))
                , 1, 250, true, 0
                , Res2Str("unused"), controller.recent_data[26] == 0
                );
        } // end btnSetupWaterFlow_Click


        /// <summary>
        /// Low temperature warning allows -50.0 to 150.0℃ in tenths, with raw -501 as the unused
        /// special; that is the -50.1 that UpdateUI tests for. recent_data[27] is compared with raw
        /// -501, not with the scaled value.
        /// </summary>
        private void btnSetupLowTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , "℃"
                , 227 //  Regcode
                , 10
                , Range2Str("-50.0~150.0", "℃")
                , -50, 150
                , true, -501
                , Res2Str("unused"), controller.recent_data[27] == -501
                );
        } // end btnSetupLowTemperWarning_Click


        /// <summary>
        /// High temperature warning, register 228, with the same range and the same -501 unused
        /// marker.
        /// </summary>
        private void btnSetupHighTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , "℃"
                , 228 //  Regcode
                , 10
                , Range2Str("-50.0~150.0", "℃")
                , -50, 150
                , true, -501
                , Res2Str("unused"), controller.recent_data[28] == -501
                );
        } // end btnSetupHighTemperWarning_Click


        /// <summary>
        /// Injection compressor stop temperature, register 235, 0.1 to 150.0℃ in tenths, with raw 0
        /// as unused.
        /// </summary>
        private void btnSetupInjectionCompStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , "℃"
                , 235 //  Regcode
                , 10
                , Range2Str("0.1~150.0", "℃")
                , .1, 150
                , true, 0
                , Res2Str("unused"), controller.recent_data[35] == 0
                );
        } // end btnSetupInjectionCompStop_Click


        /// <summary>
        /// Injection temperature, register 236, same rule.
        /// </summary>
        private void btnSetupInjectionTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , "℃"
                , 236 //  Regcode
                , 10
                , Range2Str("0.1~150.0", "℃")
                , .1, 150
                , true, 0
                , Res2Str("unused"), controller.recent_data[36] == 0
                );
        } // end btnSetupInjectionTemper_Click


        /// <summary>
        /// Injection deviation, register 237, 0.1 to 9.9℃. UpdateUI reads it as one byte in tenths,
        /// and 9.9 is raw 99, which fits a byte.
        /// </summary>
        private void btnSetupInjectionTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                   , "℃"
                   , 237 //  Regcode
                   , 10
                   , Range2Str("0.1~9.9", "℃")
                   , .1, 9.9);
        } // end btnSetupInjectionTemperDeviation_Click


        /// <summary>
        /// Over cooling mode, register 238; values 0 to 3 match UpdateUI's data[80] cases.
        /// </summary>
        private void btnSetupOverCoolingMode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items
                = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("on_cooling"));
            items.Add(2, Res2Str("on_heating"));
            items.Add(3, Res2Str("on_cooling_heating"));
            SetupControllerListValue(sender, controller.recent_data[38]
                , 238
                , true, items);
        } // end btnSetupOverCoolingMode_Click


        /// <summary>
        /// Over cooling target, register 239, signed tenths from -50.0 to 150.0℃.
        /// </summary>
        private void btnSetupOverCooling_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                   , "℃"
                   , 239 //  Regcode
                   , 10
                   , Range2Str("-50.0~150.0", "℃")
                   , -50, 150
                   );
        } // end btnSetupOverCooling_Click


        /// <summary>
        /// Heater offset, register 240, -9.9 to 9.9℃ in tenths, which fits the signed byte UpdateUI
        /// reads; raw -100, the 0x9C byte, means unused.
        /// </summary>
        private void btnSetupOverCoolingHeater_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , "℃"
                , 240 //  Regcode
                , 10
                , Range2Str("-9.9~9.9", "℃")
                , -9.9, 9.9
                , true, -100
                , Res2Str("unused"), controller.recent_data[40] == -100
                );
        } // end btnSetupOverCoolingHeater_Click


        /// <summary>
        /// Sensor enable flags share register 241 with one bit each: 1 inlet, 2 outlet, 4 exhaust,
        /// 8 over cooling, the same bits UpdateUI tests in data[86]. The bit is passed twice,
        /// together with the used and unused labels.
        /// </summary>
        private void btnSetupTemperSensorIn_Click(object sender, RoutedEventArgs e)
        {
            ushort regcode = 241; // bit unit
            ushort bit = 1;
            SettingBitValue2(sender, regcode, bit, bit
                , Res2Str("used"), Res2Str("unused")
                );
        } // end btnSetupTemperSensorIn_Click


        /// <summary>
        /// Outlet sensor flag, bit 2 of register 241.
        /// </summary>
        private void btnSetupTemperSensorOut_Click(object sender, RoutedEventArgs e)
        {
            ushort regcode = 241; // bit unit
            ushort bit = 2;
            SettingBitValue2(sender, regcode, bit, bit
                , Res2Str("used"), Res2Str("unused")
                );
        } // end btnSetupTemperSensorOut_Click


        /// <summary>
        /// Exhaust sensor flag, bit 4 of register 241.
        /// </summary>
        private void btnSetupTemperSensorExhaust_Click(object sender, RoutedEventArgs e)
        {
            ushort regcode = 241; // bit unit
            ushort bit = 4;
            SettingBitValue2(sender, regcode, bit, bit
                , Res2Str("used"), Res2Str("unused")
                );
        } // end btnSetupTemperSensorExhaust_Click


        /// <summary>
        /// Over cooling sensor flag, bit 8 of register 241.
        /// </summary>
        private void btnSetupTemperSensorOverCooling_Click(object sender, RoutedEventArgs e)
        {
            ushort regcode = 241; // bit unit
            ushort bit = 8;
            SettingBitValue2(sender, regcode, bit, bit
                , Res2Str("used"), Res2Str("unused")
                );
        } // end btnSetupTemperSensorOverCooling_Click


        /// <summary>
        /// Inlet sensor calibration, register 242, -20.0 to 20.0℃ in tenths; registers 243 to 245
        /// cover outlet, exhaust and over cooling in the same way.
        /// </summary>
        private void btnSetupTemperSensorInCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                   , "℃"
                   , 242 //  Regcode
                   , 10
                   , Range2Str("-20.0~20.0", "℃")
                   , -20, 20
                   );
        } // end btnSetupTemperSensorInCal_Click


        private void btnSetupTemperSensorOutCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                   , "℃"
                   , 243 //  Regcode
                   , 10
                   , Range2Str("-20.0~20.0", "℃")
                   , -20, 20
                   );
        } // end btnSetupTemperSensorOutCal_Click


        private void btnSetupTemperSensorExhaustCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                   , "℃"
                   , 244 //  Regcode
                   , 10
                   , Range2Str("-20.0~20.0", "℃")
                   , -20, 20
                   );
        } // end btnSetupTemperSensorExhaustCal_Click


        private void btnSetupTemperSensorOverCoolingCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                   , "℃"
                   , 245 //  Regcode
                   , 10
                   , Range2Str("-20.0~20.0", "℃")
                   , -20, 20
                   );
        } // end btnSetupTemperSensorOverCoolingCal_Click


        /// <summary>
        /// Defrost type, register 246, values 0 to 3 as in UpdateUI's data[96] cases.
        /// </summary>
        private void btnSetupDefrostingType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items
                = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("natural"));
            items.Add(2, Res2Str("heater"));
            items.Add(3, Res2Str("water_defrosting"));
            SetupControllerListValue(sender, controller.recent_data[46]
                , 246
                , true, items);
        } // end btnSetupDefrostingType_Click


        /// <summary>
        /// Defrost run condition, register 247, values 0 to 3 as in data[98].
        /// </summary>
        private void btnSetupDefrostingRun_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items
                = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("cycle_temp"));
            items.Add(3, Res2Str("defrost_sync"));
            SetupControllerListValue(sender, controller.recent_data[47]
                , 247
                , true, items);
        } // end btnSetupDefrostingRun_Click


        /// <summary>
        /// Defrost stop condition, register 248, values 0 to 3 as in data[100].
        /// </summary>
        private void btnSetupDefrostingStop_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items
                = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("time"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("time_temp"));
            items.Add(3, Res2Str("defrost_sync"));
            SetupControllerListValue(sender, controller.recent_data[48]
                , 248
                , true, items);
        } // end btnSetupDefrostingStop_Click


        /// <summary>
        /// Defrost cycle in whole hours, scale 1, 1 to 24, register 249.
        /// </summary>
        private void btnSetupDefrostingCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                   , Res2Str("hours")
                   , 249 //  Regcode
                   , 1
                   , Range2Str("1~24", Res2Str("hours"))
                   , 1, 24);
        } // end btnSetupDefrostingCycle_Click


        /// <summary>
        /// Defrost duration in whole minutes, scale 1, 1 to 60, register 250.
        /// </summary>
        private void btnSetupDefrostingTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                   , Res2Str("minute")
                   , 250 //  Regcode
                   , 1
                   , Range2Str("1~60", Res2Str("minute"))
                   , 1, 60);
        } // end btnSetupDefrostingTime_Click


        /// <summary>
        /// Defrost start temperature, register 251, tenths, -20.0 to 50.0℃; the stop temperature
        /// below uses register 252.
        /// </summary>
        private void btnSetupDefrostingStartTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                   , "℃"
                   , 251 //  Regcode
                   , 10
                   , Range2Str("-20.0~50.0", "℃")
                   , -20, 50);
        } // end btnSetupDefrostingStartTemper_Click


        private void btnSetupDefrostingStopTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                   , "℃"
                   , 252 //  Regcode
                   , 10
                   , Range2Str("-20.0~50.0", "℃")
                   , -20, 50);
        } // end btnSetupDefrostingStopTemper_Click


        /// <summary>
        /// Register 253 allows 1 to 999 seconds with 0 unused, matching the full word UpdateUI
        /// reads; register 254 below is the same.
        /// </summary>
        private void btnSetupDefrostingAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , Res2Str("sec")
                , 253 //  Regcode
                , 1
                , Range2Str("1~999", Res2Str("sec"))
                , 1, 999, true, 0
                , Res2Str("unused"), controller.recent_data[53] == 0
                );
        } // end btnSetupDefrostingAirBlowDelay_Click


        private void btnSetupDefrostingCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender
                , Res2Str("sec")
                , 254 //  Regcode
                , 1
                , Range2Str("1~999", Res2Str("sec"))
                , 1, 999, true, 0
                , Res2Str("unused"), controller.recent_data[54] == 0
                );
        } // end btnSetupDefrostingCoolingDelay_Click
        #endregion // 설정 버튼 이벤트


        /// <summary>
        /// With no controller, shows an error box and stops. Otherwise it passes register 261, the
        /// current raw word recent_data[61] and bit 1 to SetupChangePowerValue. UpdateUI later
        /// shows the state through data[126].
        /// </summary>
        private void imgPower_MouseUp(
            object sender
            , MouseButtonEventArgs e)
        {
            // controller is dereferenced below, so this check has to come first.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller")
                    , Res2Str("error")
                    , MessageBoxButton.OK
                    , MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(
                261//Reg
                , (ushort)controller.recent_data[61]
                , 1//bit
                );
        } // end imgPower_MouseUp


        /// <summary>
        /// 초기화 함수
        /// </summary>
        public override void InitializeUI()
        {
            // Returns the view to a blank state: animations stopped, power image reset with zeros,
            // text blocks emptied and output and warning LEDs driven with zero value and mask.
            // UpdateUI refills them on the next frame.
            RunAnimation(ani1, false);
            RunAnimation(ani2, false);

            SetImagePowerButton(imgPower, 0, 0);

            UpdateTextBlock(txtAccumTimeComp, "");
            UpdateTextBlock(txtStep, "");
            UpdateTextBlock(txtDefrosingTime, "");
            UpdateTextBlock(txtRemoteStop, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperDeviation, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupRerunTime, "");
            UpdateTextBlock(txtSetupYD, "");
            UpdateTextBlock(txtSetupMaxTemper, "");
            UpdateTextBlock(txtSetupMinTemper, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupControlMode, "");
            UpdateTextBlock(txtSetupPumpType, "");
            UpdateTextBlock(txtSetupStepOutput, "");
            UpdateTextBlock(txtSetupStep1Time, "");
            UpdateTextBlock(txtSetupStep2Time, "");
            UpdateTextBlock(txtSetupStep3Time, "");
            UpdateTextBlock(txtSetupControlSensor, "");
            UpdateTextBlock(txtSetupDefrostingWarning, "");
            UpdateTextBlock(txtSetupRemoteWarning, "");
            UpdateTextBlock(txtSetupINTHPS, "");
            UpdateTextBlock(txtSetupCompWarning, "");
            UpdateTextBlock(txtSetupPumpWarning, "");
            UpdateTextBlock(txtSetupOilCirculation, "");
            UpdateTextBlock(txtSetupOilLevel, "");
            UpdateTextBlock(txtSetupLPS, "");
            UpdateTextBlock(txtSetupWaterFlow, "");
            UpdateTextBlock(txtSetupLowTemperWarning, "");
            UpdateTextBlock(txtSetupHighTemperWarning, "");
            UpdateTextBlock(txtSetupInjectionCompStop, "");
            UpdateTextBlock(txtSetupInjectionTemper, "");
            UpdateTextBlock(txtSetupInjectionTemperDeviation, "");
            UpdateTextBlock(txtSetupOverCoolingMode, "");
            UpdateTextBlock(txtSetupOverCooling, "");
            UpdateTextBlock(txtSetupOverCoolingHeater, "");
            UpdateTextBlock(txtSetupTemperSensorIn, "");
            UpdateTextBlock(txtSetupTemperSensorOut, "");
            UpdateTextBlock(txtSetupTemperSensorExhaust, "");
            UpdateTextBlock(txtSetupTemperSensorOverCooling, "");
            UpdateTextBlock(txtSetupTemperSensorInCal, "");
            UpdateTextBlock(txtSetupTemperSensorOutCal, "");
            UpdateTextBlock(txtSetupTemperSensorExhaustCal, "");
            UpdateTextBlock(txtSetupTemperSensorOverCoolingCal, "");
            UpdateTextBlock(txtSetupDefrostingType, "");
            UpdateTextBlock(txtSetupDefrostingRun, "");
            UpdateTextBlock(txtSetupDefrostingStop, "");
            UpdateTextBlock(txtSetupDefrostingCycle, "");
            UpdateTextBlock(txtSetupDefrostingTime, "");
            UpdateTextBlock(txtSetupDefrostingStartTemper, "");
            UpdateTextBlock(txtSetupDefrostingStopTemper, "");
            UpdateTextBlock(txtSetupDefrostingAirBlowDelay, "");
            UpdateTextBlock(txtSetupDefrostingCoolingDelay, "");
            UpdateTextBlock(txtSetup4Way, "");
            UpdateTextBlock(txtSetupControlStep, "");
            UpdateTextBlock(txtSetupDI2, "");
            // Current temperatures are cleared to an empty string rather than the "-" that
            // UpdateUI uses for disabled sensors.
            UpdateTextBlock(curInTemper, "");
            UpdateTextBlock(curOutTemper, "");
            UpdateTextBlock(curExhaustTemper, "");
            UpdateTextBlock(curOverCoolingTemper, "");

            SetLEDForSystem(0, 0, imgOutputUnloadSol1);
            SetLEDForSystem(0, 0, imgOutputUnloadSol2);
            SetLEDForSystem(0, 0, imgOutputUnloadSol3);
            SetLEDForSystem(0, 0, imgOutputMCY);
            SetLEDForSystem(0, 0, imgOutputMCD);
            SetLEDForSystem(0, 0, imgOutputSV);
            SetLEDForSystem(0, 0, imgOutputPumpFan);
            SetLEDForSystem(0, 0, imgOutputINJSV);
            SetLEDForSystem(0, 0, imgOutput4Way);
            SetLEDForSystem(0, 0, imgOutputCOMPMAIN);
            SetLEDForSystem(0, 0, imgOutputDefrost);
            SetLEDForSystem(0, 0, imgOutputSubHeater);

            SetLEDForSystem(0, 0, imgWarnINTHPS);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnPumpFan);
            SetLEDForSystem(0, 0, imgWarnLPS);
            SetLEDForSystem(0, 0, imgWarnOilCirculation);
            SetLEDForSystem(0, 0, imgWarnOilLevel);
            SetLEDForSystem(0, 0, imgWarnInTemperSensor);
            SetLEDForSystem(0, 0, imgWarnOutTemperSensor);
            SetLEDForSystem(0, 0, imgWarnExhaustTemperSensor);
            SetLEDForSystem(0, 0, imgWarnOverCoolingTemperSensor);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnWaterFlow);
            SetLEDForSystem(0, 0, imgWarnOverCooling);
            SetLEDForSystem(0, 0, imgWarnDefrostingOverHeating);
            SetLEDForSystem(0, 0, imgWarnOilDP);

            UpdateTextBlock(txtCPCoolingHeating, "");
            UpdateTextBlock(txtCPDefrosting, "");
            UpdateTextBlock(txtCPRemote, "");
            UpdateTextBlock(txtCPINTHPS, "");
            UpdateTextBlock(txtCPRPHCOMP, "");
            UpdateTextBlock(txtCPumpFan, "");
            UpdateTextBlock(txtCPOFS, "");
            UpdateTextBlock(txtCPOLS, "");
            UpdateTextBlock(txtCPLPS, "");
            UpdateTextBlock(txtCPWFS, "");
        } // end InitializeUI

        /// <summary>
        /// DI2 function, register 277 with recent_data[77]. Its button is shown only on the
        /// protocol key path, and UpdateUI reads the value back from data[158].
        /// </summary>
        private void btnSetupDI2_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items
                = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("oil_dp"));
            items.Add(1, Res2Str("defrost"));
            SetupControllerListValue(sender, controller.recent_data[77]
                , 277
                , true, items);
        } // end btnSetupDI2_Click

        /// <summary>
        /// Control step, register 259: 0 for step 1 control, 1 for step 3 control, read back from
        /// data[122].
        /// </summary>
        private void btnSetupControlStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items
                = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("step1_control"));
            items.Add(1, Res2Str("step3_control"));
            SetupControllerListValue(sender, controller.recent_data[59]
                , 259
                , true, items);
        } // end btnSetupControlStep_Click

        /// <summary>
        /// 4-way valve mode, register 217: 0 heating or 1 cooling, read back from data[38].
        /// </summary>
        private void btnSetup4Way_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items
                = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("heating"));
            items.Add(1, Res2Str("cooling"));
            SetupControllerListValue(sender, controller.recent_data[17]
                , 217
                , true, items);
        } // end btnSetup4Way_Click
    } // end class DV_SCStepV401
} // end namespace
