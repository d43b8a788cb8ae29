/*
 * Shows the live state of a pump controller from a raw status frame and lets the user send new
 * setup values to it. UpdateUI decodes bit flags and big-endian 16-bit fields from the frame into
 * animations, LEDs and temperature or time text. It then pushes the current temperature into a
 * rolling time-series chart. The chart's point collection, created in Init, is changed only on the
 * plotter's dispatcher, which drops points older than the configured window and appends the new
 * one. Button and power-image handlers forward setup requests through base-class helpers, and
 * InitializeUI blanks every indicator and text field.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_PumpControllerV10.xaml
    /// </summary>
    public partial class DV_PumpControllerV10 : BaseDetailView
    {
        /// <summary>
        /// Points of the current-temperature line, kept oldest-first with strictly increasing Date
        /// by UpdateRealtimeGraphCall; the trimming loop relies on that order.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Leaves controller unset, so UpdateUI returns without drawing until a controller is
        /// assigned.
        /// </summary>
        public DV_PumpControllerV10()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Sets the header text and controller before Init.
        /// </summary>
        public DV_PumpControllerV10(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            this.controller = ctrl;
            Init();
        }

        private void Init()
        {
            Color[] maker_colors = {Color.FromRgb(255, 161, 0)};
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

            // One orange line, 2 units thick, labelled with the localized temperature string and
            // bound to rtgraph_col1, the collection that UpdateRealtimeGraphCall later fills.
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col1),
                maker_colors[0],
                2,
                Res2Str("temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            // X is the item's time converted by the date axis into the plotter's numeric
            // coordinate, so points line up with the axis labels; Y is the stored temperature.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }
        public override void UpdateUI(Byte[] data)
        {
            // The frame must hold at least 21 bytes; only null and empty frames are rejected here.
            if (data == null) return;
            if (data.Length == 0) return;
            if (controller == null) return;

            // Scratch buffer for 16-bit fields, which arrive high byte first; the two bytes are
            // swapped into it because BitConverter reads in the machine's byte order,
            // little-endian on x86/x64.
            byte[] tmpByte = new byte[2];

            // update experiment pipe
            if ((data[16] & 2) > 0)
            {
                // Bit 2 of status byte 16 drives both the pipe and circulating-pump animations
                // together.
                UpdateAnimation(ani, "Pipe", true);
                UpdateAnimation(ani, "CirculatingPump", true);
            }
            else
            {
                UpdateAnimation(ani, "Pipe", false);
                UpdateAnimation(ani, "CirculatingPump", false);
            }

            // The defrost tank animates when any of bits 4, 8 or 16 is set, the same bits that
            // light the three heater LEDs below.
            if ((data[16] & 4) > 0 || (data[16] & 8) > 0 || (data[16] & 16) > 0)
                UpdateAnimation(ani, "DefrostWaterTank", true);
            else
                UpdateAnimation(ani, "DefrostWaterTank", false);

            // Bit 1 of byte 16 is the power state; bits 2 to 16 each map to one system LED.
            SetImagePowerButton(imgPower, data[16], 1);
            SetLEDForSystem(data[16], 2, imgSystemPump);
            SetLEDForSystem(data[16], 4, imgSystemHeater1);
            SetLEDForSystem(data[16], 8, imgSystemHeater2);
            SetLEDForSystem(data[16], 16, imgSystemHeater3);

            // Byte 18 carries the warning flags, one bit per warning LED.
            SetLEDForWarning(data[18], 1, imgWarnTemperSensor);
            SetLEDForWarning(data[18], 2, imgWarnFan);
            SetLEDForWarning(data[18], 4, imgWarnComp1);
            SetLEDForWarning(data[18], 8, imgWarnComp2);

            tmpByte[0] = data[4];
            tmpByte[1] = data[3];
            // Signed, so negative setpoints decode: bytes 3,4 = 0xFF,0x38 give -200, shown as
            // -20℃; 0x00,0xFA give 250, shown as 25℃ since default formatting drops the trailing
            // zero.
            Int16 ss = BitConverter.ToInt16(tmpByte, 0);
            double sd = ss * 0.1;

            string str = sd + "℃";
            UpdateTextBlock(txtSetupTemperMainPanel, str);
            UpdateTextBlock(txtSetupTemper, str);

            //cur
            tmpByte[0] = data[20];
            tmpByte[1] = data[19];
            // Current temperature from bytes 19-20, formatted with one decimal and kept in cd for
            // the chart.
            ss = BitConverter.ToInt16(tmpByte, 0);
            sd = ss * 0.1;

            double cd = sd;
            str = string.Format("{0:F1}℃", cd);
            UpdateTextBlock(txtCurTemperMainPanel, str);

            // data
            tmpByte[0] = data[6];
            tmpByte[1] = data[5];
            // Heating tolerance is unsigned and scaled by 0.1 like the setpoint.
            UInt16 hs = BitConverter.ToUInt16(tmpByte, 0);
            sd = hs * 0.1;

            str = sd + "℃";
            UpdateTextBlock(txtSetupHeatingTolerance, str);

            // data
            tmpByte[0] = data[8];
            tmpByte[1] = data[7];
            // Water-flow warning time is an unsigned raw count shown with the localized seconds
            // unit, with no scaling.
            hs = BitConverter.ToUInt16(tmpByte, 0);

            str = hs + Res2Str("sec");
            UpdateTextBlock(txtSetupWaterStreamWarning, str);

            // data

            tmpByte[0] = data[12];
            tmpByte[1] = data[11];
            // The calibration value is a single signed byte taken from byte 12 alone: 0xF6 reads
            // as -10 and shows as -1℃.
            sbyte sh = (sbyte)data[12];
            sd = sh * 0.1;

            str = sd + "℃";
            UpdateTextBlock(txtSetupTemperCal, str);

            // data
            tmpByte[0] = data[14];
            tmpByte[1] = data[13];
            // Step delay, unsigned seconds from bytes 13-14.
            hs = BitConverter.ToUInt16(tmpByte, 0);

            str = hs + Res2Str("sec");
            UpdateTextBlock(txtSetupStepDelay, str);
            
            // Plots the already-scaled current temperature after all text is updated.
            UpdateRealtimeGraph(cd);

        }
        #region realtime graph

        delegate void UpdateRealtimGraphDelegate(double value1);
        private void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke queues the change on the plotter's dispatcher and returns without
            // waiting, so the bound collection is edited only on that thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }
        private void UpdateRealtimeGraphCall(double value1)
        {
            // One timestamp, taken before trimming, serves both the ordering check and the new
            // point.
            DateTime tm = DateTime.Now;
            try
            {
                // Drops points from the front while they are older than the window; with
                // RealtimeGraphWidth 5, anything over 300 s old goes. It stops at the first recent
                // point, relying on oldest-first order, and also exits on an empty collection.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem rgi = rtgraph_col1[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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

                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Skips the sample if the clock has not moved past the last point, keeping
                    // dates strictly increasing.
                    if (tm <= rgi.Date) return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = tm, Rate = value1 });
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown; the sample is lost.
                Util.Logging.PrintLog("DV_PumpControllerV10::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #endregion realtime graph

        #region Setup Temp

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Each setup button passes a title, the shown text, a unit, a code, a factor, a range
            // hint and min/max limits to the base helper; the factor is 10 for fields shown at 0.1
            // resolution and 1 for whole seconds.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, "범위:-20~80℃", -20, 80);
        }

        

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 201, 10, "범위:0.2~9.9℃", 0.2, 9.9);
        }

        private void btnSetupWaterStreamWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("물흐름이상", txtSetupWaterStreamWarning.Text, Res2Str("sec"), 202, 1, "범위:1~360초", 1, 360);
        }

        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCal.Text, "℃", 204, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupStepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("스텝지연", txtSetupStepDelay.Text, Res2Str("sec"), 205, 1, "범위:1~240초", 1, 240);
        }
        #endregion Setup Temp

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Needs a controller, since the current value is read from element 6 of its
            // recent_data and cast to ushort.
            SetupChangePowerValue(206, (ushort)controller.recent_data[6], 1);
        }

        public override void InitializeUI()
        {
            // Returns every animation, indicator and text field to its blank state.
            RunAnimation(ani, false);
            SetImagePowerButton(imgPower, 0, 0);
            SetLEDForSystem(0, 0, imgSystemPump);
            SetLEDForSystem(0, 0, imgSystemHeater1);
            SetLEDForSystem(0, 0, imgSystemHeater2);
            SetLEDForSystem(0, 0, imgSystemHeater3);

            // Warning LEDs are cleared with the same helper as the system LEDs, passing zero
            // flags.
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnFan);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);

            // Empty strings clear both temperature readouts on the main panel and all five setup
            // values.
            UpdateTextBlock(txtSetupTemperMainPanel, "");
            UpdateTextBlock(txtCurTemperMainPanel, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupWaterStreamWarning, "");
            UpdateTextBlock(txtSetupTemperCal, "");
            UpdateTextBlock(txtSetupStepDelay, "");
        }
    }
}
