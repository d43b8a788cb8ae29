/*
 * Shows the live state of an air-conditioning controller and lets the user change its settings.
 * UpdateUI decodes one raw register byte array into setpoint texts, run-state borders, warning and
 * output LEDs, named animations, and one point for a temperature/humidity graph. The button
 * handlers pass a register number, scale factor and allowed range to base-class setup helpers.
 * Each register is addressed as its number plus nOffset and converted to a byte position by
 * Util.CalAddress.mGetConverterAddressPos, while the handlers read the current raw value from
 * controller.recent_data at the register number minus 200. UpdateUI also stores the dehumidify
 * type in bMode for the dehumidify step handler and switches two blink timers on or off.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_AIRCON_TORVALOR_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_AIRCON_TORVALOR_V100 : BaseDetailView
    {
        /// <summary>
        /// Temperature series for the graph; each item pairs a timestamp with a value, and
        /// UpdateRealtimeGraphCall drops items older than the graph width from the front.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Humidity series, kept in step with rtgraph_col1: both receive an item with the same
        /// timestamp in one call and are trimmed by the same age rule.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Line colours filled in Init: index 0 for the temperature line, index 1 for the humidity
        /// line.
        /// </summary>
        System.Windows.Media.Color[] rt_colors = null;

        /// <summary>
        /// Toggles txtRemoteStop while the byte of register 276 is non-zero; UpdateUI enables and
        /// disables it.
        /// </summary>
        System.Windows.Threading.DispatcherTimer tFlickerRemoteStop;
        /// <summary>
        /// Same blinking for txtHaronStop, driven by register 277.
        /// </summary>
        System.Windows.Threading.DispatcherTimer tFlickerHaronStop;

        /// <summary>
        /// Border styles looked up from the view's resources in Init; the as cast leaves them null
        /// if a key is missing or holds something other than a Style.
        /// </summary>
        private Style AirConOnStyle = null;
        private Style AirConOffStyle = null;

        /// <summary>
        /// Added to every register number before the position lookup and in every setup handler;
        /// nothing in this class assigns it, so it stays 0 and register 200 is looked up as 200.
        /// </summary>
        private int nOffset = 0;
        /// <summary>
        /// Last dehumidify type decoded from register 275; btnSetupDehumidStep_Click reads it to
        /// pick between the 0–3 and 0–6 step lists. It starts as COOLING until the first UpdateUI
        /// sets it.
        /// </summary>
        private MODE bMode = MODE.COOLING;
        /// <summary>
        /// The enum numbers do not equal the raw register values: UpdateUI maps raw 0 to UNUSERD, 1
        /// to COOLING and 2 to HEATING, so the register byte cannot be cast straight to this type.
        /// </summary>
        private enum MODE { COOLING = 0, HEATING = 1, UNUSERD = 2 }
        
        /// <summary>
        /// Does not assign controller; unless it is set elsewhere, imgPower_MouseUp shows the
        /// invalid-controller message instead of sending a power change.
        /// </summary>
        public DV_AIRCON_TORVALOR_V100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller before Init runs and shows the given name in txtDetailController.
        /// </summary>
        public DV_AIRCON_TORVALOR_V100(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Builds the two blink timers, the graph series with their line graphs, and the cached
        /// on/off styles. Both constructors call it after InitializeComponent because it needs the
        /// XAML elements and resources to exist.
        /// </summary>
        void Init()
        {
            tFlickerRemoteStop = new System.Windows.Threading.DispatcherTimer();
            // An interval of one second with a tick that flips visibility gives a two-second
            // blink: one second shown, one second hidden.
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += tFlickerRemoteStop_Tick;
            // Stopping on Unloaded keeps the timer from ticking once the view has left the visual
            // tree; UpdateUI can enable it again while the flag is still set.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            tFlickerHaronStop = new System.Windows.Threading.DispatcherTimer();
            tFlickerHaronStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerHaronStop.Tick += tFlickerHaronStop_Tick;
            Unloaded += (s, e) => tFlickerHaronStop.Stop();
            
            // Two colours, one per series, used in the same order as the AddLineGraph calls below.
            rt_colors = new System.Windows.Media.Color[2];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(255,161,0);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(75,250,6);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Each line has width 2 and a legend label taken from Res2Str for the given key; the
            // temperature series gets colour 0 and the humidity series colour 1.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            // Places the legend at the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // Cached once so SetAirConStateCall only swaps references instead of searching the
            // resources on every update.
            AirConOnStyle = this.Resources["AirConStateON"] as Style;
            AirConOffStyle = this.Resources["AirConStateOFF"] as Style;
        }

        /// <summary>
        /// Wraps a series in a data source whose X value is each item's Date converted through
        /// dateAxis, so points align with the date axis, and whose Y value is the item's Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Shows a grid row at height 40 or collapses it to 0. When the caller lacks dispatcher
        /// access, it re-posts itself asynchronously with the same arguments, so the change takes
        /// effect later on the row's thread.
        /// </summary>
        private void ShowGrid(System.Windows.Controls.RowDefinition control, bool b)
        {
            if (control.CheckAccess())
            {
                if (b)
                    control.Height = new System.Windows.GridLength(40);
                else
                    control.Height = new System.Windows.GridLength(0);
            }
            else
            {
                control.Dispatcher.BeginInvoke(new ShowButtonDelegate(ShowGrid), control, b);
            }
        }

        /// <summary>
        /// Signature ShowGrid uses to queue itself through the dispatcher.
        /// </summary>
        private delegate void ShowButtonDelegate(System.Windows.Controls.RowDefinition control, bool b);

        private delegate void ResizeCurValuesPanelDelegate(bool bShow);

        /// <summary>
        /// Same pattern as ShowGrid for the humidifier-current row: called directly on the owning
        /// thread, otherwise queued through its dispatcher.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            if (HumidCurrentInCurValuesPanel.CheckAccess())
                ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall), bShow);
        }

        private delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);

        /// <summary>
        /// Height 45 shows the row; 0 collapses it.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            if (bShow)
                HumidCurrentInCurValuesPanel.Height = new System.Windows.GridLength(45);
            else
                HumidCurrentInCurValuesPanel.Height = new System.Windows.GridLength(0);
        }

        /// <summary>
        /// Hides bdParameterPanel when any bit of compare is also set in value, and shows it
        /// otherwise. For example, value 0x05 with compare 0x04 gives 0x04, which is greater than
        /// zero, so the panel is hidden; with compare 0x02 the result is 0 and the panel is shown.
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
        /// Decodes one full register snapshot. Sixteen-bit fields are copied into the two-byte
        /// buffer by mSet2ByteData and read with BitConverter, and one-byte fields are read at the
        /// looked-up position plus one. The order is setpoints, running hours, alarm limits, run
        /// state, warnings, outputs and animations, measurements, flags, mode and night settings,
        /// and finally the graph point, which needs the temperature and humidity decoded earlier.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty array returns with nothing on screen changed. No other length is
            // checked, so the array must reach every position read below.
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            // Two-byte scratch buffer that each mSet2ByteData call fills before BitConverter reads
            // it; it is reused for every 16-bit field.
            byte[] signed = new byte[2];
            Int16 i16tmp;
            UInt16 ui16tmp;
            double dTValue;
            string sTmp;
            double tTemper, tHumid;

            int add = 0;

            // Register 200, the temperature setpoint, is signed tenths: raw 235 shows 23.5℃ and
            // raw -50 shows -5℃.
            add = Util.CalAddress.mGetConverterAddressPos(200 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            i16tmp = BitConverter.ToInt16(signed, 0);
            dTValue = i16tmp * 0.1;
            sTmp = dTValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, sTmp);

            // The humidity setpoint is read unsigned because it is never negative; raw 655 shows
            // 65.5%.
            add = Util.CalAddress.mGetConverterAddressPos(201 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            ui16tmp = BitConverter.ToUInt16(signed, 0);
            dTValue = ui16tmp * 0.1;
            sTmp = dTValue.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, sTmp);

            // The +1 selects the single byte these one-byte settings use. Deviations are tenths,
            // so byte 15 shows 1.5℃ and one byte limits them to 0–25.5.
            add = Util.CalAddress.mGetConverterAddressPos(202 + nOffset) + 1;
            dTValue = data[add] * 0.1;
            sTmp = dTValue.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingDeviation, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(203 + nOffset) + 1;
            dTValue = data[add] * 0.1;
            sTmp = dTValue.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(204 + nOffset) + 1;
            dTValue = data[add] * 0.1;
            sTmp = dTValue.ToString() + "%";
            UpdateTextBlock(txtSetupHumidifyDeviation, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(205 + nOffset) + 1;
            dTValue = data[add] * 0.1;
            sTmp = dTValue.ToString() + "%";
            UpdateTextBlock(txtSetupDehumidifyDeviation, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(206 + nOffset) + 1;
            // For this and the other one-byte seconds settings below, 0 shows the unused text and
            // any byte from 1 to 255 shows that many seconds; the matching setup handlers treat 0
            // as their unused choice.
            if (data[add] == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = data[add].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(207 + nOffset) + 1;
            if (data[add] == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = data[add].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(208 + nOffset) + 1;
            if (data[add] == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = data[add].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(209 + nOffset) + 1;
            if (data[add] == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = data[add].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingDelay, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(210 + nOffset) + 1;
            if (data[add] == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = data[add].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, sTmp);

            // The low-temperature limit for dehumidifying is signed tenths like the setpoint; its
            // setup handler allows -20.0 to 80.0.
            add = Util.CalAddress.mGetConverterAddressPos(211 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            i16tmp = BitConverter.ToInt16(signed, 0);
            dTValue = i16tmp * 0.1;
            sTmp = dTValue.ToString() + "℃";
            UpdateTextBlock(txtSetupDehumidLowTemper, sTmp);

            // Calibration offsets at 213–215 are signed tenths, so raw -15 shows -1.5 in the
            // appended unit; the setup handlers allow ±10.0 for temperature and humidity and
            // ±20.0A for current.
            add = Util.CalAddress.mGetConverterAddressPos(213 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            i16tmp = BitConverter.ToInt16(signed, 0);
            dTValue = i16tmp * 0.1;
            sTmp = dTValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperCorrection, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(214 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            i16tmp = BitConverter.ToInt16(signed, 0);
            dTValue = i16tmp * 0.1;
            sTmp = dTValue.ToString() + "%";
            UpdateTextBlock(txtSetupHumidCorrection, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(215 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            i16tmp = BitConverter.ToInt16(signed, 0);
            dTValue = i16tmp * 0.1;
            sTmp = dTValue.ToString() + "A";
            UpdateTextBlock(txtSetupAmperCorrection, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(216 + nOffset) + 1;
            if (data[add] == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = data[add].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHalonTime, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(217 + nOffset) + 1;
            if (data[add] == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = data[add].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRemoteTime, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(218 + nOffset) + 1;
            if (data[add] == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = data[add].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirblowTime, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(219 + nOffset) + 1;
            if (data[add] == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = data[add].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupComp1Time, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(220 + nOffset) + 1;
            if (data[add] == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = data[add].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupComp2Time, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(221 + nOffset) + 1;
            if (data[add] == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = data[add].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeaterTime, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(222 + nOffset) + 1;
            if (data[add] == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = data[add].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHumidTime, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(223 + nOffset) + 1;
            if (data[add] == 0)
                sTmp = Res2Str("unused");
            else
                sTmp = data[add].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWaterLeak, sTmp);

            // Supply voltage is a code byte: 0 to 3 show 220V, 380V, 400V and 440V, the same codes
            // btnSetupVoltage_Click offers.
            add = Util.CalAddress.mGetConverterAddressPos(225 + nOffset) + 1;
            if (data[add] == 0)
                sTmp = "220V";
            else if (data[add] == 1)
                sTmp = "380V";
            else if (data[add] == 2)
                sTmp = "400V";
            else if (data[add] == 3)
                sTmp = "440V";
            UpdateTextBlock(txtSetupVoltage, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(226 + nOffset) + 1;
            // The raw byte is shown as whole kilograms; its setup handler accepts 2 to 45.
            sTmp = data[add].ToString() + "Kg";
            UpdateTextBlock(txtSetupCapacity, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(227 + nOffset) + 1;
            // The raw byte is shown as a plain count; the setup range is 7 to 15.
            sTmp = data[add].ToString() + Res2Str("count"); 
            UpdateTextBlock(txtSetupDrainCount, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(228 + nOffset) + 1;
            // Only 1 shows the electrode type; every other byte, including 0, shows the heat type.
            if (data[add] == 1)
                sTmp = Res2Str("electrode"); 
            else
                sTmp = Res2Str("heat_type"); 
            UpdateTextBlock(txtSetupHumidType, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(229 + nOffset) + 1;
            // Step codes: 0 unused, 1 or 2 a number of steps, 3 proportional control;
            // btnSetupCoolingStep_Click offers the same codes.
            if (data[add] == 0)
                sTmp = Res2Str("unused"); 
            else if (data[add] > 0 && data[add] < 3)
                sTmp = data[add].ToString() + Res2Str("step"); 
            else if (data[add] == 3)
                sTmp = Res2Str("proportion"); 
            UpdateTextBlock(txtSetupCoolingStep, sTmp);

            // Register 275 is read before 230 because the meaning of the dehumidify step byte
            // depends on it: under cooling, steps run 1–2 with 3 proportional, and under heating,
            // steps run 1–5 with 6 proportional. When 275 is 0, register 230 is not read and the
            // step shows unused.
            add = Util.CalAddress.mGetConverterAddressPos(275 + nOffset) + 1;
            if (data[add] == 0)
            {
                // bMode is stored for btnSetupDehumidStep_Click. A raw value other than 0, 1 or 2
                // leaves bMode and both dehumidify texts as they were.
                bMode = MODE.UNUSERD;
                sTmp = Res2Str("unused"); 
                UpdateTextBlock(txtSetupDehumidType, sTmp);
                UpdateTextBlock(txtSetupDehumidStep, Res2Str("unused")); 
            }
            else if (data[add] == 1)
            {
                bMode = MODE.COOLING;
                sTmp = Res2Str("cooling"); 
                UpdateTextBlock(txtSetupDehumidType, sTmp);
                // add now points at register 230; later fields recompute add, so nothing after
                // this depends on its value.
                add = Util.CalAddress.mGetConverterAddressPos(230 + nOffset) + 1;
                if (data[add] == 0)
                    sTmp = Res2Str("unused"); 
                else if (data[add] > 0 && data[add] < 3)
                    sTmp = data[add].ToString() + Res2Str("step"); 
                else if (data[add] == 3)
                    sTmp = Res2Str("proportion"); 
                else
                    sTmp = "unknown";
                UpdateTextBlock(txtSetupDehumidStep, sTmp);
            }
            else if (data[add] == 2)
            {
                bMode = MODE.HEATING;
                sTmp = Res2Str("heating"); 
                UpdateTextBlock(txtSetupDehumidType, sTmp);
                add = Util.CalAddress.mGetConverterAddressPos(230 + nOffset) + 1;
                if (data[add] == 0)
                    sTmp = Res2Str("unused"); 
                else if (data[add] > 0 && data[add] < 6)
                    sTmp = data[add].ToString() + Res2Str("step"); 
                else if (data[add] == 6)
                    sTmp = Res2Str("proportion"); 
                UpdateTextBlock(txtSetupDehumidStep, sTmp);
            }
            // The heating step uses the wider code set, the same as dehumidifying under heating:
            // 1–5 steps and 6 proportional.
            add = Util.CalAddress.mGetConverterAddressPos(231 + nOffset) + 1;
            if (data[add] == 0)
                sTmp = Res2Str("unused"); 
            else if (data[add] > 0 && data[add] < 6)
                sTmp = data[add].ToString() + Res2Str("step"); 
            else if (data[add] == 6)
                sTmp = Res2Str("proportion"); 
            UpdateTextBlock(txtSetupHeatingStep, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(232 + nOffset) + 1;
            if (data[add] == 0)
                sTmp = Res2Str("unused"); 
            else if (data[add] > 0 && data[add] < 3)
                sTmp = data[add].ToString() + Res2Str("step"); 
            else if (data[add] == 3)
                sTmp = Res2Str("proportion"); 
            UpdateTextBlock(txtSetupHumidStep, sTmp);

            // Switching codes: 0 sequential shift, 1 integral shift; registers 234 and 252 use the
            // same two codes.
            add = Util.CalAddress.mGetConverterAddressPos(233 + nOffset) + 1;
            if (data[add] == 0)
                sTmp = Res2Str("seq_shift"); 
            else if (data[add] == 1)
                sTmp = Res2Str("integral_shift"); 
            UpdateTextBlock(txtSetupCoolingSwitching, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(234 + nOffset) + 1;
            if (data[add] == 0)
                sTmp = Res2Str("seq_shift"); 
            else if (data[add] == 1)
                sTmp = Res2Str("integral_shift"); 
            UpdateTextBlock(txtSetupHeatingSwitching, sTmp);

            // Codes 0–5 name what analog output 1 follows, in the same order as the six-item list
            // in btnSetupAo1_Click; registers 236 and 237 use the same table for outputs 2 and 3.
            add = Util.CalAddress.mGetConverterAddressPos(235 + nOffset) + 1;
            Util.CalAddress.mSet2ByteData(data, signed, add);
            ui16tmp = BitConverter.ToUInt16(signed, 0);
            if (ui16tmp == 0)
                sTmp = Res2Str("cooling_prop");
            else if (data[add] == 1)
                sTmp = Res2Str("heating_prop");
            else if (data[add] == 2)
                sTmp = Res2Str("humi_prop");
            else if (data[add] == 3)
                sTmp = Res2Str("air_blow_prop");
            else if (data[add] == 4)
                sTmp = Res2Str("temper_prop");
            else if (data[add] == 5)
                sTmp = Res2Str("humidity_prop");
            UpdateTextBlock(txtSetupAo1, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(236 + nOffset) + 1;
            Util.CalAddress.mSet2ByteData(data, signed, add);
            ui16tmp = BitConverter.ToUInt16(signed, 0);
            if (ui16tmp == 0)
                sTmp = Res2Str("cooling_prop");
            else if (data[add] == 1)
                sTmp = Res2Str("heating_prop");
            else if (data[add] == 2)
                sTmp = Res2Str("humi_prop");
            else if (data[add] == 3)
                sTmp = Res2Str("air_blow_prop");
            else if (data[add] == 4)
                sTmp = Res2Str("temper_prop");
            else if (data[add] == 5)
                sTmp = Res2Str("humidity_prop");
            UpdateTextBlock(txtSetupAo2, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(237 + nOffset) + 1;
            Util.CalAddress.mSet2ByteData(data, signed, add - 1);
            ui16tmp = BitConverter.ToUInt16(signed, 0);
            if (ui16tmp == 0)
                sTmp = Res2Str("cooling_prop");
            else if (data[add] == 1)
                sTmp = Res2Str("heating_prop");
            else if (data[add] == 2)
                sTmp = Res2Str("humi_prop");
            else if (data[add] == 3)
                sTmp = Res2Str("air_blow_prop");
            else if (data[add] == 4)
                sTmp = Res2Str("temper_prop");
            else if (data[add] == 5)
                sTmp = Res2Str("humidity_prop");
            UpdateTextBlock(txtSetupAo3, sTmp);

            // Running-hour counters 238–246 are unsigned 16-bit, so they show whole hours from 0
            // to 65535.
            add = Util.CalAddress.mGetConverterAddressPos(238 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            ui16tmp = BitConverter.ToUInt16(signed, 0);
            sTmp = ui16tmp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(239 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            ui16tmp = BitConverter.ToUInt16(signed, 0);
            sTmp = ui16tmp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(240 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            ui16tmp = BitConverter.ToUInt16(signed, 0);
            sTmp = ui16tmp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater1AccumTime, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(241 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            ui16tmp = BitConverter.ToUInt16(signed, 0);
            sTmp = ui16tmp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater2AccumTime, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(242 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            ui16tmp = BitConverter.ToUInt16(signed, 0);
            sTmp = ui16tmp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater3AccumTime, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(243 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            ui16tmp = BitConverter.ToUInt16(signed, 0);
            sTmp = ui16tmp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater4AccumTime, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(244 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            ui16tmp = BitConverter.ToUInt16(signed, 0);
            sTmp = ui16tmp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater5AccumTime, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(245 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            ui16tmp = BitConverter.ToUInt16(signed, 0);
            sTmp = ui16tmp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumid1AccumTime, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(246 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            ui16tmp = BitConverter.ToUInt16(signed, 0);
            sTmp = ui16tmp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumid2AccumTime, sTmp);

            // For the high-temperature alarm, raw -201 means disabled and shows unused; any other
            // value is tenths of a degree. -201 equals the lower setup bound -20.1 in
            // btnSetupHighTemper_Click multiplied by its factor 10.
            add = Util.CalAddress.mGetConverterAddressPos(247 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            i16tmp = BitConverter.ToInt16(signed, 0);
            if (i16tmp == -201)
                sTmp = Res2Str("unused"); 
            else
            {
                dTValue = i16tmp * 0.1;
                sTmp = dTValue.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHighTemper, sTmp);

            // Humidity alarms use 0 as disabled, so a 0.0% threshold is never shown as a value;
            // their setup range starts at 0.1.
            add = Util.CalAddress.mGetConverterAddressPos(248 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            i16tmp = BitConverter.ToInt16(signed, 0);
            if (i16tmp == 0)
                sTmp = Res2Str("unused"); 
            else
            {
                dTValue = i16tmp * 0.1;
                sTmp = dTValue.ToString() + "%";
            }
            UpdateTextBlock(txtSetupHighHumid, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(249 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            i16tmp = BitConverter.ToInt16(signed, 0);
            if (i16tmp == -201)
                sTmp = Res2Str("unused"); 
            else
            {
                dTValue = i16tmp * 0.1;
                sTmp = dTValue.ToString() + "℃";
            }
            // The low-temperature alarm uses the same -201 disabled marker as the high-temperature
            // alarm at 247.
            UpdateTextBlock(txtSetupLowTemper, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(250 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            i16tmp = BitConverter.ToInt16(signed, 0);
            if (i16tmp == 0)
                sTmp = Res2Str("unused"); 
            else
            {
                dTValue = i16tmp * 0.1;
                sTmp = dTValue.ToString() + "%";
            }
            UpdateTextBlock(txtSetupLowHumid, sTmp);

            // This flag is coded the other way round: 0 shows used and 1 shows unused, the same
            // order as the list in btnSetupCoolingHumid_Click.
            add = Util.CalAddress.mGetConverterAddressPos(251 + nOffset) + 1;
            if (data[add] == 0)
                sTmp = Res2Str("used"); 
            else if (data[add] == 1)
                sTmp = Res2Str("unused"); 
            UpdateTextBlock(txtSetupCoolingHumid, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(252 + nOffset) + 1;
            if (data[add] == 0)
                sTmp = Res2Str("seq_shift"); 
            else if (data[add] == 1)
                sTmp = Res2Str("integral_shift"); 
            UpdateTextBlock(txtSetupHumidSwitching, sTmp);

            // The humidify delay is a full unsigned 16-bit register, unlike the one-byte delays
            // above: 0 shows unused and 300 shows 300 seconds.
            add = Util.CalAddress.mGetConverterAddressPos(253 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            ui16tmp = BitConverter.ToUInt16(signed, 0);
            if (ui16tmp == 0)
                sTmp = Res2Str("unused"); 
            else
                sTmp = ui16tmp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHumiDelay, sTmp);

            // The high-temperature limit for dehumidifying is signed tenths, paired with register
            // 211 above.
            add = Util.CalAddress.mGetConverterAddressPos(254 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            i16tmp = BitConverter.ToInt16(signed, 0);
            dTValue = i16tmp * 0.1;
            sTmp = dTValue.ToString() + "℃";
            UpdateTextBlock(txtSetupDehumidHighTemper, sTmp);

            // Register 255 is a bit field: bit 1 is power, and bits 2, 4, 8 and 16 are the
            // cooling, heating, humidify and dehumidify states. For example, byte 11 (8+2+1) means
            // power on with cooling and humidifying active.
            add = Util.CalAddress.mGetConverterAddressPos(255 + nOffset) + 1;
            
            // The power image receives the whole byte with mask 1, the same mask imgPower_MouseUp
            // passes when toggling.
            SetImagePowerButton(imgPower, data[add], 1);

            if ((data[add] & 2) > 0)
                SetAirConState(bdCooing, true);
            else
                SetAirConState(bdCooing, false);

            if ((data[add] & 4) > 0)
                SetAirConState(bdHeating, true);
            else
                SetAirConState(bdHeating, false);

            if ((data[add] & 8) > 0)
                SetAirConState(bdHumid, true);
            else
                SetAirConState(bdHumid, false);

            if ((data[add] & 16) > 0)
                SetAirConState(bdDeHumid, true);
            else
                SetAirConState(bdDeHumid, false);

            // HVAC의 경우 Warning Byte가 1승수 부터 시작
            // 바이트 2개의 경우 왼쪽 바이트는 +1, 오른쪽은 1승수 부터        
            
            add = Util.CalAddress.mGetConverterAddressPos(256 + nOffset) + 1;
            // Register 256 holds ten warning flags: the byte at position + 1 carries the eight set
            // here, and the byte at the base position carries the low- and high-humidity flags in
            // its lowest two bits.
            SetLEDForWarning(data[add], 1, imgWarnAirBlower);
            SetLEDForWarning(data[add], 2, imgWarnComp1);
            SetLEDForWarning(data[add], 4, imgWarnComp2);
            SetLEDForWarning(data[add], 8, imgWarnTemperSensor);
            SetLEDForWarning(data[add], 16, imgWarnHumidSensor);
            SetLEDForWarning(data[add], 32, imgWarnWaterLeakCheck);
            SetLEDForWarning(data[add], 64, imgWarnLowTemper);
            SetLEDForWarning(data[add], 128, imgWarnHighTemper);

            add = Util.CalAddress.mGetConverterAddressPos(256 + nOffset);
            SetLEDForWarning(data[add], 1, imgWarnLowHumid);
            SetLEDForWarning(data[add], 2, imgWarnHighHumid);

            // Register 257 carries eight more warnings, all in its +1 byte.
            add = Util.CalAddress.mGetConverterAddressPos(257 + nOffset) + 1;
            SetLEDForWarning(data[add], 1, imgWarnHeater);
            SetLEDForWarning(data[add], 2, imgWarnAmpereLack);
            SetLEDForWarning(data[add], 4, imgWarnDrainCheck);
            SetLEDForWarning(data[add], 8, imgWarnOverAmpereCheck);
            SetLEDForWarning(data[add], 16, imgWarnWaterSupplyP);
            SetLEDForWarning(data[add], 32, imgWarnWaterLevelConnectCheck);
            SetLEDForWarning(data[add], 64, imgWarnWaterSupplyE);
            SetLEDForWarning(data[add], 128, imgWarnWaterHumid);

            // Output register 265 drives both the LEDs and the animations: bit 1 air blower, bits
            // 2 and 8 the two solenoids, bits 4 and 16 the two compressors, and bits 32, 64 and
            // 128 heaters 1–3.
            add = Util.CalAddress.mGetConverterAddressPos(265 + nOffset) + 1;
            SetLEDForSystem(data[add], 1, imgOutputAirBlower);
            SetLEDForSystem(data[add], 2, imgOutputSol1);
            SetLEDForSystem(data[add], 4, imgOutputComp1);
            SetLEDForSystem(data[add], 8, imgOutputSol2);
            SetLEDForSystem(data[add], 16, imgOutputComp2);
            SetLEDForSystem(data[add], 32, imgOutputHeater1);
            SetLEDForSystem(data[add], 64, imgOutputHeater2);
            SetLEDForSystem(data[add], 128, imgOutputHeater3);

            // The air-blower output animates the blower, exhaust and intake together.
            if ((data[add] & 1) > 0)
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

            // The evaporator runs whenever any solenoid or compressor bit (2, 4, 8 or 16) is set.
            // For example, byte 0x04 alone (compressor 1) turns on Evaporator, Cycle1Pipe and the
            // cycle 1 compressor group, but not Cycle1SolenoidValve.
            if ((data[add] & 2) > 0 || (data[add] & 4) > 0 || (data[add] & 8) > 0 || (data[add] & 16) > 0)
            {
                UpdateAnimation(ani, "Evaporator", true);
            }
            else
            {
                UpdateAnimation(ani, "Evaporator", false);
            }

            // Cycle 1 pipe follows solenoid 1 or compressor 1.
            if ((data[add] & 2) > 0 || (data[add] & 4) > 0)
            {
                UpdateAnimation(ani, "Cycle1Pipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle1Pipe", false);
            }

            // Cycle 2 pipe follows solenoid 2 or compressor 2, bits 8 and 16.
            if ((data[add] & 8) > 0 || (data[add] & 16) > 0)
            {
                UpdateAnimation(ani, "Cycle2Pipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle2Pipe", false);
            }

            // Each solenoid valve animation follows only its own solenoid bit.
            if ((data[add] & 2) > 0)
            {
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);
            }

            if ((data[add] & 8) > 0)
            {
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);
            }

            // Compressor 1 runs the compressor, condenser and condenser fan animations of cycle 1
            // together.
            if ((data[add] & 4) > 0)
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

            // Compressor 2 does the same for cycle 2.
            if ((data[add] & 16) > 0)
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


            // The heater animation combines heaters 1–3 from this byte with bits 1 and 2 of the
            // byte two positions further on, the masks used for heaters 4 and 5 at register 266
            // below.
            if ((data[add] & 32) > 0 || (data[add] & 64) > 0 || (data[add] & 128) > 0 || (data[add + 2] & 1) > 0 || (data[add + 2] & 2) > 0)
            {
                UpdateAnimation(ani, "Heater", true);
            }
            else
            {
                UpdateAnimation(ani, "Heater", false);
            }

            // Second output register 266: heaters 4 and 5, humidifiers 1 and 2, water supply and
            // drain in bits 1 to 32.
            add = Util.CalAddress.mGetConverterAddressPos(266 + nOffset) + 1;
            SetLEDForSystem(data[add], 1, imgOutputHeater4);
            SetLEDForSystem(data[add], 2, imgOutputHeater5);
            SetLEDForSystem(data[add], 4, imgOutputHumid1);
            SetLEDForSystem(data[add], 8, imgOutputHumid2);
            SetLEDForSystem(data[add], 16, imgOutputWaterSupply);
            SetLEDForSystem(data[add], 32, imgOutputDrain);

            // The steam animation runs while either humidifier output is on.
            if ((data[add] & 4) > 0 || (data[add] & 8) > 0)
            {
                UpdateAnimation(ani, "Stream", true);
            }
            else
            {
                UpdateAnimation(ani, "Stream", false);
            }

            // Current temperature and humidity are stored in tTemper and tHumid rather than the
            // shared dTValue because the graph point at the end needs them after dTValue has been
            // overwritten.
            add = Util.CalAddress.mGetConverterAddressPos(269 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            i16tmp = BitConverter.ToInt16(signed, 0);
            tTemper = i16tmp * 0.1;
            sTmp = tTemper.ToString() + "℃";
            UpdateTextBlock(curTemper, sTmp);
            
            add = Util.CalAddress.mGetConverterAddressPos(270 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            i16tmp = BitConverter.ToInt16(signed, 0);
            tHumid = i16tmp * 0.1;
            sTmp = tHumid.ToString() + "%";
            UpdateTextBlock(curHumid, sTmp);

            // Humidifier current is signed tenths of an ampere: raw 123 shows 12.3A.
            add = Util.CalAddress.mGetConverterAddressPos(271 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            i16tmp = BitConverter.ToInt16(signed, 0);
            dTValue = i16tmp * 0.1;
            sTmp = dTValue.ToString() + "A";
            UpdateTextBlock(curHumidCurrent, sTmp);

            // Analog output levels 272–274 are single bytes shown directly as percent, with no
            // scaling.
            add = Util.CalAddress.mGetConverterAddressPos(272 + nOffset) + 1;
            sTmp = data[add].ToString() + "%";
            UpdateTextBlock(txtAO1, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(273 + nOffset) + 1;
            sTmp = data[add].ToString() + "%";
            UpdateTextBlock(txtAO2, sTmp);            

            add = Util.CalAddress.mGetConverterAddressPos(274 + nOffset) + 1;
            sTmp = data[add].ToString() + "%";
            UpdateTextBlock(txtAO3, sTmp);

            // Any non-zero byte starts the blink timer, guarded so that a timer already running is
            // left alone. A zero byte stops the timer and hides the label, so it cannot stay fixed
            // in the visible half of a blink.
            add = Util.CalAddress.mGetConverterAddressPos(276 + nOffset) + 1;
            if (data[add] > 0)
            {
                if (tFlickerRemoteStop.IsEnabled == false)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            // Same handling for the halon stop flag and its label.
            add = Util.CalAddress.mGetConverterAddressPos(277 + nOffset) + 1;
            if (data[add] > 0)
            {
                if (tFlickerHaronStop.IsEnabled == false)
                    tFlickerHaronStop.IsEnabled = true;
            }
            else
            {
                tFlickerHaronStop.IsEnabled = false;
                ShowControl(txtHaronStop, false);
            }

            // Operating mode codes 0–4 follow the order of the list in btnSetupMode_Click.
            add = Util.CalAddress.mGetConverterAddressPos(280 + nOffset) + 1;
            if (data[add] == 0)
            {
                sTmp = Res2Str("isothermal_isohumidity");
            }
            else if (data[add] == 1)
            {
                sTmp = Res2Str("cooling_mode");
            }
            else if (data[add] == 2)
            {
                sTmp = Res2Str("heating_mode");
            }
            else if (data[add] == 3)
            {
                sTmp = Res2Str("dehumi_mode");
            }
            else if (data[add] == 4)
            {
                sTmp = Res2Str("air_blow_mode");
            }
            UpdateTextBlock(txtSetupMode, sTmp);

            // The air-blow output byte is shown as whole percent; the setup range is 0 to 100.
            add = Util.CalAddress.mGetConverterAddressPos(281 + nOffset) + 1;
            sTmp = data[add].ToString() + "%";
            UpdateTextBlock(txtSetupAirblowOut, sTmp);

            // Night setpoints use the same scales as the day setpoints: temperature signed tenths,
            // humidity unsigned tenths.
            add = Util.CalAddress.mGetConverterAddressPos(282 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            i16tmp = BitConverter.ToInt16(signed, 0);
            dTValue = i16tmp * 0.1;
            sTmp = dTValue.ToString() + "℃";
            UpdateTextBlock(txtSetupNightTemper, sTmp);

            add = Util.CalAddress.mGetConverterAddressPos(283 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            ui16tmp = BitConverter.ToUInt16(signed, 0);
            dTValue = ui16tmp * 0.1;
            sTmp = dTValue.ToString() + "%";
            UpdateTextBlock(txtSetupNightHumid, sTmp);

            // Night mode decides which setup rows are visible: 0 shows rdfTemp and collapses both
            // night rows, and 1 does the reverse. Any other byte leaves the rows unchanged.
            add = Util.CalAddress.mGetConverterAddressPos(284 + nOffset) + 1;
            if (data[add] == 0)
            {
                sTmp = Res2Str("unused");
                ShowGrid(rdfTemp, true);
                ShowGrid(rdfNight1, false);
                ShowGrid(rdfNight2, false);
            }
            else if (data[add] == 1)
            {
                sTmp = Res2Str("used");
                ShowGrid(rdfTemp, false);
                ShowGrid(rdfNight1, true);
                ShowGrid(rdfNight2, true);
            }
            UpdateTextBlock(txtSetupNightMode, sTmp);

            // The start time is built from two registers, hour at 285 and minute at 286. Raw 22
            // and 5 give "22", the hour text, "5", then the minute text, with no zero padding.
            add = Util.CalAddress.mGetConverterAddressPos(285 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            i16tmp = BitConverter.ToInt16(signed, 0);

            int add2 = Util.CalAddress.mGetConverterAddressPos(286 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add2);
            Int16 temp = BitConverter.ToInt16(signed, 0);
            sTmp = i16tmp.ToString() + Res2Str("hour") + temp.ToString() + Res2Str("minute");
            UpdateTextBlock(txtNightSetupStartTime, sTmp);

            // The stop time is built the same way from 287 (hour) and 288 (minute).
            add = Util.CalAddress.mGetConverterAddressPos(287 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, add);
            Int16 ltemp = BitConverter.ToInt16(signed, 0);

            int ladd2 = Util.CalAddress.mGetConverterAddressPos(288 + nOffset);
            Util.CalAddress.mSet2ByteData(data, signed, ladd2);
            Int16 lltemp = BitConverter.ToInt16(signed, 0);
            sTmp = ltemp.ToString() + Res2Str("hour") + lltemp.ToString() + Res2Str("minute");
            UpdateTextBlock(txtNightSetupStopTime, sTmp);

            // The graph point is added last, from this snapshot's temperature and humidity.
            UpdateRealtimeGraph(tTemper, tHumid);
        }
        
        /// <summary>
        /// Queues the point onto the plotter's dispatcher without waiting, so the series are only
        /// changed in UpdateRealtimeGraphCall on that dispatcher, whichever thread called UpdateUI.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(
            new UpdateRealtimGraphDelegate(this.UpdateRealtimeGraphCall), value1, value2);
        }

        /// <summary>
        /// Trims both series to the graph width, then appends one point to each unless the clock
        /// has not moved past the newest point.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // One timestamp is shared by both new items so the series stay aligned item for item.
            DateTime dt = DateTime.Now;

            try
            {
                // 그래프 핸들링
                while (true)
                {
                    // Items are appended in time order, so the oldest is at index 0; removing from
                    // the front until the first item is young enough trims the whole series. With
                    // RealtimeGraphWidth 10, anything older than 600 seconds is dropped.
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem data = rtgraph_col1[0];
                        if ((DateTime.Now - data.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // The same age trim is applied to the humidity series.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem data = rtgraph_col2[0];
                        if ((DateTime.Now - data.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // If the newest temperature item is not older than dt, for example two updates
                // within the clock's resolution, neither series gets a point, so both keep the
                // same length.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem data = rtgraph_col1[rtgraph_col1.Count - 1];

                    if (dt <= data.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = dt, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = dt, Rate = value2 });
            }
            catch (Exception ex)
            {
                // Exceptions are logged with message and stack trace and not rethrown, so one
                // failed point does not stop later updates.
                Util.Logging.PrintLog("DV_AirConV332::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Signature used to queue UpdateRealtimeGraphCall with both values.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        /// <summary>
        /// Power toggle: with a controller present, it passes 0xFF, the last raw value of register
        /// 255 (recent_data[55]) and mask 1, the power bit UpdateUI reads.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }            
            
            SetupChangePowerValue((UInt16)0xFF, (UInt16)controller.recent_data[55], (UInt16)1);
        }

        // 변경 기능 ------------------------------------------
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Temperature setpoint dialog: register 200 with factor 10, which pairs with the 0.1
            // scale UpdateUI uses; the limits -20 and 80 repeat the range text shown.
            string range = string.Format("{0}:-20.0~80.0℃",Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", (UInt16)(200 + nOffset), 10, range, -20, 80);            
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {

            // Humidity setpoint: tenths, 0 to 99.9.
            string range = string.Format("{0}:0~99.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", (UInt16)(201 + nOffset), 10, range, 0, 99.9);            
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~5.0℃",Res2Str("range"));
            // Deviation settings here and below are tenths with a minimum of 0.1.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", (UInt16)(202 + nOffset), 10, range, 0.1, 5);            
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~5.0℃",Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", (UInt16)(203 + nOffset), 10, range, 0.1, 5);            
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            // Humidify and dehumidify deviations allow up to 9.9%, wider than the 5.0℃ limit of
            // the temperature deviations.
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", (UInt16)(204 + nOffset), 10, range, 0.1, 9.9);            
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", (UInt16)(205 + nOffset), 10, range, 0.1, 9.9);            
        }

        private void btnSetupMode_Click(object sender, RoutedEventArgs e)
        {
            // List values 0–4 are the raw mode codes UpdateUI decodes from register 280.
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems(); //부모창으로 전송할 아이템 리스트

            item.Add(0, Res2Str("isothermal_isohumidity"));
            item.Add(1, Res2Str("cooling_mode"));
            item.Add(2, Res2Str("heating_mode"));
            item.Add(3, Res2Str("dehumi_mode"));
            item.Add(4, Res2Str("air_blow_mode"));


            // The current value comes from recent_data[80], register 280 minus 200.
            SetupControllerListValue(Res2Str("set_mode"), controller.recent_data[80], (UInt16)280, true, item);
        }

        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {//필요한 값. 제목, 실제값, 수정하고자 하는 값의 패킷 번호
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // One-byte seconds setting: valid values are 1–250 with factor 1, and 0 is paired with
            // the unused text. The last argument is true when the stored raw value recent_data[6]
            // (register 206) is already 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), (UInt16)(206 + nOffset), 1, range, 1, 250, true, 0d, Res2Str("unused"), controller.recent_data[6] == 0);

        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Same dialog for register 207; each delay handler below reads recent_data at its
            // register minus 200.
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), (UInt16)(207 + nOffset), 1, range, 1, 250, true, 0d, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), (UInt16)(208 + nOffset), 1, range, 1, 250, true, 0d, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), (UInt16)(209 + nOffset), 1, range, 1, 250, true, 0d, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Register 253 is 16-bit in UpdateUI, but the dialog still limits entry to 1–250
            // seconds.
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumiDelay.Text, Res2Str("sec"), (UInt16)(253 + nOffset), 1, range, 1, 250, true, 0d, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), (UInt16)(210 + nOffset), 1, range, 1, 250, true, 0d, Res2Str("unused"), controller.recent_data[10] == 0);
        }

        private void btnSetupDehumidLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~80.0℃",Res2Str("range"));
            // Uses the parameter variant of the setup helper, as the capacity, drain count and
            // calibration handlers do; the range is -20.0 to 80.0 in tenths.
            ParameterSetupControllerValue(Res2Str("dehumi_low_temper"), txtSetupDehumidLowTemper.Text, "℃", (UInt16)(211 + nOffset), 10, range, -20, 80);            
        }

        private void btnSetupDehumidHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("dehumi_high_temper"), txtSetupDehumidHighTemper.Text, "℃", (UInt16)(254 + nOffset), 10, range, -20, 80);            
        }

        private void btnSetupHumidType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems(); //부모창으로 전송할 아이템 리스트

            // Only codes 1 and 2 are offered, while UpdateUI shows every byte other than 1 as the
            // heat type.
            item.Add(1, Res2Str("electrode"));
            item.Add(2, Res2Str("heat_type"));

            SetupControllerListValue(Res2Str("humidifier_type"), controller.recent_data[28], (UInt16)(228 + nOffset), true, item);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems(); //부모창으로 전송할 아이템 리스트

            // Codes match the cooling step decoding: 0 unused, 1–2 steps, 3 proportional.
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("step1"));
            item.Add(2, Res2Str("step2"));
            item.Add(3, Res2Str("proportion"));

            // The current raw value is recent_data[29], register 229 minus 200.
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[29], (UInt16)(229 + nOffset), true, item);      
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems(); //부모창으로 전송할 아이템 리스트

            // Heating steps go up to 5, with 6 meaning proportional control.
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("step1"));
            item.Add(2, Res2Str("step2"));
            item.Add(3, Res2Str("step3"));
            item.Add(4, Res2Str("step4"));
            item.Add(5, Res2Str("step5"));
            item.Add(6, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[31], (UInt16)(231 + nOffset), true, item);      
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems(); //부모창으로 전송할 아이템 리스트

            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("step1"));
            item.Add(2, Res2Str("step2"));
            item.Add(3, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[32], (UInt16)(232 + nOffset), true, item);
        }

        private void btnSetupDehumidType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems(); //부모창으로 전송할 아이템 리스트

            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("cooling_defrost"));
            item.Add(2, Res2Str("heating_defrost"));

            // Changing register 275 changes which list btnSetupDehumidStep_Click offers, but only
            // after the next UpdateUI has stored the new bMode.
            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[75], (UInt16)(275 + nOffset), true, item);      
        }

        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            // Both lists write register 230 and read recent_data[30]; only the offered codes
            // differ by bMode. When bMode is UNUSERD (dehumidify type 0), neither branch runs and
            // no dialog opens.
            XProtocol.SetupWindows.ListValueItems item; //부모창으로 전송할 아이템 리스트
            if (bMode == MODE.COOLING)
            {
                item = new XProtocol.SetupWindows.ListValueItems(); //부모창으로 전송할 아이템 리스트

                item.Add(0, Res2Str("unused"));
                item.Add(1, Res2Str("step1"));
                item.Add(2, Res2Str("step2"));
                item.Add(3, Res2Str("proportion"));

                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[30], (UInt16)(230 + nOffset), true, item);
            }               
            else if (bMode == MODE.HEATING)
            {
                item = new XProtocol.SetupWindows.ListValueItems(); //부모창으로 전송할 아이템 리스트

                item.Add(0, Res2Str("unused"));
                item.Add(1, Res2Str("step1"));
                item.Add(2, Res2Str("step2"));
                item.Add(3, Res2Str("step3"));
                item.Add(4, Res2Str("step4"));
                item.Add(5, Res2Str("step5"));
                item.Add(6, Res2Str("proportion"));

                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[30], (UInt16)(230+ nOffset), true, item);
            }            
        }

        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems(); //부모창으로 전송할 아이템 리스트

            item.Add(0, Res2Str("seq_shift"));
            item.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[33], (UInt16)(233 + nOffset), true, item);      
        }

        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems(); //부모창으로 전송할 아이템 리스트

            item.Add(0, Res2Str("seq_shift"));
            item.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[34], (UInt16)(234 + nOffset), true, item);      
        }

        private void btnSetupHumidSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems(); //부모창으로 전송할 아이템 리스트

            item.Add(0, Res2Str("seq_shift"));
            item.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[52], (UInt16)(252 + nOffset), true, item);      
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems(); //부모창으로 전송할 아이템 리스트

            // The order follows the reversed coding of register 251: 0 is used, 1 is unused.
            item.Add(0, Res2Str("used"));
            item.Add(1, Res2Str("unused"));

            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[51], (UInt16)(251 + nOffset), true, item);      
        }

        private void btnSetupAirblowOut_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0~100%",Res2Str("range"));
            // Factor 1, so the air-blow output is set in whole percent.
            SetupControllerValue(Res2Str("airblow_out"), txtSetupAirblowOut.Text, "%", (UInt16)(281 + nOffset), 1, range, 0, 100);
        }

        private void btnSetupNightTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~80.0℃",Res2Str("range"));
            // Night temperature uses the same scale and range as the day setpoint.
            SetupControllerValue(Res2Str("night_mode_temper2"), txtSetupNightTemper.Text, "℃", (UInt16)(282 + nOffset), 10, range, -20, 80);     
        }

        private void btnSetupNightHumid_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0~99.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("night_mode_humi2"), txtSetupNightHumid.Text, "%", (UInt16)(283 + nOffset), 10, range, 0, 99.9);      
        }

        private void btnSetupNightMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems(); //부모창으로 전송할 아이템 리스트

            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            // Changing night mode also swaps the visible setup rows, but only on the next
            // UpdateUI.
            SetupControllerListValue(Res2Str("night_mode"), controller.recent_data[84], (UInt16)(284 + nOffset), true, item);      
        }

        private void btnNightSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            // NORMAL users are refused with a message before the controller is touched.
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The time to edit is taken from the first TextBlock inside the button's StackPanel
            // content; any other button layout ends the handler silently.
            Button button = sender as Button;

            if (button == null)
                return;

            StackPanel stack = button.Content as StackPanel;

            if (stack == null)
                return;

            if (stack.Children.Count < 2)
                return;

            TextBlock tbText = stack.Children[0] as TextBlock;

            if (tbText == null)
                return;

            // Registers as UpdateUI shows them: 285/286 are the start hour and minute, 287/288 the
            // stop hour and minute. recent_data is indexed by register minus 200, so 285 reads
            // recent_data[85].
            UInt16 nHH = (UInt16)(285+nOffset);
            UInt16 nHHDelta = (UInt16)(286+nOffset);
            UInt16 nMM = (UInt16)(287 + nOffset);
            UInt16 nMMDelta = (UInt16)(288 + nOffset);

            // Colons are removed from the displayed text first, so "22:05" would become "2205";
            // the start registers 285/286 are passed first, the stop registers second.
            XProtocolManager.Instance().ChangeControllerSetupTwoAddress24TimeValue(controller, tbText.Text.Replace(":", ""), (byte)controller.recent_data[nHH - 200], nHH, (byte)controller.recent_data[nHHDelta - 200], nHHDelta,
                (byte)controller.recent_data[nMM - 200], nMM, (byte)controller.recent_data[nMMDelta - 200], nMMDelta);
        }

        private void btnNightSetupStopTime_Click(object sender, RoutedEventArgs e)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            Button button = sender as Button;

            if (button == null)
                return;

            StackPanel stack = button.Content as StackPanel;

            if (stack == null)
                return;

            if (stack.Children.Count < 2)
                return;

            TextBlock tbText = stack.Children[0] as TextBlock;

            if (tbText == null)
                return;

            // Same four registers as the start handler.
            UInt16 nHH = (UInt16)(285 + nOffset);
            UInt16 nHHDelta = (UInt16)(286 + nOffset);
            UInt16 nMM = (UInt16)(287 + nOffset);
            UInt16 nMMDelta = (UInt16)(288 + nOffset);

            // Same call as the start handler with the register pairs swapped: the stop registers
            // 287/288 come first and the start registers 285/286 second.
            XProtocolManager.Instance().ChangeControllerSetupTwoAddress24TimeValue(controller, tbText.Text.Replace(":", ""), (byte)controller.recent_data[nMM - 200], nMM, (byte)controller.recent_data[nMMDelta - 200], nMMDelta,
                (byte)controller.recent_data[nHH - 200], nHH, (byte)controller.recent_data[nHHDelta - 200], nHHDelta);
        }

        private void btnSetupHalonTime_Click(object sender, RoutedEventArgs e)
        {           
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Alarm-time handlers share the 1–250 second dialog with 0 as unused, each reading
            // recent_data at its register minus 200; here recent_data[16] for register 216.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonTime.Text, Res2Str("sec"), (UInt16)(216 + nOffset), 1, range, 1, 250, true, 0d, Res2Str("unused"), controller.recent_data[16] == 0);
        }

        private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}",Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteTime.Text, Res2Str("sec"), (UInt16)(217 + nOffset), 1, range, 1, 250, true, 0d, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        private void btnSetupAirblowTime_Click(object sender, RoutedEventArgs e)
        {          
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_air_blower"), txtSetupAirblowTime.Text, Res2Str("sec"), (UInt16)(218 + nOffset), 1, range, 1, 250, true, 0d, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        private void btnSetupComp1Time_Click(object sender, RoutedEventArgs e)
        {           
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), txtSetupComp1Time.Text, Res2Str("sec"), (UInt16)(219 + nOffset), 1, range, 1, 250, true, 0d, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        private void btnSetupComp2Time_Click(object sender, RoutedEventArgs e)
        {            
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), txtSetupComp2Time.Text, Res2Str("sec"), (UInt16)(220 + nOffset), 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[20] == 0);
        }

        private void btnSetupHeaterTime_Click(object sender, RoutedEventArgs e)
        {           
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeaterTime.Text, Res2Str("sec"), (UInt16)(221 + nOffset), 1, range, 1, 250, true, 0d, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        private void btnSetupHumidTime_Click(object sender, RoutedEventArgs e)
        {          
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumidTime.Text, Res2Str("sec"), (UInt16)(222 + nOffset), 1, range, 1, 250, true, 0d, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        private void btnSetupWaterLeak_Click(object sender, RoutedEventArgs e)
        {          
            string range = string.Format("{0}:1~250{1}",Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupWaterLeak.Text, Res2Str("sec"), (UInt16)(223 + nOffset), 1, range, 1, 250, true, 0d, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            // The lower bound -20.1 is one tenth below the displayed -20.0 and equals the unused
            // marker: -20.1 × 10 = -201, the value UpdateUI shows as unused and the value
            // recent_data[47] is compared with.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemper.Text, "℃", (UInt16)(247 + nOffset), 10, range, -20.1, 80, true, -201, Res2Str("unused"), controller.recent_data[47] == -201);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~80.0℃",Res2Str("range"));
            // Low-temperature alarm, same sentinel and bounds, for register 249.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemper.Text, "℃", (UInt16)(249 + nOffset), 10, range, -20.1, 80, true, -201, Res2Str("unused"), controller.recent_data[49] == -201);
        }

        private void btnSetupHighHumid_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~99.9%", Res2Str("range"));
            // Humidity alarms use 0 as unused and start the valid range at 0.1.
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumid.Text, "%", (UInt16)(248 + nOffset), 10, range, 0.1, 99.9, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupLowHumid_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~99.9%",Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetupLowHumid.Text, "%", (UInt16)(250 + nOffset), 10, range, 0.1, 99.9, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems(); //부모창으로 전송할 아이템 리스트

            item.Add(0, "220V");
            item.Add(1, "380V");
            item.Add(2, "400V");
            item.Add(3, "440V");

            // Codes 0–3 match the voltage texts UpdateUI shows for register 225.
            SetupControllerListValue(Res2Str("set_volt"), controller.recent_data[25], (UInt16)(225 + nOffset), true, item);
        }

        private void btnSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:2~45Kg",Res2Str("range"));
            // Capacity is set in whole kilograms with factor 1, from 2 to 45.
            ParameterSetupControllerValue(Res2Str("set_capacity"), txtSetupCapacity.Text, "Kg", (UInt16)(226 + nOffset), 1, range, 2, 45);
        }

        private void btnSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:7~15{1}",Res2Str("range"), Res2Str("count"));
            // Drain count is a plain byte from 7 to 15.
            ParameterSetupControllerValue(Res2Str("drain_count"), txtSetupDrainCount.Text, Res2Str("count"), (UInt16)(227 + nOffset), 1, range, 7, 15);
        }

        private void btnSetupTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-10.0~10.0℃", Res2Str("range"));
            // Temperature correction is signed tenths, ±10.0, as decoded from register 213.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCorrection.Text, "℃", (UInt16)(213 + nOffset), 10, range, -10, 10);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-10.0~10.0%",Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", (UInt16)(214 + nOffset), 10, range, -10, 10);
        }

        private void btnSetupAmperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~20.0A", Res2Str("range"));
            // Current correction is signed tenths of an ampere, ±20.0.
            ParameterSetupControllerValue(Res2Str("current_cal"), txtSetupAmperCorrection.Text, "A", (UInt16)(215 + nOffset), 10, range, -20, 20);
        }

        private void btnSetupAo1_Click(object sender, RoutedEventArgs e)
        {        
            XProtocol.SetupWindows.ListValueItems item;

            // A controller whose ProtocolKey equals this exact string is offered all six
            // assignment codes 0–5; any other controller is offered only codes 0–2.
            if (controller.ProtocolKey.Equals("ACDDC400RV334001"))
            {
                item = new XProtocol.SetupWindows.ListValueItems(); //부모창으로 전송할 아이템 리스트
                item.Add(0, Res2Str("cooling_prop"));
                item.Add(1, Res2Str("heating_prop"));
                item.Add(2, Res2Str("humi_prop"));
                item.Add(3, Res2Str("air_blow_prop"));
                item.Add(4, Res2Str("temper_prop"));
                item.Add(5, Res2Str("humidity_prop"));
            }
            else
            {
                item = new XProtocol.SetupWindows.ListValueItems(); //부모창으로 전송할 아이템 리스트
                item.Add(0, Res2Str("cooling_prop"));
                item.Add(1, Res2Str("heating_prop"));
                item.Add(2, Res2Str("humi_prop"));
            }


            // The title is the literal "AO1" rather than a resource string; the current value is
            // recent_data[35], register 235.
            SetupControllerListValue("AO1", controller.recent_data[35], (UInt16)(235 + nOffset), true, item);
        }

        private void btnSetupAo2_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item;

            if (controller.ProtocolKey.Equals("ACDDC400RV334001"))
            {
                item = new XProtocol.SetupWindows.ListValueItems(); //부모창으로 전송할 아이템 리스트
                item.Add(0, Res2Str("cooling_prop"));
                item.Add(1, Res2Str("heating_prop"));
                item.Add(2, Res2Str("humi_prop"));
                item.Add(3, Res2Str("air_blow_prop"));
                item.Add(4, Res2Str("temper_prop"));
                item.Add(5, Res2Str("humidity_prop"));
            }
            else
            {
                item = new XProtocol.SetupWindows.ListValueItems(); //부모창으로 전송할 아이템 리스트
                item.Add(0, Res2Str("cooling_prop"));
                item.Add(1, Res2Str("heating_prop"));
                item.Add(2, Res2Str("humi_prop"));
            }
            

            // Same choice of list for analog output 2, register 236.
            SetupControllerListValue("AO2", controller.recent_data[36], (UInt16)(236 + nOffset), true, item);
        }

        private void btnSetupAo3_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item;

            if (controller.ProtocolKey.Equals("ACDDC400RV334001"))
            {
                item = new XProtocol.SetupWindows.ListValueItems(); //부모창으로 전송할 아이템 리스트
                item.Add(0, Res2Str("cooling_prop"));
                item.Add(1, Res2Str("heating_prop"));
                item.Add(2, Res2Str("humi_prop"));
                item.Add(3, Res2Str("air_blow_prop"));
                item.Add(4, Res2Str("temper_prop"));
                item.Add(5, Res2Str("humidity_prop"));
            }
            else
            {
                item = new XProtocol.SetupWindows.ListValueItems(); //부모창으로 전송할 아이템 리스트
                item.Add(0, Res2Str("cooling_prop"));
                item.Add(1, Res2Str("heating_prop"));
                item.Add(2, Res2Str("humi_prop"));
            }
           

            // Same choice of list for analog output 3, register 237.
            SetupControllerListValue("AO3", controller.recent_data[37], (UInt16)(237 + nOffset), true, item);
        }        
        //----------------------------------------------------------

        // 상태표시 기능
        private void SetAirConState(Border bd, bool bAirContate)
        {
            // Always queues the style change on the border's dispatcher, even when called from the
            // UI thread, so the new style shows once the current work item has finished.
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(this.SetAirConStateCall), new object[] { bd, bAirContate });
        }

        /// <summary>
        /// Signature used to queue SetAirConStateCall.
        /// </summary>
        private delegate void SetAirConStateDelegate(Border bd, bool bHVACState);

        /// <summary>
        /// Swaps between the two styles cached in Init.
        /// </summary>
        private void SetAirConStateCall(Border bd, bool bAirContate)
        {
            if (bAirContate)
                bd.Style = AirConOnStyle; 
            else
                bd.Style = AirConOffStyle;
        }

        /// <summary>
        /// Each one-second tick flips the label's visibility, producing the blink while the timer
        /// runs.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        /// <summary>
        /// Same flip for the halon stop label.
        /// </summary>
        private void tFlickerHaronStop_Tick(object sender, EventArgs e)
        {
            if (txtHaronStop.Visibility == Visibility.Visible)
                ShowControl(txtHaronStop, false);
            else
                ShowControl(txtHaronStop, true);
        }

        // 초기화화면 요청
        public override void InitializeUI()
        {
            // Blanks the view: stops the animations, turns the four state borders off, clears
            // texts and LEDs, and resets the power image. The graph series, bMode and the blink
            // timers are not touched here.
            RunAnimation(ani, false);
            SetAirConState(bdCooing, false);
            SetAirConState(bdHeating, false);
            SetAirConState(bdHumid, false);
            SetAirConState(bdDeHumid, false);

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curHumidCurrent, "");

            // Byte 0 is passed with mask 0, so no bit can test as set and each LED is drawn in its
            // off state.
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputSol1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputSol2);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputHeater3);
            SetLEDForSystem(0, 0, imgOutputHeater4);
            SetLEDForSystem(0, 0, imgOutputHeater5);
            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputHumid1);
            SetLEDForSystem(0, 0, imgOutputHumid2);
            SetLEDForSystem(0, 0, imgOutputWaterSupply);
            SetLEDForSystem(0, 0, imgOutputDrain);

            // Running-hour texts are cleared; the next UpdateUI fills them again.
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtHeater5AccumTime, "");
            UpdateTextBlock(txtHumid1AccumTime, "");
            UpdateTextBlock(txtHumid2AccumTime, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupNightTemper, "");
            UpdateTextBlock(txtSetupNightHumid, "");
            UpdateTextBlock(txtNightSetupStartTime, "");
            UpdateTextBlock(txtNightSetupStopTime, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHumiDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");           
            UpdateTextBlock(txtSetupDehumidHighTemper, "");
            UpdateTextBlock(txtSetupHumidType, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupDehumidType, "");
            UpdateTextBlock(txtSetupDehumidStep, "");
            UpdateTextBlock(txtSetupCoolingSwitching, "");
            UpdateTextBlock(txtSetupHeatingSwitching, "");
            UpdateTextBlock(txtSetupHumidSwitching, "");
            UpdateTextBlock(txtSetupCoolingHumid, "");           
            UpdateTextBlock(txtSetupNightMode, "");
            UpdateTextBlock(txtSetupAirblowTime, "");
            UpdateTextBlock(txtSetupComp1Time, "");
            UpdateTextBlock(txtSetupComp2Time, "");
            UpdateTextBlock(txtSetupHeaterTime, "");
            UpdateTextBlock(txtSetupHumidTime, "");
            UpdateTextBlock(txtSetupWaterLeak, "");          
            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHighHumid, "");
            UpdateTextBlock(txtSetupLowHumid, "");           

            // The warning LEDs are reset the same way, with a zero byte and mask.
            SetLEDForSystem(0, 0, imgWarnAirBlower);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnWaterLeakCheck);           
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnLowHumid);
            SetLEDForSystem(0, 0, imgWarnHighHumid);
            SetLEDForSystem(0, 0, imgWarnHeater);
            SetLEDForSystem(0, 0, imgWarnAmpereLack);
            SetLEDForSystem(0, 0, imgWarnDrainCheck);
            SetLEDForSystem(0, 0, imgWarnOverAmpereCheck);
            SetLEDForSystem(0, 0, imgWarnWaterSupplyP);
            SetLEDForSystem(0, 0, imgWarnWaterLevelConnectCheck);
            SetLEDForSystem(0, 0, imgWarnWaterSupplyE);
            SetLEDForSystem(0, 0, imgWarnWaterHumid);

            UpdateTextBlock(txtSetupVoltage, "");
            UpdateTextBlock(txtSetupCapacity, "");
            UpdateTextBlock(txtSetupDrainCount, "");
            UpdateTextBlock(txtSetupTemperCorrection, "");
            UpdateTextBlock(txtSetupHumidCorrection, "");
            UpdateTextBlock(txtSetupAmperCorrection, "");
            UpdateTextBlock(txtSetupAo1, "");
            UpdateTextBlock(txtSetupAo2, "");
            UpdateTextBlock(txtSetupAo3, "");

            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");

            UpdateTextBlock(txtSetupMode, "");
            UpdateTextBlock(txtSetupAirblowOut, "");

            // Power image reset with byte 0 and mask 0, unlike mask 1 in UpdateUI.
            SetImagePowerButton(imgPower, 0, 0);           
        }
    }
}
