/*
 * Shows one cooler controller's settings, status flags and live readings, drawing those readings
 * on a three-line trend graph, and lets the user change its settings. UpdateUI takes a raw
 * register buffer and reads values by address through CalAddress. It writes them into text blocks
 * and LEDs, then queues the three live readings to the graph on the plotter's dispatcher. It first
 * caches the pressure-range scale and the control-sensor mode in fields, and both the rest of
 * UpdateUI and the click handlers read those cached values, so the handlers act on whatever the
 * latest buffer reported. Each click handler passes a register address with a unit, scale and
 * limits, or with a list of choices, to BaseDetailView helpers, and InitializeUI blanks the text
 * and LEDs without touching the graph.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Common;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Util;
using XProtocol.SetupWindows;
using System.Windows.Media.Animation;
using Microsoft.Research.DynamicDataDisplay;
using System.Windows.Media;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCCoolerStepPressureV553.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCCoolerStepPressureV553 : BaseDetailView
    {
        // Temper Graph
        ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;
        /// <summary>
        /// The three trend series, filled in step: col1 takes the current LP reading, col2 the HP
        /// or control-temperature reading, and col3 the discharge temperature.
        /// UpdateRealtimeGraphCall adds to and trims all three together, so items at the same index
        /// share one timestamp.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2 = null;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3 = null;

        // LP Multiply
        double lpMultiply = 10.0;
        /// <summary>
        /// lpMultiply and lpDecimalPlace are the divisor and the shown decimals for LP-scaled
        /// values: setup LP, current LP and the step 3/4 in/out thresholds. UpdateUI sets the pair
        /// from address 245, choosing 100 and 2 places when it is 0 and otherwise 10 and 1 place.
        /// The LP click handlers pass lpMultiply as their scale, so before the first buffer arrives
        /// they use the defaults 10 and 1.
        /// </summary>
        int lpDecimalPlace = 1;
        // Control Sensor Used Temperature
        bool IsUsedControlTemper = false;

        /// <summary>
        /// Builds the view and its graph without assigning a controller or showing a controller
        /// name.
        /// </summary>
        public DV_SCCoolerStepPressureV553()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Stores the controller that the click handlers read current values from, and shows its
        /// name before the graph is built.
        /// </summary>
        public DV_SCCoolerStepPressureV553(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// Creates the three series, each bound to its own collection, with its own color, a
        /// thickness of 2 and a localized legend name. The order of the AddLineGraph calls matches
        /// col1, col2 and col3.
        /// </summary>
        private void Init()
        {
            // Create Graph Colors
            System.Windows.Media.Color[] strokeColor = new System.Windows.Media.Color[3];
            // One color per series, index-aligned with rtgraph_col1 to rtgraph_col3.
            strokeColor[0] = System.Windows.Media.Color.FromRgb(255, 161, 0);
            strokeColor[1] = System.Windows.Media.Color.FromRgb(75, 250, 6);
            strokeColor[2] = System.Windows.Media.Color.FromRgb(255, 3, 199);


            // Temper Graph
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), strokeColor[0], 2, Res2Str("lp"));
            // The second series carries the HP pressure in pressure mode and the control
            // temperature in temperature mode, so its legend names both.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), strokeColor[1], 2, Res2Str("hp") + "/" + Res2Str("control_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), strokeColor[2], 2, Res2Str("discharge_temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps the given collection, which is the same instance UpdateRealtimeGraphCall later
        /// adds to and trims. Each item becomes one point: x is its Date converted by dateAxis, and
        /// y is its Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> res = new EnumerableDataSource<RealtimeGraphItem>(rates);
            res.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            res.SetYMapping(ci => ci.Rate);
            return res;
        }

        /// <summary>
        /// Decodes one controller buffer into the view. Only null and empty buffers are rejected;
        /// the reads at fixed addresses assume the buffer is long enough. The pressure range and
        /// control-sensor mode are decided first because later lines in this call format values
        /// with them. The three live values gathered under Current Value go to the graph at the
        /// end.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            short iTemp;
            ushort uiTemp;
            string msg = string.Empty;

            // Values kept for the trend graph. curHP is filled from address 254, the value shown
            // as current LP.
            double curHP = 0.0;
            double curControlSensor = 0.0;
            double curDischarge = 0.0;

            // Set only when the compressor type at address 210 is 0. It changes how the step code
            // at address 257 is shown.
            bool isMitsubish = false;
            #region "Setup Value"

            // Address 245 selects the pressure range and with it the LP scale. Example: a raw LP
            // of 150 reads 1.50Bar when 245 is 0 and 15.0Bar otherwise.
            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 245);
            if (uiTemp == 0)
            {
                lpMultiply = 100.0;
                lpDecimalPlace = 2;

                UpdateTextBlock(txtSetupPressure, "-1~9Bar");
            }
            else
            {
                lpMultiply = 10.0;
                lpDecimalPlace = 1;

                UpdateTextBlock(txtSetupPressure, "-1~35Bar");
            }

            iTemp = CalAddress.mGetConverterAddrToInt16(data, 200);
            // Most values are stored as integers in tenths, so a raw 235 shows as 23.5℃.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", iTemp * 0.1));

            iTemp = CalAddress.mGetConverterAddrToInt16(data, 202);
            // The interpolated string builds the format first: with lpDecimalPlace 2 it becomes
            // "{0:F2}Bar". string.Format then fills it, so a raw -50 divided by 100 shows
            // -0.50Bar.
            UpdateTextBlock(txtSetupLP, string.Format($"{{0:F{lpDecimalPlace}}}Bar", iTemp / lpMultiply));

            iTemp = CalAddress.mGetConverterAddrToInt16(data, 203);
            UpdateTextBlock(txtSetupTemperDev, string.Format("{0:F1}℃", iTemp * 0.1));

            // Address 204 picks the control sensor: 0 means pressure and any other value
            // temperature. A row height of 0 hides a settings row and 40 shows it, so each branch
            // decides which rows are visible.
            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 204);
            if (uiTemp == 0)
            {
                uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 209);
                // In pressure mode the operation setting at 209 also decides the layout. When it
                // is 0, rows 1 and 3 are shown, row 2 is hidden and the start-deviation button is
                // visible. Otherwise all three pressure rows are shown and the button is hidden.
                // The temperature row stays hidden either way.
                if (uiTemp == 0)
                {
                    SetRowDefinitionHeight(rdfSetupPressure1, 40, GridUnitType.Pixel);
                    SetRowDefinitionHeight(rdfSetupPressure3, 40, GridUnitType.Pixel);
                    SetRowDefinitionHeight(rdfSetupPressure2, 0, GridUnitType.Pixel);
                    SetRowDefinitionHeight(rdfSetupTemper, 0, GridUnitType.Pixel);

                    ShowControl(btnSetupStartdev, true);
                }
                else
                {
                    SetRowDefinitionHeight(rdfSetupPressure1, 40, GridUnitType.Pixel);
                    SetRowDefinitionHeight(rdfSetupPressure2, 40, GridUnitType.Pixel);
                    SetRowDefinitionHeight(rdfSetupPressure3, 40, GridUnitType.Pixel);
                    SetRowDefinitionHeight(rdfSetupTemper, 0, GridUnitType.Pixel);

                    ShowControl(btnSetupStartdev, false);
                }

                UpdateTextBlock(txtSetupControlSensor, Res2Str("pressure"));
                UpdateTextBlock(txtCurControlSensorTitle, "HP");
                UpdateTextBlock(txtSetupHPCalTitle, Res2Str("hp_cal"));

                // IsUsedControlTemper must be set before the calibration at 219 and the current
                // value at 255 are formatted below, and btnSetupHPCal_Click reads it for its unit.
                // If these lines moved after those reads, they would use the previous buffer's
                // mode.
                IsUsedControlTemper = false;

                // Address 201 holds the same setting in both modes; only its unit changes, Bar
                // here and ℃ in the temperature branch.
                iTemp = CalAddress.mGetConverterAddrToInt16(data, 201);
                UpdateTextBlock(txtSetupHP, string.Format("{0:F1}Bar", iTemp * 0.1));
            }
            else
            {
                // Temperature mode hides every pressure row and shows only the temperature row.
                // btnSetupStartdev keeps whatever visibility the last pressure-mode buffer gave
                // it, because this branch does not call ShowControl.
                SetRowDefinitionHeight(rdfSetupPressure1, 0, GridUnitType.Pixel);
                SetRowDefinitionHeight(rdfSetupPressure2, 0, GridUnitType.Pixel);
                SetRowDefinitionHeight(rdfSetupPressure3, 0, GridUnitType.Pixel);
                SetRowDefinitionHeight(rdfSetupTemper, 40, GridUnitType.Pixel);

                UpdateTextBlock(txtSetupControlSensor, Res2Str("temper"));
                UpdateTextBlock(txtCurControlSensorTitle, Res2Str("control_temper"));
                UpdateTextBlock(txtSetupHPCalTitle, Res2Str("control_sensor_cal"));

                IsUsedControlTemper = true;

                iTemp = CalAddress.mGetConverterAddrToInt16(data, 201);
                UpdateTextBlock(txtSetupHP, string.Format("{0:F1}℃", iTemp * 0.1));
            }

            iTemp = CalAddress.mGetConverterAddrToInt16(data, 205);
            UpdateTextBlock(txtSetupAlarmHP, string.Format("{0:F1}Bar", iTemp * 0.1));

            iTemp = CalAddress.mGetConverterAddrToInt16(data, 206);
            UpdateTextBlock(txtSetupAlarmLP, string.Format("{0:F1}Bar", iTemp * 0.1));

            iTemp = CalAddress.mGetConverterAddrToInt16(data, 207);
            UpdateTextBlock(txtSetupDischargeHighTemper, string.Format("{0:F1}℃", iTemp * 0.1));

            iTemp = CalAddress.mGetConverterAddrToInt16(data, 208);
            UpdateTextBlock(txtSetupDischargeTemper, string.Format("{0:F1}℃", iTemp * 0.1));

            // 0 shows standard and any other value auto; btnSetupOperation_Click offers the codes
            // 0 and 1.
            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 209);
            if (uiTemp == 0) UpdateTextBlock(txtSetupOperation, Res2Str("standard"));
            else UpdateTextBlock(txtSetupOperation, Res2Str("auto"));

            // Compressor type codes 0 to 7 match the list in btnSetupCompType_Click. A code above
            // 7 leaves msg as the empty string it started with, so the text block is cleared.
            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 210);
            if (uiTemp == 0)
            {
                msg = Res2Str("mitsubishi");
                isMitsubish = true;
            }
            else if (uiTemp == 1) msg = Res2Str("hitachi");
            else if (uiTemp == 2) msg = "REF";
            else if (uiTemp == 3) msg = Res2Str("roltech");
            else if (uiTemp == 4) msg = Res2Str("fusheng");
            else if (uiTemp == 5) msg = Res2Str("hanbell");
            else if (uiTemp == 6) msg = "HSN";
            else if (uiTemp == 7) msg = "CSH";
            UpdateTextBlock(txtSetupCompType, msg);

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 212);
            // Plain integer settings are shown with a localized unit suffix, e.g. a raw 5 becomes
            // 5 followed by the minute text.
            UpdateTextBlock(txtSetupRestartT, string.Format("{0}{1}", uiTemp, Res2Str("minute")));

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 213);
            UpdateTextBlock(txtSetupDeltaOP, string.Format("{0}{1}", uiTemp, Res2Str("sec")));

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 214);
            UpdateTextBlock(txtSetupStep1T, string.Format("{0}{1}", uiTemp, Res2Str("sec")));

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 215);
            UpdateTextBlock(txtSetupStep2T, string.Format("{0}{1}", uiTemp, Res2Str("sec")));

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 216);
            UpdateTextBlock(txtSetupStep3T, string.Format("{0}{1}", uiTemp, Res2Str("sec")));

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(txtSetupStep4T, string.Format("{0}{1}", uiTemp, Res2Str("sec")));

            // Calibration offsets are read as signed bytes through
            // mGetConverterAddrToSByteIgnoreHighBit and scaled by 0.1, so a value of -5 shows
            // -0.5Bar.
            sbyte sTemp = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 218);
            UpdateTextBlock(txtSetupLPCal, string.Format("{0:F1}Bar", sTemp * 0.1));

            sTemp = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 219);
            // The HP calibration unit follows the control-sensor mode decided above.
            if (IsUsedControlTemper) UpdateTextBlock(txtSetupHPCal, string.Format("{0:F1}℃", sTemp * 0.1));
            else UpdateTextBlock(txtSetupHPCal, string.Format("{0:F1}Bar", sTemp * 0.1));

            sTemp = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 220);
            UpdateTextBlock(txtSetupDischargeCal, string.Format("{0:F1}℃", sTemp * 0.1));

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 223);
            UpdateTextBlock(txtSetupAlarmLPCount, string.Format("{0}{1}", uiTemp, Res2Str("count")));

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 227);
            UpdateTextBlock(txtSetupMinimumTime, string.Format("{0}{1}", uiTemp, Res2Str("sec")));

            // 0 and 1 map to unused and used, the two choices btnSetupOilAccum_Click offers.
            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (uiTemp == 0) msg = Res2Str("unused");
            else if (uiTemp == 1) msg = Res2Str("used");
            UpdateTextBlock(txtSetupOilAccum, msg);

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 237);
            UpdateTextBlock(txtSetupAccumTime, string.Format("{0}{1}", uiTemp, Res2Str("sec")));

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 239);
            UpdateTextBlock(txtSetupCheckTime, string.Format("{0}{1}", uiTemp, Res2Str("sec")));

            // 0 means the function is off and shows unused; any other value is a time in seconds.
            // The matching click handler passes 0 separately with the same unused label.
            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 242);
            if (uiTemp == 0) msg = Res2Str("unused");
            else msg = string.Format("{0}{1}", uiTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupOutageRecovery, msg);

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 243);
            if (uiTemp == 0) msg = Res2Str("unused");
            else if (uiTemp == 1) msg = Res2Str("used");
            UpdateTextBlock(txtSetupInjection, msg);

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 246);
            if (uiTemp == 0) msg = Res2Str("unused");
            else msg = string.Format("{0}{1}", uiTemp, Res2Str("sec"));
            UpdateTextBlock(txtSetupISV, msg);
            #endregion

            #region "Power"
            // The power state is one byte, taken one past the start position that
            // mGetConverterAddressPos returns for address 248. SetImagePowerButton receives that
            // byte with mask 1, and bit 0x10 of the same byte controls the remote-stop text.
            // Example: a byte of 0x11 sets both bit 0x01 and the remote-stop bit.
            int iPos = CalAddress.mGetConverterAddressPos(248) + 1;
            SetImagePowerButton(imgPower, data[iPos], 1);

            // remote stop
            ShowControl(txtRemoteStop, ((data[iPos] & 0x10) > 0));
            #endregion

            #region "Warning"
            // Sixteen warning flags come from two adjacent bytes of address 249. The byte at iPos
            // carries the first eight, and after iPos-- the byte before it carries the next eight.
            // Each call passes one single-bit mask from 1 to 128.
            iPos = CalAddress.mGetConverterAddressPos(249) + 1;

            SetLEDForWarning(data[iPos], 1, imgWarnHP);
            SetLEDForWarning(data[iPos], 2, imgWarnLP);
            SetLEDForWarning(data[iPos], 4, imgWarnCondenser);
            SetLEDForWarning(data[iPos], 8, imgWarnWaterFlow);
            SetLEDForWarning(data[iPos], 16, imgWarnCompOvercurrent);
            SetLEDForWarning(data[iPos], 32, imgWarnOilDP);
            SetLEDForWarning(data[iPos], 64, imgWarnLPSensor);
            SetLEDForWarning(data[iPos], 128, imgWarnHPSensor);
            iPos--;
            SetLEDForWarning(data[iPos], 1, imgWarnOPSensor);
            SetLEDForWarning(data[iPos], 2, imgWarnControlSensor);
            SetLEDForWarning(data[iPos], 4, imgWarnDischargeSensor);
            SetLEDForWarning(data[iPos], 8, imgWarnRefrigerant);
            SetLEDForWarning(data[iPos], 16, imgWarnHPSwitch);
            SetLEDForWarning(data[iPos], 32, imgWarnOilLevel);
            SetLEDForWarning(data[iPos], 64, imgWarnReversePhase);
            SetLEDForWarning(data[iPos], 128, imgWarnDischargeHighTemper);
            #endregion

            #region "Output"

            // Output flags are eight bits in the byte for address 250 and seven bits (masks 1 to
            // 64) in the byte for 251. Each byte is read one past the position
            // mGetConverterAddressPos returns.
            iPos = CalAddress.mGetConverterAddressPos(250) + 1;
            SetLEDForSystem(data[iPos], 1, imgOutputMCMain);
            SetLEDForSystem(data[iPos], 2, imgOutputMCY);
            SetLEDForSystem(data[iPos], 4, imgOutputMCC);
            SetLEDForSystem(data[iPos], 8, imgOutputSV1);
            SetLEDForSystem(data[iPos], 16, imgOutputSV2);
            SetLEDForSystem(data[iPos], 32, imgOutputSV3);
            SetLEDForSystem(data[iPos], 64, imgOutputSV4);
            SetLEDForSystem(data[iPos], 128, imgOutputSV5);

            iPos = CalAddress.mGetConverterAddressPos(251) + 1;
            SetLEDForSystem(data[iPos], 1, imgOutputSV6);
            SetLEDForSystem(data[iPos], 2, imgOutputCondenserFan1);
            SetLEDForSystem(data[iPos], 4, imgOutputCondenserFan2);
            SetLEDForSystem(data[iPos], 8, imgOutputCondenserFan3);
            SetLEDForSystem(data[iPos], 16, imgOutputCondenserFan4);
            SetLEDForSystem(data[iPos], 32, imgOutputPump);
            SetLEDForSystem(data[iPos], 64, imgOutputAlarm);

            // Word 265 holds one contact-type bit per input, bits 0 to 9. A set bit shows N.C and
            // a clear bit N.O. Example: 0x0005 gives N.C for compressor OCR and HP, and N.O for
            // LP.
            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 265);
            UpdateTextBlock(txtCPCompOCR, ((uiTemp & 0x0001) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPLP, ((uiTemp & 0x0002) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHP, ((uiTemp & 0x0004) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPOLS, ((uiTemp & 0x0008) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPWFS, ((uiTemp & 0x0010) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPPump, ((uiTemp & 0x0020) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPReversePhase, ((uiTemp & 0x0040) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPCFO, ((uiTemp & 0x0080) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPRemote, ((uiTemp & 0x0100) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPOilDP, ((uiTemp & 0x0200) > 0) ? "N.C" : "N.O");

            #endregion

            #region "Current Value"

            // Current LP uses the range-dependent scale set at the top of this call. curHP keeps
            // the value for the first graph series.
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 254);
            curHP = iTemp / lpMultiply;
            UpdateTextBlock(txtCurLP, string.Format($"{{0:F{lpDecimalPlace}}}Bar", curHP));

            iTemp = CalAddress.mGetConverterAddrToInt16(data, 255);
            // Address 255 is always divided by 10; only the unit follows the control-sensor mode.
            curControlSensor = iTemp * 0.1;
            if (IsUsedControlTemper) UpdateTextBlock(txtCurControlSensor, string.Format("{0:F1}℃", curControlSensor));
            else UpdateTextBlock(txtCurControlSensor, string.Format("{0:F1}Bar", curControlSensor));

            iTemp = CalAddress.mGetConverterAddrToInt16(data, 256);
            curDischarge = iTemp * 0.1;
            UpdateTextBlock(txtCurDischarge, string.Format("{0:F1}℃", curDischarge));

            // Step code 0 shows waiting and 4 shows 100%. For codes 1 to 3 the text depends on the
            // compressor type decoded above: type 0 shows running, 40% and 70%, while other types
            // show 25%, 50% and 75%.
            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 257);
            if (uiTemp == 0) msg = Res2Str("waiting");
            else if (uiTemp == 1)
            {
                if (isMitsubish) msg = Res2Str("running");
                else msg = "25%";
            }
            else if (uiTemp == 2)
            {
                if (isMitsubish) msg = "40%";
                else msg = "50%";
            }
            else if (uiTemp == 3)
            {
                if (isMitsubish) msg = "70%";
                else msg = "75%";
            }
            else if (uiTemp == 4) msg = "100%";

            UpdateTextBlock(txtCurStep, msg);

            // Addresses 258 and 260 sit in the Current Value region but fill settings text blocks.
            // Both are tenths of a bar, matching the scale of 10 their click handlers pass.
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 258);
            UpdateTextBlock(txtSetupHPDev, string.Format("{0:F1}Bar", iTemp * 0.1));

            iTemp = CalAddress.mGetConverterAddrToInt16(data, 260);
            UpdateTextBlock(txtSetupStartdev, string.Format("{0:F1}Bar", iTemp * 0.1));

            iTemp = CalAddress.mGetConverterAddrToInt16(data, 261);
            // The step 3 and 4 thresholds use the LP scale, so they switch between two and one
            // decimal places with address 245.
            UpdateTextBlock(txtSetupStep3In, string.Format("{0:F" + lpDecimalPlace + "}Bar", iTemp / lpMultiply));

            iTemp = CalAddress.mGetConverterAddrToInt16(data, 262);
            UpdateTextBlock(txtSetupStep3Out, string.Format($"{{0:F{lpDecimalPlace}}}Bar", iTemp / lpMultiply));

            iTemp = CalAddress.mGetConverterAddrToInt16(data, 263);
            UpdateTextBlock(txtSetupStep4In, string.Format($"{{0:F{lpDecimalPlace}}}Bar", iTemp / lpMultiply));

            iTemp = CalAddress.mGetConverterAddrToInt16(data, 264);
            UpdateTextBlock(txtSetupStep4Out, string.Format($"{{0:F{lpDecimalPlace}}}Bar", iTemp / lpMultiply));

            // Ten DI delay settings sit at addresses 266 to 275. 0 shows unused; otherwise the
            // value is seconds. Their click handlers read controller.recent_data[66] to [75], the
            // same addresses minus 200.
            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 266);
            if (uiTemp == 0) UpdateTextBlock(txtSetupDI1, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI1, string.Format("{0}{1}",uiTemp, Res2Str("sec")));

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 267);
            if (uiTemp == 0) UpdateTextBlock(txtSetupDI2, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI2, string.Format("{0}{1}", uiTemp, Res2Str("sec")));

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 268);
            if (uiTemp == 0) UpdateTextBlock(txtSetupDI3, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI3, string.Format("{0}{1}", uiTemp, Res2Str("sec")));

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 269);
            if (uiTemp == 0) UpdateTextBlock(txtSetupDI4, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI4, string.Format("{0}{1}", uiTemp, Res2Str("sec")));

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 270);
            if (uiTemp == 0) UpdateTextBlock(txtSetupDI5, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI5, string.Format("{0}{1}", uiTemp, Res2Str("sec")));

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 271);
            if (uiTemp == 0) UpdateTextBlock(txtSetupDI6, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI6, string.Format("{0}{1}", uiTemp, Res2Str("sec")));

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 272);
            if (uiTemp == 0) UpdateTextBlock(txtSetupDI7, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI7, string.Format("{0}{1}", uiTemp, Res2Str("sec")));

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 273);
            if (uiTemp == 0) UpdateTextBlock(txtSetupDI8, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI8, string.Format("{0}{1}", uiTemp, Res2Str("sec")));

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 274);
            if (uiTemp == 0) UpdateTextBlock(txtSetupDI9, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI9, string.Format("{0}{1}", uiTemp, Res2Str("sec")));

            uiTemp = CalAddress.mGetConverterAddrToUInt16(data, 275);
            if (uiTemp == 0) UpdateTextBlock(txtSetupDI10, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI10, string.Format("{0}{1}", uiTemp, Res2Str("sec")));
            #endregion

            // The graph is updated after all text. This call only queues the work, so UpdateUI can
            // return before the points are added.
            UpdateRealtimeGraph(curHP, curControlSensor, curDischarge);
        }

        /// <summary>
        /// Signature used to marshal the three graph values to the plotter's dispatcher.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3);

        /// <summary>
        /// Queues UpdateRealtimeGraphCall on the plotter's dispatcher with BeginInvoke. The bound
        /// collections are therefore changed on the thread that owns the plotter, and the caller
        /// does not wait. Each UpdateUI call queues one such operation.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3);
        }

        /// <summary>
        /// Trims points older than the graph window, then appends one timestamped point to each
        /// series. The window is RealtimeGraphWidth times 60 seconds, so a width of 5 keeps about
        /// 300 seconds. Exceptions are logged and swallowed, so a failed update leaves the series
        /// as they were at the failure and later calls still run.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3)
        {
            DateTime date = DateTime.Now;

            try
            {
                // Only series 1 is checked for age. Because the three series are appended
                // together, removing index 0 from each keeps them aligned. The loop stops at the
                // first point still inside the window, since points are kept in strictly
                // increasing time.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem it = rtgraph_col1[0];
                    // Age is measured against DateTime.Now at each check, not against the date
                    // captured above.
                    if ((DateTime.Now - it.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                        if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                        if (rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }

                // A point whose time is not later than the last one is dropped for all three
                // series, so x values stay strictly increasing. Two updates landing in the same
                // clock tick add only one point.
                if (rtgraph_col1.Count > 0)
                {
                    var item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (date <= item.Date) return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = date, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = date, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem { Date = date, Rate = value3 });
            }
            catch (Exception ex)
            {
                Logging.PrintLog("UpdateRealtimeGraph::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #region "Image Click"
        /// <summary>
        /// Power toggle. Without a controller it shows an error and writes nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Passes the stored value for address 248 from recent_data[48] (address minus 200),
            // cast to ushort, with mask 1.
            SetupChangePowerValue(248, (ushort)controller.recent_data[48], 1);
        }

        #endregion


        /// <summary>
        /// The scale each handler passes is the inverse of the factor UpdateUI uses to show that
        /// address: 201 is shown as raw times 0.1, so the handler passes 10. The range string is
        /// only display text; the numeric limits are the last two arguments.
        /// </summary>
        private void btnSetupHP_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar";

            string range = string.Format("{0}:0~30.0{1}", Res2Str("range"), unit);

            SetupControllerValue(sender, unit, 201, 10, range, 0.0, 30.0);
        }

        /// <summary>
        /// LP limits are -1.0 to 10.0 in both pressure ranges. Only the shown decimals and the
        /// scale follow the cached lpDecimalPlace and lpMultiply, so the scale is the one from the
        /// latest buffer.
        /// </summary>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar";
            string range = string.Empty;
            if (lpDecimalPlace > 1) range = string.Format("{0}:-1.00~10.00{1}", Res2Str("range"), unit);
            else range = string.Format("{0}:-1.0~10.0{1}", Res2Str("range"), unit);

            SetupControllerValue(sender, unit, 202, lpMultiply, range, -1.0, 10.0);
        }

        private void btnSetupHPDev_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar";

            string range = string.Format("{0}:0~10.0{1}", Res2Str("range"), unit);

            SetupControllerValue(sender, unit, 258, 10, range, 0.0, 10.0);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";

            string range = string.Format("{0}:-30.0~70.0{1}", Res2Str("range"), unit);

            SetupControllerValue(sender, unit, 200, 10, range, -30.0, 70.0);
        }

        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";

            string range = string.Format("{0}:0.1~10.0{1}", Res2Str("range"), unit);

            SetupControllerValue(sender, unit, 203, 10, range, 0.1, 10.0);
        }

        /// <summary>
        /// The step 3 and 4 thresholds share the cached LP scale, as in btnSetupLP_Click.
        /// </summary>
        private void btnSetupStep3In_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar";

            string range = string.Format("{0}:-1.00~10.00{1}", Res2Str("range"), unit);

            SetupControllerValue(sender, unit, 261, lpMultiply, range, -1.0, 10.0);
        }

        private void btnSetupStep3Out_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar";

            string range = string.Format("{0}:-1.00~10.00{1}", Res2Str("range"), unit);

            SetupControllerValue(sender, unit, 262, lpMultiply, range, -1.0, 10.0);
        }

        private void btnSetupStep4In_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar";

            string range = string.Format("{0}:-1.00~10.00{1}", Res2Str("range"), unit);

            SetupControllerValue(sender, unit, 263, lpMultiply, range, -1.0, 10.0);
        }

        private void btnSetupStep4Out_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar";

            string range = string.Format("{0}:-1.00~10.00{1}", Res2Str("range"), unit);

            SetupControllerValue(sender, unit, 264, lpMultiply, range, -1.0, 10.0);
        }

        /// <summary>
        /// A scale of 1 stores whole seconds, matching how UpdateUI prints address 227.
        /// </summary>
        private void btnSetupMinimumTime_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");

            string range = string.Format("{0}:0~300{1}", Res2Str("range"), unit);

            SetupControllerValue(sender, unit, 227, 1, range, 0, 300.0);
        }

        /// <summary>
        /// List settings pass the current stored value from controller.recent_data at the address
        /// minus 200, e.g. 204 maps to index 4. The list keys must match the codes UpdateUI decodes
        /// for the same address.
        /// </summary>
        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("pressure"));
            items.Add(1, Res2Str("temper"));

            SetupControllerListValue(sender, controller.recent_data[4], 204, true, items);
        }

        /// <summary>
        /// Alarm, temperature, timing and calibration settings go through
        /// ParameterSetupControllerValue rather than SetupControllerValue. They use the same tenths
        /// or unit scale that UpdateUI uses to show them.
        /// </summary>
        private void btnSetupAlarmHP_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar";

            string range = string.Format("{0}:-1.0~30.0{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 205, 10.0, range, -1.0, 30.0);
        }

        private void btnSetupAlarmLP_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar";

            string range = string.Format("{0}:-1.0~30.0{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 206, 10.0, range, -1.0, 30.0);
        }

        private void btnSetupDischargeHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";

            string range = string.Format("{0}:0~150.0{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 207, 10.0, range, 0.0, 150.0);
        }

        private void btnSetupDischargeTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";

            string range = string.Format("{0}:0~150.0{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 208, 10.0, range, 0.0, 150.0);
        }

        private void btnSetupInjection_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Key 0 is unused and key 1 used, as UpdateUI shows address 243.
            SetupControllerListValue(sender, controller.recent_data[43], 243, true, items);
        }

        private void btnSetupOperation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("standard"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[9], 209, true, items);
        }

        /// <summary>
        /// Keys 0 to 7 and their texts must stay in step with the decoding in UpdateUI, which also
        /// treats key 0 specially when showing the step.
        /// </summary>
        private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("mitsubishi"));
            items.Add(1, Res2Str("hitachi"));
            items.Add(2, "REF");
            items.Add(3, Res2Str("roltech"));
            items.Add(4, Res2Str("fusheng"));
            items.Add(5, Res2Str("hanbell"));
            items.Add(6, "HSN");
            items.Add(7, "CSH");

            SetupControllerListValue(sender, controller.recent_data[10], 210, true, items);
        }

        private void btnSetupRestartT_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("minute");

            string range = string.Format("{0}:0~60{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 212, 1, range, 0.0, 60.0);
        }

        private void btnSetupDeltaOP_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");

            string range = string.Format("{0}:0~100{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 213, 1, range, 0.0, 100.0);
        }

        private void btnSetupStep1T_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");

            string range = string.Format("{0}:0~300{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 214, 1, range, 0.0, 300.0);
        }

        private void btnSetupStep2T_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");

            string range = string.Format("{0}:0~300{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 215, 1, range, 0.0, 300.0);
        }

        private void btnSetupStep3T_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");

            string range = string.Format("{0}:0~300{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 216, 1, range, 0.0, 300.0);
        }

        private void btnSetupStep4T_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");

            string range = string.Format("{0}:0~300{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 217, 1, range, 0.0, 300.0);
        }

        private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar";

            string range = string.Format("{0}:-9.9~9.9{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 218, 10.0, range, -9.9, 9.9);
        }

        /// <summary>
        /// The unit follows the cached control-sensor mode, matching how UpdateUI shows address
        /// 219.
        /// </summary>
        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar";
            if (IsUsedControlTemper) unit = "℃";

            string range = string.Format("{0}:-9.9~9.9{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 219, 10.0, range, -9.9, 9.9);
        }

        /// <summary>
        /// Counts run from 1 to 300, with 0 passed separately under the unused label. The last
        /// argument tells whether the stored value at recent_data[23] is currently 0.
        /// </summary>
        private void btnSetupAlarmLPCount_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("count");

            string range = string.Format("{0}:1~300{1}", Res2Str("range"), unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, 223, 1, range, 1.0, 300.0, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSetupDischargeCal_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";

            string range = string.Format("{0}:-9.9~9.9{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 220, 10.0, range, -9.9, 9.9);
        }

        /// <summary>
        /// Seconds run from 1 to 250, or 0 under the unused label, which is the text UpdateUI shows
        /// for a stored 0 at address 242.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");

            string range = string.Format("{0}:1~250{1}", Res2Str("range"), unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, 242, 1, range, 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[42] == 0);
        }

        private void btnSetupOilAccum_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[35], 235, true, items);
        }

        private void btnSetupAccumTime_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");

            string range = string.Format("{0}:0~600{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 237, 1, range, 0.0, 600.0);
        }

        private void btnSetupCheckTime_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");

            string range = string.Format("{0}:0~600{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 239, 1, range, 0.0, 600.0);
        }

        /// <summary>
        /// A new choice here changes the LP scale the next time UpdateUI runs. 0 is -1~9Bar and 1
        /// is -1~35Bar, the same texts UpdateUI shows.
        /// </summary>
        private void btnSetupPressure_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "-1~9Bar");
            items.Add(1, "-1~35Bar");

            SetupControllerListValue(sender, controller.recent_data[45], 245, true, items);
        }

        private void btnSetupISV_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");

            string range = string.Format("{0}:1~250{1}", Res2Str("range"), unit);

            // Same pattern as outage recovery: 1 to 250 seconds, or 0 under the unused label that
            // UpdateUI shows for a stored 0 at address 246.
            SetupControllerValue_SingleMatchedValue(sender, unit, 246, 1, range, 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[46] == 0);
        }

        /// <summary>
        /// Start deviation at address 260, in tenths of a bar. UpdateUI shows this button only in
        /// pressure mode with standard operation.
        /// </summary>
        private void btnSetupStartdev_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar";

            string range = string.Format("{0}:0.0~10.0{1}", Res2Str("range"), unit);

            SetupControllerValue(sender, unit, 260, 10, range, 0.0, 10.0);
        }

        /// <summary>
        /// DI delay: 1 to 600 seconds, or 0 under the unused label, matching UpdateUI's text for a
        /// stored 0.
        /// </summary>
        private void btnSetupDI1_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");

            string range = string.Format("{0}:1~600{1}", Res2Str("range"), unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, 266, 1, range, 1.0, 600.0, true, 0, Res2Str("unused"), controller.recent_data[66] == 0);
        }

        private void btnSetupDI2_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");

            string range = string.Format("{0}:1~600{1}", Res2Str("range"), unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, 267, 1, range, 1.0, 600.0, true, 0, Res2Str("unused"), controller.recent_data[67] == 0);
        }

        private void btnSetupDI3_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");

            string range = string.Format("{0}:1~600{1}", Res2Str("range"), unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, 268, 1, range, 1.0, 600.0, true, 0, Res2Str("unused"), controller.recent_data[68] == 0);
        }

        private void btnSetupDI4_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");

            string range = string.Format("{0}:1~600{1}", Res2Str("range"), unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, 269, 1, range, 1.0, 600.0, true, 0, Res2Str("unused"), controller.recent_data[69] == 0);
        }

        private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");

            string range = string.Format("{0}:1~600{1}", Res2Str("range"), unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, 270, 1, range, 1.0, 600.0, true, 0, Res2Str("unused"), controller.recent_data[70] == 0);
        }

        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");

            string range = string.Format("{0}:1~600{1}", Res2Str("range"), unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, 271, 1, range, 1.0, 600.0, true, 0, Res2Str("unused"), controller.recent_data[71] == 0);
        }

        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");

            string range = string.Format("{0}:1~600{1}", Res2Str("range"), unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, 272, 1, range, 1.0, 600.0, true, 0, Res2Str("unused"), controller.recent_data[72] == 0);
        }

        private void btnSetupDI8_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");

            string range = string.Format("{0}:1~600{1}", Res2Str("range"), unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, 273, 1, range, 1.0, 600.0, true, 0, Res2Str("unused"), controller.recent_data[73] == 0);
        }

        private void btnSetupDI9_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");

            string range = string.Format("{0}:1~600{1}", Res2Str("range"), unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, 274, 1, range, 1.0, 600.0, true, 0, Res2Str("unused"), controller.recent_data[74] == 0);
        }

        private void btnSetupDI10_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");

            string range = string.Format("{0}:1~600{1}", Res2Str("range"), unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, 275, 1, range, 1.0, 600.0, true, 0, Res2Str("unused"), controller.recent_data[75] == 0);
        }

        /// <summary>
        /// Returns the view to a blank state: the power image and every LED off, the remote-stop
        /// text hidden and every text block emptied. It does not reset the graph series, the LP
        /// scale or the control-sensor mode, which keep their values until the next UpdateUI.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);
            ShowControl(txtRemoteStop, false);

            // Both output and warning images are reset through SetLEDForSystem with value 0 and
            // mask 0.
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
            UpdateTextBlock(txtCurControlSensor, "");
            UpdateTextBlock(txtCurControlSensorTitle, "");
            UpdateTextBlock(txtCurDischarge, "");
            UpdateTextBlock(txtCurLP, "");
            UpdateTextBlock(txtCurStep, "");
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
            UpdateTextBlock(txtSetupStartdev, "");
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
