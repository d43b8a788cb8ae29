/*
 * Sets up the real-time line chart of a detail view with thirteen series, and provides helpers
 * that switch indicator styles and row visibility on the UI thread. Init builds a thirteen-color
 * palette and creates one observable collection per series. It wraps each collection in a data
 * source that maps an item's Date through the date axis to X and its Rate to Y, then adds it to
 * the plotter as a labelled line two units thick. Init also caches the ON/OFF styles that
 * UpdateStateCall later assigns, so it has to run before any state update. UpdateState and
 * ShowMainValue do their work directly when called on the element's thread, and otherwise post it
 * through that element's Dispatcher.
 */
#pragma warning disable 0168
#pragma warning disable 0219

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;

using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.ViewportRestrictions;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;





namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ESSHP10.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ESSHP10 : BaseDetailView
    {
        private void Init()
        {
            // Palette index i colors the series backed by rtgraph_col(i+1), so indices 0 to 12
            // line up with the thirteen AddLineGraph calls below; adding a series needs a larger
            // array.
            rt_colors = new System.Windows.Media.Color[13];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(247, 219, 2);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(195, 0, 16);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(146, 0, 51);
            rt_colors[3] = System.Windows.Media.Color.FromRgb(47, 79, 126);
            rt_colors[4] = System.Windows.Media.Color.FromRgb(37, 124, 123);
            rt_colors[5] = System.Windows.Media.Color.FromRgb(76, 103, 13);
            rt_colors[6] = System.Windows.Media.Color.FromRgb(42, 59, 53);
            rt_colors[7] = System.Windows.Media.Color.FromRgb(130, 112, 38);
            rt_colors[8] = System.Windows.Media.Color.FromRgb(173, 108, 7);
            rt_colors[9] = System.Windows.Media.Color.FromRgb(99, 46, 38);
            rt_colors[10] = System.Windows.Media.Color.FromRgb(170, 175, 168);
            rt_colors[11] = System.Windows.Media.Color.FromRgb(38, 34, 34);
            rt_colors[12] = System.Windows.Media.Color.FromRgb(215, 34, 130);


            // Each collection is the backing store handed to exactly one line graph below, so
            // items added to rtgraph_colN are what series N draws from.
            rtgraph_col1 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col9 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col10 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col11 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col12 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col13 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();

            // Some legend labels are looked up through Res2Str by resource key, while others are
            // fixed text.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("water_inlet"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("water_outlet"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "PHE/in");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, "PHE/out");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("oa"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("discharge"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("inhale"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("condensing"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col9), rt_colors[8], 2, "Coil In");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col10), rt_colors[9], 2, "Coil Out");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col11), rt_colors[10], 2, "DRH");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col12), rt_colors[11], 2, "HP");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col13), rt_colors[12], 2, "LP");



            // 범례 위치를 조절합니다.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
            // The `as` cast gives null if the resource is missing or is not a Style, and
            // UpdateStateCall would then assign null and clear the border's style.
            stateOnStyle = this.Resources["StateON"] as Style;
            stateOffStyle = this.Resources["StateOFF"] as Style;
        }

        /// <summary>
        /// The X and Y lambdas run when the plotter reads the points, not here, so dateAxis must be
        /// available by the time the chart is drawn.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> dataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            dataSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            dataSource.SetYMapping(ci => ci.Rate);

            return dataSource;
        }

        /// <summary>
        /// Its signature matches UpdateStateCall so it can be passed to Dispatcher.BeginInvoke with
        /// the same two arguments.
        /// </summary>
        delegate void UpdateStateDelegate(Border bd, bool bValue);
        private void UpdateState(Border bd, bool bValue)
        {
            // On the owning thread the style changes immediately. From any other thread
            // BeginInvoke only queues the call and returns at once, so the change takes effect
            // later.
            if (bd.CheckAccess()) UpdateStateCall(bd, bValue);
            else bd.Dispatcher.BeginInvoke(new UpdateStateDelegate(UpdateStateCall), bd, bValue);
        }
        private void UpdateStateCall(Border bd, bool bValue)
        {
            // True selects the StateON style and false selects the StateOFF style, both cached by
            // Init.
            if (bValue) bd.Style = stateOnStyle;
            else bd.Style = stateOffStyle;

        }

        /// <summary>
        /// Uses the same direct-or-dispatch pattern as UpdateState, with the row definition's own
        /// Dispatcher.
        /// </summary>
        delegate void ShowMainValueDelegate(RowDefinition rdef, bool bShow);
        private void ShowMainValue(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess()) ShowMainValueCall(rdef, bShow);
            else rdef.Dispatcher.BeginInvoke(new ShowMainValueDelegate(ShowMainValueCall), rdef, bShow);
        }
        private void ShowMainValueCall(RowDefinition rdef, bool bShow)
        {
            // A height of 45 shows the row. A height of 0 collapses it without removing it, so it
            // can be shown again later.
            if (bShow) rdef.Height = new GridLength(45);
            else rdef.Height = new GridLength(0);
        }
    }
}
