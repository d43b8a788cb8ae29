/*
 * Shows a gauge and a scrolling time-series graph for one floor-plan item, polling the inherited
 * ValueList every three seconds instead of reacting to each update. On each tick, key 200 sets the
 * gauge's setpoint and key 217 sets its reading and is appended to the graph. The graph's
 * collection is trimmed to a time window read from XProtocolManager. The base-class overrides give
 * a fixed size and report every system and output state as on, while keyboard, mouse and
 * context-menu handlers forward to FloorPlanPanel's Call* methods.
 */
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using XProtocol.DetailView;

namespace XProtocol.FPContainer
{
    /// <summary>
    /// UC_3301LPanel.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UC_3301LPanel : FloorPlanPanel
    {
        #region PROPERTIES
        /// <summary>
        /// Lets the tick handler queue UpdateRealtimeGraphCall on the plotter's dispatcher, passing
        /// the new reading.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);
        /// <summary>
        /// Created on the first Loaded event and reused afterwards; Unloaded only stops it, so a
        /// reloaded panel resumes polling with the same graph.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer flipTimer = null;
        /// <summary>
        /// Backing list for the plotted line; the data source built from it observes it, so adding
        /// or removing items redraws the graph.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        #endregion //PROPERTIES

        #region INITIALIZE
        public UC_3301LPanel()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                // Already set up by an earlier load: restart polling and return so the line graph
                // is not added a second time.
                if (flipTimer != null)
                {
                    flipTimer.Start();
                    return;
                }

                Color[] aar = new Color[] { Color.FromRgb(0xFF, 0xA1, 0x00) };

                rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
                realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), aar[0], 2, "C.TEMP.");
                realtimePlotter.NewLegend.Visibility = Visibility.Hidden;

                flipTimer = new System.Windows.Threading.DispatcherTimer();
                // Three-second poll, so the graph gains at most one point per tick.
                flipTimer.Interval = new TimeSpan(0, 0, 3);
                flipTimer.Tick += new EventHandler(flipTimer_Tick);
                flipTimer.Start();
            };
            Unloaded += (s, e) => flipTimer.Stop();
        }

        private void flipTimer_Tick(object sender, EventArgs e)
        {
            // ValueList values are strings; a value that does not parse leaves the gauge as it
            // was.
            if (ValueList.ContainsKey((ushort)200))
            {
                var val = ValueList[200];
                double v1 = 0;
                if (double.TryParse(val.Value, out v1))
                {
                    gaugeTemper.SetupValue = v1;
                }
            }

            if (ValueList.ContainsKey((ushort)217))
            {
                var val = ValueList[217];
                double v1 = 0;
                if (double.TryParse(val.Value, out v1))
                {
                    gaugeTemper.GaugeValue = v1;
                    // The gauge is set at once, while the graph append is queued instead of run
                    // inline.
                    realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), v1);
                }
            }
        }

        /// <summary>
        /// Drops points from the front while they are older than RealtimeGraphWidth minutes, then
        /// appends the new point. With a width of 5, any point more than 300 seconds old is
        /// removed. Trimming stops at the first newer point, so it relies on points being stored
        /// oldest first. Failures are logged and swallowed so one bad update does not stop the
        /// timer.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            DateTime now = DateTime.Now;

            try
            {
                // remove data
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // insert data  
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Keeps timestamps strictly increasing: if the newest point is not older than
                    // now, the reading is discarded.
                    if (now <= item.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = now,
                    Rate = value1,
                });
            }
            catch (Exception exc)
            {
                Util.Logging.PrintLog("UC_3301LPanel::UpdateRealtimeGraphCall() : " + exc.Message + "\n" + exc.StackTrace);
            }
        }

        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rates)
        {
            Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> graphsource = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            // X comes from the date axis' own conversion of each timestamp, so points line up with
            // its tick labels; Y is the reading.
            graphsource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            graphsource.SetYMapping(ci => ci.Rate);
            return graphsource;
        }
        #endregion //INITIALIZE

        #region OVERRIDE METHODS
        public override void InitUI()
        {
            
        }

        /// <summary>
        /// Fixed root size of 300 by 320, independent of the content's measured size.
        /// </summary>
        public override double GetRootWidth()
        {
            return 300;
        }

        public override double GetRootHeight()
        {
            return 320;
        }

        public override void SetSystemItem(int index, string name)
        {
        }

        public override void SetSystemState(int index, bool bOn)
        {
        }

        /// <summary>
        /// This panel has no system or output indicators: the setters ignore their input and both
        /// getters always report true.
        /// </summary>
        public override bool GetSystemState(int index)
        {
            return true;
        }

        public override void SetOutputItem(int index, string name)
        {
        }

        public override void LayoutUpdate()
        {
        }

        public override void SetOutputState(int index, bool bOn)
        {
        }

        public override bool GetOutputState(int index)
        {
            return true;
        }
        #endregion //OVERRIDE METHODS

        #region BASIC_EVENT
        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                this.CallOnDelete(this, null);

                // Marking the key handled keeps Delete from also reaching the child controls.
                e.Handled = true;
            }
        }

        private void UserControl_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // A new preview is built on each hover and dropped on leave.
            this.ToolTip = CreateTooltip();
        }

        private void UserControl_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.ToolTip = null;
        }

        private Rectangle CreateTooltip()
        {
            Rectangle rect = new Rectangle();
            rect.Width = 300;
            rect.Height = 115;

            // The brush paints a live image of this control, scaled into the 300 by 115 rectangle.
            VisualBrush vbrush = new VisualBrush(this);

            rect.Fill = vbrush;

            return rect;
        }
        #endregion //BASIC_EVENT

        #region CONTEXTMENU_EVENT

        private void ctxSetSameSize_Click(object sender, RoutedEventArgs e)
        {
            this.CallOnSetSizeLikeThis(this, null);
        }

        private void ctxAlignLeft_Click(object sender, RoutedEventArgs e)
        {
            // Each alignment item differs only in the AlignType passed to CallOnAlign.
            this.CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.LEFT));
        }

        private void ctxAlignCenter_Click(object sender, RoutedEventArgs e)
        {
            this.CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.CENTER));
        }

        private void ctxAlignRight_Click(object sender, RoutedEventArgs e)
        {
            this.CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.RIGHT));
        }

        private void ctxAlignTop_Click(object sender, RoutedEventArgs e)
        {
            this.CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.TOP));
        }

        private void ctxAlignMiddle_Click(object sender, RoutedEventArgs e)
        {
            this.CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.MIDDLE));
        }

        private void ctxAlignBottom_Click(object sender, RoutedEventArgs e)
        {
            this.CallOnAlign(this, new PanelAlignEventArgs(PanelAlignEventArgs.AlignType.BOTTOM));
        }
        #endregion //CONTEXTMENU_EVENT

        private void UserControl_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.CallOnDoubleClick(this, null);
        }
    }
}
