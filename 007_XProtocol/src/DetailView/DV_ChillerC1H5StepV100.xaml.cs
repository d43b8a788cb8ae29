/*
 * Shows the live state of a chiller controller with three cooling outputs and six heating outputs,
 * and lets the user edit its settings. UpdateUI takes one raw data buffer and decodes setup
 * values, run times, contact types, warnings and relay bits. It writes them into text blocks, LEDs
 * and the pump animation, then queues the current temperature for the realtime graph. The graph
 * step runs on the plotter's dispatcher, which trims a shared sample collection to the configured
 * time window before adding the new point. Each Setup click handler opens an editor for one
 * register and reads the current value from controller.recent_data at the register number minus
 * 200. InitializeUI blanks the setup text, the contact info and all LEDs.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using Facilities;
using Util;
using XProtocol.SetupWindows;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.Navigation;
using System.Windows.Threading;


namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ChillerC1H5StepV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ChillerC1H5StepV100 : BaseDetailView
    {
        // Realtime Graph Items
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Signature that UpdateRealtimeGraph uses to queue UpdateRealtimeGraphCall on the
        /// plotter's dispatcher with one temperature value.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);

        /// <summary>
        /// Unlike the other constructor, this one does not assign controller, so UpdateUI returns
        /// at its controller check unless a controller is set elsewhere.
        /// </summary>
        public DV_ChillerC1H5StepV100()
        {
            // InitializeComponent must run before Init, because Init uses realtimePlotter and
            // dateAxis, which are created from the XAML.
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Shows the controller name in the header and keeps the controller whose recent_data the
        /// Setup handlers and the power toggle read.
        /// </summary>
        public DV_ChillerC1H5StepV100(Controller ctrl, String controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Creates the empty sample collection and binds it to the plotter as a single orange line,
        /// 2 wide, labeled with the localized temperature string. Only this method assigns
        /// rtgraph_col1, so UpdateRealtimeGraphCall works on that one instance by adding and
        /// removing items.
        /// </summary>
        private void Init()
        {
            // Realtime Graph
            Color[] color = { Color.FromRgb(255, 161, 0) };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), color[0], 2, Res2Str("temper"));
            // Moves the plot legend to the right edge of the plotter.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;


        }
        /// <summary>
        /// Wraps the collection so that each item's Date becomes the X value and its Rate becomes
        /// the Y value.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // dateAxis converts the DateTime into its own double scale, so point positions line up
            // with the axis date labels.
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }
        /// <summary>
        /// Decodes one data buffer in a fixed order: button visibility, setup registers, run times,
        /// alarm delays, contact types, calibration and limits, proportional output targets, power,
        /// warnings, relay outputs with the cooling and heating animation, current temperature and
        /// output power, and finally the graph sample. Later steps depend on locals set earlier:
        /// intGraphDisplay1/2 from registers 238/239, and cs and bProp from the animation section,
        /// decide where the output power is shown.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Null Check
            if (data == null) return;
            // An empty buffer or a missing controller also ends the call before any control
            // changes, so the display keeps its previous values.
            if (data.Length == 0) return;
            if (controller == null) return;

            // 데이터 변수
            int intGraphDisplay1 = 0;
            int intGraphDisplay2 = 0;
            byte[] tmpBit = new byte[2];
            int iTemp = 0;
            double fTemp;

            // Read Data
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 264); //②-256
            if (iTemp == 0)
            {
                ShowControl(btnSetupRecordUpperLimit, false);
                ShowControl(btnSetupRecordLowerLimit, false);
                ShowControl(btnSetupProportionalOut1, false);
                ShowControl(btnSetupProportionalOut2, false);
            }
            else
            {
                if (iTemp == 1)
                {
                    ShowControl(btnSetupRecordUpperLimit, true);
                    ShowControl(btnSetupRecordLowerLimit, true);
                    ShowControl(btnSetupProportionalOut1, true);
                    ShowControl(btnSetupProportionalOut2, false);
                }
                else
                {
                    ShowControl(btnSetupRecordUpperLimit, true);
                    ShowControl(btnSetupRecordLowerLimit, true);
                    ShowControl(btnSetupProportionalOut1, true);
                    ShowControl(btnSetupProportionalOut2, true);
                }
            }

            // The set temperature is signed and stored in tenths of a degree: raw 255 shows
            // "25.5℃" and raw -50 shows "-5.0℃".
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 200); // Ⓕ-0400
            UpdateTextBlock(txtSetupTemper, String.Format("{0:F1}℃", iTemp * 0.1));
            // The tolerances are unsigned tenths, so raw 15 shows "1.5℃".
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 201); // Ⓕ-0401 
            UpdateTextBlock(txtSetupCoolingTolerance, String.Format("{0:F1}℃", iTemp * 0.1));
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 202); // Ⓕ-0402
            UpdateTextBlock(txtSetupHeatingTolerance, String.Format("{0:F1}℃", iTemp * 0.1));
            // Registers 203 to 207 are delays in seconds where 0 means the function is off. A raw
            // 0 shows the localized "unused" text, and raw 30 shows 30 followed by the seconds
            // label.
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 203); // Ⓕ-0403
            if (iTemp == 0)
                UpdateTextBlock(txtSetupReturnPowerCut, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupReturnPowerCut, String.Format("{0}{1}", iTemp, Res2Str("sec")));
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 204); // Ⓕ-0404
            if (iTemp == 0)
                UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupStopDelay, String.Format("{0}{1}", iTemp, Res2Str("sec")));
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 205); // Ⓕ-0405
            if (iTemp == 0)
                UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingDelay, String.Format("{0}{1}", iTemp, Res2Str("sec")));
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 206); // Ⓕ-0406
            if (iTemp == 0)
                UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingDelay, String.Format("{0}{1}", iTemp, Res2Str("sec")));
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 207); // Ⓕ-0407
            if (iTemp == 0)
                UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPumpDown, String.Format("{0}{1}", iTemp, Res2Str("sec")));
            // Only codes 0 and 1 have localized names; any other code shows the literal text
            // "unknown".
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 208); // Ⓕ-0408
            if (iTemp == 0) UpdateTextBlock(txtSetupPumpType, Res2Str("manual"));
            else if (iTemp == 1) UpdateTextBlock(txtSetupPumpType, Res2Str("auto"));
            else UpdateTextBlock(txtSetupPumpType, "unknown");

            // The cooling step is kept in its own variable because it chooses which heating-step
            // table applies next. Codes 1 to 3 are staged cooling and 4 is proportional.
            int coolingStep = CalAddress.mGetConverterAddrToUInt16(data, 210); // Ⓕ-0410
            if (coolingStep == 0) UpdateTextBlock(txtSetupCoolingStep, Res2Str("unused"));
            else if (coolingStep == 1) UpdateTextBlock(txtSetupCoolingStep, Res2Str("step1"));
            else if (coolingStep == 2) UpdateTextBlock(txtSetupCoolingStep, Res2Str("step2"));
            else if (coolingStep == 3) UpdateTextBlock(txtSetupCoolingStep, Res2Str("step3"));
            else if (coolingStep == 4) UpdateTextBlock(txtSetupCoolingStep, Res2Str("proportion"));
            else UpdateTextBlock(txtSetupCoolingStep, "unknown");

            // The heating code is read against the cooling step just decoded, and the last code in
            // each table is proportional. The more relay bits cooling uses, the fewer staged
            // heating steps remain: cooling 0 allows steps 1..6 with 7 as proportional. A cooling
            // step outside 0..4 matches no branch and leaves the heating text from the previous
            // update.
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 211); // Ⓕ-0411
            if (coolingStep == 0)
            {
                if (iTemp == 0) UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));
                else if (iTemp == 1) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step1"));
                else if (iTemp == 2) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step2"));
                else if (iTemp == 3) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step3"));
                else if (iTemp == 4) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step4"));
                else if (iTemp == 5) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step5"));
                else if (iTemp == 6) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step6"));
                else if (iTemp == 7) UpdateTextBlock(txtSetupHeatingStep, Res2Str("proportion"));
                else UpdateTextBlock(txtSetupHeatingStep, "unknown");
            }
            else if (coolingStep == 1)
            {
                // With one cooling stage, heating codes 1..4 are stages and 5 is proportional.
                if (iTemp == 0) UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));
                else if (iTemp == 1) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step1"));
                else if (iTemp == 2) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step2"));
                else if (iTemp == 3) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step3"));
                else if (iTemp == 4) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step4"));
                else if (iTemp == 5) UpdateTextBlock(txtSetupHeatingStep, Res2Str("proportion"));
                else UpdateTextBlock(txtSetupHeatingStep, "unknown");
            }
            else if (coolingStep == 2)
            {
                // With two cooling stages, only two staged heating codes remain, and 3 is
                // proportional.
                if (iTemp == 0) UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));
                else if (iTemp == 1) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step1"));
                else if (iTemp == 2) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step2"));
                else if (iTemp == 3) UpdateTextBlock(txtSetupHeatingStep, Res2Str("proportion"));
                else UpdateTextBlock(txtSetupHeatingStep, "unknown");
            }
            else if (coolingStep == 3)
            {
                // With three cooling stages, no staged heating is offered; 1 is proportional.
                if (iTemp == 0) UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));
                else if (iTemp == 1) UpdateTextBlock(txtSetupHeatingStep, Res2Str("proportion"));
                else UpdateTextBlock(txtSetupHeatingStep, "unknown");
            }
            else if (coolingStep == 4)
            {
                // Proportional cooling uses one relay bit, so five heating stages remain and 6 is
                // proportional. This matches the five heating masks the loop below can produce
                // when cs is 4.
                if (iTemp == 0) UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));
                else if (iTemp == 1) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step1"));
                else if (iTemp == 2) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step2"));
                else if (iTemp == 3) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step3"));
                else if (iTemp == 4) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step4"));
                else if (iTemp == 5) UpdateTextBlock(txtSetupHeatingStep, Res2Str("step5"));
                else if (iTemp == 6) UpdateTextBlock(txtSetupHeatingStep, Res2Str("proportion"));
                else UpdateTextBlock(txtSetupHeatingStep, "unknown");
            }

            // Registers 212 and 213 select how cooling and heating stages are switched, shown as
            // seq_op or integral_time. Other codes show an unlocalized "unknown".
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 212); // Ⓕ-0412
            if (iTemp == 0) UpdateTextBlock(txtSetupCoolingSwitching, Res2Str("seq_op"));
            else if (iTemp == 1) UpdateTextBlock(txtSetupCoolingSwitching, Res2Str("integral_time"));
            else UpdateTextBlock(txtSetupCoolingSwitching, "unknown");
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 213); // Ⓕ-0413
            if (iTemp == 0) UpdateTextBlock(txtSetupHeatingSwitching, Res2Str("seq_op"));
            else if (iTemp == 1) UpdateTextBlock(txtSetupHeatingSwitching, Res2Str("integral_time"));
            else UpdateTextBlock(txtSetupHeatingSwitching, "unknown");

            // Registers 214 to 222 are accumulated run times, shown as the raw number followed by
            // the localized time unit with no scaling. Zero is shown as 0, not as unused.
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 214); // Ⓕ-0414
            UpdateTextBlock(txtCooling1AccumTime, String.Format("{0}{1}", iTemp, Res2Str("time")));
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 215); // Ⓕ-0415
            UpdateTextBlock(txtCooling2AccumTime, String.Format("{0}{1}", iTemp, Res2Str("time")));
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 216); // Ⓕ-0416
            UpdateTextBlock(txtCooling3AccumTime, String.Format("{0}{1}", iTemp, Res2Str("time")));
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 217); // Ⓕ-0417
            UpdateTextBlock(txtHeating1AccumTime, String.Format("{0}{1}", iTemp, Res2Str("time")));
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 218); // Ⓕ-0418
            UpdateTextBlock(txtHeating2AccumTime, String.Format("{0}{1}", iTemp, Res2Str("time")));
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 219); // Ⓕ-0419
            UpdateTextBlock(txtHeating3AccumTime, String.Format("{0}{1}", iTemp, Res2Str("time")));
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 220); // Ⓕ-0420
            UpdateTextBlock(txtHeating4AccumTime, String.Format("{0}{1}", iTemp, Res2Str("time")));
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 221); // Ⓕ-0421
            UpdateTextBlock(txtHeating5AccumTime, String.Format("{0}{1}", iTemp, Res2Str("time")));
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 222); // Ⓕ-0422
            UpdateTextBlock(txtHeating6AccumTime, String.Format("{0}{1}", iTemp, Res2Str("time")));

            // Registers 223 to 229 are alarm delays in seconds and follow the same rule as the
            // delays above: 0 shows "unused".
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 223); // Ⓕ-0423
            if (iTemp == 0) UpdateTextBlock(txtSetupAlarmPump, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAlarmPump, String.Format("{0}{1}", iTemp, Res2Str("sec")));
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 224); // Ⓕ-0424
            if (iTemp == 0) UpdateTextBlock(txtSetupAlarmComp, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAlarmComp, String.Format("{0}{1}", iTemp, Res2Str("sec")));
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 225); // Ⓕ-0425
            if (iTemp == 0) UpdateTextBlock(txtSetupAlarmHeating, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAlarmHeating, String.Format("{0}{1}", iTemp, Res2Str("sec")));
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 226); // Ⓕ-0426
            if (iTemp == 0) UpdateTextBlock(txtSetupAlarmWaterLeak, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAlarmWaterLeak, String.Format("{0}{1}", iTemp, Res2Str("sec")));
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 227); // Ⓕ-0427
            if (iTemp == 0) UpdateTextBlock(txtSetupAlarmReversePhrase, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAlarmReversePhrase, String.Format("{0}{1}", iTemp, Res2Str("sec")));
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 228); // Ⓕ-0428
            if (iTemp == 0) UpdateTextBlock(txtSetupAlarmHalon, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAlarmHalon, String.Format("{0}{1}", iTemp, Res2Str("sec")));
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 229); // Ⓕ-0429
            if (iTemp == 0) UpdateTextBlock(txtSetupAlarmRemote, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAlarmRemote, String.Format("{0}{1}", iTemp, Res2Str("sec")));

            // Register 230 packs one contact type per bit, from bit 0 (pump) to bit 6 (remote). A
            // clear bit shows N.O. and a set bit shows N.C., so raw 0x05 makes pump and heater
            // N.C. and the rest N.O.
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 230); // Ⓕ-0430
            UpdateTextBlock(txtCPPump, ((iTemp & 0x1) == 0 ? "N.O." : "N.C."));
            UpdateTextBlock(txtCPComp, ((iTemp & 0x2) == 0 ? "N.O." : "N.C."));
            UpdateTextBlock(txtCPHeater, ((iTemp & 0x4) == 0 ? "N.O." : "N.C."));
            UpdateTextBlock(txtCPRP, ((iTemp & 0x8) == 0 ? "N.O." : "N.C."));
            UpdateTextBlock(txtCPWaterLeak, ((iTemp & 0x10) == 0 ? "N.O." : "N.C."));
            UpdateTextBlock(txtCPHalon, ((iTemp & 0x20) == 0 ? "N.O." : "N.C."));
            UpdateTextBlock(txtCPRemote, ((iTemp & 0x40) == 0 ? "N.O." : "N.C."));

            // These three use the sign-aware byte helper. The calibration is in tenths, while the
            // record limits are whole degrees, which matches the 10.0f and 1.0f factors their
            // Setup handlers pass.
            iTemp = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 232); // Ⓕ-0432
            UpdateTextBlock(txtSetupSensorCal1, String.Format("{0:F1}℃", iTemp * 0.1));
            iTemp = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 233); // Ⓕ-0433
            UpdateTextBlock(txtSetupRecordUpperLimit, String.Format("{0}℃", iTemp));
            iTemp = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 234); // Ⓕ-0434
            UpdateTextBlock(txtSetupRecordLowerLimit, String.Format("{0}℃", iTemp));

            // -301 marks the low and high temperature alarms as off. It sits one tenth below the
            // -30.0℃ lower edge of the editable range, so it cannot be mistaken for a real
            // setting.
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 236); // Ⓕ-0436
            if (iTemp == -301) UpdateTextBlock(txtSetupAlarmLowTemper, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAlarmLowTemper, String.Format("{0:F1}℃", iTemp * 0.1));
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 237); // Ⓕ-0437
            if (iTemp == -301) UpdateTextBlock(txtSetupAlarmHighTemper, Res2Str("unused"));
            else UpdateTextBlock(txtSetupAlarmHighTemper, String.Format("{0:F1}℃", iTemp * 0.1));

            // Each proportional output names what its analog output drives. intGraphDisplay1
            // records 1 for cooling and 2 for heating so the output-power section near the end
            // knows where to show register 260. Record (2) and unknown codes leave it at 0, so no
            // output power is shown for that output.
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 238); // Ⓕ-0438
            if (iTemp == 0)
            {
                UpdateTextBlock(txtSetupProportionalOut1, Res2Str("cooling"));
                intGraphDisplay1 = 1;
            }
            else if (iTemp == 1)
            {
                UpdateTextBlock(txtSetupProportionalOut1, Res2Str("heating"));
                intGraphDisplay1 = 2;
            }
            else if (iTemp == 2) UpdateTextBlock(txtSetupProportionalOut1, Res2Str("record"));
            else UpdateTextBlock(txtSetupProportionalOut1, "unknown");

            // Output 2 sets intGraphDisplay2 the same way; it is later used with register 261.
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 239); // Ⓕ-0439
            if (iTemp == 0)
            {
                UpdateTextBlock(txtSetupProportionalOut2, Res2Str("cooling"));
                intGraphDisplay2 = 1;
            }
            else if (iTemp == 1)
            {
                UpdateTextBlock(txtSetupProportionalOut2, Res2Str("heating"));
                intGraphDisplay2 = 2;
            }
            else if (iTemp == 2) UpdateTextBlock(txtSetupProportionalOut2, Res2Str("record"));
            else UpdateTextBlock(txtSetupProportionalOut2, "unknown");

            // mGetConverterAddressPos turns a register number into a byte position in data. The
            // power state is taken from the byte at position + 1 only.
            iTemp = CalAddress.mGetConverterAddressPos(247); // No.0247
            SetImagePowerButton(imgPower, data[iTemp + 1], 1);

            // Register 248 holds ten warning flags. The byte at position + 1 covers pump,
            // compressors 1 to 3, heater, RP, water leak and sensor in bits 0x1 to 0x80. Bits 0x1
            // and 0x2 of the byte at the position cover low and high temperature.
            iTemp = CalAddress.mGetConverterAddressPos(248); // No.0248
            SetLEDForWarning(data[iTemp + 1], 0x1, imgWarnPump);
            SetLEDForWarning(data[iTemp + 1], 0x2, imgWarnComp1);
            SetLEDForWarning(data[iTemp + 1], 0x4, imgWarnComp2);
            SetLEDForWarning(data[iTemp + 1], 0x8, imgWarnComp3);
            SetLEDForWarning(data[iTemp + 1], 0x10, imgWarnHeater);
            SetLEDForWarning(data[iTemp + 1], 0x20, imgWarnRP);
            SetLEDForWarning(data[iTemp + 1], 0x40, imgWarnWaterLeak);
            SetLEDForWarning(data[iTemp + 1], 0x80, imgWarnTemperSensor);
            SetLEDForWarning(data[iTemp], 0x1, imgWarnLowTemper);
            SetLEDForWarning(data[iTemp], 0x2, imgWarnHighTemper);

            // Register 256 is the relay output word used by everything below. iTemp keeps this
            // position until the temperature read near the end, so every data[iTemp + 1] in the
            // animation code refers to it. Bit 0x1 is the pump and 0x80 the alarm, and the bits
            // between them go to cooling and heating according to the step configuration.
            iTemp = CalAddress.mGetConverterAddressPos(256); // No.0256
            SetLEDForSystem(data[iTemp + 1], 0x1, imgOutputPump);
            SetLEDForSystem(data[iTemp + 1], 0x80, imgOutputAlarm);

            // tempAni refers to the same object as ani; it is used for the step methods, while
            // UpdateAnimation drives named parts.
            AirConditioner_Pump tempAni = ani;
            UpdateAnimation(ani, "Pump", (data[iTemp + 1] & 0x1) > 0);

            // Animation Update
            int cs = data[24];
            int cs_physic = 0;
            int hs = data[26];
            bool bProp = false;
            // bProp is true when hs is the proportional code of the heating table for this cs.
            // These are the same pairs used for the heating-step text: 0/7, 1/5, 2/3, 3/1, 4/6.
            if (cs == 0 && hs == 7) bProp = true;
            else if (cs == 1 && hs == 5) bProp = true;
            else if (cs == 2 && hs == 3) bProp = true;
            else if (cs == 3 && hs == 1) bProp = true;
            else if (cs == 4 && hs == 6) bProp = true;
            // The third argument is true only for proportional cooling, which is cooling code 4.
            tempAni.SetStep(cs, hs, cs == 4, bProp);
            // cs_physic is the first relay bit left for heating after the cooling outputs. With no
            // cooling it is 0x2, right after the pump bit.
            if (cs == 0)
            {
                tempAni.CoolingStepAllOFF();
                UpdateAnimation(ani, "SolenoidValve", false);
                UpdateAnimation(ani, "Compressor", false);
                SetLEDForSystem(0x0, 0x0, imgOutputCooling1);
                SetLEDForSystem(0x0, 0x0, imgOutputCooling2);
                SetLEDForSystem(0x0, 0x0, imgOutputCooling3);

                cs_physic = 0x2;
            }
            else if (cs == 4)
            {
                // Proportional cooling drives its single stage from bit 0x2, so heating starts at
                // 0x4.
                tempAni.CoolingStepAllOFF();
                tempAni.SetCoolingStepONOFF(1, (data[iTemp + 1] & 0x2) > 0);
                UpdateAnimation(ani, "SolenoidValve", false);
                UpdateAnimation(ani, "Compressor", false);
                SetLEDForSystem(data[iTemp + 1], 0x2, imgOutputCooling1);
                SetLEDForSystem(0x0, 0x0, imgOutputCooling2);
                SetLEDForSystem(0x0, 0x0, imgOutputCooling3);

                cs_physic = 0x4;
            }
            else
            {
                // In staged cooling each stage takes two adjacent bits: a solenoid valve bit
                // (0x02, 0x08, 0x20) and a compressor bit (0x04, 0x10, 0x40). A stage's animation
                // and LED follow its compressor bit. The valve and compressor parts are on when
                // any used stage has that kind of bit set.
                switch (cs)
                {
                    case 1:
                        tempAni.CoolingStepAllOFF();
                        tempAni.SetCoolingStepONOFF(1, (data[iTemp + 1] & 0x04) > 0);
                        UpdateAnimation(ani, "SolenoidValve", (data[iTemp + 1] & 0x02) > 0);
                        UpdateAnimation(ani, "Compressor", (data[iTemp + 1] & 0x04) > 0);
                        SetLEDForSystem(data[iTemp + 1], 0x04, imgOutputCooling1);
                        SetLEDForSystem(0x0, 0x0, imgOutputCooling2);
                        SetLEDForSystem(0x0, 0x0, imgOutputCooling3);
                        break;
                    case 2:
                        tempAni.CoolingStepAllOFF();
                        tempAni.SetCoolingStepONOFF(1, (data[iTemp + 1] & 0x04) > 0);
                        tempAni.SetCoolingStepONOFF(2, (data[iTemp + 1] & 0x10) > 0);
                        if ((data[iTemp + 1] & 0x02) > 0 || (data[iTemp + 1] & 0x08) > 0)
                            UpdateAnimation(ani, "SolenoidValve", true);
                        else
                            UpdateAnimation(ani, "SolenoidValve", false);
                        if ((data[iTemp + 1] & 0x04) > 0 || (data[iTemp + 1] & 0x10) > 0)
                            UpdateAnimation(ani, "Compressor", true);
                        else
                            UpdateAnimation(ani, "Compressor", false);
                        SetLEDForSystem(data[iTemp + 1], 0x04, imgOutputCooling1);
                        SetLEDForSystem(data[iTemp + 1], 0x10, imgOutputCooling2);
                        SetLEDForSystem(0x0, 0x0, imgOutputCooling3);
                        break;
                    case 3:
                        // All three stages are set explicitly here, so each one is updated from
                        // its compressor bit.
                        tempAni.SetCoolingStepONOFF(1, (data[iTemp + 1] & 0x04) > 0);
                        bool bTemp3_1 = (data[iTemp + 1] & 0x10) > 0;
                        tempAni.SetCoolingStepONOFF(2, bTemp3_1);
                        tempAni.SetCoolingStepONOFF(3, (data[iTemp + 1] & 0x40) > 0);
                        if ((data[iTemp + 1] & 0x02) > 0 || (data[iTemp + 1] & 0x08) > 0 || (data[iTemp + 1] & 0x20) > 0)
                            UpdateAnimation(ani, "SolenoidValve", true);
                        else
                            UpdateAnimation(ani, "SolenoidValve", false);
                        if ((data[iTemp + 1] & 0x04) > 0 || (data[iTemp + 1] & 0x10) > 0 || (data[iTemp + 1] & 0x40) > 0)
                            UpdateAnimation(ani, "Compressor", true);
                        else
                            UpdateAnimation(ani, "Compressor", false);

                        SetLEDForSystem(data[iTemp + 1], 0x04, imgOutputCooling1);
                        SetLEDForSystem(data[iTemp + 1], 0x10, imgOutputCooling2);
                        SetLEDForSystem(data[iTemp + 1], 0x40, imgOutputCooling3);
                        break;
                }
                // Heating bits start right after the last used cooling bit: cs 1 gives 0x2 << 2 =
                // 0x08, cs 2 gives 0x20 and cs 3 gives 0x80. A cs such as 5 matches no case and
                // gives 0x800, which becomes 0 after the byte cast in the heating loop.
                cs_physic = (0x2 << (cs * 2));
            }

            // Heating code 0 turns every heating stage, its LEDs and the Heater part off.
            if (hs == 0)
            {
                UpdateAnimation(ani, "Heater", false);
                tempAni.HeatingStepAllOFF();
                SetLEDForSystem(0x0, 0x0, imgOutputHeating1);
                SetLEDForSystem(0x0, 0x0, imgOutputHeating2);
                SetLEDForSystem(0x0, 0x0, imgOutputHeating3);
                SetLEDForSystem(0x0, 0x0, imgOutputHeating4);
                SetLEDForSystem(0x0, 0x0, imgOutputHeating5);
                SetLEDForSystem(0x0, 0x0, imgOutputHeating6);
            }
            else
            {
                // All six heating stages and LEDs are reset first. The loop then turns on only the
                // stages below hs whose bit is set, so stages at or above hs stay off.
                tempAni.HeatingStepAllOFF();
                SetLEDForSystem(0x0, 0x0, imgOutputHeating1);
                SetLEDForSystem(0x0, 0x0, imgOutputHeating2);
                SetLEDForSystem(0x0, 0x0, imgOutputHeating3);
                SetLEDForSystem(0x0, 0x0, imgOutputHeating4);
                SetLEDForSystem(0x0, 0x0, imgOutputHeating5);
                SetLEDForSystem(0x0, 0x0, imgOutputHeating6);
                bool bTemp = false;

                // Heating step i uses the bit cs_physic << i. For cs 1 and hs 3 the masks are
                // 0x08, 0x10 and 0x20. For cs 2 and hs 3 they are 0x20, 0x40 and then 0x80, which
                // is cleared to 0.
                for (int i = 0; i < hs; i++)
                {
                    byte temp = (byte)(cs_physic << i);
                    // 0x80 is the alarm relay bit, and larger shifts are cut to 0 by the byte
                    // cast. A heating step that lands there gets mask 0, so its step is passed
                    // false and it never sets bTemp.
                    if (temp >= 0x80) temp = 0x0;
                    if ((data[iTemp + 1] & temp) > 0)
                        bTemp = true;

                    // Index 6, reached only when hs is 7, matches no case. Its mask is already 0
                    // by then, so it changes nothing.
                    switch (i)
                    {
                        case 0:
                            tempAni.SetHeatingStepONOFF(1, (data[iTemp + 1] & temp) > 0);
                            SetLEDForSystem(data[iTemp + 1], temp, imgOutputHeating1);
                            break;
                        case 1:
                            tempAni.SetHeatingStepONOFF(2, (data[iTemp + 1] & temp) > 0);
                            SetLEDForSystem(data[iTemp + 1], temp, imgOutputHeating2);
                            break;
                        case 2:
                            tempAni.SetHeatingStepONOFF(3, (data[iTemp + 1] & temp) > 0);
                            SetLEDForSystem(data[iTemp + 1], temp, imgOutputHeating3);
                            break;
                        case 3:
                            tempAni.SetHeatingStepONOFF(4, (data[iTemp + 1] & temp) > 0);
                            SetLEDForSystem(data[iTemp + 1], temp, imgOutputHeating4);
                            break;
                        case 4:
                            tempAni.SetHeatingStepONOFF(5, (data[iTemp + 1] & temp) > 0);
                            SetLEDForSystem(data[iTemp + 1], temp, imgOutputHeating5);
                            break;
                        case 5:
                            tempAni.SetHeatingStepONOFF(6, (data[iTemp + 1] & temp) > 0);
                            SetLEDForSystem(data[iTemp + 1], temp, imgOutputHeating6);
                            break;
                    }
                }
                // The Heater part is on when any staged heating bit in range is set. Proportional
                // heating can replace this state in the output-power section below.
                if (bTemp) UpdateAnimation(ani, "Heater", true);
                else UpdateAnimation(ani, "Heater", false);

            }

            // Temperature (Key value) 현재 온도
            iTemp = CalAddress.mGetConverterAddrToInt16(data, 258); // No.0258
            // Register 258 is the current temperature in tenths. fTemp keeps the scaled value for
            // the graph sample at the end of the method.
            fTemp = iTemp * 0.1;
            UpdateTextBlock(txtKeyValue1, String.Format("{0:F1}℃", fTemp));

            // Both output texts are cleared on every update, so a value stays visible only while
            // its condition holds.
            AirConditioner_Pump tmpAni = ani;
            tmpAni.CoolingOutput = "";
            tmpAni.HeatingOutput = "";

            // Register 260 is output power for proportional output 1. It is shown as cooling
            // output when output 1 drives cooling and cs is 4. It is shown as heating output when
            // output 1 drives heating and bProp holds, and then a value above 0 sets the Heater
            // part in place of the loop's result.
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 260); // No.0260 : OutputPower
            if (intGraphDisplay1 == 1 && cs == 4)
                tmpAni.CoolingOutput = iTemp.ToString();
            else if (intGraphDisplay1 == 2 && bProp)
            {
                tmpAni.HeatingOutput = iTemp.ToString();
                if (iTemp > 0) UpdateAnimation(ani, "Heater", true);
                else UpdateAnimation(ani, "Heater", false);
            }

            // Output 2 is handled the same way and runs after output 1. If both target the same
            // kind, its value replaces output 1's text and Heater state.
            iTemp = CalAddress.mGetConverterAddrToUInt16(data, 261); // No.0261 : OutputPower2
            if (intGraphDisplay2 == 1 && cs == 4)
                tmpAni.CoolingOutput = iTemp.ToString();
            else if (intGraphDisplay2 == 2 && bProp)
            {
                tmpAni.HeatingOutput = iTemp.ToString();
                if (iTemp > 0) UpdateAnimation(ani, "Heater", true);
                else UpdateAnimation(ani, "Heater", false);
            }



            // The graph gets the same temperature shown in txtKeyValue1, added as the last step of
            // the update.
            UpdateRealtimeGraph(fTemp);
        }

        /// <summary>
        /// Queues the sample on the plotter's dispatcher with BeginInvoke, so the collection bound
        /// to the plot is changed on that dispatcher's thread and the caller does not wait.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1 });
        }
        /// <summary>
        /// Keeps the collection as a sliding window. It first drops items older than
        /// RealtimeGraphWidth minutes from the front, then appends the new sample unless its time
        /// is not after the last one. Only this method adds items and each time is later than the
        /// previous one, so the oldest item is at index 0 and trimming can stop at the first item
        /// still inside the window.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            DateTime now = DateTime.Now;

            try
            {
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem tmpItem = rtgraph_col1[0];
                        // Example: with RealtimeGraphWidth 5 the window is 300 seconds. An item
                        // 301 seconds old is removed, and one 299 seconds old ends the loop.
                        if ((DateTime.Now - tmpItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                // 이전 데케이터 인지 아닌지 확인
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastItem = rtgraph_col1[this.rtgraph_col1.Count - 1];
                    // A sample whose time is equal to or earlier than the last point is dropped.
                    // This keeps X values strictly increasing when two updates fall in the same
                    // clock tick or when the system clock moves back.
                    if (now <= lastItem.Date)
                        return;
                }

                this.rtgraph_col1.Add(new RealtimeGraphItem
                {
                    Date = now,
                    Rate = value1
                });
            }
            catch (Exception e)
            {
                // Any failure while editing the collection is logged with its stack trace, and the
                // sample is lost without reaching the caller.
                Logging.PrintLog("DV_ChillerC1H5StepV100::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }

        }

        // Setup 공통
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Opens a numeric editor for register 200. The factor 10.0f is the inverse of the 0.1
            // that UpdateUI uses to display this register, and the limits -30 to 150 match the
            // range text.
            String range = String.Format("{0} : -30.0~150.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10.0f, range
                , -30f, 150f);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Cooling tolerance accepts 0.1 to 9.9℃, which UpdateUI would display from raw 1 to 99
            // in register 201.
            String range = String.Format("{0} : 0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10.0f, range
                , 0.1, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Heating tolerance uses the same range and tenths scaling for register 202.
            String range = String.Format("{0} : 0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10.0f, range
                , 0.1, 9.9);
        }

        private void btnSetupReturnPowerCut_Click(object sender, RoutedEventArgs e)
        {
            // Delay editors allow 1 to 250 seconds, plus one extra choice: the value 0 labeled
            // "unused". The last argument tells the editor whether that extra choice is the
            // current value, using recent_data[3] for register 203.
            String range = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupReturnPowerCut.Text, Res2Str("sec"), 203, 1.0f
                , range
                , 1, 250
                , true
                , 0.0f, Res2Str("unused")
                , controller.recent_data[3] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as the power-cut delay, for register 204 and recent_data[4].
            String range = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 204, 1.0f
                , range
                , 1, 250
                , true
                , 0.0f, Res2Str("unused")
                , controller.recent_data[4] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern for register 205, using recent_data[5] to detect the current "unused"
            // state.
            String range = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 205, 1.0f
                , range
                , 1, 250
                , true
                , 0.0f, Res2Str("unused")
                , controller.recent_data[5] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern for register 206, using recent_data[6].
            String range = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 206, 1.0f
                , range
                , 1, 250
                , true
                , 0.0f, Res2Str("unused")
                , controller.recent_data[6] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern for register 207, using recent_data[7].
            String range = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 207, 1.0f
                , range
                , 1, 250
                , true
                , 0.0f, Res2Str("unused")
                , controller.recent_data[7] == 0);
        }

        /// <summary>
        /// Offers the two pump type codes that UpdateUI decodes from register 208, starting from
        /// recent_data[8].
        /// </summary>
        private void btnSetupPumpType_Click(object sender, RoutedEventArgs e)
        {
            // 값설정 타입
            ListValueItems tempItems = new ListValueItems();
            tempItems.Add(0, Res2Str("manual"));
            tempItems.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("pump_type"), controller.recent_data[8], 208, true, tempItems);
        }

        /// <summary>
        /// Codes 0 to 4 match the cooling-step text in UpdateUI. Changing this value changes which
        /// heating codes the heating-step editor offers next.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // 값설정 타입
            ListValueItems tempItems = new ListValueItems();
            tempItems.Add(0, Res2Str("unused"));
            tempItems.Add(1, Res2Str("step1"));
            tempItems.Add(2, Res2Str("step2"));
            tempItems.Add(3, Res2Str("step3"));
            tempItems.Add(4, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[10], 210, true, tempItems);
        }

        /// <summary>
        /// Builds the heating choices from the stored cooling step in recent_data[10], mirroring
        /// the tables in UpdateUI, so only codes that mean something for that cooling setting are
        /// offered. If the stored value is outside 0..4, no items are added before the editor
        /// opens.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            int temp = controller.recent_data[10];
            // 값설정 타입
            ListValueItems tempItems = new ListValueItems();
            if (temp == 0)
            {
                tempItems.Add(0, Res2Str("unused"));
                tempItems.Add(1, Res2Str("step1"));
                tempItems.Add(2, Res2Str("step2"));
                tempItems.Add(3, Res2Str("step3"));
                tempItems.Add(4, Res2Str("step4"));
                tempItems.Add(5, Res2Str("step5"));
                tempItems.Add(6, Res2Str("step6"));
                tempItems.Add(7, Res2Str("proportion"));
            }
            else if (temp == 1)
            {
                tempItems.Add(0, Res2Str("unused"));
                tempItems.Add(1, Res2Str("step1"));
                tempItems.Add(2, Res2Str("step2"));
                tempItems.Add(3, Res2Str("step3"));
                tempItems.Add(4, Res2Str("step4"));
                tempItems.Add(5, Res2Str("proportion"));
            }
            else if (temp == 2)
            {
                tempItems.Add(0, Res2Str("unused"));
                tempItems.Add(1, Res2Str("step1"));
                tempItems.Add(2, Res2Str("step2"));
                tempItems.Add(3, Res2Str("proportion"));
            }
            else if (temp == 3)
            {
                tempItems.Add(0, Res2Str("unused"));
                tempItems.Add(1, Res2Str("proportion"));
            }
            else if (temp == 4)
            {
                tempItems.Add(0, Res2Str("unused"));
                tempItems.Add(1, Res2Str("step1"));
                tempItems.Add(2, Res2Str("step2"));
                tempItems.Add(3, Res2Str("step3"));
                tempItems.Add(4, Res2Str("step4"));
                tempItems.Add(5, Res2Str("step5"));
                tempItems.Add(6, Res2Str("proportion"));
            }

            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[11], 211, true, tempItems);

        }

        /// <summary>
        /// Offers the two switching methods for cooling, register 212, starting from
        /// recent_data[12].
        /// </summary>
        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            // 값설정 타입
            ListValueItems tempItems = new ListValueItems();
            tempItems.Add(0, Res2Str("seq_op"));
            tempItems.Add(1, Res2Str("integral_time"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[12], 212, true, tempItems);
        }

        /// <summary>
        /// Offers the two switching methods for heating, register 213, starting from
        /// recent_data[13].
        /// </summary>
        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            // 값설정 타입
            ListValueItems tempItems = new ListValueItems();
            tempItems.Add(0, Res2Str("seq_op"));
            tempItems.Add(1, Res2Str("integral_time"));

            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[13], 213, true, tempItems);
        }

        private void btnSetupAlarmPump_Click(object sender, RoutedEventArgs e)
        {
            // The alarm delay editors for registers 223 to 229 follow the 1 to 250 seconds plus
            // 0-as-unused pattern and read recent_data 23 to 29.
            String range = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_alarm_tiem"), txtSetupAlarmPump.Text, Res2Str("sec"), 223, 1.0f
                , range
                , 1, 250
                , true
                , 0.0f, Res2Str("unused")
                , controller.recent_data[23] == 0);
        }

        private void btnSetupAlarmComp_Click(object sender, RoutedEventArgs e)
        {
            // Compressor alarm delay, register 224; the current "unused" state comes from
            // recent_data[24].
            String range = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"), txtSetupAlarmComp.Text, Res2Str("sec"), 224, 1.0f
                , range
                , 1, 250
                , true
                , 0.0f, Res2Str("unused")
                , controller.recent_data[24] == 0);
        }

        private void btnSetupAlarmHeating_Click(object sender, RoutedEventArgs e)
        {
            // Heating alarm delay, register 225, using recent_data[25].
            String range = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupAlarmHeating.Text, Res2Str("sec"), 225, 1.0f
                , range
                , 1, 250
                , true
                , 0.0f, Res2Str("unused")
                , controller.recent_data[25] == 0);
        }

        private void btnSetupAlarmWaterLeak_Click(object sender, RoutedEventArgs e)
        {
            // Water leak alarm delay, register 226, using recent_data[26].
            String range = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupAlarmWaterLeak.Text, Res2Str("sec"), 226, 1.0f
                , range
                , 1, 250
                , true
                , 0.0f, Res2Str("unused")
                , controller.recent_data[26] == 0);
        }

        private void btnSetupAlarmReversePhrase_Click(object sender, RoutedEventArgs e)
        {
            // RP alarm delay, register 227, using recent_data[27].
            String range = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_rp"), txtSetupAlarmReversePhrase.Text, Res2Str("sec"), 227, 1.0f
                , range
                , 1, 250
                , true
                , 0.0f, Res2Str("unused")
                , controller.recent_data[27] == 0);
        }

        private void btnSetupAlarmHalon_Click(object sender, RoutedEventArgs e)
        {
            // Halon alarm delay, register 228, using recent_data[28].
            String range = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupAlarmHalon.Text, Res2Str("sec"), 228, 1.0f
                , range
                , 1, 250
                , true
                , 0.0f, Res2Str("unused")
                , controller.recent_data[28] == 0);
        }

        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            // Remote alarm delay, register 229, using recent_data[29].
            String range = String.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupAlarmRemote.Text, Res2Str("sec"), 229, 1.0f
                , range
                , 1, 250
                , true
                , 0.0f, Res2Str("unused")
                , controller.recent_data[29] == 0);
        }

        private void btnSetupAlarmLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // For the temperature alarms the extra value is -301 rather than 0, which is the
            // marker UpdateUI shows as unused. The limits are in degrees, and the factor 10
            // applies the tenths scaling of register 236.
            String range = String.Format("{0} : -30.0~150.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupAlarmLowTemper.Text, "℃", 236, 10.0f
                , range
                , -30, 150
                , true
                , -301, Res2Str("unused")
                , controller.recent_data[36] == -301);
        }

        private void btnSetupAlarmHighTemper_Click(object sender, RoutedEventArgs e)
        {
            // Same as the low alarm, for register 237 and recent_data[37].
            String range = String.Format("{0} : -30.0~150.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupAlarmHighTemper.Text, "℃", 237, 10.0f
                , range
                , -30, 150
                , true
                , -301, Res2Str("unused")
                , controller.recent_data[37] == -301);
        }

        private void btnSetupSensorCal1_Click(object sender, RoutedEventArgs e)
        {
            // 파라미터 설정
            String range = String.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            // Calibration goes through the parameter editor with tenths scaling, so -9.9 to 9.9
            // covers the raw values -99 to 99 that UpdateUI shows from register 232.
            ParameterSetupControllerValue(Res2Str("control_correct"), txtSetupSensorCal1.Text, "℃", 232, 10.0f
                , range
                , -9.9, 9.9);
        }

        private void btnSetupRecordUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // 파라미터 설정
            String range = String.Format("{0} : -50~100℃", Res2Str("range"));
            // Record limits are whole degrees, so the factor is 1.0f. This matches UpdateUI, which
            // shows register 233 without scaling.
            ParameterSetupControllerValue(Res2Str("temper_max"), txtSetupRecordUpperLimit.Text, "℃", 233, 1.0f
                , range
                , -50, 100);
        }

        private void btnSetupRecordLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // 파라미터 설정
            String range = String.Format("{0} : -50~100℃", Res2Str("range"));
            // Lower record limit for register 234, with the same range and whole-degree factor as
            // the upper limit.
            ParameterSetupControllerValue(Res2Str("temper_min"), txtSetupRecordLowerLimit.Text, "℃", 234, 1.0f
                , range
                , -50, 100);
        }

        /// <summary>
        /// The choices match the codes UpdateUI maps for output 1: 0 cooling, 1 heating, 2 record.
        /// </summary>
        private void btnSetupProportionalOut1_Click(object sender, RoutedEventArgs e)
        {
            // 값설정 타입
            ListValueItems tempItems = new ListValueItems();
            tempItems.Add(0, Res2Str("cooling"));
            tempItems.Add(1, Res2Str("heating"));
            tempItems.Add(2, Res2Str("record"));

            SetupControllerListValue(Res2Str("prop1_out"), controller.recent_data[38], 238, true, tempItems);
        }

        /// <summary>
        /// Same choices for output 2, register 239, starting from recent_data[39].
        /// </summary>
        private void btnSetupProportionalOut2_Click(object sender, RoutedEventArgs e)
        {
            // 값설정 타입
            ListValueItems tempItems = new ListValueItems();
            tempItems.Add(0, Res2Str("cooling"));
            tempItems.Add(1, Res2Str("heating"));
            tempItems.Add(2, Res2Str("record"));

            SetupControllerListValue(Res2Str("prop2_out"), controller.recent_data[39], 239, true, tempItems);
        }

        /// <summary>
        /// Checks controller first because the current power state is read from its recent_data.
        /// Register 247 is the same one UpdateUI reads for the power image.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangeForcedPowerControl(247, (UInt16)controller.recent_data[47], 1);
        }
        /// <summary>
        /// Resets the view to a blank state: the power image to state 0, every setup and contact
        /// text to empty, and every relay and warning LED passed zero data and a zero mask.
        /// </summary>
        public override void InitializeUI()
        {
            // Power Gui
            SetImagePowerButton(imgPower, 0, 0);

            // Setup Info
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupReturnPowerCut, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupPumpType, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupCoolingSwitching, "");
            UpdateTextBlock(txtSetupHeatingSwitching, "");
            UpdateTextBlock(txtSetupAlarmPump, "");
            UpdateTextBlock(txtSetupAlarmComp, "");
            UpdateTextBlock(txtSetupAlarmHeating, "");
            UpdateTextBlock(txtSetupAlarmWaterLeak, "");
            UpdateTextBlock(txtSetupAlarmReversePhrase, "");
            UpdateTextBlock(txtSetupAlarmHalon, "");
            UpdateTextBlock(txtSetupAlarmRemote, "");
            UpdateTextBlock(txtSetupAlarmLowTemper, "");
            UpdateTextBlock(txtSetupAlarmHighTemper, "");
            UpdateTextBlock(txtSetupSensorCal1, "");
            UpdateTextBlock(txtSetupRecordUpperLimit, "");
            UpdateTextBlock(txtSetupRecordLowerLimit, "");
            UpdateTextBlock(txtSetupProportionalOut1, "");
            UpdateTextBlock(txtSetupProportionalOut2, "");

            // CP Info
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtHeating3AccumTime, "");
            UpdateTextBlock(txtHeating4AccumTime, "");
            UpdateTextBlock(txtHeating5AccumTime, "");
            UpdateTextBlock(txtHeating6AccumTime, "");
            UpdateTextBlock(txtCooling1AccumTime, "");
            UpdateTextBlock(txtCooling2AccumTime, "");
            UpdateTextBlock(txtCooling3AccumTime, "");
            UpdateTextBlock(txtCPPump, "");
            UpdateTextBlock(txtCPComp, "");
            UpdateTextBlock(txtCPHeater, "");
            UpdateTextBlock(txtCPRP, "");
            UpdateTextBlock(txtCPWaterLeak, "");
            UpdateTextBlock(txtCPHalon, "");
            UpdateTextBlock(txtCPRemote, "");

            // Relay Board LED
            SetLEDForSystem(0, 0, imgOutputPump);
            SetLEDForSystem(0, 0, imgOutputCooling1);
            SetLEDForSystem(0, 0, imgOutputCooling2);
            SetLEDForSystem(0, 0, imgOutputCooling3);
            SetLEDForSystem(0, 0, imgOutputHeating1);
            SetLEDForSystem(0, 0, imgOutputHeating2);
            SetLEDForSystem(0, 0, imgOutputHeating3);
            SetLEDForSystem(0, 0, imgOutputHeating4);
            SetLEDForSystem(0, 0, imgOutputHeating5);
            SetLEDForSystem(0, 0, imgOutputHeating6);
            SetLEDForSystem(0, 0, imgOutputAlarm);

            // Alarms
            SetLEDForWarning(0, 0, imgWarnPump);
            SetLEDForWarning(0, 0, imgWarnComp1);
            SetLEDForWarning(0, 0, imgWarnComp2);
            SetLEDForWarning(0, 0, imgWarnComp3);
            SetLEDForWarning(0, 0, imgWarnHeater);
            SetLEDForWarning(0, 0, imgWarnRP);
            SetLEDForWarning(0, 0, imgWarnWaterLeak);
            SetLEDForWarning(0, 0, imgWarnTemperSensor);
            SetLEDForWarning(0, 0, imgWarnLowTemper);
            SetLEDForWarning(0, 0, imgWarnHighTemper);
        }
    }
}
