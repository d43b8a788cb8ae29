/*
 * Shows one controller's live readings on two time-based line plots, and lets the user change its
 * settings through click handlers. The controller constructor calls Init, which takes the model
 * from the XAML resources and binds five in-memory series to the two plotters. Each UpdateUI call
 * passes the raw frame to the model, reads five values back, and queues them onto the plotters'
 * dispatchers. There the series are trimmed to a time window and then extended. The setting
 * handlers build each value's allowed range from the model's pressure scale and decimal count,
 * then pass a setting number to the base class's setup helpers.
 */
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_MPC4HLO_20210913.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_MPC4HLO_20210913 : BaseDetailView
    {
        /// <summary>
        /// These signatures must match the object[] arguments given to Dispatcher.BeginInvoke,
        /// which binds them to the delegate's parameters at run time; a count or type mismatch only
        /// fails when the queued call runs.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3);
        private delegate void UpdateRealtimGraph2Delegate(double value1, double value2);

        /// <summary>
        /// Assigned only in Init, which only the controller constructor calls; the parameterless
        /// constructor leaves it null.
        /// </summary>
        XProtocol.DetailView.Models.DV_MPC4HLO_20210913Model model;

        /// <summary>
        /// Series 1 to 3 feed realtimePlotter (LP, HP, OP) and are trimmed and appended together,
        /// so the same index in each holds the same timestamp.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        /// <summary>
        /// Series 4 and 5 feed realtimePlotter2 (the two refrigerant gas temperatures) and are kept
        /// in step with each other the same way.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;

        /// <summary>
        /// One colour per series, in the same order as rtgraph_col1 to rtgraph_col5.
        /// </summary>
        private Color[] rt_colors = null;

        public DV_MPC4HLO_20210913()
        {
            InitializeComponent();
        }

        public DV_MPC4HLO_20210913(Common.Controller ctrl) :
            this()
        {
            // Must be set before Init, because Init reads controller.Name into the model.
            this.controller = ctrl;

            Init();
        }

        private void Init()
        {
            // The "as" cast gives null if the resource is missing or has another type, so later
            // model calls depend on the XAML declaring it.
            model = Resources["model"] as XProtocol.DetailView.Models.DV_MPC4HLO_20210913Model;
            if (controller != null)
            {
                model.ControllerName = controller.Name;
            }

            #region 실시간 그래프
            rt_colors = new Color[5];
            rt_colors[0] = Color.FromRgb(247, 219, 2);
            rt_colors[1] = Color.FromRgb(195, 0, 16);
            rt_colors[2] = Color.FromRgb(146, 0, 51);
            rt_colors[3] = Color.FromRgb(47, 79, 126);
            rt_colors[4] = Color.FromRgb(37, 124, 123);
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            // Each series is drawn 2 units thick, and its legend label comes from Res2Str.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("lp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("hp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("op"));
            realtimePlotter2.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("lp_refrigerant_gas_temp"));
            realtimePlotter2.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("hp_refrigerant_gas_temp"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
            realtimePlotter2.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            #endregion --- 실시간 그래프
        }

        /// <summary>
        /// Wraps a series collection as a plot source: X is the item's Date converted by dateAxis,
        /// so every series shares one time axis, and Y is the item's Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// The model must be updated first, because the five values handed to the plot methods are
        /// read from it right after.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            UpdateRealtimeGraph(model.LP, model.HP, model.OP);
            UpdateRealtimeGraph2(model.LPRefrigerantGasTemp, model.HPRefrigerantGasTemp);
        }

        private void UpdateRealtimeGraph(double value1, double value2, double value3)
        {
            // BeginInvoke queues the call on the plotter's UI thread and returns at once, so the
            // series collections are changed only on that thread. The values are copied into the
            // argument array now, so later model updates do not affect this call.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3 });
        }

        private void UpdateRealtimeGraph2(double value1, double value2)
        {
            realtimePlotter2.Dispatcher.BeginInvoke(new UpdateRealtimGraph2Delegate(UpdateRealtimeGraph2Call), new object[] { value1, value2 });
        }

        /// <summary>
        /// First drops old points from the front, then appends one new point with the same
        /// timestamp to each of the three series.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3)
        {
            // Read once so that all three series get exactly the same X value for this sample.
            DateTime date = System.DateTime.Now;
            try
            {
                // Points are appended in time order, so the loop can stop at the first point still
                // inside the window.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem tt = rtgraph_col1[0];
                    // RealtimeGraphWidth is in minutes. With a width of 10, the limit is 600 s, so
                    // a point stamped 601 s ago is removed, together with the head points of
                    // series 2 and 3.
                    if ((System.DateTime.Now - tt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        if (rtgraph_col1 != null && rtgraph_col1.Count > 0)
                            rtgraph_col1.RemoveAt(0);
                        if (rtgraph_col2 != null && rtgraph_col2.Count > 0)
                            rtgraph_col2.RemoveAt(0);
                        if (rtgraph_col3 != null && rtgraph_col3.Count > 0)
                            rtgraph_col3.RemoveAt(0);
                        continue;
                    }
                    break;
                }
                
                // Skips the sample if its time is not later than the last stored point, which
                // keeps X strictly increasing. For example, two queued updates can read the same
                // DateTime.Now.
                if (rtgraph_col1.Count > 0 && date <= rtgraph_col1[rtgraph_col1.Count - 1].Date)
                {
                    return;
                }
                // All three are added with one date so the series stay the same length.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = date, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = date, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem { Date = date, Rate = value3 });
            }
            catch (Exception exp)
            {
            }
        }

        /// <summary>
        /// Same trim-then-append steps as UpdateRealtimeGraphCall, for the second plot;
        /// rtgraph_col4 alone decides which points are old, and rtgraph_col5 follows it.
        /// </summary>
        private void UpdateRealtimeGraph2Call(double value4, double value5)
        {
            DateTime date = System.DateTime.Now;
            try
            {
                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem tt = rtgraph_col4[0];
                    if ((System.DateTime.Now - tt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        if (rtgraph_col4 != null && rtgraph_col4.Count > 0)
                            rtgraph_col4.RemoveAt(0);
                        if (rtgraph_col5 != null && rtgraph_col5.Count > 0)
                            rtgraph_col5.RemoveAt(0);
                        continue;
                    }
                    break;
                }

                // Uses the same duplicate-timestamp check as the first plot, so both series of
                // this plot also keep strictly increasing X values.
                if (rtgraph_col4.Count > 0 && date <= rtgraph_col4[rtgraph_col4.Count - 1].Date)
                {
                    return;
                }
                rtgraph_col4.Add(new RealtimeGraphItem { Date = date, Rate = value4 });
                rtgraph_col5.Add(new RealtimeGraphItem { Date = date, Rate = value5 });
            }
            catch (Exception exp)
            {
            }
        }

        /// <summary>
        /// The keys 0 to 3 are the codes the list offers for the pressure unit, with the text shown
        /// for each.
        /// </summary>
        private void btnSetting_PressureUnit_Click(object sender, RoutedEventArgs e)
        {
            var list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, "㎏f");
            list.Add(1, "bar");
            list.Add(2, "㎫");
            list.Add(3, "psi");

            // The current value is read from controller.recent_data at the same index that is
            // passed as the setting number, so the two numbers must change together.
            SetupControllerListValue(sender, controller.recent_data[21], 21, false, list);
        }

        private void btnSetting_RefrigerantGas_Click(object sender, RoutedEventArgs e)
        {
            var list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, "R22");
            list.Add(1, "R134A");
            list.Add(2, "R404A");
            list.Add(3, "R407C");
            list.Add(4, "R410A");
            list.Add(5, "R507");
            list.Add(6, "R23");

            // Setting 22 selects the refrigerant gas, with codes 0 to 6 in the order listed.
            SetupControllerListValue(sender, controller.recent_data[22], 22, false, list);
        }

        private void btnSetting_RefrigerantGasTempUnit_Click(object sender, RoutedEventArgs e)
        {
            var list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, "℃");
            list.Add(1, "℉");

            // Setting 23 chooses between the two temperature units, with codes 0 and 1.
            SetupControllerListValue(sender, controller.recent_data[23], 23, false, list);
        }

        private void btnSetting_HPAlarmRecoveryMode_Click(object sender, RoutedEventArgs e)
        {
            var list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("manual"));
            list.Add(1, Res2Str("auto"));

            // The recovery mode labels come from Res2Str, so their text follows the resource
            // strings while the codes stay 0 and 1.
            SetupControllerListValue(sender, controller.recent_data[24], 24, false, list);
        }

        /// <summary>
        /// This is the only pressure setting whose minimum is -1 rather than 0. The maximum of 500
        /// is multiplied by Pressure_Scale, so a scale of 2 allows up to 1000.
        /// </summary>
        private void btnSetting_LPAlarmPressure_Click(object sender, RoutedEventArgs e)
        {
            double minValue = -1.0;
            double maxValue = 500.0*model.Pressure_Scale;

            // Both range ends are shown with Pressure_DecimalNumbers places and followed by the
            // current pressure unit text.
            string range = Range2Str(string.Format("{0}~{1}", Double2FormattedString(model.Pressure_DecimalNumbers, minValue), Double2FormattedString(model.Pressure_DecimalNumbers, maxValue)), model.Setting_PressureUnit);
            // The divisor is 10 to the power of the decimal count. With 1 decimal it is 10, and
            // with 2 decimals it is 100.
            SetupControllerValue(sender, model.Setting_PressureUnit, (ushort)(27), Math.Pow(10, model.Pressure_DecimalNumbers), range, minValue, maxValue);
        }

        private void btnSetting_LPAlarmPressureDev_Click(object sender, RoutedEventArgs e)
        {
            double minValue = 0.0;
            // Deviation settings use a maximum of 300 rather than 500, scaled the same way.
            double maxValue = 300.0 * model.Pressure_Scale;

            string range = Range2Str(string.Format("{0}~{1}", Double2FormattedString(model.Pressure_DecimalNumbers, minValue), Double2FormattedString(model.Pressure_DecimalNumbers, maxValue)), model.Setting_PressureUnit);
            SetupControllerValue(sender, model.Setting_PressureUnit, (ushort)(28), Math.Pow(10, model.Pressure_DecimalNumbers), range, minValue, maxValue);
        }

        /// <summary>
        /// Delays are whole seconds from 0 to 200 with a divisor of 1.
        /// </summary>
        private void btnSetting_LPAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            double minValue = 0.0;
            double maxValue = 200;
            // The range ends are formatted as plain doubles here, without Double2FormattedString,
            // because delays have no decimal places.
            string range = Range2Str(string.Format("{0}~{1}", minValue, maxValue), Res2Str("sec"));

            SetupControllerValue(sender, Res2Str("sec"), (ushort)(29), 1, range, minValue, maxValue);
        }

        private void btnSetting_LPAlarmOffDelay_Click(object sender, RoutedEventArgs e)
        {
            double minValue = 0.0;
            double maxValue = 200;
            string range = Range2Str(string.Format("{0}~{1}", minValue, maxValue), Res2Str("sec"));

            SetupControllerValue(sender, Res2Str("sec"), (ushort)(30), 1, range, minValue, maxValue);
        }

        private void btnSetting_HPAlarmPressure_Click(object sender, RoutedEventArgs e)
        {
            // Same 0 to 500 scaled range as the other pressure set points, written to setting 31.
            double minValue = 0;
            double maxValue = 500 * model.Pressure_Scale;

            string range = Range2Str(string.Format("{0}~{1}", Double2FormattedString(model.Pressure_DecimalNumbers, minValue), Double2FormattedString(model.Pressure_DecimalNumbers, maxValue)), model.Setting_PressureUnit);
            SetupControllerValue(sender, model.Setting_PressureUnit, (ushort)(31), Math.Pow(10, model.Pressure_DecimalNumbers), range, minValue, maxValue);
        }

        private void btnSetting_HPAlarmPressureDev_Click(object sender, RoutedEventArgs e)
        {
            double minValue = 0.0;
            double maxValue = 300.0 * model.Pressure_Scale;

            string range = Range2Str(string.Format("{0}~{1}", Double2FormattedString(model.Pressure_DecimalNumbers, minValue), Double2FormattedString(model.Pressure_DecimalNumbers, maxValue)), model.Setting_PressureUnit);
            SetupControllerValue(sender, model.Setting_PressureUnit, (ushort)(32), Math.Pow(10, model.Pressure_DecimalNumbers), range, minValue, maxValue);
        }

        private void btnSetting_HPAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            double minValue = 0;
            double maxValue = 200;
            string range = Range2Str(string.Format("{0}~{1}", minValue, maxValue), Res2Str("sec"));

            SetupControllerValue(sender, Res2Str("sec"), (ushort)(33), 1, range, minValue, maxValue);
        }

        private void btnSetting_OP_LP_DP_Click(object sender, RoutedEventArgs e)
        {
            double minValue = 0.0;
            double maxValue = 500.0 * model.Pressure_Scale;

            string range = Range2Str(string.Format("{0}~{1}", Double2FormattedString(model.Pressure_DecimalNumbers, minValue), Double2FormattedString(model.Pressure_DecimalNumbers, maxValue)), model.Setting_PressureUnit);
            // The setting numbers are not contiguous: 27 to 33, then 35, 37, 39 to 40, 43 to 44
            // and 47 to 48. Each handler hard-codes its own number.
            SetupControllerValue(sender, model.Setting_PressureUnit, (ushort)(35), Math.Pow(10, model.Pressure_DecimalNumbers), range, minValue, maxValue);
        }

        private void btnSetting_OPPSignalCheckTimer_Click(object sender, RoutedEventArgs e)
        {
            double minValue = 0.0;
            double maxValue = 200;
            string range = Range2Str(string.Format("{0}~{1}", minValue, maxValue), Res2Str("sec"));

            // The timer uses the same 0 to 200 second range and divisor 1 as the alarm delays.
            SetupControllerValue(sender, Res2Str("sec"), (ushort)(37), 1, range, minValue, maxValue);
        }

        /// <summary>
        /// The three fan stages use the same pair of handlers each: a start pressure (0 to 500
        /// scaled) and a deviation (0 to 300 scaled).
        /// </summary>
        private void btnSetting_HPFan1StartPressure_Click(object sender, RoutedEventArgs e)
        {
            double minValue = 0;
            double maxValue = 500 * model.Pressure_Scale;

            string range = Range2Str(string.Format("{0}~{1}", Double2FormattedString(model.Pressure_DecimalNumbers, minValue), Double2FormattedString(model.Pressure_DecimalNumbers, maxValue)), model.Setting_PressureUnit);
            SetupControllerValue(sender, model.Setting_PressureUnit, (ushort)(39), Math.Pow(10, model.Pressure_DecimalNumbers), range, minValue, maxValue);
        }

        private void btnSetting_HPFan1StartPressureDev_Click(object sender, RoutedEventArgs e)
        {
            double minValue = 0.0;
            double maxValue = 300.0 * model.Pressure_Scale;

            string range = Range2Str(string.Format("{0}~{1}", Double2FormattedString(model.Pressure_DecimalNumbers, minValue), Double2FormattedString(model.Pressure_DecimalNumbers, maxValue)), model.Setting_PressureUnit);
            SetupControllerValue(sender, model.Setting_PressureUnit, (ushort)(40), Math.Pow(10, model.Pressure_DecimalNumbers), range, minValue, maxValue);
        }

        private void btnSetting_HPFan2StartPressure_Click(object sender, RoutedEventArgs e)
        {
            double minValue = 0;
            double maxValue = 500 * model.Pressure_Scale;

            string range = Range2Str(string.Format("{0}~{1}", Double2FormattedString(model.Pressure_DecimalNumbers, minValue), Double2FormattedString(model.Pressure_DecimalNumbers, maxValue)), model.Setting_PressureUnit);
            // Fan 2 uses settings 43 and 44, which are four numbers after fan 1's 39 and 40; fan 3
            // follows at 47 and 48.
            SetupControllerValue(sender, model.Setting_PressureUnit, (ushort)(43), Math.Pow(10, model.Pressure_DecimalNumbers), range, minValue, maxValue);
        }

        private void btnSetting_HPFan2StartPressureDev_Click(object sender, RoutedEventArgs e)
        {
            double minValue = 0.0;
            double maxValue = 300.0 * model.Pressure_Scale;

            string range = Range2Str(string.Format("{0}~{1}", Double2FormattedString(model.Pressure_DecimalNumbers, minValue), Double2FormattedString(model.Pressure_DecimalNumbers, maxValue)), model.Setting_PressureUnit);
            SetupControllerValue(sender, model.Setting_PressureUnit, (ushort)(44), Math.Pow(10, model.Pressure_DecimalNumbers), range, minValue, maxValue);
        }

        private void btnSetting_HPFan3StartPressure_Click(object sender, RoutedEventArgs e)
        {
            double minValue = 0;
            double maxValue = 500 * model.Pressure_Scale;

            string range = Range2Str(string.Format("{0}~{1}", Double2FormattedString(model.Pressure_DecimalNumbers, minValue), Double2FormattedString(model.Pressure_DecimalNumbers, maxValue)), model.Setting_PressureUnit);
            SetupControllerValue(sender, model.Setting_PressureUnit, (ushort)(47), Math.Pow(10, model.Pressure_DecimalNumbers), range, minValue, maxValue);
        }

        private void btnSetting_HPFan3StartPressureDev_Click(object sender, RoutedEventArgs e)
        {
            double minValue = 0.0;
            double maxValue = 300.0 * model.Pressure_Scale;

            string range = Range2Str(string.Format("{0}~{1}", Double2FormattedString(model.Pressure_DecimalNumbers, minValue), Double2FormattedString(model.Pressure_DecimalNumbers, maxValue)), model.Setting_PressureUnit);
            SetupControllerValue(sender, model.Setting_PressureUnit, (ushort)(48), Math.Pow(10, model.Pressure_DecimalNumbers), range, minValue, maxValue);
        }

        /// <summary>
        /// Resets the view by calling model.Init, and leaves the plot series as they are.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        private void btnResetAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is sent unless the user answers Yes.
            if (MessageBox.Show(Res2Str("alarm_remove_q"), Res2Str("confirm"), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes)
            {
                // Sends the fixed numbers 20 and 11 to the controller, with the alarm_remove text
                // passed as the label.
                SetValueForController(20, 11, Res2Str("alarm_remove"));
            }
        }
    }
}
