/*
 * Runs a detail screen for one controller. A model object taken from the view's resources decodes
 * each received byte array. Four of its values are plotted on two live charts: LP and HP on one,
 * and the LP and HP refrigerant gas temperatures on the other. UpdateUI hands the data to the
 * model, then queues UpdateRealtimeGraphCall on each plotter's dispatcher, passing a pair of point
 * collections and the two matching model values. That call trims points older than the configured
 * graph width and appends one timestamped point to each collection of the pair. Button handlers
 * open setup dialogs for numbered controller values, with ranges built from fixed limits or from
 * the model's pressure settings.
 */
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
        /// <summary>
        /// Interaction logic for DV_DPC3HL_20160317.xaml
        /// </summary>
        public partial class DV_DPC3HL_20160317 : BaseDetailView
        {
                /// <summary>
                /// Not created here: Init fetches it from the "model" resource, and UpdateUI,
                /// InitializeUI and the pressure handlers all read it, so Init must run first.
                /// </summary>
                DV_DPC3HL_20160317Model model;

                public DV_DPC3HL_20160317()
                {
                        InitializeComponent();

                        Init();
                }

                /// <summary>
                /// The controller is stored before Init so that Init can copy its Name into the
                /// model.
                /// </summary>
                public DV_DPC3HL_20160317(Common.Controller ctrl)
                {
                        InitializeComponent();
                        controller = ctrl;

                        Init();
                }

                Color[] rt_colors = null;

                private void Init()
                {
                        model = (this.Resources["model"] as DV_DPC3HL_20160317Model);
                        // The parameterless constructor reaches Init without assigning controller
                        // here, and this check keeps Init from dereferencing it in that case.
                        if(controller != null)
                                model.ControllerName = controller.Name;
                        rt_colors = new Color[5];
                        rt_colors[0] = Color.FromRgb(0xf7, 0xdb, 0x02);
                        rt_colors[1] = Color.FromRgb(0xc3, 0x00, 0x10);
                        rt_colors[2] = Color.FromRgb(0x92, 0x00, 0x33);
                        rt_colors[3] = Color.FromRgb(0x2f, 0x4f, 0x7e);

                        // These collections must exist before the AddLineGraph calls below,
                        // because each data source is built around the collection instance passed
                        // in. Assigning a new collection to a field later would not change what
                        // the chart reads.
                        rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
                        rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
                        rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
                        rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

                        // Pairing matters: col1/col2 feed realtimePlotter and col3/col4 feed
                        // realtimePlotter2. UpdateUI must pass the collections in these same pairs
                        // with the matching model values.
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("lp"));
                        realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("hp"));

                        realtimePlotter2.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("lp_refrigerant_gas_temp"));
                        realtimePlotter2.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("hp_refrigerant_gas_temp"));

                        realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
                        realtimePlotter2.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
                }

                private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
                private ObservableCollection<RealtimeGraphItem> rtgraph_col2;

                private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
                private ObservableCollection<RealtimeGraphItem> rtgraph_col4;

                /// <summary>
                /// Each item's Date becomes X through dateAxis.ConvertToDouble and its Rate becomes
                /// Y. Points added to the collection later belong to the same data source.
                /// </summary>
                protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
                {
                        EnumerableDataSource<RealtimeGraphItem> graph = new EnumerableDataSource<RealtimeGraphItem>(rates);
                        graph.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
                        graph.SetYMapping(ci => ci.Rate);
                        return graph;
                }

                /// <summary>
                /// The model is updated first, so the values read for the graphs are the ones just
                /// decoded. BeginInvoke evaluates its arguments now but queues the graph update on
                /// the plotter's dispatcher without waiting for it.
                /// </summary>
                public override void UpdateUI(byte[] data)
                {
                        model.Update(data);

                        realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), rtgraph_col1, rtgraph_col2, model.LP, model.HP);
                        realtimePlotter2.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), rtgraph_col3, rtgraph_col4, model.LPRefrigerantGasTemp, model.HPRefrigerantGasTemp);
                }

                /// <summary>
                /// Both collections of a pair are trimmed and appended together, so they stay the
                /// same length and index i holds the same timestamp in each. The single date
                /// captured at the start gives both new points an identical X value.
                /// </summary>
                private void UpdateRealtimeGraphCall(ObservableCollection<RealtimeGraphItem> source1, ObservableCollection<RealtimeGraphItem> source2,
                        double value1, double value2)
                {
                        DateTime date = DateTime.Now;
                        try
                        {
                                // The oldest points sit at the front. For example, with
                                // RealtimeGraphWidth 10 the cutoff is 600 seconds: a point 601
                                // seconds old is removed from both lists, and the loop stops at
                                // the first point within 600 seconds.
                                while (source1.Count > 0)
                                {
                                        if ((DateTime.Now - source1[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                                        {//그래프 폭(분)보다 오래된 기존 그래프자료 삭제
                                                if (source1 != null && source1.Count > 0)
                                                        source1.RemoveAt(0);
                                                if (source2 != null && source2.Count > 0)
                                                        source2.RemoveAt(0);
                                        }
                                        else
                                                break;
                                }
                                // A new point is added only if its time is later than the last
                                // point's. An update in the same clock tick, or after the clock
                                // moved back, is dropped, so X values keep increasing.
                                if (source1.Count > 0 && date <= source1[source1.Count - 1].Date)
                                        return;
                                source1.Add(new RealtimeGraphItem() { Date = date, Rate = value1 });
                                source2.Add(new RealtimeGraphItem() { Date = date, Rate = value2 });

                        }
                        catch (Exception)
                        {

                        }
                }

                /// <summary>
                /// Its parameters match UpdateRealtimeGraphCall, so BeginInvoke can pass the two
                /// collections and two values positionally.
                /// </summary>
                delegate void UpdateRealtimGraphDelegate(ObservableCollection<RealtimeGraphItem> source1, ObservableCollection<RealtimeGraphItem> source2,
                        double value1, double value2);

                /// <summary>
                /// Calibration offsets range from -9.99 to 9.99 and are shown with two decimals as
                /// "-9.99~9.99". The value 100 is passed as the scale argument, and no unit is
                /// given.
                /// </summary>
                private void btnSetting_HPCal_Click(object sender, RoutedEventArgs e)
                {
                        double min = -9.99, max = 9.99;
                        string msg = Range2Str(string.Format("{0:F2}~{1:F2}", min, max), "");
                        SetupControllerValue(sender, "", 17, 100, msg, min, max);
                }

                private void btnSetting_LPCal_Click(object sender, RoutedEventArgs e)
                {
                        double min = -9.99, max = 9.99;
                        string msg = Range2Str(string.Format("{0:F2}~{1:F2}", min, max), "");
                        SetupControllerValue(sender, "", 18, 100, msg, min, max);
                }

                /// <summary>
                /// Each list handler builds value/label pairs and passes the controller's
                /// recent_data entry at the same index it targets, here 19, as the current value.
                /// </summary>
                private void btnSetting_LPOnOffTimerMode_Click(object sender, RoutedEventArgs e)
                {
                        ListValueItems lv = new ListValueItems();
                        lv.Add(0, "OFF");
                        lv.Add(1, "ON");
                        SetupControllerListValue(sender, controller.recent_data[19], 19, false, lv);
                }

                private void btnSetting_PressureUnit_Click(object sender, RoutedEventArgs e)
                {
                        ListValueItems lv = new ListValueItems();
                        lv.Add(0, "㎏f");
                        lv.Add(1, "bar");
                        lv.Add(2, "㎫");
                        lv.Add(3, "psi");
                        SetupControllerListValue(sender, controller.recent_data[21], 21, false, lv);
                }

                private void btnSetting_RefrigerantGas_Click(object sender, RoutedEventArgs e)
                {
                        ListValueItems lv = new ListValueItems();
                        lv.Add(0, "R22");
                        lv.Add(1, "R134A");
                        lv.Add(2, "R404A");
                        lv.Add(3, "R407C");
                        SetupControllerListValue(sender, controller.recent_data[22], 22, false, lv);
                }

                private void btnSetting_RefrigerantGasTempUnit_Click(object sender, RoutedEventArgs e)
                {
                        ListValueItems lv = new ListValueItems();
                        lv.Add(0, "℃");
                        lv.Add(1, "℉");
                        SetupControllerListValue(sender, controller.recent_data[23], 23, false, lv);
                }

                /// <summary>
                /// The labels come from Res2Str keys, but the stored values stay 0 and 1.
                /// </summary>
                private void btnSetting_HPAlarmRecoveryMode_Click(object sender, RoutedEventArgs e)
                {
                        ListValueItems lv = new ListValueItems();
                        lv.Add(0, Res2Str("manual"));
                        lv.Add(1, Res2Str("auto"));
                        SetupControllerListValue(sender, controller.recent_data[24], 24, false, lv);
                }

                /// <summary>
                /// The upper limit scales with the model: a Pressure_Scale of 1 gives 0~500. The
                /// scale argument is 10 raised to Pressure_DecimalNumbers, for example 100 for two
                /// decimals, and the same decimal count formats the range text.
                /// </summary>
                private void btnSetting_HPAlarmPressure_Click(object sender, RoutedEventArgs e)
                {
                        double min = 0, max = 500 * model.Pressure_Scale;
                        string msg = Range2Str(
                                string.Format("{0}~{1}", Double2FormattedString(model.Pressure_DecimalNumbers, min),
                                Double2FormattedString(model.Pressure_DecimalNumbers, max)),
                                model.Setting_PressureUnit);
                        SetupControllerValue(sender, model.Setting_PressureUnit, 27, Math.Pow(10, model.Pressure_DecimalNumbers), msg, min, max);
                }

                /// <summary>
                /// The range is fixed at 0~200 with the "sec" label in the text, and the scale
                /// argument is 1.
                /// </summary>
                private void btnSetting_HPAlarmDelay_Click(object sender, RoutedEventArgs e)
                {
                        double min = 0, max = 200;
                        string msg = Range2Str(string.Format("{0}~{1}", min, max), Res2Str("sec"));
                        SetupControllerValue(sender, model.Setting_PressureUnit, 29, 1, msg, min, max);
                }

                private void btnSetting_HPFanStartPressure_Click(object sender, RoutedEventArgs e)
                {
                        double min = 0, max = 500 * model.Pressure_Scale;
                        string msg = Range2Str(
                                string.Format("{0}~{1}", Double2FormattedString(model.Pressure_DecimalNumbers, min),
                                Double2FormattedString(model.Pressure_DecimalNumbers, max)),
                                model.Setting_PressureUnit);
                        SetupControllerValue(sender, model.Setting_PressureUnit, 30, Math.Pow(10, model.Pressure_DecimalNumbers), msg, min, max);
                }

                private void btnSetting_HPFanStartPressureDev_Click(object sender, RoutedEventArgs e)
                {
                        // The deviation settings use 300 rather than 500 as the base of the upper
                        // limit. A Pressure_Scale of 1 gives 0~300.
                        double min = 0, max = 300 * model.Pressure_Scale;
                        string msg = Range2Str(
                                string.Format("{0}~{1}", Double2FormattedString(model.Pressure_DecimalNumbers, min),
                                Double2FormattedString(model.Pressure_DecimalNumbers, max)),
                                model.Setting_PressureUnit);
                        SetupControllerValue(sender, model.Setting_PressureUnit, 31, Math.Pow(10, model.Pressure_DecimalNumbers), msg, min, max);
                }

                private void btnSetting_LPAlarmPressure_Click(object sender, RoutedEventArgs e)
                {
                        // The lower limit of -10 is not multiplied by Pressure_Scale; only the
                        // upper limit scales.
                        double min = -10, max = 500 * model.Pressure_Scale;
                        string msg = Range2Str(
                                string.Format("{0}~{1}", Double2FormattedString(model.Pressure_DecimalNumbers, min),
                                Double2FormattedString(model.Pressure_DecimalNumbers, max)),
                                model.Setting_PressureUnit);
                        SetupControllerValue(sender, model.Setting_PressureUnit, 33, Math.Pow(10, model.Pressure_DecimalNumbers), msg, min, max);
                }

                private void btnSetting_LPAlarmPressureDev_Click(object sender, RoutedEventArgs e)
                {
                        double min = 0, max = 300 * model.Pressure_Scale;
                        string msg = Range2Str(
                                string.Format("{0}~{1}", Double2FormattedString(model.Pressure_DecimalNumbers, min),
                                Double2FormattedString(model.Pressure_DecimalNumbers, max)),
                                model.Setting_PressureUnit);
                        SetupControllerValue(sender, model.Setting_PressureUnit, 34, Math.Pow(10, model.Pressure_DecimalNumbers), msg, min, max);
                }

                private void btnSetting_LPAlarmDelay_Click(object sender, RoutedEventArgs e)
                {
                        double min = 0, max = 200;
                        string msg = Range2Str(string.Format("{0}~{1}", min, max), Res2Str("sec"));
                        SetupControllerValue(sender, model.Setting_PressureUnit, 35, 1, msg, min, max);

                }

                /// <summary>
                /// Only the model is reset here. The graph collections keep their points until they
                /// age past the graph width.
                /// </summary>
                public override void InitializeUI()
                {
                        model.Init();
                }

                /// <summary>
                /// Value 11 is sent to index 20 only after the user answers Yes. Any other answer
                /// sends nothing.
                /// </summary>
                private void btnResetAlarm_Click(object sender, RoutedEventArgs e)
                {
                        if (MessageBox.Show(Res2Str("alarm_remove_q"), Res2Str("confirm"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                                SetValueForController(20, 11, Res2Str("alarm_remove"));
                }
        }
}
