/*
 * Shows one cooler controller's settings, live readings, warning and output LEDs and a three-line
 * real-time chart, and lets the user edit its settings. UpdateUI takes each received byte block,
 * decodes addresses through CalAddress into text blocks, LEDs and row heights, and ends by
 * queueing the three live readings to the chart. The chart update runs on the plotter's
 * dispatcher, where UpdateRealtimeGraphCall appends the readings and trims points older than the
 * configured graph width. UpdateUI also sets shared fields (the low-pressure scale, its decimal
 * places, and whether the control sensor is temperature); later parts of the same call and the
 * click handlers read these fields. Click handlers send edits by address and take current values
 * from controller.recent_data, and InitializeUI blanks every field.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using XProtocol;
using Common;
using XLanguage;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// 상세정보 Chart와 Text로 표현됨
    /// 실시간 차트를 표현을 종전과는 다르게 표현합니다. 상세정보가 열릴때 Controller에게 요청해 얻은 data를 Plot.
    /// </summary>
    public partial class DV_SCCoolerStepPressureV447 : BaseDetailView
    {
        /// <summary>
        /// The three chart series are kept in step. Each update appends one item to all three with
        /// the same timestamp, and each trim removes the first item of all three, so index i in
        /// every collection refers to the same sample.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;

        /// <summary>
        /// Divisor that turns raw low-pressure counts into Bar. UpdateUI sets it to 100 or 10 from
        /// address 245, and the LP click handlers pass it as the edit scale, so before the first
        /// update it stays 10.
        /// </summary>
        double lpMultiply = 10;
        /// <summary>
        /// Digits after the point used with lpMultiply: 2 when lpMultiply is 100 and 1 when it is
        /// 10, so the text shows the resolution of the raw count.
        /// </summary>
        int lpDecimalPlace = 1;

        /// <summary>
        /// True when address 204 is non-zero. It decides whether the values at 201, 219 and 255 are
        /// shown in ℃ or Bar, and which unit btnSetupHPCal_Click offers.
        /// </summary>
        bool IsUsedControlTemper = false;

        public DV_SCCoolerStepPressureV447()
        {
            InitializeComponent();

            Init();
        }

        public DV_SCCoolerStepPressureV447(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            // controller is assigned before Init because Init reads controller.ProtocolKey.
            controller = ctrl;

            // The controller name is written once here; UpdateUI never changes it.
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        private void Init()
        {
            // For this one protocol key the bdContact section is hidden; every other key keeps it.
            if (controller.ProtocolKey == "SCDDC400RSTEPPRESSUREV547001")
                ShowControl(bdContact, false);

            // One color per series, in the same order the series are added below.
            Color[] graphColors = new Color[3] { Color.FromRgb(255, 161, 0), Color.FromRgb(75, 250, 6), Color.FromRgb(255, 3, 199) };

            // The collections are created before AddLineGraph, so each data source wraps the
            // instance that UpdateRealtimeGraphCall later fills.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            // Series order matters. The first collection gets the LP reading, the second the HP or
            // control-temperature reading, and the third the discharge temperature, which is the
            // argument order of UpdateRealtimeGraph.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), graphColors[0], 2, Res2Str("lp"));
            // The second legend names both meanings because the plotted value is HP in Bar or
            // control temperature in ℃, depending on address 204.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), graphColors[1], 2, Res2Str("hp") + "/" + Res2Str("control_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), graphColors[2], 2, Res2Str("discharge_temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }
        
        /// <summary>
        /// Real-time data source를 생성한다.
        /// </summary>
        /// <param name="rates">value source</param>
        /// <returns>EnumerableDataSource</returns>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // Wraps the collection passed in. UpdateRealtimeGraphCall keeps adding to and trimming
            // these same collection objects.
            var enumerableRates = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is the item's timestamp converted to a double by dateAxis, so points line up with
            // the date axis. Y is the stored reading.
            enumerableRates.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            enumerableRates.SetYMapping(ci => ci.Rate);

            return enumerableRates;
        }

        /// <summary>
        /// UI를 최신의 데이터로 update합니다.
        /// </summary>
        /// <remarks>
        /// 실시간 차트가 갱신되면 많은 데이터를 차트에 Plot하고,
        /// 나머지 UI는 summary된 data를 표시합니다.
        /// </remarks>
        /// <param name="data">최신 데이터</param>
        public override void UpdateUI(byte[] data)
        {
            // Null or empty input leaves every control as it was; nothing is cleared.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            byte[] addr = new byte[2];
            short value;
            ushort uValue;
            string strContext = string.Empty;

            // The three live readings start at 0 and are filled from addresses 254, 255 and 256
            // before being sent to the chart at the end.
            double real_lp = 0;
            double real_hp_control_temper = 0;
            double real_temper = 0;
            // Set from the compressor type at address 210 and read later when naming the current
            // step at address 257.
            bool isUsedCompressor = false;

            // 세팅값들.
            // LP에 관련된 단위.
            uValue = CalAddress.mGetConverterAddrToUInt16(data, 245);
            // Address 245 is read first because its scale is used by every LP value below (202,
            // 254 and 261 to 264). Zero selects hundredths, so a raw 250 becomes 250 / 100 = 2.50
            // Bar. Any other value selects tenths, so the same 250 shows as 25.0 Bar.
            if (uValue == 0)
            {
                lpMultiply = 100;
                lpDecimalPlace = 2;
                UpdateTextBlock(txtSetupPressure, "-1~9Bar");
            }
            else
            {
                lpMultiply = 10;
                lpDecimalPlace = 1;
                // Only the non-zero range text depends on the protocol key; the scale is the same
                // for both.
                if (controller.ProtocolKey == "SCDDC400RSTEPPRESSUREV547001")
                    UpdateTextBlock(txtSetupPressure, "-1~50Bar");
                else
                    UpdateTextBlock(txtSetupPressure, "-1~35Bar");
            }

            value = CalAddress.mGetConverterAddrToInt16(data, 200);
            // Raw tenths of a degree: a raw -35 shows as -3.5℃.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", value * 0.1));

            value = CalAddress.mGetConverterAddrToInt16(data, 202);
            // lpMultiply is a double, so the short is divided without integer truncation. The
            // format string is built as F1 or F2 from lpDecimalPlace.
            UpdateTextBlock(txtSetupLP, string.Format("{0:F" + lpDecimalPlace + "}Bar", (value / lpMultiply)));

            value = CalAddress.mGetConverterAddrToInt16(data, 203);
            UpdateTextBlock(txtSetupTemperDev, string.Format("{0:F1}℃", value * 0.1));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 204);
            // Address 204 picks the control sensor. Zero means pressure: the three pressure setup
            // rows get 40 pixels and the temperature row collapses to 0, while non-zero does the
            // reverse. It must be read before 219 and 255, which depend on IsUsedControlTemper.
            if (uValue == 0)
            {
                SetRowDefinitionHeight(rdfSetupPressure1, 40, GridUnitType.Pixel);
                SetRowDefinitionHeight(rdfSetupPressure2, 40, GridUnitType.Pixel);
                SetRowDefinitionHeight(rdfSetupPressure3, 40, GridUnitType.Pixel);
                SetRowDefinitionHeight(rdfSetupTemper, 0, GridUnitType.Pixel);

                UpdateTextBlock(txtSetupControlSensor, Res2Str("pressure"));

                UpdateTextBlock(txtCurControlSensorTitle, "HP");
                UpdateTextBlock(txtSetupHPCalTitle, Res2Str("hp_cal"));

                IsUsedControlTemper = false;

                // Address 201 is raw tenths in both branches; only the unit label differs.
                value = CalAddress.mGetConverterAddrToInt16(data, 201);
                UpdateTextBlock(txtSetupHP, string.Format("{0:F1}Bar", value * 0.1));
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

                value = CalAddress.mGetConverterAddrToInt16(data, 201);
                UpdateTextBlock(txtSetupHP, string.Format("{0:F1}℃", value * 0.1));
            }

            // The HP and LP alarm thresholds are fixed tenths of a Bar and do not follow the LP
            // scale from address 245.
            value = CalAddress.mGetConverterAddrToInt16(data, 205);
            UpdateTextBlock(txtSetupAlarmHP, string.Format("{0:F1}Bar", value * 0.1));

            value = CalAddress.mGetConverterAddrToInt16(data, 206);
            UpdateTextBlock(txtSetupAlarmLP, string.Format("{0:F1}Bar", value * 0.1));

            value = CalAddress.mGetConverterAddrToInt16(data, 207);
            UpdateTextBlock(txtSetupDischargeHighTemper, string.Format("{0:F1}℃", value * 0.1));

            value = CalAddress.mGetConverterAddrToInt16(data, 208);
            UpdateTextBlock(txtSetupDischargeTemper, string.Format("{0:F1}℃", value * 0.1));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 209);
            // Any non-zero value at 209 is shown as auto, not only 1.
            if (uValue == 0)
                UpdateTextBlock(txtSetupOperation, Res2Str("standard"));
            else
                UpdateTextBlock(txtSetupOperation, Res2Str("auto"));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 210);
            // Compressor type codes 0 to 7 map to the same labels, in the same order, as the list
            // built in btnSetupCompType_Click.
            if (uValue == 0)
            {
                strContext = Res2Str("mitsubishi");
                // Code 0 is the only one that sets isUsedCompressor.
                isUsedCompressor = true;
            }
            else if (uValue == 1)
                strContext = Res2Str("hitachi");
            else if (uValue == 2)
                strContext = "REF";
            else if (uValue == 3)
                strContext = Res2Str("roltech");
            else if (uValue == 4)
                strContext = Res2Str("fusheng");
            else if (uValue == 5)
                strContext = Res2Str("hanbell");
            else if (uValue == 6)
                strContext = "HSN";
            else if (uValue == 7)
                strContext = "CSH";

            UpdateTextBlock(txtSetupCompType, strContext);

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 212);
            // Time values are whole units with no scaling, printed as the number followed by the
            // localized unit.
            UpdateTextBlock(txtSetupRestartT, string.Format("{0}{1}", uValue, Res2Str("minute")));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 213);
            UpdateTextBlock(txtSetupDeltaOP, string.Format("{0}{1}", uValue, Res2Str("sec")));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 214);
            UpdateTextBlock(txtSetupStep1T, string.Format("{0}{1}", uValue, Res2Str("sec")));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 215);
            UpdateTextBlock(txtSetupStep2T, string.Format("{0}{1}", uValue, Res2Str("sec")));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 216);
            UpdateTextBlock(txtSetupStep3T, string.Format("{0}{1}", uValue, Res2Str("sec")));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(txtSetupStep4T, string.Format("{0}{1}", uValue, Res2Str("sec")));

            // Calibration offsets are read as a signed byte through the CalAddress helper and
            // shown in tenths, so a raw -5 displays as -0.5.
            SByte svalue = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 218);
            UpdateTextBlock(txtSetupLPCal, string.Format("{0:F1}Bar", svalue * 0.1));

            svalue = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 219);
            // The unit follows the control sensor chosen at address 204 earlier in this call.
            if (IsUsedControlTemper)
                UpdateTextBlock(txtSetupHPCal, string.Format("{0:F1}℃", svalue * 0.1));
            else
                UpdateTextBlock(txtSetupHPCal, string.Format("{0:F1}Bar", svalue * 0.1));

            svalue = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 220);
            UpdateTextBlock(txtSetupDischargeCal, string.Format("{0:F1}℃", svalue * 0.1));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 221);
            UpdateTextBlock(txtSetupAlarmWaterFlow, string.Format("{0}{1}", uValue, Res2Str("sec")));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 222);
            UpdateTextBlock(txtSetupAlarmOilLevel, string.Format("{0}{1}", uValue, Res2Str("sec")));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 223);
            UpdateTextBlock(txtSetupAlarmLPCount, string.Format("{0}{1}", uValue, Res2Str("count")));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 224);
            UpdateTextBlock(txtSetupAlarmHP2, string.Format("{0}{1}", uValue, Res2Str("sec")));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 225);
            UpdateTextBlock(txtSetupAlarmDP, string.Format("{0}{1}", uValue, Res2Str("sec")));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 227);
            // Addresses here are not contiguous: 226 is skipped, and 227 holds the minimum time.
            UpdateTextBlock(txtSetupMinimumTime, string.Format("{0}{1}", uValue, Res2Str("sec")));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (uValue == 0)
                strContext = Res2Str("unused");
            else if (uValue == 1)
                strContext = Res2Str("used");
            UpdateTextBlock(txtSetupOilAccum, strContext);

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 237);
            UpdateTextBlock(txtSetupAccumTime, string.Format("{0}{1}", uValue, Res2Str("sec")));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 239);
            UpdateTextBlock(txtSetupCheckTime, string.Format("{0}{1}", uValue, Res2Str("sec")));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 242);
            // At 242 and 246, zero means unused. Any other value is a time, so 30 shows as 30
            // followed by the seconds unit.
            if (uValue == 0)
                strContext = Res2Str("unused");
            else
                strContext = string.Format("{0}{1}", uValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupOutageRecovery, strContext);

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 243);
            if (uValue == 0)
                strContext = Res2Str("unused");
            else if (uValue == 1)
                strContext = Res2Str("used");
            UpdateTextBlock(txtSetupInjection, strContext);

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 246);
            if (uValue == 0)
                strContext = Res2Str("unused");
            else
                strContext = string.Format("{0}{1}", uValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupISV, strContext);

            // power remote : D037[1].D[4]
            // system status : D037[2](mc main), D037[3](mc Y), D037[4](mc C), D037[5](sv1), D037[6](sv2), D037[7](sv3), D037[8](sv4), D037[9](sv5), D037[10](sv6),
            //                  D037[11](condenser fan1), D037[12](condenser fan2), D037[13](condenser fan3), D037[14](condenser fan4), D037[15](pump), D037[16]( alarm))

            int nPos = CalAddress.mGetConverterAddressPos(248) + 1;
            // The power image and remote-stop text come from the byte at the address position plus
            // one. Bit 0x01 drives the power state, and bit 0x10 shows txtRemoteStop.
            SetImagePowerButton(imgPower, data[nPos], 0x1);

            ShowControl(txtRemoteStop, (data[nPos] & 0x10) > 0);

            // Warning flags for address 249 span both bytes: eight warnings come from the byte at
            // the position plus one, then eight more from the byte before it.
            nPos = CalAddress.mGetConverterAddressPos(249) + 1;
            // H
            SetLEDForWarning(data[nPos], 0x01, imgWarnHP);
            // L
            SetLEDForWarning(data[nPos], 0x02, imgWarnLP);
            // Condenser
            SetLEDForWarning(data[nPos], 0x04, imgWarnCondenser);
            // Water Flow
            SetLEDForWarning(data[nPos], 0x08, imgWarnWaterFlow);
            // Comp Overcurrent
            SetLEDForWarning(data[nPos], 0x10, imgWarnCompOvercurrent);
            // Oil DP
            SetLEDForWarning(data[nPos], 0x20, imgWarnOilDP);
            // LP Sensor
            SetLEDForWarning(data[nPos], 0x40, imgWarnLPSensor);
            // HP Sensor
            SetLEDForWarning(data[nPos], 0x80, imgWarnHPSensor);
            // Steps back one byte to the other half of address 249 for the remaining eight
            // warnings.
            nPos = nPos - 1;
            // OP Sensor
            SetLEDForWarning(data[nPos], 0x01, imgWarnOPSensor);
            // ControlSensor
            SetLEDForWarning(data[nPos], 0x02, imgWarnControlSensor);
            // DischargeSensor
            SetLEDForWarning(data[nPos], 0x04, imgWarnDischargeSensor);
            // Refrigerant
            SetLEDForWarning(data[nPos], 0x08, imgWarnRefrigerant);
            // HP switch
            SetLEDForWarning(data[nPos], 0x10, imgWarnHPSwitch);
            // Oil level
            SetLEDForWarning(data[nPos], 0x20, imgWarnOilLevel);
            // reversePhase
            SetLEDForWarning(data[nPos], 0x40, imgWarnReversePhase);
            // HighTemper
            SetLEDForWarning(data[nPos], 0x80, imgWarnDischargeHighTemper);

            // LED
            nPos = CalAddress.mGetConverterAddressPos(250) + 1;
            // Output LEDs take one bit per output: address 250 supplies eight bits and address 251
            // seven, each from the byte at the position plus one.
            SetLEDForSystem(data[nPos], 0x01, imgOutputMCMain);
            SetLEDForSystem(data[nPos], 0x02, imgOutputMCY);
            SetLEDForSystem(data[nPos], 0x04, imgOutputMCC);
            SetLEDForSystem(data[nPos], 0x08, imgOutputSV1);
            SetLEDForSystem(data[nPos], 0x10, imgOutputSV2);
            SetLEDForSystem(data[nPos], 0x20, imgOutputSV3);
            SetLEDForSystem(data[nPos], 0x40, imgOutputSV4);
            SetLEDForSystem(data[nPos], 0x80, imgOutputSV5);
            nPos = CalAddress.mGetConverterAddressPos(251) + 1;
            SetLEDForSystem(data[nPos], 0x01, imgOutputSV6);
            SetLEDForSystem(data[nPos], 0x02, imgOutputCondenserFan1);
            SetLEDForSystem(data[nPos], 0x04, imgOutputCondenserFan2);
            SetLEDForSystem(data[nPos], 0x08, imgOutputCondenserFan3);
            SetLEDForSystem(data[nPos], 0x10, imgOutputCondenserFan4);
            SetLEDForSystem(data[nPos], 0x20, imgOutputPump);
            SetLEDForSystem(data[nPos], 0x40, imgOutputAlarm);

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 265);
            // Each bit of address 265 sets one contact type: a set bit shows N.C and a clear bit
            // shows N.O. For example, 0x0005 marks the compressor overcurrent and HP contacts N.C
            // and the rest N.O.
            UpdateTextBlock(txtCPCompOCR, (uValue & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPLP, (uValue & 0x02) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHP, (uValue & 0x04) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPOLS, (uValue & 0x08) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPWFS, (uValue & 0x10) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPPump, (uValue & 0x20) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPReversePhase, (uValue & 0x40) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPCFO, (uValue & 0x80) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPRemote, (uValue & 0x100) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPOilDP, (uValue & 0x200) > 0 ? "N.C" : "N.O");

            value = CalAddress.mGetConverterAddrToInt16(data, 254);
            // Kept unformatted in real_lp so the chart gets the scaled double; for example, raw
            // 250 with lpMultiply 100 gives 2.5.
            real_lp = value / lpMultiply;
            UpdateTextBlock(txtCurLP, string.Format("{0:F" + lpDecimalPlace + "}Bar", (real_lp)));

            value = CalAddress.mGetConverterAddrToInt16(data, 255);
            // Always tenths, whether the sensor is pressure or temperature; only the unit text
            // changes.
            real_hp_control_temper = value * 0.1;
            if (IsUsedControlTemper)
                UpdateTextBlock(txtCurControlSensor, string.Format("{0:F1}℃", real_hp_control_temper));
            else
                UpdateTextBlock(txtCurControlSensor, string.Format("{0:F1}Bar", real_hp_control_temper));

            value = CalAddress.mGetConverterAddrToInt16(data, 256);
            real_temper = value * 0.1;
            UpdateTextBlock(txtCurDischarge, string.Format("{0:F1}℃", real_temper));

            uValue = CalAddress.mGetConverterAddrToUInt16(data, 257);
            // Step labels depend on isUsedCompressor from address 210. With compressor code 0,
            // steps 1, 2 and 3 read running, 40% and 70%; with any other code they read 25%, 50%
            // and 75%. Code 0 is waiting and code 4 is 100% in both cases.
            if (uValue == 0)
                strContext = Res2Str("waiting");
            else if (uValue == 1)
            {
                if (isUsedCompressor)
                    strContext = Res2Str("running");
                else
                    strContext = "25%";
            }
            else if (uValue == 2)
            {
                if (isUsedCompressor)
                    strContext = "40%";
                else
                    strContext = "50%";
            }
            else if (uValue == 3)
            {
                if (isUsedCompressor)
                    strContext = "70%";
                else
                    strContext = "75%";
            }
            else if (uValue == 4)
                strContext = "100%";

            UpdateTextBlock(txtCurStep, strContext);

            value = CalAddress.mGetConverterAddrToInt16(data, 258);
            // Address 258 is shown in tenths of a Bar, matching the scale 10 used by
            // btnSetupHPDev_Click.
            UpdateTextBlock(txtSetupHPDev, string.Format("{0:F1}Bar", value * 0.1));

            value = CalAddress.mGetConverterAddrToInt16(data, 261);
            // The step 3 and step 4 in/out thresholds share the LP scale from address 245, so with
            // a zero there a raw 150 reads 1.50 Bar.
            UpdateTextBlock(txtSetupStep3In, string.Format("{0:F" + lpDecimalPlace + "}Bar", (value / lpMultiply)));

            value = CalAddress.mGetConverterAddrToInt16(data, 262);
            UpdateTextBlock(txtSetupStep3Out, string.Format("{0:F" + lpDecimalPlace + "}Bar", (value / lpMultiply)));

            value = CalAddress.mGetConverterAddrToInt16(data, 263);
            UpdateTextBlock(txtSetupStep4In, string.Format("{0:F" + lpDecimalPlace + "}Bar", (value / lpMultiply)));

            value = CalAddress.mGetConverterAddrToInt16(data, 264);
            UpdateTextBlock(txtSetupStep4Out, string.Format("{0:F" + lpDecimalPlace + "}Bar", (value / lpMultiply)));

            // Queued last, after every value has been decoded, so the chart gets this call's three
            // readings together.
            UpdateRealtimeGraph(real_lp, real_hp_control_temper, real_temper);
        }

        /// <summary>
        /// 실시간 Graph의 UI Update Method
        /// </summary>
        /// <remarks>
        ///  Multihreading 환경에서 실행되고 있어서, 단순 DateTime.Now값을 비교하여 update리는 것이 아닌,
        ///  Dispatcher queue에(ThreadQueue로 이해해도 됨) update(Enqueue) 명령을 내리고, Dispatcher가
        ///  우선순위대르 실행시킵니다.
        ///  Dispatcher에 실행시킴으로써, Exception 및 loading에 대한 동시성 에러가 나지 않습니다.
        /// </remarks>
        private void UpdateRealtimeGraph(double value1, double value2, double value3)
        {
            // BeginInvoke returns at once. The three doubles are passed as arguments, so the
            // queued call plots the values from this update even if another update arrives before
            // it runs.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3);
        }

        /// <summary>
        /// The signature must match UpdateRealtimeGraphCall for the BeginInvoke call above.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3);

        /// <summary>
        /// UpdateRealtimeGraph에서 Dispatcher에서 우선순위에 의해 실행될 Method
        /// </summary>
        /// <remarks>
        /// 이곳에서는 value를 차트에 DateTime과 urrent value를 실제 plot한다.
        /// 오래된 DateTime의 value는 Collection에서 remove됨으로써, 그래프에 표현이 되지 않는다.
        /// </remarks>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3)
        {
            // One timestamp is taken so all three new items share it and stay aligned.
            DateTime now = DateTime.Now;

            try
            {
                // 현재 시간보다 차트의 갖고있는 값들의 battery 지속시간이 길때.
                while (rtgraph_col1.Count > 0)
                {
                    // Only the first series is checked for age. The other two are trimmed by the
                    // same count because they hold items with the same timestamps.
                    RealtimeGraphItem ci = rtgraph_col1[0];

                    // 사용자 opt에 설장된 Graph 출력 시간보다 크면,
                    if ((System.DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        // A point is removed when it is older than RealtimeGraphWidth minutes:
                        // with a width of 5 the limit is 300 seconds. Front items keep being
                        // dropped until the oldest is within that limit.
                        if (rtgraph_col1 != null && rtgraph_col1.Count > 0)
                            rtgraph_col1.RemoveAt(0);

                       if (rtgraph_col2 != null && rtgraph_col2.Count > 0)
                            rtgraph_col2.RemoveAt(0);

                        if (rtgraph_col3 != null && rtgraph_col3.Count > 0)
                            rtgraph_col3.RemoveAt(0);
                    }
                    else
                    {
                        // Items are appended in time order, so the first one inside the window
                        // ends the trim.
                        break;
                    }
                }

                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem ci = rtgraph_col1[rtgraph_col1.Count - 1];

                    // If the clock has not moved past the newest point, nothing is added, which
                    // keeps timestamps strictly increasing across the three series.
                    if (now <= ci.Date)
                        return;
                }

                // All three items are appended together so the series keep equal length.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem { Date = now, Rate = value3 });
            }
            catch (Exception e)
            {
                // Any exception is logged with its stack trace and this update is dropped; it is
                // not rethrown to the dispatcher.
                Logging.PrintLog("UpdateRealtimeGraph::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        #region Event

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller the user gets an error message and nothing is sent.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Toggles bit 0x01 of address 248, the same bit UpdateUI reads for the power image.
            // recent_data index 48 is address 248 minus 200, the pairing every handler here
            // follows.
            SetupChangePowerValue(248, (ushort)controller.recent_data[48], 0x01);
        }

        private void btnSetupHP_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar"; // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:0~30.0{1}", Res2Str("range"), unit);
            
            // Scale 10 matches the tenths UpdateUI uses when showing address 201.
            SetupControllerValue(sender, unit, 201, 10, toolTip, 0, 30);

        }

        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar"; // monitoring으로 들어오는 값.
            string toolTip = string.Empty;

            // The tooltip follows the current LP resolution: two decimals when address 245 was
            // zero at the last update.
            if (lpDecimalPlace > 1)
                toolTip = string.Format("{0}:-1.00~10.00{1}", Res2Str("range"), unit);
            else
                toolTip = string.Format("{0}:-1.0~10.0{1}", Res2Str("range"), unit);

            // lpMultiply is passed as the scale, so the edit uses whichever scale the last
            // UpdateUI chose; before any update that is 10.
            SetupControllerValue(sender, unit, 202, lpMultiply, toolTip, -1, 10);
        }

        private void btnSetupHPDev_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar"; // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:0~10.0{1}", Res2Str("range"), unit);

            // Scale 10 and a range of 0 to 10 Bar, the tenths UpdateUI uses for address 258.
            SetupControllerValue(sender, unit, 258, 10, toolTip, 0, 10);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃"; // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:-30.0~70.0{1}", Res2Str("range"), unit);

            // Range -30 to 70℃ in tenths, matching the display of address 200.
            SetupControllerValue(sender, unit, 200, 10, toolTip, -30, 70);
        }

        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃"; // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:0.1~10.0{1}", Res2Str("range"), unit);

            // The minimum here is 0.1, not 0.
            SetupControllerValue(sender, unit, 203, 10, toolTip, 0.1, 10);
        }

        private void btnSetupStep3In_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar"; // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:-1.00~10.00{1}", Res2Str("range"), unit);

            // The Step3/Step4 in/out edits use the LP range scale, with a -1.00~10.00 range.
            SetupControllerValue(sender, unit, 261, lpMultiply, toolTip, -1, 10);
        }

        private void btnSetupStep3Out_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar"; // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:-1.00~10.00{1}", Res2Str("range"), unit);

            SetupControllerValue(sender, unit, 262, lpMultiply, toolTip, -1, 10);
        }

        private void btnSetupStep4In_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar"; // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:-1.00~10.00{1}", Res2Str("range"), unit);

            SetupControllerValue(sender, unit, 263, lpMultiply, toolTip, -1, 10);
        }

        private void btnSetupStep4Out_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar"; // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:-1.00~10.00{1}", Res2Str("range"), unit);

            SetupControllerValue(sender, unit, 264, lpMultiply, toolTip, -1, 10);
        }

        private void btnSetupMinimumTime_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string toolTip = string.Format("{0}:0~300{1}", Res2Str("range"), unit);

            // Scale 1: the value is whole seconds, shown unscaled by UpdateUI.
            SetupControllerValue(sender, unit, 227, 1, toolTip, 0, 300);
        }

        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            // List values 0 and 1 mirror how UpdateUI reads address 204: 0 is pressure, and
            // anything else is temperature.
            XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("pressure"));
            listItems.Add(1, Res2Str("temper"));

            // recent_data[4] supplies the current value of address 204 for the list.
            SetupControllerListValue(sender, controller.recent_data[4], 204, true, listItems);
        }

        private void btnSetupAlarmHP_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar"; // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:-1.0~30.0{1}", Res2Str("range"), unit);

            // Range -1 to 30 Bar with scale 10, matching the tenths UpdateUI shows for address
            // 205.
            ParameterSetupControllerValue(sender, unit, 205, 10, toolTip, -1, 30);
        }

        private void btnSetupAlarmLP_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar"; // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:-1.0~30.0{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 206, 10, toolTip, -1, 30);
        }

        private void btnSetupDischargeHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃"; // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:0~150.0{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 207, 10, toolTip, 0, 150);
        }

        private void btnSetupDischargeTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃"; // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:0~150.0{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 208, 10, toolTip, 0, 150);
        }

        private void btnSetupInjection_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[43], 243, true, listItems);
        }

        private void btnSetupOperation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("standard"));
            listItems.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[9], 209, true, listItems);
        }

        private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("mitsubishi"));
            listItems.Add(1, Res2Str("hitachi"));
            listItems.Add(2, "REF");
            listItems.Add(3, Res2Str("roltech"));
            listItems.Add(4, Res2Str("fusheng"));
            listItems.Add(5, Res2Str("hanbell"));
            listItems.Add(6, "HSN");
            listItems.Add(7, "CSH");

            // Item values 0 to 7 match the compressor codes decoded from address 210 in UpdateUI.
            SetupControllerListValue(sender, controller.recent_data[10], 210, true, listItems);
        }

        private void btnSetupRestartT_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("minute"); // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:0~60{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 212, 1, toolTip, 0, 60);
        }

        private void btnSetupDeltaOP_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec"); // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:0~100{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 213, 1, toolTip, 0, 100);
        }

        private void btnSetupStep1T_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec"); // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:0~300{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 214, 1, toolTip, 0, 300);
        }

        private void btnSetupStep2T_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec"); // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:0~300{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 215, 1, toolTip, 0, 300);
        }

        private void btnSetupStep3T_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec"); // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:0~300{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 216, 1, toolTip, 0, 300);
        }

        private void btnSetupStep4T_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec"); // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:0~300{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 217, 1, toolTip, 0, 300);
        }

        private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar"; // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:-9.9~9.9{1}", Res2Str("range"), unit);

            // Range ±9.9 in tenths, the same calibration values UpdateUI decodes as signed bytes.
            ParameterSetupControllerValue(sender, unit, 218, 10, toolTip, -9.9, 9.9);
        }

        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            string unit = "Bar"; // monitoring으로 들어오는 값.

            // The unit follows IsUsedControlTemper from the last update, as does the display of
            // address 219.
            if (IsUsedControlTemper)
                unit = "℃";

            string toolTip = string.Format("{0}:-9.9~9.9{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 219, 10, toolTip, -9.9, 9.9);
        }

        private void btnSetupAlarmWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string toolTip = string.Format("{0}:0~300{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 221, 1, toolTip, 0, 300);
        }

        private void btnSetupAlarmOilLevel_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string toolTip = string.Format("{0}:0~300{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 222, 1, toolTip, 0, 300);
        }

        private void btnSetupAlarmLPCount_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("count"); // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:1~300{1}", Res2Str("range"), unit);

            // The range starts at 1. Value 0 is offered separately with the unused label, and the
            // last argument tells whether address 223 currently holds 0.
            SetupControllerValue_SingleMatchedValue(sender, unit, 223, 1, toolTip, 1, 300, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSetupAlarmHP2_Click(object sender, RoutedEventArgs e)
        {

            string unit = Res2Str("sec");
            string toolTip = string.Format("{0}:0~300{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 224, 1, toolTip, 0, 300);
        }

        private void btnSetupAlarmDP_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string toolTip = string.Format("{0}:0~300{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 225, 1, toolTip, 0, 300);
        }

        private void btnSetupDischargeCal_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃"; // monitoring으로 들어오는 값.
            string toolTip = string.Format("{0}:-9.9~9.9{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 220, 10, toolTip, -9.9, 9.9);
        }

        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string toolTip = string.Format("{0}:1~250{1}", Res2Str("range"), unit);

            // Same pattern as address 246: 0 is unused, otherwise 1 to 250 seconds, matching how
            // UpdateUI shows address 242.
            SetupControllerValue_SingleMatchedValue(sender, unit, 242, 1, toolTip, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[42] == 0);
        }

        private void btnSetupOilAccum_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[35], 235, true, listItems);
        }

        private void btnSetupAccumTime_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string toolTip = string.Format("{0}:0~600{1}", Res2Str("range"), unit);

            // The accumulation and check times allow up to 600 seconds, twice the 300 limit of
            // most other timers here.
            ParameterSetupControllerValue(sender, unit, 237, 1, toolTip, 0, 600);
        }

        private void btnSetupCheckTime_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string toolTip = string.Format("{0}:0~600{1}", Res2Str("range"), unit);

            ParameterSetupControllerValue(sender, unit, 239, 1, toolTip, 0, 600);
        }

        private void btnSetupPressure_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listItems = new XProtocol.SetupWindows.ListValueItems();
            listItems.Add(0, "-1~9Bar");

            // These labels match the range text UpdateUI writes for address 245 under the same
            // protocol key check.
            if (controller.ProtocolKey == "SCDDC400RSTEPPRESSUREV547001")
                listItems.Add(1, "-1~50Bar");
            else
                listItems.Add(1, "-1~35Bar");

            SetupControllerListValue(sender, controller.recent_data[45], 245, true, listItems);
        }

        private void btnSetupISV_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string toolTip = string.Format("{0}:1~250{1}", Res2Str("range"), unit);

            // recent_data[46] == 0 tells the editor whether address 246 currently holds the unused
            // value.
            SetupControllerValue_SingleMatchedValue(sender, unit, 246, 1, toolTip, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[46] == 0);
        }

        #endregion Event

        #region implements from interface

        public override void InitializeUI()
        {
            // Returns the view to a blank state: the power image and LEDs get zero data with a
            // zero mask, and every text block is set to an empty string.
            SetImagePowerButton(imgPower, 0x00, 0x00);

            ShowControl(txtRemoteStop, false);

            SetLEDForSystem(0, 0x00, imgOutputAlarm);
            SetLEDForSystem(0, 0x00, imgOutputCondenserFan1);
            SetLEDForSystem(0, 0x00, imgOutputCondenserFan2);
            SetLEDForSystem(0, 0x00, imgOutputCondenserFan3);
            SetLEDForSystem(0, 0x00, imgOutputCondenserFan4);
            SetLEDForSystem(0, 0x00, imgOutputMCC);
            SetLEDForSystem(0, 0x00, imgOutputMCMain);
            SetLEDForSystem(0, 0x00, imgOutputMCY);
            SetLEDForSystem(0, 0x00, imgOutputPump);
            SetLEDForSystem(0, 0x00, imgOutputSV1);
            SetLEDForSystem(0, 0x00, imgOutputSV2);
            SetLEDForSystem(0, 0x00, imgOutputSV3);
            SetLEDForSystem(0, 0x00, imgOutputSV4);
            SetLEDForSystem(0, 0x00, imgOutputSV5);
            SetLEDForSystem(0, 0x00, imgOutputSV6);

            SetLEDForSystem(0, 0x00, imgWarnCompOvercurrent);
            SetLEDForSystem(0, 0x00, imgWarnCondenser);
            SetLEDForSystem(0, 0x00, imgWarnControlSensor);
            SetLEDForSystem(0, 0x00, imgWarnDischargeHighTemper);
            SetLEDForSystem(0, 0x00, imgWarnDischargeSensor);
            SetLEDForSystem(0, 0x00, imgWarnHP);
            SetLEDForSystem(0, 0x00, imgWarnHPSensor);
            SetLEDForSystem(0, 0x00, imgWarnHPSwitch);
            SetLEDForSystem(0, 0x00, imgWarnLP);
            SetLEDForSystem(0, 0x00, imgWarnLPSensor);
            SetLEDForSystem(0, 0x00, imgWarnOilDP);
            SetLEDForSystem(0, 0x00, imgWarnOilLevel);
            SetLEDForSystem(0, 0x00, imgWarnOPSensor);
            SetLEDForSystem(0, 0x00, imgWarnRefrigerant);
            SetLEDForSystem(0, 0x00, imgWarnReversePhase);
            SetLEDForSystem(0, 0x00, imgWarnWaterFlow);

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
            // The control sensor title is blanked too; the next UpdateUI sets it again from
            // address 204.
            UpdateTextBlock(txtCurControlSensorTitle, "");
            UpdateTextBlock(txtCurDischarge, "");
            UpdateTextBlock(txtCurLP, "");
            UpdateTextBlock(txtCurStep, "");

            UpdateTextBlock(txtSetupAccumTime, "");
            UpdateTextBlock(txtSetupAlarmDP, "");
            UpdateTextBlock(txtSetupAlarmHP, "");
            UpdateTextBlock(txtSetupAlarmHP2, "");
            UpdateTextBlock(txtSetupAlarmLP, "");
            UpdateTextBlock(txtSetupAlarmLPCount, "");
            UpdateTextBlock(txtSetupAlarmOilLevel, "");
            UpdateTextBlock(txtSetupAlarmWaterFlow, "");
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
        }

        #endregion implements from interface
    }
}
