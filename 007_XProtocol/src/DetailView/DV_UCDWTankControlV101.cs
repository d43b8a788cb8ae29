/*
 * Shows one tank controller's settings and live readings in a WPF detail view: UpdateUI decodes a
 * received byte buffer at fixed offsets into text blocks, LED images and the power button, and
 * hands the current temperature to a real-time chart. The chart's points live in one
 * ObservableCollection that Init creates and binds to the plotter, and that
 * UpdateRealtimeGraphCall edits on the plotter's dispatcher, trimming old points and appending new
 * ones. Button and image handlers open setup dialogs through base-class helpers, using the shown
 * text and the controller's recent_data as the current value. InitializeUI blanks every field and
 * LED again.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts.Navigation;
using Util;
using Controller = Common.Controller;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCDWTankControlV101.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDWTankControlV101 : BaseDetailView
    {
        #region Fields

        /// <summary>
        /// Points for the temperature line; created in Init, plotted through the source built by
        /// CreateRealtimeGraphDataSource, and changed by UpdateRealtimeGraphCall, which runs
        /// through the plotter's dispatcher.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        #endregion

        #region Constructors

        /// <summary>
        /// Assigns no controller here, so anything that reads this.controller depends on what the
        /// base class leaves in it; imgPower_MouseUp checks for null before use.
        /// </summary>
        public DV_UCDWTankControlV101()
        {
            InitializeComponent();

            // Init has to follow InitializeComponent because it uses realtimePlotter, which the
            // XAML creates.
            Init();
        }
        /// <summary>
        /// Keeps the controller whose recent_data the click handlers read, and shows controllerName
        /// in the header text block.
        /// </summary>
        public DV_UCDWTankControlV101(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            this.controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// Registers the collection as one orange line of thickness 2, labelled with the localized
        /// temperature text, and moves the legend to the right edge.
        /// </summary>
        private void Init()
        {
            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col1), Color.FromRgb(255, 161, 0), 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps the collection for the chart: each item's Date becomes X through dateAxis's
        /// date-to-double conversion, so points line up with the date axis, and Rate becomes Y.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> eSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            //xMapping
            eSource.SetXMapping((RealtimeGraphItem ci) => this.dateAxis.ConvertToDouble(ci.Date));
            //yMapping
            eSource.SetYMapping((RealtimeGraphItem ci) => ci.Rate);

            return eSource;
        }

        #endregion // Constructors

        #region Updating UI

        /// <summary>
        /// Mbed 로부터 받은 data로 Detail UI를 업데이트한다.
        /// </summary>
        /// <param name="data">data buffer (received from Mbed)</param>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty buffer leaves the view unchanged; any other buffer must be long
            // enough to index 126, the last byte read, or the indexing throws.
            if (data == null)
            {
                return;
            }
            if (data.Length == 0)
            {
                return;
            }

            //shorter type 
            byte[] tempArr2 = new byte[2];
            short tempShort;
            ushort tempUshort;
            double tempDouble;

            string displayStr;
            string unitStr;

            ushort displayPointer = 0;

            // Offsets are absolute byte positions; each two-byte field ends at displayPointer and
            // starts at displayPointer - 1, so adding 2 moves to the next field's end.
            displayPointer = 6;
            #region Temperature Set
            // BitConverter uses host byte order; on a little-endian host data[6] becomes the low
            // byte and data[5] the high byte, so the buffer holds the value high byte first.
            // Example: data[5]=0x00, data[6]=0xFA gives 250.
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempShort = BitConverter.ToInt16(tempArr2, 0);

            // Signed tenths of a degree: 250 shows as 25℃ because double.ToString drops a zero
            // fraction, and the pair 0xFF,0x38 gives -200, shown as -20℃.
            tempDouble = (double)tempShort * 0.1;
            displayStr = tempDouble.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, displayStr);
            #endregion

            displayPointer += 2;    // 8
            #region Deviation
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempShort = BitConverter.ToInt16(tempArr2, 0);

            // Same signed-tenths scaling as the set point, so a raw 5 shows as 0.5℃.
            tempDouble = (double)tempShort * 0.1;
            displayStr = tempDouble.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingTolerance, displayStr);
            #endregion

            displayPointer += 2;    // 10
            #region 난방지연
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            // Unsigned whole seconds with no scaling; zero is shown as 0 plus the seconds unit,
            // unlike the fields below that show the unused text for zero.
            tempUshort = BitConverter.ToUInt16(tempArr2, 0);

            displayStr = tempUshort.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingDelay, displayStr);
            #endregion

            // Jumps straight to 24, so the bytes between 10 and 23 are not read by this view.
            displayPointer = 24;
            #region Temperature cal
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempShort = BitConverter.ToInt16(tempArr2, 0);

            // Signed tenths again, so negative offsets work: the pair 0xFF,0xF6 gives -10, shown
            // as -1℃.
            tempDouble = (double)tempShort * 0.1;
            displayStr = tempDouble.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperCal, displayStr);
            #endregion

            displayPointer = 36;
            #region 정전복귀
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempUshort = BitConverter.ToUInt16(tempArr2, 0);

            // Zero means the feature is off and shows the localized unused text; any other value
            // is shown as whole seconds.
            if (tempUshort == 0)
                displayStr = Res2Str("unused");
            else
                displayStr = tempUshort.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, displayStr);
            #endregion

            displayPointer += 2;
            #region 정지지연
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempUshort = BitConverter.ToUInt16(tempArr2, 0);

            if (tempUshort == 0)
                displayStr = Res2Str("unused");
            else
                displayStr = tempUshort.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, displayStr);
            #endregion

            displayPointer += 2;
            #region 외부입력접점            
            // Offset 40 is read as one byte of flags, one bit per input contact, clear for N.O and
            // set for N.C. Example: 0x05 sets bits 0x01 and 0x04, so the pump and pump-run
            // contacts show N.C and the other six N.O.
            UpdateTextBlock(txtPumpContact,            (data[displayPointer] & 0x01) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtWaterFlowContact,       (data[displayPointer] & 0x02) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtPumpRunContact,         (data[displayPointer] & 0x04) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtHeaterContact,          (data[displayPointer] & 0x08) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtRemoteContact,          (data[displayPointer] & 0x10) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtPump2Contact,           (data[displayPointer] & 0x20) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtWaterFlow2Contact,      (data[displayPointer] & 0x40) == 0 ? "N.O" : "N.C");
            UpdateTextBlock(txtPump2RunContact,        (data[displayPointer] & 0x80) == 0 ? "N.O" : "N.C");
            #endregion

            // Eight input times follow at offsets 42 through 56, one per contact in the same order
            // as the bits above, each with zero shown as unused.
            displayPointer += 2;
            #region 입력시간 설정 - 펌프
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempUshort = BitConverter.ToUInt16(tempArr2, 0);
            if (tempUshort == 0)
                displayStr = Res2Str("unused");
            else
                displayStr = tempUshort.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmPump, displayStr);
            #endregion
            displayPointer += 2;
            #region 입력시간 설정 - 물흐름
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempUshort = BitConverter.ToUInt16(tempArr2, 0);
            if (tempUshort == 0)
                displayStr = Res2Str("unused");
            else
                displayStr = tempUshort.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmWaterFlow, displayStr);
            #endregion
            displayPointer += 2;
            #region 입력시간 설정 - 펌프가동
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempUshort = BitConverter.ToUInt16(tempArr2, 0);
            if (tempUshort == 0)
                displayStr = Res2Str("unused");
            else
                displayStr = tempUshort.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmPumpRun, displayStr);
            #endregion

            displayPointer += 2;
            #region 입력시간 설정 - 히터
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempUshort = BitConverter.ToUInt16(tempArr2, 0);
            if (tempUshort == 0)
                displayStr = Res2Str("unused");
            else
                displayStr = tempUshort.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmHeater, displayStr);
            #endregion

            displayPointer += 2;
            #region 입력시간 설정 - 리모트
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempUshort = BitConverter.ToUInt16(tempArr2, 0);
            if (tempUshort == 0)
                displayStr = Res2Str("unused");
            else
                displayStr = tempUshort.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmRemote, displayStr);
            #endregion

            displayPointer += 2;
            #region 입력시간 설정 - 펌프2
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempUshort = BitConverter.ToUInt16(tempArr2, 0);
            if (tempUshort == 0)
                displayStr = Res2Str("unused");
            else
                displayStr = tempUshort.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmPump2, displayStr);
            #endregion

            displayPointer += 2;
            #region 입력시간 설정 - 물흐름2
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempUshort = BitConverter.ToUInt16(tempArr2, 0);
            if (tempUshort == 0)
                displayStr = Res2Str("unused");
            else
                displayStr = tempUshort.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmWaterFlow2, displayStr);
            #endregion

            displayPointer += 2;
            #region 입력시간 설정 - 펌프2가동
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempUshort = BitConverter.ToUInt16(tempArr2, 0);
            if (tempUshort == 0)
                displayStr = Res2Str("unused");
            else
                displayStr = tempUshort.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmPump2Run, displayStr);
            #endregion

            displayPointer = 60;
            #region 센서 감도 (32/64/128회)
            // One-byte code at offset 60: 0, 1 and 2 show 32, 64 and 128 counts, the same codes
            // the sensitivity setup list offers.
            if (data[displayPointer] == 0)
                displayStr = "32회";
            else if (data[displayPointer] == 1)
                displayStr = "64회";
            else if (data[displayPointer] == 2)
                displayStr = "128회";
            UpdateTextBlock(txtSetupSensorSensitivity, displayStr);
            #endregion

            displayPointer += 2;
            #region Accumulate Time
            // Run-time counters are unsigned whole hours, at 62 through 70 for the pump and
            // heaters 1 to 4.
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempUshort = BitConverter.ToUInt16(tempArr2, 0);
            displayStr = tempUshort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtPumpAccumTime, displayStr);
            #endregion

            displayPointer += 2;
            #region Accumulate Time
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempUshort = BitConverter.ToUInt16(tempArr2, 0);
            displayStr = tempUshort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater1AccumTime, displayStr);
            #endregion

            displayPointer += 2;
            #region Accumulate Time
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempUshort = BitConverter.ToUInt16(tempArr2, 0);
            displayStr = tempUshort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater2AccumTime, displayStr);
            #endregion

            displayPointer += 2;
            #region Accumulate Time
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempUshort = BitConverter.ToUInt16(tempArr2, 0);
            displayStr = tempUshort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater3AccumTime, displayStr);
            #endregion

            displayPointer += 2;
            #region Accumulate Time
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempUshort = BitConverter.ToUInt16(tempArr2, 0);
            displayStr = tempUshort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater4AccumTime, displayStr);
            #endregion

            // Pump 2's counter sits at 74, outside the run that starts at 62, so the offset is set
            // directly instead of stepped.
            displayPointer = 74;
            #region Accumulate Time
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempUshort = BitConverter.ToUInt16(tempArr2, 0);
            displayStr = tempUshort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtPump2AccumTime, displayStr);
            #endregion

            displayPointer = 78;
            #region 난방전환
            // One-byte code at offset 78: 0 shows the sequential text and 1 the runtime text,
            // matching the switching setup list.
            if (data[displayPointer] == 0)
                displayStr = Res2Str("sequencial");
            else if (data[displayPointer] == 1)
                displayStr = Res2Str("runtime");
            UpdateTextBlock(txtSetupHeatingSwitching, displayStr);
            #endregion

            displayPointer += 2;
            #region 난방단수
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempUshort = BitConverter.ToUInt16(tempArr2, 0);
            // Step count at offset 80; zero shows unused, otherwise the number with the step unit,
            // matching the 0 to 4 list offered by the heating-step setup.
            if (tempUshort == 0)
                displayStr = Res2Str("unused");
            else
                displayStr = tempUshort.ToString() + Res2Str("step");
            UpdateTextBlock(txtSetupHeatingStep, displayStr);
            #endregion

            displayPointer = 102;
            #region Power On/OFF            
            // Status byte 102 drives the power button image and, through masks 0x20 and 0x40, the
            // pump and pump 2 system LEDs.
            SetImagePowerButton(imgPower, (byte)data[displayPointer], 1);
            SetLEDForSystem(data[displayPointer], 0x20, imgSystemPump);
            SetLEDForSystem(data[displayPointer], 0x40, imgSystemPump2);

            displayPointer += 2;
            // Warning flags span two bytes: 104 holds the temperature sensor, pump and water
            // circulation bits, and 103, the byte before it, holds the heater, pump 2 and water
            // circulation 2 bits.
            SetLEDForWarning(data[displayPointer], 0x10, imgWarnTemperSensor);
            SetLEDForWarning(data[displayPointer], 0x40, imgWarnPump);
            SetLEDForWarning(data[displayPointer], 0x80, imgWarnWaterCirculation);
            SetLEDForWarning(data[displayPointer - 1], 0x01, imgWarnHeater);
            SetLEDForWarning(data[displayPointer - 1], 0x02, imgWarnPump2);
            SetLEDForWarning(data[displayPointer - 1], 0x04, imgWarnWaterCirculation2);
            
            displayPointer = 108;
            // Output byte 108 has one bit per output LED: pump, heaters 1 to 4, and pump 2 at
            // 0x40.
            SetLEDForSystem(data[displayPointer], 0x01, imgOutputPump);
            SetLEDForSystem(data[displayPointer], 0x02, imgOutputHeater1);
            SetLEDForSystem(data[displayPointer], 0x04, imgOutputHeater2);
            SetLEDForSystem(data[displayPointer], 0x08, imgOutputHeater3);
            SetLEDForSystem(data[displayPointer], 0x10, imgOutputHeater4);
            SetLEDForSystem(data[displayPointer], 0x40, imgOutputPump2);
            #endregion
                       
            displayPointer = 126;
            #region Temperature

            // Current temperature at offset 126, in the same signed tenths as the set point; the
            // scaled value is both shown and sent to the chart.
            tempArr2[0] = data[displayPointer];
            tempArr2[1] = data[displayPointer - 1];
            tempShort = BitConverter.ToInt16(tempArr2, 0);

            tempDouble = (double)tempShort * 0.1;
            displayStr = tempDouble.ToString() + "℃";
            UpdateTextBlock(curTemper, displayStr);

            // Only queues the chart update, so UpdateUI returns before the point is added.
            this.UpdateRealtimeGraph(tempDouble);
            #endregion
        }

        private delegate void ResizeMainValuePanelDelegate(bool bShow);
        private delegate void ShowDefrostEndingSetupTemperDelegate(bool bShow);
        private delegate void ShowDefrostSensorTemperDelegate(bool bShow);

        /// <summary>
        /// Delegate used to marshal the chart update onto the plotter's dispatcher.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value);
        private void UpdateRealtimeGraph(double value)
        {
            // BeginInvoke queues the call on the thread that owns the plotter, so UpdateUI may be
            // called from another thread while the collection is only changed through that
            // dispatcher; queued calls run in order.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value);
        }
        /// <summary>
        /// Keeps the collection a sliding window of RealtimeGraphWidth minutes whose points have
        /// strictly increasing times.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value)
        {
            // now is read once so the appended point and the duplicate check use the same time;
            // the trimming loop reads the clock again on each pass.
            DateTime now = DateTime.Now;

            try
            {
                // Removes points from the front while the oldest is older than the window.
                // Example: a width of 5 gives 300 s, so a point 330 s old is removed and one 150 s
                // old ends the loop; this front-only trim relies on the time order kept below.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        // {min}(분)단위 넓이만큼만 남도록
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    // A sample whose time is not later than the last point is dropped, so two
                    // samples in the same clock tick add one point and X values never go
                    // backwards.
                    if (now <= lastItem.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value });
            }
            catch (Exception ex)
            {
                // Any exception is logged with its stack trace and that sample is lost; nothing is
                // rethrown to the dispatcher.
                Logging.PrintLog("DV_UCDWTankControlV101::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #endregion        

        #region Event Handlers

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The 10 matches the tenths scaling UpdateUI applies to this field, and -20.0 and 80.0
            // are the same limits the range text shows.
            this.SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 0x00C9, 10, "범위:-20.0~80.0℃", -20.0, 80.0);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Same tenths scaling as the set point; the limits 0.2 and 9.9 match the range text.
            this.SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 0x00CA, 10, "범위:0.2~9.9℃", 0.2, 9.9);
        }

        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {            
            // The last argument is true when recent_data at 0x10 is zero, the zero that UpdateUI
            // shows as unused; the 0 and unused text passed before it pair with that state.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 0x00D8, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[0x10] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {            
            // Same pattern as outage recovery, checking recent_data at 0x11 for the unused state.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 0x00D9, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[0x11] == 0);
        }

        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration goes through ParameterSetupControllerValue with the controller passed
            // in; tenths scaling again, limits -9.9 to 9.9.
            this.ParameterSetupControllerValue(this.controller, Res2Str("temper_cal"), txtSetupTemperCal.Text, "℃", 0x00D2, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Scale 1 because UpdateUI shows the heating delay as whole seconds; 01 is just 1.
            this.ParameterSetupControllerValue(this.controller, "난방지연", txtSetupHeatingDelay.Text, Res2Str("sec"), 0x00CB, 1, "범위:1~240초", 01, 240);
        }

        private void btnSetupSensorSensitivity_Click(object sender, RoutedEventArgs e)
        {
            // List values 0 to 2 are the codes UpdateUI maps to 32, 64 and 128; the current
            // selection comes from recent_data[28].
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();

            list.Add(0, "32회");
            list.Add(1, "64회");
            list.Add(2, "128회");

            this.SetupControllerListValue("센서감도", this.controller.recent_data[28], 0xE4, true, list);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();

            // Value 0 is labelled unused, matching UpdateUI's zero case for the step count; the
            // current value comes from recent_data[38].
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));

            this.SetupControllerListValue(Res2Str("heating_step"), this.controller.recent_data[38], 0xEE, true, list);
        }

        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();

            // Values 0 and 1 match the codes UpdateUI maps to the sequential and runtime texts;
            // the current value comes from recent_data[37].
            list.Add(0, Res2Str("sequencial"));
            list.Add(1, Res2Str("runtime"));

            this.SetupControllerListValue(Res2Str("heating_shift"), this.controller.recent_data[37], 0xED, true, list);
        }
                
        private void btnSetupAlarmPump_Click(object sender, RoutedEventArgs e)
        {            
            // The eight input-time handlers differ only in title, target text, the code passed and
            // the recent_data index checked for zero, which runs from 0x13 to 0x1A in the same
            // contact order UpdateUI uses.
            this.SetupControllerValue_SingleMatchedValue("펌프입력시간", txtSetupAlarmPump.Text, Res2Str("sec"), 0xDB, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[0x13] == 0);
        }

        private void btnSetupAlarmWaterFlow_Click(object sender, RoutedEventArgs e)
        {            
            this.SetupControllerValue_SingleMatchedValue("물흐름입력시간", txtSetupAlarmWaterFlow.Text, Res2Str("sec"), 0xDC, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[0x14] == 0);
        }

        private void btnSetupAlarmPumpRun_Click(object sender, RoutedEventArgs e)
        {            
            this.SetupControllerValue_SingleMatchedValue("펌프기동입력시간", txtSetupAlarmPumpRun.Text, Res2Str("sec"), 0xDD, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[0x15] == 0);
        }

        private void btnSetupAlarmHeater_Click(object sender, RoutedEventArgs e)
        {            
            this.SetupControllerValue_SingleMatchedValue("히터입력시간", txtSetupAlarmHeater.Text, Res2Str("sec"), 0xDE, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[0x16] == 0);
        }

        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {            
            this.SetupControllerValue_SingleMatchedValue("리모트입력시간", txtSetupAlarmRemote.Text, Res2Str("sec"), 0xDF, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[0x17] == 0);
        }

        private void btnSetupAlarmPump2_Click(object sender, RoutedEventArgs e)
        {            
            this.SetupControllerValue_SingleMatchedValue("펌프2입력시간", txtSetupAlarmPump2.Text, Res2Str("sec"), 0xE0, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[0x18] == 0);
        }

        private void btnSetupAlarmWaterFlow2_Click(object sender, RoutedEventArgs e)
        {            
            this.SetupControllerValue_SingleMatchedValue("물흐름2입력시간", txtSetupAlarmWaterFlow2.Text, Res2Str("sec"), 0xE1, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[0x19] == 0);
        }

        private void btnSetupAlarmPump2Run_Click(object sender, RoutedEventArgs e)
        {            
            this.SetupControllerValue_SingleMatchedValue("펌프2기동입력시간", txtSetupAlarmPump2Run.Text, Res2Str("sec"), 0xE2, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[0x1A] == 0);
        }



        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Stops before recent_data is read when the view was built without a controller,
            // showing a localized error instead.
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Passes recent_data[0x31] widened to ushort as the current value and 0x01 as the last
            // argument to the base power helper.
            this.SetupChangePowerValue(0x00F9, (ushort)this.controller.recent_data[0x31], 0x01);
        }
        #endregion // Event Handlers

        #region Initialize UI

        /// <summary>
        /// Passes a zero state and zero mask to the power image and every LED, and empties each
        /// text block UpdateUI writes; the chart points in rtgraph_col1 are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);          
            SetLEDForSystem(0, 0, imgSystemPump);
            SetLEDForSystem(0, 0, imgSystemPump2);
            SetLEDForWarning(0, 0, imgWarnHeater);
            SetLEDForWarning(0, 0, imgWarnPump);
            SetLEDForWarning(0, 0, imgWarnPump2);
            SetLEDForWarning(0, 0, imgWarnTemperSensor);
            SetLEDForWarning(0, 0, imgWarnWaterCirculation);
            SetLEDForWarning(0, 0, imgWarnWaterCirculation2);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputHeater3);
            SetLEDForSystem(0, 0, imgOutputHeater4);
            SetLEDForSystem(0, 0, imgOutputPump);
            SetLEDForSystem(0, 0, imgOutputPump2);

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtPumpAccumTime, "");
            UpdateTextBlock(txtPump2AccumTime, "");
            
            UpdateTextBlock(txtHeaterContact, "");            
            UpdateTextBlock(txtPumpContact, "");            
            UpdateTextBlock(txtPump2Contact, "");            
            UpdateTextBlock(txtPumpRunContact, "");            
            UpdateTextBlock(txtPump2RunContact, "");            
            UpdateTextBlock(txtRemoteContact, "");            
            UpdateTextBlock(txtWaterFlowContact, "");            
            UpdateTextBlock(txtWaterFlow2Contact, "");
            
            UpdateTextBlock(txtSetupAlarmHeater, "");            
            UpdateTextBlock(txtSetupAlarmPump, "");            
            UpdateTextBlock(txtSetupAlarmPump2, "");            
            UpdateTextBlock(txtSetupAlarmPumpRun, "");            
            UpdateTextBlock(txtSetupAlarmPump2Run, "");            
            UpdateTextBlock(txtSetupAlarmRemote, "");            
            UpdateTextBlock(txtSetupAlarmWaterFlow, "");            
            UpdateTextBlock(txtSetupAlarmWaterFlow2, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");            
            UpdateTextBlock(txtSetupHeatingStep, "");            
            UpdateTextBlock(txtSetupHeatingSwitching, "");            
            UpdateTextBlock(txtSetupHeatingTolerance, "");            
            UpdateTextBlock(txtSetupPowerCutReturn, "");            
            UpdateTextBlock(txtSetupSensorSensitivity, "");            
            UpdateTextBlock(txtSetupStopDelay, "");            
            UpdateTextBlock(txtSetupTemper, "");            
            UpdateTextBlock(txtSetupTemperCal, "");
        }

        #endregion // Initialize UI
    }
}
