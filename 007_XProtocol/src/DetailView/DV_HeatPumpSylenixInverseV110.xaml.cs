/*
 * Shows the live state of one inverse heat pump controller and lets the user change its settings.
 * UpdateUI takes a raw register block and decodes setpoints, run counters, warning and output bit
 * flags and the current temperature and humidity through Util.CalAddress. It pushes text, LED
 * images, border styles and equipment animations onto the view, then hands temperature and
 * humidity to a rolling two-line graph whose point collections Init creates. The setup buttons
 * send new values back through base-class helpers and read the controller's cached recent_data,
 * which every handler here indexes by register address minus 200. InitializeUI blanks the view,
 * and two one-second DispatcherTimers blink stop notices.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Common;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using System.Windows.Threading;
using XProtocol.SetupWindows;
namespace XProtocol.DetailView
{
    /// <summary>
    /// Inverse heat pump system V1.1.0
    /// </summary>
    public partial class DV_HeatPumpSylenixInverseV110 : BaseDetailView
    {
        #region Constructor
        /// <summary>
        /// Builds the view with no controller attached. imgPower_MouseUp and imgDefrost_MouseUp
        /// test for that case and show an error message instead of sending anything.
        /// </summary>
        public DV_HeatPumpSylenixInverseV110()
        {
            InitializeComponent();
            Init();
        }

        public DV_HeatPumpSylenixInverseV110(Common.Controller ctrl, string controllerName)
        {
            // InitializeComponent has to come first: txtDetailController, realtimePlotter,
            // dateAxis and the other named elements used below exist only after the XAML has been
            // loaded.
            InitializeComponent();
            // The setup handlers read controller.recent_data to learn the value currently on the
            // device before offering a new one.
            this.controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }
        #endregion

        #region Methods
        #region Service Methods
        /// <summary>
        /// Creates the two blink timers, the colour pair and the point collections for the graph,
        /// registers both line graphs on realtimePlotter and looks up the on/off border styles.
        /// Each constructor calls it exactly once, after InitializeComponent.
        /// </summary>
        private void Init()
        {
            // A new DispatcherTimer starts disabled, so this timer does nothing until something
            // sets IsEnabled or calls Start.
            tFlickerRemoteStop = new System.Windows.Threading.DispatcherTimer();
            // With a one-second interval each tick flips visibility, so the text is shown for one
            // second and hidden for the next.
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += tFlickerRemoteStop_Tick;

            tFlickerHaronStop = new System.Windows.Threading.DispatcherTimer();
            tFlickerHaronStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerHaronStop.Tick += tFlickerHaronStop_Tick;
            // The unload handler stops only the halon timer; tFlickerRemoteStop has no such
            // handler.
            Unloaded += (s, e) => tFlickerHaronStop.Stop();

            // Index 0 colours the temperature line and index 1 the humidity line.
            rt_colors = new System.Windows.Media.Color[2];
            rt_colors[0] = Color.FromRgb(255, 161, 0);
            rt_colors[1] = Color.FromRgb(75, 250, 6);

            // These collections back the two line graphs. UpdateRealtimeGraphCall appends new
            // points at the end and trims old ones from the front on the dispatcher thread.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            // The temperature series from rtgraph_col1 is registered first in rt_colors[0] at
            // thickness 2, then the humidity series from rtgraph_col2, each with a localized
            // legend label.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // The "as Style" cast yields null when the key is missing or holds something else.
            // SetAirConStateCall would then assign null to the border's Style.
            AirConOnStyle = this.Resources["AirConStateON"] as Style;
            AirConOffStyle = this.Resources["AirConStateOFF"] as Style;
        }

        /// <summary>
        /// Wraps a point collection so the plotter reads each item's X from Date, converted to a
        /// double by dateAxis, and its Y from Rate. Both series use this same mapping.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> retDataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            retDataSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            retDataSource.SetYMapping(ci => ci.Rate);
            return retDataSource;
        }
        #endregion

        #region Update & GUI Methods

        /// <summary>
        /// Temperature points with the oldest at index 0, because points are only added at the end
        /// and removed from the front.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Humidity points, kept in step with rtgraph_col1: each graph update appends to both with
        /// the same timestamp.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private System.Windows.Media.Color[] rt_colors = null;
        /// <summary>
        /// Styles that SetAirConStateCall swaps onto the fan, cooling, heating, humidify and
        /// dehumidify borders. Init fills them from the view's resources.
        /// </summary>
        private System.Windows.Style AirConOnStyle = null;
        private System.Windows.Style AirConOffStyle = null;

        /// <summary>
        /// Shows or hides the humidifier-current row from any thread. On the row's own dispatcher
        /// it calls directly; otherwise it queues the call with BeginInvoke, so the caller does not
        /// wait.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            if (HumidCurrentInCurValuesPanel.CheckAccess())
                ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall), bShow);
        }

        private void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            // A height of 45 shows the row. A height of 0 collapses it but keeps it in the grid.
            if (bShow) HumidCurrentInCurValuesPanel.Height = new GridLength(45);
            else HumidCurrentInCurValuesPanel.Height = new GridLength(0);
        }

        private delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);

        /// <summary>
        /// Hides the parameter panel when any bit of compare is also set in value, and shows it
        /// otherwise. For example, value 0x05 with compare 0x04 hides it, while compare 0x02 shows
        /// it.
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
        /// Decodes one register block into the view. Each field is read by register address through
        /// Util.CalAddress, scaled, formatted with a localized unit and written with
        /// UpdateTextBlock. Bit-packed registers are located with mGetConverterAddressPos and
        /// tested one mask at a time, and the decoded temperature and humidity go to the graph at
        /// the very end.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty block leaves every control exactly as it was.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] TempValue = new byte[2];

            Int16 hex_value=0;
            UInt16 uhex_value=0;
            string strValue="";
            double Temper = 0, Humid = 0;
            int index = 0;
            // Signed readings are scaled by 0.1 and shown with one decimal: a raw 235 shows as
            // "23.5℃" and a raw -52 as "-5.2℃".
            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", (double)hex_value * 0.1));

            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", (double)hex_value * 0.1));

            // Unsigned counts are shown unscaled, followed by the localized seconds suffix.
            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 202);
            UpdateTextBlock(txtSetupPowerCutReturn, string.Format("{0}{1}", uhex_value, Res2Str("sec")));

            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 203);
            UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", uhex_value, Res2Str("sec")));

            // For these delay fields a zero means the function is off, so the "unused" label
            // replaces "0 sec".
            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 204);
            if (uhex_value == 0) strValue = Res2Str("unused");
            else strValue = string.Format("{0}{1}", uhex_value, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm, strValue);

            // The deviation registers use only the byte at position + 1, read as a signed 8-bit
            // value. Byte 0xF6 is -10 and shows as "-1.0℃"; byte 0x0C shows as "1.2℃".
            index = Util.CalAddress.mGetConverterAddressPos(206) + 1;
            sbyte sbh = (sbyte)data[index];
            UpdateTextBlock(txtSetupTemperDev, string.Format("{0:F1}℃", (double)sbh * 0.1));

            index = Util.CalAddress.mGetConverterAddressPos(207) + 1;
            sbh = (sbyte)data[index];
            UpdateTextBlock(txtSetupHumiDev, string.Format("{0:F1}%", (double)sbh * 0.1));

            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            if (uhex_value == 0) strValue = Res2Str("unused");
            else strValue = string.Format("{0}{1}", uhex_value, Res2Str("sec"));
            UpdateTextBlock(txtSetupSwitchoverDelay, strValue);

            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 209);
            // Register 209 picks one of two shift modes: zero selects seq_shift and any nonzero
            // value selects integral_shift.
            if (uhex_value == 0) strValue = Res2Str("seq_shift");
            else strValue = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCompSwitching, strValue);

            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 212);
            if (uhex_value == 0) strValue = Res2Str("unused");
            else strValue = string.Format("{0}{1}", uhex_value, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompDelay, strValue);

            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            if (uhex_value == 0) strValue = Res2Str("unused");
            else strValue = string.Format("{0}{1}", uhex_value, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, strValue);

            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 214);
            if (uhex_value == 0) strValue = Res2Str("unused");
            else strValue = string.Format("{0}{1}", uhex_value, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, strValue);

            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            // The step registers 215 to 219 use the same zero-is-unused rule, with a step suffix
            // instead of seconds.
            if (uhex_value == 0) strValue = Res2Str("unused");
            else strValue = string.Format("{0}{1}", uhex_value, Res2Str("step"));
            UpdateTextBlock(txtSetupHeaterStep, strValue);

            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            if (uhex_value == 0) strValue = Res2Str("unused");
            else strValue = string.Format("{0}{1}", uhex_value, Res2Str("step"));
            UpdateTextBlock(txtSetupCoolingStep, strValue);

            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            if (uhex_value == 0) strValue = Res2Str("unused");
            else strValue = string.Format("{0}{1}", uhex_value, Res2Str("step"));
            UpdateTextBlock(txtSetupDehumidStep, strValue);

            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            if (uhex_value == 0) strValue = Res2Str("unused");
            else strValue = string.Format("{0}{1}", uhex_value, Res2Str("step"));
            UpdateTextBlock(txtSetupHeatingStep, strValue);

            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (uhex_value == 0) strValue = Res2Str("unused");
            else strValue = string.Format("{0}{1}", uhex_value, Res2Str("step"));
            UpdateTextBlock(txtSetupHumidStep, strValue);

            // Registers 220 to 224 are the signed deviation setpoints, all scaled by 0.1. Their
            // setup buttons write them with factor 10.
            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", (double)hex_value * 0.1));

            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", (double)hex_value*0.1));

            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", (double)hex_value * 0.1));

            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", (double)hex_value * 0.1));

            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            UpdateTextBlock(txtSetupHeaterDeviation, string.Format("{0:F1}℃", (double)hex_value * 0.1));

            // Accumulated running counters for each compressor, heating, heater and humidifier
            // stage, shown raw with the localized time suffix.
            uhex_value= Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}",uhex_value, Res2Str("time")));
            
            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", uhex_value, Res2Str("time")));

            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", uhex_value, Res2Str("time")));

            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", uhex_value, Res2Str("time")));

            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", uhex_value, Res2Str("time")));

            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 230);
            UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", uhex_value, Res2Str("time")));

            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
            UpdateTextBlock(txtHumid1AccumTime, string.Format("{0}{1}", uhex_value, Res2Str("time")));

            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            UpdateTextBlock(txtHumid2AccumTime, string.Format("{0}{1}", uhex_value, Res2Str("time")));

            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            // Register 235 selects the label: 0 shows a_cp and 1 shows b_cp. The same register is
            // read again further down to control the halon blink.
            if (uhex_value == 0) strValue = Res2Str("a_cp");
            if (uhex_value == 1) strValue = Res2Str("b_cp");
            UpdateTextBlock(txtSetupHalon, strValue);

            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            // For the dehumidify temperature, zero means unused; any other value is scaled by 0.1
            // ℃.
            if (hex_value == 0) strValue = Res2Str("unused");
            else strValue = string.Format("{0:F1}℃", (double)hex_value * 0.1);
            UpdateTextBlock(txtSetupDehumidTemper, strValue);

            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
            if (uhex_value == 0) strValue = Res2Str("unused");
            if (uhex_value == 1) strValue = Res2Str("used");
            UpdateTextBlock(txtSetupCoolingHumid, strValue);

            // Operator Mode
            index = Util.CalAddress.mGetConverterAddressPos(239) + 1;
            // Register 239 spans two bytes. data[index - 1] carries the power bit 0x20 and the
            // defrost bit 0x08 for the two buttons, and data[index] carries the mode bits 0x02 to
            // 0x20.
            SetImagePowerButton(imgPower, data[index - 1], 0x20);
            SetImageDefrostButton(imgDefrost1, data[index - 1], 0x8);
            // Each mode bit switches one border between its on and off style. For example,
            // data[index] = 0x06 lights fan and cooling and turns the other three off.
            if ((data[index] & 0x2) > 0) SetAirConState(bdFan, true);
            else SetAirConState(bdFan, false);
            if ((data[index] & 0x4) > 0) SetAirConState(bdCooing, true);
            else SetAirConState(bdCooing, false);
            if ((data[index] & 0x8) > 0) SetAirConState(bdHeating, true);
            else SetAirConState(bdHeating, false);
            if ((data[index] & 0x10) > 0) SetAirConState(bdHumid, true);
            else SetAirConState(bdHumid, false);
            if ((data[index] & 0x20) > 0) SetAirConState(bdDeHumid, true);
            else SetAirConState(bdDeHumid, false);

            // Register 205 holds the remaining defrost-stop time in minutes. It is shown only
            // while the defrost bit 0x08 is set and the value is nonzero; otherwise the line is
            // hidden.
            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 205);
            if ((data[index-1] & 0x8) > 0)
            {
                if (uhex_value == 0) ShowControl(txtDefrostStopRemainingTime, false);
                else
                {
                    ShowControl(txtDefrostStopRemainingTime, true);
                    strValue = string.Format("{0} :{1}{2}", Res2Str("defrost_stop_remaining_time"), uhex_value, Res2Str("minute"));
                    UpdateTextBlock(txtDefrostStopRemainingTime, strValue);
                }
            }
            else
                ShowControl(txtDefrostStopRemainingTime, false);


            // Warning Message
            index = Util.CalAddress.mGetConverterAddressPos(240) + 1;
            // Register 240 warnings: seven flags in data[index] go to their own LEDs, each lit by
            // SetLEDForWarning according to the masked bit.
            SetLEDForWarning(data[index], 0x01, imgWarnHeaters);
            SetLEDForWarning(data[index], 0x02, imgWarnCurrentSenor);
            SetLEDForWarning(data[index], 0x04, imgWarnDrainCheck);
            SetLEDForWarning(data[index], 0x08, imgWarnHumidiflerOvercurrent);
            SetLEDForWarning(data[index], 0x10, imgWarnWaterSupply);
            SetLEDForWarning(data[index], 0x40, imgWarnWaterLeakCheck);
            SetLEDForWarning(data[index], 0x80, imgWarnComp1Haunting);
            // The decrement moves to the other byte of the same register, not to the next
            // register. That byte carries the second compressor hunting flag at 0x01.
            index--;
            SetLEDForWarning(data[index], 0x01, imgWarnComp2Haunting);

            // Register 241 packs fourteen warnings: eight in data[index], then six more in the
            // byte before it after the decrement.
            index = Util.CalAddress.mGetConverterAddressPos(241) + 1;
            SetLEDForWarning(data[index], 0x01, imgWarnAirBlower);
            SetLEDForWarning(data[index], 0x02, imgWarnComp1);
            SetLEDForWarning(data[index], 0x04, imgWarnComp2);
            SetLEDForWarning(data[index], 0x08, imgWarnTemperSensor);
            SetLEDForWarning(data[index], 0x10, imgWarnHumidSensor);
            SetLEDForWarning(data[index], 0x20, imgWarnHumidifler);
            SetLEDForWarning(data[index], 0x40, imgWarnWL);
            SetLEDForWarning(data[index], 0x80, imgWarnColdWater);
            index--;
            SetLEDForWarning(data[index], 0x01, imgWarnFilter);
            SetLEDForWarning(data[index], 0x04, imgWarnHeating1);
            SetLEDForWarning(data[index], 0x08, imgWarnHeating2);
            SetLEDForWarning(data[index], 0x10, imgWarnLowTemp);
            SetLEDForWarning(data[index], 0x20, imgWarnHighTemp);
            SetLEDForWarning(data[index], 0x40, imgWarnLowHumi);
            SetLEDForWarning(data[index], 0x80, imgWarnHighHumi);

            // Registers 247 and 248 are switching countdowns in seconds. Each line is hidden at
            // zero, so it appears only while its countdown is running.
            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 247);
            if (uhex_value == 0) ShowControl(txtCoolSwitchingRemaining, false);
            else
            {
                ShowControl(txtCoolSwitchingRemaining, true);
                strValue = string.Format("{0} : {1}{2}", Res2Str("cooling_switching_remaining_time"), uhex_value, Res2Str("sec"));
                UpdateTextBlock(txtCoolSwitchingRemaining, strValue);
            }

            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            if (uhex_value == 0) ShowControl(txtHeatSwitchingRemaining, false);
            else
            {
                ShowControl(txtHeatSwitchingRemaining, true);
                strValue = string.Format("{0} : {1}{2}", Res2Str("heating_switching_remaining_time"), uhex_value, Res2Str("sec"));
                UpdateTextBlock(txtHeatSwitchingRemaining, strValue);
            }

            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 249);
            // The humidifier current is scaled by 0.1 amperes: a raw 123 shows as "12.3A".
            UpdateTextBlock(curHumidCurrent, string.Format("{0:F1}A", (double)hex_value * 0.1));

            // Operator mode - Output status
            index = Util.CalAddress.mGetConverterAddressPos(257) + 1;
            // The output relays of register 257 map one bit to one LED. Register 258 continues
            // with six more, from the second heating compressor to the water supply.
            SetLEDForSystem(data[index], 0x01, imgOutputAirBlower);
            SetLEDForSystem(data[index], 0x02, imgOutputSol1);
            SetLEDForSystem(data[index], 0x04, imgOutputComp1);
            SetLEDForSystem(data[index], 0x08, imgOutputSol2);
            SetLEDForSystem(data[index], 0x10, imgOutputComp2);
            SetLEDForSystem(data[index], 0x20, imgOutputHeating1Sol);
            SetLEDForSystem(data[index], 0x40, imgOutputHeating1Comp);
            SetLEDForSystem(data[index], 0x80, imgOutputHeating2Sol);

            index = Util.CalAddress.mGetConverterAddressPos(258) + 1;
            SetLEDForSystem(data[index], 0x01, imgOutputHeating2Comp);
            SetLEDForSystem(data[index], 0x02, imgOutputHeater1);
            SetLEDForSystem(data[index], 0x04, imgOutputHeater2);
            SetLEDForSystem(data[index], 0x08, imgOutputHumid1);
            SetLEDForSystem(data[index], 0x10, imgOutputHumid2);
            SetLEDForSystem(data[index], 0x20, imgOutputWaterSupply);


            //data[118] Relay Output Status(System On/Obserber 상태)
            //data[120] Relay DO Output Status(System 상세 항목)
            if ((data[118] & 0x01) > 0)
            {
                // Bit 0x01 of data[118] starts or stops the blower, exhaust and intake animations
                // together.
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
            // The evaporator runs when any of bits 0x02, 0x04, 0x08 or 0x10 is set; 0x02 and 0x04
            // belong to cycle 1, 0x08 and 0x10 to cycle 2. For example, data[118] = 0x09 runs the
            // airflow, the evaporator, Cycle2Pipe and Cycle2SolenoidValve, but not the cycle 2
            // compressor, which needs 0x10.
            if (((data[118] & 0x02) > 0) || ((data[118] & 0x04) > 0) || ((data[118] & 0x08) > 0) || ((data[118] & 0x10) > 0)) UpdateAnimation(ani, "Evaporator", true);
            else UpdateAnimation(ani, "Evaporator", false);

            if (((data[118] & 0x02) > 0) || ((data[118] & 0x04) > 0))  UpdateAnimation(ani, "Cycle1Pipe", true);
            else UpdateAnimation(ani, "Cycle1Pipe", false);

            if (((data[118] & 0x08) > 0) || ((data[118] & 0x10) > 0))  UpdateAnimation(ani, "Cycle2Pipe", true);
            else UpdateAnimation(ani, "Cycle2Pipe", false);

            // The solenoid valves follow only the lower bit of each cycle pair: 0x02 for cycle 1
            // and 0x08 for cycle 2.
            if ((data[118] & 0x02) > 0) UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else UpdateAnimation(ani, "Cycle1SolenoidValve", false);

            if ((data[118] & 0x08) > 0) UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else UpdateAnimation(ani, "Cycle2SolenoidValve", false);

            // Bit 0x04 drives the compressor, condenser and condenser fan of cycle 1 as one group.
            // Bit 0x10 does the same for cycle 2 below.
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

            // The second relay byte data[120] drives the remaining animations: 0x02 or 0x04 run
            // the heater, and 0x08 or 0x10 run the steam animation.
            if ((data[120] & 0x02) > 0 || (data[120] & 0x04) > 0) UpdateAnimation(ani, "Heater", true);
            else UpdateAnimation(ani, "Heater", false);

            if ((data[120] & 0x08) > 0 || (data[120] & 0x10) > 0) UpdateAnimation(ani, "Stream", true);
            else UpdateAnimation(ani, "Stream", false);


            //	1	H104	라인피드백 환산온도	1	℃	-40.0~70.0
            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            // Temper and Humid are kept for the graph call at the end of this method. A raw -400
            // from register 261 becomes -40.0.
            Temper = (double)hex_value * 0.1;
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", Temper));

            //	1	H105	라인피드백 환산습도	1	%	0.1~99.9
            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            Humid = (double)hex_value * 0.1;
            UpdateTextBlock(curHumid, string.Format("{0:F1}%", Humid));

            // 운전상태
            index = Util.CalAddress.mGetConverterAddressPos(260) + 1;
            // The halon blink compares bit 0x02 of the register 260 state byte with whether
            // register 235 is nonzero.
            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            //Flicker
            if (((data[index] & 0x02)> 0) == (uhex_value > 0))
            {
                // The blink runs when the two agree, either both set or both clear. For example,
                // the bit set with 235 = 1 starts the timer, while the bit set with 235 = 0 goes
                // to the else branch.
                if (!tFlickerHaronStop.IsEnabled) tFlickerHaronStop.IsEnabled = true;
            }
            else
            {
                // Hiding the text right after stopping keeps the blink from freezing in its
                // visible phase.
                tFlickerHaronStop.IsEnabled = false;
                ShowControl(txtHaronStop, false);
            }
            //	1	H107	가열알람	1	sec	1~250
            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            // Register 263 is the heating alarm delay in seconds; zero shows as unused.
            if (uhex_value == 0) strValue = Res2Str("unused");
            else strValue = string.Format("{0}{1}", uhex_value, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingAlarm, strValue);

            //	1	H89	제상운전모드	1	-	0 : 미선정, 1 : 역싸이클
            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            // Values other than 0 and 1 show the fixed text "unknow", which does not go through
            // Res2Str.
            if (uhex_value == 0) strValue = Res2Str("unused");
            else if (uhex_value == 1) strValue = Res2Str("reverse_cycle");
            else strValue = "unknow";
            UpdateTextBlock(txtSetupDefrostType, strValue);

            //	1	H90	제상운전주기 설정	1	Hour	1~24
            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 265);
            // The defrost cycle and run time have no unused case, so a zero still shows as "0"
            // with its unit.
            strValue = string.Format("{0}{1}", uhex_value, Res2Str("hours"));
            UpdateTextBlock(txtSetupDefrostRunCycle, strValue);

            //	1	H91	제상운전시간 설정	1	Min	1~60
            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 266);
            strValue = string.Format("{0}{1}", uhex_value, Res2Str("minute"));
            UpdateTextBlock(txtSetupDefrostRunTime, strValue);


            //	1	H92	제상운전조건 설정	1	-	0 : 주기, 1 : 입력
            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 267);
            // Register 267 maps 0 to cycle and 1 to input; any other value shows the same fixed
            // "unknow" text.
            if (uhex_value == 0) strValue = Res2Str("cycle");
            else if (uhex_value == 1) strValue = Res2Str("input");
            else strValue = "unknow";
            UpdateTextBlock(txtSetupDefrostRunCondition, strValue);

            //	1	H93	해제운전해제마지막단 지연설정	1	Min	0 : 미선정 , 1~60
            uhex_value = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            if (uhex_value == 0) strValue = Res2Str("unused");
            else strValue = string.Format("{0}{1}", uhex_value, Res2Str("minute"));
            UpdateTextBlock(txtSetupDefrostStopDelay, strValue);

            //	1	H94	냉각비례대 설정	1	%	0.0 ~ 100.0
            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 269);
            // The proportional bands and the three analog outputs are shown unscaled: a raw 45
            // shows as "45%". This matches the factor 1 that the band setup buttons pass.
            UpdateTextBlock(txtSetupCoolingProp, string.Format("{0}%",hex_value));

            //	1	H95	가열비례대 설정	1	%	0.0 ~ 100.0
            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 270);
            UpdateTextBlock(txtSetupHeatingProp, string.Format("{0}%", hex_value));

            //	1	H96	해동비례대 설정	1	%	0.0 ~ 100.0
            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 271);
            UpdateTextBlock(txtSetupDefrostProp, string.Format("{0}%", hex_value));

            //	1	AO1	AO1	1		Text
            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 272);
            UpdateTextBlock(txtAO1, string.Format("{0}%",hex_value));

            //	1	AO2	AO2	1		Text
            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 273);
            UpdateTextBlock(txtAO2, string.Format("{0}%", hex_value));
            //	1	AO3	AO3	1		Text
            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 274);
            UpdateTextBlock(txtAO3, string.Format("{0}%", hex_value));

            //	1	H100	최소온도설정	1	℃	-20.0~80.0
            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 275);
            // A raw -201, which is -20.1℃, marks the min and max temperature as unused, one step
            // below the -20.0 limit. The humidity limits below use 0 as their unused marker
            // instead.
            if (hex_value == -201) strValue = Res2Str("unused");
            else strValue = string.Format("{0:F1}℃", (double)hex_value*0.1);
            UpdateTextBlock(txtSetupMinTemp, strValue);

            //	1	H101	최대온도설정	1	℃	-20.0~80.0
            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
            if (hex_value == -201) strValue = Res2Str("unused");
            else strValue = string.Format("{0:F1}℃", (double)hex_value * 0.1);
            UpdateTextBlock(txtSetupMaxTemp, strValue);

            //	1	H102	최소습도설정	1	%	0~100
            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 277);
            if (hex_value == 0) strValue = Res2Str("unused");
            else strValue = string.Format("{0:F1}%", (double)hex_value * 0.1);
            UpdateTextBlock(txtSetupMinHumi, strValue);

            //	1	H103	최대습도설정	1	%	0~100
            hex_value = Util.CalAddress.mGetConverterAddrToInt16(data, 278);
            if (hex_value == 0) strValue = Res2Str("unused");
            else strValue = string.Format("{0:F1}%", (double)hex_value * 0.1);
            UpdateTextBlock(txtSetupMaxHumi, strValue);

            // Called last, so both graph values come from this same block.
            UpdateRealtimeGraph(Temper, Humid);

        }

        /// <summary>
        /// Always queues the call onto the plotter's dispatcher, even when already on the UI
        /// thread, so the point is added after UpdateUI has returned.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        /// <summary>
        /// Runs on the UI thread. It first drops points older than RealtimeGraphWidth minutes from
        /// the front of each collection, then appends one point per series stamped with curTime.
        /// With RealtimeGraphWidth = 5 the cut-off is 300 seconds: a point from 301 seconds ago is
        /// removed, and one from 299 seconds ago ends the loop.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime curTime = DateTime.Now;
            try
            {
                // The loop stops at the first point that is young enough. This relies on the
                // collection being ordered oldest first.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) //minute
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col2[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) //minute
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                // Nothing is added unless the clock has moved past the last stored point, which
                // keeps the time axis strictly increasing. Only the first collection is checked,
                // since both receive their points together.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (curTime <= lastItem.Date) return;
                }
                RealtimeGraphItem nowItem1 = new RealtimeGraphItem();
                nowItem1.Date = curTime;
                nowItem1.Rate = value1;
                rtgraph_col1.Add(nowItem1);

                RealtimeGraphItem nowItem2 = new RealtimeGraphItem();
                nowItem2.Date = curTime;
                nowItem2.Rate = value2;
                rtgraph_col2.Add(nowItem2);
            }
            catch (Exception ex)
            {
                // On any exception the error is logged with its stack trace and this update is
                // skipped. The collections keep whatever state they had reached.
                Util.Logging.PrintLog("DV_HeatPumpSylenixV422::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #endregion
        #region Event Methods
        /// <summary>
        /// Toggles power through SetupChangePowerValue on register 0xEF (239), passing the cached
        /// word recent_data[39]. The mask 0x2000 is 0x20 shifted up eight bits, the same bit
        /// UpdateUI tests in data[index - 1] for the power image.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangePowerValue(0xEF, (ushort)controller.recent_data[39], 0x2000, 1);
        }

        /// <summary>
        /// Same pattern for defrost on register 239: 0x800 is 0x08 shifted up eight bits, the bit
        /// behind imgDefrost1, and 0x1000 is 0x10 shifted the same way.
        /// </summary>
        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangeDefrostValue(0xEF, (ushort)controller.recent_data[39], 0x800, 0x1000);
        }
        #endregion
        #endregion

        /// <summary>
        /// Each setup handler passes the unit text, the register address, the scaling factor, a
        /// range caption and the numeric limits. Here 0x00C8 is 200, the register UpdateUI shows as
        /// the set temperature, and 10 pairs with its ×0.1 display.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x00C8, 10, string.Format("{0}:-40.0~70.0℃", Res2Str("range")), -40, 70);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            // 0x00C9 is 201, the set humidity. The limits 0.1 to 99.9 match its caption.
            SetupControllerValue(sender, "%", 0x00C9, 10, string.Format("{0}:0.1~99.9%", Res2Str("range")), 0.1, 99.9);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // 0x00DC to 0x00E0 in the next handlers are 220 to 224, the deviation registers shown
            // with ×0.1. They all use factor 10 and a positive lower limit.
            SetupControllerValue(sender, "℃", 0x00DC, 10, string.Format("{0}:0.1~20.0℃", Res2Str("range")), 0.1, 20);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x00DD, 10, string.Format("{0}:0.1~20.0℃", Res2Str("range")), 0.1, 20);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x00DE, 10, string.Format("{0}:1.0~20.0%", Res2Str("range")), 1, 20);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x00DF, 10, string.Format("{0}:1.0~20.0%", Res2Str("range")), 1, 20);
        }

        private void btnSetupHeaterDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 0x00E0, 10, string.Format("{0}:0.1~20.0℃", Res2Str("range")), 0.1, 20);
        }

        private void btnSetupCoolingProp_Click(object sender, RoutedEventArgs e)
        {
            // 0x010D to 0x010F are 269 to 271, the proportional bands UpdateUI shows unscaled, so
            // the factor here is 1.
            SetupControllerValue(sender, "%", 0x010D, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
        }

        private void btnSetupHeatingProp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x010E, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
        }

        private void btnSetupDefrostProp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 0x010F, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
        }

        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {

            // 0x00CA is 202, the power-cut return delay. It goes through
            // ParameterSetupControllerValue rather than SetupControllerValue.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 0x00CA, 1, string.Format("{0}:1~250{1}", Res2Str("range"),Res2Str("sec")), 1, 250);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 0x00CB, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sUnitRange = Res2Str("sec").ToString();
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // The extra arguments pass 0 as the special value with its unused label, plus whether
            // the cached value recent_data[4] (address 204) currently equals it. The normal range
            // of 1 to 250 leaves out that 0.
            SetupControllerValue_SingleMatchedValue(sender, sUnitRange, 0xCC, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[4] == 0);
        }

        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            // 0x00CE is 206, one of the byte-wide signed deviations. Factor 10 turns -9.9 into a
            // raw -99.
            ParameterSetupControllerValue(sender, "℃", 0x00CE, 10, string.Format("{0}:-9.9~9.9℃", Res2Str("range")), -9.9, 9.9);
        }

        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 0x00CF, 10, string.Format("{0}:-12.0~12.0%", Res2Str("range")), -12, 12);
        }

        private void btnSetupSwitchoverDelay_Click(object sender, RoutedEventArgs e)
        {
            string sUnitRange = Res2Str("sec").ToString();
            string sRange = string.Format("{0}:1~240{1}", Res2Str("range"), Res2Str("sec"));
            // 0xD0 is 208, the switchover delay, with a range of 1 to 240 instead of 250.
            // recent_data[8] shows whether it is currently unused.
            SetupControllerValue_SingleMatchedValue(sender, sUnitRange, 0xD0, 1, sRange, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string sUnitRange = Res2Str("sec").ToString(); ;
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // 0xD4, 0xD5 and 0xD6 in this and the next two handlers are 212, 213 and 214, matching
            // recent_data[12], [13] and [14].
            SetupControllerValue_SingleMatchedValue(sender, sUnitRange, 0xD4, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[12] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string sUnitRange = Res2Str("sec").ToString(); ;
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, sUnitRange, 0xD5, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[13] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string sUnitRange = Res2Str("sec");
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, sUnitRange, 0xD6, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[14] == 0);
        }


        private void btnSetupHeaterStep_Click(object sender, RoutedEventArgs e)
        {
            // The list values are 0 unused, 1 step1 and 2 step2. The current selection comes from
            // recent_data[15], the cache for 0xD7 (215).
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            SetupControllerListValue(sender, controller.recent_data[15], 0xD7, true, items);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            SetupControllerListValue(sender, controller.recent_data[16], 0xD8, true, items);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            SetupControllerListValue(sender, controller.recent_data[18], 0xDA, true, items);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            SetupControllerListValue(sender, controller.recent_data[19], 0xDB, true, items);
        }

        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            // Dehumidify step is register 0xD9 (217) with recent_data[17], so these handlers are
            // not in register order.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            SetupControllerListValue(sender, controller.recent_data[17], 0xD9, true, items);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            // 0xED is 237, whose 0/1 labels match the unused/used text UpdateUI shows.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[37], 0xED, true, items);
        }

        private void btnSetupL3_Click(object sender, RoutedEventArgs e)
        {
            // 0xEE is 238, offered as a two-entry list read from recent_data[38].
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("remote"));
            items.Add(1, Res2Str("remote2"));
            SetupControllerListValue(sender, controller.recent_data[38], 0xEE, true, items);
        }

        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            // 0xEA is 234, scaled by 10 within -45.0 to 99.9.
            ParameterSetupControllerValue(sender, "℃", 0xEA, 10, string.Format("{0}:-45.0~99.9℃", Res2Str("range")), -45, 99.9);
        }

        private void btnSetupHalon_Click(object sender, RoutedEventArgs e)
        {
            // 0xEB is 235, the same register that labels the halon field and controls the halon
            // blink in UpdateUI.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("a_cp"));
            items.Add(1, Res2Str("b_cp"));
            SetupControllerListValue(sender, controller.recent_data[35], 0xEB, true, items);
        }

        private void btnSetupDehumidTemper_Click(object sender, RoutedEventArgs e)
        {
            string sUnitRange = "℃";
            string sRange = string.Format("{0}:0.1~10.0℃", Res2Str("range"));
            // 0xEC is 236, scaled by 10 with 0 as the unused value, matching how UpdateUI shows
            // the dehumidify temperature.
            SetupControllerValue_SingleMatchedValue(sender, sUnitRange, 0xEC, 10, sRange, 0.1, 10, true, 0, Res2Str("unused"), controller.recent_data[36] == 0);
        }
        private void btnSetupCompSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));
            // 0xD1 is 209. Entry 0 and 1 match the seq_shift/integral_shift labels chosen in
            // UpdateUI.
            SetupControllerListValue(sender, controller.recent_data[9], 0xD1, true, items);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sUnitRange = Res2Str("sec").ToString();
            string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // 0x107 is 263, the heating alarm, using the same zero-is-unused pattern as the other
            // delays.
            SetupControllerValue_SingleMatchedValue(sender, sUnitRange, 0x107, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("reverse_cycle"));
            // 0x108 is 264. Only 0 and 1 are offered, while UpdateUI shows any other value as
            // "unknow".
            SetupControllerListValue(sender, controller.recent_data[64], 0x108, true, items);
        }

        private void btnSetupDefrostRunCycle_Click(object sender, RoutedEventArgs e)
        {
            // 0x109 is 265, the defrost cycle in hours, limited to 1 to 24 with no unused option.
            ParameterSetupControllerValue(sender, Res2Str("hours").ToString(), 0x109, 1, string.Format("{0}:1~24{1}", Res2Str("range"), Res2Str("hours")), 1, 24);
        }

        private void btnSetupDefrostRunTime_Click(object sender, RoutedEventArgs e)
        {
            // 0x10A is 266, the defrost run time, limited to 1 to 60 minutes.
            ParameterSetupControllerValue(sender, Res2Str("minute"), 0x10A, 1, string.Format("{0}:1~60{1}", Res2Str("range"), Res2Str("minute")), 1, 60);
        }

        private void btnSetupDefrostRunCondition_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("input"));
            SetupControllerListValue(sender, controller.recent_data[67], 0x10B, true, items);
        }

        private void btnSetupDefrostStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string sUnitRange = Res2Str("minute").ToString(); ;
            string sRange = string.Format("{0}:0~60{1}", Res2Str("range"), Res2Str("minute"));
            // 0x10C is 268. Here the range of 0 to 60 includes the special 0 itself.
            SetupControllerValue_SingleMatchedValue(sender, sUnitRange, 0x10C, 1, sRange, 0, 60, true, 0, Res2Str("unused"), controller.recent_data[68] == 0);
        }

        private void btnSetupMinTemp_Click(object sender, RoutedEventArgs e)
        {
            string sUnitRange = "℃";
            string sRange = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            // 0x113 is 275. The lower limit -20.1 times 10 gives -201, the unused marker, so the
            // marker falls inside the allowed range even though the caption still reads -20.0.
            SetupControllerValue_SingleMatchedValue(sender, sUnitRange, 0x113, 10, sRange, -20.1, 80, true, -201, Res2Str("unused"), controller.recent_data[75] == -201);
        }

        private void btnSetupMaxTemp_Click(object sender, RoutedEventArgs e)
        {
            string sUnitRange = "℃";
            string sRange = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, sUnitRange, 0x114, 10, sRange, -20.1, 80, true, -201, Res2Str("unused"), controller.recent_data[76] == -201);
        }

        private void btnSetupMinHumi_Click(object sender, RoutedEventArgs e)
        {
            string sUnitRange = "%";
            string sRange = string.Format("{0}:0.0~100.0%", Res2Str("range"));
            // 0x115 and 0x116 are 277 and 278, where 0 is both the unused marker and the lower
            // limit.
            SetupControllerValue_SingleMatchedValue(sender, sUnitRange, 0x115, 10, sRange, 0, 100, true, 0, Res2Str("unused"), controller.recent_data[77] == 0);
        }

        private void btnSetupMaxHumi_Click(object sender, RoutedEventArgs e)
        {
            string sUnitRange = "%";
            string sRange = string.Format("{0}:0.0~100.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, sUnitRange, 0x116, 10, sRange, 0, 100, true, 0, Res2Str("unused"), controller.recent_data[78] == 0);
        }

        /// <summary>
        /// Queues the style change on the border's dispatcher so it can be called from UpdateUI on
        /// any thread. Each block makes five such calls.
        /// </summary>
        private void SetAirConState(Border bd, bool bAirContate)
        {
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(SetAirConStateCall), bd, bAirContate);
        }

        private void SetAirConStateCall(Border bd, bool bAirContate)
        {
            // Assigns whichever of the two Init-loaded styles matches the flag.
            if (bAirContate) bd.Style = AirConOnStyle;
            else bd.Style = AirConOffStyle;
        }

        private delegate void SetAirConStateDelegate(Border bd, bool bHVACState);
        private delegate void ResizeCurValuesPanelDelegate(bool bShow);

        /// <summary>
        /// Blinks txtRemoteStop. Init creates it and attaches its tick handler.
        /// </summary>
        private DispatcherTimer tFlickerRemoteStop;
        /// <summary>
        /// Blinks txtHaronStop. UpdateUI enables and disables it, and the Unloaded handler stops
        /// it.
        /// </summary>
        private DispatcherTimer tFlickerHaronStop;

        /// <summary>
        /// A visible text is hidden, and any other visibility becomes shown. Starting from
        /// Collapsed or Hidden, the text therefore appears on the first tick.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible) ShowControl(txtRemoteStop, false);
            else ShowControl(txtRemoteStop, true);
        }

        private void tFlickerHaronStop_Tick(object sender, EventArgs e)
        {
            if (txtHaronStop.Visibility == System.Windows.Visibility.Visible) ShowControl(txtHaronStop, false);
            else ShowControl(txtHaronStop, true);
        }

        /// <summary>
        /// Returns the view to a blank state: stops the animation, turns all five mode borders off
        /// and clears readings, counters and setup fields. It also resets every output and warning
        /// LED and both buttons with a zero value and mask. The graph's point collections are left
        /// as they are.
        /// </summary>
        public override void InitializeUI()
        {
            // Stopping the animation here undoes whatever the last block started through
            // UpdateAnimation.
            RunAnimation(ani, false);
            SetAirConState(bdFan, false);
            SetAirConState(bdCooing, false);
            SetAirConState(bdHeating, false);
            SetAirConState(bdHumid, false);
            SetAirConState(bdDeHumid, false);
            // The empty strings clear the three live readings that UpdateUI fills on every block.
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curHumidCurrent, "");
            //Operator Mode - Ouput status
            SetLEDForSystem(0x00, 0x00, imgOutputComp1);
            SetLEDForSystem(0x00, 0x00, imgOutputSol1);
            SetLEDForSystem(0x00, 0x00, imgOutputComp2);
            SetLEDForSystem(0x00, 0x00, imgOutputSol2);
            SetLEDForSystem(0x00, 0x00, imgOutputHeater1);
            SetLEDForSystem(0x00, 0x00, imgOutputHeater2);
            SetLEDForSystem(0x00, 0x00, imgOutputHeating1Comp);
            SetLEDForSystem(0x00, 0x00, imgOutputHeating1Sol);
            SetLEDForSystem(0x00, 0x00, imgOutputHeating2Comp);
            SetLEDForSystem(0x00, 0x00, imgOutputHeating2Sol);
            SetLEDForSystem(0x00, 0x00, imgOutputAirBlower);
            SetLEDForSystem(0x00, 0x00, imgOutputHumid1);
            SetLEDForSystem(0x00, 0x00, imgOutputHumid2);
            SetLEDForSystem(0x00, 0x00, imgOutputWaterSupply);
            //Operator Mode - Warning Messages
            SetLEDForSystem(0x00, 0x00, imgWarnHeaters);
            SetLEDForSystem(0x00, 0x00, imgWarnCurrentSenor);
            SetLEDForSystem(0x00, 0x00, imgWarnDrainCheck);
            SetLEDForSystem(0x00, 0x00, imgWarnHumidiflerOvercurrent);
            SetLEDForSystem(0x00, 0x00, imgWarnWaterSupply);
            SetLEDForSystem(0x00, 0x00, imgWarnWaterLeakCheck);
            SetLEDForSystem(0x00, 0x00, imgWarnWaterShortage);
            SetLEDForSystem(0x00, 0x00, imgWarnComp1Haunting);
            SetLEDForSystem(0x00, 0x00, imgWarnComp2Haunting);
            SetLEDForSystem(0x00, 0x00, imgWarnAirBlower);
            SetLEDForSystem(0x00, 0x00, imgWarnComp1);
            SetLEDForSystem(0x00, 0x00, imgWarnComp2);
            SetLEDForSystem(0x00, 0x00, imgWarnTemperSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnHumidSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnHumidifler);
            SetLEDForSystem(0x00, 0x00, imgWarnWL);
            SetLEDForSystem(0x00, 0x00, imgWarnColdWater);
            SetLEDForSystem(0x00, 0x00, imgWarnFilter);
            SetLEDForSystem(0x00, 0x00, imgWarnHeating1);
            SetLEDForSystem(0x00, 0x00, imgWarnHeating2);
            SetLEDForSystem(0x00, 0x00, imgWarnLowTemp);
            SetLEDForSystem(0x00, 0x00, imgWarnHighTemp);
            SetLEDForSystem(0x00, 0x00, imgWarnLowHumi);
            SetLEDForSystem(0x00, 0x00, imgWarnHighHumi);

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

            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtSetupL3, "");

            UpdateTextBlock(txtSetupMinTemp, "");
            UpdateTextBlock(txtSetupMaxTemp, "");
            UpdateTextBlock(txtSetupMinHumi, "");
            UpdateTextBlock(txtSetupMaxHumi, "");
            UpdateTextBlock(txtSetupCoolingProp, "");
            UpdateTextBlock(txtSetupHeatingProp, "");
            UpdateTextBlock(txtSetupDefrostProp, "");
            // The power and defrost images are reset with the same zero value and mask used for
            // the LEDs above.
            SetImagePowerButton(imgPower, 0x00, 0x00);
            SetImageDefrostButton(imgDefrost1, 0x00, 0x00);
        }
    }
}
