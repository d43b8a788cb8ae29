/*
 * Renders one controller's detail page from a raw byte frame and opens the base view's setup
 * helpers when a setting is clicked. UpdateUI reads each setting, accumulated time, contact type,
 * warning and output flag out of the frame through Util.CalAddress. It writes them to text blocks,
 * LED images and the ani animation, and ends by queueing the measured temperature onto the
 * realtime graph. The graph's collection is created once in Init and afterwards changed only in
 * UpdateRealtimeGraphCall on the plotter's dispatcher, which trims it to a time window. The click
 * handlers pair each address with a range, a scale and the current value from
 * controller.recent_data, and InitializeUI blanks every field.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay;
using System.Windows.Input;
using XProtocol.SetupWindows;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TCDDC201SepV312.xaml에 대한 상호 작용 논리
    /// </summary>    
    public partial class DV_TCDDC201SepV312 : BaseDetailView
    {
        /// <summary>
        /// Time-stamped temperature samples plotted by realtimePlotter. Created in Init, then
        /// appended to and trimmed from the front by UpdateRealtimeGraphCall, so items stay in
        /// strictly ascending Date order.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Builds the view without a controller. The graph is still set up, but UpdateUI returns at
        /// once until this.controller is set, and the click handlers other than imgPower_MouseUp
        /// read this.controller without checking it.
        /// </summary>
        public DV_TCDDC201SepV312()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Shows the controller name and stores the controller before Init, so the view is ready
        /// for UpdateUI as soon as it is built.
        /// </summary>
        public DV_TCDDC201SepV312(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            this.controller = ctrl;

            Init();
        }

        /// <summary>
        /// Creates the sample collection and registers it with the plotter as a single line of
        /// width 2 in one orange colour, labelled with the localized "temper" string, then moves
        /// the legend to the right edge.
        /// </summary>
        private void Init()
        {
            Color[] lineColors = { Color.FromRgb(255, 161, 000) };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), lineColors[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps the collection for the chart: X comes from each item's Date converted through
        /// dateAxis, so points line up with the date axis, and Y is the item's Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var s = new EnumerableDataSource<RealtimeGraphItem>(rates);
            s.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            s.SetYMapping(ci => ci.Rate);
            return s;
        }

        /// <summary>
        /// Decodes one frame top to bottom, and later steps depend on earlier ones.
        /// coolingCountMode feeds the heating-step text, and proportionalOut1Type and
        /// proportionalOut2Type feed the proportional output block. coolingStep and isSeqMode come
        /// from the raw cooling and operation bytes before the heating LEDs and outputs are set.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Missing or empty frames and a view with no controller leave the display unchanged
            // rather than reaching the indexing below.
            if (data == null) return;
            if (data.Length == 0) return;
            if (this.controller == null) return;

            // Zero means the output is tied to neither cooling nor heating. These are set below to
            // 1 for cooling and 2 for heating, and are read only by the proportional output block
            // near the end.
            int proportionalOut1Type = 0;
            int proportionalOut2Type = 0;

            // The value at 264 sets which setup buttons appear. 0 hides the record-limit buttons
            // and both proportional-output buttons, 1 shows all of them except proportional output
            // 2, and any other value shows all four. The same local is reused for every value read
            // below.
            int conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            if (conversionAddress == 0)
            {
                this.ShowControl(btnSetupRecordUpperLimit, false);
                this.ShowControl(btnSetupRecordLowerLimit, false);
                this.ShowControl(btnSetupProportionalOut1, false);
                this.ShowControl(btnSetupProportionalOut2, false);
            }
            else if (conversionAddress == 1)
            {
                this.ShowControl(btnSetupRecordUpperLimit, true);
                this.ShowControl(btnSetupRecordLowerLimit, true);
                this.ShowControl(btnSetupProportionalOut1, true);
                this.ShowControl(btnSetupProportionalOut2, false);
            }
            else
            {
                this.ShowControl(btnSetupRecordUpperLimit, true);
                this.ShowControl(btnSetupRecordLowerLimit, true);
                this.ShowControl(btnSetupProportionalOut1, true);
                this.ShowControl(btnSetupProportionalOut2, true);
            }

            // Set temperature is read as signed and held in tenths of a degree, so a raw 235 shows
            // as "23.5℃" and a raw -50 as "-5.0℃".
            conversionAddress = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", conversionAddress * 0.1));

            // A zero tolerance is shown as unused instead of 0.0℃. Other values are tenths, so 15
            // shows as "1.5℃".
            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 201);
            if (conversionAddress == 0)
                UpdateTextBlock(txtSetupCoolingTolerance, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingTolerance, string.Format("{0:F1}℃", conversionAddress * 0.1));

            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 202);
            if (conversionAddress == 0)
                UpdateTextBlock(txtSetupHeatingTolerance, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingTolerance, string.Format("{0:F1}℃", conversionAddress * 0.1));

            // This and the next four delay values are whole seconds, with zero meaning unused. For
            // example, 30 shows as 30 followed by the localized "sec" unit.
            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 203);
            if (conversionAddress == 0)
                UpdateTextBlock(txtSetupReturnPowerCut, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupReturnPowerCut, string.Format("{0}{1}", conversionAddress, Res2Str("sec")));

            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 204);
            if (conversionAddress == 0)
                UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", conversionAddress, Res2Str("sec")));

            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 205);
            if (conversionAddress == 0)
                UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", conversionAddress, Res2Str("sec")));

            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 206);
            if (conversionAddress == 0)
                UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}{1}", conversionAddress, Res2Str("sec")));

            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 207);
            if (conversionAddress == 0)
                UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPumpDown, string.Format("{0}{1}", conversionAddress, Res2Str("sec")));

            // Only 0 and 1 are known air blowing types. Any other value prints the literal
            // "unknown", which is not localized.
            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            if (conversionAddress == 0)
                UpdateTextBlock(txtSetupAirBlowingType, Res2Str("manual"));
            else if (conversionAddress == 1)
                UpdateTextBlock(txtSetupAirBlowingType, Res2Str("auto"));
            else
                UpdateTextBlock(txtSetupAirBlowingType, "unknown");

            // Kept in its own variable because the heating-step text below is decoded differently
            // for each of its values; 4 is the proportional cooling setting.
            int coolingCountMode = Util.CalAddress.mGetConverterAddrToUInt16(data, 210);
            if (coolingCountMode == 0)
            {
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("unused"));
            }
            else if (coolingCountMode == 1)
            {
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("step1"));
            }
            else if (coolingCountMode == 2)
            {
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("step2"));
            }
            else if (coolingCountMode == 3)
            {
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("step3"));
            }
            else if (coolingCountMode == 4)
            {
                UpdateTextBlock(txtSetupCoolingStep, Res2Str("proportion"));
            }
            else
                UpdateTextBlock(txtSetupCoolingStep, "unknown");

            // The same heating-step number means different things depending on the cooling count.
            // The last entry of each table is the proportional setting: 7 with no cooling steps, 5
            // with one, 3 with two, 1 with three and 6 with proportional cooling. For example, a
            // raw 3 reads "step3" when cooling is unused but "proportion" when cooling has two
            // steps. A cooling count outside 0 to 4 leaves the heating-step text as it was.
            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 211);

            if (coolingCountMode == 0)
            {
                if (conversionAddress == 0)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));
                }
                else if (conversionAddress == 1)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("step1"));
                }
                else if (conversionAddress == 2)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("step2"));
                }
                else if (conversionAddress == 3)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("step3"));
                }
                else if (conversionAddress == 4)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("step4"));
                }
                else if (conversionAddress == 5)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("step5"));
                }
                else if (conversionAddress == 6)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("step6"));
                }
                else if (conversionAddress == 7)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("proportion"));
                }
                else
                    UpdateTextBlock(txtSetupHeatingStep, "unknown");
            }
            else if (coolingCountMode == 1)
            {
                if (conversionAddress == 0)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));
                }
                else if (conversionAddress == 1)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("step1"));
                }
                else if (conversionAddress == 2)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("step2"));
                }
                else if (conversionAddress == 3)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("step3"));
                }
                else if (conversionAddress == 4)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("step4"));
                }
                else if (conversionAddress == 5)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("proportion"));
                }
                else
                    UpdateTextBlock(txtSetupHeatingStep, "unknown");
            }
            else if (coolingCountMode == 2)
            {
                if (conversionAddress == 0)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));
                }
                else if (conversionAddress == 1)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("step1"));
                }
                else if (conversionAddress == 2)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("step2"));
                }
                else if (conversionAddress == 3)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("proportion"));
                }
                else
                    UpdateTextBlock(txtSetupHeatingStep, "unknown");
            }
            else if (coolingCountMode == 3)
            {
                if (conversionAddress == 0)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));
                }
                else if (conversionAddress == 1)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("proportion"));
                }
                else
                    UpdateTextBlock(txtSetupHeatingStep, "unknown");
            }
            else if (coolingCountMode == 4)
            {
                if (conversionAddress == 0)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("unused"));
                }
                else if (conversionAddress == 1)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("step1"));
                }
                else if (conversionAddress == 2)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("step2"));
                }
                else if (conversionAddress == 3)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("step3"));
                }
                else if (conversionAddress == 4)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("step4"));
                }
                else if (conversionAddress == 5)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("step5"));
                }
                else if (conversionAddress == 6)
                {
                    UpdateTextBlock(txtSetupHeatingStep, Res2Str("proportion"));
                }
                else
                    UpdateTextBlock(txtSetupHeatingStep, "unknown");
            }

            // Cooling and heating stage switching each accept 0 for sequential operation and 1 for
            // integral time; anything else prints "unknown".
            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 212);
            if (conversionAddress == 0)
                UpdateTextBlock(txtSetupCoolingSwitching, Res2Str("seq_op"));
            else if (conversionAddress == 1)
                UpdateTextBlock(txtSetupCoolingSwitching, Res2Str("integral_time"));
            else
                UpdateTextBlock(txtSetupCoolingSwitching, "unknown");

            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            if (conversionAddress == 0)
                UpdateTextBlock(txtSetupHeatingSwitching, Res2Str("seq_op"));
            else if (conversionAddress == 1)
                UpdateTextBlock(txtSetupHeatingSwitching, Res2Str("integral_time"));
            else
                UpdateTextBlock(txtSetupHeatingSwitching, "unknown");

            // Accumulated times have no unused case. Each of the nine values at 214 to 222 is
            // printed as a number followed by the localized "time" unit, zero included.
            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 214);
            UpdateTextBlock(txtCooling1AccumTime, string.Format("{0}{1}", conversionAddress, Res2Str("time")));

            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            UpdateTextBlock(txtCooling2AccumTime, string.Format("{0}{1}", conversionAddress, Res2Str("time")));

            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            UpdateTextBlock(txtCooling3AccumTime, string.Format("{0}{1}", conversionAddress, Res2Str("time")));

            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", conversionAddress, Res2Str("time")));

            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", conversionAddress, Res2Str("time")));

            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
            UpdateTextBlock(txtHeating3AccumTime, string.Format("{0}{1}", conversionAddress, Res2Str("time")));

            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            UpdateTextBlock(txtHeating4AccumTime, string.Format("{0}{1}", conversionAddress, Res2Str("time")));

            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
            UpdateTextBlock(txtHeating5AccumTime, string.Format("{0}{1}", conversionAddress, Res2Str("time")));

            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            UpdateTextBlock(txtHeating6AccumTime, string.Format("{0}{1}", conversionAddress, Res2Str("time")));

            // Alarm times at 223 to 229 follow the same rule as the delays: zero is unused,
            // otherwise whole seconds.
            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 223);
            if (conversionAddress == 0)
                UpdateTextBlock(txtSetupAlarmAirBlowing, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAlarmAirBlowing, string.Format("{0}{1}", conversionAddress, Res2Str("sec")));

            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 224);
            if (conversionAddress == 0)
                UpdateTextBlock(txtSetupAlarmComp, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAlarmComp, string.Format("{0}{1}", conversionAddress, Res2Str("sec")));

            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            if (conversionAddress == 0)
                UpdateTextBlock(txtSetupAlarmHeating, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAlarmHeating, string.Format("{0}{1}", conversionAddress, Res2Str("sec")));

            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            if (conversionAddress == 0)
                UpdateTextBlock(txtSetupAlarmWaterLeak, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAlarmWaterLeak, string.Format("{0}{1}", conversionAddress, Res2Str("sec")));

            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            if (conversionAddress == 0)
                UpdateTextBlock(txtSetupAlarmReversePhrase, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAlarmReversePhrase, string.Format("{0}{1}", conversionAddress, Res2Str("sec")));

            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            if (conversionAddress == 0)
                UpdateTextBlock(txtSetupAlarmHalon, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAlarmHalon, string.Format("{0}{1}", conversionAddress, Res2Str("sec")));

            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            if (conversionAddress == 0)
                UpdateTextBlock(txtSetupAlarmRemote, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAlarmRemote, string.Format("{0}{1}", conversionAddress, Res2Str("sec")));


            // Each of bits 0 to 6 of the value at 230 sets one input's contact type, with a clear
            // bit showing N.O. and a set bit N.C. For example, 0x05 makes the air blower and
            // heater N.C. and the other five N.O.
            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 230);
            UpdateTextBlock(txtCPAirBlower, (conversionAddress & 0x0001) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPComp, (conversionAddress & 0x0002) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPHeater, (conversionAddress & 0x0004) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPRP, (conversionAddress & 0x0008) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPWaterLeak, (conversionAddress & 0x0010) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPHalon, (conversionAddress & 0x0020) == 0 ? "N.O." : "N.C.");
            UpdateTextBlock(txtCPRemote, (conversionAddress & 0x0040) == 0 ? "N.O." : "N.C.");

            // The calibration offset is in tenths of a degree, so a raw -12 shows as "-1.2℃"; the
            // two record limits below are printed as whole degrees.
            conversionAddress = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 232);
            UpdateTextBlock(txtSetupSensorCal1, string.Format("{0:F1}℃", conversionAddress * 0.1));

            conversionAddress = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 233);
            UpdateTextBlock(txtSetupRecordUpperLimit, string.Format("{0}℃", conversionAddress));

            conversionAddress = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 234);
            UpdateTextBlock(txtSetupRecordLowerLimit, string.Format("{0}℃", conversionAddress));

            // -301 marks an unused temperature alarm. It is one tenth below the -30.0℃ lower bound
            // the setup dialogs offer, so it lies outside the range a user can set.
            conversionAddress = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            if (conversionAddress == -301)
                this.UpdateTextBlock(txtSetupAlarmLowTemper, Res2Str("unused"));
            else
                this.UpdateTextBlock(txtSetupAlarmLowTemper, string.Format("{0:F1}℃", conversionAddress * 0.1));

            conversionAddress = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
            if (conversionAddress == -301)
                this.UpdateTextBlock(txtSetupAlarmHighTemper, Res2Str("unused"));
            else
                this.UpdateTextBlock(txtSetupAlarmHighTemper, string.Format("{0:F1}℃", conversionAddress * 0.1));

            // Proportional outputs 1 and 2 use 0 for cooling, 1 for heating and 2 for record. The
            // type flag is shifted by one: cooling becomes 1 and heating 2, while record or
            // unknown values leave it at 0. That keeps the output out of the animation block at
            // the end.
            conversionAddress = Util.CalAddress.mGetConverterAddrToInt16(data, 238);
            if (conversionAddress == 0)
            {
                UpdateTextBlock(txtSetupProportionalOut1, Res2Str("cooling"));
                proportionalOut1Type = 1;
            }
            else if (conversionAddress == 1)
            {
                UpdateTextBlock(txtSetupProportionalOut1, Res2Str("heating"));
                proportionalOut1Type = 2;
            }
            else if (conversionAddress == 2)
                UpdateTextBlock(txtSetupProportionalOut1, Res2Str("record"));
            else
                this.UpdateTextBlock(txtSetupProportionalOut1, "unknown");

            conversionAddress = Util.CalAddress.mGetConverterAddrToInt16(data, 239);
            if (conversionAddress == 0)
            {
                UpdateTextBlock(txtSetupProportionalOut2, Res2Str("cooling"));
                proportionalOut2Type = 1;
            }
            else if (conversionAddress == 1)
            {
                UpdateTextBlock(txtSetupProportionalOut2, Res2Str("heating"));
                proportionalOut2Type = 2;
            }
            else if (conversionAddress == 2)
                UpdateTextBlock(txtSetupProportionalOut2, Res2Str("record"));
            else
                this.UpdateTextBlock(txtSetupProportionalOut2, "unknown");

            // The power image is driven by the byte one past the position CalAddress gives for
            // 247.
            conversionAddress = Util.CalAddress.mGetConverterAddressPos(247);
            SetImagePowerButton(imgPower, data[1 + conversionAddress], 1);
                        
            // Warnings come from the two bytes at the position for 248. Every bit of the byte at
            // position plus one lights one warning (1 air blower, 2, 4 and 8 compressors 1 to 3,
            // 16 heater, 32 RP, 64 water leak, 128 temperature sensor). Bits 1 and 2 of the byte
            // at the position itself light the low and high temperature warnings.
            conversionAddress = Util.CalAddress.mGetConverterAddressPos(248);
            SetLEDForWarning(data[1 + conversionAddress], 1, imgWarnAirBlower);
            SetLEDForWarning(data[1 + conversionAddress], 2, imgWarnComp1);
            SetLEDForWarning(data[1 + conversionAddress], 4, imgWarnComp2);
            SetLEDForWarning(data[1 + conversionAddress], 8, imgWarnComp3);
            SetLEDForWarning(data[1 + conversionAddress], 16, imgWarnHeater);
            SetLEDForWarning(data[1 + conversionAddress], 32, imgWarnRP);
            SetLEDForWarning(data[1 + conversionAddress], 64, imgWarnWaterLeak);
            SetLEDForWarning(data[1 + conversionAddress], 128, imgWarnTemperSensor);
            SetLEDForWarning(data[0 + conversionAddress], 1, imgWarnLowTemper);
            SetLEDForWarning(data[0 + conversionAddress], 2, imgWarnHighTemper);

            // The byte at this position plus one holds the live outputs, and conversionAddress
            // keeps this position through the cooling and heating blocks below. Bit 0x01 is the
            // air blower and 0x80 the alarm. The bits in between are assigned to cooling and
            // heating stages depending on coolingMode.
            conversionAddress = Util.CalAddress.mGetConverterAddressPos(256);
            SetLEDForSystem(data[1 + conversionAddress], 1, imgOutputAirBlower); // SF
            SetLEDForSystem(data[1 + conversionAddress], 128, imgOutputAlarm); // ALARM
            // The air blower animation follows bit 0x01 of the same byte as its LED.
            this.UpdateAnimation(ani, "Airblower", (data[1 + conversionAddress] & 0x01) > 0 ? true : false); // SF
            
            // coolingMode and opMode are taken straight from frame indexes 24 and 26 rather than
            // through CalAddress. opMode is used below as the number of heating stages to scan.
            int coolingMode = data[24];
            int coolingStep = 0;
            int opMode = data[26];
            bool isSeqMode = false;

            // isSeqMode is true only when opMode equals the value this class's heating-step tables
            // label proportion for that coolingMode (7, 5, 3, 1 and 6 for modes 0 to 4). It later
            // lets a heating-type proportional output drive the heater animation.
            if (coolingMode == 0 && opMode == 0x07) // off
                isSeqMode = true;
            else if (coolingMode == 1 && opMode == 0x05)
                isSeqMode = true;
            else if (coolingMode == 2 && opMode == 0x03)
                isSeqMode = true;
            else if (coolingMode == 3 && opMode == 0x01)
                isSeqMode = true;
            else if(coolingMode == 4 && opMode == 0x06) // proportional
                isSeqMode = true;

            // Hands the raw modes to the animation, with the third argument true only for
            // proportional cooling.
            this.ani.SetStep(coolingMode, opMode, coolingMode == 4, isSeqMode);

            // With no cooling stages, every cooling animation part and LED is off, and heating
            // bits start at 0x02, directly above the air blower bit.
            if (coolingMode == 0)
            {
                this.ani.CoolingStepAllOFF();
                this.UpdateAnimation(ani, "SolenoidValve", false); // SV1
                this.UpdateAnimation(ani, "Compressor", false); // CM1, CM2, CM3

                SetLEDForSystem(0, 0, imgOutputCooling1);
                SetLEDForSystem(0, 0, imgOutputCooling2);
                SetLEDForSystem(0, 0, imgOutputCooling3);

                coolingStep = 2;
            }
            else if (coolingMode == 4)
            {
                // Proportional cooling uses only bit 0x02, for cooling stage 1, and leaves the
                // solenoid valve and compressor animations off; heating bits then start at 0x04.
                this.ani.CoolingStepAllOFF();
                this.ani.SetCoolingStepONOFF(1, (data[1 + conversionAddress] & 0x02) > 0 ? true : false);
                this.UpdateAnimation(ani, "SolenoidValve", false); // SV1
                this.UpdateAnimation(ani, "Compressor", false); // CM1, CM2, CM3

                SetLEDForSystem(data[1 + conversionAddress], 2, imgOutputCooling1);
                SetLEDForSystem(0, 0, imgOutputCooling2);
                SetLEDForSystem(0, 0, imgOutputCooling3);

                coolingStep = 4;
            }
            else
            {
                // Stepped cooling gives each stage two bits, a solenoid valve bit followed by a
                // compressor bit: stage 1 uses 0x02 and 0x04, stage 2 uses 0x08 and 0x10, and
                // stage 3 uses 0x20 and 0x40. A stage's animation step and LED follow its
                // compressor bit.
                if (coolingMode == 1)
                {
                    this.ani.CoolingStepAllOFF();
                    this.ani.SetCoolingStepONOFF(1, (data[1 + conversionAddress] & 0x04) > 0 ? true : false);
                    this.UpdateAnimation(ani, "SolenoidValve", (data[1 + conversionAddress] & 0x02) > 0 ? true : false); // SV1
                    this.UpdateAnimation(ani, "Compressor", (data[1 + conversionAddress] & 0x04) > 0 ? true : false); // CM1, CM2, CM3

                    SetLEDForSystem(data[1 + conversionAddress], 4, imgOutputCooling1);
                    SetLEDForSystem(0, 0, imgOutputCooling2);
                    SetLEDForSystem(0, 0, imgOutputCooling3);
                }
                else if (coolingMode == 2)
                {
                    // With two stages, the shared solenoid valve animation runs if either valve
                    // bit is set, and the compressor animation runs if either compressor bit is
                    // set.
                    this.ani.CoolingStepAllOFF();
                    this.ani.SetCoolingStepONOFF(1, (data[1 + conversionAddress] & 0x04) > 0 ? true : false);
                    this.ani.SetCoolingStepONOFF(2, (data[1 + conversionAddress] & 0x10) > 0 ? true : false);
                    if((data[1 + conversionAddress] & 0x02) > 0 || (data[1 + conversionAddress] & 0x08) > 0)
                        this.UpdateAnimation(ani, "SolenoidValve", true); // SV1
                    else
                        this.UpdateAnimation(ani, "SolenoidValve", false); // SV1
                    if ((data[1 + conversionAddress] & 0x04) > 0 || (data[1 + conversionAddress] & 0x10) > 0)
                        this.UpdateAnimation(ani, "Compressor", true); // CM1, CM2, CM3
                    else
                        this.UpdateAnimation(ani, "Compressor", false); // CM1, CM2, CM3

                    SetLEDForSystem(data[1 + conversionAddress], 4, imgOutputCooling1);
                    SetLEDForSystem(data[1 + conversionAddress], 16, imgOutputCooling2);
                    SetLEDForSystem(0, 0, imgOutputCooling3);
                }
                else if (coolingMode == 3)
                {
                    // Three stages use bits 0x02 through 0x40, so the whole byte except the air
                    // blower and alarm bits belongs to cooling, and no heating bit remains.
                    this.ani.SetCoolingStepONOFF(1, (data[1 + conversionAddress] & 0x04) > 0 ? true : false);
                    bool b_2 = (data[1 + conversionAddress] & 0x10) > 0 ? true : false;
                    this.ani.SetCoolingStepONOFF(2, b_2);
                    this.ani.SetCoolingStepONOFF(3, (data[1 + conversionAddress] & 0x40) > 0 ? true : false);
                    if ((data[1 + conversionAddress] & 0x02) > 0 || (data[1 + conversionAddress] & 0x08) > 0 || (data[1 + conversionAddress] & 0x20) > 0)
                        this.UpdateAnimation(ani, "SolenoidValve", true); // SV1
                    else
                        this.UpdateAnimation(ani, "SolenoidValve", false); // SV1
                    if ((data[1 + conversionAddress] & 0x04) > 0 || (data[1 + conversionAddress] & 0x10) > 0 || (data[1 + conversionAddress] & 0x40) > 0)
                        this.UpdateAnimation(ani, "Compressor", true); // CM1, CM2, CM3
                    else
                        this.UpdateAnimation(ani, "Compressor", false); // CM1, CM2, CM3

                    SetLEDForSystem(data[1 + conversionAddress], 4, imgOutputCooling1);
                    SetLEDForSystem(data[1 + conversionAddress], 16, imgOutputCooling2);
                    SetLEDForSystem(data[1 + conversionAddress], 64, imgOutputCooling3);
                }

                // The first heating bit sits right after the last cooling bit. Mode 1 gives 2 << 2
                // = 8 and mode 2 gives 2 << 4 = 32. Mode 3 gives 2 << 6 = 128, which the heating
                // loop turns into an empty mask.
                coolingStep = 2 << (coolingMode * 2);
            }

            // An opMode of 0 means no heating stages are scanned, so the heater animation and
            // every heating LED are switched off.
            if (opMode == 0)
            {
                this.UpdateAnimation(ani, "Heater", false);
                this.ani.HeatingStepAllOFF();

                SetLEDForSystem(0, 0, imgOutputHeating1);
                SetLEDForSystem(0, 0, imgOutputHeating2);
                SetLEDForSystem(0, 0, imgOutputHeating3);
                SetLEDForSystem(0, 0, imgOutputHeating4);
                SetLEDForSystem(0, 0, imgOutputHeating5);
                SetLEDForSystem(0, 0, imgOutputHeating6);
            }
            else
            {
                // All six heating LEDs and animation steps are cleared first. Stages past opMode,
                // or whose mask is empty, then stay off while the loop below sets only the stages
                // it reaches.
                this.ani.HeatingStepAllOFF();
                SetLEDForSystem(0, 0, imgOutputHeating1);
                SetLEDForSystem(0, 0, imgOutputHeating2);
                SetLEDForSystem(0, 0, imgOutputHeating3);
                SetLEDForSystem(0, 0, imgOutputHeating4);
                SetLEDForSystem(0, 0, imgOutputHeating5);
                SetLEDForSystem(0, 0, imgOutputHeating6);

                // b records whether any scanned heating stage bit is set, and it decides the
                // heater animation after the loop.
                bool b = false;
                for (int i = 0; i < opMode; i++)
                {
                    // Stage i+1 tests the bit coolingStep << i. With coolingMode 1, coolingStep is
                    // 8, so stages 1 to 4 test 0x08, 0x10, 0x20 and 0x40, and stage 5 gets 128,
                    // which is zeroed below. The byte cast also turns shifts of 256 and more into
                    // 0.
                    byte temp = (byte)(coolingStep << i);
                    // Bit 0x80 of the output byte is the alarm. A mask that reaches it is set to
                    // 0, so the stage reads as off instead of echoing the alarm.
                    if (temp >= 128)
                        temp = 0;
                    if ((data[1 + conversionAddress] & temp) > 0) b = true;
                    // Only i from 0 to 5 has a case, matching the six heating LEDs. For i of 6 or
                    // more the mask is always 0, since the smallest coolingStep of 2 shifted by 6
                    // is already 128.
                    switch (i)
                    {
                        case 0:
                            this.ani.SetHeatingStepONOFF(1, (data[1 + conversionAddress] & temp) > 0 ? true : false);
                            SetLEDForSystem(data[1 + conversionAddress], temp, imgOutputHeating1);
                            break;
                        case 1:
                            this.ani.SetHeatingStepONOFF(2, (data[1 + conversionAddress] & temp) > 0 ? true : false);
                            SetLEDForSystem(data[1 + conversionAddress], temp, imgOutputHeating2);
                            break;
                        case 2:
                            this.ani.SetHeatingStepONOFF(3, (data[1 + conversionAddress] & temp) > 0 ? true : false);
                            SetLEDForSystem(data[1 + conversionAddress], temp, imgOutputHeating3);
                            break;
                        case 3:
                            this.ani.SetHeatingStepONOFF(4, (data[1 + conversionAddress] & temp) > 0 ? true : false);
                            SetLEDForSystem(data[1 + conversionAddress], temp, imgOutputHeating4);
                            break;
                        case 4:
                            this.ani.SetHeatingStepONOFF(5, (data[1 + conversionAddress] & temp) > 0 ? true : false);
                            SetLEDForSystem(data[1 + conversionAddress], temp, imgOutputHeating5);
                            break;
                        case 5:
                            this.ani.SetHeatingStepONOFF(6, (data[1 + conversionAddress] & temp) > 0 ? true : false);
                            SetLEDForSystem(data[1 + conversionAddress], temp, imgOutputHeating6);
                            break;
                    }
                }

                // The heater animation follows the stepped heating bits here, but the proportional
                // outputs below may still override it.
                if (b)
                    this.UpdateAnimation(ani, "Heater", true);
                else
                    this.UpdateAnimation(ani, "Heater", false);
            }

            // The measured temperature is in tenths of a degree, and the same value is both shown
            // and sent to the graph.
            conversionAddress = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            var value11 = conversionAddress * 0.1;
            UpdateTextBlock(txtKeyValue1, string.Format("{0:F1}℃", value11));

            // Both output strings are cleared every frame, so an output that no longer applies
            // disappears.
            ani.CoolingOutput = "";
            ani.HeatingOutput = "";

            // Proportional output 1's level at 260 is shown as cooling output only under
            // proportional cooling, or as heating output only when isSeqMode holds. In the heating
            // case a level above zero turns the heater animation on and zero turns it off,
            // overriding the stepped result.
            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 260);
            if (proportionalOut1Type == 1 && coolingMode == 4)
                ani.CoolingOutput = conversionAddress.ToString();
            else if (proportionalOut1Type == 2 && isSeqMode == true)
            {
                ani.HeatingOutput = conversionAddress.ToString();
                if (conversionAddress > 0)
                    this.UpdateAnimation(ani, "Heater", true);
                else
                    this.UpdateAnimation(ani, "Heater", false);
            }

            // Output 2 is handled the same way after output 1, so when both are configured for the
            // same role, output 2's value and heater state win.
            conversionAddress = Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
            if (proportionalOut2Type == 1 && coolingMode == 4)
                ani.CoolingOutput = conversionAddress.ToString();
            else if (proportionalOut2Type == 2 && isSeqMode == true)
            {
                ani.HeatingOutput = conversionAddress.ToString();
                if (conversionAddress > 0)
                    this.UpdateAnimation(ani, "Heater", true);
                else
                    this.UpdateAnimation(ani, "Heater", false);
            }

            // The sample is handed to the dispatcher rather than added to the collection here.
            UpdateRealtimeGraph(value11);
        }

        /// <summary>
        /// BeginInvoke queues the append on the plotter's dispatcher and returns at once. The
        /// collection the chart reads is therefore changed only on that dispatcher's thread,
        /// whichever thread calls UpdateUI.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {            
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1 });
        }

        private delegate void UpdateRealtimGraphDelegate(double value1);

        /// <summary>
        /// Keeps the sample list limited to a moving time window and strictly increasing in time,
        /// then appends the new sample.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {   
            DateTime now = DateTime.Now;
            try
            {   
                // Samples older than RealtimeGraphWidth minutes are dropped from the front.
                // Because items are in time order, the loop stops at the first one still inside
                // the window. With a width of 10, anything more than 600 seconds old is removed.
                while (this.rtgraph_col1.Count > 0)
                {
                    // 일정 시간 지난 데이터는 삭제
                    RealtimeGraphItem info = this.rtgraph_col1[0];
                    if ((DateTime.Now - info.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        this.rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // 마지막 인덱스와 시간이 같으면 무시
                if (this.rtgraph_col1.Count > 0)
                {
                    // A sample whose time is not later than the last one is skipped. This prevents
                    // duplicate or backward X values when two frames land in the same clock tick
                    // or the clock moves back.
                    RealtimeGraphItem info = this.rtgraph_col1[this.rtgraph_col1.Count - 1];
                    if (now <= info.Date)
                        return;
                }
                this.rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });                
            }
            catch (Exception ex)
            {
                // Failures are logged with the stack trace and swallowed, so one bad sample does
                // not stop later updates.
                Logging.PrintLog("DV_TCDDC201SepV312::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #region Button

        /// <summary>
        /// Scale 10.0 pairs with the 0.1 factor UpdateUI applies to address 200, and the range
        /// shown in the message matches the bounds passed.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0} : -30.0~150.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10.0, msg, -30.0, 150.0);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string msg;
            // For this protocol key, the handler uses the variant that takes the reserved value 0
            // with the unused label, plus whether recent_data[1] currently equals 0, and passes a
            // minimum of 0.0. Other keys use the plain dialog with a minimum of 0.1.
            if(this.controller.ProtocolKey.Equals("TCDDC201SEPV100001SYVANIX"))
            {
                msg = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));
                SetupControllerValue_SingleMatchedValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10.0, msg, 0.0, 9.9, true, 0, Res2Str("unused"), this.controller.recent_data[1] == 0 ? true : false);
            }
            else
            {
                msg = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));
                SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10.0, msg, 0.1, 9.9);
            }
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string msg;
            if (this.controller.ProtocolKey.Equals("TCDDC201SEPV100001SYVANIX"))
            {
                msg = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));
                SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10.0, msg, 0.0, 9.9, true, 0, Res2Str("unused"), this.controller.recent_data[2] == 0 ? true : false);
            }
            else
            {
                msg = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));
                SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10.0, msg, 0.1, 9.9);
            }
        }

        /// <summary>
        /// Every handler here reads the current value from recent_data at the address minus 200,
        /// for example address 203 at index 3. It passes whether that value equals the reserved
        /// value 0, which UpdateUI shows as unused.
        /// </summary>
        private void btnSetupReturnPowerCut_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupReturnPowerCut.Text, Res2Str("sec"), 203, 1, msg, 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[3] == 0 ? true : false);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 204, 1, msg, 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[4] == 0 ? true : false);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 205, 1, msg, 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[5] == 0 ? true : false);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 206, 1, msg, 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[6] == 0 ? true : false);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 207, 1, msg, 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[7] == 0 ? true : false);
        }

        /// <summary>
        /// List dialogs take code-to-label pairs, the current code from recent_data and the
        /// address. The codes match those UpdateUI decodes for the same address.
        /// </summary>
        private void btnSetupAirBlowingType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblow_type"), this.controller.recent_data[8], 208, true, items);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("cooling_step"), this.controller.recent_data[10], 210, true, items);       
        }

        /// <summary>
        /// The heating steps offered depend on the current cooling count at recent_data[10], using
        /// the same tables UpdateUI applies to address 211. A cooling count outside 0 to 4 leaves
        /// the list empty.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            int coolingMode = this.controller.recent_data[10];

            ListValueItems items = new ListValueItems();
            if (coolingMode == 0)
            {
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("step3"));
                items.Add(4, Res2Str("step4"));
                items.Add(5, Res2Str("step5"));
                items.Add(6, Res2Str("step6"));
                items.Add(7, Res2Str("proportion"));
            }
            else if (coolingMode == 1)
            {
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("step3"));
                items.Add(4, Res2Str("step4"));
                items.Add(5, Res2Str("proportion"));
            }
            else if (coolingMode == 2)
            {
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("proportion"));
            }
            else if (coolingMode == 3)
            {
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("proportion"));
            }
            else if (coolingMode == 4)
            {
                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("step3"));
                items.Add(4, Res2Str("step4"));
                items.Add(5, Res2Str("step5"));
                items.Add(6, Res2Str("proportion"));

            }

            SetupControllerListValue(Res2Str("heating_step"), this.controller.recent_data[11], 211, true, items);
        }

        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("seq_op"));
            items.Add(1, Res2Str("integral_time"));
            SetupControllerListValue(Res2Str("cooling_shift"), this.controller.recent_data[12], 212, true, items);
        }
        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("seq_op"));
            items.Add(1, Res2Str("integral_time"));
            SetupControllerListValue(Res2Str("heating_shift"), this.controller.recent_data[13], 213, true, items);
        }

        private void btnSetupAlarmAirBlowing_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_air_blower"), txtSetupAlarmAirBlowing.Text, Res2Str("sec"), 223, 1, msg, 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[23] == 0 ? true : false);
        }

        private void btnSetupAlarmComp_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"), txtSetupAlarmComp.Text, Res2Str("sec"), 224, 1, msg, 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[24] == 0 ? true : false);
        }

        private void btnSetupAlarmHeating_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupAlarmHeating.Text, Res2Str("sec"), 225, 1, msg, 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[25] == 0 ? true : false);
        }

        private void btnSetupAlarmWaterLeak_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupAlarmWaterLeak.Text, Res2Str("sec"), 226, 1, msg, 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[26] == 0 ? true : false);
        }

        private void btnSetupAlarmReversePhrase_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_rp"), txtSetupAlarmReversePhrase.Text, Res2Str("sec"), 227, 1, msg, 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[27] == 0 ? true : false);
        }

        private void btnSetupAlarmHalon_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupAlarmHalon.Text, Res2Str("sec"), 228, 1, msg, 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[28] == 0 ? true : false);
        }

        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupAlarmRemote.Text, Res2Str("sec"), 229, 1, msg, 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[29] == 0 ? true : false);
        }

        /// <summary>
        /// -301 is the reserved unused value for temperature alarms. It is compared with
        /// recent_data[36] the same way UpdateUI checks address 236.
        /// </summary>
        private void btnSetupAlarmLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0} : -30.0~150.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupAlarmLowTemper.Text, "℃", 236, 10.0, msg, -30.0, 150.0, true, -301, Res2Str("unused"), this.controller.recent_data[36] == -301 ? true : false);
        }

        private void btnSetupAlarmHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0} : -30.0~150.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupAlarmHighTemper.Text, "℃", 237, 10.0, msg, -30.0, 150.0, true, -301, Res2Str("unused"), this.controller.recent_data[37] == -301 ? true : false);
        }

        /// <summary>
        /// Calibration and the record limits go through ParameterSetupControllerValue instead of
        /// SetupControllerValue. Calibration uses scale 10.0 for tenths, and the limits use scale 1
        /// for whole degrees.
        /// </summary>
        private void btnSetupSensorCal1_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("control_correct"), txtSetupSensorCal1.Text, "℃", 232, 10.0, msg, -9.9, 9.9);
        }

        private void btnSetupRecordUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0} : -50~100℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("temper_max"), txtSetupRecordUpperLimit.Text, "℃", 233, 1, msg, -50, 100);
        }

        private void btnSetupRecordLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0} : -50~100℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("temper_min"), txtSetupRecordLowerLimit.Text, "℃", 234, 1, msg, -50, 100);
        }

        /// <summary>
        /// Codes 0 to 2 match the cooling, heating and record cases UpdateUI decodes for address
        /// 238.
        /// </summary>
        private void btnSetupProportionalOut1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("record"));
            SetupControllerListValue(Res2Str("prop1_out"), this.controller.recent_data[38], 238, true, items);
        }

        private void btnSetupProportionalOut2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("record"));
            SetupControllerListValue(Res2Str("prop2_out"), this.controller.recent_data[39], 239, true, items);
        }

        /// <summary>
        /// Unlike the setting handlers, this one checks for a missing controller and reports it in
        /// a message box before reading recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Address 247 is the same one UpdateUI uses for the power image, and its current value
            // comes from recent_data[47].
            SetupChangeForcedPowerControl(247, (ushort)this.controller.recent_data[47], 1);
        }

        /// <summary>
        /// Returns the view to its blank state. The power image is reset and every setting, time
        /// and contact text is emptied. Each output and warning LED gets the same (0, 0) arguments
        /// UpdateUI passes for stages it switches off.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupReturnPowerCut, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupAirBlowingType, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupCoolingSwitching, "");
            UpdateTextBlock(txtSetupHeatingSwitching, "");
            
            UpdateTextBlock(txtSetupAlarmAirBlowing, "");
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

            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtHeating3AccumTime, "");
            UpdateTextBlock(txtHeating4AccumTime, "");
            UpdateTextBlock(txtHeating5AccumTime, "");
            UpdateTextBlock(txtHeating6AccumTime, "");
            UpdateTextBlock(txtCooling1AccumTime, "");
            UpdateTextBlock(txtCooling2AccumTime, "");
            UpdateTextBlock(txtCooling3AccumTime, "");

            UpdateTextBlock(txtCPAirBlower, "");
            UpdateTextBlock(txtCPComp, "");
            UpdateTextBlock(txtCPHeater, "");
            UpdateTextBlock(txtCPRP, "");
            UpdateTextBlock(txtCPWaterLeak, "");
            UpdateTextBlock(txtCPHalon, "");
            UpdateTextBlock(txtCPRemote, "");

            SetLEDForSystem(0, 0, imgOutputAirBlower);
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

            SetLEDForWarning(0, 0, imgWarnAirBlower);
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
        #endregion Button        
    }
}
