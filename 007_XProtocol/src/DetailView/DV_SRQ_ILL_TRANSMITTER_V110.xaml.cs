/*
 * Shows one controller's sensor readings (illumination, solar radiation, temperature, humidity,
 * PT1, PT2 and NTC, going by the resource keys) and lets the user change its setup registers. Each
 * incoming byte frame reaches UpdateUI, which hands it to the model declared in the XAML resources
 * and then queues UpdateRealtimeGraph on the plotter's dispatcher. UpdateRealtimeGraph drops
 * points older than the configured window from seven collections and appends one timestamped
 * sample for each enabled sensor; Init binds each collection to its own line graph. The click
 * handlers open setup dialogs for fixed register addresses, taking min/max limits from the model's
 * current display text.
 */
using Common;
using System;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Research.DynamicDataDisplay.Charts;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SRQ_ILL_TRANSMITTER_V110.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SRQ_ILL_TRANSMITTER_V110 : BaseDetailView
    {
        /// <summary>
        /// Taken from the XAML "model" resource in Init, so it is null until Init has run. It holds
        /// the parsed values and the per-sensor use flags that UpdateRealtimeGraph reads.
        /// </summary>
        DV_SRQ_ILL_TRANSMITTER_V110Model model;
        /// <summary>
        /// One collection per plotted series, col1 through col7. Their order matches rt_colors and
        /// the AddLineGraph calls in Init.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        ObservableCollection<RealtimeGraphItem> rtgraph_col7;

        /// <summary>
        /// Line colours indexed 0..6 to match rtgraph_col1..rtgraph_col7.
        /// </summary>
        Color[] rt_colors = null;

        /// <summary>
        /// Leaves controller null. As a result ControllerName is never set and UpdateUI ignores
        /// every frame.
        /// </summary>
        public DV_SRQ_ILL_TRANSMITTER_V110()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// controller is assigned before Init because Init copies controller.Name into the model
        /// only when controller is non-null.
        /// </summary>
        public DV_SRQ_ILL_TRANSMITTER_V110(Controller ctrl)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, ctrl.Name);
            this.controller = ctrl;
            Init();
        }

        /// <summary>
        /// Must follow InitializeComponent, since it reads this.Resources and uses realtimePlotter
        /// and dateAxis from the XAML. If the resource is missing or of another type, the `as` cast
        /// leaves model null and the first model call throws.
        /// </summary>
        void Init()
        {
            model = this.Resources["model"] as DV_SRQ_ILL_TRANSMITTER_V110Model;
            if (this.controller != null)
                model.ControllerName = controller.Name;

            // Seven colours, one per series collection created below.
            rt_colors = new Color[7];
            rt_colors[0] = Color.FromRgb(0xFF, 0x0, 0x0);
            rt_colors[1] = Color.FromRgb(75, 95, 95);
            rt_colors[2] = Color.FromRgb(0x2A, 0x0, 0xFF);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(0x0, 0xFF, 0x36);
            rt_colors[5] = Color.FromRgb(0xFF, 0xFF, 0x0);
            rt_colors[6] = Color.FromRgb(0xFF, 0xBA, 0x0);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();

            // Each graph wraps the same collection instance that UpdateRealtimeGraph later trims
            // and appends to, so a series shows whatever that collection holds. Each line is drawn
            // at width 2, and its legend text comes from Res2Str.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("illumination"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("solar_radiation_quantity"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("PT1_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("pt2_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("ntc_temp"));
        }

        /// <summary>
        /// Plots each item with X set to its Date, converted by dateAxis, and Y set to its Rate.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Ignores null or empty frames and frames arriving while no controller is set.
        /// model.Update runs on the calling thread. The graph update is only queued, so it reads
        /// the model's values as they are when the dispatcher runs it, which may be after later
        /// frames have arrived.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;
            if (this.controller == null) return;

            model.Update(data);

            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
        }

        /// <summary>
        /// date is taken once, so every series appended in this call shares the same timestamp.
        /// </summary>
        void UpdateRealtimeGraph()
        {
            var date = DateTime.Now;

            try
            {
                // Removes points from the front of series 1 while the oldest is older than
                // RealtimeGraphWidth minutes. Example: with width 10 the limit is 600 s, so a
                // 601-second-old point is removed and the loop stops at the first point 600 s old
                // or newer. Stopping at the first young point works because points are appended in
                // time order. Each check reads DateTime.Now again rather than date.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        var ci = rtgraph_col1[0];
                        if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // The same trimming is repeated for series 2 to 7. Each series is trimmed
                // separately because a disabled sensor stops adding points, so the lengths can
                // differ.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        var ci = rtgraph_col2[0];
                        if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        var ci = rtgraph_col3[0];
                        if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        var ci = rtgraph_col4[0];
                        if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        var ci = rtgraph_col5[0];
                        if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col5.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        var ci = rtgraph_col6[0];
                        if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col6.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col7.Count > 0)
                    {
                        var ci = rtgraph_col7[0];
                        if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col7.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // If series 1 already ends at or after this call's timestamp, the method returns
                // without appending to any series. When series 1 is empty, for example because its
                // sensor is disabled and its points have aged out, no such check is made.
                if (rtgraph_col1.Count > 0)
                {
                    var ci = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (date <= ci.Date) return;
                }

                // A series receives a point only while its sensor flag is set. The single TH flag
                // feeds both the temperature and the humidity series.
                if (model.Sensor_ILL_Use)
                    rtgraph_col1.Add(new RealtimeGraphItem { Date = date, Rate = model.ILL });
                if (model.Sensor_SRQ_Use)
                    rtgraph_col2.Add(new RealtimeGraphItem { Date = date, Rate = model.SRQ });
                if (model.Sensor_TH_Use)
                {
                    rtgraph_col3.Add(new RealtimeGraphItem { Date = date, Rate = model.Temp });
                    rtgraph_col4.Add(new RealtimeGraphItem { Date = date, Rate = model.Humi });
                }
                if (model.Sensor_PT1_Use)
                    rtgraph_col5.Add(new RealtimeGraphItem { Date = date, Rate = model.PT1 });
                if (model.Sensor_PT2_Use)
                    rtgraph_col6.Add(new RealtimeGraphItem { Date = date, Rate = model.PT2 });
                if (model.Sensor_NTC_Use)
                    rtgraph_col7.Add(new RealtimeGraphItem { Date = date, Rate = model.NTC });
            }
            catch (Exception ex) { }

        }

        /// <summary>
        /// Resetting is delegated entirely to the model.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// NORMAL users get only a notice. Otherwise bvalue is true when any bit of mask is set in
        /// value. In that case the stop question is shown; if not, the start question.
        /// </summary>
        protected void SetupChangeDefrostValuecus(ushort address, ushort value, ushort mask, ushort realmask)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                // Example: value 0x0005 with mask 0x0004 gives 4 > 0, so bvalue is true.
                bool bvalue = (value & mask) > 0;
                MessageBoxResult mr;
                if (bvalue)
                    mr = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    mr = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (mr == MessageBoxResult.No) return;
                // realmask is ORed in whichever answer was given. Example: value 0x0001 and
                // realmask 0x0004 give 0x0005.
                ushort sendvalue = (ushort)(value | realmask);
                Console.WriteLine(value);
                string parameter_change = string.Format("{0} : {1}", Res2Str("defrost"), bvalue ? Res2Str("run") : Res2Str("stop"));
                // Sends the value as a RELAY_CONTROL change, with 1 or 0 taken from bvalue and a
                // "defrost : run/stop" description. On failure the manager's DisplayErrMsg is
                // shown.
                if (SetValueForController(address, sendvalue, parameter_change, (byte)Control_Type.RELAY_CONTROL, bvalue ? 1 : 0))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
        }


        /// <summary>
        /// Expects the button's Content to be a StackPanel whose first child is a TextBlock. A null
        /// cast or a missing child throws, and that is caught, so null is returned.
        /// </summary>
        public string GetTitle(object btn)
        {
            try
            {
                string title = ((((btn as Button).Content as StackPanel).Children[0]) as TextBlock).Text;
                return title;
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Same layout as GetTitle, but reads the second child, which holds the displayed current
        /// value. Any mismatch returns null.
        /// </summary>
        public string GetCurValue(object btn)
        {
            try
            {
                string value = ((((btn as Button).Content as StackPanel).Children[1]) as TextBlock).Text;
                return value;
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Offers 0/1 choices. In these sensor handlers the recent_data index is always the
        /// register address minus 200 (78/278, 79/279, 75/275, 76/276, 77/277, 94/294).
        /// </summary>
        private void IllSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[78], 278,false, list);
        }

        private void SRQSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[79], 279, false, list);
        }

        private void PT1Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[75], 275, false, list);
        }

        private void PT2Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[76], 276, false, list);
        }

        private void NTCSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[77], 277, false, list);
        }

        private void THCSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            // Uses a single use register (94/294), which matches the single TH flag that drives
            // both temperature and humidity series.
            SetupControllerListValue(sender, controller.recent_data[94], 294, false, list);
        }

        /// <summary>
        /// Unlike the other value handlers, this one checks the user's authority before opening the
        /// dialog.
        /// </summary>
        private void ILLMin_Click(object sender, RoutedEventArgs e)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                double CurMax = System.Convert.ToDouble(Regex.Replace(model.Sensor_ILL_Max, "[^0-9]", ""));
                // Register 287 accepts 0 up to the current maximum, so the minimum cannot be set
                // above the max shown.
                XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(this.controller,
                    GetTitle(sender),
                    GetCurValue(sender),
                    "lux",
                    287,
                    1.0,
                    string.Format("0~{0}lux", CurMax),
                    0,
                    CurMax);
            }
        }

        /// <summary>
        /// Mirrors ILLMin_Click: register 289 accepts the current minimum up to 200000, so the max
        /// cannot go below the min shown.
        /// </summary>
        private void ILLMax_Click(object sender, RoutedEventArgs e)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                // Same digit stripping as in ILLMin_Click, applied to the min text.
                double CurMin = System.Convert.ToDouble(Regex.Replace(model.Sensor_ILL_Min, "[^0-9]", ""));
                XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(this.controller,
                    GetTitle(sender),
                    GetCurValue(sender),
                    "lux",
                    289,
                    1.0,
                    string.Format("{0}~200000lux", CurMin),
                    CurMin,
                    200000);
            }
        }


        /// <summary>
        /// Parses the current SRQ max with the same digit stripping, but as an int, and limits
        /// register 291 to 0..max.
        /// </summary>
        private void SRQMin_Click(object sender, RoutedEventArgs e)
        {
            int CurMax = System.Convert.ToInt32(Regex.Replace(model.Sensor_SRQ_Max, "[^0-9]", ""));
            SetupControllerValue(sender,
                    "W/㎡",
                    291,
                    1,
                    Range2Str(string.Format("0~{0}", CurMax), "W/㎡"),
                    0,
                    CurMax);
        }

        /// <summary>
        /// Register 292 accepts the current SRQ min up to 20000.
        /// </summary>
        private void SRQMax_Click(object sender, RoutedEventArgs e)
        {
            int CurMin = System.Convert.ToInt32(Regex.Replace(model.Sensor_SRQ_Min, "[^0-9]", ""));
            SetupControllerValue(sender,
                    "W/㎡",
                    292,
                    1,
                    Range2Str(string.Format("{0}~20000", CurMin), "W/㎡"),
                    CurMin,
                    20000);
        }

        /// <summary>
        /// Calibration offset at register 284, scale 1, bounded to -500..500.
        /// </summary>
        private void ILLCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                    "lux",
                    284,
                    1,
                    Range2Str("-500~500", "lux"),
                    -500,
                    500);
        }

        /// <summary>
        /// Calibration offset at register 285 with scale 1. The displayed range text and the
        /// numeric bounds are passed separately.
        /// </summary>
        private void SRQCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                    "W/㎡",
                    285,
                    1,
                    Range2Str("-50~500", "W/㎡"),
                    -500,
                    500);
        }

        /// <summary>
        /// The temperature-type calibrations pass scale 10, not 1, matching their one-decimal range
        /// text; their bounds are -20..20.
        /// </summary>
        private void TempCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                    "℃",
                    295,
                    10,
                    Range2Str("-20.0~20.0", "℃"),
                    -20,
                    20);
        }

        /// <summary>
        /// Humidity offset at register 296, with the same scale and bounds as temperature.
        /// </summary>
        private void HumiCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                    "%",
                    296,
                    10,
                    Range2Str("-20.0~20.0", "%"),
                    -20,
                    20);
        }


        /// <summary>
        /// NTC offset at register 283. Together with PT1 at 281 and PT2 at 282, these sit beside
        /// the illumination and SRQ offsets at 284 and 285.
        /// </summary>
        private void NTCCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                    "℃",
                    283,
                    10,
                    Range2Str("-20.0~20.0", "℃"),
                    -20,
                    20);
        }

        /// <summary>
        /// PT1 offset at register 281.
        /// </summary>
        private void PT1Cal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                    "℃",
                    281,
                    10,
                    Range2Str("-20.0~20.0", "℃"),
                    -20,
                    20);
        }

        /// <summary>
        /// PT2 offset at register 282.
        /// </summary>
        private void PT2Cal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender,
                    "℃",
                    282,
                    10,
                    Range2Str("-20.0~20.0", "℃"),
                    -20,
                    20);
        }

        /// <summary>
        /// Parameterless signature matching UpdateRealtimeGraph, so UpdateUI can queue it with
        /// Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();

        /// <summary>
        /// Shared selector that returns an item's Rate, the same value used as Y in
        /// CreateRealtimeGraphDataSource.
        /// </summary>
        static Func<RealtimeGraphItem, double> wv = new Func<RealtimeGraphItem, double>(ci => ci.Rate);
    }
}
