/*
 * Decodes a controller's register snapshot (a byte buffer) into the text blocks, LED images, state
 * borders and a three-line realtime graph of this detail view. It also wires each setup button to
 * a base-class dialog helper for the matching register. UpdateUI walks fixed register addresses,
 * roughly 207 to 320, using the converter helpers in Util.CalAddress. It reads 16-bit values for
 * numbers and the two bytes of a register separately for bit fields. Setup and power handlers read
 * the cached controller.recent_data array, which is indexed from register 200, so register 245 is
 * recent_data[45]. Init must run after InitializeComponent, because it reads XAML resources and
 * adds graphs to realtimePlotter. The three graph collections are then trimmed and appended only
 * on the plotter's dispatcher.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay.ViewportRestrictions;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace XProtocol.DetailView
{
    public partial class DV_MushroomStorageV102 : BaseDetailView
    {
        #region 변수 정의

        /// <summary>
        /// Border style used by UpdateStateCall when a cooling, heating or humidify state bit is
        /// set; loaded by Init from the "stateOnStyle" resource and null before Init runs.
        /// </summary>
        private Style stateOnStyle = null;
        /// <summary>
        /// Border style applied by UpdateStateCall when the state bit is clear, and by InitializeUI
        /// through UpdateState(…, false); loaded from the "stateOffStyle" resource.
        /// </summary>
        private Style stateOffStyle = null;

        /// <summary>
        /// Line colours for the three realtime graphs; index 0, 1 and 2 pair with rtgraph_col1,
        /// rtgraph_col2 and rtgraph_col3 in Init, so the order of both must stay aligned.
        /// </summary>
        private Color[] rt_colors = null;
        /// <summary>
        /// Points for the first realtime line, fed the temperature value from UpdateUI; oldest
        /// items sit at index 0 and newest at the end, which the trimming loop in
        /// UpdateRealtimeGraphCall relies on.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Points for the second realtime line, fed the humidity value; kept in step with
        /// rtgraph_col1 because all three collections get one item each per accepted update.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Points for the third realtime line, fed the raw CO₂ reading, which is not scaled by 0.1.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;

        /// <summary>
        /// Added to the bit-field register addresses 207, 212, 225, 226, 227, 288 and 300 before
        /// they are turned into byte positions; the 16-bit numeric reads and address 269 do not use
        /// it, and it is 0 here, so those reads use the listed addresses unchanged.
        /// </summary>
        private int nOffset = 0;

        #endregion

        #region 생성자 및 초기화

        /// <summary>
        /// Parameterless constructor leaves the inherited controller field unset; the power and
        /// forced-defrost handlers check for that and show an error, while the other setup handlers
        /// read controller.recent_data directly.
        /// </summary>
        public DV_MushroomStorageV102()
        {
            InitializeComponent();
            // Init is called after InitializeComponent because it needs the XAML-created Resources
            // dictionary and realtimePlotter.
            Init();
        }

        /// <summary>
        /// Constructor for a live controller: stores the controller that setup handlers read
        /// recent_data from, and shows the given name in the header text block before the graphs
        /// are built.
        /// </summary>
        public DV_MushroomStorageV102(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            // Runs last so that the header is already filled when the graphs and styles are set
            // up; Init itself does not touch controller.
            Init();
        }

        /// <summary>
        /// Loads the two state styles, fixes the three line colours, creates the three empty point
        /// collections and registers one line graph per collection, each drawn 2 units wide.
        /// </summary>
        private void Init()
        {
            // The "as" cast yields null instead of throwing if the resource key is missing or
            // holds something other than a Style, in which case UpdateStateCall would set a null
            // style.
            stateOnStyle = this.Resources["stateOnStyle"] as Style;
            stateOffStyle = this.Resources["stateOffStyle"] as Style;

            // Exactly three colours, one per plotted series; adding a series means growing this
            // array as well as adding a collection and a graph.
            rt_colors = new Color[3];
            rt_colors[0] = Color.FromRgb(255, 161, 0);
            rt_colors[1] = Color.FromRgb(75, 250, 6);
            rt_colors[2] = Color.FromRgb(0, 0, 255);

            // Each collection starts empty; CreateRealtimeGraphDataSource wraps the collection
            // object itself, so later Add and RemoveAt calls change what the plot enumerates.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            // Graph order is temperature, humidity, CO₂, the same order in which UpdateUI passes
            // temperValue, humidValue and co2Value to UpdateRealtimeGraph.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            // The CO₂ legend text is a literal rather than a Res2Str lookup, unlike the other two
            // series.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "CO₂");

        }

        #endregion

        #region controller 정보 조회후 UI 반영
        /// <summary>
        /// Decodes one register snapshot into every display element, then pushes the three live
        /// readings to the graph. Each 16-bit value is read by address through Util.CalAddress,
        /// scaled where the register holds tenths, formatted with a unit and passed to
        /// UpdateTextBlock. Bit-field registers are split into their two bytes through
        /// mGetConverterAddressPos and tested bit by bit. All writes go through base helpers, so
        /// the method can be called from a non-UI thread as long as those helpers marshal the call.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty buffer leaves every element showing its previous value; InitializeUI
            // is the path that blanks the view.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            byte[] b = new byte[2];
            Int16 nValue;
            UInt16 unValue;
            double dValue;
            // The three live readings get their own variables because dValue is reused for every
            // other scaled field, and these three are needed again at the end for the graph.
            double temperValue;
            double humidValue;
            double co2Value;
            string strValue;
            int pos = 0;


            #region [STATE 1]

            // mGetConverterAddressPos maps a register address to the byte position of that
            // register in data. The bit handlers further down treat the byte at pos+1 as bits
            // 0x01–0x80 of the register and the byte at pos as bits 0x100 and up. For example,
            // Remote is bit 256 in its handler and bit 0x01 of data[pos] here.
            pos = Util.CalAddress.mGetConverterAddressPos(207 + nOffset) + 1;
            // SetLEDForSystem gets the raw byte and one bit mask. For example, a byte 0x05 turns
            // on the masks 1 (FAN1) and 4 (COMP1) and leaves the other six off.
            SetLEDForSystem(data[pos], 1, imgOutputFan1);  // 출력 FAN1
            SetLEDForSystem(data[pos], 2, imgOutputSol1); // SOL1
            SetLEDForSystem(data[pos], 4, imgOutputComp1); // COMP1
            SetLEDForSystem(data[pos], 8, imgOutputHeater1);  // Heating1
            SetLEDForSystem(data[pos], 16, imgOutputDefrost1);  // 제상1
            SetLEDForSystem(data[pos], 32, imgOutputHumid);  // 가습
            SetLEDForSystem(data[pos], 64, imgOutputDoor); // DOOR
            SetLEDForSystem(data[pos], 128, imgOutputAlram); // Buzzer

            // Second byte of the same register 207, holding the upper group of output bits. Only
            // seven masks are tested here, so 0x80 of this byte is not shown.
            pos = Util.CalAddress.mGetConverterAddressPos(207 + nOffset);
            SetLEDForSystem(data[pos], 1, imgOutputFan2); // 출력 FAN2
            SetLEDForSystem(data[pos], 2, imgOutputSol2); // SOL2
            SetLEDForSystem(data[pos], 4, imgOutputComp2); // COMP2
            SetLEDForSystem(data[pos], 8, imgOutputHeater2); // Heating2
            SetLEDForSystem(data[pos], 16, imgOutputDefrost2); // 제상2
            SetLEDForSystem(data[pos], 32, imgOutputOA_EA1); // EA,OA1
            SetLEDForSystem(data[pos], 64, imgOutputOA_EA2); // EA,OA2

            #endregion

            #region Analog A1 Out

            // The four analog output registers are read unsigned and shown as whole percent with
            // no scaling, e.g. 75 → "75%". Their captions are set later from registers 296–299.
            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            strValue = string.Format("{0}%", unValue);
            UpdateTextBlock(txtAnalogA1Out, strValue);

            #endregion

            #region Analog A2 Out

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 209);
            strValue = string.Format("{0}%", unValue);
            UpdateTextBlock(txtAnalogA2Out, strValue);

            #endregion

            #region Analog A3 Out

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 210);
            strValue = string.Format("{0}%", unValue);
            UpdateTextBlock(txtAnalogA3Out, strValue);

            #endregion

            #region Analog A4 Out

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 211);
            strValue = string.Format("{0}%", unValue);
            UpdateTextBlock(txtAnalogA4Out, strValue);

            #endregion

            #region [STATE 2]

            // Register 212 carries the input contact states: fans, compressors and the LP/HP pairs
            // in the byte at pos+1, and the remote, door, RPS, SC and SH inputs in the byte at
            // pos.
            pos = Util.CalAddress.mGetConverterAddressPos(212 + nOffset) + 1;
            SetLEDForSystem(data[pos], 1, imgInputFan1);  // FAN1
            SetLEDForSystem(data[pos], 2, imgInputComp1);  // COMP1
            SetLEDForSystem(data[pos], 4, imgInputLP1);  // LP1
            SetLEDForSystem(data[pos], 8, imgInputHP1);  // HP1
            SetLEDForSystem(data[pos], 16, imgInputFan2);  // FAN2
            SetLEDForSystem(data[pos], 32, imgInputComp2);  // COMP2
            SetLEDForSystem(data[pos], 64, imgInputLP2);  // LP2
            SetLEDForSystem(data[pos], 128, imgInputHP2);  // HP2
            pos = Util.CalAddress.mGetConverterAddressPos(212 + nOffset);
            SetLEDForSystem(data[pos], 1, imgInputRemote);  // REMOTE
            SetLEDForSystem(data[pos], 2, imgInputDoor);  // DOOR
            SetLEDForSystem(data[pos], 4, imgInputRPS);  // RPS
            SetLEDForSystem(data[pos], 8, imgInputSC);  // SC
            SetLEDForSystem(data[pos], 16, imgInputSH);  // SH

            #endregion

            #region Temper 표시

            // Signed register in tenths of a degree: a raw value of 235 becomes 23.5 and shows as
            // "23.5℃", and -45 becomes "-4.5℃". The same scaled value is kept for the graph.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            temperValue = nValue * 0.1;
            strValue = string.Format("{0:F1}℃", temperValue);
            UpdateTextBlock(curTemper, strValue);

            #endregion

            #region Humid 표시

            // Humidity is also stored in tenths, e.g. 652 → "65.2%", and the scaled value feeds
            // the second graph line.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            humidValue = nValue * 0.1;
            strValue = string.Format("{0:F1}%", humidValue);
            UpdateTextBlock(curHumid, strValue);

            #endregion

            #region CO₂ 표시

            // CO₂ is read signed but kept unscaled, so 850 shows as "850PPM", and that raw number
            // is what the third graph line plots.
            co2Value = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
            strValue = string.Format("{0}PPM", co2Value);
            UpdateTextBlock(curCo2, strValue);

            #endregion

            #region 모니터링1 현재 Temper 표시

            // The three monitoring temperature registers 216–218 use the same tenths scaling;
            // their rows are hidden or shown later by the enable bits in register 288.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
            dValue = nValue * 0.1;
            strValue = string.Format("{0:F1}℃", dValue);
            UpdateTextBlock(curMoniterTem1, strValue);

            #endregion

            #region 모니터링2 현재 Temper 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
            dValue = nValue * 0.1;
            strValue = string.Format("{0:F1}℃", dValue);
            UpdateTextBlock(curMoniterTem2, strValue);

            #endregion

            #region 모니터링3 현재 Temper 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            dValue = nValue * 0.1;
            strValue = string.Format("{0:F1}℃", dValue);
            UpdateTextBlock(curMoniterTem3, strValue);

            #endregion

            #region Defrost Start Time 표시

            // Splits a minute count into hours and minutes once it reaches 60. For example, 135
            // gives 135/60 = 2 and 135%60 = 15, shown as 2 followed by the "hours" text and 15
            // followed by the "minute" text. Values below 60 show minutes only.
            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            if(unValue >= 60)
                strValue = string.Format("{0}{1} {2}{3}", unValue / 60, Res2Str("hours"), unValue % 60, Res2Str("minute"));
            else
                strValue = string.Format("{0}{1}", unValue, Res2Str("minute"));
            UpdateTextBlock(txtStartTimeDefrost, strValue);

            #endregion

            #region Defrost Stop Time 표시

            // Same split as above but labelled one unit finer: 75 becomes 1 with the "minute" text
            // and 15 with the "sec" text, and values under 60 show seconds only.
            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
            if(unValue >= 60)
                strValue = string.Format("{0}{1} {2}{3}", unValue / 60, Res2Str("minute"), unValue % 60, Res2Str("sec"));
            else
                strValue = string.Format("{0}{1}", unValue, Res2Str("sec"));
            UpdateTextBlock(txtStopTimeDefrost, strValue);

            #endregion

            #region [STATE 3]

            // Register 225 mixes power and mode state. In the byte at pos+1, bit 0x01 drives the
            // power button, 0x02 remote power, 0x08 current power, and 0x10, 0x20 and 0x40 switch
            // the cooling, heating and humidify borders.
            pos = Util.CalAddress.mGetConverterAddressPos(225 + nOffset) + 1;
            SetImagePowerButton(imgPower, data[pos], 1);  // 전원 On/Off
            // Each masked test collapses to a bool, so UpdateState only chooses between the on and
            // off styles for the border.
            UpdateState(bdCooing, (data[pos] & 0x10) > 0);
            UpdateState(bdHeating, (data[pos] & 0x20) > 0);
            UpdateState(bdHumid, (data[pos] & 0x40) > 0);
            SetLEDForSystem(data[pos], 2, imgSystemRemotePower);  // Remote Power 
            SetLEDForSystem(data[pos], 8, imgSystemCurrentPower);  // Current Power
            // The byte at pos of register 225 holds forced defrost at bit 0x01. The
            // imgForcedDefrost handler writes 0x100 to the same register, which lands on this
            // byte.
            pos = Util.CalAddress.mGetConverterAddressPos(225 + nOffset);
            SetImageDefrostButton(imgForcedDefrost, data[pos], 1);  // Forced 제상
            SetLEDForSystem(data[pos], 1, imgSystemDefrost);  // 제상
            SetLEDForSystem(data[pos], 4, imgSystemNightMode);  // Night Mod

            #endregion

            #region [STATE 4]

            // Warning bits go through SetLEDForWarning rather than SetLEDForSystem. Register 226
            // holds alarm flags in the byte at pos+1 and per-sensor/fan/compressor/LP/HP faults in
            // the byte at pos.
            pos = Util.CalAddress.mGetConverterAddressPos(226 + nOffset) + 1;
            SetLEDForWarning(data[pos], 1, imgWarnHiTemper);
            SetLEDForWarning(data[pos], 2, imgWarnLowTemper);
            SetLEDForWarning(data[pos], 4, imgWarnHiHumid);
            SetLEDForWarning(data[pos], 8, imgWarnLowHumid);
            SetLEDForWarning(data[pos], 16, imgWarnTemperSensor);
            SetLEDForWarning(data[pos], 32, imgWarnHumidSensor);
            SetLEDForWarning(data[pos], 64, imgWarnCo2);
            // In this byte, bit 0x08 is not tested; the masks jump from 0x04 (sensor 3) to 0x10
            // (fan 1).
            pos = Util.CalAddress.mGetConverterAddressPos(226 + nOffset);
            SetLEDForWarning(data[pos], 0x01, imgWarnSenser1);
            SetLEDForWarning(data[pos], 0x02, imgWarnSenser2);
            SetLEDForWarning(data[pos], 0x04, imgWarnSenser3);
            SetLEDForWarning(data[pos], 0x10, imgWarnFan1);
            SetLEDForWarning(data[pos], 0x20, imgWarnComp1);
            SetLEDForWarning(data[pos], 0x40, imgWarnLP1);
            SetLEDForWarning(data[pos], 0x80, imgWarnHP1);
            // Register 227 continues the warning list: the second fan/compressor/LP/HP group and
            // the RPS, SC and SH faults in the byte at pos+1.
            pos = Util.CalAddress.mGetConverterAddressPos(227 + nOffset) + 1;
            SetLEDForWarning(data[pos], 0x01, imgWarnFan2);
            SetLEDForWarning(data[pos], 0x02, imgWarnComp2);
            SetLEDForWarning(data[pos], 0x04, imgWarnLP2);
            SetLEDForWarning(data[pos], 0x08, imgWarnHP2);
            SetLEDForWarning(data[pos], 0x10, imgWarnRPS);
            SetLEDForWarning(data[pos], 0x20, imgWarnSC);
            SetLEDForWarning(data[pos], 0x40, imgWarnSH);
            // Only the lowest two bits of this byte are tested, for the LP1 and LP2 unstable
            // warnings.
            pos = Util.CalAddress.mGetConverterAddressPos(227 + nOffset);
            SetLEDForWarning(data[pos], 0x01, imgWarnLP1Unstable);
            SetLEDForWarning(data[pos], 0x02, imgWarnLP2Unstable);

            #endregion

            #region [Setup 1]

            #region Setup Temper

            // Setup values from 229 onward are the controller's stored settings; the setup
            // handlers below edit the same addresses with a scale of 10 for the tenths-based ones,
            // so a displayed 23.5 matches a stored 235.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
            dValue = nValue * 0.1;
            strValue = string.Format("{0:F1}℃", dValue);
            UpdateTextBlock(txtSetupTemper, strValue);

            #endregion

            #region Setup Humid

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            dValue = nValue * 0.1;
            strValue = string.Format("{0:F1}%", dValue);
            UpdateTextBlock(txtSetupHumid, strValue);

            #endregion

            #region Setup CO₂

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
            // The CO₂ setpoint is shown unscaled, and its handler uses a scale of 1.0 for the same
            // register.
            strValue = string.Format("{0}PPM", nValue);
            UpdateTextBlock(txtSetupCo2, strValue);

            #endregion

            #region Setup 송풍기 Type

            // Zero shows the "manual" text, and any non-zero value shows "auto", the same two
            // choices the air-blow handler offers as list values 0 and 1.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
            if(nValue == 0)
                strValue = Res2Str("manual");
            else
                strValue = Res2Str("auto");
            UpdateTextBlock(txtSetupAirblowType, strValue);

            #endregion

            #region Repeat Run Time/Stop Time 표시

            // Registers 233–235 belong together: a used/unused switch, then repeat run and stop
            // durations in minutes, shown as-is.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 233);
            if(nValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = Res2Str("used");
            UpdateTextBlock(txtSetupRepeatTimeOP, strValue);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            strValue = string.Format("{0}{1}", nValue, Res2Str("minute"));
            UpdateTextBlock(txtSetupRepeatTime, strValue);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
            strValue = string.Format("{0}{1}", nValue, Res2Str("minute"));
            UpdateTextBlock(txSetupRepeatStop, strValue);

            #endregion

            #region Cooling Control Setup Deviation 표시

            // Control deviations 236–238 are tenths, e.g. 15 → 1.5; the handlers accept 0.1 to
            // 20.0 with scale 10.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            dValue = nValue * 0.1;
            strValue = string.Format("{0:F1}℃", dValue);
            UpdateTextBlock(txtSetupCoolingDeviation, strValue);

            #endregion

            #region Heating Control Setup Deviation 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
            dValue = nValue * 0.1;
            strValue = string.Format("{0:F1}℃", dValue);
            UpdateTextBlock(txtSetupHeatingDeviation, strValue);

            #endregion

            #region Humidify Control Setup Deviation 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 238);
            dValue = nValue * 0.1;
            strValue = string.Format("{0:F1}℃", dValue);
            UpdateTextBlock(txtSetupHumidifyDeviation, strValue);

            #endregion

            #region Co₂ Control Setup Deviation 표시

            // CO₂ deviation is unscaled, matching the 1–300 range and 1.0 scale in its handler.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 239);
            strValue = string.Format("{0}PPM", nValue);
            UpdateTextBlock(txtSetupCo2Deviation, strValue);

            #endregion

            #region Night Mode Enable 표시

            // Night mode spans registers 240–244: enable flag, temperature and humidity in tenths,
            // then start and stop hours as plain integers.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 240);
            if(nValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = Res2Str("used");
            UpdateTextBlock(txtSetupbtnSetupNightModeEnable, strValue);

            #endregion

            #region Night Mode Temper 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 241);
            dValue = nValue * 0.1;
            strValue = string.Format("{0:F1}℃", dValue);
            UpdateTextBlock(txtSetupbtnSetupNightModeTemp, strValue);

            #endregion

            #region Night Mode Humid 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 242);
            dValue = nValue * 0.1;
            strValue = string.Format("{0:F1}%", dValue);
            UpdateTextBlock(txtSetupbtnSetupNightModeHumid, strValue);

            #endregion

            #region Night Mode Start Time 표시

            // Start and stop are whole hours; the handlers limit them to 0–23 and 1–24.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 243);
            strValue = string.Format("{0}{1}", nValue, Res2Str("hour"));
            UpdateTextBlock(txtSetupbtnSetupNightModeStart, strValue);

            #endregion

            #region Night Mode Stop Time 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 244);
            strValue = string.Format("{0}{1}", nValue, Res2Str("hour"));
            UpdateTextBlock(txtSetupbtnSetupNightModeStop, strValue);

            #endregion

            #region Fan Mode Type 표시

            // Fan mode 0 is cooling and 1 is heating; any other value, including negatives, falls
            // through to the constant-temperature text. The handler offers only 0, 1 and 2.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 245);
            if(nValue == 0)
                strValue = Res2Str("cooling_mode");
            else if(nValue == 1)
                strValue = Res2Str("heating_mode");
            else
                strValue = Res2Str("constant_temp_mode");
            UpdateTextBlock(txtSetupFanMode, strValue);

            #endregion

            #region Fan Min 표시

            // Fan speed limits 246–249 are plain percentages in the 0–100 range enforced by their
            // handlers.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 246);
            strValue = string.Format("{0}%", nValue);
            UpdateTextBlock(txtSetupFanMin, strValue);

            #endregion

            #region Fan Max 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 247);
            strValue = string.Format("{0}%", nValue);
            UpdateTextBlock(txtSetupFanMax, strValue);

            #endregion

            #region Fan Night Min 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 248);
            strValue = string.Format("{0}%", nValue);
            UpdateTextBlock(txtSetupFanNightMin, strValue);

            #endregion

            #region Fan Night Max 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 249);
            strValue = string.Format("{0}%", nValue);
            UpdateTextBlock(txtSetupFanNightMax, strValue);

            #endregion

            #region Power Cut Return 표시

            // Registers 250–255 use 0 as the "unused" marker and otherwise hold seconds; the
            // matching handlers pass 0 and the "unused" text as the special value, so the dialog
            // and this display agree.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 250);
            if(nValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", nValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerCutReturn, strValue);

            #endregion

            #region Stop Delay 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 251);
            if(nValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", nValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, strValue);

            #endregion

            #region Cooling Delay 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 252);
            if(nValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", nValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, strValue);

            #endregion

            #region Heating Delay 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 253);
            if(nValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", nValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, strValue);

            #endregion

            #region Humid Delay 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            if(nValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", nValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumiDelay, strValue);

            #endregion

            #region Pump Down 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            if(nValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", nValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, strValue);

            #endregion

            #region Comp Select 표시

            // Compressor selection: 0 is unused, 1 and 2 pick one compressor, and 3 joins both
            // names with a comma, mirroring list values 0–3 in btnSetupCompSel_Click.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if(nValue == 0)
                strValue = Res2Str("unused");
            else if(nValue == 1)
                strValue = Res2Str("comp1");
            else if(nValue == 2)
                strValue = Res2Str("comp2");
            else if(nValue == 3)
                strValue = string.Format("{0},{1}", Res2Str("comp1"), Res2Str("comp2"));
            UpdateTextBlock(txtSetupCompSel, strValue);

            #endregion

            #region Comp Select FIFO/TANDEM 표시

            // Read unsigned; 0 shows FIFO and every other value shows Tandem.
            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 257);
            if(unValue == 0)
                strValue = "FIFO";
            else
                strValue = "Tandem";
            UpdateTextBlock(txtSetupCompSW, strValue);

            #endregion

            #region Heating Select 표시

            // Heater selection follows the same 0–3 scheme as compressor selection, with 3 listing
            // both heaters.
            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 258);
            if(unValue == 0)
                strValue = Res2Str("unused");
            else if(unValue == 1)
                strValue = Res2Str("heating1");
            else if(unValue == 2)
                strValue = Res2Str("heating2");
            else if(unValue == 3)
                strValue = string.Format("{0},{1}", Res2Str("heating1"), Res2Str("heating2"));
            UpdateTextBlock(txtSetupHeatingSel, strValue);

            #endregion

            #region Heating Select FIFO/TANDEM 표시

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 259);
            if(unValue == 0)
                strValue = "FIFO";
            else
                strValue = "Tandem";
            UpdateTextBlock(txtSetupHeatingSW, strValue);

            #endregion

            #region Humid Control Enable 표시

            // Registers 260 and 261 are plain on/off flags: 0 shows "unused" and anything else
            // shows "used".
            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 260);
            if(unValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = Res2Str("used");
            UpdateTextBlock(txtSetupEnableHumid, strValue);

            #endregion

            #region Humid In Cooling 표시

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
            if(unValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = Res2Str("used");
            UpdateTextBlock(txtSetupHumiInCooling, strValue);

            #endregion

            #region Defrosting 표시

            // Defrost mode 0, 1 or 2 selects unused, cycle or compressor-run-time, the same three
            // entries as in btnSetupDefrosting_Click.
            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);
            if(unValue == 0)
                strValue = Res2Str("unused");
            else if(unValue == 1)
                strValue = Res2Str("cycle");
            else if(unValue == 2)
                strValue = Res2Str("comp_run_time");
            UpdateTextBlock(txtSetupDefrosting, strValue);

            #endregion

            #region Defrost Type 표시

            // Defrost type 0 is natural and 1 is heater; any value from 2 up shows "mix".
            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            if(unValue == 0)
                strValue = Res2Str("natural");
            else if(unValue == 1)
                strValue = Res2Str("heater");
            else
                strValue = Res2Str("mix");
            UpdateTextBlock(txtSetupDefrostType, strValue);

            #endregion

            #region Defrost Start Time 표시

            // Defrost start time is stored in hours and defrost time (265) in minutes, both
            // unsigned and unscaled.
            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            strValue = string.Format("{0}{1}", unValue, Res2Str("hours"));
            UpdateTextBlock(txtSetupDefrostStartTime, strValue);

            #endregion

            #region Defrost Time 표시

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 265);
            strValue = string.Format("{0}{1}", unValue, Res2Str("minute"));
            UpdateTextBlock(txtSetupDefrostTime, strValue);

            #endregion

            #region Air blow Delay 표시

            // Air-blow delay and defrost cooling delay use 0 as "unused", like registers 250–255.
            // The high-temperature alarm time below uses the same 0 marker but counts minutes.
            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 266);
            if(unValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", unValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupDefrostAirblowDelay, strValue);

            #endregion

            #region Defrost Cooling Delay 표시

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 267);
            if(unValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", unValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupDefrostCoolingDelay, strValue);

            #endregion

            #region Defrost High Temper Alarm 표시

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            if(unValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", unValue, Res2Str("minute"));
            UpdateTextBlock(txtSetupDefrostHighTemperAlarm, strValue);

            #endregion

            #region Contact Input Setup 표시

            // Register 269 holds one normally-open/normally-closed flag per contact input: a set
            // bit shows "N.C" and a clear bit "N.O". The byte at pos+1 covers fans, compressors,
            // LP and HP, matching handler bit values 1–128.
            pos = Util.CalAddress.mGetConverterAddressPos(269) + 1;
            if((data[pos] & 0x1) > 0)
                UpdateTextBlock(txtSetupContctInputFan1, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputFan1, "N.O");
            if((data[pos] & 0x2) > 0)
                UpdateTextBlock(txtSetupContctInputComp1, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputComp1, "N.O");
            if((data[pos] & 0x4) > 0)
                UpdateTextBlock(txtSetupContctInputLP1, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputLP1, "N.O");
            if((data[pos] & 0x8) > 0)
                UpdateTextBlock(txtSetupContctInputHP1, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputHP1, "N.O");
            if((data[pos] & 0x10) > 0)
                UpdateTextBlock(txtSetupContctInputFan2, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputFan2, "N.O");
            if((data[pos] & 0x20) > 0)
                UpdateTextBlock(txtSetupContctInputComp2, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputComp2, "N.O");
            if((data[pos] & 0x40) > 0)
                UpdateTextBlock(txtSetupContctInputLP2, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputLP2, "N.O");
            if((data[pos] & 0x80) > 0)
                UpdateTextBlock(txtSetupContctInputHP2, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputHP2, "N.O");
            // The byte at pos covers remote, door, RPS, SC and SH, which the handlers address as
            // bit values 256 to 4096 of the same register.
            pos = Util.CalAddress.mGetConverterAddressPos(269);
            if((data[pos] & 0x1) > 0)
                UpdateTextBlock(txtSetupContctInputRemote, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputRemote, "N.O");
            if((data[pos] & 0x2) > 0)
                UpdateTextBlock(txtSetupContctInputDoor, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputDoor, "N.O");
            if((data[pos] & 0x4) > 0)
                UpdateTextBlock(txtSetupContctInputRPS, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputRPS, "N.O");
            if((data[pos] & 0x8) > 0)
                UpdateTextBlock(txtSetupContctInputSC, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputSC, "N.O");
            if((data[pos] & 0x10) > 0)
                UpdateTextBlock(txtSetupContctInputSH, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputSH, "N.O");

            #endregion

            #region Contact Input Setup Time 표시

            // Registers 270–282 hold one delay per contact input, in the same order as the bits of
            // 269 (fan1, comp1, LP1, HP1, fan2, comp2, LP2, HP2, remote, door, RPS, SC, SH). 0
            // means "unused", otherwise the value is seconds.
            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 270);
            if(unValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", unValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputFan1Time, strValue);

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
            if(unValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", unValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputComp1Time, strValue);

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 272);
            if(unValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", unValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputLP1Time, strValue);

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 273);
            if(unValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", unValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputHP1Time, strValue);

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 274);
            if(unValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", unValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputFan2Time, strValue);

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 275);
            if(unValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", unValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputComp2Time, strValue);

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 276);
            if(unValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", unValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputLP2Time, strValue);

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 277);
            if(unValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", unValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputHP2Time, strValue);

            // Remote input time shares the format of the others, but its handler accepts up to 600
            // seconds instead of 250.
            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 278);
            if(unValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", unValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputRemoteTime, strValue);

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            if(unValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", unValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputDoorTime, strValue);

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 280);
            if(unValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", unValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputRPSTime, strValue);

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 281);
            if(unValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", unValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputSCTime, strValue);

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 282);
            if(unValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", unValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputSHTime, strValue);

            #endregion
            #endregion

            #region [Setup 2]

            #region High Temper 표시

            // -201 is the "unused" marker for the temperature alarm limits. Scaled, it would read
            // -20.1℃, just below the -20.0 minimum the handler allows, so it cannot collide with a
            // real setting. Every other value is shown in tenths.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 283);
            if(nValue == -201)
                strValue = Res2Str("unused");
            else
            {
                dValue = nValue * 0.1;
                strValue = string.Format("{0:F1}℃", dValue);
            }
            UpdateTextBlock(txtSetupHighTemper, strValue);

            #endregion

            #region Low Temper 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
            if(nValue == -201)
                strValue = Res2Str("unused");
            else
            {
                dValue = nValue * 0.1;
                strValue = string.Format("{0:F1}℃", dValue);
            }
            UpdateTextBlock(txtSetupLowTemper, strValue);

            #endregion

            #region High Humid 표시

            // The humidity alarm limits use -1 as the "unused" marker, which would read -0.1%,
            // just below the handler's 0.0 minimum.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 285);
            if(nValue == -1)
                strValue = Res2Str("unused");
            else
            {
                dValue = nValue * 0.1;
                strValue = string.Format("{0:F1}%", dValue);
            }
            UpdateTextBlock(txtSetupHighHumid, strValue);

            #endregion

            #region Low Humid 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 286);
            if(nValue == -1)
                strValue = Res2Str("unused");
            else
            {
                dValue = nValue * 0.1;
                strValue = string.Format("{0:F1}%", dValue);
            }
            UpdateTextBlock(txtSetupLowHumid, strValue);

            #endregion

            #region LP Unstable 표시

            // LP unstable count: 0 means unused, otherwise a plain count that the handler limits
            // to 1–20.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 287);
            if(nValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", nValue, Res2Str("count"));
            UpdateTextBlock(txSetupLPUnstable, strValue);

            #endregion

            #region 센서 감지 On/Off 표시

            // Register 288 bits 0x01, 0x02 and 0x04 enable monitoring sensors 1–3. Each bit also
            // sets the matching grid row to 45 pixels or collapses it to 0, so the live
            // temperature line of a disabled sensor disappears from the layout.
            pos = Util.CalAddress.mGetConverterAddressPos(288 + nOffset) + 1;
            if((data[pos] & 0x1) > 0)
            {
                strValue = Res2Str("used");
                SetRowDefinitionHeight(MonitorSensorRow1, 45, GridUnitType.Pixel);
            }
            else
            {
                strValue = Res2Str("unused");
                SetRowDefinitionHeight(MonitorSensorRow1, 0, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupEnableMonitorSen1, strValue);
            if((data[pos] & 0x2) > 0)
            {
                strValue = Res2Str("used");
                SetRowDefinitionHeight(MonitorSensorRow2, 45, GridUnitType.Pixel);
            }
            else
            {
                strValue = Res2Str("unused");
                SetRowDefinitionHeight(MonitorSensorRow2, 0, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupEnableMonitorSen2, strValue);
            if((data[pos] & 0x4) > 0)
            {
                strValue = Res2Str("used");
                SetRowDefinitionHeight(MonitorSensorRow3, 45, GridUnitType.Pixel);
            }
            else
            {
                strValue = Res2Str("unused");
                SetRowDefinitionHeight(MonitorSensorRow3, 0, GridUnitType.Pixel);
            }
            UpdateTextBlock(txtSetupEnableMonitorSen3, strValue);

            #endregion

            #region Temper Calibration 표시

            // Calibration offsets are signed. Temperature and humidity are in tenths (e.g. -15 →
            // -1.5℃), while CO₂ calibration (291) is a plain signed PPM value.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 289);
            dValue = nValue * 0.1;
            strValue = string.Format("{0:F1}℃", dValue);
            UpdateTextBlock(txtSetupTemperCal, strValue);

            #endregion

            #region Humid Calibration 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 290);
            dValue = nValue * 0.1;
            strValue = string.Format("{0:F1}%", dValue);
            UpdateTextBlock(txtSetupHumiCal, strValue);

            #endregion

            #region CO₂ Calibration 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 291);
            strValue = string.Format("{0}PPM", nValue);
            UpdateTextBlock(txtSetupCO2Cal, strValue);

            #endregion

            #region Monitoring Sensor Temper Calibration 표시

            // The monitoring sensor offsets 292–294 follow the same signed tenths rule as the main
            // temperature calibration.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 292);
            dValue = nValue * 0.1;
            strValue = string.Format("{0:F1}℃", dValue);
            UpdateTextBlock(txtSetupMonitorSenCal1, strValue);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 293);
            dValue = nValue * 0.1;
            strValue = string.Format("{0:F1}℃", dValue);
            UpdateTextBlock(txtSetupMonitorSenCal2, strValue);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 294);
            dValue = nValue * 0.1;
            strValue = string.Format("{0:F1}℃", dValue);
            UpdateTextBlock(txtSetupMonitorSenCal3, strValue);

            #endregion

            #region AO Output Setup 표시

            // Each AO source register (296–299) is turned into a label by UIupdateForAOselect.
            // That label is written both to the setup field and to the caption above the matching
            // live analog output read from 208–211.
            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 296);
            strValue = UIupdateForAOselect(unValue);
            UpdateTextBlock(txtSetupAO1Output, strValue);
            UpdateTextBlock(txtTitleAnalogA1Out, strValue);

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 297);
            strValue = UIupdateForAOselect(unValue);
            UpdateTextBlock(txtSetupAO2Output, strValue);
            UpdateTextBlock(txtTitleAnalogA2Out, strValue);

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 298);
            strValue = UIupdateForAOselect(unValue);
            UpdateTextBlock(txtSetupAO3Output, strValue);
            UpdateTextBlock(txtTitleAnalogA3Out, strValue);

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 299);
            strValue = UIupdateForAOselect(unValue);
            UpdateTextBlock(txtSetupAO4Output, strValue);
            UpdateTextBlock(txtTitleAnalogA4Out, strValue);

            #endregion

            #region AO Output Direction 표시

            // Register 300 holds one direction bit per analog output, using masks 1, 2, 4 and 8 of
            // the byte at pos+1. A clear bit shows "direct" and a set bit "reverse".
            pos = Util.CalAddress.mGetConverterAddressPos(300 + nOffset) + 1;
            if((data[pos] & 1) == 0)
                UpdateTextBlock(txtSetupAO1Direction, Res2Str("direct"));
            else
                UpdateTextBlock(txtSetupAO1Direction, Res2Str("reverse"));
            if((data[pos] & 2) == 0)
                UpdateTextBlock(txtSetupAO2Direction, Res2Str("direct"));
            else
                UpdateTextBlock(txtSetupAO2Direction, Res2Str("reverse"));
            if((data[pos] & 4) == 0)
                UpdateTextBlock(txtSetupAO3Direction, Res2Str("direct"));
            else
                UpdateTextBlock(txtSetupAO3Direction, Res2Str("reverse"));
            if((data[pos] & 8) == 0)
                UpdateTextBlock(txtSetupAO4Direction, Res2Str("direct"));
            else
                UpdateTextBlock(txtSetupAO4Direction, Res2Str("reverse"));
            

            #endregion

            #region AO Output Correction 표시

            // AO corrections are signed whole percents, matching the scale of 1 in their handlers,
            // so -5 shows "-5%".
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 301);
            strValue = string.Format("{0}%", nValue);
            UpdateTextBlock(txtSetupAO1Correction, strValue);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 302);
            strValue = string.Format("{0}%", nValue);
            UpdateTextBlock(txtSetupAO2Correction, strValue);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 303);
            strValue = string.Format("{0}%", nValue);
            UpdateTextBlock(txtSetupAO3Correction, strValue);

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 304);
            strValue = string.Format("{0}%", nValue);
            UpdateTextBlock(txtSetupAO4Correction, strValue);

            #endregion

            #region CO₂ Upper Limit 표시

            // The CO₂ upper and lower limits are plain integers formatted with "%", matching the
            // "%" unit their handlers pass.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 305);
            strValue = string.Format("{0}%", nValue);
            UpdateTextBlock(txtSetupCO2UpperLimit, strValue);

            #endregion

            #region CO₂ Lower Limit 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 306);
            strValue = string.Format("{0}%", nValue);
            UpdateTextBlock(txtSetupCO2LowerLimit, strValue);

            #endregion

            #region Record Upper Limit 표시

            // Record limits 307–310 are tenths-based and 311–312 are unscaled PPM; the handlers
            // use scale 10 and 1 to match.
            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 307);
            dValue = nValue * 0.1;
            strValue = string.Format("{0:F1}℃", dValue);
            UpdateTextBlock(txtSetupRecordTempUpperLimit, strValue);

            #endregion

            #region Record Lower Limit 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 308);
            dValue = nValue * 0.1;
            strValue = string.Format("{0:F1}℃", dValue);
            UpdateTextBlock(txtSetupRecordTempLowerLimit, strValue);

            #endregion

            #region Record Humid Upper Limit 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 309);
            dValue = nValue * 0.1;
            strValue = string.Format("{0:F1}%", dValue);
            UpdateTextBlock(txtSetupRecordHumidUpperLimit, strValue);

            #endregion

            #region Record Humid Lower Limit 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 310);
            dValue = nValue * 0.1;
            strValue = string.Format("{0:F1}%", dValue);
            UpdateTextBlock(txtSetupRecordHumidLowerLimit, strValue);

            #endregion

            #region Record CO₂ Upper Limit 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 311);
            strValue = string.Format("{0}PPM", nValue);
            UpdateTextBlock(txtSetupRecordCO2UpperLimit, strValue);

            #endregion

            #region Record CO₂ Lower Limit 표시

            nValue = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            strValue = string.Format("{0}PPM", nValue);
            UpdateTextBlock(txtSetupRecordCO2LowerLimit, strValue);

            #endregion


            #region Fan 1 Time 표시

            // Accumulated run times 313–320 are unsigned hours, so they range from 0 to 65535
            // hours and never show negative.
            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 313);
            strValue = string.Format("{0}{1}", unValue, Res2Str("hours"));
            UpdateTextBlock(txtFan1AccumTime, strValue);
            #endregion

            #region Comp 1 On Time 표시

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 314);
            strValue = string.Format("{0}{1}", unValue, Res2Str("hours"));
            UpdateTextBlock(txtComp1AccumTime, strValue);
            #endregion

            #region 가열 1 On Time 표시

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 315);
            strValue = string.Format("{0}{1}", unValue, Res2Str("hours"));
            UpdateTextBlock(txtHeating1AccumTime, strValue);
            #endregion

            #region 제상 1 On Time 표시

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 316);
            strValue = string.Format("{0}{1}", unValue, Res2Str("hours"));
            UpdateTextBlock(txtDefrost1AccumTime, strValue);
            #endregion

            #region FAN 2 On Time 표시

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 317);
            strValue = string.Format("{0}{1}", unValue, Res2Str("hours"));
            UpdateTextBlock(txtFan2AccumTime, strValue);
            #endregion

            #region Comp 2 On Time 표시

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
            strValue = string.Format("{0}{1}", unValue, Res2Str("hours"));
            UpdateTextBlock(txtComp2AccumTime, strValue);
            #endregion

            #region 가열 2 On Time 표시

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
            strValue = string.Format("{0}{1}", unValue, Res2Str("hours"));
            UpdateTextBlock(txtHeating2AccumTime, strValue);
            #endregion

            #region 제상 2 On Time 표시

            unValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 320);
            strValue = string.Format("{0}{1}", unValue, Res2Str("hours"));
            UpdateTextBlock(txtDefrost2AccumTime, strValue);
            #endregion

            #endregion

            #region Realtiem Graph Update
            // Sends the temperature, humidity and raw CO₂ values read above to the graph. The call
            // queues the append on the plotter's dispatcher rather than running it here.
            UpdateRealtimeGraph(temperValue, humidValue, co2Value);
            #endregion
        }
        #endregion

        #region Setup Handler

        /// <summary>
        /// Setup handlers share one pattern: build a range hint string, then pass the unit,
        /// register address, scale factor and numeric limits to a base-class dialog helper. Scale
        /// 10.0 here lets a value typed in degrees correspond to the tenths stored at 229.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));

            SetupControllerValue(sender, "℃", 229, 10.0, strRange, -20.0, 80.0);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));

            SetupControllerValue(sender, "%", 230, 10.0, strRange, 0.0, 100.0);
        }

        /// <summary>
        /// CO₂ uses scale 1.0 because register 231 stores whole PPM, as shown in UpdateUI.
        /// </summary>
        private void btnSetupCo2_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0~3000PPM", Res2Str("range"));

            SetupControllerValue(sender, "PPM", 231, 1.0, strRange, 0.0, 3000.0);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));

            SetupControllerValue(sender, "℃", 236, 10.0, strRange, 0.1, 20.0);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));

            SetupControllerValue(sender, "℃", 237, 10.0, strRange, 0.1, 20.0);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~20.0%", Res2Str("range"));

            SetupControllerValue(sender, "%", 238, 10.0, strRange, 0.1, 20.0);
        }

        private void btnSetupCo2Deviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~300PPM", Res2Str("range"));

            // The minimum is 1, not 0, so a zero CO₂ deviation is outside the accepted range.
            SetupControllerValue(sender, "PPM", 239, 1.0, strRange, 1, 300.0);
        }

        /// <summary>
        /// List-style setups pass the current raw value from recent_data (address 245 → index 45)
        /// so the dialog can preselect it. The list keys 0–2 match the values UpdateUI decodes for
        /// this register.
        /// </summary>
        private void btnSetupFanMode_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 245;

            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling_mode"));
            items.Add(1, Res2Str("heating_mode"));
            items.Add(2, Res2Str("constant_temp_mode"));

            // The dialog title is built by concatenating two resource texts instead of reading the
            // button caption.
            SetupControllerListValue(Res2Str("fan") + Res2Str("set_mode"), controller.recent_data[address - 200], address, false, items);
        }


        /// <summary>
        /// The four fan limit handlers differ only in address (246–249); all use scale 1 and 0–100.
        /// </summary>
        private void btnSetupFanMin_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0~100.%", Res2Str("range"));

            SetupControllerValue(sender, "%", 246, 1.0, strRange, 0.0, 100.0);
        }

        private void btnSetupFanMax_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0~100.%", Res2Str("range"));

            SetupControllerValue(sender, "%", 247, 1.0, strRange, 0.0, 100.0);
        }

        private void btnSetupFanNightMin_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0~100.%", Res2Str("range"));

            SetupControllerValue(sender, "%", 248, 1.0, strRange, 0.0, 100.0);
        }

        private void btnSetupFanNightMax_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0~100.%", Res2Str("range"));

            SetupControllerValue(sender, "%", 249, 1.0, strRange, 0.0, 100.0);
        }

        /// <summary>
        /// Uses BtnTitleReturn, so the dialog title comes from the clicked button's caption; if the
        /// caption is not laid out as that method expects, the title is an empty string.
        /// </summary>
        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 232;

            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[address - 200], address, false, items);
        }

        private void btnSetupRepeatTimeOP_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 233;

            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("air_blow") + Res2Str("repeat_run_switching_op"), controller.recent_data[address - 200], address, false, items);
        }

        /// <summary>
        /// Repeat run and stop durations (234, 235) accept 1–360 minutes at scale 1.
        /// </summary>
        private void btnSetupRepeatTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~360 {1}", Res2Str("range"), Res2Str("minute"));

            SetupControllerValue(sender, Res2Str("minute"), 234, 1.0, strRange, 1.0, 360.0);
        }

        private void btnSetupRepeatStop_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~360 {1}", Res2Str("range"), Res2Str("minute"));

            SetupControllerValue(sender, Res2Str("minute"), 235, 1.0, strRange, 1.0, 360.0);
        }

        private void btnSetupNightModeEnable_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 240;

            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[address - 200], address, false, items);
        }

        private void btnSetupNightModeTemp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));

            SetupControllerValue(sender, "℃", 241, 10.0, strRange, -20.0, 80.0);
        }

        private void btnSetupNightModeHumid_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));

            SetupControllerValue(sender, "%", 242, 10.0, strRange, 0.0, 100.0);
        }

        /// <summary>
        /// Start hour may be 0 while stop hour starts at 1, so a start of 0 and a stop of 24 covers
        /// a whole day.
        /// </summary>
        private void btnSetupNightModeStart_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0~23 {1}", Res2Str("range"), Res2Str("hour"));

            SetupControllerValue(sender, Res2Str("hour"), 243, 1.0, strRange, 0.0, 23.0);
        }

        private void btnSetupNightModeStop_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~24 {1}", Res2Str("range"), Res2Str("hour"));

            SetupControllerValue(sender, Res2Str("hour"), 244, 1.0, strRange, 1.0, 24.0);
        }

        /// <summary>
        /// The _SingleMatchedValue variant adds a special value (0) with its own label ("unused")
        /// and a flag for whether the register currently holds it. recent_data[50] is register 250,
        /// following the minus-200 indexing.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, strRange, 0.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            // Same call shape as above for register 251, with recent_data[51] telling the helper
            // whether the stop delay is currently unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, strRange, 0.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }
        
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 255, 1, strRange, 0.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, strRange, 0.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, strRange, 0.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1, strRange, 0.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        /// <summary>
        /// Unlike the fan-mode and air-blow lists, the defrost lists pass true as the fourth
        /// argument of SetupControllerListValue.
        /// </summary>
        private void btnSetupDefrosting_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 262;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cycle"));
            items.Add(2, Res2Str("comp_run_time"));

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 263;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("mix"));

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Defrost start and defrost duration go through ParameterSetupControllerValue rather than
        /// SetupControllerValue, with hour and minute units and no "unused" special value.
        /// </summary>
        private void btnSetupDefrostStartTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~24 {1}", Res2Str("range"), Res2Str("hour"));

            ParameterSetupControllerValue(sender, Res2Str("hour"), 264, 1.0, strRange, 1.0, 24.0);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~200 {1}", Res2Str("range"), Res2Str("minute"));

            ParameterSetupControllerValue(sender, Res2Str("minute"), 265, 1.0, strRange, 1.0, 200.0);
        }

        /// <summary>
        /// Defrost air-blow delay (266) and defrost cooling delay (267) accept up to 360 seconds
        /// and keep 0 as the "unused" value, checked through recent_data[66] and [67].
        /// </summary>
        private void btnSetupDefrostAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 266, 1, strRange, 0.0, 360.0, true, 0, Res2Str("unused"), controller.recent_data[66] == 0);
        }

        private void btnSetupDefrostCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 267, 1, strRange, 0.0, 360.0, true, 0, Res2Str("unused"), controller.recent_data[67] == 0);
        }

        /// <summary>
        /// The high-temperature alarm time takes 1–240 minutes here, while UpdateUI also shows 0 as
        /// "unused".
        /// </summary>
        private void btnSetupDefrostHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~240 {1}", Res2Str("range"), Res2Str("minute"));

            ParameterSetupControllerValue(sender, Res2Str("minute"), 268, 1.0, strRange, 1.0, 240.0);
        }

        /// <summary>
        /// The list labels here are literals rather than the resource texts UpdateUI shows for the
        /// same values, so the dialog and the display can word them differently.
        /// </summary>
        private void btnSetupCompSel_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 256;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "Comp1");
            items.Add(2, "Comp2");
            items.Add(3, "Comp1 , Comp2");

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// The two entries map 0 and 1, the values UpdateUI shows as FIFO and Tandem.
        /// </summary>
        private void btnSetupCompSW_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 257;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "FIFO");
            items.Add(1, "Trandem");

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupHeatingSel_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 258;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "Heater1");
            items.Add(2, "Heater2");
            items.Add(3, "Heater1 , Heater2");

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupHeatingSW_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 259;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "FIFO");
            items.Add(1, "Trandem");

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupEnableHumid_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 260;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[address - 200], address, false, items);
        }

        private void btnSetupHumiInCooling_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 261;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[address - 200], address, false, items);
        }

        /// <summary>
        /// Contact-type handlers change one bit of register 269. bitValue selects the bit, and
        /// getMaskValue gives its complement (1 → 0xFFFE), which keeps every other bit. "N.C" is
        /// the label for the set bit and "N.O" for the clear one, as in UpdateUI.
        /// </summary>
        private void btnSetupContctInputFan1_Click(object sender, RoutedEventArgs e)
        {
            ushort bitValue = 1;

            SettingParameterBitValue("FAN OCR1", 269, bitValue, (ushort)getMaskValue(bitValue), "N.C", "N.O");
        }



        /// <summary>
        /// Bit 16 (0x10) is FAN2, the same bit UpdateUI tests in the byte at pos+1 of register 269.
        /// </summary>
        private void btnSetupContctInputFan2_Click(object sender, RoutedEventArgs e)
        {
            ushort bitValue = 16;

            SettingParameterBitValue("FAN OCR2", 269, bitValue, (ushort)getMaskValue(bitValue), "N.C", "N.O");
        }

        private void btnSetupContctInputComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort bitValue = 2;

            SettingParameterBitValue("Comp1 OCR", 269, bitValue, (ushort)getMaskValue(bitValue), "N.C", "N.O");
        }

        private void btnSetupContctInputComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort bitValue = 32;

            SettingParameterBitValue("Comp2 OCR", 269, bitValue, (ushort)getMaskValue(bitValue), "N.C", "N.O");
        }

        private void btnSetupContctInputLP1_Click(object sender, RoutedEventArgs e)
        {
            ushort bitValue = 4;

            SettingParameterBitValue("LP1", 269, bitValue, (ushort)getMaskValue(bitValue), "N.C", "N.O");
        }

        private void btnSetupContctInputLP2_Click(object sender, RoutedEventArgs e)
        {
            ushort bitValue = 64;

            SettingParameterBitValue("LP2", 269, bitValue, (ushort)getMaskValue(bitValue), "N.C", "N.O");
        }

        private void btnSetupContctInputHP1_Click(object sender, RoutedEventArgs e)
        {
            ushort bitValue = 8;

            SettingParameterBitValue("HP1", 269, bitValue, (ushort)getMaskValue(bitValue), "N.C", "N.O");
        }

        private void btnSetupContctInputHP2_Click(object sender, RoutedEventArgs e)
        {
            ushort bitValue = 128;

            SettingParameterBitValue("HP2", 269, bitValue, (ushort)getMaskValue(bitValue), "N.C", "N.O");
        }

        /// <summary>
        /// From Remote onward the bits sit above 0xFF. 256 yields mask 0xFEFF and corresponds to
        /// bit 0x01 of the byte at pos in UpdateUI's decoding of register 269.
        /// </summary>
        private void btnSetupContctInputRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort bitValue = 256;

            SettingParameterBitValue("Remote", 269, bitValue, (ushort)getMaskValue(bitValue), "N.C", "N.O");
        }

        private void btnSetupContctInputDoor_Click(object sender, RoutedEventArgs e)
        {
            ushort bitValue = 512;

            SettingParameterBitValue("Door", 269, bitValue, (ushort)getMaskValue(bitValue), "N.C", "N.O");
        }

        private void btnSetupContctInputRPS_Click(object sender, RoutedEventArgs e)
        {
            ushort bitValue = 1024;

            SettingParameterBitValue("RPS", 269, bitValue, (ushort)getMaskValue(bitValue), "N.C", "N.O");
        }

        private void btnSetupContctInputSC_Click(object sender, RoutedEventArgs e)
        {
            ushort bitValue = 2048;

            SettingParameterBitValue("SC", 269, bitValue, (ushort)getMaskValue(bitValue), "N.C", "N.O");
        }

        private void btnSetupContctInputSH_Click(object sender, RoutedEventArgs e)
        {
            ushort bitValue = 4096;

            // 4096 (0x1000) is the highest contact bit used, corresponding to 0x10 of the byte at
            // pos, where UpdateUI reads SH.
            SettingParameterBitValue("Sh", 269, bitValue, (ushort)getMaskValue(bitValue), "N.C", "N.O");
        }


        /// <summary>
        /// Contact delay handlers keep the address in a local so the "currently unused" flag can be
        /// computed as recent_data[address - 200] == 0, e.g. 270 → recent_data[70].
        /// </summary>
        private void btnSetupContctInputFan1Time_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 270;
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, strRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputFan2Time_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 274;
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, strRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputComp1Time_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 271;
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, strRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputComp2Time_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 275;
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, strRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputLP1Time_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 272;
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, strRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputLP2Time_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 276;
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, strRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputHP1Time_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 273;
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, strRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputHP2Time_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 277;
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, strRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Remote delay is the one contact time allowed up to 600 seconds; the other twelve stop at
        /// 250.
        /// </summary>
        private void btnSetupContctInputRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 278;
            string strRange = string.Format("{0} : 1~600{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, strRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputDoorTime_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 279;
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, strRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputRPSTime_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 280;
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, strRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputSCTime_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 281;
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, strRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputSHTime_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 282;
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, strRange, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        #endregion

        #region 2Page Setup Handle
        /// <summary>
        /// The special value -201 and the check recent_data[83] == -201 match the "unused" marker
        /// UpdateUI shows for register 283. The temperature is entered with scale 10 between -20.0
        /// and 80.0.
        /// </summary>
        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 283;
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(sender, "℃", address, 10, strRange, -20.0, 80.0
                                                    , true, -201, Res2Str("unused"), controller.recent_data[address - 200] == -201);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 284;
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(sender, "℃", address, 10, strRange, -20.0, 80.0
                                                    , true, -201, Res2Str("unused"), controller.recent_data[address - 200] == -201);
        }

        /// <summary>
        /// Humidity alarm limits use -1 as their special value, matching UpdateUI, with scale 10
        /// and a 0.0–100.0 range.
        /// </summary>
        private void btnSetupHighHumid_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 285;
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(sender, "%", address, 10, strRange, 0.0, 100.0
                                                    , true, -1, Res2Str("unused"), controller.recent_data[address - 200] == -1);
        }

        private void btnSetupLowHumid_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 286;
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(sender, "%", address, 10, strRange, 0.0, 100.0
                                                    , true, -1, Res2Str("unused"), controller.recent_data[address - 200] == -1);
        }

        /// <summary>
        /// LP unstable count uses 0 as "unused" with scale 1.0 and a 1–20 range.
        /// </summary>
        private void btnSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 287;
            string strRange = string.Format("{0} : 1~20{1}", Res2Str("range"), Res2Str("count"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), address, 1.0, strRange, 1.0, 20.0
                                                    , true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);

        }

        /// <summary>
        /// Record temperature limits allow -50.0 to 100 with scale 10, a wider range than the -20.0
        /// to 80.0 setpoints.
        /// </summary>
        private void btnSetupRecordTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 307;
            string strRange = string.Format("{0} : -50.0~100℃", Res2Str("range"));

            ParameterSetupControllerValue(sender, "℃", address, 10, strRange, -50.0, 100.0);
        }

        private void btnSetupRecordTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 308;
            string strRange = string.Format("{0} : -50.0~100℃", Res2Str("range"));

            ParameterSetupControllerValue(sender, "℃", address, 10, strRange, -50.0, 100.0);
        }

        /// <summary>
        /// The humidity record limits pass scale 10 for registers that UpdateUI reads as tenths,
        /// with a range of 0 to 100.
        /// </summary>
        private void btnSetupRecordHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 309;
            string strRange = string.Format("{0} : 0.0~100℃", Res2Str("range"));

            ParameterSetupControllerValue(sender, "℃", address, 10, strRange, 0, 100.0);
        }

        private void btnSetupRecordHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 310;
            string strRange = string.Format("{0} : 0.0~100℃", Res2Str("range"));

            ParameterSetupControllerValue(sender, "℃", address, 10, strRange, 0, 100.0);
        }

        /// <summary>
        /// CO₂ record limits are whole PPM, scale 1, up to 10000.
        /// </summary>
        private void btnSetupRecordCO2UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 311;
            string strRange = string.Format("{0} : 0~10000PPM", Res2Str("range"));

            ParameterSetupControllerValue(sender, "PPM", address, 1, strRange, 0, 10000);
        }

        private void btnSetupRecordCO2LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 312;
            string strRange = string.Format("{0} : 0~10000PPM", Res2Str("range"));

            ParameterSetupControllerValue(sender, "PPM", address, 1, strRange, 0, 10000);

        }

        /// <summary>
        /// Calibration offsets allow -20.0 to 20.0 in tenths (scale 10), so a negative entry is
        /// expected and stored signed.
        /// </summary>
        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 289;
            string strRange = string.Format("{0} : -20.0~20℃", Res2Str("range"));

            ParameterSetupControllerValue(sender, "℃", address, 10.0, strRange, -20.0, 20.0);
        }

        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 290;
            string strRange = string.Format("{0} : -20.0~20%", Res2Str("range"));

            ParameterSetupControllerValue(sender, "%", address, 10.0, strRange, -20.0, 20.0);

        }

        /// <summary>
        /// CO₂ calibration is whole PPM from -200 to 200 at scale 1.
        /// </summary>
        private void btnSetupCO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 291;
            string strRange = string.Format("{0} : -200~200PPM", Res2Str("range"));

            ParameterSetupControllerValue(sender, "PPM", address, 1, strRange, -200, 200);
        }

        /// <summary>
        /// Monitoring sensor enables are bits 1, 2 and 4 of register 288. The set bit is labelled
        /// "used", which also makes UpdateUI expand that sensor's grid row.
        /// </summary>
        private void btnSetupEnableMonitorSen1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 288;
            ushort bitValue = 1;

            SettingParameterBitValue(Res2Str("monitoring_temper_sensor1"), address, bitValue, (ushort)getMaskValue(bitValue), Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupEnableMonitorSen2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 288;
            ushort bitValue = 2;

            SettingParameterBitValue(Res2Str("monitoring_temper_sensor2"), address, bitValue, (ushort)getMaskValue(bitValue), Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupEnableMonitorSen3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 288;
            ushort bitValue = 4;

            SettingParameterBitValue(Res2Str("monitoring_temper_sensor3"), address, bitValue, (ushort)getMaskValue(bitValue), Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupMonitorSenCal1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 292;
            string strRange = string.Format("{0} : -20.0~20℃", Res2Str("range"));

            ParameterSetupControllerValue(sender, "℃", address, 10, strRange, -20.0, 20.0);
        }

        private void btnSetupMonitorSenCal2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 293;
            string strRange = string.Format("{0} : -20.0~20℃", Res2Str("range"));

            ParameterSetupControllerValue(sender, "℃", address, 10, strRange, -20.0, 20.0);
        }

        private void btnSetupMonitorSenCal3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 294;
            string strRange = string.Format("{0} : -20.0~20℃", Res2Str("range"));

            ParameterSetupControllerValue(sender, "℃", address, 10, strRange, -20.0, 20.0);
        }

        /// <summary>
        /// The eight list entries 0–7 match UIupdateForAOselect one for one. Adding a source means
        /// changing all four AO handlers and that method together.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 296;

            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, "CO₂");
            items.Add(4, Res2Str("fan_rate"));
            items.Add(5, Res2Str("temper"));
            items.Add(6, Res2Str("humi"));
            items.Add(7, "CO₂ State");

            SetupControllerListValue("AO1" + Res2Str("choice"), controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 297;

            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, "CO₂");
            items.Add(4, Res2Str("fan_rate"));
            items.Add(5, Res2Str("temper"));
            items.Add(6, Res2Str("humi"));
            items.Add(7, "CO₂ State");

            SetupControllerListValue("AO2" + Res2Str("choice"), controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 298;

            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, "CO₂");
            items.Add(4, Res2Str("fan_rate"));
            items.Add(5, Res2Str("temper"));
            items.Add(6, Res2Str("humi"));
            items.Add(7, "CO₂ State");

            SetupControllerListValue("AO3" + Res2Str("choice"), controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 299;

            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, "CO₂");
            items.Add(4, Res2Str("fan_rate"));
            items.Add(5, Res2Str("temper"));
            items.Add(6, Res2Str("humi"));
            items.Add(7, "CO₂ State");

            SetupControllerListValue("AO4" + Res2Str("choice"), controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Corrections are sent at scale 1 even though the range hint shows a decimal, so registers
        /// 301–304 hold whole percents as UpdateUI displays them.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 301;
            string strRange = string.Format("{0} : -20.0~20%", Res2Str("range"));

            ParameterSetupControllerValue(sender, "%", address, 1, strRange, -20.0, 20.0);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 302;
            string strRange = string.Format("{0} : -20.0~20%", Res2Str("range"));

            ParameterSetupControllerValue(sender, "%", address, 1, strRange, -20.0, 20.0);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 303;
            string strRange = string.Format("{0} : -20.0~20%", Res2Str("range"));

            ParameterSetupControllerValue(sender, "%", address, 1, strRange, -20.0, 20.0);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 304;
            string strRange = string.Format("{0} : -20.0~20%", Res2Str("range"));

            ParameterSetupControllerValue(sender, "%", address, 1, strRange, -20.0, 20.0);
        }

        /// <summary>
        /// Direction flags are bits 1, 2, 4 and 8 of register 300. "reverse" is the label for the
        /// set bit, matching UpdateUI, where a clear bit reads "direct".
        /// </summary>
        private void btnSetupAO1Direction_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 300;
            ushort bitValue = 1;

            SettingParameterBitValue(Res2Str("ao1_direction"), address, bitValue, (ushort)getMaskValue(bitValue), Res2Str("reverse"), Res2Str("direct"));
        }

        private void btnSetupAO2Direction_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 300;
            ushort bitValue = 2;

            SettingParameterBitValue(Res2Str("ao2_direction"), address, bitValue, (ushort)getMaskValue(bitValue), Res2Str("reverse"), Res2Str("direct"));
        }

        private void btnSetupAO3Direction_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 300;
            ushort bitValue = 4;

            SettingParameterBitValue(Res2Str("ao3_direction"), address, bitValue, (ushort)getMaskValue(bitValue), Res2Str("reverse"), Res2Str("direct"));
        }

        private void btnSetupAO4Direction_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 300;
            ushort bitValue = 8;

            SettingParameterBitValue(Res2Str("ao4_direction"), address, bitValue, (ushort)getMaskValue(bitValue), Res2Str("reverse"), Res2Str("direct"));
        }

        /// <summary>
        /// CO₂ upper and lower limits (305, 306) use scale 1 and 0–100 with a "%" unit.
        /// </summary>
        private void btnSetupCO2UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 305;
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));

            ParameterSetupControllerValue(sender, "%", address, 1, strRange, 0.0, 100.0);
        }

        private void btnSetupCO2LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 306;
            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));

            ParameterSetupControllerValue(sender, "%", address, 1, strRange, 0.0, 100.0);
        }
        #endregion

        #region 전원 및 강제 제상 처리
        /// <summary>
        /// Unlike the setup handlers, both mouse-up handlers check controller for null first and
        /// show an error box instead of dereferencing it.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Passes register 225's cached value (recent_data[25]) with bit 0x01, the same bit
            // UpdateUI reads in the byte at pos+1 to draw the power button.
            SetupChangePowerValue(225, (ushort)controller.recent_data[25], 1);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Uses the same register and cached value as the power button but bit 0x100, which is
            // the forced-defrost bit UpdateUI reads from the byte at pos.
            SetupChangePowerValue(225, (ushort)controller.recent_data[25], 0x100);
        }
        #endregion

        /// <summary>
        /// Returns the view to a blank state: power button off, state borders off, every LED driven
        /// with byte 0 and mask 0, and every value text set to an empty string. The graph
        /// collections are not cleared here.
        /// </summary>
        public override void InitializeUI()
        {
            // Passing 0 for both the data byte and the bit sets the power image to its unset look.
            SetImagePowerButton(imgPower, 0, 0);

            UpdateState(bdCooing, false);
            UpdateState(bdHeating, false);
            UpdateState(bdHumid, false);
            SetLEDForSystem(0, 0, imgSystemDefrost);
            SetLEDForSystem(0, 0, imgSystemNightMode);
            SetLEDForSystem(0, 0, imgSystemRemotePower);
            SetLEDForSystem(0, 0, imgSystemCurrentPower);

            // Live readings are blanked, but the three graph lines keep their points until they
            // age out in UpdateRealtimeGraphCall.
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curCo2, "");
            UpdateTextBlock(curMoniterTem1, "");
            UpdateTextBlock(curMoniterTem2, "");
            UpdateTextBlock(curMoniterTem3, "");

            UpdateTextBlock(txtStartTimeDefrost, "");
            UpdateTextBlock(txtStopTimeDefrost, "");

            SetLEDForSystem(0, 0, imgInputFan1);
            SetLEDForSystem(0, 0, imgInputFan2);
            SetLEDForSystem(0, 0, imgInputComp1);
            SetLEDForSystem(0, 0, imgInputComp2);
            SetLEDForSystem(0, 0, imgInputLP1);
            SetLEDForSystem(0, 0, imgInputLP2);
            SetLEDForSystem(0, 0, imgInputHP1);
            SetLEDForSystem(0, 0, imgInputHP2);
            SetLEDForSystem(0, 0, imgInputRemote);
            SetLEDForSystem(0, 0, imgInputDoor);
            SetLEDForSystem(0, 0, imgInputRPS);
            SetLEDForSystem(0, 0, imgInputSC);
            SetLEDForSystem(0, 0, imgOutputHumid);
            SetLEDForSystem(0, 0, imgOutputDoor);
            SetLEDForSystem(0, 0, imgInputSH);

            SetLEDForSystem(0, 0, imgOutputFan1);
            SetLEDForSystem(0, 0, imgOutputFan2);
            SetLEDForSystem(0, 0, imgOutputSol1);
            SetLEDForSystem(0, 0, imgOutputSol2);
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputDefrost1);
            SetLEDForSystem(0, 0, imgOutputDefrost2);
            SetLEDForSystem(0, 0, imgOutputOA_EA1);
            SetLEDForSystem(0, 0, imgOutputOA_EA2);

            SetLEDForSystem(0, 0, imgOutputHumid);
            SetLEDForSystem(0, 0, imgOutputDoor);
            SetLEDForSystem(0, 0, imgOutputAlram);

            UpdateTextBlock(txtFan1AccumTime, "");
            UpdateTextBlock(txtFan2AccumTime, "");
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtDefrost1AccumTime, "");
            UpdateTextBlock(txtDefrost2AccumTime, "");

            // Warning indicators are reset through SetLEDForSystem, while UpdateUI sets them
            // through SetLEDForWarning.
            SetLEDForSystem(0, 0, imgWarnHiTemper);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHiHumid);
            SetLEDForSystem(0, 0, imgWarnLowHumid);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnCo2);
            SetLEDForSystem(0, 0, imgWarnSenser1);
            SetLEDForSystem(0, 0, imgWarnSenser2);
            SetLEDForSystem(0, 0, imgWarnSenser3);
            SetLEDForSystem(0, 0, imgWarnFan1);
            SetLEDForSystem(0, 0, imgWarnFan2);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnLP1);
            SetLEDForSystem(0, 0, imgWarnLP2);
            SetLEDForSystem(0, 0, imgWarnLP1Unstable);
            SetLEDForSystem(0, 0, imgWarnLP2Unstable);
            SetLEDForSystem(0, 0, imgWarnHP1);
            SetLEDForSystem(0, 0, imgWarnHP2);
            SetLEDForSystem(0, 0, imgWarnRPS);
            SetLEDForSystem(0, 0, imgWarnSC);
            SetLEDForSystem(0, 0, imgWarnSH);

            UpdateTextBlock(txtAnalogA1Out, "");
            UpdateTextBlock(txtAnalogA2Out, "");
            UpdateTextBlock(txtAnalogA3Out, "");
            UpdateTextBlock(txtAnalogA4Out, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCo2, "");

            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupCo2Deviation, "");

            UpdateTextBlock(txtSetupFanMode, "");
            UpdateTextBlock(txtSetupFanMin, "");
            UpdateTextBlock(txtSetupFanMax, "");
            UpdateTextBlock(txtSetupFanNightMin, "");
            UpdateTextBlock(txtSetupFanNightMax, "");

            UpdateTextBlock(txtSetupAirblowType, "");

            UpdateTextBlock(txtSetupRepeatTime, "");
            UpdateTextBlock(txtSetupRepeatTimeOP, "");
            UpdateTextBlock(txSetupRepeatStop, "");

            UpdateTextBlock(txtSetupbtnSetupNightModeEnable, "");
            UpdateTextBlock(txtSetupbtnSetupNightModeTemp, "");
            UpdateTextBlock(txtSetupbtnSetupNightModeHumid, "");
            UpdateTextBlock(txtSetupbtnSetupNightModeStart, "");
            UpdateTextBlock(txtSetupbtnSetupNightModeStop, "");

            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHumiDelay, "");

            UpdateTextBlock(txtSetupDefrosting, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupDefrostStartTime, "");
            UpdateTextBlock(txtSetupDefrostAirblowDelay, "");
            UpdateTextBlock(txtSetupDefrostCoolingDelay, "");
            UpdateTextBlock(txtSetupDefrostHighTemperAlarm, "");
            UpdateTextBlock(txtSetupCompSel, "");
            UpdateTextBlock(txtSetupCompSW, "");
            UpdateTextBlock(txtSetupHeatingSel, "");
            UpdateTextBlock(txtSetupHeatingSW, "");
            UpdateTextBlock(txtSetupEnableHumid, "");
            UpdateTextBlock(txtSetupHumiInCooling, "");

            UpdateTextBlock(txtSetupContctInputFan1, "");
            UpdateTextBlock(txtSetupContctInputFan2, "");
            UpdateTextBlock(txtSetupContctInputComp1, "");
            UpdateTextBlock(txtSetupContctInputComp2, "");
            UpdateTextBlock(txtSetupContctInputLP1, "");
            UpdateTextBlock(txtSetupContctInputLP2, "");
            UpdateTextBlock(txtSetupContctInputHP1, "");
            UpdateTextBlock(txtSetupContctInputHP2, "");
            UpdateTextBlock(txtSetupContctInputRemote, "");
            UpdateTextBlock(txtSetupContctInputDoor, "");
            UpdateTextBlock(txtSetupContctInputRPS, "");
            UpdateTextBlock(txtSetupContctInputSC, "");
            UpdateTextBlock(txtSetupContctInputSH, "");

            UpdateTextBlock(txtSetupContctInputFan1Time, "");
            UpdateTextBlock(txtSetupContctInputFan2Time, "");
            UpdateTextBlock(txtSetupContctInputComp1Time, "");
            UpdateTextBlock(txtSetupContctInputComp2Time, "");
            UpdateTextBlock(txtSetupContctInputLP1Time, "");
            UpdateTextBlock(txtSetupContctInputLP2Time, "");
            UpdateTextBlock(txtSetupContctInputHP1Time, "");
            UpdateTextBlock(txtSetupContctInputHP2Time, "");
            UpdateTextBlock(txtSetupContctInputRemoteTime, "");
            UpdateTextBlock(txtSetupContctInputDoorTime, "");
            UpdateTextBlock(txtSetupContctInputRPSTime, "");
            UpdateTextBlock(txtSetupContctInputSCTime, "");
            UpdateTextBlock(txtSetupContctInputSHTime, "");

            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHighHumid, "");
            UpdateTextBlock(txtSetupLowHumid, "");
            UpdateTextBlock(txSetupLPUnstable, "");

            UpdateTextBlock(txtSetupRecordTempUpperLimit, "");
            UpdateTextBlock(txtSetupRecordTempLowerLimit, "");
            UpdateTextBlock(txtSetupRecordHumidUpperLimit, "");
            UpdateTextBlock(txtSetupRecordHumidLowerLimit, "");
            UpdateTextBlock(txtSetupRecordCO2UpperLimit, "");
            UpdateTextBlock(txtSetupRecordCO2LowerLimit, "");

            UpdateTextBlock(txtSetupTemperCal, "");
            UpdateTextBlock(txtSetupHumiCal, "");
            UpdateTextBlock(txtSetupCO2Cal, "");

            UpdateTextBlock(txtSetupEnableMonitorSen1, "");
            UpdateTextBlock(txtSetupEnableMonitorSen2, "");
            UpdateTextBlock(txtSetupEnableMonitorSen3, "");

            UpdateTextBlock(txtSetupMonitorSenCal1, "");
            UpdateTextBlock(txtSetupMonitorSenCal2, "");
            UpdateTextBlock(txtSetupMonitorSenCal3, "");

            UpdateTextBlock(txtSetupAO1Output, "");
            UpdateTextBlock(txtSetupAO2Output, "");
            UpdateTextBlock(txtSetupAO3Output, "");
            UpdateTextBlock(txtSetupAO4Output, "");

            UpdateTextBlock(txtSetupAO1Correction, "");
            UpdateTextBlock(txtSetupAO2Correction, "");
            UpdateTextBlock(txtSetupAO3Correction, "");
            UpdateTextBlock(txtSetupAO4Correction, "");

            UpdateTextBlock(txtSetupAO1Direction, "");
            UpdateTextBlock(txtSetupAO2Direction, "");
            UpdateTextBlock(txtSetupAO3Direction, "");
            UpdateTextBlock(txtSetupAO4Direction, "");
        }

        #region multi thread method
        /// <summary>
        /// Delegate signature used to re-enter UpdateStateCall on the border's dispatcher thread.
        /// </summary>
        private delegate void UpdateStateDelegate(Border bd, bool bValue);

        /// <summary>
        /// Applies the style directly when called on the border's own thread. From any other thread
        /// it queues the change with BeginInvoke, so the style is applied later and this call
        /// returns at once.
        /// </summary>
        private void UpdateState(Border bd, bool bValue)
        {
            if (bd.CheckAccess())
                UpdateStateCall(bd, bValue);
            else
                bd.Dispatcher.BeginInvoke(new UpdateStateDelegate(UpdateStateCall), bd, bValue);
        }

        /// <summary>
        /// Only swaps between the two cached styles; any per-state look lives in the XAML resources
        /// loaded by Init.
        /// </summary>
        private void UpdateStateCall(Border bd, bool bValue)
        {
            if (bValue)
                bd.Style = stateOnStyle;
            else
                bd.Style = stateOffStyle;
        }

        /// <summary>
        /// Maps an AO source code to its label: 0–6 pick specific texts, and every other value (7
        /// and above) returns "CO₂ State". UpdateUI uses it for both the setup text and the live
        /// output caption.
        /// </summary>
        private string UIupdateForAOselect(UInt16 data)
        {
            if (data == 0)
                return Res2Str("cooling");
            else if (data == 1)
                return Res2Str("heating");
            else if (data == 2)
                return Res2Str("humidify");
            else if (data == 3)
                return "CO₂";
            else if (data == 4)
                return Res2Str("fan_rate");
            else if (data == 5)
                return Res2Str("temper");
            else if (data == 6)
                return Res2Str("humi");
            else
                return "CO₂ State";
        }
        #endregion
        #region 마스크 처리

        /// <summary>
        /// Returns the 16-bit complement of a bit value so callers can clear or keep all other
        /// bits. For example, 16 ^ 0xFFFF = 0xFFEF and 4096 ^ 0xFFFF = 0xEFFF. Values above 0xFFFF
        /// would set bits beyond 16, which the ushort cast at the call sites would cut off.
        /// </summary>
        private int getMaskValue(int value)
        {
            return value ^ 0xFFFF;
        }

        #endregion

        #region 그래프 그리기
        /// <summary>
        /// Wraps a point collection as a plot data source: X is the item's Date converted through
        /// dateAxis, and Y is its Rate value.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // The date axis does the DateTime-to-double conversion so X values line up with the
            // axis labels.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3);
        /// <summary>
        /// Always queues the append on the plotter's dispatcher, even when already on that thread,
        /// so the new point appears after the current call stack finishes.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3);
        }

        /// <summary>
        /// Drops points older than the configured graph width from the front of each collection,
        /// then appends one point per series stamped with the same time. If the newest temperature
        /// point is not older than now, nothing is appended, so two updates with the same timestamp
        /// do not add duplicate X values. Exceptions are logged rather than rethrown.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3)
        {
            // nowTime is captured once so all three new points share an identical timestamp; the
            // age checks below call DateTime.Now again on each pass.
            DateTime nowTime = DateTime.Now;
            try
            {
                // Loops while the oldest point is too old. Because points are appended in time
                // order, the first young point ends the scan, and an empty collection ends it at
                // once.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        // RealtimeGraphWidth is multiplied by 60 and compared with seconds. With a
                        // width of 10, points older than 600 seconds are removed.
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Same trimming for the humidity series; the three loops run independently, so a
                // series that somehow has a different length is trimmed correctly on its own.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col3[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Only the temperature collection is checked for a newer or equal last timestamp;
                // the other two are assumed to be in step because all three are always appended
                // together below.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (nowTime <= item.Date)
                        return;
                }

                // The three adds happen together, after the time check passes, which keeps the
                // collections the same length under normal updates.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = nowTime, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = nowTime, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = nowTime, Rate = value3 });
            }
            catch (Exception exp)
            {
                // Logs the message and stack trace with the class and method name; the graph
                // simply misses this point.
                Util.Logging.PrintLog(string.Format("DV_MushroomStorageV102::UpdateRealtimeGraphCall() : {0}\n{1}", exp.Message, exp.StackTrace));
            }
        }
        #endregion

        /// <summary>
        /// Pulls a dialog title from a button whose content is a StackPanel of at least two
        /// children, where the first and last children are TextBlocks. It returns the first
        /// TextBlock's text with every colon removed, e.g. "Defrost Type :" → "Defrost Type ". Any
        /// other layout returns an empty string.
        /// </summary>
        private string BtnTitleReturn(object sender)
        {
            Button btn = sender as Button;
            if (btn == null)
                return "";

            StackPanel sp = btn.Content as StackPanel;
            if (sp == null)
                return "";

            // Fewer than two children means the caption layout is not the expected
            // label-plus-value pair, so no title is taken.
            if (sp.Children.Count < 2)
                return "";

            TextBlock tb = sp.Children[0] as TextBlock;
            // The last child is only checked for being a TextBlock; its text is never used in the
            // result.
            TextBlock tb1 = sp.Children[sp.Children.Count - 1] as TextBlock;

            if (tb == null || tb1 == null)
                return "";
            else
                return tb.Text.Replace(":", "");
        }
    }
}
