/*
 * Shows and edits the state of one controller: incoming byte frames go to a model resource, four
 * sensor temperatures from it are drawn as live lines, and button handlers open setup dialogs that
 * write single registers, register pairs or single bits. UpdateUI parses a frame through the
 * model, then queues the four readings onto the plotter's dispatcher. There, old points are
 * trimmed from the front of each series and a new point is added at the back. The four series are
 * trimmed with one time threshold and extended together, so they keep the same counts and
 * timestamps. Handlers read current values from controller.recent_data, whose index is the
 * register address minus 200 in every pair shown; for example, address 257 is read from
 * recent_data[57].
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using XProtocol.SetupWindows;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using XProtocol.DetailView.Models;


namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_BraraNiaV110.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_BraraNiaV110 : BaseDetailView
    {

        /// <summary>
        /// One series per sensor, in the same order as the graph lines added in Init. Items are
        /// appended with rising timestamps, so index 0 is the oldest point and the last index is
        /// the newest; the trimming and duplicate check both depend on this order.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1; 
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;


        /// <summary>
        /// Line colors, where index i colors the series for sensor i+1. They are set once in Init,
        /// before the graphs are added.
        /// </summary>
        Color[] rt_colors = null;

        /// <summary>
        /// Matches the signature of UpdateRealtimeGraphCall, so the four readings can be passed as
        /// separate arguments through Dispatcher.BeginInvoke.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1,double value2, double value3, double value4);

        /// <summary>
        /// Taken from the control's XAML resources in Init rather than created here. It stays null
        /// until Init runs, and UpdateUI and InitializeUI both use it without a null check.
        /// </summary>
        private DV_BraraNiaV110Model model = null;

        /// <summary>
        /// Used when no controller is supplied. controller stays unset, so Init skips naming the
        /// model, and handlers that read controller.recent_data need a controller before they are
        /// used.
        /// </summary>
        public DV_BraraNiaV110()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is assigned before Init runs, because Init reads controller.Name to label
        /// the model.
        /// </summary>
        public DV_BraraNiaV110(Common.Controller ctrl)
        {
            InitializeComponent();
            this.controller = ctrl;
            Init();
        }

        /// <summary>
        /// Runs after InitializeComponent, since it reads the "model" resource and the
        /// realtimePlotter element that the XAML creates. If the resource is missing or of another
        /// type, model is null, and the next access to it throws.
        /// </summary>
        void Init()
        {
            model = Resources["model"] as DV_BraraNiaV110Model;
            if (controller != null)
                model.ControllerName = controller.Name;

            
            // Four colors, one for each sensor series added below.
            rt_colors = new Color[4];
            rt_colors[0] = Color.FromRgb(255, 161, 0); //color[0] is orange
            rt_colors[1] = Color.FromRgb(75, 250, 6); //color[1] is green
            rt_colors[2] = Color.FromRgb(255, 3, 199); // color[2] is magenta
            rt_colors[3] = Color.FromRgb(3, 15, 255); // color[3] blue

            // The collections are created before AddLineGraph, because each data source wraps the
            // exact collection instance that UpdateRealtimeGraphCall later appends to and trims.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("number1_sensor_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("number2_sensor_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("number3_sensor_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("number4_sensor_temp"));
        }

       
        /// <summary>
        /// Builds a chart source over the given collection. X is the item's date converted through
        /// dateAxis, so points sit on the time axis, and Y is the item's Rate, the raw temperature
        /// value. The collection is wrapped rather than copied, so later changes to it are what the
        /// chart reads.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }


        /// <summary>
        /// model.Update runs first so the four temperature properties hold the values from this
        /// frame when they are read for the graph.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);
            UpdateRealtimeGraph(model.Num1Sensortemp, model.Num2Sensortemp, model.Num3Sensortemp, model.Num4Sensortemp);
        }

        /// <summary>
        /// Posts the drawing work to the plotter's dispatcher and returns without waiting. The
        /// collections bound to the chart are then only changed on that dispatcher's thread, and
        /// the four values are captured now, at call time.
        /// </summary>
        void UpdateRealtimeGraph(double value1, double value2, double value3, double value4)
        {
            realtimePlotter.Dispatcher.BeginInvoke(
                new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4);
        }

        /// <summary>
        /// Removes points from the front while they are older than the configured width.
        /// RealtimeGraphWidth is treated as minutes and multiplied by 60 to get seconds. Example:
        /// with a width of 10, the cutoff is 600 seconds, so a first point 601 seconds old is
        /// removed and the next one is checked, while a point 599 seconds old stops the loop. Since
        /// points are in time order, the first point that is young enough ends the trim. An empty
        /// collection exits at once.
        /// </summary>
        void RemoveExpiredDataInChart(ObservableCollection<RealtimeGraphItem> col)
        {
            while (true)
            {
                if (col.Count > 0)
                {
                    RealtimeGraphItem item = col[0];//0 is oldest
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        col.RemoveAt(0);
                    else
                        break;
                }
                else break;
            }
        }


        /// <summary>
        /// Runs on the plotter's dispatcher. It takes one timestamp for all four points, so every
        /// series gets the same x value for this update.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4)
        {

            // Read once, so the expiry check, the duplicate check and all four new points use the
            // same instant.
            DateTime cal_d = System.DateTime.Now;

            try
            {
                // Trimming happens before the newest-point check, so an expired last point is
                // removed first, and then the Count test sees the series as empty.
                RemoveExpiredDataInChart(rtgraph_col1);
                RemoveExpiredDataInChart(rtgraph_col2);
                RemoveExpiredDataInChart(rtgraph_col3);
                RemoveExpiredDataInChart(rtgraph_col4);


                // Only series 1 is checked, because all four are appended and trimmed in lockstep.
                // A timestamp equal to or earlier than the newest one is dropped for all four,
                // which keeps x values strictly increasing even when the clock repeats a value or
                // steps back.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastItem = rtgraph_col1[rtgraph_col1.Count - 1];//the last is newest
                    if (cal_d <= lastItem.Date)
                        return;
                }

                // Appended at the end to keep the oldest-first order that RemoveExpiredDataInChart
                // and the duplicate check rely on.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = cal_d, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = cal_d, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = cal_d, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = cal_d, Rate = value4 });
            }
            catch (Exception ex)
            {
                // Any failure while trimming or appending is logged with its stack trace and
                // swallowed, so the update is lost, but the dispatcher keeps running.
                Util.Logging.PrintLog("DV_FanControlController_V100::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }



        static Func<RealtimeGraphItem, double> mw = (RealtimeGraphItem ci) =>
        {
            double value = ci.Rate;
            return (double)value;
        };


        /// <summary>
        /// This is the only handler shown that checks for a missing controller before reading
        /// recent_data. It writes address 252, using the current value from recent_data[52].
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(252, (ushort)controller.recent_data[52], 2, 1);
        }

        /// <summary>
        /// Resets the view's state by delegating to the model; no graph data is cleared here.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        #region Control

        /// <summary>
        /// Returns true, after telling the user, when the controller is running, and returns false
        /// otherwise. It reads controller.IsRunning directly, so it needs a non-null controller.
        /// </summary>
        public bool ControllerOnCantChangeValue()
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return true;
            }
            return false;
        }




 
        /// <summary>
        /// Offers five operating modes with codes 0 to 4 for address 253. The current code comes
        /// from recent_data[53] and is passed so the dialog can show it.
        /// </summary>
        private void btnOpmode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("auto"));
            items.Add(1, Res2Str("manual_1step"));
            items.Add(2, Res2Str("manual_2step"));
            items.Add(3, Res2Str("manual_3step"));
            items.Add(4, Res2Str("manual_4step"));
            SetupControllerListValue2(sender, controller.recent_data[53], 253, true, items);
        }

        private void btnHighhumidmodesetting_Click(object sender, RoutedEventArgs e)
        {
            // Range text with one decimal place goes with a fourth argument of 10. This pattern
            // holds throughout the file, where whole-number ranges use 1.
            SetupControllerValue(sender, "%", 254, 10, Range2Str("0~100.0", "%"), 0, 100.0);
        }

        private void btnHighhumidmodedev_Click(object sender, RoutedEventArgs e)
        {
            // Same form as the setting above, at address 255, with a narrower 0.1 to 5.0 range.
            SetupControllerValue(sender, "%", 255, 10, Range2Str("0.1~5.0", "%"), 0.1, 5.0);
        }


        private void btnOutagerecovery_Click(object sender, RoutedEventArgs e)
        {
            // The value 0 is paired with the "unused" label, and the last argument tells whether
            // recent_data[57] currently equals 0. Addresses 257, 259, 260 and 261 use the same
            // form, each reading recent_data at the address minus 200.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 257, 1, String.Format("{0} :0~250"+Res2Str("sec"), Res2Str("range")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        private void btnModedelay_Click(object sender, RoutedEventArgs e)
        {
            // Address 259, current value recent_data[59], with the same 0 to 250 second range and
            // "unused" pairing for 0.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 259, 1, String.Format("{0} :0~250" + Res2Str("sec"), Res2Str("range")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[59] == 0);
        }

        private void btnECFandelay_Click(object sender, RoutedEventArgs e)
        {
            // Address 260, read from recent_data[60], with the same form as the other delay
            // settings.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 260, 1, String.Format("{0} :0~250" + Res2Str("sec"), Res2Str("range")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[60] == 0);
        }

        private void btnOAFandelay_Click(object sender, RoutedEventArgs e)
        {
            // Address 261, read from recent_data[61], with the same form as the other delay
            // settings.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 261, 1, String.Format("{0} :0~250" + Res2Str("sec"), Res2Str("range")), 0, 250, true, 0, Res2Str("unused"), controller.recent_data[61] == 0);
        }


        private void btnAutoModeset_Click(object sender, RoutedEventArgs e)
        {
            // Address 262 takes a signed temperature from -30.0 to 30.0, with the one-decimal
            // scale of 10.
            SetupControllerValue(sender, "℃", 262, 10, Range2Str("-30.0~30.0","℃"), -30, 30);
        }

        private void btnAutoModedev_Click(object sender, RoutedEventArgs e)
        {
            // Address 263 takes a deviation from 0.1 to 9.9, so it cannot be zero or negative.
            SetupControllerValue(sender, "℃", 263, 10, Range2Str("0.1~9.9","℃"), 0.1, 9.9);
        }

        
      

        private void btnOutairoperattemp_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : -30.0~30.0℃", Res2Str("range"));
            // Uses the ParameterSetupControllerValue entry point rather than SetupControllerValue,
            // with the same address, scale and range style.
            ParameterSetupControllerValue(sender, "℃", 269, 10, message, -30, 30);
        }

        private void btnOutairoperatdev_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : 0.1~9.9℃", Res2Str("range"));
            // Address 270 has the same 0.1 to 9.9 deviation range as address 263.
            ParameterSetupControllerValue(sender, "℃", 270, 10, message, 0.1, 9.9);
        }






        

        private void btnDIblackout_Click(object sender, RoutedEventArgs e)
        {
            //1
            UInt16 addr = 271;
            // All these handlers target address 271 and pass a one-bit mask both as the bit to
            // change and as its value. The labels choose between the N.C and N.O meanings of that
            // bit. The shown masks cover bits 0, 1, 2 and 4 to 11.
            UInt16 bitpos = (UInt16)(0x0001 << 0);
            SettingBitValue3(sender, addr, bitpos, bitpos, "N.C", "N.O");
        }

        private void btnDIfire_Click(object sender, RoutedEventArgs e)
        {
            //2
            UInt16 addr = 271;
            UInt16 bitpos = (UInt16)(0x0001 << 1);
            SettingBitValue3(sender, addr, bitpos, bitpos, "N.C", "N.O");
        }

        private void btnDIremotestop_Click(object sender, RoutedEventArgs e)
        {
            //3
            UInt16 addr = 271;
            UInt16 bitpos = (UInt16)(0x0001 << 2);
            SettingBitValue3(sender, addr, bitpos, bitpos, "N.C", "N.O");
        }

        private void btnDIOAFan1_1_Click(object sender, RoutedEventArgs e)
        {
            //5
            UInt16 addr = 271;
            // A shift of 4 gives mask 0x0010, or 16. From here on, the bit index is one less than
            // the numbered comment above it.
            UInt16 bitpos = (UInt16)(0x0001 << 4);
            SettingBitValue3(sender, addr, bitpos, bitpos, "N.C", "N.O");
        }

        private void btnDIOAFan2_1_Click(object sender, RoutedEventArgs e)
        {
            //6
            UInt16 addr = 271;
            UInt16 bitpos = (UInt16)(0x0001 << 5);
            SettingBitValue3(sender, addr, bitpos, bitpos, "N.C", "N.O");
        }

        private void btnDIOAFan3_1_Click(object sender, RoutedEventArgs e)
        {
            //7
            UInt16 addr = 271;
            UInt16 bitpos = (UInt16)(0x0001 << 6);
            SettingBitValue3(sender, addr, bitpos, bitpos, "N.C", "N.O");
        }

        private void btnDIOAFan4_1_Click(object sender, RoutedEventArgs e)
        {
            //8
            UInt16 addr = 271;
            UInt16 bitpos = (UInt16)(0x0001 << 7);
            SettingBitValue3(sender, addr, bitpos, bitpos, "N.C", "N.O");
        }

        private void btnDIOAFan1_2_Click(object sender, RoutedEventArgs e)
        {
            //9
            UInt16 addr = 271;
            // Bit 8 gives mask 0x0100, or 256, which is in the high byte of the 16-bit word.
            UInt16 bitpos = (UInt16)(0x0001 << 8);
            SettingBitValue3(sender, addr, bitpos, bitpos, "N.C", "N.O");
        }

        private void btnDIOAFan2_2_Click(object sender, RoutedEventArgs e)
        {
            //10
            UInt16 addr = 271;
            UInt16 bitpos = (UInt16)(0x0001 << 9);
            SettingBitValue3(sender, addr, bitpos, bitpos, "N.C", "N.O");
        }

        private void btnDIOAFan3_2_Click(object sender, RoutedEventArgs e)
        {
            //11
            UInt16 addr = 271;
            UInt16 bitpos = (UInt16)(0x0001 << 10);
            SettingBitValue3(sender, addr, bitpos, bitpos, "N.C", "N.O");
        }

        private void btnDIOAFan4_2_Click(object sender, RoutedEventArgs e)
        {
            //12
            UInt16 addr = 271;
            UInt16 bitpos = (UInt16)(0x0001 << 11);
            // Bit 11 gives mask 0x0800, or 2048, the highest bit set at address 271.
            SettingBitValue3(sender, addr, bitpos, bitpos, "N.C", "N.O");
        }

        private void btnDITimeblackout_Click(object sender, RoutedEventArgs e)
        {
            // The time settings follow the bit layout at address 271: the address is 272 plus the
            // bit index. For example, bit 0 maps to address 272, bit 4 to 276 and bit 11 to 283,
            // so 275 has no handler, just as bit 3 has none.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 272, 1, String.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600,true,0,Res2Str("unused"), controller.recent_data[72] == 0);
        }

        private void btnDITimefire_Click(object sender, RoutedEventArgs e)
        {
            // Address 273 goes with bit 1 at address 271. It reads recent_data[73] to decide
            // whether the "unused" value 0 is current.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 273, 1, String.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[73] == 0);
        }

        private void btnDITimeremotestop_Click(object sender, RoutedEventArgs e)
        {
            // Address 274 goes with bit 2 at address 271, with the same 0 to 600 second range.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 274, 1, String.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[74] == 0);
        }

        private void btnDITimeOAFan1_1_Click(object sender, RoutedEventArgs e)
        {
            // Address 276 goes with bit 4 at address 271. The current value is recent_data[76].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 276, 1, String.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[76] == 0);
        }

        private void btnDITimeOAFan2_1_Click(object sender, RoutedEventArgs e)
        {
            // Address 277 goes with bit 5 at address 271.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 277, 1, String.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[77] == 0);
        }

        private void btnDITimeOAFan3_1_Click(object sender, RoutedEventArgs e)
        {
            // Address 278 goes with bit 6 at address 271.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 278, 1, String.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[78] == 0);
        }

        private void btnDITimeOAFan4_1_Click(object sender, RoutedEventArgs e)
        {
            // Address 279 goes with bit 7 at address 271.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 279, 1, String.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[79] == 0);
        }

        private void btnDITimeOAFan1_2_Click(object sender, RoutedEventArgs e)
        {
            // Address 280 goes with bit 8 at address 271.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 280, 1, String.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[80] == 0);
        }

        private void btnDITimeOAFan2_2_Click(object sender, RoutedEventArgs e)
        {
            // Address 281 goes with bit 9 at address 271.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 281, 1, String.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[81] == 0);
        }

        private void btnDITimeOAFan3_2_Click(object sender, RoutedEventArgs e)
        {
            // Address 282 goes with bit 10 at address 271.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 282, 1, String.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[82] == 0);
        }

        private void btnDITimeOAFan4_2_Click(object sender, RoutedEventArgs e)
        {
            // Address 283 goes with bit 11 at address 271, the last of the time settings.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 283, 1, String.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[83] == 0);
        }

        //set control
        private void btnLowtempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The temperature alarms pair "unused" with -201 instead of 0, because 0 lies inside
            // the accepted -20 to 80 range. The last argument compares recent_data[84] with that
            // same -201.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 284, 10, String.Format("{0} :-20.0~80.0℃", Res2Str("range")), -20, 80, true, -201, Res2Str("unused"), controller.recent_data[84] == -201);
        }

        private void btnHightempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Same form as the low alarm, at address 285, read from recent_data[85], again using
            // -201 for "unused".
            SetupControllerValue_SingleMatchedValue(sender, "℃", 285, 10, String.Format("{0} :-20.0~80.0℃", Res2Str("range")), -20, 80, true, -201, Res2Str("unused"), controller.recent_data[85] == -201);
        }

        private void btnLowhumiAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The humidity alarms keep 0 as the "unused" value, because their comparison with
            // recent_data[86] and [87] tests for 0.
            SetupControllerValue_SingleMatchedValue(sender, "%", 286, 10, String.Format("{0} :0~90.0%", Res2Str("range")), 0, 90, true, 0, Res2Str("unused"), controller.recent_data[86] == 0);
        }

        private void btnHighhumiAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Address 287 uses the same 0 to 90.0 percent range and the same 0 pairing for
            // "unused".
            SetupControllerValue_SingleMatchedValue(sender, "%", 287, 10, String.Format("{0} :0~90.0%", Res2Str("range")), 0, 90, true, 0, Res2Str("unused"), controller.recent_data[87] == 0);
        }


        private void btnAI1enable_Click(object sender, RoutedEventArgs e)
        {
            // Bit 0 of address 288, mask 1, chooses between the localized "used" and "unused"
            // labels rather than N.C and N.O.
            UInt16 addr = 288;
            UInt16 bitpos = (UInt16)(0x0001 << 0);
            SettingBitValue3(sender, addr, bitpos, bitpos,Res2Str("used"),Res2Str("unused"));
        }

        private void btnAI1cal_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            // A signed offset from -9.9 to 9.9 at address 289, using scale 10 like the other
            // one-decimal values.
            ParameterSetupControllerValue(sender, "℃", 289, 10, message, -9.9, 9.9);
        }

        private void btnControlsensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("number1_sensor"));
            items.Add(1, Res2Str("number2_sensor"));
            items.Add(2, Res2Str("number3_sensor"));
            items.Add(3, Res2Str("number4_sensor"));
            items.Add(4, Res2Str("avg"));

            // Codes 0 to 3 select a single sensor and code 4 selects the average. This handler
            // uses SetupControllerListValue, not the "2" variant, with the current code read from
            // recent_data[97].
            SetupControllerListValue(sender, controller.recent_data[97], 297, true, items);
        }

        private void btnNumber1sensortempcor_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            // The sensor corrections are not at one run of addresses: sensors 1 and 2 use 298 to
            // 301, and sensors 3 and 4 use 357 to 360. Each sensor has its temperature correction
            // first and its humidity correction at the next address.
            ParameterSetupControllerValue(sender, "℃", 298, 10, message, -9.9, 9.9);
        }

        private void btnNumber1sensorhumicor_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : -9.9~9.9%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 299, 10, message, -9.9, 9.9);
        }

        private void btnNumber2sensortempcor_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 300, 10, message, -9.9, 9.9);
        }

        private void btnNumber2sensorhumicor_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : -9.9~9.9%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 301, 10, message, -9.9, 9.9);
        }

        
        private void btnNumber3sensortempcor_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            // Address 357 is sensor 3's temperature correction. This is where the second block of
            // correction addresses starts.
            ParameterSetupControllerValue(sender, "℃", 357, 10, message, -9.9, 9.9);
        }

        private void btnNumber3sensorhumicor_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : -9.9~9.9%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 358, 10, message, -9.9, 9.9);
        }

        private void btnNumber4sensortempcor_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 359, 10, message, -9.9, 9.9);
        }

        private void btnNumber4sensorhumicor_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : -9.9~9.9%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 360, 10, message, -9.9, 9.9);
        }
        
        private void btnAO1Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "ECFAN1");
            items.Add(2, "ECFAN2");
            items.Add(3, "ECFAN3");
            items.Add(4, "ECFAN4");
            // This overload gets two current values and two consecutive addresses, 316 and 317,
            // read from recent_data[116] and [117]. The other output-type handlers move up in
            // pairs: 318/319, 320/321 and 322/323.
            SetupControllerListValue2(sender, controller.recent_data[116], 316, controller.recent_data[117], 317, true, items);
        }

        private void btnAO3Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "ECFAN1");
            items.Add(2, "ECFAN2");
            items.Add(3, "ECFAN3");
            items.Add(4, "ECFAN4");
            SetupControllerListValue2(sender, controller.recent_data[118], 318, controller.recent_data[119], 319, true, items);
        }

        private void btnAO5Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "ECFAN1");
            items.Add(2, "ECFAN2");
            items.Add(3, "ECFAN3");
            items.Add(4, "ECFAN4");
            SetupControllerListValue2(sender, controller.recent_data[120], 320, controller.recent_data[121], 321, true, items);
        }

        private void btnAO7Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "ECFAN1");
            items.Add(2, "ECFAN2");
            items.Add(3, "ECFAN3");
            items.Add(4, "ECFAN4");
            SetupControllerListValue2(sender, controller.recent_data[122], 322, controller.recent_data[123], 323, true, items);
        }

        private void btnAO1cal_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : -10~10%", Res2Str("range"));
            // The output calibrations use scale 1, so the -10 to 10 percent range is in whole
            // steps. Addresses 324 to 331 run in order for outputs 1 to 8.
            ParameterSetupControllerValue(sender, "%", 324, 1, message, -10, 10);
        }

        private void btnAO2cal_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : -10~10%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 325, 1, message, -10, 10);
        }

        private void btnAO3cal_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : -10~10%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 326, 1, message, -10, 10);
        }

        private void btnAO4cal_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : -10~10%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 327, 1, message, -10, 10);
        }

        private void btnAO5cal_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : -10~10%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 328, 1, message, -10, 10);
        }

        private void btnAO6cal_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : -10~10%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 329, 1, message, -10, 10);
        }

        private void btnAO7cal_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : -10~10%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 330, 1, message, -10, 10);
        }

        private void btnAO8cal_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : -10~10%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 331, 1, message, -10, 10);
        }

        private void btnAO1acc_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : 0.0~20.0"+Res2Str("sec"), Res2Str("range"));
            // The ramp times at addresses 333 to 340 go from 0.0 to 20.0 seconds with scale 10.
            // The unit label is localized through Res2Str("sec").
            ParameterSetupControllerValue(sender, Res2Str("sec"), 333, 10, message, 0, 20);
        }

        private void btnAO2acc_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : 0.0~20.0" + Res2Str("sec"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 334, 10, message, 0, 20);
        }

        private void btnAO3acc_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : 0.0~20.0" + Res2Str("sec"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 335, 10, message, 0, 20);
        }

        private void btnAO4acc_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : 0.0~20.0" + Res2Str("sec"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 336, 10, message, 0, 20);
        }

        private void btnAO5acc_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : 0.0~20.0" + Res2Str("sec"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 337, 10, message, 0, 20);
        }

        private void btnAO6acc_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : 0.0~20.0" + Res2Str("sec"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 338, 10, message, 0, 20);
        }

        private void btnAO7acc_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : 0.0~20.0" + Res2Str("sec"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 339, 10, message, 0, 20);
        }

        private void btnAO8acc_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : 0.0~20.0" + Res2Str("sec"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), 340, 10, message, 0, 20);
        }

        private void btnAO1lower_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : 0~100%", Res2Str("range"));
            // Lower limits go to consecutive address pairs, here 341 and 342, through
            // ParameterSetupControllerValue2, with whole-percent steps from 0 to 100. The pairs
            // run 341/342 up to 347/348 for the lower limits.
            ParameterSetupControllerValue2(sender,"%",341, 342, 1, message, 0, 100);
        }

        private void btnA3lower_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : 0~100%", Res2Str("range"));
            // The handler name says A3, but it takes the second lower-limit pair, 343/344, in the
            // same sequence as the others.
            ParameterSetupControllerValue2(sender, "%", 343, 344, 1, message, 0, 100);
        }

        private void btnAO5lower_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue2(sender, "%", 345, 346, 1, message, 0, 100);
        }

        private void btnAO7lower_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue2(sender, "%", 347, 348, 1, message, 0, 100);
        }

        private void btnAO1upper_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : 0~100%", Res2Str("range"));
            // Upper limits continue the same pairing after the lower limits, from 349/350 up to
            // 355/356.
            ParameterSetupControllerValue2(sender, "%", 349, 350, 1, message, 0, 100);
        }

        private void btnAO3upper_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue2(sender, "%", 351, 352, 1, message, 0, 100);
        }

        private void btnAO5upper_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue2(sender, "%", 353, 354, 1, message, 0, 100);
        }

        private void btnAO7upper_Click(object sender, RoutedEventArgs e)
        {
            string message = String.Format("{0} : 0~100%", Res2Str("range"));
            // The last upper-limit pair, 355/356, ends right before address 357, where the sensor
            // 3 and 4 corrections begin.
            ParameterSetupControllerValue2(sender, "%", 355, 356, 1, message, 0, 100);
        }
     
      
        


        #endregion
    }
}
