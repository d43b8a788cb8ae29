/*
 * A WPF detail view for one controller: each received packet goes to model.Update, and the model's
 * temperature and fan-output values are then plotted as two real-time line graphs. Graph updates
 * are queued onto the plotter's dispatcher, where points older than the configured graph width are
 * dropped before a new timestamped pair is appended. The click handlers read current values from
 * controller.recent_data and either open setup dialogs or write a register, passing a register
 * address, a multiplier and the allowed range. Init relies on InitializeComponent having run
 * first, because it reads the "model" resource and the plotter.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Util;
using Common;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_MultipurposeControllerJalbebexExFan_V120.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_MultipurposeControllerJalbebexExFan_V120 : BaseDetailView
    {
        /// <summary>
        /// Line colours for the two series; index 0 is temperature and index 1 is fan output,
        /// matching the order in which Init adds the graphs.
        /// </summary>
        Color[] rt_colors = null;
        /// <summary>
        /// Leaves controller unset, so Init skips setting ControllerName, and the power toggle only
        /// shows an invalid-controller error.
        /// </summary>
        public DV_MultipurposeControllerJalbebexExFan_V120()
        {
            InitializeComponent();
            Init();
        }
        public DV_MultipurposeControllerJalbebexExFan_V120(Controller ctrl)
        {
            InitializeComponent();
            // Assigned before Init so that Init can copy the controller's name into the model.
            controller = ctrl;
            Init();
        }

        private void Init()
        {
            // Uses the instance declared in the XAML resources, so values the model updates appear
            // through the view's bindings.
            model = this.Resources["model"] as DV_MultipurposeControllerJalbebexExFan_V111Model;

            if (controller != null)
                model.ControllerName = controller.Name;

            rt_colors = new Color[2];
            rt_colors[0] = Color.FromRgb(0xf7, 0xdb, 0x02);
            rt_colors[1] = Color.FromRgb(0xc3, 0x00, 0x10);
          

            // The collections are created before being wrapped as data sources; the plotter
            // redraws as items are added to or removed from them.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
         
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("fan_out"));
           
        }
        /// <summary>
        /// X is the item's date converted through dateAxis, so points line up with the time axis; Y
        /// is the item's Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;



        private DV_MultipurposeControllerJalbebexExFan_V111Model model;

        /// <summary>
        /// The model is updated first, so the numeric values plotted come from this packet.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);
            UpdateRealtimeGraph(model.Temperature_Numeric, model.FanRateOut_Numeric);
        }

        private void UpdateRealtimeGraph(double value1, double value2)
        {
            // BeginInvoke queues the call without waiting, so UpdateUI can run off the UI thread
            // while the graph collections are only changed on the plotter's dispatcher thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        //Prevent memory leakage
        private void RemoveExpiredDataInChart(ObservableCollection<RealtimeGraphItem> col)
        {
            // Items are appended in time order, so only the head needs checking, and the loop
            // stops at the first item still inside the window. With RealtimeGraphWidth 5 the
            // window is 300 s: an item 301 s old is removed, while one 299 s old ends the loop. An
            // empty collection exits at once.
            while (true)
            {
                if (col.Count > 0)
                {
                    RealtimeGraphItem item = col[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        col.RemoveAt(0); //delete item in head
                    else
                        break;
                }
                else
                {
                    break;
                }
            }
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // Local time despite the name; both series get this same timestamp.
            DateTime utcNow = DateTime.Now;
            try
            {
                RemoveExpiredDataInChart(rtgraph_col1);
                RemoveExpiredDataInChart(rtgraph_col2);
            
                // Only the first series is checked because the two are always appended together
                // and stay the same length with matching dates. If the clock has not advanced past
                // the last point, the sample is dropped for both series.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (utcNow <= item.Date)
                        return; //same date or before
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = utcNow, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = utcNow, Rate = value2 });
               
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed update does not escape the
                // dispatcher callback.
                Logging.PrintLog("DV_MultipurposeControllerJalbebexExFan_V120::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            //운전 ON/OFF
            ushort Register_OperationMode = 218;
            const int Bit_Op = 1;
            // Bit 0 of recent_data[18] is read as the running state; for example 0x0003 & 1 gives
            // 1, so the unit counts as on.
            ushort ushortOpMode = (ushort)(controller.recent_data[18]);
            bool bOn = ((ushort)(ushortOpMode & Bit_Op) > 0); //supported bit in 16bit ushort

            MessageBoxResult msgResult;
            if (bOn)
                msgResult =  MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                msgResult = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            
            if (msgResult == MessageBoxResult.No)
                return;

            // Toggles the state: the value written to register 218 is 1 to start and 0 to stop,
            // and it carries only this bit.
            bOn = !bOn;
            ushort ush = 0;
            if (bOn)
                ush = Bit_Op;
            
            string bitDesc = String.Format("{0} : {1}", Res2Str("operation"), (bOn ? Res2Str("run") : Res2Str("stop")));
            // On a false result the error text shown comes from the manager's DisplayErrMsg.
            if (SetValueForController(Register_OperationMode, ush, bitDesc, 1, bOn ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The range text and the numeric bounds passed afterwards describe the same limits,
            // -20 to 80 here.
            string strRange = Range2Str("-20~80", "℃");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("set_temp"),
                model.SettingTemp, "℃", 0xE0, 1, strRange, -20, 80);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~40", "℃");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("cooling_dev"),
                model.SettingCoolingDeviation, "℃", 0xE2, 1, strRange, 1, 40);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~40", "℃");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("heating_dev"),
                model.SettingHeatingDeviation, "℃", 0xE3, 1, strRange, 1, 40);
        }

        private void btnSetupFan_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("0~100", "%");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("fan_setting"),
                model.SettingFan, "%", 0xE4, 1, strRange, 0, 100);
        }

        private void btnSetupFanMin_Click(object sender, RoutedEventArgs e)
        {
            // The upper bound is one below the current value in recent_data[30]; for example 90
            // there gives a range of 0~89.
            int magicNumber = (int)controller.recent_data[30] - 1;
            string strRange = Range2Str(String.Format("0~{0}", magicNumber), "%");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("fan_min"),
                model.SettingFanMin, "%", 0xE7, 1, strRange, 0, magicNumber);
        }

        private void btnSetupFanMax_Click(object sender, RoutedEventArgs e)
        {
            // The lower bound is one above recent_data[31]; 20 there gives 21~100. The current
            // value shown is built from recent_data[30] plus "%".
            int magicNumber = (int)controller.recent_data[31] + 1;
            string strRange = Range2Str(String.Format("{0}~100", magicNumber), "%");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("fan_max"),
                controller.recent_data[30] + "%", "%", 0xE6, 1, strRange, magicNumber, 100);
        }

        private void btnSetupFanDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~40", "℃");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("fan_dev"),
                model.SettingFanDeviation, "℃", 0xE1, 1, strRange, 1, 40);
        }

        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            // The value 0 lies outside the 1~250 range and is paired with the "unused" label; the
            // last argument is true when recent_data[22] currently holds 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"),
                            model.ParamOutageRecovery, Res2Str("sec"), 0xDE, 1, strRange, 1, 250,
                            true, 0, Res2Str("unused"), (controller.recent_data[22] == 0));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~250", Res2Str("sec"));
            // Same pattern as outage recovery, checking recent_data[23] for the 0 "unused" value
            // and writing register 0xDF.
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"),
                model.ParamStopDelay, Res2Str("sec"), 0xDF, 1, strRange, 1, 250,
                true, 0, Res2Str("unused"), (controller.recent_data[23] == 0));
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("1~360", Res2Str("sec"));
            // The range extends to 360 here, and the "unused" check reads recent_data[53].
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"),
                model.ParamCoolingDelay, Res2Str("sec"), 0xFD, 1, strRange, 1, 360,
                true, 0, Res2Str("unused"), (controller.recent_data[53] == 0));
        }

        private void btnSetupDeviationUnit_Click(object sender, RoutedEventArgs e)
        {
            // Each key is the stored value and the text is its label; the current selection comes
            // from recent_data[52], and the choice is written to register 0xFC.
            ListValueItems items = new ListValueItems();
            items.Add(0, "1℃");
            items.Add(1, "10℃");
            SetupControllerListValue(Res2Str("deviation_unit"),
                controller.recent_data[52], 0xFC, true, items);
        }

        private void btnOSSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("op_mode"),
                    controller.recent_data[29], 0xE5, true, items);
        }

        private void btnSensorSetupTempCal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("-9.9~9.9", "℃");
            // Passes 10 where the other setups pass 1, with a range of one decimal place, -9.9 to
            // 9.9.
            ParameterSetupControllerValue(Res2Str("temper_cal"), model.SensorSetupTempCal, "℃", 0xEC, 10, strRange, -9.9, 9.9);
        }

        private void btnAlarmSetupTempLower_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("-20~80", "℃");
            // The value -21 sits one below the -20 lower bound and stands for "unused"; it is
            // compared against recent_data[55].
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"),
                model.AlarmSetupTempLower, "℃", 0xFF, 1, strRange, -20, 80,
                true, -21, Res2Str("unused"), (controller.recent_data[55] == (-21)));
        }

        private void btnAlarmSetupTempUpper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = Range2Str("-20~80", "℃");
            // Same as the lower alarm, but reads recent_data[54] and writes register 0xFE.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"),
                model.AlarmSetupTempUpper, "℃", 0xFE, 1, strRange, -20, 80,
                true, -21, Res2Str("unused"), (controller.recent_data[54] == (-21)));
        }

        public override void InitializeUI()
        {
            // Delegates the reset to model.Init.
            model.Init();
        }
        private void btnSetupHeatingMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Unlike the other list setups, this passes sender instead of a title string and false
            // instead of true.
            SetupControllerListValue(sender,
                controller.recent_data[57], 0x101, false, items);
        }

        private void btnSetupCoolingMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender,
                controller.recent_data[56], 0x100, false, items);
        }

        private void btnSetupFanAirVolume_Click(object sender, RoutedEventArgs e)
        {
            // The range starts at 10, unlike the 0~100 fan setting.
            string strRange = Range2Str("10~100", "%");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("fan_air_volume"),
                model.Fan_Air_Volume, "%", 0xE8, 1, strRange, 10, 100);
        }

    }
}
