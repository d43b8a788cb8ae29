/*
 * Plots live readings as time-based line series in a DynamicDataDisplay plotter, with one series
 * per measured quantity. Setting ChartId to anything other than -1 builds the colour palette and
 * calls InitLineSeries. That creates one observable collection and one LineGraph per name and
 * keeps them at matching positions in SeriesDatasources and SeriesCollection. UpdateRealtimeGraph
 * then appends one reading per series, read by reflection from the model, and drops readings older
 * than the configured window. Toggle buttons, whose Tag holds a series Description, show or hide
 * the matching graph by comparing Description.Tag values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Common;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using XLanguage;
using XProtocol.DetailView.Models;
using System.Windows.Media;

namespace XProtocol.DetailView.Controls
{
    /// <summary>
    /// chartControl.xaml 的交互逻辑
    /// </summary>
    public partial class ChartControl : UserControl
    {
        /// <summary>
        /// Defaults to -1, which means no series exist yet. WPF runs the change callback only when
        /// the value actually changes.
        /// </summary>
        public static readonly DependencyProperty ChartIdProperty =
            DependencyProperty.Register("ChartId", typeof(int), typeof(ChartControl), new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnChartIdPropertyChanged));
        public int ChartId
        {
            get { return (int)GetValue(ChartIdProperty); }
            set { SetValue(ChartIdProperty, value); }
        }
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(ChartControl), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnTitlePropertyChanged));
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Copies the new title into the header label. Concatenating with an empty string turns a
        /// null title into an empty string.
        /// </summary>
        static void OnTitlePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var chart = d as ChartControl;
            chart.chartHeader.Content = e.NewValue + "";
        }

        static void OnChartIdPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var chart = d as ChartControl;
            // The palette must exist before InitLineSeries runs, because each series takes its
            // colour by index from rt_colors.
            if (chart.ChartId != -1)
            {
                // There are fifteen entries, which is enough for the longer of the two name lists.
                chart.rt_colors = new Color[15];
                chart.rt_colors[0] = Color.FromRgb(0xF7, 0xDB, 0x02);
                chart.rt_colors[1] = Color.FromRgb(0xC3, 0x00, 0x10);
                chart.rt_colors[2] = Color.FromRgb(0x92, 0x00, 0x33);
                chart.rt_colors[3] = Color.FromRgb(0x2F, 0x4F, 0x7E);
                chart.rt_colors[4] = Color.FromRgb(0x25, 0x7c, 0x7b);
                chart.rt_colors[5] = Color.FromRgb(0x4c, 0x67, 0x0d);
                chart.rt_colors[6] = Color.FromRgb(0x2a, 0x3b, 0x35);
                chart.rt_colors[7] = Color.FromRgb(0x82, 0x70, 0x26);
                chart.rt_colors[8] = Color.FromRgb(0xad, 0x6c, 0x07);
                chart.rt_colors[9] = Color.FromRgb(0x63, 0x2e, 0x26);
                chart.rt_colors[10] = Color.FromRgb(0xaa, 0xaf, 0xa8);
                chart.rt_colors[11] = Color.FromRgb(0x26, 0x22, 0x22);
                chart.rt_colors[12] = Color.FromRgb(0xD7, 0x22, 0x82);
                chart.rt_colors[13] = Color.FromRgb(0xD7, 0xDB, 0x82);
                chart.rt_colors[14] = Color.FromRgb(0xD7, 0x22, 0x35);

                chart.InitLineSeries(chart.ChartId);
            }
        }

        /// <summary>
        /// Holds one collection per series, in the same order as the names list and
        /// SeriesCollection. UpdateRealtimeGraph relies on that order to pick a property index.
        /// </summary>
        List<ObservableCollection<RealtimeGraphItem>> _SeriesDatasources = null;
        public List<ObservableCollection<RealtimeGraphItem>> SeriesDatasources
        {
            get
            {
                if (_SeriesDatasources == null)
                {
                    _SeriesDatasources = new List<ObservableCollection<RealtimeGraphItem>>();
                }
                return _SeriesDatasources;
            }
            set
            {
                _SeriesDatasources = value;
            }
        }
        /// <summary>
        /// Holds the LineGraph for each series, searched by Description.Tag when a toggle button
        /// changes.
        /// </summary>
        List<LineGraph> _SeriesCollection = null;
        public List<LineGraph> SeriesCollection
        {
            get
            {
                if (_SeriesCollection == null)
                {
                    _SeriesCollection = new List<LineGraph>();
                }
                return _SeriesCollection;
            }
            set
            {
                _SeriesCollection = value;
            }
        }
        /// <summary>
        /// Holds the eleven series names used when ChartId is not 0.
        /// </summary>
        string[] NamesOfEach = new string[] { XLang.Instance.Res2Str("discharge_pressure"),
            XLang.Instance.Res2Str("suction_pressure"),
            XLang.Instance.Res2Str("refueling_pressure"),
            XLang.Instance.Res2Str("medium_pressure"),
            XLang.Instance.Res2Str("discharge_temper"),
            XLang.Instance.Res2Str("suction_temper"),
            XLang.Instance.Res2Str("refueling_temper"),
            XLang.Instance.Res2Str("liquid_outlet_temperature"),
            XLang.Instance.Res2Str("operating_current"),
            XLang.Instance.Res2Str("suction_gas_overheating_degree"),
            XLang.Instance.Res2Str("operating_frequency") };
        /// <summary>
        /// Holds the fifteen series names used when ChartId is 0. This count matches the 15 grid
        /// columns set in UniformGrid_Loaded.
        /// </summary>
        string[] NamesOfRep = new string[] { XLang.Instance.Res2Str("discharge_pressure"),
            XLang.Instance.Res2Str("suction_pressure"),
            XLang.Instance.Res2Str("refueling_pressure"),
            XLang.Instance.Res2Str("medium_pressure"),
            XLang.Instance.Res2Str("discharge_temper"),
            XLang.Instance.Res2Str("suction_temper"),
            XLang.Instance.Res2Str("refueling_temper"),
            XLang.Instance.Res2Str("liquid_outlet_temperature"),
            XLang.Instance.Res2Str("operating_current"),
            XLang.Instance.Res2Str("suction_gas_overheating_degree"),
            XLang.Instance.Res2Str("cooling_outlet_temper"),
            XLang.Instance.Res2Str("cooling_outlet_temperature"),
            XLang.Instance.Res2Str("outdoor_temper"),
            XLang.Instance.Res2Str("in_freezer_temper"),
            XLang.Instance.Res2Str("signal_detection_current") };
        Color[] rt_colors=null;
        #region Timer
        DispatcherTimer timer;
        #endregion

        #region Ctor & Init  

        public ChartControl()
        {
            InitializeComponent();
        }

        public void InitLineSeries(int chartId)
        {
            realtimePlotter.NewLegendVisible = false;
            SeriesDatasources.Clear();
            // For example, ChartId 0 creates 15 series and ChartId 2 creates 11.
            string[] names = chartId == 0 ? NamesOfRep : NamesOfEach;
            for (int i = 0; i < names.Length; i++)
            {
                var dataSorce = new ObservableCollection<RealtimeGraphItem>();
                SeriesDatasources.Add(dataSorce);
                // Each graph is drawn with line thickness 2, takes the colour at the same index as
                // its name, and uses the localized name as its legend text.
                var graphSeries = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(dataSorce), rt_colors[i], 2, names[i]);
                // The tag joins ChartId and the series index as text, so ChartId 1 with i = 3
                // gives "13". The toggle buttons match graphs against this value.
                graphSeries.Description.Tag = $"{ChartId}{i}";
                SeriesCollection.Add(graphSeries);
            }
        }

        /// <summary>
        /// Wraps a collection so the plotter redraws as items are added or removed. X is the item
        /// date converted through the date axis, and Y is its Rate.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        #endregion

        #region 实时波形图数据改变
        /// <summary>
        /// Call this once per sample after InitLineSeries has run, with `now` as the sample time.
        /// Any exception is caught and only its stack trace is printed.
        /// </summary>
        public void UpdateRealtimeGraph(DV_SCSEWONSCREW100001Model model, DateTime now)
        {
            try
            {
                // The property index starts at 1 and rises with each series, so series 0 of chart
                // 0 reads Value0_1.
                int index = 1;
                foreach (var dataSorce in SeriesDatasources)
                {
                    while (true)
                    {
                        if (dataSorce.Count > 0)
                        {
                            var first = dataSorce[0];
                            // Readings are removed from the front while they are older than
                            // RealtimeGraphWidth minutes, measured against the current clock
                            // rather than `now`. With a width of 5, anything older than 300
                            // seconds is dropped.
                            if ((DateTime.Now - first.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                                dataSorce.RemoveAt(0);
                            else
                                break;
                        }
                        else
                            break;
                    }
                    if (dataSorce.Count > 0)
                    {
                        var last = dataSorce[dataSorce.Count - 1];
                        // A sample no newer than the last stored one leaves the whole method. The
                        // series after this one then get no new point either, although they have
                        // already been checked in order up to here.
                        if (now <= last.Date)
                            return;
                    }
                    // The unboxing cast needs the property to hold a double. If the property is
                    // missing or holds another type, an exception is thrown, which the catch below
                    // handles, and the remaining series are skipped.
                    dataSorce.Add(new RealtimeGraphItem { Date = now, Rate = (double)GetPropValue(model, $"Value{ChartId}_{index++}") });
                }
            }
            catch (Exception ex)
            {
                // The error is written to the console and the remaining series are left as they
                // are.
                Console.WriteLine(ex.StackTrace);
            }
        }

        public static object GetPropValue(object src, string propName)
        {
            // Looks up a public instance property by name. If no property has that name,
            // GetProperty returns null and the call throws a NullReferenceException.
            return src.GetType().GetProperty(propName).GetValue(src, null);
        }
        #endregion

        #region set wave select status

        /// <summary>
        /// Buttons whose Tag is not a Description are ignored.
        /// </summary>
        private void ToggleButton_Checked(object sender, RoutedEventArgs e)
        {
            var arg = sender as ToggleButton;
            var desc = arg.Tag as Description;
            if (desc == null)
                return;
            // Finds the first graph whose tag string, such as "13", equals the button's
            // description tag.
            var lineGraph = SeriesCollection.FirstOrDefault(x => x.Description.Tag.Equals(desc.Tag));
            if (lineGraph != null)
            {
                lineGraph.Visibility = Visibility.Visible;
            }

        }

        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            var arg = sender as ToggleButton;
            var desc = arg.Tag as Description;
            if (desc == null)
                return;
            var lineGraph = SeriesCollection.FirstOrDefault(x => x.Description.Tag.Equals(desc.Tag));
            if (lineGraph != null)
            {
                // Hidden keeps the line's place but stops drawing it, and checking the button
                // again makes it visible.
                lineGraph.Visibility = Visibility.Hidden;
            }
        }


        #endregion


        private void UniformGrid_Loaded(object sender, RoutedEventArgs e)
        {
            var control = sender as UniformGrid;
            // The column count matches the number of series created for this ChartId: 15 for chart
            // 0 and 11 otherwise.
            if (ChartId == 0)
            {
                control.Columns = 15;
            }
            else
            {
                control.Columns = 11;
            }
        }
    }
}
