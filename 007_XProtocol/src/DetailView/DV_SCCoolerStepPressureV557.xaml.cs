/*
 * Shows one controller's settings, live readings, warnings and outputs in a detail view, and lets
 * the user edit those settings. UpdateUI takes a raw frame and reads 16-bit values and single
 * bytes by address through CalAddress. It scales them into Bar, ℃, seconds or labels, writes them
 * to text blocks, LEDs and row heights, and then posts four live readings to the realtime graph
 * through the plotter's dispatcher. UpdateUI also stores the LP scale, its decimal places and the
 * control sensor kind in fields that the click handlers read, so an edit uses the scale from the
 * last frame received. The handlers pass an address with its scale and range, or its list of
 * choices, to setup helpers, and take current values from controller.recent_data, which is indexed
 * by address minus 200.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol.SetupWindows;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCCoolerStepPressureV557.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCCoolerStepPressureV557 : BaseDetailView
    {
        /// <summary>
        /// The four plotted series, in the order Init adds them: LP reading, control sensor
        /// reading, discharge reading and OP reading. UpdateRealtimeGraphCall adds to them and
        /// trims them together, always dropping the first item of each non-empty series at the same
        /// time.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1, rtgraph_col2, rtgraph_col3, rtgraph_col4;
        /// <summary>
        /// Builds the view and its graph without assigning a controller, so only the base class
        /// decides what controller holds.
        /// </summary>
        public DV_SCCoolerStepPressureV557()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// InitializeComponent has to run first because txtDetailController and realtimePlotter are
        /// created by it. Init then adds the graph series to that plotter.
        /// </summary>
        public DV_SCCoolerStepPressureV557(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            this.controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }
        /// <summary>
        /// Creates the four series collections and registers each one with the plotter, giving it a
        /// colour, a line thickness of 2 and a localized legend label.
        /// </summary>
        private void Init()
        {
            // One colour per series, used by index in the same order as the AddLineGraph calls
            // below.
            Color[] plotterColor = new Color[]{ Color.FromRgb(255, 161, 0), Color.FromRgb( 75, 250, 6),
                Color.FromRgb(255, 3, 199), Color.FromRgb(167, 150, 255)};
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), plotterColor[0], 2, Res2Str("lp"));
            // The second series has a combined label because the value plotted there is a pressure
            // or a temperature, depending on address 204 (see UpdateUI).
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), plotterColor[1], 2, Res2Str("hp") + "/" + Res2Str("control_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), plotterColor[2], 2, Res2Str("discharge_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), plotterColor[3], 2, Res2Str("op"));
            // Moves the legend to the right-hand side of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }
        /// <summary>
        /// Divisor for LP-scaled raw values. UpdateUI sets it on each frame from address 245: 100
        /// when that value is 0, otherwise 10. Until the first frame arrives it stays at 10.
        /// btnSetupLP and the Step3/Step4 handlers pass it as their scale.
        /// </summary>
        double lpMultiply = 10.0;
        /// <summary>
        /// Digits after the decimal point that go with lpMultiply: 2 for scale 100 and 1 for scale
        /// 10. It is spliced into format strings, and btnSetupLP checks it to choose the range
        /// text.
        /// </summary>
        int lpDecimalPlace = 1;
        /// <summary>
        /// True when address 204 is nonzero. It decides whether the control sensor reading and its
        /// calibration are shown and edited in ℃ or in Bar.
        /// </summary>
        bool IsUsedControlTemper = false;
        /// <summary>
        /// Wraps a series collection for the plotter. X comes from each item's Date converted
        /// through dateAxis, and Y is the item's Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci =>
                dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }
        /// <summary>
        /// Matches the signature of UpdateRealtimeGraphCall so that method can be queued with
        /// Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, bool bUsedOP);
        /// <summary>
        /// Decodes one frame into the whole view. The order matters: addresses 245 and 204 are read
        /// first because they set lpMultiply, lpDecimalPlace and IsUsedControlTemper, and later
        /// steps in this same call format values with them.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame changes nothing, so the screen keeps the values from the
            // previous frame.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] temp = new byte[2];
            short svalue;
            ushort uvalue;
            string cp_value;
            double HPCurrent = 0.0;
            double ControlSensorCurrent = 0.0;
            double DischargeCurrent = 0.0;
            double OPCurrent = 0.0;
            bool bUsedOP = false;
            bool bUsedSelectInverterComp = false;

            // Address 245 selects the LP scale and the pressure range label. For example, a raw
            // 235 is shown as "2.35Bar" at scale 100 and as "23.5Bar" at scale 10. In the nonzero
            // case, the range label depends on the controller's protocol key.
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 245);
            if (uvalue == 0)
            {
                lpMultiply = 100.0;
                lpDecimalPlace = 2;
                UpdateTextBlock(txtSetupPressure, "-1~9Bar");
            }
            else
            {
                lpMultiply = 10.0;
                lpDecimalPlace = 1;
                if (controller.ProtocolKey == "SCDDC400RSTEPPRESSUREV556001")
                    UpdateTextBlock(txtSetupPressure, "-1~50Bar");
                else
                    UpdateTextBlock(txtSetupPressure, "-1~35Bar");
            }
            // Signed 16-bit setup values in tenths. A raw 125 becomes 12.5 and a raw -30 becomes
            // -3.0, each shown with one decimal.
            svalue = CalAddress.mGetConverterAddrToInt16(data, 200);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", svalue * 0.1));
            svalue = CalAddress.mGetConverterAddrToInt16(data, 202);
            // The format string is built at run time, so with lpDecimalPlace 2 it reads
            // "{0:F2}Bar". The short is divided by a double, so there is no integer truncation:
            // 235 / 100.0 gives 2.35.
            UpdateTextBlock(txtSetupLP, string.Format("{0:F"+lpDecimalPlace+"}Bar", svalue / lpMultiply));
            svalue = CalAddress.mGetConverterAddrToInt16(data, 203);
            UpdateTextBlock(txtSetupTemperDev, string.Format("{0:F1}℃", svalue * 0.1));

            // Address 204 chooses the control sensor kind. With 0, the three pressure rows are
            // shown at 40 px and the temperature row is collapsed to 0. Any other value does the
            // reverse and switches the titles to temperature wording.
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 204);
            if (uvalue == 0)
            {
                SetRowDefinitionHeight(rdfSetupPressure1, 40, GridUnitType.Pixel);
                SetRowDefinitionHeight(rdfSetupPressure2, 40, GridUnitType.Pixel);
                SetRowDefinitionHeight(rdfSetupPressure3, 40, GridUnitType.Pixel);
                SetRowDefinitionHeight(rdfSetupTemper, 0, GridUnitType.Pixel);
                UpdateTextBlock(txtSetupControlSensor, Res2Str("pressure"));
                UpdateTextBlock(txtCurControlSensorTitle, "HP");
                UpdateTextBlock(txtSetupHPCalTitle, Res2Str("hp_cal"));
                // Stored in the field so the later steps of this call, and btnSetupHPCal, pick the
                // matching unit.
                IsUsedControlTemper = false;

                // Address 201 is the same raw value in both branches. Only the unit suffix differs
                // (Bar here, ℃ in the other branch), always at a scale of 0.1.
                svalue = CalAddress.mGetConverterAddrToInt16(data, 201);
                UpdateTextBlock(txtSetupHP, string.Format("{0:F1}Bar", svalue * 0.1));
            }
            else
            {
                SetRowDefinitionHeight(rdfSetupPressure1, 0, GridUnitType.Pixel);
                SetRowDefinitionHeight(rdfSetupPressure2, 0, GridUnitType.Pixel);
                SetRowDefinitionHeight(rdfSetupPressure3, 0, GridUnitType.Pixel);
                SetRowDefinitionHeight(rdfSetupTemper, 40, GridUnitType.Pixel);
                UpdateTextBlock(txtSetupControlSensor, Res2Str("temper"));
                UpdateTextBlock(txtCurControlSensorTitle, Res2Str("control_temper"));
                UpdateTextBlock(txtSetupHPCalTitle, Res2Str("control_sensor_cal"));
                IsUsedControlTemper = true;

                svalue = CalAddress.mGetConverterAddrToInt16(data, 201);
                UpdateTextBlock(txtSetupHP, string.Format("{0:F1}℃", svalue * 0.1));
            }
            // Alarm thresholds and discharge temperatures, all in tenths with a fixed unit.
            svalue = CalAddress.mGetConverterAddrToInt16(data, 205);
            UpdateTextBlock(txtSetupAlarmHP, string.Format("{0:F1}Bar", svalue * 0.1));
            svalue = CalAddress.mGetConverterAddrToInt16(data, 206);
            UpdateTextBlock(txtSetupAlarmLP, string.Format("{0:F1}Bar", svalue * 0.1));
            svalue = CalAddress.mGetConverterAddrToInt16(data, 207);
            UpdateTextBlock(txtSetupDischargeHighTemper, string.Format("{0:F1}℃", svalue * 0.1));
            svalue = CalAddress.mGetConverterAddrToInt16(data, 208);
            UpdateTextBlock(txtSetupDischargeTemper, string.Format("{0:F1}℃", svalue * 0.1));

            // Address 209: 0 shows "standard" and any other value shows "auto".
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 209);
            if (uvalue == 0)
                UpdateTextBlock(txtSetupOperation, Res2Str("standard"));
            else
                UpdateTextBlock(txtSetupOperation, Res2Str("auto"));
            // Compressor type codes 0 to 7 map to the same labels as the list in btnSetupCompType.
            // Only code 0 sets bUsedSelectInverterComp, which later changes how the step number at
            // address 265 is labelled. A code above 7 shows an empty text.
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 210);
            if (uvalue == 0)
            {
                cp_value = Res2Str("mitsubishi");
                bUsedSelectInverterComp = true;
            }
            else if (uvalue == 1) cp_value = Res2Str("hitachi");
            else if (uvalue == 2) cp_value = "REF";
            else if (uvalue == 3) cp_value = Res2Str("roltech");
            else if (uvalue == 4) cp_value = Res2Str("fusheng");
            else if (uvalue == 5) cp_value = Res2Str("hanbell");
            else if (uvalue == 6) cp_value = "HSN";
            else if (uvalue == 7) cp_value = "CSH";
            else
            {
                cp_value = "";
            }
            UpdateTextBlock(txtSetupCompType, cp_value);
            // Address 211 shows or hides the OP row and sets bUsedOP, which decides whether an OP
            // point is added to the graph at the end of this method.
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 211);
            if (uvalue == 0)
            {
                cp_value = Res2Str("unused");
                SetRowDefinitionHeight(rdfOP, 0, GridUnitType.Pixel);
                bUsedOP = false;
            }
            else if (uvalue == 1)
            {
                cp_value = Res2Str("used");
                SetRowDefinitionHeight(rdfOP, 40, GridUnitType.Pixel);
                bUsedOP = true;
            }
            UpdateTextBlock(txtSetupOP, cp_value);

            // Time settings are raw unsigned counts with a localized unit appended and no scaling.
            // A raw 30 shows as "30" followed by the seconds text.
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 212);
            UpdateTextBlock(txtSetupRestartT, string.Format("{0}{1}", uvalue, Res2Str("minute")));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 213);
            UpdateTextBlock(txtSetupDeltaOP, string.Format("{0}{1}", uvalue, Res2Str("sec")));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 214);
            UpdateTextBlock(txtSetupStep1T, string.Format("{0}{1}", uvalue, Res2Str("sec")));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 215);
            UpdateTextBlock(txtSetupStep2T, string.Format("{0}{1}", uvalue, Res2Str("sec")));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 216);
            UpdateTextBlock(txtSetupStep3T, string.Format("{0}{1}", uvalue, Res2Str("sec")));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(txtSetupStep4T, string.Format("{0}{1}", uvalue, Res2Str("sec")));

            // Calibration offsets in tenths. 219 is formatted with the unit chosen by
            // IsUsedControlTemper, which was set earlier in this call.
            svalue = CalAddress.mGetConverterAddrToInt16(data, 218);
            UpdateTextBlock(txtSetupLPCal, string.Format("{0:F1}Bar", svalue * 0.1));
            svalue = CalAddress.mGetConverterAddrToInt16(data, 219);
            if( IsUsedControlTemper )
                UpdateTextBlock(txtSetupHPCal, string.Format("{0:F1}℃", svalue * 0.1));
            else
                UpdateTextBlock(txtSetupHPCal, string.Format("{0:F1}Bar", svalue * 0.1));
            svalue = CalAddress.mGetConverterAddrToInt16(data, 220);
            UpdateTextBlock(txtSetupDischargeCal, string.Format("{0:F1}℃", svalue * 0.1));

            // The addresses are not consecutive (223, 227, 228, 235, 237, 239). Each one is read
            // on its own rather than in a loop.
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 223);
            UpdateTextBlock(txtSetupAlarmLPCount, string.Format("{0}{1}", uvalue, Res2Str("count")));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 227);
            UpdateTextBlock(txtSetupMinimumTime, string.Format("{0}{1}", uvalue, Res2Str("sec")));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 228);
            UpdateTextBlock(txtSetupISV2, string.Format("{0}{1}", uvalue, Res2Str("minute")));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (uvalue == 0) cp_value = Res2Str("unused");
            else if (uvalue == 1) cp_value = Res2Str("used");
            UpdateTextBlock(txtSetupOilAccum, cp_value);
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 237);
            UpdateTextBlock(txtSetupAccumTime, string.Format("{0}{1}", uvalue, Res2Str("sec")));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 239);
            UpdateTextBlock(txtSetupCheckTime, string.Format("{0}{1}", uvalue, Res2Str("sec")));

            // For addresses 242 and 246, and later 274 to 283, zero shows as "unused" and any
            // other value as that many seconds.
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 242);
            if (uvalue == 0) cp_value = Res2Str("unused");
            else cp_value = string.Format("{0}{1}", uvalue, Res2Str("sec"));
            UpdateTextBlock(txtSetupOutageRecovery, cp_value);
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 243);
            if (uvalue == 0) cp_value = Res2Str("unused");
            else if (uvalue == 1) cp_value = Res2Str("used");
            UpdateTextBlock(txtSetupInjection, cp_value);
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 246);
            if (uvalue == 0) cp_value = Res2Str("unused");
            else cp_value = string.Format("{0}{1}", uvalue, Res2Str("sec"));
            UpdateTextBlock(txtSetupISV, cp_value);

            // OP calibration and OP differential pressure are in tenths of a Bar. The OP
            // differential alarm delay at 250 is whole seconds.
            svalue = CalAddress.mGetConverterAddrToInt16(data, 248);
            UpdateTextBlock(txtSetupOPCal, string.Format("{0:F1}Bar", svalue * 0.1));
            svalue = CalAddress.mGetConverterAddrToInt16(data, 249);
            UpdateTextBlock(txtSetupOPDP, string.Format("{0:F1}Bar", svalue * 0.1));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 250);
            UpdateTextBlock(txtSetupAlarmOPDP, string.Format("{0}{1}", uvalue, Res2Str("sec")));

            // Address 251 is a bit field. Bit 0x01 chooses "time" over "pressure" for the stop
            // mode, and bit 0x02 chooses "LSV" over "fan" for DO13. A raw 0x03 shows "time" and
            // "LSV", and 0x00 shows "pressure" and the fan text.
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 251);
            if ((uvalue & 0x01) > 0) cp_value = Res2Str("time"); else cp_value = Res2Str("pressure");
            UpdateTextBlock(txtSetupStopMode, cp_value);
            if ((uvalue & 0x02) > 0) cp_value = "LSV"; else cp_value = Res2Str("fan");
            UpdateTextBlock(txtSetupDO13, cp_value);

            // Single-byte reads take the position CalAddress gives for an address and add 1 to
            // pick one byte of that 16-bit word. The whole byte drives the power image, and bit
            // 0x10 alone shows the remote-stop text.
            int uindex = CalAddress.mGetConverterAddressPos(255) + 1;
            SetImagePowerButton(imgPower, data[uindex], 1);
            ShowControl(txtRemoteStop, (data[uindex] & 0x10) > 0);

            // Address 256 carries sixteen warning flags. The byte at position + 1 holds eight of
            // them, and after uindex-- the byte before it holds the other eight, one LED per bit
            // from 0x01 up to 0x80.
            uindex = CalAddress.mGetConverterAddressPos(256) + 1;
            SetLEDForWarning(data[uindex], 0x01, imgWarnHP);
            SetLEDForWarning(data[uindex], 0x02, imgWarnLP);
            SetLEDForWarning(data[uindex], 0x04, imgWarnCondenser);
            SetLEDForWarning(data[uindex], 0x08, imgWarnWaterFlow);
            SetLEDForWarning(data[uindex], 0x10, imgWarnCompOvercurrent);
            SetLEDForWarning(data[uindex], 0x20, imgWarnOilDPInput);
            SetLEDForWarning(data[uindex], 0x40, imgWarnLPSensor);
            SetLEDForWarning(data[uindex], 0x80, imgWarnHPSensor);
            uindex--;
            SetLEDForWarning(data[uindex], 0x01, imgWarnOPSensor);
            SetLEDForWarning(data[uindex], 0x02, imgWarnControlSensor);
            SetLEDForWarning(data[uindex], 0x04, imgWarnDischargeSensor);
            SetLEDForWarning(data[uindex], 0x08, imgWarnRefrigerant);
            SetLEDForWarning(data[uindex], 0x10, imgWarnHPSwitch);
            SetLEDForWarning(data[uindex], 0x20, imgWarnOilLevel);
            SetLEDForWarning(data[uindex], 0x40, imgWarnReversePhase);
            SetLEDForWarning(data[uindex], 0x80, imgWarnDischargeHighTemper);
            // Address 257 uses only its four lowest bits in the byte after its position.
            uindex = CalAddress.mGetConverterAddressPos(257) + 1;
            SetLEDForWarning(data[uindex], 0x01, imgWarnDischargeGas);
            SetLEDForWarning(data[uindex], 0x02, imgWarnPump);
            SetLEDForWarning(data[uindex], 0x04, imgWarnOilAccum);
            SetLEDForWarning(data[uindex], 0x08, imgWarnOilDP);

            // Output LEDs: eight bits of the byte for address 258, then seven bits (0x01 to 0x40)
            // of the byte for address 259. Bit 0x80 of 259 is not shown.
            uindex = CalAddress.mGetConverterAddressPos(258) + 1;
            SetLEDForSystem(data[uindex], 0x01, imgOutputMCMain);
            SetLEDForSystem(data[uindex], 0x02, imgOutputMCY);
            SetLEDForSystem(data[uindex], 0x04, imgOutputMCC);
            SetLEDForSystem(data[uindex], 0x08, imgOutputSV1);
            SetLEDForSystem(data[uindex], 0x10, imgOutputSV2);
            SetLEDForSystem(data[uindex], 0x20, imgOutputSV3);
            SetLEDForSystem(data[uindex], 0x40, imgOutputSV4);
            SetLEDForSystem(data[uindex], 0x80, imgOutputSV5);
            uindex = CalAddress.mGetConverterAddressPos(259) + 1;
            SetLEDForSystem(data[uindex], 0x01, imgOutputSV6);
            SetLEDForSystem(data[uindex], 0x02, imgOutputCondenserFan1);
            SetLEDForSystem(data[uindex], 0x04, imgOutputCondenserFan2);
            SetLEDForSystem(data[uindex], 0x08, imgOutputCondenserFan3);
            SetLEDForSystem(data[uindex], 0x10, imgOutputCondenserFan4);
            SetLEDForSystem(data[uindex], 0x20, imgOutputPump);
            SetLEDForSystem(data[uindex], 0x40, imgOutputAlarm);

            // Address 273 holds one contact type per bit. A set bit shows "N.C" and a clear bit
            // shows "N.O". A raw 0x0005 marks the compressor overcurrent and HP inputs as N.C and
            // the rest as N.O.
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 273);
            UpdateTextBlock(txtCPCompOCR, (uvalue & 0x0001) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPLP, (uvalue & 0x0002) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHP, (uvalue & 0x0004) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPOLS, (uvalue & 0x0008) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPWFS, (uvalue & 0x0010) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPPump, (uvalue & 0x0020) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPReversePhase, (uvalue & 0x0040) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPCFO, (uvalue & 0x0080) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPRemote, (uvalue & 0x0100) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPOilDP, (uvalue & 0x0200) > 0 ? "N.C" : "N.O");

            // Address 262 is the live LP reading, scaled like the LP setup value (raw 235 at scale
            // 100 gives 2.35). It is kept in HPCurrent and plotted as the first series, which Init
            // labels with the LP text.
            svalue = CalAddress.mGetConverterAddrToInt16(data, 262);
            HPCurrent = svalue / lpMultiply;
            UpdateTextBlock(txtCurLP, string.Format("{0:F"+lpDecimalPlace+"}Bar", HPCurrent));

            // Address 263 is always scaled by 0.1. Only the unit in the text follows
            // IsUsedControlTemper, and the unscaled-unit number goes to the second graph series in
            // either case.
            svalue = CalAddress.mGetConverterAddrToInt16(data, 263);
            ControlSensorCurrent = svalue * 0.1;
            if( IsUsedControlTemper )
                UpdateTextBlock(txtCurControlSensor, string.Format("{0:F1}℃", ControlSensorCurrent));
            else
                UpdateTextBlock(txtCurControlSensor, string.Format("{0:F1}Bar", ControlSensorCurrent));

            svalue = CalAddress.mGetConverterAddrToInt16(data, 264);
            DischargeCurrent = svalue * 0.1;
            UpdateTextBlock(txtCurDischarge, string.Format("{0:F1}℃", DischargeCurrent));

            // The OP reading is decoded and displayed even when OP is unused. bUsedOP only decides
            // whether it is plotted.
            svalue = CalAddress.mGetConverterAddrToInt16(data, 267);
            OPCurrent = svalue * 0.1;
            UpdateTextBlock(txtCurOP, string.Format("{0:F1}Bar", OPCurrent));

            // Address 265 is the current step. 0 shows "waiting" and 4 shows "100%". Steps 1 to 3
            // depend on the compressor type read above: with type 0, step 2 shows "40%", and with
            // any other type it shows "50%".
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 265);
            if (uvalue == 0) cp_value = Res2Str("waiting");
            else if (uvalue == 1)
            {
                if (bUsedSelectInverterComp) cp_value = Res2Str("running");
                else cp_value = "25%";
            }
            else if (uvalue == 2)
            {
                if (bUsedSelectInverterComp) cp_value = "40%";
                else cp_value = "50%";
            }
            else if (uvalue == 3)
            {
                if (bUsedSelectInverterComp) cp_value = "70%";
                else cp_value = "75%";
            }
            else if (uvalue == 4) cp_value = "100%";
            UpdateTextBlock(txtCurStep, cp_value);

            // Address 266 is in tenths of a Bar. btnSetupHPDev edits it with scale 10 to match.
            svalue = CalAddress.mGetConverterAddrToInt16(data, 266);
            UpdateTextBlock(txtSetupHPDev, string.Format("{0:F1}Bar", svalue * 0.1));
            
            // Step in/out thresholds use the current LP scale for display, and their edit
            // buttons use the same scale.
            svalue = CalAddress.mGetConverterAddrToInt16(data, 269);
            UpdateTextBlock(txtSetupStep3In, string.Format("{0:F"+lpDecimalPlace+"}Bar", svalue / lpMultiply));
            svalue = CalAddress.mGetConverterAddrToInt16(data, 270);
            UpdateTextBlock(txtSetupStep3Out, string.Format("{0:F"+lpDecimalPlace+"}Bar", svalue / lpMultiply));
            svalue = CalAddress.mGetConverterAddrToInt16(data, 271);
            UpdateTextBlock(txtSetupStep4In, string.Format("{0:F"+lpDecimalPlace+"}Bar", svalue / lpMultiply));
            svalue = CalAddress.mGetConverterAddrToInt16(data, 272);
            UpdateTextBlock(txtSetupStep4Out, string.Format("{0:F"+lpDecimalPlace+"}Bar", svalue / lpMultiply));
            
            // Ten DI delay settings at addresses 274 to 283. Each shows "unused" for 0, otherwise
            // the value in seconds. The edit handlers below expose the same 0 as a separate
            // choice.
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 274);
            if (uvalue == 0) UpdateTextBlock(txtSetupDI1, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI1, string.Format("{0}{1}", uvalue, Res2Str("sec")));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 275);
            if (uvalue == 0) UpdateTextBlock(txtSetupDI2, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI2, string.Format("{0}{1}", uvalue, Res2Str("sec")));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 276);
            if (uvalue == 0) UpdateTextBlock(txtSetupDI3, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI3, string.Format("{0}{1}", uvalue, Res2Str("sec")));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 277);
            if (uvalue == 0) UpdateTextBlock(txtSetupDI4, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI4, string.Format("{0}{1}", uvalue, Res2Str("sec")));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 278);
            if (uvalue == 0) UpdateTextBlock(txtSetupDI5, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI5, string.Format("{0}{1}", uvalue, Res2Str("sec")));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 279);
            if (uvalue == 0) UpdateTextBlock(txtSetupDI6, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI6, string.Format("{0}{1}", uvalue, Res2Str("sec")));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 280);
            if (uvalue == 0) UpdateTextBlock(txtSetupDI7, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI7, string.Format("{0}{1}", uvalue, Res2Str("sec")));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 281);
            if (uvalue == 0) UpdateTextBlock(txtSetupDI8, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI8, string.Format("{0}{1}", uvalue, Res2Str("sec")));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 282);
            if (uvalue == 0) UpdateTextBlock(txtSetupDI9, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI9, string.Format("{0}{1}", uvalue, Res2Str("sec")));
            uvalue = CalAddress.mGetConverterAddrToUInt16(data, 283);
            if (uvalue == 0) UpdateTextBlock(txtSetupDI10, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI10, string.Format("{0}{1}", uvalue, Res2Str("sec")));

            // graphically represents current state.
            UpdateRealtimeGraph(HPCurrent, ControlSensorCurrent, DischargeCurrent, OPCurrent, bUsedOP);
        }
        /// <summary>
        /// Queues the graph update on the plotter's dispatcher and returns without waiting.
        /// UpdateUI can therefore be called from another thread, while the series collections are
        /// changed on the dispatcher thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, bool bUsedOP)
        {
            realtimePlotter.Dispatcher.BeginInvoke(
                new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                    value1, value2, value3, value4, bUsedOP);
        }
        /// <summary>
        /// Runs on the plotter's dispatcher. It first drops points that have fallen out of the time
        /// window and then appends one point per series, all stamped with the same time.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, bool bUsedOP)
        {
            // Taken once so the three or four new points share one X value, even though the
            // trimming loop below reads DateTime.Now again.
            DateTime nowTime = DateTime.Now;
            try
            {
                RealtimeGraphItem item;
                // Uses the first series as the reference. While its oldest point is older than
                // RealtimeGraphWidth × 60 seconds, the first item of every non-empty series is
                // removed. With a width of 5 the window is 300 seconds, so a point 301 seconds old
                // is dropped and the loop checks the next one.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds >
                            XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0) rtgraph_col4.RemoveAt(0);
                        }
                        else break;
                    }
                    else break;
                }
                // Skips the append if the newest point is not older than nowTime. This covers two
                // queued calls landing within the same clock tick, and a clock that moved
                // backwards, which would otherwise add points with equal or decreasing X.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (nowTime <= item.Date)
                        return;
                }
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = nowTime, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = nowTime, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = nowTime, Rate = value3 });
                // The OP series only grows when OP is in use, so while OP is unused it keeps its
                // old points and the trimming loop still removes its first item.
                if (bUsedOP) rtgraph_col4.Add(new RealtimeGraphItem() { Date = nowTime, Rate = value4 });
            }
            catch (Exception ex)
            {
                // Any exception is logged with its stack trace and swallowed, so a failed graph
                // update does not escape into the dispatcher loop.
                Logging.PrintLog("UpdateRealtimeGraph::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Shows an error box and returns when no controller is set. Otherwise it sends the power
        /// change for address 255, passing the current value from recent_data index 55 (address
        /// minus 200).
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangePowerValue(255, (ushort)controller.recent_data[55], 1);
        }
        /// <summary>
        /// Scale 10 mirrors the 0.1 factor UpdateUI uses for address 201, so an entry of 12.5
        /// corresponds to a raw 125.
        /// </summary>
        private void btnSetupHP_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = "Bar";
            string rangeStr = string.Format("{0}:0~30.0{1}", Res2Str("range"), unitStr);
            SetupControllerValue(sender, unitStr, 201, 10.0, rangeStr, 0.0, 30.0);
        }
        /// <summary>
        /// The scale and range text follow the LP setting from the last frame. At scale 100 the
        /// text shows two decimals and an entry of 2.35 maps to 235. At scale 10 it shows one
        /// decimal and 2.3 maps to 23. The numeric limits are -1 to 10 in both cases.
        /// </summary>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = "Bar";
            string rangeStr = string.Empty;
            if (lpDecimalPlace > 1)
                rangeStr = string.Format("{0}:-1.00~10.00{1}", Res2Str("range"), unitStr);
            else
                rangeStr = string.Format("{0}:-1.0~10.0{1}", Res2Str("range"), unitStr);
            SetupControllerValue(sender, unitStr, 202, lpMultiply, rangeStr, -1.0, 10.0);
        }
        /// <summary>
        /// Address 266 in tenths of a Bar, limited to 0 to 10.
        /// </summary>
        private void btnSetupHPDev_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = "Bar";
            string rangeStr = string.Format("{0}:0~10.0{1}", Res2Str("range"), unitStr);
            SetupControllerValue(sender, unitStr, 266, 10.0, rangeStr, 0.0, 10.0);
        }
        /// <summary>
        /// Address 200 in tenths of a degree, limited to -30 to 70. A value of 5.5 maps to 55.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = "℃";
            string rangeStr = string.Format("{0}:-30.0~70.0{1}", Res2Str("range"), unitStr);
            SetupControllerValue(sender, unitStr, 200, 10.0, rangeStr, -30.0, 70.0);
        }
        /// <summary>
        /// The lower limit is 0.1 rather than 0, so a zero deviation is outside the given range.
        /// </summary>
        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = "℃";
            string rangeStr = string.Format("{0}:0.1~10.0{1}", Res2Str("range"), unitStr);
            SetupControllerValue(sender, unitStr, 203, 10.0, rangeStr, 0.1, 10.0);
        }
        /// <summary>
        /// The range text is fixed at two decimals and does not change when the scale is 10.
        /// </summary>
        private void btnSetupStep3In_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = "Bar";
            string rangeStr = string.Format("{0}:-1.00~10.00{1}", Res2Str("range"), unitStr);
            // The scale follows the LP range setting, for example 2.35 Bar becomes 235 at
            // scale 100.
            SetupControllerValue(sender, unitStr, 269, lpMultiply, rangeStr, -1.0, 10.0);
        }
        private void btnSetupStep3Out_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = "Bar";
            string rangeStr = string.Format("{0}:-1.00~10.00{1}", Res2Str("range"), unitStr);
            SetupControllerValue(sender, unitStr, 270, lpMultiply, rangeStr, -1.0, 10.0);
        }
        private void btnSetupStep4In_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = "Bar";
            string rangeStr = string.Format("{0}:-1.00~10.00{1}", Res2Str("range"), unitStr);
            SetupControllerValue(sender, unitStr, 271, lpMultiply, rangeStr, -1.0, 10.0);
        }
        private void btnSetupStep4Out_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = "Bar";
            string rangeStr = string.Format("{0}:-1.00~10.00{1}", Res2Str("range"), unitStr);
            SetupControllerValue(sender, unitStr, 272, lpMultiply, rangeStr, -1.0, 10.0);
        }
        /// <summary>
        /// Whole seconds with scale 1, so the entered number is the raw value.
        /// </summary>
        private void btnSetupMinimumTime_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:0~300{1}", Res2Str("range"), unitStr);
            SetupControllerValue(sender, unitStr, 227, 1.0, rangeStr, 0.0, 300.0);
        }
        /// <summary>
        /// Offers the two control sensor kinds, with the current value from recent_data index 4
        /// (address 204). The next frame after a change switches rows, titles and units in
        /// UpdateUI.
        /// </summary>
        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemList = new ListValueItems() { { 0, Res2Str("pressure") }, { 1, Res2Str("temper") } };
            SetupControllerListValue(sender, controller.recent_data[4], 204, true, itemList);
        }
        /// <summary>
        /// Uses ParameterSetupControllerValue rather than SetupControllerValue, with the same kind
        /// of arguments: unit, address, scale, range text and limits.
        /// </summary>
        private void btnSetupAlarmHP_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = "Bar";
            string rangeStr = string.Format("{0}:-1.0~30.0{1}", Res2Str("range"), unitStr);
            ParameterSetupControllerValue(sender, unitStr, 205, 10.0, rangeStr, -1.0, 30.0);
        }
        private void btnSetupAlarmLP_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = "Bar";
            string rangeStr = string.Format("{0}:-1.0~30.0{1}", Res2Str("range"), unitStr);
            ParameterSetupControllerValue(sender, unitStr, 206, 10.0, rangeStr, -1.0, 30.0);
        }
        private void btnSetupDischargeHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = "℃";
            string rangeStr = string.Format("{0}:0~150.0{1}", Res2Str("range"), unitStr);
            ParameterSetupControllerValue(sender, unitStr, 207, 10.0, rangeStr, 0.0, 150.0);
        }
        private void btnSetupDischargeTemper_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = "℃";
            string rangeStr = string.Format("{0}:0~150.0{1}", Res2Str("range"), unitStr);
            ParameterSetupControllerValue(sender, unitStr, 208, 10.0, rangeStr, 0.0, 150.0);
        }
        private void btnSetupInjection_Click(object sender, RoutedEventArgs e)
        {
            // Address 243 as an unused/used choice, read back from recent_data index 43.
            ListValueItems itemList = new ListValueItems() { { 0, Res2Str("unused") }, { 1, Res2Str("used") } };
            SetupControllerListValue(sender, controller.recent_data[43], 243, true, itemList);
        }
        private void btnSetupOperation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemList = new ListValueItems() { { 0, Res2Str("standard") }, { 1, Res2Str("auto") } };
            SetupControllerListValue(sender, controller.recent_data[9], 209, true, itemList);
        }
        /// <summary>
        /// The codes and labels match the mapping UpdateUI applies to address 210, so the list
        /// shows the same names the view displays.
        /// </summary>
        private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemList = new ListValueItems()
            {
                { 0, Res2Str("mitsubishi") },{ 1,Res2Str("hitachi")},{ 2,"REF"},{3,Res2Str("roltech")},
                { 4, Res2Str("fusheng") },{5,Res2Str("hanbell")},{ 6,"HSN"},{7,"CSH"}
            };
            SetupControllerListValue(sender, controller.recent_data[10], 210, true, itemList);
        }
        /// <summary>
        /// Minutes with scale 1, from 0 to 60.
        /// </summary>
        private void btnSetupRestartT_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("minute");
            string rangeStr = string.Format("{0}:0~60{1}", Res2Str("range"), unitStr);
            ParameterSetupControllerValue(sender, unitStr, 212, 1.0, rangeStr, 0.0, 60.0);
        }
        private void btnSetupDeltaOP_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:0~100{1}", Res2Str("range"), unitStr);
            ParameterSetupControllerValue(sender, unitStr, 213, 1.0, rangeStr, 0.0, 100.0);
        }
        private void btnSetupStep1T_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:0~300{1}", Res2Str("range"), unitStr);
            ParameterSetupControllerValue(sender, unitStr, 214, 1.0, rangeStr, 0.0, 300.0);
        }
        private void btnSetupStep2T_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:0~300{1}", Res2Str("range"), unitStr);
            ParameterSetupControllerValue(sender, unitStr, 215, 1.0, rangeStr, 0.0, 300.0);
        }
        private void btnSetupStep3T_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:0~300{1}", Res2Str("range"), unitStr);
            ParameterSetupControllerValue(sender, unitStr, 216, 1.0, rangeStr, 0.0, 300.0);
        }
        private void btnSetupStep4T_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:0~300{1}", Res2Str("range"), unitStr);
            ParameterSetupControllerValue(sender, unitStr, 217, 1.0, rangeStr, 0.0, 300.0);
        }
        private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = "Bar";
            string rangeStr = string.Format("{0}:-9.9~9.9{1}", Res2Str("range"), unitStr);
            ParameterSetupControllerValue(sender, unitStr, 218, 10.0, rangeStr, -9.9, 9.9);
        }
        /// <summary>
        /// Takes its unit from IsUsedControlTemper, as UpdateUI does for address 219. The scale and
        /// the ±9.9 limits are the same for both units.
        /// </summary>
        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = "Bar";
            if (IsUsedControlTemper) unitStr = "℃";
            string rangeStr = string.Format("{0}:-9.9~9.9{1}", Res2Str("range"), unitStr);
            ParameterSetupControllerValue(sender, unitStr, 219, 10.0, rangeStr, -9.9, 9.9);
        }
        /// <summary>
        /// Besides the 1 to 300 range, this passes the single extra value 0.0 with the "unused"
        /// label, and a flag saying whether the stored value at recent_data index 23 is currently
        /// 0.
        /// </summary>
        private void btnSetupAlarmLPCount_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("count");
            string rangeStr = string.Format("{0}:1~300{1}", Res2Str("range"), unitStr);
            SetupControllerValue_SingleMatchedValue(sender, unitStr, 223, 1.0, rangeStr, 1.0, 300.0, true, 0.0,
                Res2Str("unused"), controller.recent_data[23] == 0);
        }
        private void btnSetupDischargeCal_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = "℃";
            string rangeStr = string.Format("{0}:-9.9~9.9{1}", Res2Str("range"), unitStr);
            ParameterSetupControllerValue(sender, unitStr, 220, 10.0, rangeStr, -9.9, 9.9);
        }
        /// <summary>
        /// Same pattern as the LP alarm count: 1 to 250 seconds, or 0 labelled "unused". UpdateUI
        /// displays a stored 0 at address 242 as "unused".
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:1~250{1}", Res2Str("range"), unitStr);
            SetupControllerValue_SingleMatchedValue(sender, unitStr, 242, 1.0, rangeStr, 1.0, 250.0, true, 0.0,
                Res2Str("unused"), controller.recent_data[42] == 0);
        }
        private void btnSetupOilAccum_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemList = new ListValueItems() { { 0, Res2Str("unused") }, { 1, Res2Str("used") } };
            SetupControllerListValue(sender, controller.recent_data[35], 235, true, itemList);
        }
        private void btnSetupAccumTime_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:0~600{1}", Res2Str("range"), unitStr);
            ParameterSetupControllerValue(sender, unitStr, 237, 1.0, rangeStr, 0.0, 600.0);
        }
        private void btnSetupCheckTime_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:0~600{1}", Res2Str("range"), unitStr);
            ParameterSetupControllerValue(sender, unitStr, 239, 1.0, rangeStr, 0.0, 600.0);
        }
        /// <summary>
        /// The option labels are chosen the same way UpdateUI labels address 245, including the
        /// second option that depends on the protocol key. Choosing option 0 makes the next frame
        /// switch lpMultiply to 100.
        /// </summary>
        private void btnSetupPressure_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemList = new ListValueItems() { { 0, "-1~9Bar" } };
            if (controller.ProtocolKey == "SCDDC400RSTEPPRESSUREV556001")
                itemList.Add(1, "-1~50Bar");
            else
                itemList.Add(1, "-1~35Bar");
            SetupControllerListValue(sender, controller.recent_data[45], 245, true, itemList);
        }
        /// <summary>
        /// Address 246: 1 to 250 seconds, or 0 shown as "unused".
        /// </summary>
        private void btnSetupISV_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:1~250{1}", Res2Str("range"), unitStr);
            SetupControllerValue_SingleMatchedValue(sender, unitStr, 246, 1.0, rangeStr, 1.0, 250.0, true, 0.0,
                Res2Str("unused"), controller.recent_data[46] == 0);
        }
        /// <summary>
        /// Minutes from 1 to 60 with no zero option, unlike the other timer settings that allow
        /// "unused".
        /// </summary>
        private void btnSetupISV2_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("minute");
            string rangeStr = string.Format("{0}:1~60{1}", Res2Str("range"), unitStr);
            ParameterSetupControllerValue(sender, unitStr, 228, 1.0, rangeStr, 1.0, 60.0);
        }
        /// <summary>
        /// Choosing "used" makes the next frame show the OP row and start adding points to the OP
        /// graph series.
        /// </summary>
        private void btnSetupOP_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemList = new ListValueItems() { { 0, Res2Str("unused") }, { 1, Res2Str("used") } };
            SetupControllerListValue(sender, controller.recent_data[11], 211, true, itemList);
        }
        /// <summary>
        /// Address 249 in tenths of a Bar, from 1.0 to 20.0.
        /// </summary>
        private void btnSetupOPDP_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = "Bar";
            string rangeStr = string.Format("{0}:1.0~20.0{1}", Res2Str("range"), unitStr);
            ParameterSetupControllerValue(sender, unitStr, 249, 10.0, rangeStr, 1.0, 20.0);
        }
        private void btnSetupOPCal_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = "Bar";
            string rangeStr = string.Format("{0}:-9.9~9.9{1}", Res2Str("range"), unitStr);
            ParameterSetupControllerValue(sender, unitStr, 248, 10.0, rangeStr, -9.9, 9.9);
        }
        private void btnSetupAlarmOPDP_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:1~600{1}", Res2Str("range"), unitStr);
            ParameterSetupControllerValue(sender, unitStr, 250, 1.0, rangeStr, 1.0, 600.0);
        }
        /// <summary>
        /// Reads bit 0x01 of the current value at recent_data[addr - 200], which is index 51, and
        /// passes its inverse. For example, 0x01 there gives bChecked true, so false is passed
        /// along with the pressure and time labels.
        /// </summary>
        private void btnSetupStopMode_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 251;
            int bitValue = 0x01;
            bool bChecked = (controller.recent_data[addr - 200] & bitValue) > 0;
            SetupBitControl(Res2Str("stop_mode"), addr, bitValue, !bChecked, Res2Str("pressure"), Res2Str("time"), true);
        }
        /// <summary>
        /// Same word as the stop mode (address 251), but bit 0x02, with the fan and LSV labels.
        /// </summary>
        private void btnSetupDO13_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 251;
            int bitValue = 0x02;
            bool bChecked = (controller.recent_data[addr - 200] & bitValue) > 0;
            SetupBitControl("DO13", addr, bitValue, !bChecked, Res2Str("fan"), "LSV", true);
        }
        /// <summary>
        /// Each DI handler pairs address 274 + n with recent_data index 74 + n and offers 1 to 600
        /// seconds plus 0 labelled "unused", matching how UpdateUI shows these addresses.
        /// </summary>
        private void btnSetupDI1_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:1~600{1}", Res2Str("range"), unitStr);
            SetupControllerValue_SingleMatchedValue(sender, unitStr, 274, 1.0, rangeStr, 1.0, 600.0, true, 0.0,
                Res2Str("unused"), controller.recent_data[74] == 0);
        }
        private void btnSetupDI2_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:1~600{1}", Res2Str("range"), unitStr);
            SetupControllerValue_SingleMatchedValue(sender, unitStr, 275, 1.0, rangeStr, 1.0, 600.0, true, 0.0,
                Res2Str("unused"), controller.recent_data[75] == 0);
        }
        private void btnSetupDI3_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:1~600{1}", Res2Str("range"), unitStr);
            SetupControllerValue_SingleMatchedValue(sender, unitStr, 276, 1.0, rangeStr, 1.0, 600.0, true, 0.0,
                Res2Str("unused"), controller.recent_data[76] == 0);
        }
        private void btnSetupDI4_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:1~600{1}", Res2Str("range"), unitStr);
            SetupControllerValue_SingleMatchedValue(sender, unitStr, 277, 1.0, rangeStr, 1.0, 600.0, true, 0.0,
                Res2Str("unused"), controller.recent_data[77] == 0);
        }
        private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:1~600{1}", Res2Str("range"), unitStr);
            SetupControllerValue_SingleMatchedValue(sender, unitStr, 278, 1.0, rangeStr, 1.0, 600.0, true, 0.0,
                Res2Str("unused"), controller.recent_data[78] == 0);
        }
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:1~600{1}", Res2Str("range"), unitStr);
            SetupControllerValue_SingleMatchedValue(sender, unitStr, 279, 1.0, rangeStr, 1.0, 600.0, true, 0.0,
                Res2Str("unused"), controller.recent_data[79] == 0);
        }
        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:1~600{1}", Res2Str("range"), unitStr);
            SetupControllerValue_SingleMatchedValue(sender, unitStr, 280, 1.0, rangeStr, 1.0, 600.0, true, 0.0,
                Res2Str("unused"), controller.recent_data[80] == 0);
        }
        private void btnSetupDI8_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:1~600{1}", Res2Str("range"), unitStr);
            SetupControllerValue_SingleMatchedValue(sender, unitStr, 281, 1.0, rangeStr, 1.0, 600.0, true, 0.0,
                Res2Str("unused"), controller.recent_data[81] == 0);
        }
        private void btnSetupDI9_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:1~600{1}", Res2Str("range"), unitStr);
            SetupControllerValue_SingleMatchedValue(sender, unitStr, 282, 1.0, rangeStr, 1.0, 600.0, true, 0.0,
                Res2Str("unused"), controller.recent_data[82] == 0);
        }
        private void btnSetupDI10_Click(object sender, RoutedEventArgs e)
        {
            string unitStr = Res2Str("sec");
            string rangeStr = string.Format("{0}:1~600{1}", Res2Str("range"), unitStr);
            SetupControllerValue_SingleMatchedValue(sender, unitStr, 283, 1.0, rangeStr, 1.0, 600.0, true, 0.0,
                Res2Str("unused"), controller.recent_data[83] == 0);
        }

        /// <summary>
        /// Returns the view to a blank state: power image and every LED set with value 0 and mask
        /// 0, and the text blocks filled by UpdateUI emptied. Row heights, the scale fields and the
        /// graph series are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            // Called with value 0 and mask 0, the same as the LED calls below, so the power image
            // is reset without any frame byte.
            SetImagePowerButton(imgPower, 0, 0);
            ShowControl(txtRemoteStop, false);
            SetLEDForSystem(0, 0, imgOutputAlarm);
            SetLEDForSystem(0, 0, imgOutputCondenserFan1);
            SetLEDForSystem(0, 0, imgOutputCondenserFan2);
            SetLEDForSystem(0, 0, imgOutputCondenserFan3);
            SetLEDForSystem(0, 0, imgOutputCondenserFan4);
            SetLEDForSystem(0, 0, imgOutputMCC);
            SetLEDForSystem(0, 0, imgOutputMCMain);
            SetLEDForSystem(0, 0, imgOutputMCY);
            SetLEDForSystem(0, 0, imgOutputPump);
            SetLEDForSystem(0, 0, imgOutputSV1);
            SetLEDForSystem(0, 0, imgOutputSV2);
            SetLEDForSystem(0, 0, imgOutputSV3);
            SetLEDForSystem(0, 0, imgOutputSV4);
            SetLEDForSystem(0, 0, imgOutputSV5);
            SetLEDForSystem(0, 0, imgOutputSV6);

            SetLEDForSystem(0, 0, imgWarnCompOvercurrent);
            SetLEDForSystem(0, 0, imgWarnCondenser);
            SetLEDForSystem(0, 0, imgWarnControlSensor);
            SetLEDForSystem(0, 0, imgWarnDischargeHighTemper);
            SetLEDForSystem(0, 0, imgWarnDischargeSensor);
            SetLEDForSystem(0, 0, imgWarnHP);
            SetLEDForSystem(0, 0, imgWarnHPSensor);
            SetLEDForSystem(0, 0, imgWarnHPSwitch);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnLPSensor);
            SetLEDForSystem(0, 0, imgWarnOilDP);
            SetLEDForSystem(0, 0, imgWarnOilLevel);
            SetLEDForSystem(0, 0, imgWarnOPSensor);
            SetLEDForSystem(0, 0, imgWarnRefrigerant);
            SetLEDForSystem(0, 0, imgWarnReversePhase);
            SetLEDForSystem(0, 0, imgWarnWaterFlow);
            SetLEDForSystem(0, 0, imgWarnDischargeGas);
            SetLEDForSystem(0, 0, imgWarnOilDPInput);
            SetLEDForSystem(0, 0, imgWarnPump);
            SetLEDForSystem(0, 0, imgWarnOilAccum);

            // Contact-type texts from address 273 are cleared to empty rather than set to "N.O".
            UpdateTextBlock(txtCPCFO, "");
            UpdateTextBlock(txtCPCompOCR, "");
            UpdateTextBlock(txtCPHP, "");
            UpdateTextBlock(txtCPLP, "");
            UpdateTextBlock(txtCPOilDP, "");
            UpdateTextBlock(txtCPOLS, "");
            UpdateTextBlock(txtCPPump, "");
            UpdateTextBlock(txtCPRemote, "");
            UpdateTextBlock(txtCPReversePhase, "");
            UpdateTextBlock(txtCPWFS, "");
            
            // The live readings, including the control sensor title, are emptied. The next
            // UpdateUI writes the title again from address 204.
            UpdateTextBlock(txtCurControlSensor, "");
            UpdateTextBlock(txtCurControlSensorTitle, "");
            UpdateTextBlock(txtCurDischarge, "");
            UpdateTextBlock(txtCurLP, "");
            UpdateTextBlock(txtCurStep, "");
            UpdateTextBlock(txtCurOP, "");

            UpdateTextBlock(txtSetupAccumTime, "");
            UpdateTextBlock(txtSetupAlarmHP, "");
            UpdateTextBlock(txtSetupAlarmLP, "");
            UpdateTextBlock(txtSetupAlarmLPCount, "");
            UpdateTextBlock(txtSetupCheckTime, "");
            UpdateTextBlock(txtSetupCompType, "");
            UpdateTextBlock(txtSetupControlSensor, "");
            UpdateTextBlock(txtSetupDeltaOP, "");
            UpdateTextBlock(txtSetupDischargeCal, "");
            UpdateTextBlock(txtSetupDischargeHighTemper, "");
            UpdateTextBlock(txtSetupDischargeTemper, "");
            UpdateTextBlock(txtSetupHP, "");
            UpdateTextBlock(txtSetupHPCal, "");
            UpdateTextBlock(txtSetupHPCalTitle, "");
            UpdateTextBlock(txtSetupHPDev, "");
            UpdateTextBlock(txtSetupInjection, "");
            UpdateTextBlock(txtSetupISV, "");
            UpdateTextBlock(txtSetupLP, "");
            UpdateTextBlock(txtSetupLPCal, "");
            UpdateTextBlock(txtSetupMinimumTime, "");
            UpdateTextBlock(txtSetupOilAccum, "");
            UpdateTextBlock(txtSetupOperation, "");
            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupPressure, "");
            UpdateTextBlock(txtSetupRestartT, "");
            UpdateTextBlock(txtSetupStep1T, "");
            UpdateTextBlock(txtSetupStep2T, "");
            UpdateTextBlock(txtSetupStep3In, "");
            UpdateTextBlock(txtSetupStep3Out, "");
            UpdateTextBlock(txtSetupStep3T, "");
            UpdateTextBlock(txtSetupStep4In, "");
            UpdateTextBlock(txtSetupStep4Out, "");
            UpdateTextBlock(txtSetupStep4T, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperDev, "");
            UpdateTextBlock(txtSetupISV2, "");
            UpdateTextBlock(txtSetupOP, "");
            UpdateTextBlock(txtSetupOPCal, "");
            UpdateTextBlock(txtSetupOPDP, "");
            UpdateTextBlock(txtSetupAlarmOPDP, "");
            UpdateTextBlock(txtSetupDO13, "");
            UpdateTextBlock(txtSetupStopMode, "");

            UpdateTextBlock(txtSetupDI1, "");
            UpdateTextBlock(txtSetupDI2, "");
            UpdateTextBlock(txtSetupDI3, "");
            UpdateTextBlock(txtSetupDI4, "");
            UpdateTextBlock(txtSetupDI5, "");
            UpdateTextBlock(txtSetupDI6, "");
            UpdateTextBlock(txtSetupDI7, "");
            UpdateTextBlock(txtSetupDI8, "");
            UpdateTextBlock(txtSetupDI9, "");
            UpdateTextBlock(txtSetupDI10, "");
        }
    }
}
