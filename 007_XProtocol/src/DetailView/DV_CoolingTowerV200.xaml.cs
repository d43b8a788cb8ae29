/*
 * Shows a cooling-tower controller's state and lets the user change its settings. UpdateUI takes
 * one raw frame, decodes two-byte words at fixed byte offsets into setup values, run times,
 * temperatures, pressures and bit flags, and sets text blocks, LEDs and animations from them. Its
 * last step posts the inlet and outlet temperatures to the plotter's dispatcher. There they are
 * added to two observable collections that Init wired to the realtime graph, after old points are
 * trimmed. The click handlers open setup dialogs through base-class helpers, passing a parameter
 * number, a scale, a range text and limits; the sensor-use handlers also read bControlTemper,
 * which UpdateUI sets, and controller.recent_data.
 */
using System;
using System.Collections.ObjectModel;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System.Windows.Media;
using Facilities;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_CoolingTowerV200.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_CoolingTowerV200 : BaseDetailView
    {
        /// <summary>
        /// Inlet-temperature points for the first plotted line. The trim in UpdateRealtimeGraphCall
        /// removes only from the front, so it relies on points being added in time order, which the
        /// timestamp check there enforces.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Outlet-temperature points, appended together with rtgraph_col1 and given the same Date,
        /// so the two collections carry matching timestamps.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Set by UpdateUI from the control-sensor word at bytes 17–18: true for 0 (inlet), false
        /// for 1 (outlet), left as it was for any other value. The inlet and outlet sensor-use
        /// buttons read it to decide whether to refuse a click.
        /// </summary>
        public bool bControlTemper;

        /// <summary>
        /// Delegate types for Dispatcher.BeginInvoke, used to run the panel-visibility and
        /// graph-update calls on the dispatcher's thread.
        /// </summary>
        private delegate void ShowDefrostEndingSetupTemperDelegate(bool bShow);
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        /// <summary>
        /// No controller is assigned here, so the setup handlers that read controller.recent_data
        /// need one set by other means before they run.
        /// </summary>
        public DV_CoolingTowerV200()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Init does not use controller, so assigning it before Init is not required for Init
        /// itself; the click handlers depend on it later.
        /// </summary>
        public DV_CoolingTowerV200(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        private void Init()
        {
            // Index 0 colours the inlet line and index 1 the outlet line, matching the order of
            // the AddLineGraph calls below.
            Color[] pallet = new Color[2]
            {
                Color.FromRgb(0xFF,0xA1,0x00),
                Color.FromRgb(0x4B, 0xFA, 0x06)
            };

            //실시간 그래프
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>(); 
            
            // Each collection gets its own data source, so the two lines are trimmed and extended
            // independently; both are drawn 2 wide, with legend text from resource strings.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), pallet[0], 2, Res2Str("inlet_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), pallet[1], 2, Res2Str("outlet_temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Builds a data source over the given collection: x is each item's Date converted to a
        /// number by dateAxis, so points line up with the time axis, and y is its Rate. Items added
        /// to or removed from the collection are what the line shows.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Each word in the frame has its higher-order byte first: the second byte goes into
        /// temper[0] and the first into temper[1], so BitConverter on a little-endian machine reads
        /// them high-then-low. For example, bytes 3–4 = 0x00,0xFA give 250, shown as 25.0℃;
        /// 0xFF,0x9C give -100, shown as -10.0℃. Only null and empty frames are rejected. The
        /// highest byte read is 134, so the frame needs at least 135 bytes.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // Scratch buffer reused for every word; both bytes are overwritten before each
            // conversion, so nothing carries over between fields.
            byte[] temper = new byte[2];
            short sByte;
            ushort uByte;
            double dValue;

            // Start at 0 but are always overwritten from bytes 101–104 before UpdateRealtimeGraph
            // reads them, because nothing between here and there returns early.
            double inTemperGraph = 0;
            double outTemperGraph = 0;

            String sValue;

            // Setup
            temper[0] = data[4];
            temper[1] = data[3];
            // The setup temperature is signed tenths, so Int16 is used; the two tolerances below
            // are unsigned tenths.
            sByte = BitConverter.ToInt16(temper, 0);
            dValue = sByte * 0.1;
            sValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, sValue);

            temper[0] = data[6];
            temper[1] = data[5];
            uByte = BitConverter.ToUInt16(temper, 0);
            dValue = uByte * 0.1;
            sValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, sValue);

            temper[0] = data[8];
            temper[1] = data[7];
            uByte = BitConverter.ToUInt16(temper, 0);
            dValue = uByte * 0.1;
            sValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingTolerance, sValue);

            temper[0] = data[10];
            temper[1] = data[9];
            uByte = BitConverter.ToUInt16(temper, 0);
            // Delay times are whole seconds, shown without scaling.
            sValue = uByte.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, sValue);

            temper[0] = data[12];
            temper[1] = data[11];
            uByte = BitConverter.ToUInt16(temper, 0);
            sValue = uByte.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, sValue);

            temper[0] = data[14];
            temper[1] = data[13];
            uByte = BitConverter.ToUInt16(temper, 0);
            // A raw 0 means the delay is off; btnSetupAirBlowDelay_Click uses the same 0-to-unused
            // pairing when it opens its dialog.
            if (uByte == 0) sValue = Res2Str("unused");
            else    sValue = uByte.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowDelay, sValue);

            temper[0] = data[18];
            temper[1] = data[17];
            uByte = BitConverter.ToUInt16(temper, 0);
            // Raw 0 selects the inlet sensor and 1 the outlet sensor; bControlTemper records which
            // one controls, for the sensor-use buttons.
            if(uByte == 0)
            {
                sValue = Res2Str("inlet_temper_sensor");
                bControlTemper = true;
            }else if(uByte == 1)
            {
                sValue = Res2Str("outlet_temper_sensor");
                bControlTemper = false;
            }
            UpdateTextBlock(txtSetupControlSensor, sValue);

            temper[0] = data[20];
            temper[1] = data[19];
            uByte = BitConverter.ToUInt16(temper, 0);

            // Raw 0 is brine and 1 is cold water, the same keys btnSetupControlPemp_Click offers
            // in its list.
            if(uByte== 0)   sValue = Res2Str("brine");
            else if (uByte == 1) sValue = Res2Str("cold_water");
            UpdateTextBlock(txtSetupControlPemp, sValue);

            temper[0] = data[22];
            temper[1] = data[21];
            uByte = BitConverter.ToUInt16(temper, 0);
            if (uByte == 0) sValue = Res2Str("step1");
            else if (uByte == 1) sValue = Res2Str("step2");
            UpdateTextBlock(txtSetupHeatStep, sValue);

            // Bytes 23–26 are not read; the warning sensing times start at byte 27 and run in
            // consecutive words up to byte 42.
            temper[0] = data[28];
            temper[1] = data[27];
            uByte = BitConverter.ToUInt16(temper, 0);
            sValue = uByte.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupBMPWarnSensing, sValue);

            temper[0] = data[30];
            temper[1] = data[29];
            uByte = BitConverter.ToUInt16(temper, 0);
            sValue = uByte.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupBSPWarnSensing, sValue);

            temper[0] = data[32];
            temper[1] = data[31];
            uByte = BitConverter.ToUInt16(temper, 0);
            sValue = uByte.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCMPWarnSensing, sValue);

            temper[0] = data[34];
            temper[1] = data[33];
            uByte = BitConverter.ToUInt16(temper, 0);
            sValue = uByte.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCSPWarnSensing, sValue);

            temper[0] = data[36];
            temper[1] = data[35];
            uByte = BitConverter.ToUInt16(temper, 0);
            sValue = uByte.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowWarnSensing, sValue);

            temper[0] = data[38];
            temper[1] = data[37];
            uByte = BitConverter.ToUInt16(temper, 0);
            sValue = uByte.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeaterOverWarnSensing, sValue);

            temper[0] = data[40];
            temper[1] = data[39];
            uByte = BitConverter.ToUInt16(temper, 0);
            sValue = uByte.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWatercourseWarnSensing, sValue);

            temper[0] = data[42];
            temper[1] = data[41];
            uByte = BitConverter.ToUInt16(temper, 0);
            sValue = uByte.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRemoteStopSensing, sValue);

            temper[0] = data[44];
            temper[1] = data[43];
            uByte = BitConverter.ToUInt16(temper, 0);
            // One word holds three enable bits: 0x01 inlet sensor, 0x02 outlet sensor, 0x04 pump
            // sensor. For example, raw 5 (0b101) shows inlet and pump used and outlet unused. The
            // sensor-use buttons change these same bits through parameter 220.
            if ((uByte & 0x01) > 0) sValue = Res2Str("used");
            else sValue = Res2Str("unused");
            UpdateTextBlock(txtSetupInSensorUse, sValue);

            if ((uByte & 0x02) > 0) sValue = Res2Str("used");
            else sValue = Res2Str("unused");
            UpdateTextBlock(txtSetupOutSensorUse, sValue);

            if ((uByte & 0x04) > 0) sValue = Res2Str("used");
            else sValue = Res2Str("unused");
            UpdateTextBlock(txtSetupPumpSensorUse, sValue);

            temper[0] = data[46];
            temper[1] = data[45];
            // Sensor corrections are signed tenths; the handlers allow -9.9 to 9.9, which is raw
            // -99 to 99.
            sByte = BitConverter.ToInt16(temper, 0);
            dValue = sByte * 0.1;
            sValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupInSensorCorrect, sValue);

            temper[0] = data[48];
            temper[1] = data[47];
            sByte = BitConverter.ToInt16(temper, 0);
            dValue = sByte * 0.1;
            sValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupOutSensorCorrect, sValue);

            temper[0] = data[50];    
            temper[1] = data[49];
            sByte = BitConverter.ToInt16(temper, 0);
            dValue = sByte * 0.1;
            sValue = dValue.ToString() + "℃";
            UpdateTextBlock(txtSetupPumpSensorCorrect, sValue);

            temper[0] = data[54];
            temper[1] = data[53];
            uByte = BitConverter.ToUInt16(temper, 0);
            // Accumulated run times are whole hours, shown without scaling; bytes 53–66 hold seven
            // of them in a row.
            sValue = uByte.ToString() + Res2Str("hours");
            UpdateTextBlock(txtBMPAccumTime, sValue);

            temper[0] = data[56];
            temper[1] = data[55];
            uByte = BitConverter.ToUInt16(temper, 0);
            sValue = uByte.ToString() + Res2Str("hours");
            UpdateTextBlock(txtBSPAccumTime, sValue);

            temper[0] = data[58];
            temper[1] = data[57];
            uByte = BitConverter.ToUInt16(temper, 0);
            sValue = uByte.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCMPAccumTime, sValue);

            temper[0] = data[60];
            temper[1] = data[59];
            uByte = BitConverter.ToUInt16(temper, 0);
            sValue = uByte.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCSPAccumTime, sValue);

            temper[0] = data[62];
            temper[1] = data[61];
            uByte = BitConverter.ToUInt16(temper, 0);
            sValue = uByte.ToString() + Res2Str("hours");
            UpdateTextBlock(txtAirBlowccumTime, sValue);

            temper[0] = data[64];
            temper[1] = data[63];
            uByte = BitConverter.ToUInt16(temper, 0);
            sValue = uByte.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater1AccumTime, sValue);

            temper[0] = data[66];
            temper[1] = data[65];
            uByte = BitConverter.ToUInt16(temper, 0);
            sValue = uByte.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater2AccumTime, sValue);

            // Recent data
            SetImagePowerButton(imgPower, data[80], 1);    

            // Byte 80 carries the run state: the power image above gets the whole byte, and bits
            // 0x02 and 0x04 light the cooling and heating LEDs.
            SetLEDForSystem(data[80], 0x02, imgSystemCold);
            SetLEDForSystem(data[80], 0x04, imgSystemHeat);

            // Eight warnings come from byte 82, one bit each, from bit 0x01 up to 0x80. The ninth,
            // the outlet sensor warning, is bit 0x01 of byte 81, the other byte of the same word.
            SetLEDForWarning(data[82], 0x01, imgWarnBrineMainPump);
            SetLEDForWarning(data[82], 0x02, imgWarnBrineSubPump);
            SetLEDForWarning(data[82], 0x04, imgWarnCoolantMainPump);
            SetLEDForWarning(data[82], 0x08, imgWarnCoolantSubPump);
            SetLEDForWarning(data[82], 0x10, imgWarnAirBlow);
            SetLEDForWarning(data[82], 0x20, imgWarnHeatOver);
            SetLEDForWarning(data[82], 0x40, imgWarnWatercourse);
            SetLEDForWarning(data[82], 0x80, imgWarnInTemperSensor);
            SetLEDForWarning(data[81], 0x01, imgWarnOutTemperSensor);

            // Byte 98 holds one output bit per device, 0x01 through 0x40. The same bits drive the
            // animations below, so an LED and its animation change together within one frame.
            SetLEDForSystem(data[98], 0x01, imgOutputBrineMainPump);
            SetLEDForSystem(data[98], 0x02, imgOutputBrineSubPump);
            SetLEDForSystem(data[98], 0x04, imgOutputCoolantMainPump);
            SetLEDForSystem(data[98], 0x08, imgOutputCoolantSubPump);
            SetLEDForSystem(data[98], 0x10, imgOutputAirBlow);
            SetLEDForSystem(data[98], 0x20, imgOutputHeater1);
            SetLEDForSystem(data[98], 0x40, imgOutputHeater2);

            // Each output bit starts or stops the animation with the matching name.
            if ((data[98] & 0x01) > 0)
                UpdateAnimation(ani, "BrineMainPump", true);
            else UpdateAnimation(ani, "BrineMainPump", false);

            if ((data[98] & 0x02) > 0)
                UpdateAnimation(ani, "BrineSubPump", true);
            else UpdateAnimation(ani, "BrineSubPump", false);

            if ((data[98] & 0x04) > 0)
                UpdateAnimation(ani, "CoolMainPump", true);
            else UpdateAnimation(ani, "CoolMainPump", false);

            if ((data[98] & 0x08) > 0)
                UpdateAnimation(ani, "CoolSubPump", true);
            else UpdateAnimation(ani, "CoolSubPump", false);

            if ((data[98] & 0x10) > 0)
                UpdateAnimation(ani, "AirBlower", true);
            else UpdateAnimation(ani, "AirBlower", false);

            if ((data[98] & 0x20) > 0)
                UpdateAnimation(ani, "Heater1", true);
            else UpdateAnimation(ani, "Heater1", false);

            if ((data[98] & 0x40) > 0)
                UpdateAnimation(ani, "Heater2", true);
            else UpdateAnimation(ani, "Heater2", false);

            // Both pipes run when any coolant pump (0x04, 0x08) or the air blower (0x10) is on.
            // For example, data[98] = 0x21 (brine main pump and heater 1) leaves the pipes
            // stopped.
            if((data[98] & 0x04) > 0 ||
                    (data[98] & 0x08) > 0||
                    (data[98] & 0x10) > 0)
            {
                UpdateAnimation(ani, "Pipe1", true);
                UpdateAnimation(ani, "Pipe2", true);
            }else
            {
                UpdateAnimation(ani, "Pipe1", false);
                UpdateAnimation(ani, "Pipe2", false);
            }

            // Inlet temperature in signed tenths, kept in inTemperGraph for the graph and shown
            // with one decimal, so raw 253 shows 25.3℃.
            temper[0] = data[102];
            temper[1] = data[101];
            sByte = BitConverter.ToInt16(temper, 0);
            dValue = sByte * 0.1;
            inTemperGraph = dValue;
            sValue = string.Format("{0:F1}℃", dValue);
            UpdateTextBlock(inTemper, sValue);

            temper[0] = data[104];
            temper[1] = data[103];
            sByte = BitConverter.ToInt16(temper, 0);
            dValue = sByte * 0.1;
            outTemperGraph = dValue;
            sValue = string.Format("{0:F1}℃", dValue);
            UpdateTextBlock(outTemper, sValue);

            // The remote indicator is bit 0x01 of byte 108 and is drawn with the warning LED
            // style.
            SetLEDForWarning(data[108], 0x01, imgSystemRemote);

            temper[0] = data[110];
            temper[1] = data[109];
            uByte = BitConverter.ToUInt16(temper, 0);
            // Percentages are whole numbers, shown without scaling.
            sValue = uByte.ToString() + "%";
            UpdateTextBlock(txtSetupMinSpeed, sValue);

            temper[0] = data[112];
            temper[1] = data[111];
            sByte = BitConverter.ToInt16(temper, 0);
            dValue = sByte * 0.1;
            sValue = string.Format("{0:F1}℃", dValue);
            UpdateTextBlock(txtSetupOperatingDev, sValue);

            temper[0] = data[114];
            temper[1] = data[113];
            uByte = BitConverter.ToUInt16(temper, 0);
            sValue = uByte.ToString() + "%";
            UpdateTextBlock(txtFanProportion, sValue);

            temper[0] = data[116];
            temper[1] = data[115];
            uByte = BitConverter.ToUInt16(temper, 0);
            sValue = uByte.ToString() + "%";
            UpdateTextBlock(txtPumpProp, sValue);

            temper[0] = data[118];
            temper[1] = data[117];
            sByte = BitConverter.ToInt16(temper, 0);
            dValue = sByte * 0.1;
            // Pump pressure is signed tenths of Kgf/cm², so raw 35 shows 3.5.
            sValue = dValue.ToString() + "Kgf/cm²";
            UpdateTextBlock(txtPumpPressure, sValue);

            // Bytes 119–124 are not read; the pressure setup words follow at 125–134.
            temper[0] = data[126];
            temper[1] = data[125];
            sByte = BitConverter.ToInt16(temper, 0);
            dValue = sByte * 0.1;
            sValue = dValue.ToString() + "Kgf/cm²";
            UpdateTextBlock(txtSetupPressureSet, sValue);

            temper[0] = data[128];
            temper[1] = data[127];
            sByte = BitConverter.ToInt16(temper, 0);
            dValue = sByte * 0.1;
            sValue = dValue.ToString() + "Kgf/cm²";
            UpdateTextBlock(txtSetupPumpPressureDev, sValue);

            temper[0] = data[130];
            temper[1] = data[129];
            uByte = BitConverter.ToUInt16(temper, 0);
            sValue = uByte.ToString() + "%";
            UpdateTextBlock(txtSetupPumpMin, sValue);

            temper[0] = data[132];
            temper[1] = data[131];
            uByte = BitConverter.ToUInt16(temper, 0);
            // Raw 0 is the always-on pump mode and 1 the controlled mode, the keys
            // btnSetupPumpType_Click offers.
            if(uByte == 0)
            {
                sValue = Res2Str("always");
            }else if(uByte == 1)
            {
                sValue = Res2Str("control");
            }
            UpdateTextBlock(txtSetupPumpType, sValue);

            temper[0] = data[134];
            temper[1] = data[133];
            uByte = BitConverter.ToUInt16(temper, 0);
            // Four pump enable bits: 0x01 brine main, 0x02 brine sub, 0x04 coolant main, 0x08
            // coolant sub. The four pump buttons change the same bits through parameter 265.
            if ((uByte & 0x01) > 0) sValue = Res2Str("used");
            else sValue = Res2Str("unused");
            UpdateTextBlock(txtSetupBrainMain, sValue);

            if ((uByte & 0x02) > 0) sValue = Res2Str("used");
            else sValue = Res2Str("unused");
            UpdateTextBlock(txtSetupBrainSub, sValue);

            if ((uByte & 0x04) > 0) sValue = Res2Str("used");
            else sValue = Res2Str("unused");
            UpdateTextBlock(txtSetupCoolantMain, sValue);

            if ((uByte & 0x08) > 0) sValue = Res2Str("used");
            else sValue = Res2Str("unused");
            UpdateTextBlock(txtSetupCoolantSub, sValue);

            // Runs last, so the graph receives both temperatures decoded from this same frame.
            UpdateRealtimeGraph(inTemperGraph, outTemperGraph);
        }

        /// <summary>
        /// Posts with BeginInvoke whether or not the caller is already on the plotter's thread, so
        /// the point is added after UpdateUI returns.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        /// <summary>
        /// Runs on the plotter's thread. now is taken once so both lines get the same timestamp,
        /// while the trims compare against a fresh DateTime.Now.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime now = DateTime.Now;
            try
            {
                RealtimeGraphItem item;

                // 과거 기록은 지워버리기
                while (true)
                {
                    // Removes points from the front while the oldest is more than
                    // RealtimeGraphWidth times 60 seconds old; a width of 10 keeps the last 600
                    // seconds. It stops at the first point inside the window, which is correct
                    // only while points stay in time order.
                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                // Same trim for the outlet line. Because both lines share timestamps, they drop
                // the same points.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                // Only rtgraph_col1's last point is checked; both collections are appended
                // together, so its time stands for both.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];

                    // Returning here drops the whole pair, so neither line gets a point at the
                    // same or an earlier time. The trims above have already run.
                    if (now <= item.Date)  // 기존 데이터 값보다 너무 빨리올 경우 (1~2ms 정도 당겨짐)
                        return;  // 넘김
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = value2 });
            }
            catch (Exception e)
            {
                // Any exception is logged and swallowed, so a failed update loses at most one
                // point and later calls still run.
                Util.Logging.PrintLog("DV_CoolingTowerV101::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        private void ShowMainValuePanel(bool bShow)
        {
            // Sets the visibility directly when already on bdParameterPanel's thread, and
            // otherwise posts the same call to its dispatcher.
            if (bdParameterPanel.CheckAccess()) ShowbdParameterPanelCall(bShow);
            else bdParameterPanel.Dispatcher.BeginInvoke(new ShowDefrostEndingSetupTemperDelegate(ShowbdParameterPanelCall), bShow);
        }

        private void ShowbdParameterPanelCall(bool bShow)
        {
            // Hidden, not Collapsed, so the panel keeps its layout space while not shown.
            if (bShow) bdParameterPanel.Visibility = Visibility.Visible;
            else bdParameterPanel.Visibility = Visibility.Hidden;
        }

        // 전원 복귀 시간
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            // Parameter numbers line up with frame words: 200 plus the word's position from byte
            // 3, so 203 is the word UpdateUI shows from bytes 9–10. Scale 1 matches that unscaled
            // display, and 0 and 250 match the range text.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 203, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        // 정지 지연
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Parameter 204 is the word at bytes 11–12, in whole seconds from 0 to 250.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 204, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        // 풍량 조정까지 시간 
        private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            // Allowed values are 1 to 999, plus the single value 0 shown as unused, as in
            // UpdateUI. The last argument says whether the current value, recent_data[5] (bytes
            // 13–14), is that 0.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 205, 1, Range2Str("1~999", Res2Str("sec")),
                1, 999, true, 0, Res2Str("unused"), (controller.recent_data[5] == 0));
        }

        // 제어 감지 센서 설정
        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0 and 1 are the raw values UpdateUI decodes at bytes 17–18, and recent_data[7]
            // with parameter 207 refers to that same word.
            SetupWindows.ListValueItems listItem = new SetupWindows.ListValueItems();
            listItem.Add(0, Res2Str("inlet_temper_sensor"));
            listItem.Add(1, Res2Str("outlet_temper_sensor"));
            SetupControllerListValue(sender, controller.recent_data[7], 207, true, listItem);

        }
        // 제어 쿨런트 펌프 설정
        private void btnSetupControlPemp_Click(object sender, RoutedEventArgs e)
        { 
            // Keys match the brine/cold water decoding at bytes 19–20; recent_data[8] and 208
            // refer to that word.
            SetupWindows.ListValueItems listItem = new SetupWindows.ListValueItems();
            listItem.Add(0, Res2Str("brine"));
            listItem.Add(1, Res2Str("cold_water"));
            SetupControllerListValue(sender, controller.recent_data[8], 208, true, listItem);
        }

        // 가동 히터 단수 설정
        private void btnSetupHeatStep_Click(object sender, RoutedEventArgs e)
        {
            // Keys match the heater step decoding at bytes 21–22; recent_data[9] and 209 refer to
            // that word.
            SetupWindows.ListValueItems listItem = new SetupWindows.ListValueItems();
            listItem.Add(0, Res2Str("step1"));
            listItem.Add(1, Res2Str("step2"));
            SetupControllerListValue(sender, controller.recent_data[9], 209, true, listItem);
        }

        // BMP경고 감지 시간
        private void btnSetupBMPWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            // Parameters 212 to 219 are the warning and remote-stop sensing times UpdateUI shows
            // from bytes 27–42, all whole seconds from 0 to 250.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 212, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        // BSP경고 감지 시간
        private void btnSetupBSPWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 213, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        // CMP경고 감지 시간
        private void btnSetupCMPWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 214, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        // CSP경고 감지 시간
        private void btnSetupCSPWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 215, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        // 송풍팬 경고 감지 시간
        private void btnSetupAirBlowWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 216, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        // Heater 과부하 감지 시간
        private void btnSetupHeaterOverWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 217, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        // 급배수 경고 감지 시간
        private void btnSetupWatercourseWarnSensing_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 218, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        // 원격 정지 감지 시간
        private void btnSetupRemoteStopSensing_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 219, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        // 입구온도 센서 사용 여부
        private void btnSetupInSensorUse_Click(object sender, RoutedEventArgs e)
        {
            // When the inlet sensor controls and its enable bit is set in recent_data[20] (the
            // flag word shown from bytes 43–44), the click does nothing. In every other case the
            // bit dialog opens for parameter 220.
            ushort Flag = 0x1;
            if (bControlTemper) // 입구 온도 센서 제어중
            {
                if ((controller.recent_data[20] & Flag) > 0) return;    // 입구 온도 센서는 비활성화 못함

                // Passes the flag and its complement as the mask, so 0x0001 goes with 0xFFFE.
                SettingParameterBitValue(Res2Str("inlet_temper_sensor_enable"), 220, Flag, (ushort)getMaskValue(Flag), Res2Str("used"), Res2Str("unused"));
            }
            else
            {
                SettingParameterBitValue(Res2Str("inlet_temper_sensor_enable"), 220, Flag, (ushort)getMaskValue(Flag), Res2Str("used"), Res2Str("unused"));
            }
        }

        // 출구온도 센서 사용 여부
        private void btnSetupOutSensorUse_Click(object sender, RoutedEventArgs e)
        {
            // Mirror of the inlet handler: the outlet enable bit 0x02 can't be cleared here while
            // the outlet sensor controls.
            ushort Flag = 0x2;
            if (!bControlTemper) // 출구 온도 센서 제어 중
            {
                if ((controller.recent_data[20] & Flag) > 0) return;

                SettingParameterBitValue(Res2Str("outlet_temper_sensor_enable"), 220, Flag, (ushort)getMaskValue(Flag), Res2Str("used"), Res2Str("unused"));

            }
            else
            {
                SettingParameterBitValue(Res2Str("outlet_temper_sensor_enable"), 220, Flag, (ushort)getMaskValue(Flag), Res2Str("used"), Res2Str("unused"));
            }
        }

        // 펌프 압력 센서 사용 여부
        private void btnSetupPumpSensorUse_Click(object sender, RoutedEventArgs e)
        {
            // The pump sensor bit 0x04 has no control-sensor check, so the dialog always opens.
            ushort Flag = 0x4;

            SettingParameterBitValue(Res2Str("pump_pressure_sensor_enable"), 220, Flag, (ushort)getMaskValue(Flag), Res2Str("used"), Res2Str("unused"));
        }

        // 입구온도 센서 보정
        private void btnSetupInSensorCorrect_Click(object sender, RoutedEventArgs e)
        {
            // Scale 10 with limits -9.9 to 9.9 matches UpdateUI's signed tenths at bytes 45–46,
            // which is raw -99 to 99.
            ParameterSetupControllerValue(sender, "℃", 221, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        // 출구온도 센서 보정
        private void btnSetupOutSensorCorrect_Click(object sender, RoutedEventArgs e)
        {
            // Uses the overload that takes a title and the text block's current text rather than
            // sender; the parameter and limits follow the inlet correction pattern, for bytes
            // 47–48.
            ParameterSetupControllerValue(Res2Str("outlet_temper_cal"), txtSetupOutSensorCorrect.Text, "℃", 222, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        // 펌프 압력 센서 보정
        private void btnSetupPumpSensorCorrect_Click(object sender, RoutedEventArgs e)
        {
            // Parameter 223 is the word UpdateUI shows from bytes 49–50.
            ParameterSetupControllerValue(sender, "℃", 223, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        // 펌프 최소 기동 주파수
        private void btnSetupPumpMin_Click(object sender, RoutedEventArgs e)
        {
            // Parameter 263 is the unscaled percentage at bytes 129–130.
            ParameterSetupControllerValue(sender, "%", 263, 1, Range2Str("10~100", "%"), 10, 100);
        }

        // 펌프압력 편차 설정
        private void btnSetupPumpPressureDev_Click(object sender, RoutedEventArgs e)
        {
            // The range text is built with string.Format rather than Range2Str. Scale 10 matches
            // the tenths shown from bytes 127–128, so 1 to 9.9 is raw 10 to 99.
            string strRange = string.Format("{0} : 1~9.9Kgf/cm²", Res2Str("range"));
            SetupControllerValue(sender, "Kgf/cm²", 262, 10, strRange, 1, 9.9);
        }

        // 펌프 타입 설정
        private void btnSetupPumpType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listItem = new SetupWindows.ListValueItems();
            listItem.Add(0, Res2Str("always"));
            listItem.Add(1, Res2Str("control"));
            // Keys match the pump-type decoding at bytes 131–132, and recent_data[64] and 264
            // refer to that word.
            SetupControllerListValue(sender, controller.recent_data[64], 264, true, listItem);
        }

        // 브라인 메인 펌프 사용여부
        private void btnSetupBrainMain_Click(object sender, RoutedEventArgs e)
        {
            // Parameter 265 is the pump flag word at bytes 133–134; each of the four pump handlers
            // passes its own bit and its complement as the mask.
            ushort Flag = 0x01;
            SettingParameterBitValue(Res2Str("brine_main_pump"), 265, Flag, (ushort)getMaskValue(Flag), Res2Str("used"), Res2Str("unused"));
        }

        // 브라인 서브 펌프 사용여부
        private void btnSetupBrainSub_Click(object sender, RoutedEventArgs e)
        {
            ushort Flag = 0x02;
            SettingParameterBitValue(Res2Str("brine_sub_pump"), 265, Flag, (ushort)getMaskValue(Flag), Res2Str("used"), Res2Str("unused"));
        }

        // 쿨런트 메인 펌프 사용여부
        private void btnSetupCoolantMain_Click(object sender, RoutedEventArgs e)
        {
            ushort Flag = 0x04;
            SettingParameterBitValue(Res2Str("coolant_main_pump"), 265, Flag, (ushort)getMaskValue(Flag), Res2Str("used"), Res2Str("unused"));
        }

        // 쿨런트 서브 펌프 사용여부
        private void btnSetupCoolantSub_Click(object sender, RoutedEventArgs e)
        {
            ushort Flag = 0x08;
            SettingParameterBitValue(Res2Str("coolant_sub_pump"), 265, Flag, (ushort)getMaskValue(Flag), Res2Str("used"), Res2Str("unused"));
        }

        // 압력 설정
        private void btnSetupPressureSet_Click(object sender, RoutedEventArgs e)
        {
            // Scale 10 matches the tenths shown from bytes 125–126, so 0 to 10 Kgf/cm² is raw 0 to
            // 100.
            string strRange = string.Format("{0} : 0~10Kgf/cm²", Res2Str("range"));
            SetupControllerValue(sender, "Kgf/cm²", 261, 10, strRange, 0, 10);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // recent_data is read below, so a missing controller stops here with an error box
            // instead of the power change.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangePowerValue(238, (ushort)controller.recent_data[38], 1);  // data[38] : 레지스터가 7방식으로 접근한 odd bank offset을 읽은 값임. Set-Up-1/action_power 값.
        }

        public override void InitializeUI()
        {
            // Returns the view to a blank state: animations stopped, the power image and every LED
            // that UpdateUI sets given value 0 and mask 0, and the main text blocks emptied.
            RunAnimation(ani, false);

            SetImagePowerButton(imgPower, 0, 0);

            SetLEDForSystem(0, 0, imgSystemCold);
            SetLEDForSystem(0, 0, imgSystemHeat);
            SetLEDForSystem(0, 0, imgSystemRemote);

            SetLEDForWarning(0, 0, imgWarnBrineMainPump);
            SetLEDForWarning(0, 0, imgWarnBrineSubPump);
            SetLEDForWarning(0, 0, imgWarnCoolantMainPump);
            SetLEDForWarning(0, 0, imgWarnCoolantSubPump);
            SetLEDForWarning(0, 0, imgWarnAirBlow);
            SetLEDForWarning(0, 0, imgWarnHeatOver);
            SetLEDForWarning(0, 0, imgWarnWatercourse);
            SetLEDForWarning(0, 0, imgWarnInTemperSensor);
            SetLEDForWarning(0, 0, imgWarnOutTemperSensor);

            SetLEDForSystem(0, 0, imgOutputBrineMainPump);
            SetLEDForSystem(0, 0, imgOutputBrineSubPump);
            SetLEDForSystem(0, 0, imgOutputCoolantMainPump);
            SetLEDForSystem(0, 0, imgOutputCoolantSubPump);
            SetLEDForSystem(0, 0, imgOutputAirBlow);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            // 입구온도
            UpdateTextBlock(inTemper, "");
            // 출구온도
            UpdateTextBlock(outTemper, "");

            // Setup
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupAirBlowDelay, "");
            UpdateTextBlock(txtSetupControlSensor, "");
            UpdateTextBlock(txtSetupControlPemp, "");
            UpdateTextBlock(txtSetupHeatStep, "");
            UpdateTextBlock(txtSetupBMPWarnSensing, "");
            UpdateTextBlock(txtSetupBSPWarnSensing, "");
            UpdateTextBlock(txtSetupCMPWarnSensing, "");
            UpdateTextBlock(txtSetupCSPWarnSensing, "");
            UpdateTextBlock(txtSetupAirBlowWarnSensing, "");
            UpdateTextBlock(txtSetupHeaterOverWarnSensing, "");
            UpdateTextBlock(txtSetupWatercourseWarnSensing, "");
            UpdateTextBlock(txtSetupRemoteStopSensing, "");
            UpdateTextBlock(txtSetupInSensorUse, "");
            UpdateTextBlock(txtSetupOutSensorUse, "");
            UpdateTextBlock(txtSetupInSensorCorrect, "");
            UpdateTextBlock(txtSetupOutSensorCorrect, "");
            UpdateTextBlock(txtSetupMinSpeed, "");
            UpdateTextBlock(txtSetupOperatingDev, "");

            //누적시간
            UpdateTextBlock(txtBMPAccumTime, "");
            UpdateTextBlock(txtBSPAccumTime, "");
            UpdateTextBlock(txtCMPAccumTime, "");
            UpdateTextBlock(txtCSPAccumTime, "");
            UpdateTextBlock(txtAirBlowccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtFanProportion, "");
        }

        private int getMaskValue(int value)
        {
            // XOR with 0xFFFF flips the low 16 bits, which gives the complement of a 16-bit flag:
            // 0x0004 becomes 0xFFFB.
            return value ^ 0xFFFF;  // Mask값은 XOR연산 사용
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Signed tenths at bytes 3–4; -60.0 to 99.0℃ with scale 10 is raw -600 to 990.
            SetupControllerValue(sender, "℃", 200, 10, Range2Str("-60.0~99.0", "℃"), -60, 99);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Unsigned tenths at bytes 5–6; the lower limit 0.1 keeps the cooling tolerance above
            // zero.
            SetupControllerValue(sender, "℃", 201, 10, Range2Str("0.1~9.9","℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Unsigned tenths at bytes 7–8; unlike the cooling tolerance, 0 is allowed.
            SetupControllerValue(sender, "℃", 202, 10, Range2Str("0~9.9", "℃"), 0, 9.9);
        }

        private void btnSetupMinSpeed_Click(object sender, RoutedEventArgs e)
        {
            // Parameter 253 is the unscaled percentage UpdateUI shows from bytes 109–110.
            SetupControllerValue(sender, "%", 253,  1,Range2Str("10~100", "%"), 10, 100);
        }

        private void btnSetupOperatingDev_Click(object sender, RoutedEventArgs e)
        {
            // Parameter 254 is the signed tenths UpdateUI shows from bytes 111–112; 0.1 to 20.0℃
            // is raw 1 to 200.
            SetupControllerValue(sender, "℃", 254, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20);
        }
    }
}
