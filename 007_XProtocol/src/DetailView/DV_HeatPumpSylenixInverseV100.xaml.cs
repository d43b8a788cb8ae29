/*
 * Shows a live detail view of a heat-pump controller built from raw register frames, and writes
 * operator changes back through setup helpers on the base class. UpdateUI handles incoming data.
 * It reads signed and unsigned 16-bit values and bit flags by register address (200 to 268), plus
 * raw array offsets 118 and 120. It scales them and fills text blocks, LEDs, state borders and
 * schematic animations, then queues the current temperature and humidity onto two graph series
 * trimmed by age. The click handlers handle outgoing changes: each passes a register address, a
 * scale factor, a range and the current raw value from controller.recent_data, indexed by address
 * minus 200. Init needs the named XAML elements and resources, so it runs after
 * InitializeComponent, and InitializeUI blanks the readouts again.
 */
using Common;
using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_HeatPumpSylenixInverseV100 : BaseDetailView
    {
        /// <summary>
        /// Temperature series for the plotter. UpdateRealtimeGraphCall drops items older than the
        /// configured graph width from its front.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Humidity series, kept in step with rtgraph_col1: both get a point with the same
        /// timestamp in the same call.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Flips txtRemoteStop's visibility once per second while the remote-stop bit is set, so
        /// the label blinks.
        /// </summary>
        private DispatcherTimer tFlickerRemoteStop;
        /// <summary>
        /// Blinks txtHaronStop the same way, driven by the comparison against the address-235
        /// setting in UpdateUI.
        /// </summary>
        private DispatcherTimer tFlickerHaronStop;
        /// <summary>
        /// Line colours set in Init: index 0 is used for temperature and index 1 for humidity.
        /// </summary>
        private Color[] rt_colors = null;

        /// <summary>
        /// Looked up from the control's resources in Init and swapped onto the state borders by
        /// SetAirConStateCall. If a key is missing, the 'as' cast leaves the field null.
        /// </summary>
        private System.Windows.Style AirConOnStyle = null;
        private System.Windows.Style AirConOffStyle = null;

        /// <summary>
        /// Parameterless path: controller stays unset, so the power and defrost handlers show the
        /// invalid-controller message box instead of writing.
        /// </summary>
        public DV_HeatPumpSylenixInverseV100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// controller is stored before Init and before any handler reads recent_data; the display
        /// name goes into txtDetailController.
        /// </summary>
        public DV_HeatPumpSylenixInverseV100(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Creates the two one-second blink timers and stops each on Unloaded so it does not keep
        /// ticking for a removed view. Binds both graph series to the plotter with their colour,
        /// 2-pixel thickness and localized legend label, then caches the ON and OFF border styles.
        /// </summary>
        private void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += tFlickerRemoteStop_Tick;
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();
            tFlickerHaronStop = new DispatcherTimer();
            tFlickerHaronStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerHaronStop.Tick += tFlickerHaronStop_Tick;
            Unloaded += (s, e) => tFlickerHaronStop.Stop();

            rt_colors = new Color[2];
            rt_colors[0] = Color.FromRgb(0xff, 0xa1, 0x00);
            rt_colors[1] = Color.FromRgb(0x4b, 0xfa, 0x06);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // The plotter draws from these two collections, so the graph shows whatever
            // UpdateRealtimeGraphCall leaves in them.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            AirConOnStyle = this.Resources["AirConStateON"] as Style;
            AirConOffStyle = this.Resources["AirConStateOFF"] as Style;
        }

        /// <summary>
        /// Wraps a series in a DynamicDataDisplay source. X is the item's Date converted by
        /// dateAxis into that axis's double scale, and Y is the raw Rate, so points line up on the
        /// time axis.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> source = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            source.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            source.SetYMapping(ci => ci.Rate);
            return source;
        }

        /// <summary>
        /// CheckAccess decides the path: on the panel's own thread the change runs at once,
        /// otherwise it is posted asynchronously through the panel's Dispatcher with the flag boxed
        /// in an object array.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            if (HumidCurrentInCurValuesPanel.CheckAccess())
                ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall), new object[] { bShow });
        }

        private delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Gives the row a fixed height of 45 pixels or collapses it to 0; the row keeps its place
        /// in the grid either way.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            if (bShow)
                HumidCurrentInCurValuesPanel.Height = new GridLength(45);
            else
                HumidCurrentInCurValuesPanel.Height = new GridLength(0);
        }

        /// <summary>
        /// Hides bdParameterPanel when value shares any bit with compare, and shows it otherwise.
        /// Example: value 0x05 with compare 0x04 gives 0x04 &gt; 0, so the panel is hidden.
        /// </summary>
        private void ShowParameterSetup(byte value, byte compare)
        {
            if ((value & compare) > 0)
            {
                ShowControl(bdParameterPanel, false);
            }
            else
            {
                ShowControl(bdParameterPanel, true);
            }
        }

        /// <summary>
        /// Decodes one controller frame. It returns at once for null or empty input. Otherwise it
        /// expects the frame to reach every address and offset it reads, since a shorter array
        /// would throw from the indexing below.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            short tempshort;
            ushort tempushort;
            string strText;
            double temperValue, humidValue;

            // Byte position for the bit-flag registers; it is reassigned for each register read
            // later in this method.
            int pos = 0;

            //200 Temper : -40~70
            tempshort = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            // Signed raw value times 0.1, shown with one decimal: raw 253 gives "25.3℃", and raw
            // -400 gives "-40.0℃".
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", tempshort * 0.1));
            tempshort = Util.CalAddress.mGetConverterAddrToInt16(data, 201);

            //201 Humid : 0.1 ~ 99.9
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", tempshort * 0.1));

            //202 PowerControlReturnDelay
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 202);
            // Raw seconds are shown unscaled, for example 30 followed by the localized seconds
            // suffix.
            UpdateTextBlock(txtSetupPowerCutReturn, string.Format("{0}{1}", tempushort, Res2Str("sec")));

            //203 Stop Delay
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 203);
            UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", tempushort, Res2Str("sec")));

            //204 Comp Alarm : 0 ~ 250
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 204);
            // Zero stands for a disabled setting and shows the localized "unused" text instead of
            // "0 sec". The same zero rule repeats for many of the registers that follow.
            if (tempushort == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", tempushort, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm, strText);

            //205 Defrost Remaining
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 205);
            // The defrost countdown is shown only while nonzero. At zero the text block is hidden
            // and keeps its old text until it is shown again.
            if (tempushort == 0)
            {
                ShowControl(txtDefrostStopRemainingTime, false);
            }
            else
            {
                ShowControl(txtDefrostStopRemainingTime, true);
                strText = string.Format("{0} :{1}{2}", Res2Str("defrost_stop_remaining_time"), tempushort, Res2Str("minute"));
                UpdateTextBlock(txtDefrostStopRemainingTime, strText);
            }

            //206 Temper Deviation
            tempshort = Util.CalAddress.mGetConverterAddrToInt16(data, 206);
            UpdateTextBlock(txtSetupTemperDev, string.Format("{0:F1}℃", tempshort * 0.1));

            //207 Humid Deviation
            tempshort = Util.CalAddress.mGetConverterAddrToInt16(data, 207);
            UpdateTextBlock(txtSetupHumiDev, string.Format("{0:F1}%", tempshort * 0.1));

            //208 Comp Switching : 0 ~ 240
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            if (tempushort == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", tempushort, Res2Str("sec"));
            UpdateTextBlock(txtSetupSwitchoverDelay, strText);


            //212 Comp 2단 제어시 매인컴프 작동가능 적산시간 1~250
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 212);
            if (tempushort == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", tempushort, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompDelay, strText);

            //213 Heating Mode Cold Start Limit Delay Time 1~250
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            if (tempushort == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", tempushort, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, strText);

            //214 Pump down Time 1 ~ 250
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 214);
            if (tempushort == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", tempushort, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, strText);

            //215 Heater Step 0 : none, 1 :1step, 2: 2 step
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            // Step registers reuse the zero rule but append the localized step suffix, so raw 2
            // shows as 2 followed by that text.
            if (tempushort == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", tempushort, Res2Str("step"));
            UpdateTextBlock(txtSetupHeaterStep, strText);

            //216 Cooling : 2 Step Control  0 : none, 1 :1step, 2: 2 step
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            if (tempushort == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", tempushort, Res2Str("step"));
            UpdateTextBlock(txtSetupCoolingStep, strText);

            //217 Dehumidify : 2 Step Control  0 : none, 1 :1step, 2: 2 step
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            if (tempushort == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", tempushort, Res2Str("step"));
            UpdateTextBlock(txtSetupDehumidStep, strText);

            //218 Heating : 2 Step Control  0 : none, 1 :1step, 2: 2 step
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            if (tempushort == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", tempushort, Res2Str("step"));
            UpdateTextBlock(txtSetupHeatingStep, strText);

            //219 Humidify :  2 Step Control  0 : none, 1 :1step, 2: 2 step
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (tempushort == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", tempushort, Res2Str("step"));
            UpdateTextBlock(txtSetupHumidStep, strText);

            //220 Cooling Deviation  0.1 ~ 20
            tempshort = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            // Deviations use the same 0.1 scaling: raw 15 gives "1.5℃", and humidity deviations
            // get "%" instead.
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", tempshort * 0.1));

            //221 Heating Deviation 0.1 ~ 20
            tempshort = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", tempshort * 0.1));

            //222 Humidify Deviation 1.0 ~ 20
            tempshort = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", tempshort * 0.1));

            //223 Dehumidify Deviation 1.0 ~ 20
            tempshort = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", tempshort * 0.1));

            //224 Heater Deviation 0.1 ~ 20
            tempshort = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            UpdateTextBlock(txtSetupHeaterDeviation, string.Format("{0:F1}℃", tempshort * 0.1));

            //225 Comp_1 Accum Time 0 ~ 9,999

            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            // Accumulated run times are shown raw with the "time" suffix; zero gets no special
            // text here.
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", tempushort, Res2Str("time")));

            //226 Comp_2 Accum Time 0 ~ 9,999
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", tempushort, Res2Str("time")));

            //227 Heating_1 Accum Time 0 ~ 9,999
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", tempushort, Res2Str("time")));

            //228 Heating_2 Accum Time 0 ~ 9,999
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", tempushort, Res2Str("time")));
            //229 Heater_1 Accum Time 0 ~ 9,999
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", tempushort, Res2Str("time")));
            //230 Heater_2 Accum Time 0 ~ 9,999
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 230);
            UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", tempushort, Res2Str("time")));

            //232 Humidifier_1 Accum Time 0 ~ 9,999
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
            UpdateTextBlock(txtHumid1AccumTime, string.Format("{0}{1}", tempushort, Res2Str("time")));

            //233 Humidifier_2 Accum Time 0 ~ 9,999
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            UpdateTextBlock(txtHumid2AccumTime, string.Format("{0}{1}", tempushort, Res2Str("time")));

            //234 High Temper Seting : -45 ~ 99.9
            tempshort = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            UpdateTextBlock(txtSetupHighTemper, string.Format("{0:F1}℃", tempshort * 0.1));

            //235 Halon : 0 : A/CP , 1 : B/CP
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (tempushort == 0)
                strText = Res2Str("a_cp");
            if (tempushort == 1)
                strText = Res2Str("b_cp");
            UpdateTextBlock(txtSetupHalon, strText);

            //236 DehumidifyMinTemper :  0, 0.1 ~ 10.0
            tempshort = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            // Signed value scaled by 0.1, where only 0 means unused. For example, raw 5 shows
            // "0.5℃".
            if (tempshort == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0:F1}℃", tempshort * 0.1);
            UpdateTextBlock(txtSetupDehumidTemper, strText);

            //237 CoolingHumidity : 0 unused  1 : used , used = enable,  unused = disable
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
            if (tempushort == 0)
                strText = Res2Str("unused");
            if (tempushort == 1)
                strText = Res2Str("used");
            UpdateTextBlock(txtSetupCoolingHumid, strText);

            // pos is one past the value the helper returns, so data[pos - 1] and data[pos] are
            // consecutive bytes. The earlier byte carries the power (0x20) and defrost (0x08)
            // flags for the button images, and the later one carries the running flags for five
            // state borders.
            pos = Util.CalAddress.mGetConverterAddressPos(239) + 1;
            SetImagePowerButton(imgPower, data[pos - 1], 0x20);
            SetImageDefrostButton(imgDefrost1, data[pos - 1], 0x08);

            // Each bit maps to one border's ON or OFF style, applied asynchronously through
            // SetAirConState. For example, data[pos] = 0x06 turns fan and cooling on and the other
            // three off.
            if ((data[pos] & 0x02) > 0) SetAirConState(bdFan, true); else SetAirConState(bdFan, false); //Air Blower
            if ((data[pos] & 0x04) > 0) SetAirConState(bdCooing, true); else SetAirConState(bdCooing, false);  //Comp On
            if ((data[pos] & 0x08) > 0) SetAirConState(bdHeating, true); else SetAirConState(bdHeating, false);  //Heater On
            if ((data[pos] & 0x10) > 0) SetAirConState(bdHumid, true); else SetAirConState(bdHumid, false);  //Humidifer On
            if ((data[pos] & 0x20) > 0) SetAirConState(bdDeHumid, true); else SetAirConState(bdDeHumid, false);  //Dehumidifer On

            // Warning LEDs for register 241 come from the byte at pos. After pos--, the preceding
            // byte supplies only the high-temperature bit 0x02.
            pos = Util.CalAddress.mGetConverterAddressPos(241) + 1;
            SetLEDForWarning(data[pos], 0x01, imgWarnAirBlower);
            SetLEDForWarning(data[pos], 0x02, imgWarnComp1);
            SetLEDForWarning(data[pos], 0x04, imgWarnComp2);
            SetLEDForWarning(data[pos], 0x08, imgWarnTemperSensor);
            SetLEDForWarning(data[pos], 0x10, imgWarnHumidSensor);
            SetLEDForWarning(data[pos], 0x40, imgWarnWaterLeakCheck);
            pos--;
            SetLEDForWarning(data[pos], 0x02, imgWarnHighTemper);

            // Register 240's byte at pos supplies the water-supply (0x10) and water-level
            // connection (0x20) warnings.
            pos = Util.CalAddress.mGetConverterAddressPos(240) + 1;
            SetLEDForWarning(data[pos], 0x10, imgWarnWaterSupply);
            SetLEDForWarning(data[pos], 0x20, imgWarnWaterLevelConnectCheck);

            // Cooling switch-over countdown in seconds, hidden while zero like the defrost
            // countdown above.
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 247);
            if (tempushort == 0)
            {
                ShowControl(txtCoolSwitchingRemaining, false);
            }
            else
            {
                ShowControl(txtCoolSwitchingRemaining, true);
                strText = string.Format("{0} : {1}{2}", Res2Str("cooling_switching_remaining_time"), tempushort, Res2Str("sec"));
                UpdateTextBlock(txtCoolSwitchingRemaining, strText);
            }

            // Heating switch-over countdown, handled the same way as the cooling one.
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            if (tempushort == 0)
            {
                ShowControl(txtHeatSwitchingRemaining, false);
            }
            else
            {
                ShowControl(txtHeatSwitchingRemaining, true);
                strText = string.Format("{0} : {1}{2}", Res2Str("heating_switching_remaining_time"), tempushort, Res2Str("sec"));
                UpdateTextBlock(txtHeatSwitchingRemaining, strText);
            }
            //249 전류
            tempshort = Util.CalAddress.mGetConverterAddrToInt16(data, 249);
            // Current scaled by 0.1, so raw 123 shows as "12.3A".
            UpdateTextBlock(curHumidCurrent, string.Format("{0:F1}A", tempshort * 0.1));

            // Output LEDs span two bytes: all eight bits of register 257's byte and bits 0x01 to
            // 0x20 of register 258's byte, one LED per bit.
            pos = Util.CalAddress.mGetConverterAddressPos(257) + 1;
            SetLEDForSystem(data[pos], 0x01, imgOutputAirBlower);
            SetLEDForSystem(data[pos], 0x02, imgOutputSol1);
            SetLEDForSystem(data[pos], 0x04, imgOutputComp1);
            SetLEDForSystem(data[pos], 0x08, imgOutputSol2);
            SetLEDForSystem(data[pos], 0x10, imgOutputComp2);
            SetLEDForSystem(data[pos], 0x20, imgOutputHeating1Sol);
            SetLEDForSystem(data[pos], 0x40, imgOutputHeating1Comp);
            SetLEDForSystem(data[pos], 0x80, imgOutputHeating2Sol);
            pos = Util.CalAddress.mGetConverterAddressPos(258) + 1;
            SetLEDForSystem(data[pos], 0x01, imgOutputHeating2Comp);
            SetLEDForSystem(data[pos], 0x02, imgOutputHeater1);
            SetLEDForSystem(data[pos], 0x04, imgOutputHeater2);
            SetLEDForSystem(data[pos], 0x08, imgOutputHumid1);
            SetLEDForSystem(data[pos], 0x10, imgOutputHumid2);
            SetLEDForSystem(data[pos], 0x20, imgOutputWaterSupply);

            // The animation flags come from fixed array offsets 118 and 120, not from address
            // lookups. Bit 0x01 switches the three air animations together.
            if ((data[118] & 0x01) > 0)
            {
                UpdateAnimation(ani, "AirBlower", true);
                UpdateAnimation(ani, "AirExhaust", true);
                UpdateAnimation(ani, "AirIntake", true);
            }
            else
            {
                UpdateAnimation(ani, "AirBlower", false);
                UpdateAnimation(ani, "AirExhaust", false);
                UpdateAnimation(ani, "AirIntake", false);
            }
            // The evaporator runs if any of bits 0x02, 0x04, 0x08 or 0x10 is set. The cycle-1 pipe
            // follows 0x02 or 0x04, and the cycle-2 pipe follows 0x08 or 0x10. Example: data[118]
            // = 0x04 animates the evaporator, Cycle1Pipe and the cycle-1 compressor group, but not
            // Cycle1SolenoidValve.
            if ((data[118] & 0x02) > 0 || (data[118] & 0x04) > 0 || (data[118] & 0x08) > 0 || (data[118] & 0x10) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            if ((data[118] & 0x02) > 0 || (data[118] & 0x04) > 0)
                UpdateAnimation(ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(ani, "Cycle1Pipe", false);

            if ((data[118] & 0x08) > 0 || (data[118] & 0x10) > 0)
                UpdateAnimation(ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(ani, "Cycle2Pipe", false);

            if ((data[118] & 0x02) > 0)
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);

            if ((data[118] & 0x08) > 0)
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);

            // Bit 0x04 drives the cycle-1 compressor, condenser and condenser fan as one group;
            // bit 0x10 does the same for cycle 2.
            if ((data[118] & 0x04) > 0)
            {
                UpdateAnimation(ani, "Cycle1Compressor", true);
                UpdateAnimation(ani, "Cycle1Condensor", true);
                UpdateAnimation(ani, "Cycle1CondFan", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle1Compressor", false);
                UpdateAnimation(ani, "Cycle1Condensor", false);
                UpdateAnimation(ani, "Cycle1CondFan", false);
            }
            if ((data[118] & 0x10) > 0)
            {
                UpdateAnimation(ani, "Cycle2Compressor", true);
                UpdateAnimation(ani, "Cycle2Condensor", true);
                UpdateAnimation(ani, "Cycle2CondFan", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle2Compressor", false);
                UpdateAnimation(ani, "Cycle2Condensor", false);
                UpdateAnimation(ani, "Cycle2CondFan", false);
            }
            // At offset 120, bits 0x02 or 0x04 animate the heater, and bits 0x08 or 0x10 animate
            // the stream.
            if ((data[120] & 0x02) > 0 || (data[120] & 0x04) > 0)
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);

            if ((data[120] & 0x08) > 0 || (data[120] & 0x10) > 0)
                UpdateAnimation(ani, "Stream", true);
            else
                UpdateAnimation(ani, "Stream", false);

            //261 TemperValue
            tempshort = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            // The scaled values are kept in locals because the same numbers feed the graph at the
            // end of this method.
            temperValue = tempshort * 0.1;
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", temperValue));
            //262 HumidityValue
            tempshort = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            humidValue = tempshort * 0.1;
            UpdateTextBlock(curHumid, string.Format("{0:F1}%", humidValue));

            // The blink timer runs while bit 0x01 of register 260's byte is set. It is only
            // switched on when it is off, so repeated frames leave a running timer alone. When the
            // bit clears, the timer stops and the label is hidden, so the label never stays
            // visible from the last tick.
            pos = Util.CalAddress.mGetConverterAddressPos(260) + 1;
            if ((data[pos] & 0x01) > 0)
            {
                if (!tFlickerRemoteStop.IsEnabled)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            // The halon-stop blink runs when bit 0x02 of the same byte agrees with whether setting
            // 235 is nonzero. Bit set with setting 1 blinks, and bit clear with setting 0 also
            // blinks. Bit set with setting 0 stops the timer and hides the label.
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (((data[pos] & 0x02) > 0) == (tempushort > 0 ? true : false))
            {
                if (!tFlickerHaronStop.IsEnabled)
                    tFlickerHaronStop.IsEnabled = true;
            }
            else
            {
                tFlickerHaronStop.IsEnabled = false;
                ShowControl(txtHaronStop, false);
            }

            // Zero selects seq_shift; any other value selects integral_shift.
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 209);
            if (tempushort == 0)
                strText = Res2Str("seq_shift");
            else
                strText = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCompSwitching, strText);

            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            if (tempushort == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", tempushort, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingAlarm, strText);

            // Values other than 0 and 1 show the literal, unlocalized text "unknow".
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            if (tempushort == 0)
                strText = Res2Str("unused");
            else if (tempushort == 1)
                strText = Res2Str("reverse_cycle");
            else
                strText = "unknow";
            UpdateTextBlock(txtSetupDefrostType, strText);

            // Run cycle in hours and run time in minutes are shown raw, with no zero special case.
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 265);
            strText = string.Format("{0}{1}", tempushort, Res2Str("hours"));
            UpdateTextBlock(txtSetupDefrostRunCycle, strText);

            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 266);
            strText = string.Format("{0}{1}", tempushort, Res2Str("minute"));
            UpdateTextBlock(txtSetupDefrostRunTime, strText);

            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 267);
            if (tempushort == 0)
                strText = Res2Str("cycle");
            else if (tempushort == 1)
                strText = Res2Str("input");
            else
                strText = "unknow";
            UpdateTextBlock(txtSetupDefrostRunCondition, strText);

            // Defrost stop delay in minutes, where zero shows as unused.
            tempushort = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            if (tempushort == 0)
                strText = Res2Str("unused");
            else
                strText = string.Format("{0}{1}", tempushort, Res2Str("minute"));
            UpdateTextBlock(txtSetupDefrostStopDelay, strText);

            // Called last so the graph gets the same temperature and humidity as this frame's text
            // blocks.
            UpdateRealtimeGraph(temperValue, humidValue);
        }

        /// <summary>
        /// Always posts to the plotter's dispatcher, even from the UI thread, so the points are
        /// added after UpdateUI has returned.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2 });
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        /// <summary>
        /// Trims first, then appends. Each series drops items from its front while the oldest is
        /// more than RealtimeGraphWidth * 60 seconds old. With a width of 5 the limit is 300
        /// seconds, so a 301-second-old point goes and the loop stops at the first newer one; this
        /// depends on items being in time order. Any exception is logged with its stack trace and
        /// not rethrown.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime now = DateTime.Now;
            try
            {
                RealtimeGraphItem item;
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];
                        // The age is measured against a fresh DateTime.Now at each check, not the
                        // captured now used for the new point.
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                // Only the temperature series' last time is checked, because both series are
                // appended together with one timestamp. If now is not later than that time, for
                // example after a repeated or backward clock reading, no pair is added.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = value2 });
            }
            catch (Exception e)
            {
                Logging.PrintLog("DV_HeatPumpSylenixV422::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        #region initEvents
        /// <summary>
        /// Power toggle. With no controller it shows an error box. Otherwise it passes address 239,
        /// its current raw word from recent_data[39] and the mask 0x2000. That mask is 0x20 shifted
        /// into the upper byte of a 16-bit word, and UpdateUI tests 0x20 on data[pos - 1] for this
        /// register.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            else
                SetupChangePowerValue(239, (ushort)controller.recent_data[39], 0x2000, 0x01);
        }

        /// <summary>
        /// Defrost toggle with the same null guard. 0x0800 is 0x08 shifted into the upper byte, the
        /// bit UpdateUI tests on data[pos - 1] for register 239.
        /// </summary>
        private void imgDefrost_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            else
                SetupChangeDefrostValue(239, (ushort)controller.recent_data[39], 0x0800, 0x1000);
        }
        /// <summary>
        /// Arguments are unit, register address, scale 10 (the inverse of UpdateUI's 0.1), range
        /// text and numeric bounds. For example, 25.3 lies inside -40 to 70 and matches raw 253 as
        /// UpdateUI decodes it.
        /// </summary>
        private void btnSetupTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 200, 10, string.Format("{0}:-40.0~70.0℃", Res2Str("range")), -40, 70);
        }

        /// <summary>
        /// The lower bound is 0.1, not 0. The range text and the numeric bounds are passed
        /// separately, so changing one means changing the other as well.
        /// </summary>
        private void btnSetupHumid_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 201, 10, string.Format("{0}:0.1~99.9%", Res2Str("range")), 0.1, 99.9);
        }

        private void btnSetupCoolingDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 220, 10, string.Format("{0}:0.1~20.0℃", Res2Str("range")), 0.1, 20.0);
        }

        private void btnSetupHeatingDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 221, 10, string.Format("{0}:0.1~20.0℃", Res2Str("range")), 0.1, 20.0);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 222, 10, string.Format("{0}:1.0~20.0%", Res2Str("range")), 1.00, 20.0);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 223, 10, string.Format("{0}:1.0~20.0%", Res2Str("range")), 1.00, 20.0);
        }

        private void btnSetupHeaterDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 224, 10, string.Format("{0}:0.1~20.0℃", Res2Str("range")), 0.1, 20.0);
        }
        #endregion

        /// <summary>
        /// Parameter-panel registers use ParameterSetupControllerValue. Scale 1 keeps whole seconds
        /// unchanged.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 202, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 203, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// Accepts 1 to 250 seconds or the single value 0 labelled unused, matching how UpdateUI
        /// shows 0. The last argument says whether the current raw value, recent_data[4] for
        /// address 204, is already 0.
        /// </summary>
        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMessage = string.Format("{0}:1~250{1}", Res2Str("range"),Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 204, 1, strRangeMessage, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[4] == 0);
        }

        /// <summary>
        /// Signed deviation of ±9.9 at scale 10, which corresponds to raw -99 to 99 as UpdateUI
        /// decodes it.
        /// </summary>
        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 206, 10, string.Format("{0}:-9.9~9.9℃", Res2Str("range")), Convert.ToDouble(-9.9), Convert.ToDouble(9.9));
        }
        
        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 207, 10, string.Format("{0}:-12.0~12.0%", Res2Str("range")), Convert.ToDouble(-12.0), Convert.ToDouble(12.0));
        }

        /// <summary>
        /// Range is 1 to 240 rather than 250, in line with the register-208 comment in UpdateUI; 0
        /// is again offered as unused.
        /// </summary>
        private void btnSetupSwitchoverDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMessage = string.Format("{0}:1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 208, 1, strRangeMessage, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMessage = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 212, 1, strRangeMessage, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[12] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMessage = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 213, 1, strRangeMessage, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[13] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMessage = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 214, 1, strRangeMessage, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[14] == 0);
        }

        /// <summary>
        /// The list pairs raw values 0, 1 and 2 with the same labels UpdateUI shows for register
        /// 215. The current raw value comes from recent_data[15].
        /// </summary>
        private void btnSetupHeaterStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));

            SetupControllerListValue(sender, controller.recent_data[15], 215, true, items);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));

            SetupControllerListValue(sender, controller.recent_data[16], 216, true, items);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));

            SetupControllerListValue(sender, controller.recent_data[18], 218, true, items);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));

            SetupControllerListValue(sender, controller.recent_data[19], 219, true, items);
        }

        /// <summary>
        /// Dehumidify step is register 217 with recent_data[17], following the same
        /// address-minus-200 rule as the other handlers.
        /// </summary>
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));

            SetupControllerListValue(sender, controller.recent_data[17], 217, true, items);
        }

        /// <summary>
        /// Register 237 takes only 0 (unused) or 1 (used), the same two values UpdateUI names.
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[37], 237, true, items);
        }

        /// <summary>
        /// -45.0 to 99.9 at scale 10, the same 0.1 scaling UpdateUI uses for register 234.
        /// </summary>
        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 234, 10, string.Format("{0}:-45.0~99.9℃", Res2Str("range")), Convert.ToDouble(-45.0), Convert.ToDouble(99.9));
        }

        /// <summary>
        /// Register 235 also takes part in UpdateUI's halon-stop comparison, so changing it flips
        /// which state of flag bit 0x02 makes txtHaronStop blink.
        /// </summary>
        private void btnSetupHalon_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("a_cp"));
            items.Add(1, Res2Str("b_cp"));

            SetupControllerListValue(sender, controller.recent_data[35], 235, true, items);
        }

        /// <summary>
        /// Scale 10 with 0.1 to 10.0, plus 0 as unused, corresponds to raw 1 to 100 or raw 0.
        /// </summary>
        private void btnSetupDehumidTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMessage = string.Format("{0}:0.1~10.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "℃", 236, 10, strRangeMessage, 0.1, 10, true, 0, Res2Str("unused"), controller.recent_data[36] == 0);
        }

        /// <summary>
        /// 0 is seq_shift and 1 is integral_shift, matching UpdateUI's test, where any nonzero
        /// value shows integral_shift.
        /// </summary>
        private void btnSetupCompSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[9], 209, true, items);
        }

        /// <summary>
        /// Register 263 follows the same pattern as the comp alarm: 1 to 250 seconds, or 0 as
        /// unused.
        /// </summary>
        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMessage = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 263, 1, strRangeMessage, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        /// <summary>
        /// Only 0 and 1 are offered; UpdateUI shows any other stored value as "unknow".
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("reverse_cycle"));
            SetupControllerListValue(sender, controller.recent_data[64], 264, true, items);
        }

        /// <summary>
        /// 1 to 24 hours at scale 1; UpdateUI shows this register raw, with no unused case.
        /// </summary>
        private void btnSetupDefrostRunCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("hours"), 265, 1, string.Format("{0}:1~24{1}", Res2Str("range"), Res2Str("hours")), 1, 24);
        }

        private void btnSetupDefrostRunTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 266, 1, string.Format("{0}:1~60{1}", Res2Str("range"), Res2Str("minute")), 1, 60);
        }

        /// <summary>
        /// 0 is cycle and 1 is input, the same values UpdateUI names for register 267.
        /// </summary>
        private void btnSetupDefrostRunCondition_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("input"));
            SetupControllerListValue(sender, controller.recent_data[67], 267, true, items);
        }

        /// <summary>
        /// Unlike the other single-match handlers, the range here already includes 0, and 0 is also
        /// passed as the unused value.
        /// </summary>
        private void btnSetupDefrostStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRangeMessage = string.Format("{0}:0~60{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 268, 1, strRangeMessage, 0, 60, true, 0, Res2Str("unused"), controller.recent_data[68] == 0);
        }

        /// <summary>
        /// Always posts through the border's dispatcher, even on the UI thread, so the style change
        /// lands after the caller continues; calls are queued in the order made.
        /// </summary>
        private void SetAirConState(Border bd, bool bAirContate)
        {
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(SetAirConStateCall), new object[] { bd, bAirContate });
        }

        private delegate void SetAirConStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Assigns one of the two cached styles. If the resource lookup in Init produced null, the
        /// assignment clears the border's style.
        /// </summary>
        private void SetAirConStateCall(Border bd, bool bAirContate)
        {
            if (bAirContate)
                bd.Style = AirConOnStyle;
            else
                bd.Style = AirConOffStyle;
        }

        /// <summary>
        /// Each tick flips visibility, so with the one-second interval the label is shown for one
        /// second and hidden for the next.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        /// <summary>
        /// Same one-second toggle for the halon-stop label.
        /// </summary>
        private void tFlickerHaronStop_Tick(object sender, EventArgs e)
        {
            if (txtHaronStop.Visibility == Visibility.Visible)
                ShowControl(txtHaronStop, false);
            else
                ShowControl(txtHaronStop, true);
        }

        /// <summary>
        /// Returns the view to a blank, idle state. It stops the animations, turns the five state
        /// borders off, empties the readouts, accumulated times and setup texts, and resets every
        /// output and warning LED and both button images. The graph series and blink timers are
        /// left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            SetAirConState(bdFan, false);
            SetAirConState(bdCooing, false);
            SetAirConState(bdHeating, false);
            SetAirConState(bdHumid, false);
            SetAirConState(bdDeHumid, false);

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curHumidCurrent, "");

            // Each LED is reset by passing value 0 and mask 0, so no bit can test as set.
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputSol1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputSol2);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputHeating1Comp);
            SetLEDForSystem(0, 0, imgOutputHeating1Sol);
            SetLEDForSystem(0, 0, imgOutputHeating2Comp);
            SetLEDForSystem(0, 0, imgOutputHeating2Sol);
            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputHumid1);
            SetLEDForSystem(0, 0, imgOutputHumid2);
            SetLEDForSystem(0, 0, imgOutputWaterSupply);

            SetLEDForSystem(0, 0, imgWarnAirBlower);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnWaterLeakCheck);
            SetLEDForSystem(0, 0, imgWarnWaterLevelConnectCheck);
            SetLEDForSystem(0, 0, imgWarnWaterSupply);

            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHumid1AccumTime, "");
            UpdateTextBlock(txtHumid2AccumTime, "");
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");

            UpdateTextBlock(txtSetupCompAlarm, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupCoolingHumid, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidStep, "");
            UpdateTextBlock(txtSetupDehumidTemper, "");
            UpdateTextBlock(txtSetupHalon, "");
            UpdateTextBlock(txtSetupHeaterDeviation, "");
            UpdateTextBlock(txtSetupHeaterStep, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupHumiDev, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupSwitchoverDelay, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperDev, "");

            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupDefrostRunCycle, "");
            UpdateTextBlock(txtSetupDefrostRunTime, "");
            UpdateTextBlock(txtSetupDefrostRunCondition, "");
            UpdateTextBlock(txtSetupDefrostStopDelay, "");

            SetImagePowerButton(imgPower, 0, 0); //OFF
            SetImageDefrostButton(imgDefrost1, 0, 0); //DEFROST OFF
        }
    }
}
