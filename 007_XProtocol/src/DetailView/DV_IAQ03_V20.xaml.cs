/*
 * Shows one controller's particulate and VOC readings in a WPF detail view and lets the user edit
 * its settings. Each incoming byte array updates a model taken from the XAML resources. A step
 * queued on the dispatcher then appends the model's four current values to four time-stamped
 * collections that feed four line graphs, and drops points older than the configured graph width.
 * Each click handler opens a setup dialog through base-class helpers, passing a fixed numeric
 * identifier, unit text, a displayed range and numeric bounds that match it. Init must run after
 * InitializeComponent, because it reads the model resource and the plotter that
 * InitializeComponent sets up.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Common;
using XProtocol.DetailView.Models;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows.Media;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_IAQ03_V20.xaml
    /// </summary>	
    public partial class DV_IAQ03_V20 : BaseDetailView
    {
        /// <summary>
        /// Null until Init fetches the resource keyed "model". UpdateUI and InitializeUI both
        /// dereference it.
        /// </summary>
        private DV_IAQ03_V20Model model = null;
        /// <summary>
        /// One collection per plotted series, kept in time order with the oldest item at index 0.
        /// UpdateRealtimeGraph trims from the front and appends at the back.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private Color[] rt_colors = null;

        public DV_IAQ03_V20()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// The controller is assigned before UpdateTextBlock because that call reads
        /// controller.Name, so a null ctrl throws at that point.
        /// </summary>
        public DV_IAQ03_V20(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controller.Name);

            Init();
        }

        private void Init()
        {
            // The as cast yields null when the resource is missing or of another type, and later
            // calls on model then throw.
            model = this.Resources["model"] as DV_IAQ03_V20Model;

            rt_colors = new Color[4];
            rt_colors[0] = Color.FromRgb(0xFF, 0x00, 0x00);
            rt_colors[1] = Color.FromRgb(0x00, 0xFF, 0x00);
            rt_colors[2] = Color.FromRgb(0x00, 0x00, 0xFF);
            rt_colors[3] = Color.FromRgb(0x42, 0xC9, 0xB0);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            // Collection, color slot and legend label are paired by position. The line thickness
            // is 2 for every series.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "PM1.0");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "PM2.5");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "PM10");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, "VOC");
        }

        /// <summary>
        /// Wraps one collection as a plot source. X is the item's Date converted by dateAxis into
        /// the axis's numeric scale, and Y is Rate. Later Add and RemoveAt calls on these same
        /// collection objects are what the graphs draw from.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Returns without touching the model when no controller is set. Otherwise the model
        /// decodes the data first, and only then is the graph step queued, so the queued step reads
        /// the freshly updated values.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (controller == null)
                return;

            model.Update(data);

            // BeginInvoke returns at once and runs UpdateRealtimeGraph later on the plotter's
            // dispatcher thread, so changes to the observed collections happen there whatever
            // thread calls UpdateUI.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
        }

        private delegate void UpdateRealtimGraphDelegate();
        private void UpdateRealtimeGraph()
        {
            // Taken once, so all four points appended in this call share one timestamp. The
            // duplicate check on col1's last item relies on that.
            DateTime now = DateTime.Now;

            // Any exception is swallowed and the rest of this call is skipped. The next call
            // starts again with trimming.
            try
            {
                // Trimming stops at the first item young enough to keep, which is correct only
                // because dates increase along the collection. Example: with RealtimeGraphWidth 5
                // the limit is 300 seconds, so an item 301 seconds old is removed and one 299
                // seconds old ends the loop. DateTime.Now is read afresh on every pass rather than
                // using now.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem bef = rtgraph_col1[0];
                    if ((DateTime.Now - bef.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem bef = rtgraph_col2[0];
                    if ((DateTime.Now - bef.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem bef = rtgraph_col3[0];
                    if ((DateTime.Now - bef.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem bef = rtgraph_col4[0];
                    if ((DateTime.Now - bef.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }

                // Skips the append when the clock has not moved past the newest point, for example
                // when two queued updates run within one clock tick or the clock was set back.
                // This keeps dates strictly increasing for the front trimming above.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= lastItem.Date)
                        return;
                }


                // The four appends run together, so col1's last date stands for all four
                // collections.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = model.PM10});
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = model.PM25 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = model.PM100 });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = model.VOC });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resets through the model only and leaves the graph collections as they are.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        private void btnSensorSamplingCount_Click(object sender, RoutedEventArgs e)
        {
            // The range text and the numeric bounds 2 and 32 are written separately, so a change
            // to one has to be made in the other too.
            string sRange = String.Format("{0}:2 ~ 32{1}", Res2Str("range"), Res2Str("count"));
            SetupControllerValue(sender, Res2Str("count"), (ushort)243, 1, sRange, 2, 32);
        }

        
        /// <summary>
        /// The four offset handlers (identifiers 244 to 247) share bounds of -500 to 500 and differ
        /// only in identifier and unit text.
        /// </summary>
        private void btnSensorCalPM10_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:-500 ~ 500㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", (ushort)244, 1, sRange, -500, 500);
        }

        private void btnSensorCalPM25_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:-500 ~ 500㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", (ushort)245, 1, sRange, -500, 500);
        }

        private void btnSensorCalPM100_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:-500 ~ 500㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", (ushort)246, 1, sRange, -500, 500);
        }

        private void btnSensorCalVOC_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:-500 ~ 500ppb", Res2Str("range"));
            SetupControllerValue(sender, "ppb", (ushort)247, 1, sRange, -500, 500);
        }

        private void btnSensorCalPM10_S_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            // The -S handlers use another overload, which takes a title built from a resource
            // string plus "-S" and the model's current value in place of sender. They pass 100
            // where the other handlers pass 1, together with the fractional range 0.01 to 3.
            SetupControllerValue(Res2Str("pm10_cal") + "-S", model.SensorCal_PM10_S, Res2Str("x_"), (ushort)249, 100, sRange,
                    0.01, 3);
        }

        private void btnSensorCalPM25_S_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            SetupControllerValue(Res2Str("pm25_cal") + "-S", model.SensorCal_PM25_S, Res2Str("x_"), (ushort)250, 100, sRange,
                    0.01, 3);
        }

        private void btnSensorCalPM100_S_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            SetupControllerValue(Res2Str("pm100_cal") + "-S", model.SensorCal_PM100_S, Res2Str("x_"), (ushort)251, 100, sRange,
                    0.01, 3);
        }

        private void btnSensorCalVOC_S_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            SetupControllerValue(Res2Str("voc_cal") + "-S", model.SensorCal_VOC_S, Res2Str("x_"), (ushort)252, 100, sRange,
                    0.01, 3);
        }
        private void btnAlarmSettingPM10Max_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            // The last argument is true when register 254 (recent_data[54]) is zero. Registers 254
            // to 257 go with the PM10, PM25, PM100 and VOC alarm buttons in that order.
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", (ushort)254, 1, sRange, 0, 1000, false, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }
        private void btnAlarmSettingPM25Max_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            // The same pattern as the PM10 button: the recent_data index is the identifier minus
            // 200, so 255 reads index 55.
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", (ushort)255, 1, sRange, 0, 1000, false, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }
        private void btnAlarmSettingPM100Max_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", (ushort)256, 1, sRange, 0, 1000, false, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }
        private void btnAlarmSettingVOCMax_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:0 ~ 1000ppb", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "ppb", (ushort)257, 1, sRange, 0, 1000, false, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        private void btnSetupAO1Type_Click(object sender, RoutedEventArgs e)
        {
            // The keys 1 to 4 follow the same order as the four graph labels in Init.
            ListValueItems comboItems1 = new ListValueItems();
            comboItems1.Add(0, Res2Str("unused"));
            comboItems1.Add(1, "PM1.0");
            comboItems1.Add(2, "PM2.5");
            comboItems1.Add(3, "PM10");
            comboItems1.Add(4, "VOC");

            // Register 259 (recent_data[59]) supplies the current selection. The list keys 0 to 4 are
            // the values offered for this setting, with 0 meaning unused.
            SetupControllerListValue(sender, controller.recent_data[59], (ushort)259, false, comboItems1);
        }

        /// <summary>
        /// AO1 minimum and maximum use identifiers 260 and 261, both limited to 0 to 10 V.
        /// </summary>
        private void btnAnalogAO1Min_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:0 ~ 10V", Res2Str("range"));
            SetupControllerValue(sender, "V", (ushort)260, 1, sRange, 0, 10);
        }
        private void btnAnalogAO1Max_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:0 ~ 10V", Res2Str("range"));
            SetupControllerValue(sender, "V", (ushort)261, 1, sRange, 0, 10);
        }


        /// <summary>
        /// The analog scaling handlers come in minimum and maximum pairs with consecutive
        /// identifiers, the minimum even and the maximum odd: PM10 262/263, PM25 264/265, PM100
        /// 266/267 and VOC 268/269. All are limited to 0 to 1000 in their unit.
        /// </summary>
        private void btnAnalogPM10Min_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", (ushort)262, 1, sRange, 0, 1000);
        }
        private void btnAnalogPM10Max_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", (ushort)263, 1, sRange, 0, 1000);
        }
        private void btnAnalogPM25Min_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", (ushort)264, 1, sRange, 0, 1000);
        }
        private void btnAnalogPM25Max_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", (ushort)265, 1, sRange, 0, 1000);
        }
        private void btnAnalogPM100Min_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", (ushort)266, 1, sRange, 0, 1000);
        }
        private void btnAnalogPM100Max_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", (ushort)267, 1, sRange, 0, 1000);
        }
        private void btnAnalogVOCMin_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:0 ~ 1000ppb", Res2Str("range"));
            SetupControllerValue(sender, "ppb", (ushort)268, 1, sRange, 0, 1000);
        }
        private void btnAnalogVOCMax_Click(object sender, RoutedEventArgs e)
        {
            string sRange = String.Format("{0}:0 ~ 1000ppb", Res2Str("range"));
            SetupControllerValue(sender, "ppb", (ushort)269, 1, sRange, 0, 1000);
        }
    }
}
