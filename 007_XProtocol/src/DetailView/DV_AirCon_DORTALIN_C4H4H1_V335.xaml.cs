/*
 * Turns each raw status frame from one air-conditioner controller model into on-screen values,
 * alarm and output LEDs, equipment animations and a rolling temperature/humidity graph, and lets
 * the user send new setup values back to the controller. UpdateUI is called with a frame and
 * decodes fixed byte offsets. It writes text and LEDs through base-class helpers. Border styles
 * and graph points are queued to the dispatcher with BeginInvoke rather than set directly. Each
 * setup button hands a title, command code, multiplier and range to the base-class setup dialog
 * helpers, and InitializeUI blanks every field back to its empty state. Both constructors call
 * InitializeComponent before Init, because Init needs realtimePlotter and the resource styles.
 */
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using XProtocol;
using Common;
using System.IO;
using Facilities;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_AirCon_DORTALIN_C4H4H1_V335.xaml
    /// </summary>
    public partial class DV_AirCon_DORTALIN_C4H4H1_V335 : BaseDetailView
    {
        /// <summary>
        /// Temperature points for the first plotted line; rtgraph_col2 holds humidity. Both get an
        /// item with the same timestamp on every update and lose their oldest item together, so
        /// index i in one matches index i in the other.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Filled from this.Resources in Init with an as-cast, so a missing or non-Style resource
        /// leaves the field null and SetHVACStateCall then assigns a null style.
        /// </summary>
        private Style hvacOnStyle = null;
        private Style hvacOffStyle = null;

        /// <summary>
        /// Leaves controller unset; imgPower_MouseUp checks for that before sending a command.
        /// </summary>
        public DV_AirCon_DORTALIN_C4H4H1_V335()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Stores the controller before Init runs and shows the given name in the header text
        /// block.
        /// </summary>
        public DV_AirCon_DORTALIN_C4H4H1_V335(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            this.controller = ctrl;

            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        private void Init()
        {
            // One colour per line: index 0 is used for the temperature series and index 1 for
            // humidity.
            Color[] color = { Color.FromRgb(255, 161, 0), Color.FromRgb(75, 250, 6) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            // Legend captions come from localized resources via Res2Str.
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col1), color[0], 2, Res2Str("temper"));
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col2), color[1], 2, Res2Str("humi"));
            this.realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;
        }
        
        /// <summary>
        /// Points are placed on the date axis by converting each item's Date with
        /// dateAxis.ConvertToDouble, and Rate is the Y value. The graph reads from the collection
        /// passed in, and UpdateRealtimeGraphCall later appends to and trims that collection.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> dataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);

            dataSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            dataSource.SetYMapping(ci => ci.Rate);

            return dataSource;
        }

        /// <summary>
        /// Queues the style change on the border's own dispatcher, so it can be called from a
        /// thread other than the UI thread. It returns before the style is applied.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState) bd.Style = hvacOnStyle;
            else bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// Frame decoding by fixed offsets. The highest index read is 122, so a non-empty frame
        /// must hold at least 123 bytes. Two-byte fields sit high byte first: each read copies
        /// data[n+1] into b[0] and data[n] into b[1] so BitConverter on a little-endian host gets
        /// the right value. Example: data[3]=0x00, data[4]=0xFA gives 250, shown as 25.0℃.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Null and empty frames leave the display as it was.
            if (data == null) return;
            if (data.Length == 0) return;

            //=== USER SETUP ===
            byte[] b = new byte[2];
            // Temperature setpoint is signed, in tenths of a degree: bytes 0xFF,0x38 give -200,
            // shown as -20.0℃.
            b[0] = data[4]; b[1] = data[3];
            short s = BitConverter.ToInt16(b, 0);
            double d = (double)((double)s * 0.1);
            string str = d.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, str);

            // Humidity setpoint is unsigned tenths of a percent, so 0x03,0x20 gives 800, shown as
            // 80.0%.
            b[0] = data[6]; b[1] = data[5];
            ushort usvalue = BitConverter.ToUInt16(b, 0);
            d = (double)((double)usvalue * 0.1);
            str = d.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, str);

            // Time fields here are shown as raw seconds with no scaling.
            b[0] = data[8]; b[1] = data[7];
            usvalue = BitConverter.ToUInt16(b, 0);
            str = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, str);

            b[0] = data[10]; b[1] = data[9];
            usvalue = BitConverter.ToUInt16(b, 0);
            str = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, str);

            // A value of 0 is shown as the localized "unused" text instead of "0 sec".
            b[0] = data[12]; b[1] = data[11];
            usvalue = BitConverter.ToUInt16(b, 0);
            if (usvalue == 0) str = Res2Str("unused");
            else str = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompAlarm, str);

            // Only the single byte at index 16 is read, as a signed value in tenths: 0xF6 gives
            // -10, shown as -1.0℃. Index 18 below follows the same rule for humidity.
            sbyte sb = (sbyte)data[16];
            d = (double)((double)sb * 0.1);
            str = d.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperDeviation, str);

            sb = (sbyte)data[18];
            d = (double)((double)sb * 0.1);
            str = d.ToString() + "%";
            UpdateTextBlock(txtSetupHumidDeviation, str);

            // Compressor delay, heating delay and pump-down are plain seconds like the earlier
            // delay fields.
            b[0] = data[28]; b[1] = data[27];
            usvalue = BitConverter.ToUInt16(b, 0);
            str = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, str);

            b[0] = data[30]; b[1] = data[29];
            usvalue = BitConverter.ToUInt16(b, 0);
            str = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingDelay, str);

            b[0] = data[32]; b[1] = data[31];
            usvalue = BitConverter.ToUInt16(b, 0);
            str = usvalue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, str);

            // Step counts follow the compressor-alarm rule: 0 is shown as "unused", any other
            // value as a count of steps.
            b[0] = data[36]; b[1] = data[35];
            usvalue = BitConverter.ToUInt16(b, 0);
            str = usvalue == 0 ? Res2Str("unused") : usvalue.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupCoolingStep, str);

            b[0] = data[38]; b[1] = data[37];
            usvalue = BitConverter.ToUInt16(b, 0);
            str = usvalue == 0 ? Res2Str("unused") : usvalue.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupDehumidStep, str);

            b[0] = data[40]; b[1] = data[39];
            usvalue = BitConverter.ToUInt16(b, 0);
            str = usvalue == 0 ? Res2Str("unused") : usvalue.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupHeatingStep, str);

            b[0] = data[42]; b[1] = data[41];
            usvalue = BitConverter.ToUInt16(b, 0);
            str = usvalue == 0 ? Res2Str("unused") : usvalue.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupHumidStep, str);

            // These four deviation fields are unsigned tenths, so they cannot show negative
            // values, unlike the signed single-byte deviations at 16 and 18.
            b[0] = data[44]; b[1] = data[43];
            usvalue = BitConverter.ToUInt16(b, 0);
            d = (double)((double)usvalue * 0.1);
            str = d.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingDeviation, str);

            b[0] = data[46]; b[1] = data[45];
            usvalue = BitConverter.ToUInt16(b, 0);
            d = (double)((double)usvalue * 0.1);
            str = d.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation, str);

            b[0] = data[48]; b[1] = data[47];
            usvalue = BitConverter.ToUInt16(b, 0);
            d = (double)((double)usvalue * 0.1);
            str = d.ToString() + "%";
            UpdateTextBlock(txtSetupHumidifyDeviation, str);

            b[0] = data[50]; b[1] = data[49];
            usvalue = BitConverter.ToUInt16(b, 0);
            d = (double)((double)usvalue * 0.1);
            str = d.ToString() + "%";
            UpdateTextBlock(txtSetupDehumidifyDeviation, str);

            // Accumulated run times are whole hours in an unsigned 16-bit field, so the largest
            // value shown is 65535.
            b[0] = data[54]; b[1] = data[53];
            usvalue = BitConverter.ToUInt16(b, 0);
            str = usvalue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, str);

            b[0] = data[56]; b[1] = data[55];
            usvalue = BitConverter.ToUInt16(b, 0);
            str = usvalue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, str);

            b[0] = data[58]; b[1] = data[57];
            usvalue = BitConverter.ToUInt16(b, 0);
            str = usvalue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp3AccumTime, str);

            b[0] = data[60]; b[1] = data[59];
            usvalue = BitConverter.ToUInt16(b, 0);
            str = usvalue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp4AccumTime, str);

            b[0] = data[62]; b[1] = data[61];
            usvalue = BitConverter.ToUInt16(b, 0);
            str = usvalue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater1AccumTime, str);

            b[0] = data[64]; b[1] = data[63];
            usvalue = BitConverter.ToUInt16(b, 0);
            str = usvalue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater2AccumTime, str);

            b[0] = data[66]; b[1] = data[65];
            usvalue = BitConverter.ToUInt16(b, 0);
            str = usvalue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater3AccumTime, str);

            b[0] = data[68]; b[1] = data[67];
            usvalue = BitConverter.ToUInt16(b, 0);
            str = usvalue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater4AccumTime, str);

            b[0] = data[70]; b[1] = data[69];
            usvalue = BitConverter.ToUInt16(b, 0);
            str = usvalue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumidAccumTime, str);

            // The high-temperature warning threshold is signed tenths, decoded the same way as the
            // setpoint at 3–4.
            b[0] = data[72]; b[1] = data[71];
            s = BitConverter.ToInt16(b, 0);
            d = (double)((double)s * 0.1);
            str = d.ToString() + "℃";
            UpdateTextBlock(txtSetupHiTemperWarning, str);

            //=== SYSTEM ALARM ===
            SetImagePowerButton(imgPower, data[76], 1);

            // Byte 76 is a status bitmap: the power image is drawn from it, and bits 0x04, 0x08,
            // 0x10 and 0x20 switch the cooling, heating, humidify and dehumidify borders between
            // the ON and OFF styles.
            if ((data[76] & 0x04) > 0) SetHVACState(bdCooing, true);
            else SetHVACState(bdCooing, false);

            if ((data[76] & 0x08) > 0) SetHVACState(bdHeating, true);
            else SetHVACState(bdHeating, false);

            if ((data[76] & 0x10) > 0) SetHVACState(bdHumid, true);
            else SetHVACState(bdHumid, false);

            if ((data[76] & 0x20) > 0) SetHVACState(bdDehumid, true);
            else SetHVACState(bdDehumid, false);

            // Bit 0x01 of byte 76 set hides the parameter panel; clear shows it.
            ShowParameterSetupButton(data[76], 0x01);

            // Warning bits are spread over three bytes: byte 78 uses bits 0x01–0x40, byte 77 uses
            // 0x02–0x08 and byte 80 uses 0x01–0x20. Each call lights one warning image from one
            // bit.
            SetLEDForWarning(data[78], 0x01, imgWarnAirBlower);
            SetLEDForWarning(data[78], 0x02, imgWarnComp1);
            SetLEDForWarning(data[78], 0x04, imgWarnComp2);
            SetLEDForWarning(data[78], 0x08, imgWarnTemperSensor);
            SetLEDForWarning(data[78], 0x10, imgWarnHumidSensor);
            SetLEDForWarning(data[78], 0x20, imgWarnHumidifier);
            SetLEDForWarning(data[78], 0x40, imgWarnWaterLeak);
            
            // Byte 77 carries the high-temperature and compressor 3/4 warnings; its 0x01 bit is
            // not read here.
            SetLEDForWarning(data[77], 0x02, imgWarnHighTemper);
            SetLEDForWarning(data[77], 0x04, imgWarnComp3);
            SetLEDForWarning(data[77], 0x08, imgWarnComp4);

            // Byte 80 holds heater, current sensor, drain, humidifier overcurrent, water supply
            // and water level warnings.
            SetLEDForWarning(data[80], 0x01, imgWarnHeater);
            SetLEDForWarning(data[80], 0x02, imgWarnCurrentsensor);
            SetLEDForWarning(data[80], 0x04, imgWarnDraincheck3);
            SetLEDForWarning(data[80], 0x08, imgWarnHumidifierovercurrent);
            SetLEDForWarning(data[80], 0x10, imgWarnWatersupply);
            SetLEDForWarning(data[80], 0x20, imgWarnWaterlevelmetercheck);

            // Proportional outputs are shown as raw whole percent, with no 0.1 scaling.
            b[0] = data[88]; b[1] = data[87];
            usvalue = BitConverter.ToUInt16(b, 0);
            UpdateTextBlock(txtCoolingprop, usvalue.ToString() + "%");

            b[0] = data[90]; b[1] = data[89];
            usvalue = BitConverter.ToUInt16(b, 0);
            UpdateTextBlock(txtHeatingprop, usvalue.ToString() + "%");

            b[0] = data[92]; b[1] = data[91];
            usvalue = BitConverter.ToUInt16(b, 0);
            UpdateTextBlock(txtHumiprop, usvalue.ToString() + "%");

            b[0] = data[94]; b[1] = data[93];
            usvalue = BitConverter.ToUInt16(b, 0);
            UpdateTextBlock(txtDehumiprop, usvalue.ToString() + "%");
            
            //=== OUTPUT ===
            SetLEDForSystem(data[112], 0x01, imgOutputAirBlower);
            // Output bitmap spans two bytes: byte 112 bits 0x01–0x80 and byte 114 bits 0x01–0x20
            // each light one output LED, with solenoid and compressor bits alternating for cycles
            // 1 and 2 and again for 3 and 4 in byte 114.
            SetLEDForSystem(data[112], 0x02, imgOutputSol1);
            SetLEDForSystem(data[112], 0x04, imgOutputComp1);
            SetLEDForSystem(data[112], 0x08, imgOutputSol2);
            SetLEDForSystem(data[112], 0x10, imgOutputComp2);
            SetLEDForSystem(data[112], 0x20, imgOutputHeater1);
            SetLEDForSystem(data[112], 0x40, imgOutputHeater2);
            SetLEDForSystem(data[112], 0x80, imgOutputHeater3);
            SetLEDForSystem(data[114], 0x01, imgOutputHeater4);
            SetLEDForSystem(data[114], 0x02, imgOutputHumid);
            SetLEDForSystem(data[114], 0x04, imgOutputSol3);
            SetLEDForSystem(data[114], 0x08, imgOutputComp3);
            SetLEDForSystem(data[114], 0x10, imgOutputSol4);
            SetLEDForSystem(data[114], 0x20, imgOutputComp4);

            // The animations below are derived from the same output bits as the LEDs. The
            // air-blower bit drives three animation parts at once.
            if ((data[112] & 0x01) > 0)
            { UpdateAnimation(ani, "AirBlower", true); UpdateAnimation(ani, "AirExhaust", true); UpdateAnimation(ani, "AirIntake", true); }
            else { UpdateAnimation(ani, "AirBlower", false); UpdateAnimation(ani, "AirExhaust", false); UpdateAnimation(ani, "AirIntake", false); }

            // The evaporator animates if any cycle 1 or 2 solenoid or compressor bit (0x02–0x10)
            // is set. Example: byte 112 = 0x04 turns on Evaporator, Cycle1Pipe and the cycle 1
            // compressor group, while Cycle1SolenoidValve and every cycle 2 part stay off.
            if ((data[112] & 0x02) > 0 || (data[112] & 0x04) > 0 || (data[112] & 0x08) > 0 || (data[112] & 0x10) > 0)
            { UpdateAnimation(ani, "Evaporator", true); }
            else { UpdateAnimation(ani, "Evaporator", false); }

            // Each refrigerant pipe runs when either its solenoid or its compressor bit is set;
            // 0x02/0x04 is cycle 1 and 0x08/0x10 is cycle 2.
            if ((data[112] & 0x02) > 0 || (data[112] & 0x04) > 0)
            { UpdateAnimation(ani, "Cycle1Pipe", true); }
            else { UpdateAnimation(ani, "Cycle1Pipe", false); }

            if ((data[112] & 0x08) > 0 || (data[112] & 0x10) > 0)
            { UpdateAnimation(ani, "Cycle2Pipe", true); }
            else { UpdateAnimation(ani, "Cycle2Pipe", false); }

            // Solenoid valve animations follow their single bit only.
            if ((data[112] & 0x02) > 0)
            { UpdateAnimation(ani, "Cycle1SolenoidValve", true); }
            else { UpdateAnimation(ani, "Cycle1SolenoidValve", false); }

            if ((data[112] & 0x08) > 0)
            { UpdateAnimation(ani, "Cycle2SolenoidValve", true); }
            else { UpdateAnimation(ani, "Cycle2SolenoidValve", false); }

            // A compressor bit also drives that cycle's condenser and condenser fan animations.
            if ((data[112] & 0x04) > 0)
            { UpdateAnimation(ani, "Cycle1Compressor", true); UpdateAnimation(ani, "Cycle1Condensor", true); UpdateAnimation(ani, "Cycle1CondFan", true); }
            else { UpdateAnimation(ani, "Cycle1Compressor", false); UpdateAnimation(ani, "Cycle1Condensor", false); UpdateAnimation(ani, "Cycle1CondFan", false); }

            if ((data[112] & 0x10) > 0)
            { UpdateAnimation(ani, "Cycle2Compressor", true); UpdateAnimation(ani, "Cycle2Condensor", true); UpdateAnimation(ani, "Cycle2CondFan", true); }
            else { UpdateAnimation(ani, "Cycle2Compressor", false); UpdateAnimation(ani, "Cycle2Condensor", false); UpdateAnimation(ani, "Cycle2CondFan", false); }

            // Heater outputs 1–3 are in byte 112 and heater 4 is in byte 114, so both bytes are
            // checked for the single Heater animation.
            if ((data[112] & 0x20) > 0 || (data[112] & 0x40) > 0 || (data[112] & 0x80) > 0 || (data[114] & 0x01) > 0)
            { UpdateAnimation(ani, "Heater", true); }
            else { UpdateAnimation(ani, "Heater", false); }

            // Humidifier output bit 0x02 of byte 114 drives the Stream animation.
            if ((data[114] & 0x02) > 0)
            { UpdateAnimation(ani, "Stream", true); }
            else { UpdateAnimation(ani, "Stream", false); }


            //=== CUR VALUE ===
            b[0] = data[120];
            // Current temperature is signed tenths at 119–120. It is kept in double_temper so the
            // same value feeds both the text block and the graph.
            b[1] = data[119];
            Int16 curTemp = BitConverter.ToInt16(b, 0);
            d = (double)((double)curTemp * 0.1);
            double double_temper = d;
            str = d.ToString() + "℃";
            UpdateTextBlock(curTemper, str);

            // Current humidity is unsigned tenths at 121–122 and becomes the second graph series.
            b[0] = data[122];
            b[1] = data[121];
            ushort curHum = BitConverter.ToUInt16(b, 0);
            d = (double)((double)curHum * 0.1);
            double double_humidity = d;
            str = d.ToString() + "%";
            UpdateTextBlock(curHumid, str);

            // graph
            this.UpdateRealtimeGraph(double_temper, double_humidity);
        }

        /// <summary>
        /// A set bit hides the parameter panel and a clear bit shows it, so the setup buttons are
        /// only reachable while that status bit is off.
        /// </summary>
        private void ShowParameterSetupButton(byte value, byte compare)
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

        #region Update RealtimeGraph
        /// <summary>
        /// Queues the point on the plotter's dispatcher, so the bound collections are only changed
        /// on the UI thread even when UpdateUI runs elsewhere.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }
        delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        /// <summary>
        /// The time used for the new point is taken once on entry. Old points are trimmed before
        /// the new one is added, and any exception from this work is discarded, so a failed update
        /// just skips one point.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime date = DateTime.Now;

            try
            {
                // clear obsoleted item
                while (true)
                {
                    // Only the oldest temperature item's age is checked; the humidity item at the
                    // same index is removed with it. RealtimeGraphWidth is multiplied by 60 to get
                    // seconds, so with a width of 10 any point older than 600 s is dropped, and
                    // the loop stops at the first point inside the window or when the list is
                    // empty.
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem rgItem = rtgraph_col1[0];
                        if ((DateTime.Now - rgItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }

                // 새로들어오는 아이템이 오랫동안 안들어오다가 상대적으로 예전에 들어온것이면 그리지 않는다.
                if (rtgraph_col1.Count > 0)
                {
                    // Equal timestamps are rejected as well as older ones, so X values stay
                    // strictly increasing across both series.
                    RealtimeGraphItem rgItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (date <= rgItem.Date) return;
                }

                // Both series receive the same Date, which keeps the pairing that the trimming
                // loop relies on.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = date, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = date, Rate = value2 });
            }
            catch (Exception) { };
        }
        #endregion

        #region Controller Power
        /// <summary>
        /// Setup handlers share one pattern: a title, the current display text, a unit, a command
        /// code, a multiplier, a range caption and numeric limits. The multiplier 10 is used for
        /// fields that UpdateUI shows in tenths and 1 for whole numbers. The caption is literal
        /// text, so it must be edited together with the min/max arguments.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = String.Format("{0}:-40~70℃", Res2Str("range"));

            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 0xC8, 10, rangeStr, -40, 70);
        }

        /// <summary>
        /// The 0.1–99.9% limits exclude 0 and 100.
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = String.Format("{0}:0.1~99.9%", Res2Str("range"));

            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 0xC9, 10, rangeStr, 0.1, 99.9);
        }

        /// <summary>
        /// Power-cut return and stop delay accept 1–255 seconds, while the delays from 473 on
        /// accept 0–250.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = String.Format("{0}:1~255{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 0xCA, 1, rangeStr, 1, 255);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = String.Format("{0}:1~255{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 0xCB, 1, rangeStr, 1, 255);
        }

        /// <summary>
        /// Uses the variant with an extra matched value: 0 is offered under the localized "unused"
        /// label. The last argument is true when controller.recent_data[4] is 0. Unlike the step
        /// handlers, this call passes true in the ninth position. controller is read without a null
        /// check here and in the step handlers.
        /// </summary>
        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"),
                txtSetupCompAlarm.Text, Res2Str("sec"), 0xCC, 1, "1~250" + Res2Str("sec"), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[4] == 0);
        }

        /// <summary>
        /// Signed deviation of up to ±9.9℃, multiplier 10, matching the signed single byte UpdateUI
        /// reads at index 16.
        /// </summary>
        private void btnSetupTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = String.Format("{0}:-9.9~9.9℃", Res2Str("range"));

            SetupControllerValue(Res2Str("temper_dev"), txtSetupTemperDeviation.Text, "℃", 0xCE, 10, rangeStr, -9.9, 9.9);
        }

        /// <summary>
        /// Humidity deviation allows ±12.0%, a wider span than the temperature deviation.
        /// </summary>
        private void btnSetupHumidDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = String.Format("{0}:-12.0~12.0%", Res2Str("range"));

            SetupControllerValue(Res2Str("humi_dev"), txtSetupHumidDeviation.Text, "%", 0xCF, 10, rangeStr, -12.0, 12.0);
        }

        /// <summary>
        /// A 0 here is sent as a real value; these delay fields have no "unused" case.
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = String.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 0xD4, 1, rangeStr, 0, 250);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = String.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 0xD5, 1, rangeStr, 0, 250);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = String.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 0xD6, 1, rangeStr, 0, 250);
        }

        /// <summary>
        /// The step handlers read the "unused" flag from controller.recent_data indexes 16–19 in
        /// order. Cooling, dehumidify and heating allow 1–5 steps.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_step"),
                txtSetupCoolingStep.Text, Res2Str("step"), 0xD8, 1, "1 ~ 5" + Res2Str("step"), 1, 5, false, 0, Res2Str("unused"), controller.recent_data[16] == 0);
        }

        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_step"),
                txtSetupDehumidStep.Text, Res2Str("step"), 0xD9, 1, "1 ~ 5" + Res2Str("step"), 1, 5, false, 0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_step"),
                txtSetupHeatingStep.Text, Res2Str("step"), 0xDA, 1, "1 ~ 5" + Res2Str("step"), 1, 5, false, 0, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        /// <summary>
        /// Humidify steps are limited to 1–2, unlike the other three step fields.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_step"),
                txtSetupHumidStep.Text, Res2Str("step"), 0xDB, 1, "1 ~ 2" + Res2Str("step"), 1, 2, false, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        /// <summary>
        /// Cooling and heating deviations range 0.1–20.0℃; zero cannot be entered.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = String.Format("{0}:0.1~20.0℃", Res2Str("range"));

            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 0xDC, 10, rangeStr, 0.1, 20.0);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = String.Format("{0}:0.1~20.0℃", Res2Str("range"));

            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 0xDD, 10, rangeStr, 0.1, 20.0);
        }

        /// <summary>
        /// The lower limit is passed as the integer 1 while the caption shows 1.0; both describe
        /// the same minimum.
        /// </summary>
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = String.Format("{0}:1.0~20.0%", Res2Str("range"));

            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 0xDE, 10, rangeStr, 1, 20.0);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = String.Format("{0}:1.0~20.0%", Res2Str("range"));

            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 0xDF, 10, rangeStr, 1, 20.0);
        }

        /// <summary>
        /// The warning threshold allows down to -45℃, five degrees below the setpoint's -40℃
        /// minimum.
        /// </summary>
        private void btnSetupHiTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = String.Format("{0}:-45~70℃", Res2Str("range"));

            SetupControllerValue(Res2Str("alarm_high_temper"), txtSetupHiTemperWarning.Text, "℃", 0xEA, 10, rangeStr, -45, 70);
        }

        /// <summary>
        /// Without a controller there is no recent_data to read, so an error box is shown and
        /// nothing is sent.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Sends command 0xEC along with the controller's recent_data[36] as the current value
            // and 1 as the last argument.
            SetupChangePowerValue(0xEC, (UInt16)controller.recent_data[36], 1);
        }
        #endregion

        /// <summary>
        /// InitializeUI
        /// : detailview 별로 화면 UI 초기화를 정의
        ///   setup value 외의 display 상수들은 여기서 넣어주기 바람
        /// </summary>
        public override void InitializeUI()
        {
            // Puts the view back to its empty state: animations stopped, all four HVAC borders set
            // to the OFF style, every warning and output LED drawn with value 0 and mask 0, and
            // every text block blanked. The graph series are left as they are.
            RunAnimation(ani, false);

            // These style changes are queued through the dispatcher like those in UpdateUI, so
            // they apply after this method returns.
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);

            // 경고
            SetLEDForSystem(0, 0, imgWarnAirBlower);
            // Warning images are reset with SetLEDForSystem here, although UpdateUI draws them
            // with SetLEDForWarning.
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnHumidifier);
            SetLEDForSystem(0, 0, imgWarnWaterLeak);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnComp3);
            SetLEDForSystem(0, 0, imgWarnComp4);
            SetLEDForSystem(0, 0, imgWarnHeater);
            SetLEDForSystem(0, 0, imgWarnCurrentsensor);
            SetLEDForSystem(0, 0, imgWarnDraincheck3);
            SetLEDForSystem(0, 0, imgWarnHumidifierovercurrent);
            SetLEDForSystem(0, 0, imgWarnWatersupply);
            SetLEDForSystem(0, 0, imgWarnWaterlevelmetercheck);

            // output
            SetLEDForSystem(0, 0, imgOutputAirBlower);
            // Every output LED lit in UpdateUI is reset here, listed by device rather than by bit
            // order.
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputComp3);
            SetLEDForSystem(0, 0, imgOutputComp4);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputHeater3);
            SetLEDForSystem(0, 0, imgOutputHeater4);
            SetLEDForSystem(0, 0, imgOutputHumid);
            SetLEDForSystem(0, 0, imgOutputSol1);
            SetLEDForSystem(0, 0, imgOutputSol2);
            SetLEDForSystem(0, 0, imgOutputSol3);
            SetLEDForSystem(0, 0, imgOutputSol4);

            // Accumulated-time and proportional-output fields are cleared to empty text rather
            // than zero.
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtComp3AccumTime, "");
            UpdateTextBlock(txtComp4AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtHumidAccumTime, "");

            UpdateTextBlock(txtCoolingprop, "");
            UpdateTextBlock(txtHeatingprop, "");
            UpdateTextBlock(txtHumiprop, "");
            UpdateTextBlock(txtDehumiprop, "");

            // Clearing the current-value text does not remove points already plotted.
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            
            // All setup value fields that UpdateUI fills are blanked, so stale values are not
            // shown before the next frame arrives.
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");            
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCompAlarm, "");
            UpdateTextBlock(txtSetupTemperDeviation, "");
            UpdateTextBlock(txtSetupHumidDeviation, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupDehumidStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupHiTemperWarning, "");

            // Controller Power
            SetImagePowerButton(imgPower, 0, 0);
        }        
    }
}
