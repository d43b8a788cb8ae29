/*
 * Shows a live detail view for one controller and lets the user change its settings. Each UpdateUI
 * call hands the raw packet to the model taken from the XAML resources, hides every tab but the
 * first for normal users, and queues the latest twenty readings onto the plotter's dispatcher.
 * There they are appended to twenty time-stamped series, and each series is trimmed to a sliding
 * time window. The click handlers read the controller's cached register array, always at index
 * address minus 200, build a label and a range, and pass the target register to shared setup
 * helpers that perform the write. Init must run after InitializeComponent, and the order of
 * series, colours, sensor bits and values must stay aligned.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.Common;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_ESSHP500.xaml
    /// </summary>
    public partial class DV_ESSHP500 : BaseDetailView
    {
        /// <summary>
        /// Looked up in the XAML resource dictionary by Init rather than created here, so markup
        /// that refers to the same resource sees this object. UpdateUI feeds it each packet, and
        /// the handlers read its current values as the defaults they pass to the setup dialogs.
        /// </summary>
        private DetailView.Models.DV_ESSHP500Model model;

        /// <summary>
        /// Line colours by series position: entry i colours the series held in rtgraph_col(i+1).
        /// Init fills all twenty entries.
        /// </summary>
        private System.Windows.Media.Color[] rt_colors = null;

        /// <summary>
        /// Backing stores for the twenty plotted series, in the order UpdateRealtimeGraph receives
        /// values. Series 1 to 15 are temperature sensors that can be switched off, 16 is
        /// superheat, and 17 to 20 are HP1, LP1, HP2 and LP2. Items are appended in time order and
        /// trimmed from the front, which RemoveExpiredDataInChart relies on.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col8;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col9;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col10;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col11;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col12;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col13;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col14;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col15;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col16;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col17;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col18;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col19;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col20;

        /// <summary>
        /// Latches once the normal-user tab hiding has been applied, so UpdateUI does it only once.
        /// The latch is set only for the NORMAL authority, so for any other authority the check is
        /// repeated on every update.
        /// </summary>
        private bool bCheckUserAuth = false;

        /// <summary>
        /// Leaves controller unset. Init therefore skips copying the controller name, and the
        /// defrost and power handlers report an error instead of writing.
        /// </summary>
        public DV_ESSHP500()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is assigned before Init runs, because Init copies its name into the
        /// model.
        /// </summary>
        public DV_ESSHP500(Common.Controller ctrl)
        {
            InitializeComponent();
            this.controller = ctrl;
            Init();
        }

        /// <summary>
        /// Wires the view in one pass: it fetches the model, builds the palette, creates the series
        /// collections and registers each one with the plotter. It must run after
        /// InitializeComponent, since it needs the resource dictionary, realtimePlotter and,
        /// through the data source mappings, dateAxis.
        /// </summary>
        private void Init()
        {
            // The as cast yields null when the resource is missing or of another type, and every
            // later use of model assumes the lookup succeeded.
            model = this.Resources["model"] as DetailView.Models.DV_ESSHP500Model;
            if (null != controller)
                model.ControllerName = controller.Name;

            // Twenty colours, one per series. The index used here must match the collection and
            // label passed in the same AddLineGraph call below.
            rt_colors = new System.Windows.Media.Color[20];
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
            rt_colors[13] = System.Windows.Media.Color.FromRgb(215, 219, 130);
            rt_colors[14] = System.Windows.Media.Color.FromRgb(215, 34, 53);
            rt_colors[15] = System.Windows.Media.Color.FromRgb(37, 34, 130);
            rt_colors[16] = System.Windows.Media.Color.FromRgb(215, 34, 123);
            rt_colors[17] = System.Windows.Media.Color.FromRgb(215, 0, 130);
            rt_colors[18] = System.Windows.Media.Color.FromRgb(175, 34, 130);
            rt_colors[19] = System.Windows.Media.Color.FromRgb(215, 34, 168);

            // Each collection is created once and never replaced. The data sources built below
            // hold these instances, so assigning a new collection to a field later would not
            // change what the plotter draws.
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
            rtgraph_col14 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col15 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col16 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col17 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col18 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col19 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col20 = new ObservableCollection<RealtimeGraphItem>();

            // Registration order sets the legend order, and every line is drawn with thickness 2.
            // Series 1 and 16 take localised labels from resources, and the rest use fixed sensor
            // names. Bit n of the mask built in UpdateUI governs series n+1. Adding a series
            // therefore needs a collection, a colour, a registration here, a mask bit, an argument
            // and an append, all at the same position.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("oa"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "Coil1 In");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "Coil1 Out");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, "Comp1 In");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "Comp1 Out");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "PHE1 Out");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, "Water1 In");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, "Water1 Out");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col9), rt_colors[8], 2, "Comp2 In");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col10), rt_colors[9], 2, "Comp2 Out");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col11), rt_colors[10], 2, "Coil2 In");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col12), rt_colors[11], 2, "Coil2 Out");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col13), rt_colors[12], 2, "PHE2 Out");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col14), rt_colors[13], 2, "Water2 In");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col15), rt_colors[14], 2, "Water2 Out");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col16), rt_colors[15], 2, Res2Str("superheat_degree"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col17), rt_colors[16], 2, "HP1");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col18), rt_colors[17], 2, "LP1");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col19), rt_colors[18], 2, "HP2");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col20), rt_colors[19], 2, "LP2");

            // Pins the legend to the right edge of the plot area.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Uses the given collection as the point source for one line. X is each item's Date
        /// converted by dateAxis into the axis's numeric scale, and Y is its Rate. The mappings are
        /// lambdas applied per item, so they read each item's fields when the points are taken
        /// rather than when the source is built.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> res = new EnumerableDataSource<RealtimeGraphItem>(rates);
            res.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            res.SetYMapping(ci => ci.Rate);
            return res;
        }

        /// <summary>
        /// Per-packet entry point. The model parses the packet first, so the sensor flags and
        /// readings read further down are already the new ones. The graph work is only queued at
        /// the end, so the new points appear after the plotter's dispatcher runs it.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            //일반사용자로 접속했을 경우 운전모드(ON/OFF), 추기운전(RUN/STOP)을 제외한 나머지를 감춘다.
            if (false == this.bCheckUserAuth)
            {
                // Only the NORMAL authority hides anything. The first item in tabControl.Items
                // stays visible and every later tab goes through ShowControl with false, so
                // reordering the tabs in the XAML changes which one remains.
                if (OwnerAuthority == Common.UserAuthority.NORMAL)
                {
                    // Skips exactly one item: the first pass clears the flag and continues, and
                    // every later pass hides its tab.
                    bool bFirst = true;

                    // Every entry in tabControl.Items has to be a TabItem, because the foreach
                    // casts each one to that type.
                    foreach (TabItem item in tabControl.Items)
                    {
                        if (true == bFirst)
                        {
                            bFirst = false;
                            continue;
                        }

                        ShowControl(item, false);
                    }

                    // Set only inside the NORMAL branch, so the tabs are hidden once per view
                    // instance. Nothing in this class shows them again.
                    bCheckUserAuth = true;
                }
            }

            // Builds the nUseSensor mask. Bits 0 to 14 mirror the model's sensor-use flags in
            // series order. Example: with only OA and Coil1 In in use, bits 0 and 1 give 0x3, the
            // fixed bits below add 0xF8000, and nFlag ends up as 0xF8003.
            int nFlag = 0x00;
            if (model.SU_OA) nFlag |= (1 << 0);
            if (model.SU_Coil1In) nFlag |= (1 << 1);
            if (model.SU_Coil1Out) nFlag |= (1 << 2);
            if (model.SU_Comp1In) nFlag |= (1 << 3);
            if (model.SU_Comp1Out) nFlag |= (1 << 4);
            if (model.SU_PHE1Out) nFlag |= (1 << 5);
            if (model.SU_Water1In) nFlag |= (1 << 6);
            if (model.SU_Water1Out) nFlag |= (1 << 7);
            if (model.SU_Comp2In) nFlag |= (1 << 8);
            if (model.SU_Comp2Out) nFlag |= (1 << 9);
            if (model.SU_Coil2In) nFlag |= (1 << 10);
            if (model.SU_Coil2Out) nFlag |= (1 << 11);
            if (model.SU_PHE2Out) nFlag |= (1 << 12);
            if (model.SU_Water2In) nFlag |= (1 << 13);
            if (model.SU_Water2Out) nFlag |= (1 << 14);
            // Superheat and the four pressure series have no use flag in the model, so their bits
            // 15 to 19 are always set.
            nFlag |= (1 << 15);
            nFlag |= (1 << 16);
            nFlag |= (1 << 17);
            nFlag |= (1 << 18);
            nFlag |= (1 << 19);

            // Arguments are positional and must follow the series order set up in Init: value n is
            // stored in rtgraph_col n. Swapping two readings here silently swaps their plotted
            // lines.
            UpdateRealtimeGraph(model.D_OATemp, model.D_Coil1InTemp, model.D_Coil1OutTemp
                , model.D_Comp1InTemp, model.D_Comp1OutTemp, model.D_PHE1OutTemp, model.D_Water1InTemp
                , model.D_Water1OutTemp, model.D_Comp2InTemp, model.D_Comp2OutTemp, model.D_Coil2InTemp
                , model.D_Coil2OutTemp, model.D_PHE2OutTemp, model.D_Water2InTemp, model.D_Water2OutTemp
                , model.D_SuperHeat, model.D_HP1, model.D_LP1, model.D_HP2, model.D_LP2
                , nFlag);
        }

        /// <summary>
        /// Has the same signature as UpdateRealtimeGraphCall, so that method can be wrapped for
        /// Dispatcher.BeginInvoke. BeginInvoke hands the boxed argument list to the target in this
        /// order.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3,
            double value4, double value5, double value6, double value7, double value8, double value9,
            double value10, double value11, double value12, double value13, double value14, double value15,
            double value16, double value17, double value18, double value19, double value20, 
            int nUseSensor);

        /// <summary>
        /// Hands the values to the plotter's dispatcher instead of touching the collections
        /// directly. BeginInvoke queues the call and returns at once, so UpdateUI never waits, and
        /// queued updates run in the order they were posted. This keeps every change to the plotted
        /// collections on the dispatcher thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3,
            double value4, double value5, double value6, double value7, double value8, double value9,
            double value10, double value11, double value12, double value13, double value14, double value15,
            double value16, double value17, double value18, double value19, double value20,
            int nUseSensor)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                value1, value2, value3, value4, value5, value6, value7, value8, value9, value10,
                    value11, value12, value13, value14, value15, value16, value17, value18, value19, value20,
                    nUseSensor);
        }

        /// <summary>
        /// Drops points from the front that are older than the configured window, with
        /// RealtimeGraphWidth multiplied by 60 to give seconds. Items are appended with rising
        /// dates, so the first point still inside the window ends the scan. Example: a width of 10
        /// gives 600 s; points aged 700 s and 610 s are removed, and one aged 590 s stops the loop.
        /// An empty collection exits at once.
        /// </summary>
        private void RemoveExpiredDataInChart(ObservableCollection<RealtimeGraphItem> col)
        {
            while (true)
            {
                if (col.Count <= 0) break;

                RealtimeGraphItem item = col[0];

                // The comparison is strictly greater than, so a point exactly at the window edge
                // is kept. DateTime.Now is read again on each pass rather than taken from the
                // caller's timestamp.
                if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    col.RemoveAt(0);
                else
                    break;
            }
        }

        /// <summary>
        /// Runs on the plotter's dispatcher. It trims every series to the time window, rejects a
        /// sample that is not newer than the last point of series 1, and then appends the readings
        /// whose bits are set. All points of one sample share a single timestamp, so they line up
        /// on the time axis.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3,
            double value4, double value5, double value6, double value7, double value8, double value9,
            double value10, double value11, double value12, double value13, double value14, double value15,
            double value16, double value17, double value18, double value19, double value20,
            int nUseSensor)
        {
            // Taken once, before any trimming, and used for every point this call adds.
            DateTime now = DateTime.Now;

            // Any exception is logged with its stack trace and swallowed. The series keep whatever
            // was trimmed or appended before the failure, and later updates keep running.
            try
            {
                // Trimming runs on every call, even when the sample is rejected further down, so
                // old points still expire while samples are being dropped.
                this.RemoveExpiredDataInChart(rtgraph_col1);
                this.RemoveExpiredDataInChart(rtgraph_col2);
                this.RemoveExpiredDataInChart(rtgraph_col3);
                this.RemoveExpiredDataInChart(rtgraph_col4);
                this.RemoveExpiredDataInChart(rtgraph_col5);
                this.RemoveExpiredDataInChart(rtgraph_col6);
                this.RemoveExpiredDataInChart(rtgraph_col7);
                this.RemoveExpiredDataInChart(rtgraph_col8);
                this.RemoveExpiredDataInChart(rtgraph_col9);
                this.RemoveExpiredDataInChart(rtgraph_col10);
                this.RemoveExpiredDataInChart(rtgraph_col11);
                this.RemoveExpiredDataInChart(rtgraph_col12);
                this.RemoveExpiredDataInChart(rtgraph_col13);
                this.RemoveExpiredDataInChart(rtgraph_col14);
                this.RemoveExpiredDataInChart(rtgraph_col15);
                this.RemoveExpiredDataInChart(rtgraph_col16);
                this.RemoveExpiredDataInChart(rtgraph_col17);
                this.RemoveExpiredDataInChart(rtgraph_col18);
                this.RemoveExpiredDataInChart(rtgraph_col19);
                this.RemoveExpiredDataInChart(rtgraph_col20);

                // Series 1 acts as the clock for all series. If its last point is at or after now,
                // the whole sample is dropped, so no series gets two points with the same time or
                // with an earlier time. Series 1 only receives points while bit 0 is set; when it
                // is empty, this check is skipped and the sample is always added.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem last_item = rtgraph_col1[rtgraph_col1.Count - 1];

                    // Returning here skips all twenty series, not only series 1.
                    if (now <= last_item.Date) return;
                }

                // Each bit test is true when bit n of nUseSensor is set. The mask never goes above
                // bit 19, so the int stays positive and the > 0 comparison holds. Example: with
                // 0xF8003, series 1 and 2 get points and series 3 to 15 are skipped.
                if ((nUseSensor & (1 << 0)) > 0)
                    rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                if ((nUseSensor & (1 << 1)) > 0)
                    rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
                if ((nUseSensor & (1<<2)) > 0)
                    rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
                if ((nUseSensor & (1<<3)) > 0)
                    rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = value4 });
                if ((nUseSensor & (1<<4)) > 0)
                    rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = value5 });
                if ((nUseSensor & (1 << 5)) > 0)
                    rtgraph_col6.Add(new RealtimeGraphItem() { Date = now, Rate = value6 });
                if ((nUseSensor & (1 << 6)) > 0)
                    rtgraph_col7.Add(new RealtimeGraphItem() { Date = now, Rate = value7 });
                if ((nUseSensor & (1 << 7)) > 0)
                    rtgraph_col8.Add(new RealtimeGraphItem() { Date = now, Rate = value8 });
                if ((nUseSensor & (1 << 8)) > 0)
                    rtgraph_col9.Add(new RealtimeGraphItem() { Date = now, Rate = value9 });
                if ((nUseSensor & (1 << 9)) > 0)
                    rtgraph_col10.Add(new RealtimeGraphItem() { Date = now, Rate = value10 });
                if ((nUseSensor & (1 << 10)) > 0)
                    rtgraph_col11.Add(new RealtimeGraphItem() { Date = now, Rate = value11 });
                if ((nUseSensor & (1 << 11)) > 0)
                    rtgraph_col12.Add(new RealtimeGraphItem() { Date = now, Rate = value12 });
                if ((nUseSensor & (1 << 12)) > 0)
                    rtgraph_col13.Add(new RealtimeGraphItem() { Date = now, Rate = value13 });
                if ((nUseSensor & (1 << 13)) > 0)
                    rtgraph_col14.Add(new RealtimeGraphItem() { Date = now, Rate = value14 });
                if ((nUseSensor & (1 << 14)) > 0)
                    rtgraph_col15.Add(new RealtimeGraphItem() { Date = now, Rate = value15 });
                // Superheat and the HP/LP series are appended for every accepted sample without
                // testing their bits.
                rtgraph_col16.Add(new RealtimeGraphItem(){Date = now, Rate = value16});
                rtgraph_col17.Add(new RealtimeGraphItem(){Date = now, Rate = value17});
                rtgraph_col18.Add(new RealtimeGraphItem(){Date = now, Rate = value18});
                rtgraph_col19.Add(new RealtimeGraphItem(){Date = now, Rate = value19});
                rtgraph_col20.Add(new RealtimeGraphItem(){Date = now, Rate = value20});
            }
            catch (Exception e)
            {
                // The log text names the class and the method so the entry can be traced, and the
                // view carries on after logging.
                Util.Logging.PrintLog("DV_ESSHP500::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Toggles bit 0x10 of register 297 after asking for confirmation. It reads the cached
        /// word, asks whether to stop when the bit is set or to start when it is clear, and then
        /// writes the word back with only that bit changed. With no controller it shows an error
        /// and writes nothing.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Only this handler and imgPower_MouseUp check for a missing controller before reading
            // recent_data.
            if (null == controller)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            //강제제상
            ushort nAddress = 297;
            // The cached array starts at register 200, so register 297 is element 97. The value is
            // whatever the last poll stored there.
            ushort curValue = (ushort)(controller.recent_data[297-200]);

			// Bit 4 of register 297. Bit 0 of the same register belongs to imgPower_MouseUp.
			byte mask = 0x10;
            bool bOn = false;
            bOn = (curValue & mask) > 0;

            MessageBoxResult result;

            // The question depends on the cached state: stop when the bit is set, start when it is
            // clear.
            if (bOn)
                result = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"),
                    MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("notify"),
                    MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Only an explicit No cancels, and the dialog offers only Yes and No.
            if (result == MessageBoxResult.No)
                return;

            // From here on, bOn holds the state to be written, not the state that was read.
            bOn = !bOn;

            // Clears bit 4 and keeps every other bit. The byte mask is promoted to int, so ~0x10
            // is 0xFFFFFFEF, the OR with 0xFF00 leaves it unchanged, and the AND removes only that
            // bit. Example: cached 0x0011 with bOn now false writes 0x0001; cached 0x0001 with bOn
            // now true becomes 0x0001 here and 0x0011 after the next step.
            ushort newValue = (ushort)(curValue & (0xFF00 | (~mask)));

            // The bit is set again only when the confirmed action is a start.
            if (bOn)
                newValue |= (ushort)mask;

            Console.WriteLine((int)curValue);

            // The text names the new state and is handed to SetValueForController together with
            // the address and value.
            string action = string.Format("{0} : {1}", Res2Str("defrost"), bOn == true ? Res2Str("run") : Res2Str("stop"));

            // SetValueForController reports the outcome as a bool. On false, the message comes
            // from XProtocolManager's DisplayErrMsg. This handler passes 2 as the fourth argument,
            // where the power handler passes 1, and the new state as 1 or 0.
            if (true == SetValueForController(nAddress, newValue, action, 2, bOn ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Follows the same confirm-and-write flow as the defrost handler on register 297, but for
        /// bit 0x01, and it builds the written word from zero instead of from the cached value.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (null == controller)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            //가동전원
            ushort nAddress = 297;
            // Holds the cached word at first; only its bit 0 is read before the value is reset
            // below.
            ushort newValue = (ushort)(controller.recent_data[297 - 200]);

			// Bit 0 of register 297.
			byte mask = 0x01;
            bool bOn = false;
            bOn = (newValue & mask) > 0;

            MessageBoxResult result;

            if (bOn)
                result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"),
                    MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"),
                    MessageBoxButton.YesNo, MessageBoxImage.Question);

            // As in the defrost handler, only No cancels.
            if (result == MessageBoxResult.No)
                return;

            bOn = !bOn;

            // Starting from 0 means the write carries bit 0 alone and sends every other bit of
            // register 297 as zero, including bit 4 used by defrosting. Example: cached 0x0010
            // with a confirmed start writes 0x0001; cached 0x0011 with a confirmed stop writes
            // 0x0000.
            newValue = 0;

            if (bOn)
                newValue |= (ushort)mask;

            // The action text uses the operation label and the new state.
            string action = string.Format("{0} : {1}", Res2Str("operation"), bOn == true ? Res2Str("run") : Res2Str("stop"));

            // Passes 1 as the fourth argument where the defrost handler passes 2; the success and
            // failure messages are the same.
            if (true == SetValueForController(nAddress, newValue, action, 1, bOn ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }

        }

        /// <summary>
        /// Offers three operating modes as list values 0, 1 and 2. It passes the cached raw value
        /// of register 302 as the current choice, along with the controller and the address, to
        /// XProtocolManager's list setup. This handler and all the setup handlers below read
        /// controller.recent_data without a null check, so they need a view built with a
        /// controller.
        /// </summary>
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems();
            item.Add(0, Res2Str("cooling"));
            item.Add(1, Res2Str("heating"));
            item.Add(2, "Hybrid");
            XProtocolManager.Instance().ChangeControllerListValueSetup(controller, Res2Str("op_mode"), controller.recent_data[302 - 200],
                (ushort)302, item);
        }

        private void btnSetupHeatingTemper_Click(object sender, RoutedEventArgs e)
        {
            // The upper bound comes from register 310, the heating maximum that
            // btnSetupHeatingMax_Click writes, stored in tenths. Example: a raw value of 450 gives
            // 45.0, so the range text reads 1.0~45.0 and the limits passed are 1.0 and 45.0. The
            // scale 10.0 and register 303 go with the write.
            int nHeatingMax = controller.recent_data[310 - 200];
            string sHeatingTemperRange = Range2Str(string.Format("1.0~{0:F1}", (double)nHeatingMax * 0.1), "℃");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("heating_temp"), model.HeatingTemp, "℃",
            (ushort)303, 10.0, sHeatingTemperRange, 1.0, (double)nHeatingMax * 0.1);
        }

        private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors the heating case. The lower bound is register 312, the cooling minimum, read
            // in tenths, and the upper bound is fixed at 150.0. Example: a raw value of 50 gives
            // the range 5.0~150.0 for register 304.
            int nCoolingMin = controller.recent_data[312 - 200];
            string sCoolingTemperRange = Range2Str(string.Format("{0:F1}~150.0", (double)nCoolingMin * 0.1), "℃");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("cooling_temper"), model.CoolingTemp, "℃",
            (ushort)304, 10.0, sCoolingTemperRange, (double)nCoolingMin * 0.1, 150.0);
        }

        /// <summary>
        /// The first of the single-matched-value setups. The arguments are the name, the current
        /// model value, the unit, the target register, a scale (1.0 for whole seconds, 10.0 where
        /// values carry one decimal), the range text, min and max, then true, the special value 0
        /// with the label for unused, and whether the cached register now equals that value. Here
        /// register 306 is element 106.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), model.Param_OutageRecovery, Res2Str("sec")
                , (ushort)306, 1.0, sRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        /// <summary>
        /// Register 307, element 107, with the same range and 0 as the special value.
        /// </summary>
        private void btnSetupPumpStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_stop_delay"), model.Param_PumpStopDelay, Res2Str("sec")
                , (ushort)307, 1.0, sRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        /// <summary>
        /// Register 308, element 108, from 1 to 250 seconds with 0 offered as unused.
        /// </summary>
        private void btnSetupRestartDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("restarting_delay"), model.Param_RestartDelay, Res2Str("sec")
                , (ushort)308, 1.0, sRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        /// <summary>
        /// Register 309, element 109. All four delay setups in this group share the 1~250 s range
        /// and the special value 0.
        /// </summary>
        private void btnSetup4waySwitchingDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("4way_switching_delay"), model.Param_FourWaysSwitchingDelay, Res2Str("sec")
                , (ushort)309, 1.0, sRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        /// <summary>
        /// A plain parameter setup with no special value: register 310 in tenths, from 1.0 to
        /// 150.0. The heating temperature dialog takes its upper limit from this register each time
        /// it opens.
        /// </summary>
        private void btnSetupHeatingMax_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1.0~150.0", "℃");
            ParameterSetupControllerValue(Res2Str("heating_max"), model.Param_HeatingMax, "℃",
            (ushort)310, 10.0, sRange, 1.0, 150.0);
        }

        /// <summary>
        /// Heating deviation, register 311, from 1.0 to 30.0 in tenths.
        /// </summary>
        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(Res2Str("heating_dev"), model.Param_HeatingDev, "℃",
            (ushort)311, 10.0, sRange, 1.0, 30.0);
        }

        /// <summary>
        /// Cooling minimum, register 312. btnSetupCoolingTemper_Click uses the cached value as its
        /// lower limit.
        /// </summary>
        private void btnSetupCoolingMin_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1.0~150.0", "℃");
            ParameterSetupControllerValue(Res2Str("cooling_min"), model.Param_CoolingMin, "℃",
            (ushort)312, 10.0, sRange, 1.0, 150.0);
        }

        /// <summary>
        /// Cooling deviation, register 313, from 1.0 to 30.0 in tenths.
        /// </summary>
        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(Res2Str("cooling_dev"), model.Param_CoolingDev, "℃",
            (ushort)313, 10.0, sRange, 1.0, 30.0);
        }

        /// <summary>
        /// List values 0, 1 and 2 for register 314, with the current raw value taken from element
        /// 114. The true argument is passed to SetupControllerListValue as given.
        /// </summary>
        private void btnSetupPumpRun_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("always2"));
            item.Add(2, Res2Str("run"));
            SetupControllerListValue(Res2Str("pump_run"),
            controller.recent_data[314 - 200], (ushort)314, true, item);
        }

        /// <summary>
        /// Register 315 in tenths, tested against element 115. The range starts at 0.1, above the 0
        /// that is offered as unused.
        /// </summary>
        private void btnSetupINJTemp_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("inj_temp"), model.Param_INJTemp, "℃"
                , (ushort)315, 10.0, sRange, 0.1, 150.0, true, 0.0, Res2Str("unused"), controller.recent_data[115] == 0);
        }

        /// <summary>
        /// Register 316, from 1.0 to 30.0 in tenths, with no special value.
        /// </summary>
        private void btnSetupINJDev_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(Res2Str("inj_dev"), model.Param_INJDev, "℃",
            (ushort)316, 10.0, sRange, 1.0, 30.0);
        }

        /// <summary>
        /// Register 317, shaped like the INJ temperature setup and tested against element 117.
        /// </summary>
        private void btnSetupDRHTemp_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("drh_temp"), model.Param_DRHTemp, "℃"
                , (ushort)317, 10.0, sRange, 0.1, 150.0, true, 0.0, Res2Str("unused"), controller.recent_data[117] == 0);
        }

        /// <summary>
        /// Register 318, from 1.0 to 30.0 in tenths.
        /// </summary>
        private void btnSetupDRHDev_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1.0~30.0", "℃");
            ParameterSetupControllerValue(Res2Str("drh_dev"), model.Param_DRHDev, "℃",
            (ushort)318, 10.0, sRange, 1.0, 30.0);
        }

        /// <summary>
        /// A two-value list, 0 or 1, for register 319, read from element 119.
        /// </summary>
        private void btnSetupUseComp2_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("comp2_enable"),
            controller.recent_data[319 - 200], (ushort)319, true, item);
        }

        /// <summary>
        /// The timing handlers fall into four groups by mode: cooling 402 to 412, heating 391 to
        /// 401, hybrid 413 to 423 and defrosting 424 to 434. In each group, start delays and the
        /// HPS, HPC and LPS limits allow a special unused value, while stop delays and the HPC and
        /// LPS deviations do not. The handlers are not in address order; in this group the output
        /// delay is 402, the fan 403 and the compressor 404.
        /// </summary>
        private void btnOPCoolingOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("output_delay"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Cooling_Output, Res2Str("sec")
                , (ushort)402, 1.0, sRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[202] == 0);
        }

        /// <summary>
        /// Stop delays go through ParameterSetupControllerValue and have no special value; this one
        /// writes register 405.
        /// </summary>
        private void btnOPCoolingOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("output_stop_delay"));
            ParameterSetupControllerValue(sName, model.OP_Cooling_Output_Stop, Res2Str("sec"),
            (ushort)405, 1.0, sRange, 1.0, 250.0);
        }

        /// <summary>
        /// Compressor start delay, register 404, tested against element 204.
        /// </summary>
        private void btnOPCoolingCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("comp_start_delay2"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Cooling_Comp, Res2Str("sec")
                , (ushort)404, 1.0, sRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[204] == 0);
        }

        /// <summary>
        /// Compressor stop delay, register 407.
        /// </summary>
        private void btnOPCoolingCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("comp_stop_delay"));
            ParameterSetupControllerValue(sName, model.OP_Cooling_Comp_Stop, Res2Str("sec"),
            (ushort)407, 1.0, sRange, 1.0, 250.0);
        }

        /// <summary>
        /// Fan start delay, register 403, tested against element 203.
        /// </summary>
        private void btnOPCoolingFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("fan_start_delay"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Cooling_Fan, Res2Str("sec")
                , (ushort)403, 1.0, sRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[203] == 0);
        }

        /// <summary>
        /// Fan stop delay, register 406.
        /// </summary>
        private void btnOPCoolingFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("fan_stop_delay"));
            ParameterSetupControllerValue(sName, model.OP_Cooling_Fan_Stop, Res2Str("sec"),
            (ushort)406, 1.0, sRange, 1.0, 250.0);
        }

        /// <summary>
        /// Pressure limits use scale 10.0 with a range of -1.0 to 50.0 bar. Their special value is
        /// -11 rather than 0, so the last argument compares element 208 with -11. The range text is
        /// passed as a literal rather than through Range2Str. This one writes register 408.
        /// </summary>
        private void btnOPCoolingHPS_Click(object sender, RoutedEventArgs e)
        {
            string sName = string.Format("{0} HPS", Res2Str("cooling_run"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Cooling_HPS, "bar"
                , (ushort)408, 10.0, "-1.0~50.0bar", -1.0, 50.0, true, -11.0, Res2Str("unused"), controller.recent_data[208] == -11);
        }

        /// <summary>
        /// Register 409, element 209, with the same special value of -11.
        /// </summary>
        private void btnOPCoolingHPC_Click(object sender, RoutedEventArgs e)
        {
            string sName = string.Format("{0} HPC", Res2Str("cooling_run"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Cooling_HPC, "bar"
                , (ushort)409, 10.0, "-1.0~50.0bar", -1.0, 50.0, true, -11.0, Res2Str("unused"), controller.recent_data[209] == -11);
        }

        /// <summary>
        /// HPC deviation, register 411, from 1.0 to 30.0 bar, with no special value.
        /// </summary>
        private void btnOPCoolingHPCDev_Click(object sender, RoutedEventArgs e)
        {
            string sName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("hpc_dev"));
            ParameterSetupControllerValue(sName, model.OP_Cooling_HPC_Dev, "bar"
            , (ushort)411, 10.0, "1.0~30.0bar", 1.0, 30.0);
        }

        /// <summary>
        /// LPS, register 410, element 210. In address order it comes before the HPC deviation at
        /// 411.
        /// </summary>
        private void btnOPCoolingLPS_Click(object sender, RoutedEventArgs e)
        {
            string sName = string.Format("{0} LPS", Res2Str("cooling_run"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Cooling_LPS, "bar"
                , (ushort)410, 10.0, "-1.0~50.0bar", -1.0, 50.0, true, -11.0, Res2Str("unused"), controller.recent_data[210] == -11);
        }

        /// <summary>
        /// LPS deviation, register 412.
        /// </summary>
        private void btnOPCoolingLPSDev_Click(object sender, RoutedEventArgs e)
        {
            string sName = string.Format("{0} {1}", Res2Str("cooling_run"), Res2Str("lps_dev"));
            ParameterSetupControllerValue(sName, model.OP_Cooling_LPS_Dev, "bar"
            , (ushort)412, 10.0, "1.0~30.0bar", 1.0, 30.0);
        }

        /// <summary>
        /// The heating group: output 391, fan 392, compressor 393, stop delays 394 to 396, HPS 397,
        /// HPC 398, LPS 399, and deviations 400 and 401. Element 191 is register 391.
        /// </summary>
        private void btnOPHeatingOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("heating_run"), Res2Str("output_delay"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Heating_Output, Res2Str("sec")
                , (ushort)391, 1.0, sRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[191] == 0);
        }

        /// <summary>
        /// Output stop delay, register 394.
        /// </summary>
        private void btnOPHeatingOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("heating_run"), Res2Str("output_stop_delay"));
            ParameterSetupControllerValue(sName, model.OP_Heating_Output_Stop, Res2Str("sec"),
            (ushort)394, 1.0, sRange, 1.0, 250.0);
        }

        /// <summary>
        /// Compressor start delay, register 393, element 193.
        /// </summary>
        private void btnOPHeatingCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("heating_run"), Res2Str("comp_start_delay2"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Heating_Comp, Res2Str("sec")
                , (ushort)393, 1.0, sRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[193] == 0);
        }

        /// <summary>
        /// Compressor stop delay, register 396.
        /// </summary>
        private void btnOPHeatingCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("heating_run"), Res2Str("comp_stop_delay"));
            ParameterSetupControllerValue(sName, model.OP_Heating_Comp_Stop, Res2Str("sec"),
            (ushort)396, 1.0, sRange, 1.0, 250.0);
        }

        /// <summary>
        /// Fan start delay, register 392, element 192.
        /// </summary>
        private void btnOPHeatingFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("heating_run"), Res2Str("fan_start_delay"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Heating_Fan, Res2Str("sec")
                , (ushort)392, 1.0, sRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[192] == 0);
        }

        /// <summary>
        /// Fan stop delay, register 395.
        /// </summary>
        private void btnOPHeatingFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("heating_run"), Res2Str("fan_stop_delay"));
            ParameterSetupControllerValue(sName, model.OP_Heating_Fan_Stop, Res2Str("sec"),
            (ushort)395, 1.0, sRange, 1.0, 250.0);
        }

        /// <summary>
        /// HPS, register 397, with the special value -11 checked on element 197.
        /// </summary>
        private void btnOPHeatingHPS_Click(object sender, RoutedEventArgs e)
        {
            string sName = string.Format("{0} HPS", Res2Str("heating_run"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Heating_HPS, "bar"
                , (ushort)397, 10.0, "-1.0~50.0bar", -1.0, 50.0, true, -11.0, Res2Str("unused"), controller.recent_data[197] == -11);
        }

        /// <summary>
        /// HPC, register 398, element 198.
        /// </summary>
        private void btnOPHeatingHPC_Click(object sender, RoutedEventArgs e)
        {
            string sName = string.Format("{0} HPC", Res2Str("heating_run"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Heating_HPC, "bar"
                , (ushort)398, 10.0, "-1.0~50.0bar", -1.0, 50.0, true, -11.0, Res2Str("unused"), controller.recent_data[198] == -11);
        }

        /// <summary>
        /// HPC deviation, register 400.
        /// </summary>
        private void btnOPHeatingHPCDev_Click(object sender, RoutedEventArgs e)
        {
            string sName = string.Format("{0} {1}", Res2Str("heating_run"), Res2Str("hpc_dev"));
            ParameterSetupControllerValue(sName, model.OP_Heating_HPC_Dev, "bar"
            , (ushort)400, 10.0, "1.0~30.0bar", 1.0, 30.0);
        }

        /// <summary>
        /// LPS, register 399, element 199.
        /// </summary>
        private void btnOPHeatingLPS_Click(object sender, RoutedEventArgs e)
        {
            string sName = string.Format("{0} LPS", Res2Str("heating_run"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Heating_LPS, "bar"
                , (ushort)399, 10.0, "-1.0~50.0bar", -1.0, 50.0, true, -11.0, Res2Str("unused"), controller.recent_data[199] == -11);
        }

        /// <summary>
        /// LPS deviation, register 401.
        /// </summary>
        private void btnOPHeatingLPSDev_Click(object sender, RoutedEventArgs e)
        {
            string sName = string.Format("{0} {1}", Res2Str("heating_run"), Res2Str("lps_dev"));
            ParameterSetupControllerValue(sName, model.OP_Heating_LPS_Dev, "bar"
            , (ushort)401, 10.0, "1.0~30.0bar", 1.0, 30.0);
        }
        /// <summary>
        /// The hybrid group, labelled with the cooling_heating resource: output 413, fan 414,
        /// compressor 415, stop delays 416 to 418, HPS 419, HPC 420, LPS 421, and deviations 422
        /// and 423.
        /// </summary>
        private void btnOPCHOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("cooling_heating"), Res2Str("output_delay"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Hybrid_Output, Res2Str("sec")
                , (ushort)413, 1.0, sRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[213] == 0);
        }

        /// <summary>
        /// Output stop delay, register 416.
        /// </summary>
        private void btnOPCHOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("cooling_heating"), Res2Str("output_stop_delay"));
            ParameterSetupControllerValue(sName, model.OP_Hybrid_Output_Stop, Res2Str("sec"),
            (ushort)416, 1.0, sRange, 1.0, 250.0);
        }

        /// <summary>
        /// Compressor start delay, register 415, element 215.
        /// </summary>
        private void btnOPCHCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("cooling_heating"), Res2Str("comp_start_delay2"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Hybrid_Comp, Res2Str("sec")
                , (ushort)415, 1.0, sRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[215] == 0);
        }

        /// <summary>
        /// Compressor stop delay, register 418.
        /// </summary>
        private void btnOPCHCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("cooling_heating"), Res2Str("comp_stop_delay"));
            ParameterSetupControllerValue(sName, model.OP_Hybrid_Comp_Stop, Res2Str("sec"),
            (ushort)418, 1.0, sRange, 1.0, 250.0);
        }

        /// <summary>
        /// Fan start delay, register 414, element 214.
        /// </summary>
        private void btnOPCHFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("cooling_heating"), Res2Str("fan_start_delay"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Hybrid_Fan, Res2Str("sec")
                , (ushort)414, 1.0, sRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[214] == 0);
        }

        /// <summary>
        /// Fan stop delay, register 417.
        /// </summary>
        private void btnOPCHFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("cooling_heating"), Res2Str("fan_stop_delay"));
            ParameterSetupControllerValue(sName, model.OP_Hybrid_Fan_Stop, Res2Str("sec"),
            (ushort)417, 1.0, sRange, 1.0, 250.0);
        }

        /// <summary>
        /// HPS, register 419, special value -11 on element 219.
        /// </summary>
        private void btnOPCHHPS_Click(object sender, RoutedEventArgs e)
        {
            string sName = string.Format("{0} HPS", Res2Str("cooling_heating"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Hybrid_HPS, "bar"
                , (ushort)419, 10.0, "-1.0~50.0bar", -1.0, 50.0, true, -11.0, Res2Str("unused"), controller.recent_data[219] == -11);
        }

        /// <summary>
        /// HPC, register 420, element 220.
        /// </summary>
        private void btnOPCHHPC_Click(object sender, RoutedEventArgs e)
        {
            string sName = string.Format("{0} HPC", Res2Str("cooling_heating"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Hybrid_HPC, "bar"
                , (ushort)420, 10.0, "-1.0~50.0bar", -1.0, 50.0, true, -11.0, Res2Str("unused"), controller.recent_data[220] == -11);
        }

        /// <summary>
        /// HPC deviation, register 422.
        /// </summary>
        private void btnOPCHHPCDev_Click(object sender, RoutedEventArgs e)
        {
            string sName = string.Format("{0} {1}", Res2Str("cooling_heating"), Res2Str("hpc_dev"));
            ParameterSetupControllerValue(sName, model.OP_Hybrid_HPC_Dev, "bar"
            , (ushort)422, 10.0, "1.0~30.0bar", 1.0, 30.0);
        }

        /// <summary>
        /// LPS, register 421, element 221.
        /// </summary>
        private void btnOPCHLPS_Click(object sender, RoutedEventArgs e)
        {
            string sName = string.Format("{0} LPS", Res2Str("cooling_heating"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Hybrid_LPS, "bar"
                , (ushort)421, 10.0, "-1.0~50.0bar", -1.0, 50.0, true, -11.0, Res2Str("unused"), controller.recent_data[221] == -11);
        }

        /// <summary>
        /// LPS deviation, register 423.
        /// </summary>
        private void btnOPCHLPSDev_Click(object sender, RoutedEventArgs e)
        {
            string sName = string.Format("{0} {1}", Res2Str("cooling_heating"), Res2Str("lps_dev"));
            ParameterSetupControllerValue(sName, model.OP_Hybrid_LPS_Dev, "bar"
            , (ushort)423, 10.0, "1.0~30.0bar", 1.0, 30.0);
        }

        /// <summary>
        /// The defrosting group: output 424, fan 425, compressor 426, stop delays 427 to 429, HPS
        /// 430, HPC 431, LPS 432, and deviations 433 and 434.
        /// </summary>
        private void btnOPDefrostOutputStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("output_delay"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Defrost_Output, Res2Str("sec")
                , (ushort)424, 1.0, sRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[224] == 0);
        }

        /// <summary>
        /// Output stop delay, register 427.
        /// </summary>
        private void btnOPDefrostOutputStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("output_stop_delay"));
            ParameterSetupControllerValue(sName, model.OP_Defrost_Output_Stop, Res2Str("sec"),
            (ushort)427, 1.0, sRange, 1.0, 250.0);
        }

        /// <summary>
        /// Compressor start delay, register 426, element 226.
        /// </summary>
        private void btnOPDefrostCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("comp_start_delay2"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Defrost_Comp, Res2Str("sec")
                , (ushort)426, 1.0, sRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[226] == 0);
        }

        /// <summary>
        /// Compressor stop delay, register 429.
        /// </summary>
        private void btnOPDefrostCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("comp_stop_delay"));
            ParameterSetupControllerValue(sName, model.OP_Defrost_Comp_Stop, Res2Str("sec"),
            (ushort)429, 1.0, sRange, 1.0, 250.0);
        }

        /// <summary>
        /// Fan start delay, register 425, element 225.
        /// </summary>
        private void btnOPDefrostFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("fan_start_delay"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Defrost_Fan, Res2Str("sec")
                , (ushort)425, 1.0, sRange, 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[225] == 0);
        }

        /// <summary>
        /// Fan stop delay, register 428.
        /// </summary>
        private void btnOPDefrostFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~250", Res2Str("sec"));
            string sName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("fan_stop_delay"));
            ParameterSetupControllerValue(sName, model.OP_Defrost_Fan_Stop, Res2Str("sec"),
            (ushort)428, 1.0, sRange, 1.0, 250.0);
        }

        /// <summary>
        /// HPS, register 430, special value -11 on element 230.
        /// </summary>
        private void btnOPDefrostHPS_Click(object sender, RoutedEventArgs e)
        {
            string sName = string.Format("{0} HPS", Res2Str("defrosting"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Defrost_HPS, "bar"
                , (ushort)430, 10.0, "-1.0~50.0bar", -1.0, 50.0, true, -11.0, Res2Str("unused"), controller.recent_data[230] == -11);
        }

        /// <summary>
        /// HPC, register 431, element 231.
        /// </summary>
        private void btnOPDefrostHPC_Click(object sender, RoutedEventArgs e)
        {
            string sName = string.Format("{0} HPC", Res2Str("defrosting"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Defrost_HPC, "bar"
                , (ushort)431, 10.0, "-1.0~50.0bar", -1.0, 50.0, true, -11.0, Res2Str("unused"), controller.recent_data[231] == -11);
        }

        /// <summary>
        /// HPC deviation, register 433.
        /// </summary>
        private void btnOPDefrostHPCDev_Click(object sender, RoutedEventArgs e)
        {
            string sName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("hpc_dev"));
            ParameterSetupControllerValue(sName, model.OP_Defrost_HPC_Dev, "bar"
            , (ushort)433, 10.0, "1.0~30.0bar", 1.0, 30.0);
        }

        /// <summary>
        /// LPS, register 432, element 232.
        /// </summary>
        private void btnOPDefrostLPS_Click(object sender, RoutedEventArgs e)
        {
            string sName = string.Format("{0} LPS", Res2Str("defrosting"));
            SetupControllerValue_SingleMatchedValue(sName, model.OP_Defrost_LPS, "bar"
                , (ushort)432, 10.0, "-1.0~50.0bar", -1.0, 50.0, true, -11.0, Res2Str("unused"), controller.recent_data[232] == -11);
        }

        /// <summary>
        /// LPS deviation, register 434.
        /// </summary>
        private void btnOPDefrostLPSDev_Click(object sender, RoutedEventArgs e)
        {
            string sName = string.Format("{0} {1}", Res2Str("defrosting"), Res2Str("lps_dev"));
            ParameterSetupControllerValue(sName, model.OP_Defrost_LPS_Dev, "bar"
            , (ushort)434, 10.0, "1.0~30.0bar", 1.0, 30.0);
        }

        /// <summary>
        /// Contact-type bits, all in register 351 (element 151). Each handler reads its own bit and
        /// calls SetupBitControl with the negation of the current state and the N.C and N.O labels.
        /// Masks run from 0x01 to 0x200, one bit per output in handler order, and remote uses
        /// 0x800. No handler in this class uses 0x400.
        /// </summary>
        private void btnCPSetupPump_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 351;
            int nMask = 0x01;
            // True when bit 0x01 of the cached word is set.
            bool bNO = (controller.recent_data[nAddress - 200] & nMask) > 0;
            SetupBitControl(Res2Str("pump"), nAddress, nMask, !bNO, "N.C", "N.O", true);
        }

        /// <summary>
        /// Bit 1 of register 351.
        /// </summary>
        private void btnCPSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 351;
            int nMask = 0x02;
            bool bNO = (controller.recent_data[nAddress - 200] & nMask) > 0;
            SetupBitControl(Res2Str("fan1"), nAddress, nMask, !bNO, "N.C", "N.O", true);
        }

        /// <summary>
        /// Bit 2 of register 351.
        /// </summary>
        private void btnCPSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 351;
            int nMask = 0x04;
            bool bNO = (controller.recent_data[nAddress - 200] & nMask) > 0;
            SetupBitControl(Res2Str("fan2"), nAddress, nMask, !bNO, "N.C", "N.O", true);
        }

        /// <summary>
        /// Bit 3 of register 351.
        /// </summary>
        private void btnCPSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 351;
            int nMask = 0x08;
            bool bNO = (controller.recent_data[nAddress - 200] & nMask) > 0;
            SetupBitControl(Res2Str("comp1"), nAddress, nMask, !bNO, "N.C", "N.O", true);
        }

        /// <summary>
        /// Bit 4 of register 351.
        /// </summary>
        private void btnCPSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 351;
            int nMask = 0x10;
            bool bNO = (controller.recent_data[nAddress - 200] & nMask) > 0;
            SetupBitControl("WFS1", nAddress, nMask, !bNO, "N.C", "N.O", true);
        }

        /// <summary>
        /// Bit 5 of register 351.
        /// </summary>
        private void btnCPSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 351;
            int nMask = 0x20;
            bool bNO = (controller.recent_data[nAddress - 200] & nMask) > 0;
            SetupBitControl("WFS2", nAddress, nMask, !bNO, "N.C", "N.O", true);
        }

        /// <summary>
        /// Bit 6 of register 351.
        /// </summary>
        private void btnCPSetupNPR_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 351;
            int nMask = 0x40;
            bool bNO = (controller.recent_data[nAddress - 200] & nMask) > 0;
            SetupBitControl("NPR", nAddress, nMask, !bNO, "N.C", "N.O", true);
        }

        /// <summary>
        /// Bit 7 of register 351.
        /// </summary>
        private void btnCPSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 351;
            int nMask = 0x80;
            bool bNO = (controller.recent_data[nAddress - 200] & nMask) > 0;
            SetupBitControl(Res2Str("defrost"), nAddress, nMask, !bNO, "N.C", "N.O", true);
        }

        /// <summary>
        /// Bit 8, the first mask above the low byte of register 351.
        /// </summary>
        private void btnCPSetupOCS_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 351;
            int nMask = 0x100;
            bool bNO = (controller.recent_data[nAddress - 200] & nMask) > 0;
            SetupBitControl("OCS", nAddress, nMask, !bNO, "N.C", "N.O", true);
        }

        /// <summary>
        /// Bit 9 of register 351.
        /// </summary>
        private void btnCPSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 351;
            int nMask = 0x200;
            bool bNO = (controller.recent_data[nAddress - 200] & nMask) > 0;
            SetupBitControl(Res2Str("comp2"), nAddress, nMask, !bNO, "N.C", "N.O", true);
        }

        /// <summary>
        /// Bit 11 of register 351; bit 10 is skipped.
        /// </summary>
        private void btnCPSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort nAddress = 351;
            int nMask = 0x800;
            bool bNO = (controller.recent_data[nAddress - 200] & nMask) > 0;
            SetupBitControl(Res2Str("remote"), nAddress, nMask, !bNO, "N.C", "N.O", true);
        }

        /// <summary>
        /// Per-input delay setups in the same order as the contact handlers above: registers 353 to
        /// 362 and 364, each with 0 as unused, checked on its element (register minus 200). The
        /// address run skips 363 just as the contact masks skip 0x400.
        /// </summary>
        private void btnISTSetupPump_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump"), model.IS_Pump, Res2Str("sec"),
            (ushort)353, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[153] == 0);
        }

        /// <summary>
        /// Register 354, element 154.
        /// </summary>
        private void btnISTSetupFan1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan1"), model.IS_Fan1, Res2Str("sec"),
            (ushort)354, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[154] == 0);
        }

        /// <summary>
        /// Register 355, element 155.
        /// </summary>
        private void btnISTSetupFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan2"), model.IS_Fan2, Res2Str("sec"),
            (ushort)355, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[155] == 0);
        }

        /// <summary>
        /// Register 356, element 156.
        /// </summary>
        private void btnISTSetupComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1"), model.IS_Comp1, Res2Str("sec"),
            (ushort)356, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[156] == 0);
        }

        /// <summary>
        /// Register 357, element 157.
        /// </summary>
        private void btnISTSetupWFS1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("WFS1", model.IS_WFS1, Res2Str("sec"),
            (ushort)357, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[157] == 0);
        }

        /// <summary>
        /// Register 358, element 158.
        /// </summary>
        private void btnISTSetupWFS2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("WFS2", model.IS_WFS2, Res2Str("sec"),
            (ushort)358, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[158] == 0);
        }

        /// <summary>
        /// Register 359, element 159.
        /// </summary>
        private void btnISTSetupNPR_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("NPR", model.IS_NPR, Res2Str("sec"),
            (ushort)359, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[159] == 0);
        }

        /// <summary>
        /// Register 360, element 160.
        /// </summary>
        private void btnISTSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost"), model.IS_Def, Res2Str("sec"),
            (ushort)360, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[160] == 0);
        }

        /// <summary>
        /// Register 361, element 161.
        /// </summary>
        private void btnISTSetupOCS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("OCS", model.IS_OCS, Res2Str("sec"),
            (ushort)361, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[161] == 0);
        }

        /// <summary>
        /// Register 362, element 162.
        /// </summary>
        private void btnISTSetupComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2"), model.IS_Comp2, Res2Str("sec"),
            (ushort)362, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[162] == 0);
        }

        /// <summary>
        /// Register 364, element 164.
        /// </summary>
        private void btnISTSetupRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("remote"), model.IS_Remote, Res2Str("sec"),
            (ushort)364, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[164] == 0);
        }

        /// <summary>
        /// Alarm thresholds in tenths of a degree, registers 371 to 374, with 0 as unused. The
        /// handler order differs from the address order: heating high is 372, cooling low 371,
        /// heating low 373 and cooling high 374.
        /// </summary>
        private void btnAlarmSetupHeatingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_water_out_high_temp"), model.AS_HeatingWaterOutHighTemp, "℃",
            (ushort)372, 10.0, sRange, 0.1, 150.0, true, 0.0, Res2Str("unused"), controller.recent_data[172] == 0);
        }

        /// <summary>
        /// Cooling water outlet low, register 371, element 171.
        /// </summary>
        private void btnAlarmSetupCoolingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_water_outlet_low_temp"), model.AS_CoolingWaterOutLowTemp, "℃",
            (ushort)371, 10.0, sRange, 0.1, 150.0, true, 0.0, Res2Str("unused"), controller.recent_data[171] == 0);
        }

        /// <summary>
        /// Heating water outlet low, register 373, element 173.
        /// </summary>
        private void btnAlarmSetupHeatingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_water_out_low_temp"), model.AS_HeatingWaterOutLowTemp, "℃",
            (ushort)373, 10.0, sRange, 0.1, 150.0, true, 0.0, Res2Str("unused"), controller.recent_data[173] == 0);
        }

        /// <summary>
        /// Cooling water outlet high, register 374, element 174.
        /// </summary>
        private void btnAlarmSetupCoolingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_water_outlet_high_temp"), model.AS_CoolingWaterOutHighTemp, "℃",
            (ushort)374, 10.0, sRange, 0.1, 150.0, true, 0.0, Res2Str("unused"), controller.recent_data[174] == 0);
        }

        /// <summary>
        /// Counts per hour as whole numbers with scale 1.0, register 375.
        /// </summary>
        private void btnAlarmSetupDefrostUnstable_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~30", Res2Str("count_per_hour"));
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_unstable"), model.AS_DefrostUnstable, Res2Str("count_per_hour"),
            (ushort)375, 1.0, sRange, 1.0, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        /// <summary>
        /// Register 376, from 1 to 30 per hour, with 0 as unused.
        /// </summary>
        private void btnAlarmSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~30", Res2Str("count_per_hour"));
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable"), model.AS_LPUnstable, Res2Str("count_per_hour"),
            (ushort)376, 1.0, sRange, 1.0, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[176] == 0);
        }

        /// <summary>
        /// Register 377, from 0.1 to 30.0 in tenths.
        /// </summary>
        private void btnAlarmSetupOAInhaleTempDiff_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.1~30.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("oa_inhale_temp_diff"), model.AS_OAInhaleTempDiff, "℃",
            (ushort)377, 10.0, sRange, 0.1, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[177] == 0);
        }

        /// <summary>
        /// Register 378, from 0.1 to 150.0 in tenths.
        /// </summary>
        private void btnAlarmSetupDischargeTemp_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.1~150.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("discharge_temper"), model.AS_DischargeTemp, "℃",
            (ushort)378, 10.0, sRange, 0.1, 150.0, true, 0.0, Res2Str("unused"), controller.recent_data[178] == 0);
        }

        /// <summary>
        /// Allows negative values from -50.0 to 10.0, a range that contains 0. The special value
        /// here is -501, compared against element 238 for register 438.
        /// </summary>
        private void btnAlarmSetupFreezeProtection_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("-50.0~10.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("freeze_protection"), model.AS_Freeze, "℃",
            (ushort)438, 10.0, sRange, -50.0, 10.0, true, -501.0, Res2Str("unused"), controller.recent_data[238] == -501);
        }

        /// <summary>
        /// Register 322, from 0.1 to 30.0 in tenths, with 0 as unused.
        /// </summary>
        private void btnDefrostSetupOATemp_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.1~30.0", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("oa_temper"), model.DC_OATemp, "℃",
            (ushort)322, 10.0, sRange, 0.1, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[122] == 0);
        }

        /// <summary>
        /// Register 439, a plain parameter with no special value.
        /// </summary>
        private void btnDefrostSetupOACompIn_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.1~30.0", "℃");
            ParameterSetupControllerValue(Res2Str("oa_comp_in"), model.DC_OACompIn, "℃",
            (ushort)439, 10.0, sRange, 0.1, 30.0);
        }

        /// <summary>
        /// In minutes: register 321, element 121.
        /// </summary>
        private void btnDefrostSetupSuspendTime_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~30", Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("suspend_time2"), model.DC_DefrostStandby, Res2Str("minute"),
            (ushort)321, 1.0, sRange, 1.0, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[121] == 0);
        }

        /// <summary>
        /// In minutes: register 324, element 124.
        /// </summary>
        private void btnDefrostSetupDefrostMax_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1~30", Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_max"), model.DC_DefrostMax, Res2Str("minute"),
            (ushort)324, 1.0, sRange, 1.0, 30.0, true, 0.0, Res2Str("unused"), controller.recent_data[124] == 0);
        }

        /// <summary>
        /// Register 323, a plain parameter from 0.1 to 30.0.
        /// </summary>
        private void btnDefrostSetupOACoilOut_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.1~30.0", "℃");
            ParameterSetupControllerValue(Res2Str("oa_coil_out"), model.DC_OACoilOut, "℃",
            (ushort)323, 10.0, sRange, 0.1, 30.0);
        }

        /// <summary>
        /// The range of -40.0 to 80.0 contains 0, so the special value is -401, compared on element
        /// 125 for register 325.
        /// </summary>
        private void btnDefrostSetupOACoilIn_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("-40.0~80.0", "℃");
            SetupControllerValue_SingleMatchedValue("Coil In", model.DC_CoilInFinish, "℃",
            (ushort)325, 10.0, sRange, -40.0, 80.0, true, -401.0, Res2Str("unused"), controller.recent_data[125] == -401);
        }

        /// <summary>
        /// Register 440 in bar, with the -11 special value used by the other pressure limits.
        /// </summary>
        private void btnDefrostSetupFinHP_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("-1.0~50.0", "bar");
            SetupControllerValue_SingleMatchedValue(Res2Str("end_hp"), model.DC_HPFinish, "bar",
            (ushort)440, 10.0, sRange, -1.0, 50.0, true, -11.0, Res2Str("unused"), controller.recent_data[240] == -11);
        }

        /// <summary>
        /// Shared toggle for sensor enable bits. It reads the masked bit of the cached register and
        /// calls SetupBitControl with its negation and the used and unused labels. Example:
        /// register 334 cached as 0x05 with mask 0x04 gives bUsed true, so false is passed.
        /// </summary>
        private void SetSensorValue(string name, ushort address, int mask)
        {
            bool bUsed = (controller.recent_data[address - 200] & mask) > 0;
            SetupBitControl(name, address, mask, !bUsed, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// Register 334 holds enable bits 0x01 to 0x80 for series 1 to 8, in the same order as the
        /// graph.
        /// </summary>
        private void btnSensorSetupUseOA_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue(Res2Str("oa"), 334, 0x01);
        }

        private void btnSensorSetupUseCoil1In_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("Coil1 In", 334, 0x02);
        }

        private void btnSensorSetupUseCoil1Out_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("Coil1 Out", 334, 0x04);
        }

        private void btnSensorSetupUseComp1In_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("Comp1 In", 334, 0x08);
        }

        private void btnSensorSetupUseComp1Out_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("Comp1 Out", 334, 0x10);
        }

        private void btnSensorSetupUsePHE1Out_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("PHE1 Out", 334, 0x20);
        }

        private void btnSensorSetupUseWater1In_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("Water1 In", 334, 0x40);
        }

        private void btnSensorSetupUseWater1Out_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("Water1 Out", 334, 0x80);
        }

        /// <summary>
        /// Register 435 holds bits 0x1 to 0x40 for series 9 to 15, starting again at bit 0.
        /// </summary>
        private void btnSensorSetupUseComp2In_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("Comp2 In", 435, 0x1);
        }

        private void btnSensorSetupUseComp2Out_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("Comp2 Out", 435, 0x2);
        }

        private void btnSensorSetupUseCoil2In_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("Coil2 In", 435, 0x4);
        }

        private void btnSensorSetupUseCoil2Out_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("Coil2 Out", 435, 0x8);
        }

        private void btnSensorSetupUsePHE2Out_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("PHE2 Out", 435, 0x10);
        }

        private void btnSensorSetupUseWater2In_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("Water2 In", 435, 0x20);
        }

        private void btnSensorSetupUseWater2Out_Click(object sender, RoutedEventArgs e)
        {
            SetSensorValue("Water2 Out", 435, 0x40);
        }

        /// <summary>
        /// Calibration offsets from -30.0 to 30.0 in tenths, through the overload that takes the
        /// clicked sender instead of a name and value. Registers run in series order: OA 335, Coil1
        /// In 336, Coil1 Out 337, Comp1 In 338, Comp1 Out 339, PHE1 Out 340, Water1 In 341, Water1
        /// Out 342, then the second set from 343 to 349.
        /// </summary>
        private void btnSensorSetupCalCoil1In_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃",
            (ushort)336, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        private void btnSensorSetupCalCoil1Out_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃",
            (ushort)337, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        /// <summary>
        /// Coil2 In, register 345.
        /// </summary>
        private void btnSensorSetupCalCoil2In_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃",
            (ushort)345, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        private void btnSensorSetupCalCoil2Out_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃",
            (ushort)346, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        /// <summary>
        /// Comp1 In, register 338.
        /// </summary>
        private void btnSensorSetupCalComp1In_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃",
            (ushort)338, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        private void btnSensorSetupCalComp1Out_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃",
            (ushort)339, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        /// <summary>
        /// Comp2 In, register 343.
        /// </summary>
        private void btnSensorSetupCalComp2In_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃",
            (ushort)343, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        private void btnSensorSetupCalComp2Out_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃",
            (ushort)344, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        /// <summary>
        /// Water1 In, register 341.
        /// </summary>
        private void btnSensorSetupCalWater1In_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃",
            (ushort)341, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        private void btnSensorSetupCalWater1Out_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃",
            (ushort)342, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        private void btnSensorSetupCalWater2In_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃",
            (ushort)348, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        private void btnSensorSetupCalWater2Out_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃",
            (ushort)349, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        /// <summary>
        /// PHE1 Out, register 340.
        /// </summary>
        private void btnSensorSetupCalPHE1Out_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃",
            (ushort)340, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        private void btnSensorSetupCalPHE2Out_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃",
            (ushort)347, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        /// <summary>
        /// OA, register 335, the first of the calibration block.
        /// </summary>
        private void btnSensorSetupCalOA_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃",
            (ushort)335, 10.0, Range2Str("-30.0~30.0", "℃"), -30.0, 30.0);
        }

        /// <summary>
        /// Analog output setups also use the sender overload. For hot water, the target is register
        /// 332, from 0.0 to 100.0 in tenths. Its special value is -1, checked on element 132,
        /// because 0 lies inside the range.
        /// </summary>
        private void btnAOSetupSVHotWaterTemp_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.0~100.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃",
            (ushort)332, 10.0, sRange, 0.0, 100.0, true, -1.0,
            Res2Str("unused"), controller.recent_data[132] == -1);
        }

        /// <summary>
        /// Hot water deviation, register 333.
        /// </summary>
        private void btnAOSetupSVHotWaterTempDev_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.1~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃",
            (ushort)333, 10.0, sRange, 0.1, 30.0);
        }

        /// <summary>
        /// Proportional minimum in whole percent with scale 1.0, register 441.
        /// </summary>
        private void btnAOSetupSVHotWaterPropMin_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%",
            (ushort)441, 1.0, sRange, 0.0, 100.0);
        }

        /// <summary>
        /// Proportional maximum, register 442.
        /// </summary>
        private void btnAOSetupSVHotWaterPropMax_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%",
            (ushort)442, 1.0, sRange, 0.0, 100.0);
        }

        /// <summary>
        /// Cold water target, register 330, with -1 as unused, checked on element 130.
        /// </summary>
        private void btnAOSetupSVColdWaterTemp_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.0~100.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃",
            (ushort)330, 10.0, sRange, 0.0, 100.0, true, -1.0,
            Res2Str("unused"), controller.recent_data[130] == -1);
        }

        /// <summary>
        /// Cold water deviation, register 331.
        /// </summary>
        private void btnAOSetupSVColdWaterTempDev_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0.1~30.0", "℃");
            ParameterSetupControllerValue(sender, "℃",
            (ushort)331, 10.0, sRange, 0.1, 30.0);
        }

        /// <summary>
        /// Cold water proportional minimum, register 443.
        /// </summary>
        private void btnAOSetupSVColdWaterPropMin_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%",
            (ushort)443, 1.0, sRange, 0.0, 100.0);
        }

        /// <summary>
        /// Cold water proportional maximum, register 444.
        /// </summary>
        private void btnAOSetupSVColdWaterPropMax_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%",
            (ushort)444, 1.0, sRange, 0.0, 100.0);
        }

        /// <summary>
        /// Fan LP target, register 326 in bar, with -11 as unused, checked on element 126.
        /// </summary>
        private void btnAOSetupFanLP_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("-1.0~50.0", "bar");
            SetupControllerValue_SingleMatchedValue(sender, "bar",
            (ushort)326, 10.0, sRange, -1.0, 50.0, true, -11.0,
            Res2Str("unused"), controller.recent_data[126] == -11);
        }

        /// <summary>
        /// Fan LP deviation, register 327.
        /// </summary>
        private void btnAOSetupFanLPDev_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("1.0~30.0", "bar");
            ParameterSetupControllerValue(sender, "bar",
            (ushort)327, 10.0, sRange, 1.0, 30.0);
        }

        /// <summary>
        /// Fan proportional minimum, register 328, in percent.
        /// </summary>
        private void btnAOSetupFanLPPropMin_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%",
            (ushort)328, 1.0, sRange, 0.0, 100.0);
        }

        /// <summary>
        /// Fan proportional maximum, register 329.
        /// </summary>
        private void btnAOSetupFanLPPropMax_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0~100", "%");
            ParameterSetupControllerValue(sender, "%",
            (ushort)329, 1.0, sRange, 0.0, 100.0);
        }

        /// <summary>
        /// Resets through the model only. The plotted series and the bCheckUserAuth latch keep
        /// their current contents.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }
    }
}
