/*
 * Shows one controller's settings and live state, and lets the user edit them. UpdateUI takes a
 * raw status frame and decodes its 16-bit big-endian words into localized text, warning and output
 * LEDs, device animations and four temperature readings. It then hands those readings to
 * UpdateRealtimeGraph, which queues them on the plotter's dispatcher to be appended to four
 * time-windowed series. Each click handler opens an edit dialog through a base-class helper,
 * pairing a write address 200+n with the cached value controller.recent_data[n]. Frame offsets
 * follow the same addresses: address 200+n is read from data[3+2n] (high byte) and data[4+2n] (low
 * byte).
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using System.Windows.Input;
using XProtocol.SetupWindows;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCStepV420.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCStepV420 : BaseDetailView
    {
        /// <summary>
        /// Signature used to marshal one graph sample onto the plotter's dispatcher. bShowValues is
        /// a bit mask (0x01 for value1 through 0x08 for value4) naming which of the four values are
        /// valid for this sample.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, byte bShowValues);

        /// <summary>
        /// Sample series for the inlet, outlet, discharge and supercooling lines, in the order Init
        /// registers them. Items are appended only in UpdateRealtimeGraphCall, which runs through
        /// the dispatcher, so each series stays in ascending Date order and trimming only has to
        /// inspect the front.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        /// <summary>
        /// Line colors, indexed in the same order as the four series; filled by Init.
        /// </summary>
        private Color[] rt_colors = null;

        /// <summary>
        /// Builds the view without a controller: controller is left as the base class leaves it and
        /// the controller name text block is not filled.
        /// </summary>
        public DV_SCStepV420()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller before Init runs. The click handlers read controller.recent_data,
        /// and imgPower_MouseUp checks it for null before sending anything.
        /// </summary>
        public DV_SCStepV420(Common.Controller ctrl, String controllerName)
        {
            InitializeComponent();

            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// Creates the four series and binds each to a line on realtimePlotter. It runs after
        /// InitializeComponent in both constructors because realtimePlotter and dateAxis are used
        /// here, and the series created here are the ones UpdateRealtimeGraphCall later trims and
        /// appends to.
        /// </summary>
        private void Init()
        {
            rt_colors = new Color[4];
            rt_colors[0] = Color.FromRgb(255, 161, 000);
            rt_colors[1] = Color.FromRgb(75,250,06);
            rt_colors[2] = Color.FromRgb(255, 03,199);
            rt_colors[3] = Color.FromRgb(03, 15, 255);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            // Series order fixes the meaning of value1..value4 and of sensor bits 1, 2, 4 and 8 of
            // data[86]: inlet, outlet, discharge, supercooling. Each line is drawn 2 units thick
            // with a localized legend label.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("inlet_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("outlet_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("discharge_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("supercooling_temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a sample collection as a plotter data source. The x value is the sample time
        /// converted through dateAxis so it sits on the date axis scale, and the y value is the
        /// temperature in ℃.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ed = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ed.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ed.SetYMapping(ci => ci.Rate);
            return ed;
        }

        /// <summary>
        /// Decodes one status frame and pushes every value to the UI in a fixed order. Several
        /// settings read only the low byte of their word, which covers their 0..255 range. Offsets
        /// reach data[152] directly, so a non-empty frame shorter than 153 bytes throws
        /// IndexOutOfRangeException partway through, after the earlier fields were already updated.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Null and empty frames are ignored, leaving whatever the view last showed.
            if (data == null) return;
            if (data.Length == 0) return;

            // Reused scratch buffer for the byte swap. The frame stores the high byte first, while
            // BitConverter reads in platform order, which is little-endian on the usual Windows
            // hosts, so trans[0] takes the low byte.
            byte[] trans = new byte[2];

            trans[0] = data[4];
            trans[1] = data[3];

            // Set temperature, as signed tenths of a degree. Example: data[3]=0xFF and
            // data[4]=0x38 give 0xFF38 = -200, shown as -20℃. The edit range in
            // btnSetupTemper_Click is -45.0~80.0.
            short sht = BitConverter.ToInt16(trans, 0);
            double calcvalue = ((double)sht) * 0.1;
            String str = calcvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, str);

            // Deviation is read unsigned because its range is 0.2~10.0; raw 25 shows 2.5℃.
            trans[0] = data[6];
            trans[1] = data[5];
            ushort usht = BitConverter.ToUInt16(trans, 0);
            calcvalue = ((double)usht) * 0.1;
            str = calcvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperDeviation, str);

            // Only the low byte of each of these delay words is read. 0 is the unused marker that
            // the matching handlers offer; any other value is seconds in 1~250.
            str = data[8] == 0 ? Res2Str("unused") : data[8].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, str);
            str = data[10] == 0 ? Res2Str("unused") : data[10].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, str);
            str = data[12] == 0 ? Res2Str("unused") : data[12].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, str);
            // Pump-down has two markers: 0 for unused and 251 for LP, the same special values
            // btnSetupPumpDown_Click lists. Values 1~250 are seconds.
            if (data[14] == 0) str = Res2Str("unused");
            else if (data[14] == 251) str = "LP";
            else str = data[14].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, str);
            // Rerun time can reach 999 seconds, which does not fit in one byte, so the whole word
            // is read here; 0 still means unused.
            trans[0] = data[16];
            trans[1] = data[15];
            usht = BitConverter.ToUInt16(trans, 0);
            if(usht == 0) str = Res2Str("unused");
            else  str = usht.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRerunTime, str);

            // A single byte in tenths of a second: raw 35 shows 3.5 seconds, within the 0.1~10.0
            // edit range.
            calcvalue = ((double)data[18]) * 0.1;
            str = calcvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupYD, str);

            // Upper and lower temperature limits are signed tenths, decoded the same way as the
            // set temperature.
            trans[0] = data[20];
            trans[1] = data[19];
            sht = BitConverter.ToInt16(trans, 0);
            calcvalue = ((double)sht) * 0.1;
            str = calcvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupMaxTemper, str);
            trans[0] = data[22];
            trans[1] = data[21];
            sht = BitConverter.ToInt16(trans, 0);
            calcvalue = ((double)sht) * 0.1;
            str = calcvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupMinTemper, str);
            // Control mode (address 210). The same byte later chooses which animation is shown.
            // Values outside 0..2 display the fallback text.
            if (data[24] == 0) str = Res2Str("chiller");
            else if (data[24] == 1) str = Res2Str("eng_unit");
            else if (data[24] == 2) str = Res2Str("heatpump");
            else str = "Unkown";
            UpdateTextBlock(txtSetupControlMode, str);

            // Pump type from address 211; anything other than 0 or 1 falls back to the unknown
            // text.
            if (data[26] == 0) str = Res2Str("manual");
            else if (data[26] == 1) str = Res2Str("auto");
            else str = "Unkown";
            UpdateTextBlock(txtSetupPumpType, str);

            // Step output direction from address 212, labelled here with literal strings rather
            // than resource lookups.
            if (data[28] == 0) str = "정방향";
            else if (data[28] == 1) str = "역방향";
            else str = "Unkown";
            UpdateTextBlock(txtSetupStepOutput, str);

            // Step 1..3 times: low byte in seconds, with 0 shown as unused.
            str = data[30] == 0 ? Res2Str("unused") : data[30].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep1Time, str);
            str = data[32] == 0 ? Res2Str("unused") : data[32].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep2Time, str);
            str = data[34] == 0 ? Res2Str("unused") : data[34].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep3Time, str);
            // Sensor that drives control (address 216), followed by the four-way valve state
            // (address 217); both are plain enumerations.
            if (data[36] == 0) str = Res2Str("outlet_temper_sensor");
            else if (data[36] == 1) str = Res2Str("inlet_temper_sensor");
            else str = "Unkown";
            UpdateTextBlock(txtSetupControlSensor, str);
            if (data[38] == 0) str = Res2Str("heating");
            else if (data[38] == 1) str = Res2Str("cooling");
            else str = "Unkown";
            UpdateTextBlock(txtSetup4Way, str);

            // Nine alarm delays, addresses 218 to 226, all follow one rule: low byte only, 0 means
            // unused, otherwise seconds.
            str = data[40] == 0 ? Res2Str("unused") : data[40].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupDefrostingWarning, str);
            str = data[42] == 0 ? Res2Str("unused") : data[42].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRemoteWarning, str);
            str = data[44] == 0 ? Res2Str("unused") : data[44].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupINTHPS, str);
            str = data[46] == 0 ? Res2Str("unused") : data[46].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompWarning, str);
            str = data[48] == 0 ? Res2Str("unused") : data[48].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpWarning, str);
            str = data[50] == 0 ? Res2Str("unused") : data[50].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOilCirculation, str);
            str = data[52] == 0 ? Res2Str("unused") : data[52].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOilLevel, str);
            str = data[54] == 0 ? Res2Str("unused") : data[54].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupLPS, str);
            str = data[56] == 0 ? Res2Str("unused") : data[56].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWaterFlow, str);
            
            // Low and high temperature alarms are signed tenths. -50.1 is the scaled form of the
            // raw value -501, which the matching setup handlers pass as their unused marker, one
            // step below the -50.0 lower limit.
            trans[0] = data[58];
            trans[1] = data[57];
            sht = BitConverter.ToInt16(trans, 0);
            calcvalue = ((double)sht) * 0.1;
            if (calcvalue == (-50.1)) str = Res2Str("unused");
            else str = calcvalue.ToString()+"℃";
            UpdateTextBlock(txtSetupLowTemperWarning, str);
            trans[0] = data[60];
            trans[1] = data[59];
            sht = BitConverter.ToInt16(trans, 0);
            calcvalue = ((double)sht) * 0.1;
            if (calcvalue == (-50.1)) str = Res2Str("unused");
            else str = calcvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupHighTemperWarning, str);

            // Injection values (addresses 235 and 236) are unsigned tenths. Raw 0 scales to
            // exactly 0 and is shown as unused, matching the 0.1 lower edit limit.
            trans[0] = data[74];
            trans[1] = data[73];
            usht = BitConverter.ToUInt16(trans, 0);
            calcvalue = ((double)usht) * 0.1;
            if (calcvalue == 0) str = Res2Str("unused");
            else str = calcvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupInjectionCompStop, str);
            trans[0] = data[76];
            trans[1] = data[75];
            usht = BitConverter.ToUInt16(trans, 0);
            calcvalue = ((double)usht) * 0.1;
            if (calcvalue == 0) str = Res2Str("unused");
            else str = calcvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupInjectionTemper, str);
            
            // Injection deviation fits in one byte: raw 99 gives the 9.9℃ upper limit.
            calcvalue = ((double)data[78]) * 0.1;
            str = calcvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupInjectionTemperDeviation, str);

            // Supercooling mode from address 238, labelled with literal strings; values above 3
            // show the fallback text.
            if (data[80] == 0) str = Res2Str("unused");
            else if (data[80] == 1) str = "냉방시";
            else if (data[80] == 2) str = "난방시";
            else if (data[80] == 3) str = "냉난방시";
            else str = "Unkown";
            UpdateTextBlock(txtSetupOverCoolingMode, str);

            // Supercooling setpoint, as signed tenths.
            trans[0] = data[82];
            trans[1] = data[81];
            sht = BitConverter.ToInt16(trans, 0);
            calcvalue = ((double)sht) * 0.1;
            str = calcvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupOverCooling, str);

            // The heater offset is a single signed byte. The sbyte cast turns 0x9C into -100, the
            // raw unused marker that btnSetupOverCoolingHeater_Click passes. Other values span
            // -99..99 tenths, that is -9.9~9.9℃.
            sbyte sgbyte = (sbyte)data[84];
            calcvalue = ((double)sgbyte) * 0.1;
            if (sgbyte == (-100)) str = Res2Str("unused");
            else str = calcvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupOverCoolingHeater, str);

            // data[86] (address 241) is a sensor-enable mask: bit 1 inlet, 2 outlet, 4 discharge,
            // 8 supercooling. The same bits later decide which current readings are shown and
            // graphed, and the btnSetupTemperSensor*_Click handlers edit them.
            if ((data[86] & 1) > 0)
                UpdateTextBlock(txtSetupTemperSensorIn, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupTemperSensorIn, Res2Str("unused"));
            if ((data[86] & 2) > 0)
                UpdateTextBlock(txtSetupTemperSensorOut, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupTemperSensorOut, Res2Str("unused"));
            if ((data[86] & 4) > 0)
                UpdateTextBlock(txtSetupTemperSensorExhaust, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupTemperSensorExhaust, Res2Str("unused"));
            if ((data[86] & 8) > 0)
                UpdateTextBlock(txtSetupTemperSensorOverCooling, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupTemperSensorOverCooling, Res2Str("unused"));

            // Per-sensor calibration offsets, as signed tenths (edit range -20.0~20.0).
            trans[0] = data[88];
            trans[1] = data[87];
            sht = BitConverter.ToInt16(trans, 0);
            calcvalue = ((double)sht) * 0.1;
            str = calcvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperSensorInCal, str);
            trans[0] = data[90];
            trans[1] = data[89];
            sht = BitConverter.ToInt16(trans, 0);
            calcvalue = ((double)sht) * 0.1;
            str = calcvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperSensorOutCal, str);
            trans[0] = data[92];
            trans[1] = data[91];
            sht = BitConverter.ToInt16(trans, 0);
            calcvalue = ((double)sht) * 0.1;
            str = calcvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperSensorExhaustCal, str);
            trans[0] = data[94];
            trans[1] = data[93];
            sht = BitConverter.ToInt16(trans, 0);
            calcvalue = ((double)sht) * 0.1;
            str = calcvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperSensorOverCoolingCal, str);
            
            // Defrost type, start condition and stop condition, addresses 246 to 248. Each maps
            // 0..3 to a label and anything else to the fallback text.
            if (data[96] == 0) str = Res2Str("unused");
            else if (data[96] == 1) str = Res2Str("natural");
            else if (data[96] == 2) str = Res2Str("heater");
            else if (data[96] == 3) str = Res2Str("water_defrosting");
            else str = "Unkown";
            UpdateTextBlock(txtSetupDefrostingType, str);
            if (data[98] == 0) str = Res2Str("cycle");
            else if (data[98] == 1) str = Res2Str("temper");
            else if (data[98] == 2) str = Res2Str("cycle_temp");
            else if (data[98] == 3) str = Res2Str("defrost_sync");
            else str = "Unkown";
            UpdateTextBlock(txtSetupDefrostingRun, str);
            if (data[100] == 0) str = Res2Str("hours");
            else if (data[100] == 1) str = Res2Str("temper");
            else if (data[100] == 2) str = Res2Str("time_temp");
            else if (data[100] == 3) str = Res2Str("defrost_sync");
            else str = "Unkown";
            UpdateTextBlock(txtSetupDefrostingStop, str);
            // Defrost cycle in hours and defrost duration in minutes are low-byte values with no
            // unused marker.
            str = data[102].ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostingCycle, str);
            str = data[104].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostingTime, str);
            // Defrost start and stop temperatures, as signed tenths within -20.0~50.0.
            trans[0] = data[106];
            trans[1] = data[105];
            sht = BitConverter.ToInt16(trans, 0);
            calcvalue = ((double)sht) * 0.1;
            str = calcvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostingStartTemper, str);
            trans[0] = data[108];
            trans[1] = data[107];
            sht = BitConverter.ToInt16(trans, 0);
            calcvalue = ((double)sht) * 0.1;
            str = calcvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupDefrostingStopTemper, str);
            // Fan and cooling delays after defrost use the whole unsigned word (up to 999
            // seconds); 0 means unused.
            trans[0] = data[110];
            trans[1] = data[109];
            usht = BitConverter.ToUInt16(trans, 0);
            if (usht == 0) str = Res2Str("unused");
            else str = usht.ToString()+Res2Str("sec");
            UpdateTextBlock(txtSetupDefrostingAirBlowDelay, str);
            trans[0] = data[112];
            trans[1] = data[111];
            usht = BitConverter.ToUInt16(trans, 0);
            if (usht == 0) str = Res2Str("unused");
            else str = usht.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupDefrostingCoolingDelay, str);

            // Accumulated compressor hours are an unsigned word, so the shown count tops out at
            // 65535.
            trans[0] = data[118];
            trans[1] = data[117];
            usht = BitConverter.ToUInt16(trans, 0);
            str = String.Format("{0} : {1}{2}", Res2Str("integral_time"), usht, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeComp, str);

            // Contact polarity word: a set bit shows N.C. and a clear bit shows N.O. The low byte
            // data[120] holds eight inputs; bit 4 is the remote input, which the remote stop logic
            // below reuses. The high byte data[119] holds two more.
            if ((data[120] & 1) > 0) UpdateTextBlock(txtCPCoolingHeating, "N.C.");
            else UpdateTextBlock(txtCPCoolingHeating, "N.O.");
            if ((data[120] & 2) > 0) UpdateTextBlock(txtCPDefrosting, "N.C.");
            else UpdateTextBlock(txtCPDefrosting, "N.O.");
            if ((data[120] & 4) > 0) UpdateTextBlock(txtCPRemote, "N.C.");
            else UpdateTextBlock(txtCPRemote, "N.O.");
            if ((data[120] & 8) > 0) UpdateTextBlock(txtCPINTHPS, "N.C.");
            else UpdateTextBlock(txtCPINTHPS, "N.O.");
            if ((data[120] & 16) > 0) UpdateTextBlock(txtCPRPHCOMP, "N.C.");
            else UpdateTextBlock(txtCPRPHCOMP, "N.O.");
            if ((data[120] & 32) > 0) UpdateTextBlock(txtCPumpFan, "N.C.");
            else UpdateTextBlock(txtCPumpFan, "N.O.");
            if ((data[120] & 64) > 0) UpdateTextBlock(txtCPOFS, "N.C.");
            else UpdateTextBlock(txtCPOFS, "N.O.");
            if ((data[120] & 128) > 0) UpdateTextBlock(txtCPOLS, "N.C.");
            else UpdateTextBlock(txtCPOLS, "N.O.");
            if ((data[119] & 1) > 0) UpdateTextBlock(txtCPLPS, "N.C.");
            else UpdateTextBlock(txtCPLPS, "N.O.");
            if ((data[119] & 2) > 0) UpdateTextBlock(txtCPWFS, "N.C.");
            else UpdateTextBlock(txtCPWFS, "N.O.");

            // Power state comes from the low byte of the power word, the same cached value
            // imgPower_MouseUp sends back to address 261.
            SetImagePowerButton(imgPower, data[126], 1);
            // Warning word: the low byte data[128] carries eight alarm bits and the high byte
            // data[127] carries seven more. Each helper call tests one mask bit.
            SetLEDForWarning(data[128], 1, imgWarnINTHPS);
            SetLEDForWarning(data[128], 2, imgWarnComp);
            SetLEDForWarning(data[128], 4, imgWarnPumpFan);
            SetLEDForWarning(data[128], 8, imgWarnOilCirculation);
            SetLEDForWarning(data[128], 16, imgWarnOilLevel);
            SetLEDForWarning(data[128], 32, imgWarnLPS);
            SetLEDForWarning(data[128], 64, imgWarnInTemperSensor);
            SetLEDForWarning(data[128], 128, imgWarnOutTemperSensor);
            SetLEDForWarning(data[127], 1, imgWarnExhaustTemperSensor);
            SetLEDForWarning(data[127], 2, imgWarnLowTemper);
            SetLEDForWarning(data[127], 4, imgWarnWaterFlow);
            SetLEDForWarning(data[127], 8, imgWarnHighTemper);
            SetLEDForWarning(data[127], 16, imgWarnOverCoolingTemperSensor);
            SetLEDForWarning(data[127], 32, imgWarnOverCooling);
            SetLEDForWarning(data[127], 64, imgWarnDefrostingOverHeating);

            // Output states: data[130] holds eight outputs and data[132] holds four. Bit 0x20 of
            // data[130] and bits 0x02 and 0x04 of data[132] are read again below for the
            // animations and the defrost timer.
            SetLEDForSystem(data[130], 1, imgOutputUnloadSol1);
            SetLEDForSystem(data[130], 2, imgOutputUnloadSol2);
            SetLEDForSystem(data[130], 4, imgOutputUnloadSol3);
            SetLEDForSystem(data[130], 8, imgOutputMCY);
            SetLEDForSystem(data[130], 16, imgOutputMCD);
            SetLEDForSystem(data[130], 32, imgOutputSV);
            SetLEDForSystem(data[130], 64, imgOutputPumpFan);
            SetLEDForSystem(data[130], 128, imgOutputINJSV);

            SetLEDForSystem(data[132], 1, imgOutput4Way);
            SetLEDForSystem(data[132], 2, imgOutputCOMPMAIN);
            SetLEDForSystem(data[132], 4, imgOutputDefrost);
            SetLEDForSystem(data[132], 8, imgOutputSubHeater);

            // Remote stop follows the configured contact polarity. With bit 4 of data[120] set
            // (N.C.), the text shows when status bit 0 of data[136] is set. With it clear (N.O.),
            // the text shows when that status bit is clear. In short, the text is visible when the
            // status bit equals the polarity bit.
            if((data[120] & 4) > 0)
            {
                if ((data[136] & 1) > 0) ShowControl(txtRemoteStop, true);
                else ShowControl(txtRemoteStop, false);
            }
            else
            {
                if ((data[136] & 1) == 0) ShowControl(txtRemoteStop, true);
                else ShowControl(txtRemoteStop, false);
            }

            // Graph values default to 0. They only matter where bShowValues has the matching bit;
            // UpdateRealtimeGraphCall skips the others.
            double value1 = 0;
            double value2 = 0;
            double value3 = 0;
            double value4 = 0;
            byte bShowValues = 0;
            
            // Each current reading is decoded only when its sensor is enabled in data[86].
            // Otherwise the text shows '-' and no sample goes to that series. Example:
            // data[86]=0x05 shows and graphs inlet and discharge, giving bShowValues 0x05.
            if ((data[86] & 1) > 0)
            {
                trans[0] = data[138];
                trans[1] = data[137];
                sht = BitConverter.ToInt16(trans, 0);
                value1 = ((double)sht) * 0.1;
                str = value1.ToString() + "℃";
                UpdateTextBlock(curInTemper, str);
                bShowValues |= 0x01;
            }
            else UpdateTextBlock(curInTemper, "-");
            if ((data[86] & 2) > 0)
            {
                trans[0] = data[140];
                trans[1] = data[139];
                sht = BitConverter.ToInt16(trans, 0);
                value2 = ((double)sht) * 0.1;
                str = value2.ToString() + "℃";
                UpdateTextBlock(curOutTemper, str);
                bShowValues |= 0x02;
            }
            else UpdateTextBlock(curOutTemper, "-");
            if ((data[86] & 4) > 0)
            {
                trans[0] = data[142];
                trans[1] = data[141];
                sht = BitConverter.ToInt16(trans, 0);
                value3 = ((double)sht) * 0.1;
                str = value3.ToString() + "℃";
                UpdateTextBlock(curExhaustTemper, str);
                bShowValues |= 0x04;
            }
            else UpdateTextBlock(curExhaustTemper, "-");
            if ((data[86] & 8) > 0)
            {
                trans[0] = data[144];
                trans[1] = data[143];
                sht = BitConverter.ToInt16(trans, 0);
                value4 = ((double)sht) * 0.1;
                str = value4.ToString() + "℃";
                UpdateTextBlock(curOverCoolingTemper, str);
                bShowValues |= 0x08;
            }
            else UpdateTextBlock(curOverCoolingTemper, "-");

            // Capacity step 0..4 maps to pump down, 25%, 50%, 75% and 100%; other values show
            // Unknown.
            if (data[146] == 0) str = String.Format("{0} : {1}", Res2Str("step"), Res2Str("pump_down"));
            else if (data[146] == 1) str = String.Format("{0} : {1}", Res2Str("step"), "25%");
            else if (data[146] == 2) str = String.Format("{0} : {1}", Res2Str("step"), "50%");
            else if (data[146] == 3) str = String.Format("{0} : {1}", Res2Str("step"), "75%");
            else if (data[146] == 4) str = String.Format("{0} : {1}", Res2Str("step"), "100%");
            else str = String.Format("{0} : {1}", Res2Str("step"), "Unknown");
            UpdateTextBlock(txtStep, str);

            // When the defrost output (bit 0x04 of data[132]) is on, data[148] is the minutes left
            // until defrost stops. Otherwise data[150] hours and data[152] minutes remain until
            // defrost starts. The minutes are padded to two digits, so 3 and 5 show as 3<hours>
            // 05<minute>.
            if ((data[132] & 4) > 0) str = String.Format("{0} : {1}{2}", Res2Str("remain_time_stop_to_defrost"), data[148], Res2Str("minute"));
            else str = String.Format("{0} : {1}{2} {3:D2}{4}", Res2Str("remain_time_start_to_defrost"), data[150], Res2Str("hours"), data[152], Res2Str("minute"));
            UpdateTextBlock(txtDefrosingTime, str);

            // The control mode byte picks the animation: mode 0 shows ani1, mode 1 shows ani2, and
            // any other mode stops and hides both. In modes 0 and 1 the other animation is stopped
            // and hidden first.
            if(data[24] == 0)
            {
                RunAnimation(ani2, false);
                ShowControl(ani1, true);
                ShowControl(ani2, false);

                // Each element of ani1 follows one output bit: 0x20 and 0x40 of data[130], and
                // 0x02 of data[132].
                if ((data[130] & 32) > 0)
                    UpdateAnimation(ani1, "SolenoidValve", true);
                else
                    UpdateAnimation(ani1, "SolenoidValve", false);
                if ((data[130] & 64) > 0)
                    UpdateAnimation(ani1, "CirculatingPump", true);
                else
                    UpdateAnimation(ani1, "CirculatingPump", false);
                if ((data[132] & 0x02) > 0)
                    UpdateAnimation(ani1, "Compressor", true);
                else
                    UpdateAnimation(ani1, "Compressor", false);
                // Pipes and water animate while either the 0x02 output of data[132] or the 0x20
                // output of data[130] is on.
                if ((((data[132] & 0x02) > 0) || ((data[130] & 32) > 0)))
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
            else if(data[24] == 1)
            {
                // Same pattern for ani2, with its own element names.
                RunAnimation(ani1, false);
                ShowControl(ani1, false);
                ShowControl(ani2, true);

                if ((data[130] & 32) > 0)
                    UpdateAnimation(ani2, "SolenoidValve", true);
                else
                    UpdateAnimation(ani2, "SolenoidValve", false);
                if ((data[130] & 64) > 0)
                    UpdateAnimation(ani2, "Condensor", true);
                else
                    UpdateAnimation(ani2, "Condensor", false);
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
                if ((data[132] & 0x04) > 0 || (data[132] & 0x04) > 0)
                    UpdateAnimation(ani2, "Defrost", true);
                else
                    UpdateAnimation(ani2, "Defrost", false);
                // Pipe flow uses the same either-output rule as in mode 0.
                if ((((data[132] & 0x02) > 0) || ((data[130] & 32) > 0)))
                    UpdateAnimation(ani2, "Pipe", true);
                else
                    UpdateAnimation(ani2, "Pipe", false);
            }
            else
            {
                // Unknown modes leave neither animation visible or running.
                RunAnimation(ani1, false);
                RunAnimation(ani2, false);
                ShowControl(ani1, false);
                ShowControl(ani2, false);
            }

            // Control step from address 259: 0 picks step 1 control and 1 picks step 3 control.
            if (data[122] == 0) str = Res2Str("step1_control");
            else if (data[122] == 1) str = Res2Str("step3_control");
            else str = "Unkown";
            UpdateTextBlock(txtSetupControlStep, str);

            // Input-assignment word at address 277, read through Util.CalAddress by address rather
            // than by byte offset. Bit 0x01 selects the DI2 function, bit 0x02 the DI5 function,
            // and the two-bit field 0x0C the DI4 function.
            usht = Util.CalAddress.mGetConverterAddrToUInt16(data, 277);
            // The DI2 label also renames the defrost warning title and the defrost contact title,
            // so those titles track the configured input.
            if ((usht & 0x01) == 0) str = Res2Str("oil_dp");
            else str = Res2Str("defrost");
            UpdateTextBlock(txtSetupDI2, str);
            UpdateTextBlock(txtSetupDefrostingWarningTitle, str + " " + Res2Str("warning"));
            UpdateTextBlock(txtCPDefrostingTitle, str);
            if ((usht & 0x02) == 0) str = "COMP";
            else str = "EOCR";
            UpdateTextBlock(txtSetupDI5, str);
            // DI4 compares the masked field rather than single bits: 0 is INT, 0x04 is HPS, 0x08
            // is INT/HPS, and 0x0C (both bits set) falls to the fallback text.
            if ((usht & 0x0C) == 0) str = "INT";
            else if ((usht & 0x0C) == 0x04) str = "HPS";
            else if ((usht & 0x0C) == 0x08) str = "INT/HPS";
            else str = "Unkown";
            UpdateTextBlock(txtSetupDI4, str);
            UpdateTextBlock(txtSetDI4Alarm, str);
            UpdateTextBlock(txtCPDI4Title, str);

            // Graphing comes last, after every text and LED update from this frame.
            UpdateRealtimeGraph(value1, value2, value3, value4, bShowValues);
        }

        /// <summary>
        /// Queues a sample on the plotter's dispatcher with BeginInvoke and returns without
        /// waiting. The caller may be on any thread, while the collections are only touched on the
        /// dispatcher's thread. The five values travel as arguments, so the queued call does not
        /// depend on later state.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, byte bShowValues)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, bShowValues);
        }

        /// <summary>
        /// Trims the four series and appends one sample. Each series first drops leading items
        /// older than RealtimeGraphWidth minutes, then receives the new point if its bit is set in
        /// bShowValues. Any exception is logged and swallowed, so a failing sample does not stop
        /// later updates.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, byte bShowValues)
        {
            // One timestamp for every series, so the four points of a sample share the same x
            // value.
            DateTime cDateTime = DateTime.Now;
            try
            {
                RealtimeGraphItem firstItem;

                // Items are appended in time order, so trimming checks only the front and stops at
                // the first item still inside the window. Example: a width of 10 keeps 600
                // seconds, so an item 601 seconds old is removed. RealtimeGraphWidth is read on
                // every pass, so a changed width applies from the next sample.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        firstItem = rtgraph_col1[0];
                        if ((DateTime.Now - firstItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        firstItem = rtgraph_col2[0];
                        if ((DateTime.Now - firstItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }
                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        firstItem = rtgraph_col3[0];
                        if ((DateTime.Now - firstItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }
                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        firstItem = rtgraph_col4[0];
                        if ((DateTime.Now - firstItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                // The whole sample is dropped when its time is not later than the last inlet
                // point, which keeps x strictly increasing in that series. Only the inlet series
                // is checked, and an empty inlet series never rejects a sample.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (cDateTime <= lastItem.Date) return;
                }

                // Only series whose sensor was enabled in this frame get a point; a disabled
                // series just ages out through the trim above.
                if ((bShowValues & 0x01) > 0)
                    rtgraph_col1.Add(new RealtimeGraphItem { Date = cDateTime, Rate = value1 });
                if ((bShowValues & 0x02) > 0)
                    rtgraph_col2.Add(new RealtimeGraphItem { Date = cDateTime, Rate = value2 });
                if ((bShowValues & 0x04) > 0)
                    rtgraph_col3.Add(new RealtimeGraphItem { Date = cDateTime, Rate = value3 });
                if ((bShowValues & 0x08) > 0)
                    rtgraph_col4.Add(new RealtimeGraphItem { Date = cDateTime, Rate = value4 });
            }
            catch (Exception e)
            {
                Logging.PrintLog("DV_AirConV278::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Each setup handler passes the sender, a unit, a write address, a scale, range text and
        /// numeric limits to a base-class dialog helper. A scale of 10 goes with the addresses
        /// UpdateUI decodes in tenths, so 25.5℃ at address 200 corresponds to raw 255.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 200, 10, Range2Str("-45.0~80.0", "℃"), -45, 80);
        }

        private void btnSetupTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 201, 10, Range2Str("0.2~10.0", "℃"), 0.2, 10.0);
        }

        /// <summary>
        /// The _SingleMatchedValue variant adds one special raw value and its label (here 0 for
        /// unused). The last argument tells whether the cached recent_data entry for this address
        /// (index = address minus 200) currently equals that marker.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 202, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 203, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[3] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 204, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[4] == 0);
        }

        /// <summary>
        /// Pump down offers two special values, 0 for unused and 251 for LP. It therefore uses the
        /// multi-value variant and passes the raw cached value instead of a comparison.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(251, "LP");

            SetupControllerValue_MultiMatchedValue(sender, Res2Str("sec"), 205, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, items, controller.recent_data[5]);
        }

        /// <summary>
        /// Rerun time allows 1~999, matching the whole-word decode in UpdateUI.
        /// </summary>
        private void btnSetupRerunTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 206, 1, Range2Str("1~999", Res2Str("sec")), 1, 999, true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        /// <summary>
        /// Scale 10 here means tenths of a second, matching UpdateUI's single-byte decode of
        /// address 207.
        /// </summary>
        private void btnSetupYD_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 207, 10, Range2Str("0.1~10.0", Res2Str("sec")), 0.1, 10.0);
        }

        private void btnSetupMaxTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 208, 10, Range2Str("-45.0~80.0", "℃"), -45, 80);
        }

        private void btnSetupMinTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 209, 10, Range2Str("-45.0~80.0", "℃"), -45, 80);
        }

        /// <summary>
        /// List handlers offer fixed value/label pairs and pass the cached value, so the current
        /// choice can be shown. The pairs mirror the decode branches in UpdateUI, for example 0
        /// chiller, 1 eng_unit, 2 heatpump at address 210.
        /// </summary>
        private void btnSetupControlMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("chiller"));
            items.Add(1, Res2Str("eng_unit"));
            items.Add(2, Res2Str("heatpump"));
            SetupControllerListValue(sender, controller.recent_data[10], 210, true, items);
        }

        private void btnSetupPumpType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[11], 211, true, items);
        }

        private void btnSetupStepOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("direct"));
            items.Add(1, Res2Str("reverse"));
            SetupControllerListValue(sender, controller.recent_data[12], 212, true, items);
        }

        private void btnSetupStep1Time_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 213, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[13] == 0);
        }

        private void btnSetupStep2Time_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 214, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[14] == 0);
        }

        private void btnSetupStep3Time_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 215, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[15] == 0);
        }

        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("outlet_temper_sensor"));
            items.Add(1, Res2Str("inlet_temper_sensor"));
            SetupControllerListValue(Res2Str("control_sensor"), controller.recent_data[16], 216, true, items);
        }

        /// <summary>
        /// Alarm delays at addresses 218 to 226 share one shape: 1~250 seconds, with 0 as unused.
        /// </summary>
        private void btnSetupDefrostingWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 218, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        private void btnSetupRemoteWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 219, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        private void btnSetupINTHPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 220, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[20] == 0);
        }

        private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 221, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        private void btnSetupPumpWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 222, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        private void btnSetupOilCirculation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 223, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSetupOilLevel_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 224, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[24] == 0);
        }

        private void btnSetupLPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 225, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[25] == 0);
        }

        private void btnSetupWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 226, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[26] == 0);
        }

        /// <summary>
        /// Temperature alarms use -501 as their unused marker, one tenth below the -50.0 limit.
        /// UpdateUI compares the scaled -50.1 to show it as unused.
        /// </summary>
        private void btnSetupLowTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 227, 10, Range2Str("-50.0~150.0", "℃"), -50, 150, true, -501, Res2Str("unused"), controller.recent_data[27] == (-501));
        }

        private void btnSetupHighTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 228, 10, Range2Str("-50.0~150.0", "℃"), -50, 150, true, -501, Res2Str("unused"), controller.recent_data[28] == (-501));
        }

        /// <summary>
        /// Injection settings use 0 as unused, and the 0.1 lower limit keeps that marker apart from
        /// real values.
        /// </summary>
        private void btnSetupInjectionCompStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 235, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[35] == 0);
        }

        private void btnSetupInjectionTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 236, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[36] == 0);
        }

        private void btnSetupInjectionTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 237, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupOverCoolingMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("on_cooling"));
            items.Add(2, Res2Str("on_heating"));
            items.Add(3, Res2Str("on_cooling_heating"));
            SetupControllerListValue(sender, controller.recent_data[38], 238, true, items);
        }

        private void btnSetupOverCooling_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 239, 10, Range2Str("-50.0~150.0", "℃"), -50, 150);
        }

        /// <summary>
        /// -100 as unused lies outside the -99..99 tenths range, and it is the value the sbyte
        /// decode in UpdateUI produces from 0x9C.
        /// </summary>
        private void btnSetupOverCoolingHeater_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 240, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9, true, -100, Res2Str("unused"), controller.recent_data[40] == (-100));
        }

        /// <summary>
        /// Sensor enable toggles write to address 241, the mask word decoded from data[86]. Mask
        /// and value name the same single bit: 1 inlet, 2 outlet, 4 discharge, 8 supercooling.
        /// </summary>
        private void btnSetupTemperSensorIn_Click(object sender, RoutedEventArgs e)
        {
            UInt16 usWritingAddr = 241;
            UInt16 usMaskingBits = 1;
            UInt16 usValueBits = 1;

            SettingBitValue2(sender, usWritingAddr, usMaskingBits, usValueBits, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupTemperSensorOut_Click(object sender, RoutedEventArgs e)
        {
            UInt16 usWritingAddr = 241;
            UInt16 usMaskingBits = 2;
            UInt16 usValueBits = 2;
            SettingBitValue2(sender, usWritingAddr, usMaskingBits, usValueBits, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupTemperSensorExhaust_Click(object sender, RoutedEventArgs e)
        {
            UInt16 usWritingAddr = 241;
            UInt16 usMaskingBits = 4;
            UInt16 usValueBits = 4;
            SettingBitValue2(sender, usWritingAddr, usMaskingBits, usValueBits, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupTemperSensorOverCooling_Click(object sender, RoutedEventArgs e)
        {
            UInt16 usWritingAddr = 241;
            UInt16 usMaskingBits = 8;
            UInt16 usValueBits = 8;
            SettingBitValue2(sender, usWritingAddr, usMaskingBits, usValueBits, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Calibration offsets at addresses 242 to 245, in tenths within -20.0~20.0.
        /// </summary>
        private void btnSetupTemperSensorInCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 242, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupTemperSensorOutCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 243, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupTemperSensorExhaustCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 244, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void btnSetupTemperSensorOverCoolingCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 245, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /// <summary>
        /// Defrost list settings at addresses 246 to 248 mirror UpdateUI's 0..3 mappings.
        /// </summary>
        private void btnSetupDefrostingType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("natural"));
            items.Add(2, Res2Str("heater"));
            items.Add(3, Res2Str("water_defrosting"));
            SetupControllerListValue(sender, controller.recent_data[46], 246, true, items);
        }

        private void btnSetupDefrostingRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("cycle_temp"));
            items.Add(3, Res2Str("defrost_sync"));
            SetupControllerListValue(sender, controller.recent_data[47], 247, true, items);
        }

        private void btnSetupDefrostingStop_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("time"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("time_temp"));
            items.Add(3, Res2Str("defrost_sync"));
            SetupControllerListValue(sender, controller.recent_data[48], 248, true, items);
        }

        /// <summary>
        /// Defrost cycle and defrost time are whole units with no unused marker.
        /// </summary>
        private void btnSetupDefrostingCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("hours"), 249, 1, Range2Str("1~24", Res2Str("hours")), 1, 24);
        }
        private void btnSetupDefrostingTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 250, 1, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }
        private void btnSetupDefrostingStartTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 251, 10, Range2Str("-20.0~50.0", "℃"), -20, 50);
        }
        private void btnSetupDefrostingStopTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 252, 10, Range2Str("-20.0~50.0", "℃"), -20, 50);
        }
        /// <summary>
        /// Post-defrost delays allow 1~999 seconds, matching the whole-word decode of addresses 253
        /// and 254.
        /// </summary>
        private void btnSetupDefrostingAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, Range2Str("1~999", Res2Str("sec")), 1, 999, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }
        private void btnSetupDefrostingCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1, Range2Str("1~999", Res2Str("sec")), 1, 999, true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        /// <summary>
        /// Power toggle. With no controller, an error box is shown and nothing is sent. Otherwise
        /// the cached power value from recent_data[61] goes to SetupChangePowerValue with address
        /// 261.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                SetupChangePowerValue(261, (UInt16)controller.recent_data[61], 1);
            }
        }

        /// <summary>
        /// Returns the view to a blank state. It stops both animations, sets the power image to its
        /// zero state, empties the setting, status and reading text blocks, and switches the output
        /// and warning LEDs off.
        /// </summary>
        override public void InitializeUI()
        {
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

            UpdateTextBlock(curInTemper, "");
            UpdateTextBlock(curOutTemper, "");
            UpdateTextBlock(curExhaustTemper, "");
            UpdateTextBlock(curOverCoolingTemper, "");

            // A zero value with a zero mask turns each LED off.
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
        }

        /// <summary>
        /// The DI option handlers build one full 16-bit word per choice from the cached address-277
        /// value. They clear the field's mask bits and OR in the option's bits, so the other input
        /// assignments are written back unchanged. C# binds &amp; tighter than |, so the second
        /// entry is (info &amp; ~mask) | value. Example: cached 0x0B gives 0x0A for oil_dp and 0x0B
        /// for defrost.
        /// </summary>
        private void btnSetupDI2_Click(object sender, RoutedEventArgs e)
        {
            UInt16 usPairedInfo = (UInt16)controller.recent_data[77];
            UInt16 usMaskingBits = 1;
            UInt16 usFirstValueBits = 1;

            String diTitle = "DI2";
            int writingAddress = 277;
            String[] tooltipArray = { Res2Str("oil_dp"), Res2Str("defrost") };
            UInt16[] valueArray =
            {
                (UInt16)((usPairedInfo & ~usMaskingBits)), // bit OFF
                (UInt16)(usPairedInfo & ~usMaskingBits | usFirstValueBits) // bit ON
            };
            // The selected index mirrors the current bit, so the list opens on the active option;
            // with cached 0x0B that is index 1.
            int iSelectedIndex = ((usPairedInfo & usFirstValueBits) == 0 ? 0 : 1);
            SettingBitValueListView(diTitle, (UInt16)writingAddress, tooltipArray, valueArray, iSelectedIndex);
        }

        /// <summary>
        /// Same scheme as DI2, on bit 0x02.
        /// </summary>
        private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
        {
            UInt16 usPairedInfo = (UInt16)controller.recent_data[77];
            UInt16 usMaskingBits = 2;
            UInt16 usFirstValueBits = 2;

            String diTitle = "DI5";
            int writingAddress = 277;
            String[] tooltipArray = { "COMP", "EOCR" };
            UInt16[] valueArray =
            {
                (UInt16)((usPairedInfo & ~usMaskingBits)), // bit OFF
                (UInt16)(usPairedInfo & ~usMaskingBits | usFirstValueBits) // bit ON
            };
            int iSelectedIndex = ((usPairedInfo & usFirstValueBits) == 0 ? 0 : 1);
            SettingBitValueListView(diTitle, (UInt16)writingAddress, tooltipArray, valueArray, iSelectedIndex);
        }

        /// <summary>
        /// DI4 is a two-bit field, so three words are built. Example: cached 0x0B clears to 0x03,
        /// giving options 0x03 (INT), 0x07 (HPS) and 0x0B (INT/HPS). Since 0x0B &amp; 0x0C is 0x08,
        /// the INT/HPS entry is preselected.
        /// </summary>
        private void btnSetupDI4_Click(object sender, RoutedEventArgs e)
        {
            UInt16 usPairedInfo = (UInt16)controller.recent_data[77];
            UInt16 usMaskingBits = 0x0C;
            UInt16 usSecondValueBits = 0x04;
            UInt16 usThirdValueBits = 0x08;

            int iSelectedIndex = 0;
            // A field value of 0x0C matches no branch and keeps index 0.
            if ((usPairedInfo & usMaskingBits) == 0) iSelectedIndex = 0;
            else if ((usPairedInfo & usMaskingBits) == 0x04) iSelectedIndex = 1;
            else if ((usPairedInfo & usMaskingBits) == 0x08) iSelectedIndex = 2;
            
            String diTitle = "DI4";
            int writingAddress = 277;
            String[] tooltipArray = { "INT", "HPS", "INT/HPS" };
            UInt16[] valueArray =
            {
                (UInt16)((usPairedInfo & ~usMaskingBits)), // bit OFF
                (UInt16)(usPairedInfo & ~usMaskingBits | usSecondValueBits), // bit ON
                (UInt16)((usPairedInfo & ~usMaskingBits) | usThirdValueBits) // bit ON
            };
            SettingBitValueListView(diTitle, (UInt16)writingAddress, tooltipArray, valueArray, iSelectedIndex);
        }

        /// <summary>
        /// Control step at address 259, matching data[122] in UpdateUI.
        /// </summary>
        private void btnSetupControlStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("step1_control"));
            items.Add(1, Res2Str("step3_control"));
            SetupControllerListValue(sender, controller.recent_data[59], 259, true, items);
        }

        /// <summary>
        /// Four-way valve at address 217, matching data[38] in UpdateUI.
        /// </summary>
        private void btnSetup4Way_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("heating"));
            items.Add(1, Res2Str("cooling"));
            SetupControllerListValue(sender, controller.recent_data[17], 217, true, items);
        }

    }
}
