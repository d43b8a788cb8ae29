/*
 * Sets up this detail view's realtime chart and gives thread-aware helpers for its status borders
 * and value rows. Init builds thirteen colors and thirteen point collections and pairs each with a
 * line series on realtimePlotter through CreateRealtimeGraphDataSource. It also caches the StateON
 * and StateOFF styles that UpdateStateCall applies, so Init must run before UpdateState.
 * UpdateState and ShowMainValue do their work at once on the UI thread and otherwise queue it on
 * the element's Dispatcher.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ESSHP101.xaml에 대한 상호 작용 논리
    /// DV_ESSHP101.xaml.cs
    /// </summary>
    public partial class DV_ESSHP101 : BaseDetailView
    {
        /// <summary>
        /// Takes thirteen doubles, matching the thirteen series Init creates, plus an int argument,
        /// so such an update can be marshalled to the UI thread.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10, double value11, double value12, double value13, int nUseSensor);
        /// <summary>
        /// Lets UpdateStateCall be queued through Dispatcher.BeginInvoke with its two arguments.
        /// </summary>
        private delegate void UpdateStateDelegate(Border bd, bool bValue);
        private delegate void ShowMainValueDelegate(RowDefinition rdef, bool bShow);

        private void Init()
        {
            // Entry i colors the series built from rtgraph_col(i+1), so the array must hold at
            // least thirteen entries.
            rt_colors = new Color[13];
            rt_colors[0] = Color.FromRgb(247, 219, 2);
            rt_colors[1] = Color.FromRgb(195, 0, 16);
            rt_colors[2] = Color.FromRgb(146, 0, 51);
            rt_colors[3] = Color.FromRgb(47, 79, 126);
            rt_colors[4] = Color.FromRgb(37, 124, 123);
            rt_colors[5] = Color.FromRgb(76, 103, 13);
            rt_colors[6] = Color.FromRgb(42, 59, 53);
            rt_colors[7] = Color.FromRgb(130, 112, 38);
            rt_colors[8] = Color.FromRgb(173, 108, 7);
            rt_colors[9] = Color.FromRgb(99, 46, 38);     
            rt_colors[10] = Color.FromRgb(170, 175, 168);            
            rt_colors[11] = Color.FromRgb(38, 34, 34);
            rt_colors[12] = Color.FromRgb(215, 34, 130);

            // Each collection holds the points for one series; items added to it later become that
            // line's plotted data.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col9 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col10 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col11 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col12 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col13 = new ObservableCollection<RealtimeGraphItem>();

            // The order of these calls sets the series order in the legend; each line is 2 wide,
            // and some labels come from Res2Str while others are fixed text.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("water_inlet"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("water_outlet"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "PHE/in");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, "PHE/out");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("oa"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "Comp Out");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, "Comp In");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("superheat_degree"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col9), rt_colors[8], 2, "Coil In");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col10), rt_colors[9], 2, "Coil Out");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col11), rt_colors[10], 2, "DRH");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col12), rt_colors[11], 2, "HP");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col13), rt_colors[12], 2, "LP");

            // Puts the chart legend on the right side of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            // The as cast yields null if the entry is not a Style, and UpdateStateCall would then
            // set the border's Style to null.
            stateOnStyle = Resources["StateON"] as Style;
            stateOffStyle = Resources["StateOFF"] as Style;
        }

        /// <summary>
        /// Wraps a point collection so the plotter reads X from each item's Date and Y from its
        /// Rate.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            // Dates are mapped through dateAxis so the points line up with that axis's scale.
            ds.SetXMapping(x => dateAxis.ConvertToDouble(x.Date));
            ds.SetYMapping(y => y.Rate);
            return ds;
        }

        private void UpdateState(Border bd, bool bValue = false)
        {
            // CheckAccess is true only on the border's owning thread; from any other thread,
            // BeginInvoke queues the change and returns without waiting for it.
            if (bd.CheckAccess())
                UpdateStateCall(bd, bValue);
            else bd.Dispatcher.BeginInvoke(new UpdateStateDelegate(UpdateStateCall), bd, bValue);
        }

        private void UpdateStateCall(Border bd, bool bValue)
        {
            // true applies StateON and false applies StateOFF; UpdateState passes false when the
            // flag is omitted.
            if (bValue)
                bd.Style = stateOnStyle;
            else bd.Style = stateOffStyle;
        }

        private void ShowMainValue(RowDefinition rdef, bool bShow)
        {
            // Same thread check as UpdateState, so callers on any thread can show or hide a row.
            if (rdef.CheckAccess())
                ShowMainValueCall(rdef, bShow);
            else rdef.Dispatcher.BeginInvoke(new ShowMainValueDelegate(ShowMainValueCall), rdef, bShow);
        }

        private void ShowMainValueCall(RowDefinition rdef, bool bShow)
        {
            // A height of 45 shows the row and 0 collapses it, while the row stays in the grid's
            // row list.
            if (bShow)
                rdef.Height = new GridLength(45);
            else rdef.Height = new GridLength(0);
        }

    }
}
