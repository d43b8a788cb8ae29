/*
 * A WPF detail view that feeds each data packet from a controller into a model and plots the
 * model's values as timed lines on a realtime chart. Init binds eight point collections to the
 * chart through CreateRealtimeGraphDataSource, but only the first two become lines at once.
 * UpdateUI passes each packet to the model and queues UpdateRealtimeGraph on the plotter's
 * dispatcher. That method adds lines for the S1–S3 series once their values are nonzero, drops
 * points older than the configured window and appends the current readings. Four buttons each show
 * one of four borders and collapse the others.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using XProtocol.DetailView.Models;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Collections.ObjectModel;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_LGInvert_Chiller_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_LGInvert_Chiller_V100 : BaseDetailView
    {
        /// <summary>
        /// Eight line colours, where index n colours the line for rtgraph_col(n+1), so colour index
        /// and collection number are off by one.
        /// </summary>
        private Color[] rt_colors = null;
        /// <summary>
        /// Flags isGraphAdded1..6 track whether the lines for rtgraph_col3..col8 have been added.
        /// They only guard AddLineGraph: a flag is cleared when its value reads zero, and the next
        /// nonzero reading calls AddLineGraph again for the same collection.
        /// </summary>
        private bool isGraphAdded1 = false;
        private bool isGraphAdded2 = false;
        private bool isGraphAdded3 = false;
        private bool isGraphAdded4 = false;
        private bool isGraphAdded5 = false;
        private bool isGraphAdded6 = false;

        /// <summary>
        /// This constructor does not set controller, so UpdateUI here depends on whatever value the
        /// base class gives it.
        /// </summary>
        public DV_LGInvert_Chiller_V100()
        {
            // InitializeComponent must run before Init, because Init reads the "model" resource
            // that the XAML load creates.
            InitializeComponent();
            Init();
        }
        public DV_LGInvert_Chiller_V100(Common.Controller ctrl, string controllerName) // 동적 생성 매개변수
        {
            InitializeComponent();
            controller = ctrl;
            // The explicit cast throws InvalidCastException if the entry under "LGINVERTER" holds
            // anything other than a Dictionary<string, object>.
            names = (Dictionary<string, object>)(controller.additional_List)["LGINVERTER"];
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }
        

        /// <summary>
        /// Taken from the XAML resources in Init, so the view and the bindings in markup share one
        /// model instance.
        /// </summary>
        DV_LGinvert_Chiller_V100Model model;
        /// <summary>
        /// One point collection per series. col1 and col2 are drawn from startup, and col3–col8 get
        /// their lines only when their values first become nonzero.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        ObservableCollection<RealtimeGraphItem> rtgraph_col8;

        

        Dictionary<string, object> names = null;

        private void Init()
        {

            // With "as", a missing or mistyped resource leaves model null, and the first UpdateUI
            // or InitializeUI then throws NullReferenceException.
            model = this.Resources["model"] as DV_LGinvert_Chiller_V100Model;

            // 8 colors
            rt_colors = new Color[8];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(251, 95, 255);
            rt_colors[5] = Color.FromRgb(90, 170, 107);
            rt_colors[6] = Color.FromRgb(255, 186, 0);
            rt_colors[7] = Color.FromRgb(42, 54, 0);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();

            // Only the two col1 and col2 series get lines here; the other six are added later by
            // UpdateRealtimeGraph.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "고압M");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "저압M");

        }
    


                /// <summary>
                /// Wraps a collection so the plotter maps each item's Date to x through
                /// dateAxis.ConvertToDouble and its Rate to y. Each call creates a new source over
                /// the same collection.
                /// </summary>
                private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }
        /// <summary>
        /// Delegate type used to queue UpdateRealtimeGraph through Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();
        public override void UpdateUI(byte[] data)
        {
            // With no controller the packet is ignored: the model is not updated and no graph work
            // is queued.
            if (controller == null) return;

            model.Update(data, controller);
            // BeginInvoke queues the graph update without waiting, so the collections bound to the
            // plotter are changed on its dispatcher thread. UpdateUI returns before the points are
            // added.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
        }
        static Func<RealtimeGraphItem, double> hu;
        /// <summary>
        /// Runs on the plotter's dispatcher once per UpdateUI. It adds any needed lines, trims
        /// expired points from all eight collections, then appends one timestamped point per
        /// nonzero reading.
        /// </summary>
        private void UpdateRealtimeGraph()
        {
            DateTime cur_time = DateTime.Now;
            // Each series follows the same pattern. The first nonzero value adds the line before
            // the append below gives it its first point, and a zero value clears the flag.
            if (model.dHP1 != 0 && !isGraphAdded1)
            {
                realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "고압S1");
                isGraphAdded1 = true;
            }
            else if (model.dHP1 == 0 && isGraphAdded1)
            {
                isGraphAdded1 = false;
            }

            if (model.dLP1 != 0 && !isGraphAdded2)
            {
                realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, "저압S1");
                isGraphAdded2 = true;
            }
            else if (model.dLP1 == 0 && isGraphAdded2)
            {
                isGraphAdded2 = false;
            }
            if (model.dHP2 != 0 && !isGraphAdded3)
            {
                realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "고압S2");
                isGraphAdded3 = true;
            }
            else if (model.dHP2 == 0 && isGraphAdded3)
            {
                isGraphAdded3 = false;
            }
            if (model.dLP2 != 0 && !isGraphAdded4)
            {
                realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "저압S2");
                isGraphAdded4 = true;
            }
            else if (model.dLP2 == 0 && isGraphAdded4)
            {
                isGraphAdded4 = false;
            }
            if (model.dHP3 != 0 && !isGraphAdded5)
            {
                realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, "고압S3");
                isGraphAdded5 = true;
            }
            else if (model.dHP3 == 0 && isGraphAdded5)
            {
               isGraphAdded5 = false;
            }
            if (model.dLP3 != 0 && !isGraphAdded6)
            {
                realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, "저압S3");
                isGraphAdded6 = true;
            }
            else if (model.dLP3 == 0 && isGraphAdded6)
            {
                isGraphAdded6 = false;
            }


            // Any exception in trimming or appending is caught and ignored, so that tick's points
            // are lost without notice.
            try
            {
                // Points are appended in time order, so expired ones sit at the front. Each loop
                // removes from index 0 while the oldest point is older than RealtimeGraphWidth *
                // 60 seconds, and stops at the first newer point or an empty list. Example: a
                // width of 5 gives 300 s, so a point 301 s old is removed and one 299 s old ends
                // the loop.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                // Same trimming for col2. The remaining loops repeat it for col3 through col8 in
                // turn.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        RealtimeGraphItem item = rtgraph_col3[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        RealtimeGraphItem item = rtgraph_col4[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        RealtimeGraphItem item = rtgraph_col5[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        RealtimeGraphItem item = rtgraph_col6[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        RealtimeGraphItem item = rtgraph_col7[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col7.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col8.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col8[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col8.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // If the newest col1 point is not older than cur_time, the whole append step is
                // skipped for every series, which avoids two points with the same timestamp. When
                // col1 is empty this check does not run.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (cur_time <= item.Date)
                        return;
                }
                // Zero readings are not stored, so a series shows a gap instead of a zero point,
                // and the cur_time check above relies on col1 having points.
                if (model.dHP != 0)
                {
                    rtgraph_col1.Add(new RealtimeGraphItem() { Date = cur_time, Rate = model.dHP});
                }
               
                if (model.dLP != 0)
                {
                    rtgraph_col2.Add(new RealtimeGraphItem() { Date = cur_time, Rate = model.dLP });
                }
                // The S1–S3 series use the same nonzero test as the line-adding block, so their
                // line is always added in an earlier block of this same call before their first
                // point.
                if (model.dHP1 != 0)
                {
                    rtgraph_col3.Add(new RealtimeGraphItem() { Date = cur_time, Rate = model.dHP1 });
                }

               if (model.dLP1 != 0)
                {
                    rtgraph_col4.Add(new RealtimeGraphItem() { Date = cur_time, Rate = model.dLP1 });
                }
                if (model.dHP2 != 0)
                {
                    rtgraph_col5.Add(new RealtimeGraphItem() { Date = cur_time, Rate = model.dHP2 });
                }
             
                if (model.dLP2 != 0)
                {
                    rtgraph_col6.Add(new RealtimeGraphItem() { Date = cur_time, Rate = model.dLP2 });
                }
                if (model.dHP3 != 0)
                {
                    rtgraph_col7.Add(new RealtimeGraphItem() { Date = cur_time, Rate = model.dHP3 });
                }
            
                if (model.dLP3 != 0)
                {
                    rtgraph_col8.Add(new RealtimeGraphItem() { Date = cur_time, Rate = model.dLP3 });
                }
            }
           
            
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Whatever the current state, this shows border1 and collapses borders 2–4, so the four
        /// buttons act as a one-of-four selector rather than a toggle.
        /// </summary>
        private void ToggleButton_Click(object sender, RoutedEventArgs e)
        {
            if (border1.Visibility == Visibility.Collapsed)

            {
                border1.Visibility = Visibility.Visible;
                border2.Visibility = Visibility.Collapsed;
                border3.Visibility = Visibility.Collapsed;
                border4.Visibility = Visibility.Collapsed;
            }
            else
            {
                border1.Visibility = Visibility.Visible;
                border2.Visibility = Visibility.Collapsed;
                border3.Visibility = Visibility.Collapsed;
                border4.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Shows border2 and collapses the other three, whatever its current visibility.
        /// </summary>
        private void ToggleButton2_Click(object sender, RoutedEventArgs e)
        {
            if (border2.Visibility == Visibility.Collapsed)

            {
                border2.Visibility = Visibility.Visible;
                border1.Visibility = Visibility.Collapsed;
                border3.Visibility = Visibility.Collapsed;
                border4.Visibility = Visibility.Collapsed;
            }
            else
            {
                border2.Visibility = Visibility.Visible;
                border1.Visibility = Visibility.Collapsed;
                border3.Visibility = Visibility.Collapsed;
                border4.Visibility = Visibility.Collapsed;
            }

        }
        /// <summary>
        /// Shows border3 and collapses the other three, whatever its current visibility.
        /// </summary>
        private void ToggleButton3_Click(object sender, RoutedEventArgs e)
        {
            if (border3.Visibility == Visibility.Collapsed)

            {
                border3.Visibility = Visibility.Visible;
                border1.Visibility = Visibility.Collapsed;
                border2.Visibility = Visibility.Collapsed;
                border4.Visibility = Visibility.Collapsed;
            }
            else
            {
                border3.Visibility = Visibility.Visible;
                border1.Visibility = Visibility.Collapsed;
                border2.Visibility = Visibility.Collapsed;
                border4.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Shows border4 and collapses the other three, whatever its current visibility.
        /// </summary>
        private void ToggleButton4_Click(object sender, RoutedEventArgs e)
        {
            if (border4.Visibility == Visibility.Collapsed)

            {
                border4.Visibility = Visibility.Visible;
                border1.Visibility = Visibility.Collapsed;
                border2.Visibility = Visibility.Collapsed;
                border3.Visibility = Visibility.Collapsed;
            }
            else
            {
                border4.Visibility = Visibility.Visible;
                border1.Visibility = Visibility.Collapsed;
                border2.Visibility = Visibility.Collapsed;
                border3.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Passes initialisation to the model's Init and leaves the graph collections and line
        /// flags unchanged.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }


    };
}
