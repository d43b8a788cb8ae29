/*
 * Drives a WPF detail view for one controller. It decodes each status frame passed to UpdateUI,
 * fills the read-only labels, the system and warning LEDs and the equipment animations, and
 * appends the current temperature to a realtime chart. Click handlers open setup dialogs that
 * write single values back to numbered controller addresses, using controller.recent_data and
 * byte_recent_data to prefill the dialogs and bound the ranges. A defrost schedule window can be
 * opened modally. While it is open, UpdateUI pushes the ten schedule times into it, and edits made
 * in it come back through ChangeDefrostTime as address writes.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using Common;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Util;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows.Input;
using System.Windows.Threading;
using XProtocol.SetupWindows;


namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_GARTEVEX3301LV516.xaml
    /// </summary>
    public partial class DV_GARTEVEX3301LV516 : BaseDetailView
    {
        /// <summary>
        /// Signature used to queue UpdateRealtimeGraphCall on the plotter's dispatcher with the
        /// newest temperature.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1);
        /// <summary>
        /// Points for the single temperature line, ordered oldest first. UpdateRealtimeGraphCall
        /// appends to the tail and prunes from the head.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// One-second timer whose ticks toggle txtRemoteStop, so the label blinks while status bit
        /// 0x80 is set.
        /// </summary>
        DispatcherTimer tFlickerRemoteStop;
        /// <summary>
        /// Non-null only while the schedule dialog opened by btnSetupDefrostSchedule_Click is
        /// showing. UpdateUI checks it to decide whether to push schedule times.
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;
        /// <summary>
        /// Leaves controller unset, so UpdateUI returns before decoding anything until a controller
        /// is assigned.
        /// </summary>
        public DV_GARTEVEX3301LV516()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Shows the controller name first, then stores the controller that UpdateUI and the click
        /// handlers read.
        /// </summary>
        public DV_GARTEVEX3301LV516(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }
        /// <summary>
        /// Sets up the blink timer and the chart. It must run after InitializeComponent, because it
        /// uses realtimePlotter and dateAxis from the markup.
        /// </summary>
        void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stopping on Unloaded keeps the timer from toggling a label that is no longer in the
            // visual tree.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            Color[] colors = new Color[1];
            colors[0] = Color.FromRgb(System.Convert.ToByte(255), System.Convert.ToByte(161), System.Convert.ToByte(0));

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // Registers the one orange line, width 2, bound to rtgraph_col1, the same collection
            // that UpdateRealtimeGraphCall later prunes and appends to.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }
        /// <summary>
        /// Flips txtRemoteStop between shown and hidden on each tick, so with a one-second interval
        /// it is visible every other second.
        /// </summary>
        void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        /// <summary>
        /// Wraps the collection for the chart. X is each item's Date converted by the date axis,
        /// and Y is its Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> eds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            eds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            eds.SetYMapping(ci => ci.Rate);

            return eds;
        }

        #region BaseDetailView Members

        /// <summary>
        /// Decodes one status frame. Indexes 3 to 38 are read directly, while values at addresses
        /// 221 and above go through Util.CalAddress. Each 16-bit field is stored high byte first,
        /// so its two bytes are swapped into buffer before BitConverter reads it on a little-endian
        /// machine.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;
            if (controller == null) return;

            // Example: data[3]=0x00 and data[4]=0xFA give buffer {0xFA,0x00}, which reads as 250
            // and shows as 25℃. data[3]=0xFF and data[4]=0x38 read as -200, which shows as -20℃.
            byte[] buffer = new byte[2];
            buffer[0] = data[4];
            buffer[1] = data[3];
            Int16 tempValue = BitConverter.ToInt16(buffer, 0);
            double tempper = (double)tempValue * 0.1;
            string si_temper;
            si_temper = tempper.ToString() + "℃";
            this.UpdateTextBlock(txtSetupTemperMainPanel, si_temper);
            this.UpdateTextBlock(txtSetupTemper, si_temper);

            buffer[0] = data[6];
            buffer[1] = data[5];
            tempValue = BitConverter.ToInt16(buffer, 0);
            tempper = (double)tempValue * 0.1;
            si_temper = tempper.ToString() + "℃";
            this.UpdateTextBlock(txtSetupToleranceTemper, si_temper);

            // Defrost cycle and defrost time are unsigned whole numbers, shown in hours and
            // minutes without scaling.
            buffer[0] = data[8];
            buffer[1] = data[7];
            UInt16 itempValue = BitConverter.ToUInt16(buffer, 0);
            si_temper = itempValue.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtSetupDefrostCycle, si_temper);

            buffer[0] = data[10];
            buffer[1] = data[9];
            itempValue = BitConverter.ToUInt16(buffer, 0);
            si_temper = itempValue.ToString() + Res2Str("minute");
            this.UpdateTextBlock(txtSetupDefrostTime, si_temper);

            buffer[0] = data[12];
            buffer[1] = data[11];
            // Only the low byte, data[12], is used, read as signed tenths. For example, 0xFB is -5
            // and shows as -0.5℃.
            SByte tempperSByte = (SByte)data[12];
            tempper = (double)tempperSByte * 0.1;
            si_temper = tempper.ToString() + "℃";
            this.UpdateTextBlock(txtSetupSensorTolerance, si_temper);

            buffer[0] = data[14];
            buffer[1] = data[13];
            itempValue = BitConverter.ToUInt16(buffer, 0);
            // Values of 19 or below show as unused. For example, 19 shows unused and 20 shows 2℃.
            // btnSetupLowTemper_Click and btnSetupHiTemper_Click pass 19 as their unused value.
            if (itempValue > 19)
            {
                tempper = (double)itempValue * 0.1;
                si_temper = tempper.ToString() + "℃";
            }
            else
                si_temper = Res2Str("unused");
            this.UpdateTextBlock(txtSetupLowTemper, si_temper);

            buffer[0] = data[16];
            buffer[1] = data[15];
            itempValue = BitConverter.ToUInt16(buffer, 0);
            if (itempValue > 19)
            {
                tempper = (double)itempValue * 0.1;
                si_temper = tempper.ToString() + "℃";
            }
            else
                si_temper = Res2Str("unused");
            this.UpdateTextBlock(txtSetupHiTemper, si_temper);

            // Defrost type code: 0 is unused, 1 is natural, and any other value is heater.
            buffer[0] = data[20];
            buffer[1] = data[19];
            itempValue = BitConverter.ToUInt16(buffer, 0);
            if (itempValue == 0)
                si_temper = Res2Str("unused");
            else if (itempValue == 1)
                si_temper = Res2Str("natural");
            else
                si_temper = Res2Str("heater");
            this.UpdateTextBlock(txtSetupDefrostType, si_temper);

            buffer[0] = data[22];
            buffer[1] = data[21];
            itempValue = BitConverter.ToUInt16(buffer, 0);
            if (itempValue == 0)
                si_temper = Res2Str("unused");
            else
                si_temper = itempValue.ToString() + Res2Str("sec");
            // For cooling delay, air blow after defrost and cooling stop, zero means unused. Any
            // other value is shown in seconds.
            this.UpdateTextBlock(txtSetupCoolingDelay, si_temper);

            buffer[0] = data[24];
            buffer[1] = data[23];
            itempValue = BitConverter.ToUInt16(buffer, 0);
            if (itempValue == 0)
                si_temper = Res2Str("unused");
            else
                si_temper = itempValue.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtetupAirBlowAfterDefrosting, si_temper);

            // Air blow mode code: 0 is manual, 1 is auto, and any other value is mixing.
            buffer[0] = data[26];
            buffer[1] = data[25];
            itempValue = BitConverter.ToUInt16(buffer, 0);
            if (itempValue == 0)
                si_temper = Res2Str("manual");
            else if (itempValue == 1)
                si_temper = Res2Str("auto");
            else
                si_temper = Res2Str("mixing");
            this.UpdateTextBlock(txtSetupAirBlowControl_Cooling, si_temper);

            // Read as signed. Zero shows the literal "LP", which is also the unused label that
            // btnSetupPumpDown_Click passes.
            buffer[0] = data[28];
            buffer[1] = data[27];
            tempValue = BitConverter.ToInt16(buffer, 0);
            if (tempValue == 0)
            {
                si_temper = "LP";
            }
            else
            {
                si_temper = tempValue.ToString() + Res2Str("sec");
            }
            this.UpdateTextBlock(txtSetupPumpDown, si_temper);

            buffer[0] = data[30];
            buffer[1] = data[29];
            itempValue = BitConverter.ToUInt16(buffer, 0);
            if (itempValue == 0)
                si_temper = Res2Str("unused");
            else
                si_temper = itempValue.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupCoolingStop, si_temper);

            // Here the unused marker is 1, not 0. For example, 1 shows unused and 15 shows 1.5℃.
            buffer[0] = data[32];
            buffer[1] = data[31];
            itempValue = BitConverter.ToUInt16(buffer, 0);
            if (itempValue == 1)
                si_temper = Res2Str("unused");
            else
            {
                tempper = (double)itempValue * 0.1;
                si_temper = tempper.ToString() + "℃";
            }
            this.UpdateTextBlock(txtSetupHeatingTolerance, si_temper);

            // data[34] is the system status byte. Bit 0x01 drives the power button, 0x02 the
            // forced-defrost button and defrost LED, and 0x04 to 0x40 the remaining system LEDs.
            this.SetImagePowerButton(imgPower, data[34], 0x01);
            this.SetImageDefrostButton(imgForcedDefrost, data[34], 0x02);

            this.SetLEDForSystem(data[34], 0x02, imgSystemDefrost);
            this.SetLEDForSystem(data[34], 0x04, imgSystemSol);
            this.SetLEDForSystem(data[34], 0x08, imgSystemComp);
            this.SetLEDForSystem(data[34], 0x10, imgSystemFan);
            this.SetLEDForSystem(data[34], 0x20, imgSystemDefrostHeater);
            this.SetLEDForSystem(data[34], 0x40, imgSystemRoomHeater);

            // Bit 0x80 starts the blink timer. The IsEnabled check leaves an already running timer
            // alone.
            if ((data[34] & 0x80) > 0)
            {
                if (tFlickerRemoteStop.IsEnabled == false)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                // When the bit clears, the timer stops and the label is hidden, so it cannot stay
                // visible from the last toggle.
                tFlickerRemoteStop.IsEnabled = false;
                this.ShowControl(txtRemoteStop, false);
            }

            // Warning bits come from two bytes: data[36] carries the sensor, temperature,
            // compressor and fan warnings, and data[35] carries the LP, door, lock and unstable LP
            // warnings.
            this.SetLEDForWarning(data[36], 0x01, imgWarnSensor);
            this.SetLEDForWarning(data[36], 0x10, imgWarnLowTemper);
            this.SetLEDForWarning(data[36], 0x20, imgWarnHiTemper);
            this.SetLEDForWarning(data[36], 0x40, imgWarnComp);
            this.SetLEDForWarning(data[36], 0x80, imgWarnFan);
            this.SetLEDForWarning(data[35], 0x10, imgWarnLP);
            this.SetLEDForWarning(data[35], 0x20, imgWarnDoor);
            this.SetLEDForWarning(data[35], 0x40, imgWarnLock);
            this.SetLEDForWarning(data[35], 0x80, imgWarnLPUnstabled);

            // Current temperature in signed tenths. It is formatted with one decimal, so -35 shows
            // as -3.5℃, and the same value is fed to the chart at the end.
            buffer[0] = data[38];
            buffer[1] = data[37];
            tempValue = BitConverter.ToInt16(buffer, 0);
            double curtemper = (double)tempValue * 0.1;

            string tempperString = string.Format("{0:F1}℃", curtemper);
            this.UpdateTextBlock(txtCurTemperMainPanel, tempperString);

            // Defrost animates when any of bits 0x02, 0x20 or 0x40 is set. For example,
            // data[34]=0x28 turns on defrost (0x20), compressor and condenser (0x08) and the pipe.
            if ((data[34] & 0x02) > 0 || (data[34] & 0x20) > 0 || (data[34] & 0x40) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // Sol
            if ((data[34] & 0x04) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            // Comp
            if ((data[34] & 0x08) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }
            // fan
            if ((data[34] & 0x10) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // The pipe animates when either the solenoid bit 0x04 or the compressor bit 0x08 is
            // set.
            if ((data[34] & 0x04) > 0 || (data[34] & 0x08) > 0)
                UpdateAnimation(ani, "Pipe", true);         // 냉매통로 
            else
                UpdateAnimation(ani, "Pipe", false);

            // Door animation follows the same data[35] bit 0x20 as the door warning LED.
            if ((data[35] & 0x20) > 0)
                UpdateAnimation(ani, "Door", true);
            else
                UpdateAnimation(ani, "Door", false);

            // Pump Down Time SV
            itempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
            // 0 shows normal, and any non-zero value shows continuity.
            if (itempValue == 0) si_temper = Res2Str("normal");
            else si_temper = Res2Str("continuity");
            this.UpdateTextBlock(txtSetupPumpDown2, si_temper);

            // Defrost Start Condition (Cyle/Time) SV
            itempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 223);
            if (itempValue == 0) si_temper = Res2Str("cycle");
            else if (itempValue == 1) si_temper = Res2Str("time");
            this.UpdateTextBlock(txtSetupStartCondition, si_temper);

            // Defrost Step SV
            itempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            // itempValue now holds the defrost step count. The schedule block below reuses it, so
            // this read must stay ahead of that block.
            si_temper = string.Format("{0}{1}", itempValue, Res2Str("step_2"));
            this.UpdateTextBlock(txtSetupDefrostStep, si_temper);

            // Runs only while the schedule dialog is open. Schedules 1 to 10 sit at addresses 224
            // to 233, the same addresses SetDefrostTimeForDWController writes. Each call passes
            // the two bytes at that address's position plus the step count.
            if (defrostScheduleWnd != null)
            {
                //8. Defrost Schedule 1 SV
                int address;
                address = Util.CalAddress.mGetConverterAddressPos(224);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[address], data[address + 1], itempValue);
                //9. Defrost Schedule 2 SV
                address = Util.CalAddress.mGetConverterAddressPos(225);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[address], data[address + 1], itempValue);
                //10. Defrost Schedule 3 SV
                address = Util.CalAddress.mGetConverterAddressPos(226);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[address], data[address + 1], itempValue);
                //11. Defrost Schedule 4 SV
                address = Util.CalAddress.mGetConverterAddressPos(227);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[address], data[address + 1], itempValue);
                //12. Defrost Schedule 5 SV
                address = Util.CalAddress.mGetConverterAddressPos(228);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[address], data[address + 1], itempValue);
                //13. Defrost Schedule 6 SV
                address = Util.CalAddress.mGetConverterAddressPos(229);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[address], data[address + 1], itempValue);
                //14. Defrost Schedule 7 SV
                address = Util.CalAddress.mGetConverterAddressPos(230);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[address], data[address + 1], itempValue);
                //15. Defrost Schedule 8 SV
                address = Util.CalAddress.mGetConverterAddressPos(231);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[address], data[address + 1], itempValue);
                //16. Defrost Schedule 9 SV
                address = Util.CalAddress.mGetConverterAddressPos(232);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[address], data[address + 1], itempValue);
                //17. Defrost Schedule 10 SV
                address = Util.CalAddress.mGetConverterAddressPos(233);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, data[address], data[address + 1], itempValue);
            }

            // Temperature Lower Limit SV
            tempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            // Lower and upper limits at 234 and 235 are signed tenths. The setup handlers read the
            // same addresses to bound each other's ranges.
            this.UpdateTextBlock(txtSetupTempLowerLimit, string.Format("{0:F1}℃", (double)tempValue * 0.1));

            // Temperature Upper Limit SV
            tempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
            this.UpdateTextBlock(txtSetupTempUpperLimit, string.Format("{0:F1}℃", (double)tempValue * 0.1));

            // Circulation Ventilation On Period SV
            tempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            // Mixing run and stop periods are read as signed whole minutes.
            this.UpdateTextBlock(txtSetupAirBlowMixingRun, string.Format("{0}{1}", tempValue, Res2Str("minute")));

            // Circulation Ventilation Off Period SV
            tempValue = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
            this.UpdateTextBlock(txtSetupAirBlowMixingStop, string.Format("{0}{1}", tempValue, Res2Str("minute")));

            // DI4 Setup SV
            itempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 238);
            // DI4 input mode code: 0 is unused, 1 is door, 2 is be_confined, and 3 is remote.
            if (itempValue == 0)
                si_temper = Res2Str("unused");
            else if (itempValue == 1)
                si_temper = Res2Str("door");
            else if (itempValue == 2)
                si_temper = Res2Str("be_confined");
            else if (itempValue == 3)
                si_temper = Res2Str("remote");
            this.UpdateTextBlock(txtSetupDI4, si_temper);

            // DI4 Sensing Time SV
            itempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            si_temper = string.Format("{0}{1}", itempValue, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupDI4SensingTime, si_temper);

            // Low Temper Alarm Delay On Period SV
            itempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 240);
            // For both alarm delays, zero means unused. Any other value is shown in minutes.
            if (itempValue == 0)
                si_temper = Res2Str("unused");
            else
                si_temper = string.Format("{0}{1}", itempValue, Res2Str("minute"));
            this.UpdateTextBlock(txtSetupLowAlarmDelay, si_temper);

            // High Temper Alarm Delay On Period SV
            itempValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 241);
            if (itempValue == 0)
                si_temper = Res2Str("unused");
            else
                si_temper = string.Format("{0}{1}", itempValue, Res2Str("minute"));
            this.UpdateTextBlock(txtSetupHighAlarmDelay, si_temper);

            // Runs last, after all labels are set. It only queues the chart update.
            UpdateRealtimeGraph(curtemper);
        }

        /// <summary>
        /// BeginInvoke queues the work on the plotter's dispatcher and returns at once, so the
        /// collection is only changed on that dispatcher's thread.
        /// </summary>
        void UpdateRealtimeGraph(double value1)
        {
            realtimePlotter.Dispatcher.BeginInvoke(
            new UpdateRealtimGraphDelegate(this.UpdateRealtimeGraphCall), value1);
        }

        /// <summary>
        /// Keeps a sliding window of points. It drops points older than RealtimeGraphWidth minutes
        /// from the head, then appends one point stamped with the time taken on entry.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1)
        {
            DateTime date1 = DateTime.Now;

            try
            {
                // Works only because points are appended in time order. Once the head is within
                // the window, every later point is too.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem good = rtgraph_col1[0];
                        // The width is in minutes, so it is multiplied by 60 to compare against
                        // seconds. For example, a width of 10 gives 600, so a point 601 seconds
                        // old is removed.
                        if ((DateTime.Now - good.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Skips the append when the newest point is not older than date1. This keeps X
                // values strictly increasing if two calls share a timestamp or the clock steps
                // back.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem good = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (date1 <= good.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = date1, Rate = value1 });
            }
            catch (Exception ex)
            {
                // A failure here is logged instead of thrown, so it cannot escape into the
                // dispatcher.
                Logging.PrintLog("DV_GARTEVEX3301LV51::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The allowed range is built from the current lower (234) and upper (235) limits in
        /// tenths. For example, -200 and 100 give the text -20.0~10.0℃ with min -20 and max 10.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data == null) return;
            double max, min;
            max = Util.CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, 235) * 0.1;
            min = Util.CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, 234) * 0.1;

            // Writes address 200. UpdateUI shows this value times 0.1, and the handler passes 10
            // with it, as the other ℃ handlers do.
            SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", 200, 10, string.Format("{0}:{1:F1}~{2:F1}℃", Res2Str("range"), min, max), min, max);
        }

        private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("temper_dev"), this.txtSetupToleranceTemper.Text, "℃", 201, 10, string.Format("{0}:0.1~9.9{1}", Res2Str("range"), "℃"), 0.1, 9.9);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_cycle"), this.txtSetupDefrostCycle.Text, Res2Str("hours"), 202, 1, string.Format("{0}:1~24{1}", Res2Str("range"), Res2Str("hours")), 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), this.txtSetupDefrostTime.Text, Res2Str("minute"), 203, 1, string.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("minute")), 1, 59);
        }

        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Uses ParameterSetupControllerValue rather than SetupControllerValue, as do the upper
            // and lower limit handlers.
            ParameterSetupControllerValue(Res2Str("sensor_dev"), this.txtSetupSensorTolerance.Text, "℃", 204, 10, string.Format("{0}:-5~5{1}", Res2Str("range"), "℃"), -5, 5);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
                return;

            // In these handlers the recent_data index is the address minus 200, so 205 reads
            // recent_data[5]. Here the current value is compared with 19, the unused marker that
            // UpdateUI also applies.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), this.txtSetupLowTemper.Text, "℃", 205, 10, string.Format("{0}:2.0~30.0{1}", Res2Str("range"), "℃"), 2, 30, true, 19, Res2Str("unused"), controller.recent_data[5] == 19);
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
                return;

            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), this.txtSetupHiTemper.Text, "℃", 206, 10, string.Format("{0}:2.0~30.0{1}", Res2Str("range"), "℃"), 2, 30, true, 19, Res2Str("unused"), controller.recent_data[6] == 19);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemList = new ListValueItems();
            itemList.Add(0, Res2Str("unused"));
            itemList.Add(1, Res2Str("natural"));
            itemList.Add(2, Res2Str("heater"));

            // Address 208 is prefilled from recent_data[8]. The list codes match those UpdateUI
            // decodes for the defrost type.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[8], 208, true, itemList);
        }

        private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), this.txtetupAirBlowAfterDefrosting.Text, Res2Str("sec"), 210, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, false, 0, Res2Str("unused"), controller.recent_data[10] == 0);
        }

        private void btnSetupAirBlowControl_Cooling_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemList = new ListValueItems();
            itemList.Add(0, Res2Str("manual"));
            itemList.Add(1, Res2Str("auto"));
            itemList.Add(2, Res2Str("mixing"));

            // Passes sender instead of a title string, unlike btnSetupDefrostType_Click.
            SetupControllerListValue(sender, controller.recent_data[11], 211, true, itemList);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Zero is the matched value labelled "LP", mirroring how UpdateUI shows pump down.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), this.txtSetupPumpDown.Text, Res2Str("sec"), 212, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, "LP", controller.recent_data[12] == 0);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The matched value is 1, which matches the unused marker that UpdateUI uses for
            // heating tolerance.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), this.txtSetupHeatingTolerance.Text, "℃", 214, 10, string.Format("{0}:0.2~9.9{1}", Res2Str("range"), "℃"), 0.2, 9.9, false, 1, Res2Str("unused"), controller.recent_data[14] == 1);
        }

        /// <summary>
        /// Power and forced defrost both write address 215, starting from recent_data[15], and
        /// differ only in the last argument: 1 for power, 2 for defrost. These match status bits
        /// 0x01 and 0x02 in data[34].
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else

                SetupChangePowerValue(215, (ushort)controller.recent_data[15], 1);
        }

        /// <summary>
        /// Same address and current value as imgPower_MouseUp, but it goes through
        /// SetupChangeDefrostValue with 2.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
                SetupChangeDefrostValue(215, (ushort)controller.recent_data[15], 2);
        }

        private void btnSetupPumpDown2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemList = new ListValueItems();
            itemList.Add(0, Res2Str("normal"));
            itemList.Add(1, Res2Str("continuity"));

            // Address 221 is prefilled from recent_data[21]. Codes 0 and 1 match the normal and
            // continuity labels in UpdateUI.
            SetupControllerListValue(sender, controller.recent_data[21], 221, true, itemList);
        }

        #endregion

        #region 초기화 함수
        /// <summary>
        /// Returns the view to a blank state: animations stopped, LEDs set with zero state and
        /// mask, and the main setup labels emptied.
        /// </summary>
        public override void InitializeUI()
        {
            this.RunAnimation(ani, false);

            this.SetImagePowerButton(imgPower, 0, 0);
            this.SetLEDForSystem(0, 0, imgSystemDefrost);
            this.SetLEDForSystem(0, 0, imgSystemSol);
            this.SetLEDForSystem(0, 0, imgSystemComp);
            this.SetLEDForSystem(0, 0, imgSystemFan);
            this.SetLEDForSystem(0, 0, imgSystemDefrostHeater);
            this.SetLEDForSystem(0, 0, imgSystemRoomHeater);


            // The warning LEDs are reset through SetLEDForSystem with the same zero arguments.
            this.SetLEDForSystem(0, 0, imgWarnSensor);
            this.SetLEDForSystem(0, 0, imgWarnLowTemper);
            this.SetLEDForSystem(0, 0, imgWarnHiTemper);
            this.SetLEDForSystem(0, 0, imgWarnComp);
            this.SetLEDForSystem(0, 0, imgWarnFan);
            this.SetLEDForSystem(0, 0, imgWarnLP);
            this.SetLEDForSystem(0, 0, imgWarnLPUnstabled);
            this.SetLEDForSystem(0, 0, imgWarnDoor);
            this.SetLEDForSystem(0, 0, imgWarnLock);

            this.UpdateTextBlock(txtSetupTemperMainPanel, "");
            this.UpdateTextBlock(txtCurTemperMainPanel, "");
            this.UpdateTextBlock(txtSetupTemper, "");
            this.UpdateTextBlock(txtSetupToleranceTemper, "");
            this.UpdateTextBlock(txtSetupDefrostCycle, "");
            this.UpdateTextBlock(txtSetupDefrostTime, "");
            this.UpdateTextBlock(txtSetupSensorTolerance, "");
            this.UpdateTextBlock(txtSetupLowTemper, "");
            this.UpdateTextBlock(txtSetupHiTemper, "");
            this.UpdateTextBlock(txtSetupDefrostType, "");
            this.UpdateTextBlock(txtetupAirBlowAfterDefrosting, "");
            this.UpdateTextBlock(txtSetupAirBlowControl_Cooling, "");
            this.UpdateTextBlock(txtSetupPumpDown, "");
            this.UpdateTextBlock(txtSetupHeatingTolerance, "");

        }
        #endregion 초기화 함수

        /// <summary>
        /// Handler for the schedule chart's SetDefrostTimeForDWControllerHandler. The buffer holds
        /// the converter id in bytes 0-1, then controller id, equipment number, schedule number,
        /// hour and minute in bytes 2 to 6.
        /// </summary>
        void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;

            byte count;
            byte hour;
            byte minute;

            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Maps schedule numbers 1 to 10 to addresses 224 to 233, packs hour and minute into one
        /// word, and writes it with a reason built from the schedule number and time.
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    UInt16 uiaddress = 0;

                    switch (count)
                    {
                        case 1:
                            uiaddress = 224;
                            break;
                        case 2:
                            uiaddress = 225;
                            break;
                        case 3:
                            uiaddress = 226;
                            break;
                        case 4:
                            uiaddress = 227;
                            break;
                        case 5:
                            uiaddress = 228;
                            break;
                        case 6:
                            uiaddress = 229;
                            break;
                        case 7:
                            uiaddress = 230;
                            break;
                        case 8:
                            uiaddress = 231;
                            break;
                        case 9:
                            uiaddress = 232;
                            break;
                        case 10:
                            uiaddress = 233;
                            break;
                    }

                    // Defrost 는 int16 임 - 바이트 순서주의...
                    byte[] buffer = new byte[2];
                    // Hour goes in the high byte and minute in the low byte. On a little-endian
                    // machine, 6:30 becomes 6*256+30 = 1566.
                    buffer[1] = hour;
                    buffer[0] = minute;
                    UInt16 value = BitConverter.ToUInt16(buffer, 0);

                    string reason = string.Format(Res2Str("change_defrost_time"), Convert.ToByte(count), hour, minute);

                    // The schedule number is used only for the address and the reason text. The
                    // ids from the buffer are not part of this write.
                    SetValueForController(uiaddress, value, reason);
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_UC1SycleAverageControl::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Opens the schedule editor modally for this controller with ten schedules enabled.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            // The field is set before ShowDialog so that UpdateUI calls during the dialog find it
            // and push live schedule times.
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;

            defrostScheduleWnd.scheduleChart.eqpNo = 0;// 이 장비의 eqp는 1개
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Edits in the chart are routed to ChangeDefrostTime, which turns them into address
            // writes.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.ShowDialog();
            // Clearing the field after the dialog closes stops UpdateUI from writing into a closed
            // window.
            defrostScheduleWnd = null;
        }

        private void btnSetupDefrostStep_Click(object sender, RoutedEventArgs e)
        {
            // Step count at address 222 with range 1 to 10. UpdateUI reuses it for every schedule
            // entry.
            this.SetupControllerValue(sender, Res2Str("step_2"), 222, 1, string.Format("{0}:1~10{1}", Res2Str("range"), Res2Str("step_2")), 1, 10);
        }

        private void btnSetupStartCondition_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemList = new ListValueItems();
            itemList.Add(0, Res2Str("cycle"));
            itemList.Add(1, Res2Str("time"));

            // Start condition is 0 for cycle and 1 for time, at address 223 prefilled from
            // recent_data[23].
            SetupControllerListValue(sender, controller.recent_data[23], 223, false, itemList);
        }

        /// <summary>
        /// The upper limit may range from the current lower limit up to 45℃, so it cannot be set
        /// below the lower limit.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data == null) return;
            double min;
            min = Util.CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, 234) * 0.1;
            this.ParameterSetupControllerValue(Res2Str("temper_max"), this.txtSetupTempUpperLimit.Text, "℃", 235, 10, string.Format("{0}:{1:F1}~45.0℃", Res2Str("range"), min), min, 45);
        }

        /// <summary>
        /// The lower limit may range from -45℃ up to the current upper limit, which mirrors
        /// btnSetupTempUpperLimit_Click.
        /// </summary>
        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data == null) return;
            double max;
            max = Util.CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, 235) * 0.1;
            this.ParameterSetupControllerValue(Res2Str("temper_min"), this.txtSetupTempLowerLimit.Text, "℃", 234, 10, string.Format("{0}:-45.0~{1:F1}℃", Res2Str("range"), max), -45.0, max);
        }

        /// <summary>
        /// Mixing run (236) and mixing stop (237) both accept 1 to 360 minutes.
        /// </summary>
        private void btnSetupAirBlowMixingRun_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, Res2Str("minute"), 236, 1, string.Format("{0}:1~360{1}", Res2Str("range"), Res2Str("minute")), 1, 360);
        }

        private void btnSetupAirBlowMixingStop_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, Res2Str("minute"), 237, 1, string.Format("{0}:1~360{1}", Res2Str("range"), Res2Str("minute")), 1, 360);
        }

        private void btnSetupDI4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemList = new ListValueItems();
            itemList.Add(0, Res2Str("unused"));
            itemList.Add(1, Res2Str("door"));
            itemList.Add(2, Res2Str("be_confined"));
            itemList.Add(3, Res2Str("remote"));

            // The DI4 codes 0 to 3 are the same ones UpdateUI maps to labels for address 238.
            this.SetupControllerListValue(sender, controller.recent_data[38], 238, true, itemList);
        }

        /// <summary>
        /// Address 239, in seconds.
        /// </summary>
        private void btnSetupDI4SensingTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, string.Format("DI4{0}", Res2Str("sensing_time")), 239, 1, string.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec")), 0, 999);
        }

        /// <summary>
        /// Zero is the unused value at address 209, prefilled from recent_data[9]. This matches
        /// UpdateUI's cooling delay label.
        /// </summary>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), this.txtSetupCoolingDelay.Text, Res2Str("sec"), 209, 1, string.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec")), 1, 999, true, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        /// <summary>
        /// Addresses 240 and 241, through the low and high alarm delay handlers, both treat zero as
        /// unused, as UpdateUI does.
        /// </summary>
        private void btnSetupLowAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("low_temper_alarm_delay"), this.txtSetupLowAlarmDelay.Text, Res2Str("minute"), 240, 1, string.Format("{0}:1~360{1}", Res2Str("range"), Res2Str("minute")), 1, 360, true, 0, Res2Str("unused"), controller.recent_data[40] == 0);
        }

        /// <summary>
        /// Address 213 treats zero as unused, prefilled from recent_data[13].
        /// </summary>
        private void btnSetupCoolingStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_stop"), this.txtSetupCoolingStop.Text, Res2Str("sec"), 213, 1, string.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec")), 1, 999, true, 0, Res2Str("unused"), controller.recent_data[13] == 0);
        }

        /// <summary>
        /// The high alarm delay at address 241 is read from recent_data[41], following the
        /// address-minus-200 rule.
        /// </summary>
        private void btnSetupHighAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("txtSetupHighAlarmDelay"), this.txtSetupHighAlarmDelay.Text, Res2Str("minute"), 241, 1, string.Format("{0}:1~360{1}", Res2Str("range"), Res2Str("minute")), 1, 360, true, 0, Res2Str("unused"), controller.recent_data[41] == 0);
        }
    }
}
