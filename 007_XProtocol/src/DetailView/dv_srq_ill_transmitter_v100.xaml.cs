/*
 * Shows a detail view for one controller that reports illumination and solar radiation quantity.
 * It plots both values on a rolling realtime graph and lets the user change sensor range and
 * calibration settings. UpdateUI passes each incoming byte packet to the model taken from the
 * view's resources. It then queues UpdateRealtimeGraph on the plotter's dispatcher, which drops
 * points older than the configured window and appends the model's current ILL and SRQ values under
 * one shared timestamp. The button handlers read the clicked button's title and current value,
 * then send them with a unit, a fixed code, a range text and numeric limits to the setup helpers.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Text.RegularExpressions;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol.DetailView.Models;

using Common;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SRQ_ILL_TRANSMITTER_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SRQ_ILL_TRANSMITTER_V100 : BaseDetailView
    {
        /// <summary>
        /// Lets UpdateUI queue UpdateRealtimeGraph on the plotter's dispatcher thread instead of
        /// touching the point collections directly.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();
        /// <summary>
        /// Taken from the XAML resource "model" in Init, so it is null if that resource is missing
        /// or has another type.
        /// </summary>
        DV_SRQ_ILL_TRANSMITTER_V100Model model;
        /// <summary>
        /// Seven slots are allocated, but only entries 0 and 1 are filled, one for each plotted
        /// line.
        /// </summary>
        Color[] rt_colors = null;
        /// <summary>
        /// Illumination points, kept oldest first, because UpdateRealtimeGraph trims from index 0
        /// and appends at the end.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Solar radiation points, appended together with rtgraph_col1 so both lines share the same
        /// timestamps.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// With this constructor controller stays null, so Init does not set a controller name and
        /// UpdateUI ignores every packet.
        /// </summary>
        public DV_SRQ_ILL_TRANSMITTER_V100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// controller must be assigned before Init runs, because Init copies its name into the
        /// model.
        /// </summary>
        public DV_SRQ_ILL_TRANSMITTER_V100(Controller ctrl)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, ctrl.Name);
            controller = ctrl;
            Init();
        }

        void Init()
        {
            model = this.Resources["model"] as DV_SRQ_ILL_TRANSMITTER_V100Model;
            if (controller != null)
                model.ControllerName = controller.Name;

            rt_colors = new Color[7];
            rt_colors[0] = Color.FromRgb(0xFF, 0x00, 0x00);//red
            rt_colors[1] = Color.FromRgb(75, 95, 95);//회색

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            
            // Both series are bound once here; later adds and removals on the collections reach
            // the plotter through these data sources.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("illumination"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("solar_radiation_quantity"));
        }

        /// <summary>
        /// X is the item's date converted through dateAxis so the points line up with the time
        /// axis, and Y is the item's Rate.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> q = new EnumerableDataSource<RealtimeGraphItem>(rates);
            q.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            q.SetYMapping((ci) => ci.Rate);
            return q;
        }

        /// <summary>
        /// A null or empty packet, or a view without a controller, is dropped before the model is
        /// touched.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;
            if (controller == null) return;
            model.Update(data);
            // BeginInvoke does not wait, so the graph reads the model's values when the queued
            // call runs, and these may come from a later packet.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
        }

        private void UpdateRealtimeGraph()
        {
            DateTime now = System.DateTime.Now;

            try
            {
                RealtimeGraphItem item = default;

                // Removes points from the front while the oldest is older than RealtimeGraphWidth
                // minutes; with a width of 10, anything older than 600 seconds goes. The loop
                // stops at the first point inside the window because later points are newer.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];

                        //xxx분전 데이터일 경우
                        if ((System.DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);//data 삭제
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }

                // Trims the solar radiation series the same way but on its own, so the two series
                // can differ in length if their dates ever differ.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        item = rtgraph_col2[0];

                        //xxx분전 데이터일 경우
                        if ((System.DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);//data 삭제
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }

                // Skips the append when the newest illumination point is not older than now, for
                // example when two updates fall within one clock tick. This keeps timestamps
                // strictly rising, and both series are skipped together.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];

                    //마지막 데이터보다 과거의 데이터일 경우
                    if (now <= item.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = model.ILL });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = model.SRQ });
            }
            catch (System.Exception ex)
            {
                
            }
        }

        /// <summary>
        /// Resets the model's displayed values.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Expects a Button whose Content is a StackPanel with a TextBlock at child 0. Any other
        /// shape throws inside the try, and the method returns null.
        /// </summary>
        public string GetTitle(object btn)
        {
            try
            {
                return ((((btn as Button).Content as StackPanel).Children[0]) as TextBlock).Text;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same layout rule as GetTitle, reading child 1, which holds the currently shown value.
        /// </summary>
        public string GetCurValue(object btn)
        {
            try
            {
                return ((((btn as Button).Content as StackPanel).Children[1]) as TextBlock).Text;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Users with NORMAL authority get an error box and nothing is sent. Otherwise the upper
        /// limit comes from model.Sensor_ILL_Max with every non-digit character stripped, so
        /// "2000lux" becomes 2000. If no digits remain, the conversion throws.
        /// </summary>
        private void ILLMin_Click(object sender, RoutedEventArgs e)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            double max = System.Convert.ToDouble(Regex.Replace(model.Sensor_ILL_Max, @"[^0-9]", ""));
            XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller,
                                                                        GetTitle(sender),
                                                                        GetCurValue(sender),
                                                                        "lux",
                                                                        287,
                                                                        1,
                                                                        string.Format("0~{0}lux", max),
                                                                        0,
                                                                        max);
        }

        /// <summary>
        /// Mirror of ILLMin_Click: the current minimum becomes the lower limit, and the upper limit
        /// is fixed at 200000 lux.
        /// </summary>
        private void ILLMax_Click(object sender, RoutedEventArgs e)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            double min = System.Convert.ToDouble(Regex.Replace(model.Sensor_ILL_Min, @"[^0-9]", ""));
            XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller,
                                                                        GetTitle(sender),
                                                                        GetCurValue(sender),
                                                                        "lux",
                                                                        289,
                                                                        1,
                                                                        string.Format("{0}~200000lux", min),
                                                                        min,
                                                                        200000);
        }


        /// <summary>
        /// Goes through SetupControllerValue with the W/㎡ unit, and uses the current maximum with
        /// non-digits stripped as the upper limit.
        /// </summary>
        private void SRQMin_Click(object sender, RoutedEventArgs e)
        {
            int max = System.Convert.ToInt32(Regex.Replace(model.Sensor_SRQ_Max, @"[^0-9]", ""));
            SetupControllerValue(sender,
                                 "W/㎡",
                                 291,
                                 1,
                                 Range2Str(string.Format("0~{0}", max), "W/㎡"),
                                 0,
                                 max);
        }

        /// <summary>
        /// Mirror of SRQMin_Click: the stripped current minimum is the lower limit, and 20000 is
        /// the fixed upper limit.
        /// </summary>
        private void SRQMax_Click(object sender, RoutedEventArgs e)
        {
            int min = System.Convert.ToInt32(Regex.Replace(model.Sensor_SRQ_Min, @"[^0-9]", ""));
            SetupControllerValue(sender,
                                 "W/㎡",
                                 292,
                                 1,
                                 Range2Str(string.Format("{0}~20000", min), "W/㎡"),
                                 min,
                                 20000);
        }

        /// <summary>
        /// Fixed limits of -500 and 500 lux, with no dependence on model values.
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
        /// Same pattern as ILLCal_Click, with the W/㎡ unit and its own code.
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

    }
}
