/*
 * Drives a WPF detail view for one controller: it decodes a raw register snapshot into LEDs, state
 * borders, text readouts and a three-line realtime graph, and writes new settings back through
 * setup helpers from the base view. UpdateUI is the read path. For each register it calls
 * CalAddress, then scales or formats the value and pushes it through UpdateTextBlock,
 * SetLEDForSystem, SetLEDForWarning or UpdateState. The button and image handlers are the write
 * path. Each one pairs a register address with a range message, a scale factor, a list of choices
 * or a bit mask, and reads the current value from controller.recent_data at index address minus
 * 200. Current temperature, humidity and CO₂ from each snapshot are appended to the graph
 * collections, which are trimmed to a rolling time window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Common;
using Util;
using XLanguage;
using XProtocol.SetupWindows;
using CommandValueItem = System.Collections.Generic.KeyValuePair<ushort, string>;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_MushroomStorageV210.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_MushroomStorageV210 : BaseDetailView
    {
        /// <summary>
        /// Backing stores for the three realtime graph lines: col1 holds temperature, col2 humidity
        /// and col3 CO₂, in the order Init registers them with the plotter. UpdateRealtimeGraphCall
        /// appends to all three together, so their counts and timestamps stay in step.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;

        /// <summary>
        /// Border styles looked up from the view's resources in Init. UpdateStateCall assigns one
        /// or the other to show an operating mode as on or off.
        /// </summary>
        private Style stateOnStyle = null;
        private Style stateOffStyle = null;
        /// <summary>
        /// Line colours for the three graph series, indexed in the same order as the rtgraph
        /// collections.
        /// </summary>
        private Color[] rt_colors = null;
        /// <summary>
        /// Added to several base register addresses in UpdateUI before the byte position is
        /// computed. It starts at 0, so addresses pass through unchanged unless it is reassigned.
        /// </summary>
        private int nOffset = 0;

        /// <summary>
        /// Designer or default constructor. It leaves controller unset, so the power and defrost
        /// handlers will show their invalid-controller message until a controller is supplied.
        /// </summary>
        public DV_MushroomStorageV210()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller before Init runs, so later handlers can read
        /// controller.recent_data. The controller name only fills the header text block.
        /// </summary>
        public DV_MushroomStorageV210(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            this.controller = ctrl;

            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Shared setup for both constructors. It must run after InitializeComponent, because it
        /// reads XAML resources and adds series to realtimePlotter, and both of those exist only
        /// once the XAML has loaded.
        /// </summary>
        private void Init()
        {
            // The 'as' casts yield null when a resource key is missing or is not a Style;
            // UpdateStateCall would then assign a null style.
            stateOnStyle = this.Resources["stateOnStyle"] as Style;
            stateOffStyle = this.Resources["stateOffStyle"] as Style;

            // Each series gets a fixed RGB colour; index 0 pairs with rtgraph_col1, index 1 with
            // col2 and index 2 with col3.
            rt_colors = new Color[3];
            rt_colors[0] = Color.FromRgb(255, 161, 0);      // 온도
            rt_colors[1] = Color.FromRgb(75, 250, 6);      // 습도
            rt_colors[2] = Color.FromRgb(000, 000, 255);    // CO2
            // Collections are created before AddLineGraph so that each data source wraps the same
            // instance that UpdateRealtimeGraphCall later adds to and trims.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            // Registers the three series with line width 2. The temperature and humidity legends
            // are localized through Res2Str, and the CO₂ legend is a literal.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "CO₂");
        }

        /// <summary>
        /// Decodes a full register snapshot into every readout on the view and then feeds the
        /// graph. Bit fields are read byte by byte at positions from
        /// CalAddress.mGetConverterAddressPos. Scalar values go through mGetConverterAddrToInt16
        /// for signed fields and mGetConverterAddrToUInt16 for unsigned ones. The method indexes
        /// data directly, so the array must cover every address it touches, up to 328.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty snapshot is ignored and the view keeps its previous values.
            // InitializeUI is the separate route for blanking the display.
            if (data == null) return;
            if (data.Length == 0) return;

            short tempShort;
            ushort tempValue;
            double tempDouble;
            string strValue;

            //207 214ADDRESS
            int nIdx = 0;
            // Each 16-bit bit field is read one byte at a time. Comparison with the setters below
            // shows that the byte at pos+1 carries the low eight mask bits (0x01 to 0x80), and the
            // byte at pos carries the upper eight. Address 207 is read twice for that reason:
            // first the low byte, then the high byte.
            nIdx = CalAddress.mGetConverterAddressPos(207 + nOffset) + 1;

            SetLEDForSystem(data[nIdx], 0x01, imgOutputFan1);
            SetLEDForSystem(data[nIdx], 0x02, imgOutputSol1);
            SetLEDForSystem(data[nIdx], 0x04, imgOutputComp1);
            SetLEDForSystem(data[nIdx], 0x08, imgOutputHeater1);
            SetLEDForSystem(data[nIdx], 0x10, imgOutputDefrost1);
            SetLEDForSystem(data[nIdx], 0x20, imgOutputHumid);
            SetLEDForSystem(data[nIdx], 0x40, imgOutputDoor);
            SetLEDForSystem(data[nIdx], 0x80, imgOutputAlram);

            // The high byte of register 207. Its bit 0x80 is not mapped to any indicator.
            nIdx = CalAddress.mGetConverterAddressPos(207 + nOffset);

            SetLEDForSystem(data[nIdx], 0x01, imgOutputFan2);
            SetLEDForSystem(data[nIdx], 0x02, imgOutputSol2);
            SetLEDForSystem(data[nIdx], 0x04, imgOutputComp2);
            SetLEDForSystem(data[nIdx], 0x08, imgOutputHeater2);
            SetLEDForSystem(data[nIdx], 0x10, imgOutputDefrost2);
            SetLEDForSystem(data[nIdx], 0x20, imgOutputOA_EA1);
            SetLEDForSystem(data[nIdx], 0x40, imgOutputCo2Charge);

            // Registers 208 to 211 are read as unsigned and shown as whole percentages with no
            // scaling; a raw 75 displays as "75%". Their titles come from registers 296 to 299
            // further down.
            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 208);
            strValue = string.Format("{0}%", tempValue);
            UpdateTextBlock(txtAnalogA1Out, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 209);
            strValue = string.Format("{0}%", tempValue);
            UpdateTextBlock(txtAnalogA2Out, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 210);
            strValue = string.Format("{0}%", tempValue);
            UpdateTextBlock(txtAnalogA3Out, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 211);
            strValue = string.Format("{0}%", tempValue);
            UpdateTextBlock(txtAnalogA4Out, strValue);

            // Register 212 holds the contact input states. All eight bits of the low byte are
            // mapped to the Fan, Comp, LP and HP inputs of both units.
            nIdx = CalAddress.mGetConverterAddressPos(212 + nOffset) + 1;

            SetLEDForSystem(data[nIdx], 0x01, imgInputFan1);
            SetLEDForSystem(data[nIdx], 0x02, imgInputComp1);
            SetLEDForSystem(data[nIdx], 0x04, imgInputLP1);
            SetLEDForSystem(data[nIdx], 0x08, imgInputHP1);
            SetLEDForSystem(data[nIdx], 0x10, imgInputFan2);
            SetLEDForSystem(data[nIdx], 0x20, imgInputComp2);
            SetLEDForSystem(data[nIdx], 0x40, imgInputLP2);
            SetLEDForSystem(data[nIdx], 0x80, imgInputHP2);

            // The high byte of 212 uses only bits 0x01 to 0x10, for the Remote, Door, RPS, SC and
            // SH inputs.
            nIdx = CalAddress.mGetConverterAddressPos(212 + nOffset);

            SetLEDForSystem(data[nIdx], 0x01, imgInputRemote);
            SetLEDForSystem(data[nIdx], 0x02, imgInputDoor);
            SetLEDForSystem(data[nIdx], 0x04, imgInputRPS);
            SetLEDForSystem(data[nIdx], 0x08, imgInputSC);
            SetLEDForSystem(data[nIdx], 0x10, imgInputSH);

            // Current temperature is signed with a resolution of 0.1, so a raw -35 becomes -3.5
            // and displays as "-3.5℃". tempR is kept in its own variable because it is passed to
            // the graph at the end of the method.
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 213);
            double tempR = tempShort * 0.1;
            strValue = string.Format("{0:F1}℃", tempR);
            UpdateTextBlock(curTemper, strValue);

            // Current humidity uses the same 0.1 scaling; raw 875 displays as "87.5%". tempH is
            // also kept for the graph.
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 214);
            double tempH = tempShort * 0.1;
            strValue = string.Format("{0:F1}%", tempH);
            UpdateTextBlock(curHumid, strValue);

            // CO₂ is taken as the raw integer with no scaling, and the same number is plotted. A
            // raw 1200 displays as "1200PPM".
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 215);
            double tempC = tempShort ;
            strValue = string.Format("{0}PPM", tempC);
            UpdateTextBlock(curCo2, strValue);

            // Registers 216 to 218 are the three monitoring temperatures, each signed with a
            // resolution of 0.1.
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 216);
            tempDouble = tempShort * 0.1;
            strValue = string.Format("{0:F1}℃", tempDouble);
            UpdateTextBlock(curMoniterTem1, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 217);
            tempDouble = tempShort * 0.1;
            strValue = string.Format("{0:F1}℃", tempDouble);
            UpdateTextBlock(curMoniterTem2, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 218);
            tempDouble = tempShort * 0.1;
            strValue = string.Format("{0:F1}℃", tempDouble);
            UpdateTextBlock(curMoniterTem3, strValue);

            // Register 220 is counted in minutes and split once it reaches 60: raw 135 gives
            // 135/60 = 2 and 135%60 = 15, shown as "2" + hours + " 15" + minute. Values under 60
            // show only minutes.
            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 220);
            if (tempValue >= 60)
                strValue = string.Format("{0}{1} {2}{3}", tempValue / 60, Res2Str("hours"), tempValue % 60, Res2Str("minute"));
            else
                strValue = string.Format("{0}{1}", tempValue, Res2Str("minute"));
            UpdateTextBlock(txtStartTimeDefrost, strValue);

            // Register 221 is counted in seconds and split the same way one unit down: raw 75
            // gives "1" + minute + " 15" + sec, and 45 gives "45" + sec.
            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 221);
            if (tempValue >= 60)
                strValue = string.Format("{0}{1} {2}{3}", tempValue / 60, Res2Str("minute"), tempValue % 60, Res2Str("sec"));
            else
                strValue = string.Format("{0}{1}", tempValue, Res2Str("sec"));
            UpdateTextBlock(txtStopTimeDefrost, strValue);

            // Low byte of the status register 225: bit 0x01 is power, 0x02 remote power, 0x08
            // current power, and bits 0x10 to 0x80 are the cooling, heating, humidifying and
            // dehumidifying modes.
            nIdx = CalAddress.mGetConverterAddressPos(225 + nOffset) + 1;

            // The power image is driven from the same bit that imgPower_MouseUp writes with mask
            // 0x01.
            SetImagePowerButton(imgPower, data[nIdx], 0x01);
            // Each mode border switches style from one bit test; for example, a byte of 0x30
            // lights cooling and heating and turns the other two off.
            UpdateState(bdCooing, (data[nIdx] & 0x10) > 0);
            UpdateState(bdHeating, (data[nIdx] & 0x20) > 0);
            UpdateState(bdHumid, (data[nIdx] & 0x40) > 0);
            UpdateState(bdDehumid, (data[nIdx] & 0x80) > 0);
            SetLEDForSystem(data[nIdx], 0x02, imgSystemRemotePower);
            SetLEDForSystem(data[nIdx], 0x08, imgSystemCurrentPower);

            // High byte of 225. Its bit 0x01 is the one imgForcedDefrost_MouseUp writes as mask
            // 0x100, because the high byte holds bits 8 to 15 of the word.
            nIdx = CalAddress.mGetConverterAddressPos(225 + nOffset);

            // The forced-defrost button image and the system defrost LED both reflect the same bit
            // 0x01 of this byte.
            SetImageDefrostButton(imgForcedDefrost, data[nIdx], 0x01);
            SetLEDForSystem(data[nIdx], 0x01, imgSystemDefrost);
            SetLEDForSystem(data[nIdx], 0x04, imgSystemNightMode);

            // Register 226 carries alarm flags and goes through SetLEDForWarning instead of
            // SetLEDForSystem. The low byte holds temperature, humidity, sensor and CO₂ alarms in
            // bits 0x01 to 0x40.
            nIdx = CalAddress.mGetConverterAddressPos(226 + nOffset) + 1;

            SetLEDForWarning(data[nIdx], 0x01, imgWarnHiTemper);
            SetLEDForWarning(data[nIdx], 0x02, imgWarnLowTemper);
            SetLEDForWarning(data[nIdx], 0x04, imgWarnHiHumid);
            SetLEDForWarning(data[nIdx], 0x08, imgWarnLowHumid);
            SetLEDForWarning(data[nIdx], 0x10, imgWarnTemperSensor);
            SetLEDForWarning(data[nIdx], 0x20, imgWarnHumidSensor);
            SetLEDForWarning(data[nIdx], 0x40, imgWarnCo2);

            // The high byte of 226 has the three monitoring sensor alarms in bits 0x01 to 0x04 and
            // the unit-1 fan, comp, LP and HP alarms in 0x10 to 0x80. Bit 0x08 is not read.
            nIdx = CalAddress.mGetConverterAddressPos(226 + nOffset);

            SetLEDForWarning(data[nIdx], 0x01, imgWarnSenser1);
            SetLEDForWarning(data[nIdx], 0x02, imgWarnSenser2);
            SetLEDForWarning(data[nIdx], 0x04, imgWarnSenser3);
            SetLEDForWarning(data[nIdx], 0x10, imgWarnFan1);
            SetLEDForWarning(data[nIdx], 0x20, imgWarnComp1);
            SetLEDForWarning(data[nIdx], 0x40, imgWarnLP1);
            SetLEDForWarning(data[nIdx], 0x80, imgWarnHP1);

            // Register 227 continues the alarms. Its low byte covers the unit-2 fan, comp, LP and
            // HP alarms and the RPS, SC and SH alarms.
            nIdx = CalAddress.mGetConverterAddressPos(227 + nOffset) + 1;

            SetLEDForWarning(data[nIdx], 0x01, imgWarnFan2);
            SetLEDForWarning(data[nIdx], 0x02, imgWarnComp2);
            SetLEDForWarning(data[nIdx], 0x04, imgWarnLP2);
            SetLEDForWarning(data[nIdx], 0x08, imgWarnHP2);
            SetLEDForWarning(data[nIdx], 0x10, imgWarnRPS);
            SetLEDForWarning(data[nIdx], 0x20, imgWarnSC);
            SetLEDForWarning(data[nIdx], 0x40, imgWarnSH);

            // Only the two LP-unstable flags come from the high byte of 227.
            nIdx = CalAddress.mGetConverterAddressPos(227 + nOffset);

            SetLEDForWarning(data[nIdx], 0x01, imgWarnLP1Unstable);
            SetLEDForWarning(data[nIdx], 0x02, imgWarnLP2Unstable);

            // Registers 229 onward are setpoints. Temperature and humidity setpoints use the same
            // 0.1 scaling as the live readings, which matches the factor 10 the setup buttons pass
            // when writing them.
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 229);
            tempDouble = tempShort * 0.1;
            strValue = string.Format("{0:F1}℃", tempDouble);
            UpdateTextBlock(txtSetupTemper, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 230);
            tempDouble = tempShort * 0.1;
            strValue = string.Format("{0:F1}%", tempDouble);
            UpdateTextBlock(txtSetupHumid, strValue);

            // The CO₂ setpoint is an unscaled signed integer, like the live CO₂ value.
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 231);
            strValue = string.Format("{0}PPM", tempShort);
            UpdateTextBlock(txtSetupCo2, strValue);

            // Two-state settings are tested only against zero: 0 shows the first label, and any
            // other value shows the second.
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 232);
            if (tempShort == 0)
                strValue = Res2Str("manual");
            else
                strValue = Res2Str("auto");
            UpdateTextBlock(txtSetupAirblowType, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 233);
            if (tempShort == 0)
                strValue = Res2Str("unused");
            else
                strValue = Res2Str("used");
            UpdateTextBlock(txtSetupRepeatTimeOP, strValue);

            // Registers 234 and 235 are plain minute counts with no splitting into hours, unlike
            // register 220.
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 234);
            strValue = string.Format("{0}{1}", tempShort, Res2Str("minute"));
            UpdateTextBlock(txtSetupRepeatTime, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 235);
            strValue = string.Format("{0}{1}", tempShort, Res2Str("minute"));
            UpdateTextBlock(txSetupRepeatStop, strValue);

            // Registers 236 and 237 are cooling and heating deviations in tenths of a degree; raw
            // 15 shows as "1.5℃".
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 236);
            tempDouble = tempShort * 0.1;
            strValue = string.Format("{0:F1}℃", tempDouble);
            UpdateTextBlock(txtSetupCoolingDeviation, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 237);
            tempDouble = tempShort * 0.1;
            strValue = string.Format("{0:F1}℃", tempDouble);
            UpdateTextBlock(txtSetupHeatingDeviation, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 238);
            tempDouble = tempShort * 0.1;
            strValue = string.Format("{0:F1}%", tempDouble);
            UpdateTextBlock(txtSetupHumidifyDeviation, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 239);
            strValue = string.Format("{0}PPM", tempShort);
            UpdateTextBlock(txtSetupCo2Deviation, strValue);

            // The night-mode block covers register 240 as an on/off flag, 241 as a 0.1℃
            // temperature, 242 as a 0.1% humidity, and 243 and 244 as whole start and stop hours.
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 240);
            if (tempShort == 0)
                strValue = Res2Str("unused");
            else
                strValue = Res2Str("used");
            UpdateTextBlock(txtSetupbtnSetupNightModeEnable, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 241);
            tempDouble = tempShort * 0.1;
            strValue = string.Format("{0:F1}℃", tempDouble);
            UpdateTextBlock(txtSetupbtnSetupNightModeTemp, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 242);
            tempDouble = tempShort * 0.1;
            strValue = string.Format("{0:F1}%", tempDouble);
            UpdateTextBlock(txtSetupbtnSetupNightModeHumid, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 243);
            strValue = string.Format("{0}{1}", tempShort, Res2Str("hour"));
            UpdateTextBlock(txtSetupbtnSetupNightModeStart, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 244);
            strValue = string.Format("{0}{1}", tempShort, Res2Str("hour"));
            UpdateTextBlock(txtSetupbtnSetupNightModeStop, strValue);

            // Fan mode is a three-way code: 0 is cooling, 1 is heating, and every other value
            // falls through to the constant-temperature label.
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 245);
            if (tempShort == 0)
                strValue = Res2Str("cooling_mode");
            else if (tempShort == 1)
                strValue = Res2Str("heating_mode");
            else
                strValue = Res2Str("constant_temp_mode");
            UpdateTextBlock(txtSetupFanMode, strValue);

            // Registers 246 to 249 are fan minimum and maximum rates, day and night, shown as
            // whole percentages.
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 246);
            strValue = string.Format("{0}%", tempShort);
            UpdateTextBlock(txtSetupFanMin, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 247);
            strValue = string.Format("{0}%", tempShort);
            UpdateTextBlock(txtSetupFanMax, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 248);
            strValue = string.Format("{0}%", tempShort);
            UpdateTextBlock(txtSetupFanNightMin, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 249);
            strValue = string.Format("{0}%", tempShort);
            UpdateTextBlock(txtSetupFanNightMax, strValue);

            // Registers 250 to 255 share one rule: 0 means the delay is switched off and shows
            // "unused", and any other value is a count of seconds. The setup handlers pass the
            // same 0 as the matched value.
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 250);
            if (tempShort == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupPowerCutReturn, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 251);
            if (tempShort == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 252);
            if (tempShort == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupCoolingDelay, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 253);
            if (tempShort == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 254);
            if (tempShort == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupHumiDelay, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 255);
            if (tempShort == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempShort, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, strValue);

            // Compressor selection maps 1 and 2 to a single compressor and 3 to both.
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 256);
            if (tempShort == 0)
                strValue = Res2Str("unused");
            else if (tempShort == 1)
                strValue = Res2Str("comp1");
            else if (tempShort == 2)
                strValue = Res2Str("comp2");
            else if (tempShort == 3)
                strValue = string.Format("{0},{1}", Res2Str("comp1"), Res2Str("comp2"));
            UpdateTextBlock(txtSetupCompSel, strValue);

            // The switching order is FIFO for 0, and any non-zero value shows Tandem.
            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 257);
            if (tempValue == 0)
                strValue = "FIFO";
            else
                strValue = "Tandem";
            UpdateTextBlock(txtSetupCompSW, strValue);

            // Heater selection follows the same 0 to 3 scheme as compressor selection, with 3
            // meaning both heaters.
            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 258);
            if (tempValue == 0)
                strValue = Res2Str("unused");
            else if (tempValue == 1)
                strValue = Res2Str("heating1");
            else if (tempValue == 2)
                strValue = Res2Str("heating2");
            else if (tempValue == 3)
                strValue = string.Format("{0},{1}", Res2Str("heating1"), Res2Str("heating2"));
            UpdateTextBlock(txtSetupHeatingSel, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 259);
            if (tempValue == 0)
                strValue = "FIFO";
            else
                strValue = "Tandem";
            UpdateTextBlock(txtSetupHeatingSW, strValue);

            // Registers 260 and 261 are on/off flags, tested only against zero.
            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 260);
            if (tempValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = Res2Str("used");
            UpdateTextBlock(txtSetupEnableHumid, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 261);
            if (tempValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = Res2Str("used");
            UpdateTextBlock(txtSetupHumiInCooling, strValue);

            // Defrost trigger: 0 is unused, 1 is cycle-based, and 2 is based on compressor run
            // time.
            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 262);
            if (tempValue == 0)
                strValue = Res2Str("unused");
            else if (tempValue == 1)
                strValue = Res2Str("cycle");
            else if (tempValue == 2)
                strValue = Res2Str("comp_run_time");
            UpdateTextBlock(txtSetupDefrosting, strValue);

            // Defrost type: 0 is natural, 1 is heater, and any higher value shows mix.
            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 263);
            if (tempValue == 0)
                strValue = Res2Str("natural");
            else if (tempValue == 1)
                strValue = Res2Str("heater");
            else
                strValue = Res2Str("mix");
            UpdateTextBlock(txtSetupDefrostType, strValue);

            // Register 264 shows in hours and 265 in minutes, both as unsigned counts with no
            // splitting.
            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 264);
            strValue = string.Format("{0}{1}", tempValue, Res2Str("hours"));
            UpdateTextBlock(txtSetupDefrostStartTime, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 265);
            strValue = string.Format("{0}{1}", tempValue, Res2Str("minute"));
            UpdateTextBlock(txtSetupDefrostTime, strValue);

            // Registers 266 and 267 use the 0-means-unused rule in seconds, and 268 uses it in
            // minutes.
            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 266);
            if (tempValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupDefrostAirblowDelay, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 267);
            if (tempValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupDefrostCoolingDelay, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 268);
            if (tempValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempValue, Res2Str("minute"));
            UpdateTextBlock(txtSetupDefrostHighTemperAlarm, strValue);

            // Register 269 holds the contact type of each input as one bit per input. A set bit
            // means normally closed (N.C) and a clear bit normally open (N.O), which is also the
            // label order the contact setters pass.
            nIdx = CalAddress.mGetConverterAddressPos(269) + 1;

            // Low-byte bits 0x01 to 0x80 map to Fan1, Comp1, LP1, HP1, Fan2, Comp2, LP2 and HP2,
            // matching masks 0x01 to 0x80 in the contact setters.
            if ((data[nIdx] & 0x01) > 0)
                UpdateTextBlock(txtSetupContctInputFan1, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputFan1, "N.O");

            if ((data[nIdx] & 0x02) > 0)
                UpdateTextBlock(txtSetupContctInputComp1, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputComp1, "N.O");

            if ((data[nIdx] & 0x04) > 0)
                UpdateTextBlock(txtSetupContctInputLP1, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputLP1, "N.O");

            if ((data[nIdx] & 0x08) > 0)
                UpdateTextBlock(txtSetupContctInputHP1, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputHP1, "N.O");

            if ((data[nIdx] & 0x10) > 0)
                UpdateTextBlock(txtSetupContctInputFan2, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputFan2, "N.O");

            if ((data[nIdx] & 0x20) > 0)
                UpdateTextBlock(txtSetupContctInputComp2, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputComp2, "N.O");

            if ((data[nIdx] & 0x40) > 0)
                UpdateTextBlock(txtSetupContctInputLP2, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputLP2, "N.O");

            if ((data[nIdx] & 0x80) > 0)
                UpdateTextBlock(txtSetupContctInputHP2, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputHP2, "N.O");

            // High byte of 269. Remote here is bit 0x01, which the setter writes as mask 0x100,
            // and SH is 0x10, written as 0x1000.
            nIdx = CalAddress.mGetConverterAddressPos(269);

            if ((data[nIdx] & 0x01) > 0)
                UpdateTextBlock(txtSetupContctInputRemote, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputRemote, "N.O");

            if ((data[nIdx] & 0x02) > 0)
                UpdateTextBlock(txtSetupContctInputDoor, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputDoor, "N.O");

            if ((data[nIdx] & 0x04) > 0)
                UpdateTextBlock(txtSetupContctInputRPS, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputRPS, "N.O");

            if ((data[nIdx] & 0x08) > 0)
                UpdateTextBlock(txtSetupContctInputSC, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputSC, "N.O");

            if ((data[nIdx] & 0x10) > 0)
                UpdateTextBlock(txtSetupContctInputSH, "N.C");
            else
                UpdateTextBlock(txtSetupContctInputSH, "N.O");

            // Registers 270 to 282 are the input delay times, one per contact input, in the same
            // order as the bits above. Each uses the 0-means-unused rule in seconds.
            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 270);
            if (tempValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputFan1Time, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 271);
            if (tempValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputComp1Time, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 272);
            if (tempValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputLP1Time, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 273);
            if (tempValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputHP1Time, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 274);
            if (tempValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputFan2Time, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 275);
            if (tempValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputComp2Time, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 276);
            if (tempValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputLP2Time, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 277);
            if (tempValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputHP2Time, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 278);
            if (tempValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputRemoteTime, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 279);
            if (tempValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputDoorTime, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 280);
            if (tempValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputRPSTime, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 281);
            if (tempValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputSCTime, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 282);
            if (tempValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempValue, Res2Str("sec"));
            UpdateTextBlock(txtSetupContctInputSHTime, strValue);

            // High and low temperature alarms use a raw -201 to mean unused, since 0 is a valid
            // temperature. Any other value is scaled by 0.1, so 255 shows as "25.5℃" and -150 as
            // "-15.0℃".
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 283);
            if (tempShort == -201)
                strValue = Res2Str("unused");
            else
            {
                tempDouble = tempShort * 0.1;
                strValue = string.Format("{0:F1}℃", tempDouble);
            }
            UpdateTextBlock(txtSetupHighTemper, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 284);
            if (tempShort == -201)
                strValue = Res2Str("unused");
            else
            {
                tempDouble = tempShort * 0.1;
                strValue = string.Format("{0:F1}℃", tempDouble);
            }
            UpdateTextBlock(txtSetupLowTemper, strValue);

            // The humidity alarms use -1 rather than -201 as their unused marker, and otherwise
            // follow the 0.1% scaling.
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 285);
            if (tempShort == -1)
                strValue = Res2Str("unused");
            else
            {
                tempDouble = tempShort * 0.1;
                strValue = string.Format("{0:F1}%", tempDouble);
            }
            UpdateTextBlock(txtSetupHighHumid, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 286);
            if (tempShort == -1)
                strValue = Res2Str("unused");
            else
            {
                tempDouble = tempShort * 0.1;
                strValue = string.Format("{0:F1}%", tempDouble);
            }
            UpdateTextBlock(txtSetupLowHumid, strValue);

            // The LP-unstable setting is a whole count, with 0 meaning unused.
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 287);
            if (tempShort == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", tempShort, Res2Str("count"));
            UpdateTextBlock(txSetupLPUnstable, strValue);

            // Register 288 enables the three monitoring sensors, one bit each. Besides the text,
            // each bit sets its readout row to 45 pixels when enabled and 0 when disabled, which
            // hides disabled sensors.
            nIdx = CalAddress.mGetConverterAddressPos(288 + nOffset) + 1;

            if ((data[nIdx] & 0x01) > 0)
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

            if ((data[nIdx] & 0x02) > 0)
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

            if ((data[nIdx] & 0x04) > 0)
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

            // Calibration offsets are signed. Temperature and humidity offsets use 0.1 steps, so
            // -12 shows as "-1.2℃", while the CO₂ offset is a whole PPM value.
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 289);
            tempDouble = tempShort * 0.1;
            strValue = string.Format("{0:F1}℃", tempDouble);
            UpdateTextBlock(txtSetupTemperCal, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 290);
            tempDouble = tempShort * 0.1;
            strValue = string.Format("{0:F1}%", tempDouble);
            UpdateTextBlock(txtSetupHumiCal, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 291);
            strValue = string.Format("{0}PPM", tempShort);
            UpdateTextBlock(txtSetupCO2Cal, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 292);
            tempDouble = tempShort * 0.1;
            strValue = string.Format("{0:F1}℃", tempDouble);
            UpdateTextBlock(txtSetupMonitorSenCal1, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 293);
            tempDouble = tempShort * 0.1;
            strValue = string.Format("{0:F1}℃", tempDouble);
            UpdateTextBlock(txtSetupMonitorSenCal2, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 294);
            tempDouble = tempShort * 0.1;
            strValue = string.Format("{0:F1}℃", tempDouble);
            UpdateTextBlock(txtSetupMonitorSenCal3, strValue);

            // Registers 296 to 299 choose what each analog output represents. The decoded label
            // goes both to the setup field and to the title above the matching live reading from
            // 208 to 211.
            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 296);
            strValue = UIupdateForAOselect(tempValue);
            UpdateTextBlock(txtSetupAO1Output, strValue);
            UpdateTextBlock(txtTitleAnalogA1Out, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 297);
            strValue = UIupdateForAOselect(tempValue);
            UpdateTextBlock(txtSetupAO2Output, strValue);
            UpdateTextBlock(txtTitleAnalogA2Out, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 298);
            strValue = UIupdateForAOselect(tempValue);
            UpdateTextBlock(txtSetupAO3Output, strValue);
            UpdateTextBlock(txtTitleAnalogA3Out, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 299);
            strValue = UIupdateForAOselect(tempValue);
            UpdateTextBlock(txtSetupAO4Output, strValue);
            UpdateTextBlock(txtTitleAnalogA4Out, strValue);

            // Low byte of 300: bits 0x01 to 0x08 select the direction of AO1 to AO4. A clear bit
            // shows direct and a set bit reverse.
            nIdx = CalAddress.mGetConverterAddressPos(300 + nOffset) + 1;

            if ((data[nIdx] & 0x01) == 0)
                UpdateTextBlock(txtSetupAO1Direction, Res2Str("direct"));
            else
                UpdateTextBlock(txtSetupAO1Direction, Res2Str("reverse"));

            if ((data[nIdx] & 0x02) == 0)
                UpdateTextBlock(txtSetupAO2Direction, Res2Str("direct"));
            else
                UpdateTextBlock(txtSetupAO2Direction, Res2Str("reverse"));

            if ((data[nIdx] & 0x04) == 0)
                UpdateTextBlock(txtSetupAO3Direction, Res2Str("direct"));
            else
                UpdateTextBlock(txtSetupAO3Direction, Res2Str("reverse"));

            if ((data[nIdx] & 0x08) == 0)
                UpdateTextBlock(txtSetupAO4Direction, Res2Str("direct"));
            else
                UpdateTextBlock(txtSetupAO4Direction, Res2Str("reverse"));

            // Registers 301 to 304 are signed whole-percent corrections for the four analog
            // outputs.
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 301);
            strValue = string.Format("{0}%", tempShort);
            UpdateTextBlock(txtSetupAO1Correction, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 302);
            strValue = string.Format("{0}%", tempShort);
            UpdateTextBlock(txtSetupAO2Correction, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 303);
            strValue = string.Format("{0}%", tempShort);
            UpdateTextBlock(txtSetupAO3Correction, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 304);
            strValue = string.Format("{0}%", tempShort);
            UpdateTextBlock(txtSetupAO4Correction, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 305);
            strValue = string.Format("{0}%", tempShort);
            UpdateTextBlock(txtSetupCO2UpperLimit, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 306);
            strValue = string.Format("{0}%", tempShort);
            UpdateTextBlock(txtSetupCO2LowerLimit, strValue);

            // The recording limits use 0.1 scaling for temperature and humidity and whole PPM for
            // CO₂, matching the factors the setup buttons pass for 307 to 312.
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 307);
            tempDouble = tempShort * 0.1;
            strValue = string.Format("{0:F1}℃", tempDouble);
            UpdateTextBlock(txtSetupRecordTempUpperLimit, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 308);
            tempDouble = tempShort * 0.1;
            strValue = string.Format("{0:F1}℃", tempDouble);
            UpdateTextBlock(txtSetupRecordTempLowerLimit, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 309);
            tempDouble = tempShort * 0.1;
            strValue = string.Format("{0:F1}%", tempDouble);
            UpdateTextBlock(txtSetupRecordHumidUpperLimit, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 310);
            tempDouble = tempShort * 0.1;
            strValue = string.Format("{0:F1}%", tempDouble);
            UpdateTextBlock(txtSetupRecordHumidLowerLimit, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 311);
            strValue = string.Format("{0}PPM", tempShort);
            UpdateTextBlock(txtSetupRecordCO2UpperLimit, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 312);
            strValue = string.Format("{0}PPM", tempShort);
            UpdateTextBlock(txtSetupRecordCO2LowerLimit, strValue);

            // Registers 313 to 320 are accumulated run hours, read as unsigned so counts above
            // 32767 do not turn negative.
            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 313);
            strValue = string.Format("{0}{1}", tempValue, Res2Str("hours"));
            UpdateTextBlock(txtFan1AccumTime, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 314);
            strValue = string.Format("{0}{1}", tempValue, Res2Str("hours"));
            UpdateTextBlock(txtComp1AccumTime, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 315);
            strValue = string.Format("{0}{1}", tempValue, Res2Str("hours"));
            UpdateTextBlock(txtHeating1AccumTime, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 316);
            strValue = string.Format("{0}{1}", tempValue, Res2Str("hours"));
            UpdateTextBlock(txtDefrost1AccumTime, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 317);
            strValue = string.Format("{0}{1}", tempValue, Res2Str("hours"));
            UpdateTextBlock(txtFan2AccumTime, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 318);
            strValue = string.Format("{0}{1}", tempValue, Res2Str("hours"));
            UpdateTextBlock(txtComp2AccumTime, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 319);
            strValue = string.Format("{0}{1}", tempValue, Res2Str("hours"));
            UpdateTextBlock(txtHeating2AccumTime, strValue);

            tempValue = CalAddress.mGetConverterAddrToUInt16(data, 320);
            strValue = string.Format("{0}{1}", tempValue, Res2Str("hours"));
            UpdateTextBlock(txtDefrost2AccumTime, strValue);

            // The dehumidify deviation comes from 326, after a gap in the register range, and uses
            // 0.1% scaling.
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 326);
            tempDouble = tempShort * 0.1;
            strValue = string.Format("{0:F1}%", tempDouble);
            UpdateTextBlock(txtSetupDehumidifyDeviation, strValue);

            // Here 0 means unused; any other value is a temperature deviation in 0.1℃ steps.
            tempShort = CalAddress.mGetConverterAddrToInt16(data, 327);
            if (tempShort == 0)
                strValue = Res2Str("unused");
            else
            {
                tempDouble = tempShort * 0.1;
                strValue = string.Format("{0:F1}℃", tempDouble);
            }
            UpdateTextBlock(txtSetupDehumiStopTemperDev, strValue);

            tempShort = CalAddress.mGetConverterAddrToInt16(data, 328);
            if (tempShort == 0)
                strValue = Res2Str("unused");
            else
                strValue = Res2Str("used");
            UpdateTextBlock(txtSetupEnableDeHumid, strValue);
            
            // The graph receives the already scaled current temperature and humidity and the raw
            // CO₂. UpdateRealtimeGraph queues the point to the plotter's dispatcher, so this call
            // does not wait for the redraw.
            UpdateRealtimeGraph(tempR,tempH,tempC);
        }

        /// <summary>
        /// Temperature setpoint editor. The factor 10 mirrors the 0.1 display scaling of register
        /// 229, and the range limits are given in display units (-40 to 80), not raw units.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : -40.0~80.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 229, 10, mesg, -40, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 230, 10, mesg, 0, 100);
        }

        private void btnSetupCo2_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 0~3000PPM", Res2Str("range"));
            SetupControllerValue(sender, "PPM", 231, 1, mesg, 0, 3000);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            // The deviation editors use a minimum of 0.1 in display units, which is the smallest
            // non-zero step at factor 10.
            SetupControllerValue(sender, "℃", 236, 10, mesg, 0.1, 20);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 237, 10, mesg, 0.1, 20);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 0.1~20.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 238, 10, mesg, 0.1, 20);
        }

        private void btnSetupCo2Deviation_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 1~300PPM", Res2Str("range"));
            SetupControllerValue(sender, "PPM", 239, 1, mesg, 1, 300);
        }

        /// <summary>
        /// List editors build value/label pairs and pass the current raw value, read from
        /// recent_data at address minus 200; for 245 that is index 45.
        /// </summary>
        private void btnSetupFanMode_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 245;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling_mode"));
            items.Add(1, Res2Str("heating_mode"));
            items.Add(2, Res2Str("constant_temp_mode"));

            // The title is built from two localized strings instead of from the button caption as
            // BtnTitleReturn does.
            SetupControllerListValue(Res2Str("fan") + Res2Str("set_mode"), controller.recent_data[address - 200], address, false, items);
        }

        private void btnSetupFanMin_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 0~100.%", Res2Str("range"));
            SetupControllerValue(sender, "%", 246, 1, mesg, 0, 100);
        }

        private void btnSetupFanMax_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 0~100.%", Res2Str("range"));
            SetupControllerValue(sender, "%", 247, 1, mesg, 0, 100);
        }

        private void btnSetupFanNightMin_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 0~100.%", Res2Str("range"));
            SetupControllerValue(sender, "%", 248, 1, mesg, 0, 100);
        }

        private void btnSetupFanNightMax_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 0~100.%", Res2Str("range"));
            SetupControllerValue(sender, "%", 249, 1, mesg, 0, 100);
        }

        /// <summary>
        /// The labels here must stay in step with the 0/non-zero decoding UpdateUI applies to
        /// register 232.
        /// </summary>
        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 232;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            // BtnTitleReturn supplies the dialog title from the clicked button's caption and
            // returns an empty string when the button's layout does not match what it expects.
            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[address - 200], address, false, items);
        }

        private void btnSetupRepeatTimeOP_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 233;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Titles built by concatenation have no separator between the two localized strings.
            SetupControllerListValue(Res2Str("air_blow") + Res2Str("repeat_run_switching_op"), controller.recent_data[address - 200], address, false, items);
        }

        private void btnSetupRepeatTime_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 1~360 {1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue(sender, Res2Str("minute"), 234, 1, mesg, 1, 360);
        }

        private void btnSetupRepeatStop_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 1~360 {1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue(sender, Res2Str("minute"), 235, 1, mesg, 1, 360);
        }

        private void btnSetupNightModeEnable_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 240;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[address - 200], address, false, items);
        }

        private void btnSetupNightModeTemp_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 241, 10, mesg, -20, 80);
        }

        private void btnSetupNightModeHumid_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 242, 10, mesg, 0, 100);
        }

        private void btnSetupNightModeStart_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 0~23 {1}", Res2Str("range"), Res2Str("hour"));
            SetupControllerValue(sender, Res2Str("hour"), 243, 1, mesg, 0, 23);
        }

        private void btnSetupNightModeStop_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 1~24 {1}", Res2Str("range"), Res2Str("hour"));
            SetupControllerValue(sender, Res2Str("hour"), 244, 1, mesg, 1, 24);
        }

        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Delay editors that use a special value pass the value range together with 0 as the
            // matched value, its "unused" label, and a flag for whether the current raw value
            // (recent_data[50] for address 250) already equals it.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, mesg, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, mesg, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 255, 1, mesg, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, mesg, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, mesg, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1, mesg, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        /// <summary>
        /// Unlike the earlier list editors, this call passes true as the fourth argument; the
        /// helper decides what that changes.
        /// </summary>
        private void btnSetupDefrosting_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 262;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cycle"));
            items.Add(2, Res2Str("comp_run_time"));

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 263;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("mix"));

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupDefrostStartTime_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 1~24 {1}", Res2Str("range"), Res2Str("hour"));
            // Some settings go through ParameterSetupControllerValue instead of
            // SetupControllerValue, with the same argument order: unit, address, factor, message,
            // minimum and maximum.
            ParameterSetupControllerValue(sender, Res2Str("hour"), 264, 1, mesg, 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 1~200 {1}", Res2Str("range"), Res2Str("minute"));
            ParameterSetupControllerValue(sender, Res2Str("minute"), 265, 1, mesg, 1, 200);
        }

        private void btnSetupDefrostAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 266, 1, mesg, 0, 360, true, 0, Res2Str("unused"), controller.recent_data[66] == 0);
        }

        private void btnSetupDefrostCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 267, 1, mesg, 0, 360, true, 0, Res2Str("unused"), controller.recent_data[67] == 0);
        }

        private void btnSetupDefrostHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 1~240 {1}", Res2Str("range"), Res2Str("minute"));
            ParameterSetupControllerValue(sender, Res2Str("minute"), 268, 1, mesg, 1, 240);
        }

        private void btnSetupCompSel_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 256;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "Comp1");
            items.Add(2, "Comp2");
            items.Add(3, "Comp1 , Comp2");

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupCompSW_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 257;

            ListValueItems items = new ListValueItems();
            items.Add(0, "FIFO");
            items.Add(1, "Trandem");

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupHeatingSel_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 258;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "Heater1");
            items.Add(2, "Heater2");
            items.Add(3, "Heater1 , Heater2");

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupHeatingSW_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 259;

            ListValueItems items = new ListValueItems();
            items.Add(0, "FIFO");
            items.Add(1, "Trandem");

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupEnableHumid_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 260;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[address - 200], address, false, items);
        }

        private void btnSetupHumiInCooling_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 261;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(BtnTitleReturn(sender), controller.recent_data[address - 200], address, false, items);
        }

        /// <summary>
        /// Contact-type editors all target register 269 and pass one bit mask plus its complement
        /// from getMaskValue. For 0x01 the complement is 0xFFFE, every bit except the one being
        /// edited.
        /// </summary>
        private void btnSetupContctInputFan1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 269;
            ushort mask = 0x01;

            // The N.C and N.O labels are passed in the order UpdateUI uses: set bit first, clear
            // bit second.
            SettingParameterBitValue("FAN OCR1", address, mask, (ushort)getMaskValue(mask), "N.C", "N.O");
        }

        private void btnSetupContctInputFan2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 269;
            ushort mask = 0x10;

            SettingParameterBitValue("FAN OCR2", address, mask, (ushort)getMaskValue(mask), "N.C", "N.O");
        }

        private void btnSetupContctInputComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 269;
            ushort mask = 0x02;

            SettingParameterBitValue("Comp1 OCR", address, mask, (ushort)getMaskValue(mask), "N.C", "N.O");
        }

        private void btnSetupContctInputComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 269;
            ushort mask = 0x20;

            SettingParameterBitValue("Comp2 OCR", address, mask, (ushort)getMaskValue(mask), "N.C", "N.O");
        }

        private void btnSetupContctInputLP1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 269;
            ushort mask = 0x04;

            SettingParameterBitValue("LP1", address, mask, (ushort)getMaskValue(mask), "N.C", "N.O");
        }

        private void btnSetupContctInputLP2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 269;
            ushort mask = 0x40;

            SettingParameterBitValue("LP2", address, mask, (ushort)getMaskValue(mask), "N.C", "N.O");
        }

        private void btnSetupContctInputHP1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 269;
            ushort mask = 0x08;

            SettingParameterBitValue("HP1", address, mask, (ushort)getMaskValue(mask), "N.C", "N.O");
        }

        private void btnSetupContctInputHP2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 269;
            ushort mask = 0x80;

            SettingParameterBitValue("HP2", address, mask, (ushort)getMaskValue(mask), "N.C", "N.O");
        }

        /// <summary>
        /// Inputs read from the high byte in UpdateUI are written with masks above 0xFF. Remote is
        /// 0x100, so its complement is 0xFEFF.
        /// </summary>
        private void btnSetupContctInputRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 269;
            ushort mask = 0x100;

            SettingParameterBitValue("Remote", address, mask, (ushort)getMaskValue(mask), "N.C", "N.O");
        }

        private void btnSetupContctInputDoor_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 269;
            ushort mask = 0x200;

            SettingParameterBitValue("Door", address, mask, (ushort)getMaskValue(mask), "N.C", "N.O");
        }

        private void btnSetupContctInputRPS_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 269;
            ushort mask = 0x400;

            SettingParameterBitValue("RPS", address, mask, (ushort)getMaskValue(mask), "N.C", "N.O");
        }

        private void btnSetupContctInputSC_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 269;
            ushort mask = 0x800;

            SettingParameterBitValue("SC", address, mask, (ushort)getMaskValue(mask), "N.C", "N.O");
        }

        private void btnSetupContctInputSH_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 269;
            ushort mask = 0x1000;

            SettingParameterBitValue("Sh", address, mask, (ushort)getMaskValue(mask), "N.C", "N.O");
        }

        private void btnSetupContctInputFan1Time_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 270;

            string mesg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // The current value is read from recent_data at address minus 200, so address 270
            // checks index 70 against the unused marker 0.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, mesg, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputFan2Time_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 274;

            string mesg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, mesg, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputComp1Time_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 271;

            string mesg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, mesg, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputComp2Time_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 275;

            string mesg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, mesg, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputLP1Time_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 272;

            string mesg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, mesg, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputLP2Time_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 276;

            string mesg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, mesg, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputHP1Time_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 273;

            string mesg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, mesg, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputHP2Time_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 277;

            string mesg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, mesg, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 278;

            string mesg = string.Format("{0} : 1~600{1}", Res2Str("range"), Res2Str("sec"));
            // The remote delay allows up to 600 seconds, while the other input delays stop at 250.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, mesg, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputDoorTime_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 279;

            string mesg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, mesg, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputRPSTime_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 280;

            string mesg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, mesg, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputSCTime_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 281;

            string mesg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, mesg, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupContctInputSHTime_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 282;

            string mesg = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), address, 1, mesg, 0, 250, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 283;

            string mesg = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            // The temperature alarm editors use -201 as the matched value, the same marker
            // UpdateUI decodes as unused for registers 283 and 284.
            SetupControllerValue_SingleMatchedValue(sender, "℃", address, 10, mesg, -20, 80, true, -201, Res2Str("unused"), controller.recent_data[address - 200] == -201);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 284;

            string mesg = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "℃", address, 10, mesg, -20, 80, true, -201, Res2Str("unused"), controller.recent_data[address - 200] == -201);
        }

        private void btnSetupHighHumid_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 285;

            string mesg = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            // The humidity alarm editors use -1 as their matched value, consistent with how
            // UpdateUI decodes 285 and 286.
            SetupControllerValue_SingleMatchedValue(sender, "%", address, 10, mesg, 0, 100, true, -1, Res2Str("unused"), controller.recent_data[address - 200] == -1);
        }

        private void btnSetupLowHumid_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 286;

            string mesg = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "%", address, 10, mesg, 0, 100, true, -1, Res2Str("unused"), controller.recent_data[address - 200] == -1);
        }

        private void btnSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 287;

            string mesg = string.Format("{0} : 1~20{1}", Res2Str("range"), Res2Str("count"));
            // The editable range starts at 1 because 0 is reserved as the unused marker for this
            // count.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), address, 1, mesg, 1, 20, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnSetupRecordTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 307;

            string mesg = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));
            // The record limit and calibration editors pass factor 10 wherever UpdateUI shows the
            // register with one decimal place.
            ParameterSetupControllerValue(sender, "℃", address, 10, mesg, -50, 100);
        }

        private void btnSetupRecordTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 308;

            string mesg = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", address, 10, mesg, -50, 100);
        }

        private void btnSetupRecordHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 309;

            string mesg = string.Format("{0} : 0.0~100.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", address, 10, mesg, 0, 100);
        }

        private void btnSetupRecordHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 310;

            string mesg = string.Format("{0} : 0.0~100℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", address, 10, mesg, 0, 100);
        }

        private void btnSetupRecordCO2UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 311;

            string mesg = string.Format("{0} : 0~10000PPM", Res2Str("range"));
            ParameterSetupControllerValue(sender, "PPM", address, 1, mesg, 0, 10000);
        }

        private void btnSetupRecordCO2LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 312;

            string mesg = string.Format("{0} : 0~10000PPM", Res2Str("range"));
            ParameterSetupControllerValue(sender, "PPM", address, 1, mesg, 0, 10000);
        }

        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 289;

            string mesg = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", address, 10, mesg, -20, 20);
        }

        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 290;

            string mesg = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", address, 10, mesg, -20, 20);
        }

        private void btnSetupCO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 291;

            string mesg = string.Format("{0} : -200~200PPM", Res2Str("range"));
            ParameterSetupControllerValue(sender, "PPM", address, 1, mesg, -200, 200);
        }

        private void btnSetupEnableMonitorSen1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 288;
            ushort mask = 0x01;

            // Monitoring sensor enables share register 288 with masks 0x01, 0x02 and 0x04.
            // Changing one of them also changes whether UpdateUI shows that sensor's readout row.
            SettingParameterBitValue(Res2Str("monitoring_temper_sensor1"), address, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupEnableMonitorSen2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 288;
            ushort mask = 0x02;

            SettingParameterBitValue(Res2Str("monitoring_temper_sensor2"), address, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupEnableMonitorSen3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 288;
            ushort mask = 0x04;

            SettingParameterBitValue(Res2Str("monitoring_temper_sensor3"), address, mask, (ushort)getMaskValue(mask), Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupMonitorSenCal1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 292;

            string mesg = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", address, 10, mesg, -20, 20);
        }

        private void btnSetupMonitorSenCal2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 293;

            string mesg = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", address, 10, mesg, -20, 20);
        }

        private void btnSetupMonitorSenCal3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 294;

            string mesg = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", address, 10, mesg, -20, 20);
        }

        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 296;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, "CO₂");
            items.Add(4, Res2Str("fan_rate"));
            items.Add(5, Res2Str("temper"));
            items.Add(6, Res2Str("humi"));
            items.Add(7, "CO₂ State");

            // The list codes 0 to 7 match the decoding in UIupdateForAOselect, so both sides show
            // the same label for a given code.
            SetupControllerListValue("AO1" + Res2Str("choice"), controller.recent_data[address - 200], address, true, items);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 297;

            ListValueItems items = new ListValueItems();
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

            ListValueItems items = new ListValueItems();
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

            ListValueItems items = new ListValueItems();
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

        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 301;

            string mesg = string.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", address, 1, mesg, -20, 20);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 302;

            string mesg = string.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", address, 1, mesg, -20, 20);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 303;

            string mesg = string.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", address, 1, mesg, -20, 20);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 304;

            string mesg = string.Format("{0} : -20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", address, 1, mesg, -20, 20);
        }

        private void btnSetupAO1Direction_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 300;
            ushort mask = 0x1;

            // The labels are ordered set-bit first, so reverse corresponds to 1, which agrees with
            // UpdateUI's direction decoding for register 300.
            SettingParameterBitValue(Res2Str("ao1_direction"), address, mask, (ushort)getMaskValue(mask), Res2Str("reverse"), Res2Str("direct"));
        }

        private void btnSetupAO2Direction_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 300;
            ushort mask = 0x2;

            SettingParameterBitValue(Res2Str("ao2_direction"), address, mask, (ushort)getMaskValue(mask), Res2Str("reverse"), Res2Str("direct"));
        }

        private void btnSetupAO3Direction_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 300;
            ushort mask = 0x4;

            SettingParameterBitValue(Res2Str("ao3_direction"), address, mask, (ushort)getMaskValue(mask), Res2Str("reverse"), Res2Str("direct"));
        }

        private void btnSetupAO4Direction_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 300;
            ushort mask = 0x8;

            SettingParameterBitValue(Res2Str("ao4_direction"), address, mask, (ushort)getMaskValue(mask), Res2Str("reverse"), Res2Str("direct"));
        }

        private void btnSetupCO2UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 305;

            string mesg = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", address, 1, mesg, 0, 100);
        }

        private void btnSetupCO2LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 306;

            string mesg = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", address, 1, mesg, 0, 100);
        }

        /// <summary>
        /// Toggles power through the status register 225. The controller null check comes first
        /// because recent_data is read from it.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // recent_data[25] is register 225 under the address-minus-200 convention, and mask
            // 0x01 is the power bit in its low byte.
            SetupChangePowerValue(225, (ushort)controller.recent_data[25], 0x01);
        }

        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Same register as power but mask 0x100, which is bit 0x01 of the high byte that
            // UpdateUI reads for the forced-defrost image.
            SetupChangePowerValue(225, (ushort)controller.recent_data[25], 0x100);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 326;
            string mesg = string.Format("{0} : 1.0~20.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", address, 10, mesg, 1, 20);
        }

        private void btnSetupDehumiStopTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string mesg = string.Format("{0} : 0.1~20.0{1}", Res2Str("range"), "℃");
            // recent_data[127] corresponds to register 327 under the address-minus-200 convention,
            // with 0 as the unused marker.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 327, 10, mesg, 0, 20, true, 0, Res2Str("unused"), controller.recent_data[127] == 0);
        }

        private void btnSetupEnableDeHumid_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 328;

            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // This call passes the sender itself instead of a title string.
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Blanks the view, for example while no data is available. Every indicator is driven with
        /// a zero value and a zero mask, and every text block is set to an empty string. The graph
        /// collections are left untouched.
        /// </summary>
        public override void InitializeUI()
        {
            // Zero value and zero mask put the power image in its off state through the same
            // helper UpdateUI uses.
            SetImagePowerButton(imgPower, 0, 0);

            UpdateState(bdCooing, false);
            UpdateState(bdHeating, false);
            UpdateState(bdHumid, false);
            UpdateState(bdDehumid, false);

            // Warning indicators are cleared here with SetLEDForSystem, while UpdateUI drives them
            // with SetLEDForWarning.
            SetLEDForSystem(0, 0, imgSystemDefrost);
            SetLEDForSystem(0, 0, imgSystemNightMode);
            SetLEDForSystem(0, 0, imgSystemRemotePower);
            SetLEDForSystem(0, 0, imgSystemCurrentPower);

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
            SetLEDForSystem(0, 0, imgOutputCo2Charge);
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
            UpdateTextBlock(txtSetupDehumiStopTemperDev, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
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
            UpdateTextBlock(txtSetupEnableDeHumid, "");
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

        /// <summary>
        /// Signature used to marshal UpdateStateCall onto a border's dispatcher thread.
        /// </summary>
        private delegate void UpdateStateDelegate(Border bd, bool bValue);

        /// <summary>
        /// Sets a mode border's style from either thread. The style changes at once when called on
        /// the UI thread; otherwise the change is queued asynchronously, so it may apply after this
        /// method returns.
        /// </summary>
        private void UpdateState(Border bd, bool bValue)
        {
            // 컨트롤에 접근할 수 있는 스레드인지 체크
            if (bd.CheckAccess())
            {
                // 컨트롤에 내부 데이타 업데이트 
                this.UpdateStateCall(bd, bValue);
                return;
            }

            // BeginInvoke does not wait, so several queued updates apply in the order they were
            // posted.
            bd.Dispatcher.BeginInvoke(new UpdateStateDelegate(this.UpdateStateCall), bd, bValue);
        }

        /// <summary>
        /// Must run on the border's UI thread. A true value gets stateOnStyle and false gets
        /// stateOffStyle.
        /// </summary>
        private void UpdateStateCall(Border bd, bool bValue)
        {
            if (bValue)
                bd.Style = stateOnStyle;
            else
                bd.Style = stateOffStyle;
        }

        /// <summary>
        /// Turns an analog-output source code into its label. Codes 0 to 6 map one by one, and
        /// every value of 7 or more returns the CO₂ State label.
        /// </summary>
        private string UIupdateForAOselect(ushort data)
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


        /// <summary>
        /// Returns the bitwise complement of a mask within 16 bits, passed beside the mask to
        /// SettingParameterBitValue. Example: 0x04 ^ 0xFFFF = 0xFFFB.
        /// </summary>
        private int getMaskValue(int value)
        {
            int maskvalue;
            // XOR with 65535 flips only the low 16 bits; higher bits of an int argument pass
            // through unchanged.
            maskvalue = value ^ 65535;
            return maskvalue;
        }

        #region RealtimeGraph
        /// <summary>
        /// Three-value signature so that a full sample (temperature, humidity, CO₂) is marshalled
        /// to the plotter in one dispatcher call.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3);

        /// <summary>
        /// Wraps a collection as a plotter data source. X is the item's Date converted through the
        /// chart's date axis, and Y is its Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> res = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // dateAxis.ConvertToDouble is called with each item's Date, so the points line up with
            // the time axis labels.
            res.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            res.SetYMapping(ci => ci.Rate);
            return res;
        }

        /// <summary>
        /// Always posts through the plotter's dispatcher, even when already on the UI thread, so
        /// the collections are changed only on that thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3);
        }

        /// <summary>
        /// Keeps each series to a rolling window and appends the new sample. The window length is
        /// RealtimeGraphWidth minutes from XProtocolManager; with a width of 10, points older than
        /// 600 seconds are dropped. Any exception is logged instead of being raised to the
        /// dispatcher.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3)
        {
            RealtimeGraphItem item;
            DateTime now = DateTime.Now;
            try
            {
                // Items are appended in time order, so the oldest is always at index 0. The loop
                // removes from the front until it finds a point inside the window, then stops.
                while (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[0];
                    // The width is read again on each check, so a change to RealtimeGraphWidth
                    // takes effect on the next sample.
                    if ((now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60.0) rtgraph_col1.RemoveAt(0);
                    else break;
                }
                while (rtgraph_col2.Count > 0)
                {
                    item = rtgraph_col2[0];
                    if ((now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60.0) rtgraph_col2.RemoveAt(0);
                    else break;
                }
                while (rtgraph_col3.Count > 0)
                {
                    item = rtgraph_col3[0];
                    if ((now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60.0) rtgraph_col3.RemoveAt(0);
                    else break;
                }

                // Skips the sample when the newest stored point is not older than now, which
                // prevents duplicate or backward timestamps. Only col1 is checked because all
                // three series are appended together.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date)
                        return;
                }

                // All three series get the same timestamp, which keeps their X values aligned.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
            }
            catch (Exception ex)
            {
                // The log line carries the class and method name plus the exception message and
                // stack trace.
                Logging.PrintLog("DV_MushroomStorageV210::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        #endregion


        #region Setup Function

        /// <summary>
        /// Returns the dialog title from a button whose content is a StackPanel of at least two
        /// TextBlocks. It uses the first child's text with every colon removed, so "Setpoint :"
        /// becomes "Setpoint ".
        /// </summary>
        private string BtnTitleReturn(object sender)
        {
            Button button = sender as Button;
            // A non-Button sender yields an empty title instead of an exception.
            if (button == null) return "";

            StackPanel sp = button.Content as StackPanel;
            if (sp == null) return "";
            // At least two children are required. The first must be the title TextBlock and the
            // last the value TextBlock, or an empty string is returned.
            if (sp.Children.Count < 2) return "";
            TextBlock txtTitle = sp.Children[0] as TextBlock;
            TextBlock txtValue = sp.Children[sp.Children.Count - 1] as TextBlock;
            if (txtTitle == null || txtValue == null) return "";
            // The value TextBlock is checked for type but not used; only the title text is
            // returned.
            return txtTitle.Text.Replace(":", "");
        }
        #endregion
    }
}
