/*
 * Drives a WPF detail view for one controller. Incoming data frames go to a model taken from the
 * XAML resources, and twelve time-windowed line graphs are fed from that model's sensor values on
 * the UI dispatcher. Init must run before UpdateUI, because Init fetches the model and builds the
 * series, collections and graphs that the update path reads; the constructor that takes a
 * controller does this. Each graph update trims points older than the configured window, appends
 * one timestamped point per enabled series, and re-adds graphs to the plotter when the set of
 * enabled sensors changes. The many click handlers turn a button press into a setup request for
 * one controller address, reading the current value from recent_data at the address minus 200 and
 * passing fixed ranges, units or list choices to the setup helpers.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Util;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_AHHitPumpDDC470DormetecV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_AHHitPumpDDC470DormetecV100 : BaseDetailView
    {
        /// <summary>
        /// View model taken from the XAML resource named "model" in Init. UpdateUI, InitializeUI,
        /// the graph update and the sensor flags all read it, so it stays null on an instance built
        /// with the parameterless constructor.
        /// </summary>
        private DV_AHHitPumpDDC470DormetecV100Model model;


        /// <summary>
        /// Line colour per graph slot: rt_colors[i] colours gragh[i], so the twelve entries must
        /// stay in the same order as the series built in Init.
        /// </summary>
        private System.Windows.Media.Color[] rt_colors = null;

        //Realtime Graph Data
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// rtgraph_col1 through rtgraph_col12 hold the points of slots 0 to 11, oldest first.
        /// Points are only ever appended at the end with a newer time and removed from the front,
        /// and the trimming loops rely on that order.
        /// </summary>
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

        /// <summary>
        /// The twelve line graphs are created once in Init. UpdateRealtimeGraphCall removes these
        /// same instances from the plotter and adds them back rather than creating new ones, so
        /// each keeps its data source, colour and legend text.
        /// </summary>
        private Microsoft.Research.DynamicDataDisplay.LineGraph[] gragh = new Microsoft.Research.DynamicDataDisplay.LineGraph[12];
        /// <summary>
        /// Builds only the XAML tree. Init is not called, so this instance has no controller, no
        /// model reference and no graph series.
        /// </summary>
        public DV_AHHitPumpDDC470DormetecV100()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The controller is stored before Init so that Init can copy its Name into the model.
        /// </summary>
        public DV_AHHitPumpDDC470DormetecV100(Common.Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            Init();
        }
        /// <summary>
        /// Must run after InitializeComponent, because the "model" resource and realtimePlotter
        /// both come from the XAML. It builds twelve series in a fixed order, where slot i ties
        /// together rt_colors[i], rtgraph_col(i+1), gragh[i] and the flag realtime_check[i] used on
        /// each update.
        /// </summary>
        private void Init()
        {
            // The as cast gives null if the resource is missing or has another type, and nothing
            // below checks for that.
            model = this.Resources["model"] as DV_AHHitPumpDDC470DormetecV100Model;
            // With a null controller the model keeps whatever ControllerName it already had.
            if (controller != null) model.ControllerName = controller.Name;

            
            //그래프
            rt_colors = new System.Windows.Media.Color[12];
            // Colour slots 0 to 11 match graph slots 0 to 11 below, so reordering these lines
            // recolours a different series.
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


            //Realtime Chart
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // Each collection starts empty; points arrive only through UpdateRealtimeGraphCall.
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

            // AddLineGraph puts each line on the plotter immediately, with line thickness 2 and a
            // legend description. Every graph therefore starts visible. The first update that
            // reaches the state check removes any graph whose sensor flag is off.
            gragh[0] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("tank_temper"));
            gragh[1] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("inlet_water_temper"));
            gragh[2] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("water_outlet_temper"));
            gragh[3] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("defrost_temper"));
            gragh[4] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("oa_temper"));
            gragh[5] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("discharge1_temper"));
            gragh[6] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("discharge2_temper"));
            gragh[7] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("lp1_temper"));
            // Slots 8 to 11 use literal labels instead of resource strings. Their flags in
            // UpdateRealtimeGraphCall are always true, so these four lines stay on the plotter.
            gragh[8] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col9), rt_colors[8], 2, "LP1");
            gragh[9] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col10), rt_colors[9], 2, "HP1");
            gragh[10] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col11), rt_colors[10], 2, "LP2");
            gragh[11] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col12), rt_colors[11], 2, "HP2");

            // The legend is moved to the right edge; the graphs were already added to the plotter
            // above.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps one point collection as the chart's data source. X is the item's Date converted by
        /// dateAxis, so positions follow the time axis scale, and Y is the item's Rate. The
        /// collection passed in is the one that UpdateRealtimeGraphCall later trims and appends to.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> source = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            // The conversion uses the axis's own mapping, so X values agree with the labels the
            // date axis draws.
            source.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            source.SetYMapping(ci => ci.Rate);
            return source;
        }

        /// <summary>
        /// Entry point for each incoming frame. The model parses the bytes first and a graph update
        /// is queued afterwards. The queued call reads the model when it runs, so it sees this
        /// frame's values or those of a newer frame.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Must come before UpdateRealtimeGraph; otherwise the queued call could plot the
            // previous frame's values.
            model.Update(data);
            UpdateRealtimeGraph();
        }

        /// <summary>
        /// Parameterless delegate type used only to hand UpdateRealtimeGraphCall to
        /// Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();
        /// <summary>
        /// BeginInvoke queues the work on realtimePlotter's dispatcher and returns at once.
        /// UpdateUI therefore does not wait for the chart, and every change to the point
        /// collections and plotter children happens on the dispatcher's thread.
        /// </summary>
        private void UpdateRealtimeGraph()
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall));
        }
        /// <summary>
        /// Runs on the dispatcher thread and works in this order: drop expired points from every
        /// series; stop if series 1's newest point is not older than this call's time; append one
        /// point per enabled series stamped with that time; then resync which graphs are on the
        /// plotter. Any exception is swallowed, so a failure partway leaves the earlier steps
        /// applied and skips the rest until the next frame.
        /// </summary>
        private void UpdateRealtimeGraphCall()
        {
            // One timestamp is shared by all appended points so that they line up on the X axis.
            // The duplicate check after trimming compares against it too.
            DateTime updateTime = DateTime.Now;
            try
            {
                //진단 실시간 그래프 처리
                //1 
                while (true)
                {
                    // Trims the front of series 1. Items are in time order, so the loop removes
                    // the oldest while it is older than the window and stops at the first item
                    // inside it. The window in seconds is RealtimeGraphWidth times 60: with a
                    // width of 10, an item 601 seconds old is removed and one 599 seconds old ends
                    // the loop. An empty collection ends the loop at once. The age is measured
                    // against DateTime.Now on each pass, not against updateTime.
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)//분 *60초
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                
                //2
                while (true)
                {
                    // Same trimming for series 2. The twelve loops differ only in their
                    // collection, so a change to the window rule has to be made in all of them.
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)//분 *60초
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                //3
                while (true)
                {
                    // Series 3 trimming, same rule as series 1.
                    if (rtgraph_col3.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col3[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)//분 *60초
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                //4
                while (true)
                {
                    // Series 4 trimming.
                    if (rtgraph_col4.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col4[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)//분 *60초
                            rtgraph_col4.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                //5
                while (true)
                {
                    // Series 5 trimming. Like every loop here, it runs even when the slot's sensor
                    // flag is off, so a disabled series drains to empty once its last point passes
                    // the window.
                    if (rtgraph_col5.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col5[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)//분 *60초
                            rtgraph_col5.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                //6
                while (true)
                {
                    // Series 6 trimming.
                    if (rtgraph_col6.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col6[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)//분 *60초
                            rtgraph_col6.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                //7
                while (true)
                {
                    // Series 7 trimming.
                    if (rtgraph_col7.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col7[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)//분 *60초
                            rtgraph_col7.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                //8
                while (true)
                {
                    // Series 8 trimming; this is the last of the slots whose visibility follows a
                    // model sensor flag.
                    if (rtgraph_col8.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col8[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)//분 *60초
                            rtgraph_col8.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                //9
                while (true)
                {
                    // Series 9 trimming; slots 8 to 11 always get new points, so these collections
                    // hold about one window's worth at all times.
                    if (rtgraph_col9.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col9[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)//분 *60초
                            rtgraph_col9.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                //10
                while (true)
                {
                    // Series 10 trimming.
                    if (rtgraph_col10.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col10[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)//분 *60초
                            rtgraph_col10.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                //11
                while (true)
                {
                    // Series 11 trimming.
                    if (rtgraph_col11.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col11[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)//분 *60초
                            rtgraph_col11.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                //12
                while (true)
                {
                    // Series 12 trimming; after this loop every collection holds only points
                    // inside the window.
                    if (rtgraph_col12.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col12[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)//분 *60초
                            rtgraph_col12.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }
                // Skips the append and the plotter resync when series 1's newest point is stamped
                // at or after updateTime, for example when two queued calls read the same
                // DateTime.Now value. Trimming has already run by then. Only series 1 is checked,
                // so while AI1 is off and series 1 is empty, this check never stops an append.
                if (rtgraph_col1.Count > 0) //추가
                {
                    RealtimeGraphItem temp = rtgraph_col1[rtgraph_col1.Count - 1];
                    //업데이트시간보다 마지막 마지막 차트가 더 새로운 차트일 경우 
                    if (updateTime <= temp.Date) return;
                }

                
                // Visibility per slot. Slots 0 to 7 follow the model's SensorUseAI1 to
                // SensorUseAI8 flags, and slots 8 to 11 are fixed to true. The flags are read once
                // here, so the appends and the plotter resync below use the same values even if
                // the model changes meanwhile.
                bool[] realtime_check = new bool[12] {model.SensorUseAI1,
                    model.SensorUseAI2,
                    model.SensorUseAI3,
                    model.SensorUseAI4,
                    model.SensorUseAI5,
                    model.SensorUseAI6,
                    model.SensorUseAI7,
                    model.SensorUseAI8,
                true,
                true,
                true,
                true};

                // Only enabled slots get a point. A disabled slot stops growing, and its old
                // points then age out through the trimming loops.
                if (realtime_check[0]) rtgraph_col1.Add(new RealtimeGraphItem() { Date = updateTime, Rate = model.SensorValueTankTemp });
                if (realtime_check[1]) rtgraph_col2.Add(new RealtimeGraphItem() { Date = updateTime, Rate = model.SensorValueWaterInletTemp });
                if (realtime_check[2]) rtgraph_col3.Add(new RealtimeGraphItem() { Date = updateTime, Rate = model.SensorValueWaterOutletTemp });
                if (realtime_check[3]) rtgraph_col4.Add(new RealtimeGraphItem() { Date = updateTime, Rate = model.SensorValueDefrostTemp });
                if (realtime_check[4]) rtgraph_col5.Add(new RealtimeGraphItem() { Date = updateTime, Rate = model.SensorValueOATemp });
                if (realtime_check[5]) rtgraph_col6.Add(new RealtimeGraphItem() { Date = updateTime, Rate = model.SensorValueDischargeTemp1 });
                if (realtime_check[6]) rtgraph_col7.Add(new RealtimeGraphItem() { Date = updateTime, Rate = model.SensorValueDischargeTemp2 });
                if (realtime_check[7]) rtgraph_col8.Add(new RealtimeGraphItem() { Date = updateTime, Rate = model.SensorValueLPTemp1 });
                // Slots 8 to 11 always receive a point, because their flags are fixed to true.
                if (realtime_check[8]) rtgraph_col9.Add(new RealtimeGraphItem() { Date = updateTime, Rate = model.SensorValueSPGLP1 });
                if (realtime_check[9]) rtgraph_col10.Add(new RealtimeGraphItem() { Date = updateTime, Rate = model.SensorValueSPGHP1 });
                if (realtime_check[10]) rtgraph_col11.Add(new RealtimeGraphItem() { Date = updateTime, Rate = model.SensorValueSPGLP2 });
                if (realtime_check[11]) rtgraph_col12.Add(new RealtimeGraphItem() { Date = updateTime, Rate = model.SensorValueSPGHP2 });


                // Decides whether the plotter needs a resync. A slot is consistent when its flag
                // and its presence among realtimePlotter.Children agree. The first mismatch sets
                // changeLineState and ends the scan. Example: if AI3 is turned off while gragh[2]
                // is still a child, the scan stops at i = 2 with the flag set.
                bool changeLineState = false;
                int index = -1;
                for (int i = 0; i < 12; i++)
                {
                    if ((realtime_check[i] && realtimePlotter.Children.IndexOf(gragh[i]) != -1) || ((!realtime_check[i] && realtimePlotter.Children.IndexOf(gragh[i]) == -1)))
                    {
                        continue;
                    }
                    else
                    {
                        changeLineState = true;
                        break;
                    }
                }
                // The resync removes every graph that is present and then adds back the enabled
                // ones in slot order 0 to 11. The plotter's child order therefore follows slot
                // order, not the order in which sensors were switched on.
                if (changeLineState)
                {
                    //일단, 싹 빼버리고....
                    for (int i = 0; i < 12; i++)
                    {
                        index = realtimePlotter.Children.IndexOf(gragh[i]);
                        if (index != -1)
                        {
                            gragh[i].RemoveFromPlotter();
                        }
                    }
                    //다시 넣기
                    for (int i = 0; i < 12; i++)
                    {
                        index = realtimePlotter.Children.IndexOf(gragh[i]);
                        // After the removal pass no graph is a child any more, so the index == -1
                        // test holds for every enabled slot here.
                        if (realtime_check[i] && index == -1)
                        {
                            gragh[i].AddToPlotter(realtimePlotter);
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Resets the model through model.Init. The graph collections and the plotter are left as
        /// they are.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Requests a defrost change for one address after a confirmation. mask selects the bits
        /// read to pick the question, and realmask is OR-ed into the value that gets written. A
        /// user with NORMAL authority only sees a refusal; every other authority level continues.
        /// </summary>
        protected void SetupChangeDefrostValuecus(UInt16 address, UInt16 value, UInt16 mask, UInt16 realmask)
        {
            if (OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
            }
            else
            {
                // dvalue is true when any bit of mask is set in value. With mask 4 and value
                // 0x0006, 0x0006 & 4 = 4, so the stop question is shown; with value 0x0002 the
                // start question is shown.
                var dvalue = (value & mask) > 0;
                MessageBoxResult mbresult;
                if (dvalue)
                    mbresult = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                else
                    mbresult = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

                // Only No returns here; Yes goes on to the write.
                if (mbresult == MessageBoxResult.No)
                    return;
                // The written value is the current value with the realmask bits added, and the
                // other bits are kept as read. For example, value 0x0006 with realmask 8 gives
                // 0x000E; if those bits are already set, the value is unchanged.
                UInt16 value2 = (UInt16)(value | realmask);
                // Prints the value as read, before realmask was applied.
                Console.WriteLine((int)value);
                // Description passed along with the write. It joins the defrost resource string
                // with the run or stop string, chosen by dvalue.
                string item = string.Format("{0} : {1}", Res2Str("defrost"), (dvalue ? Res2Str("run") : Res2Str("stop")));
                // SetValueForController gets the address, the new value, the description, the
                // number 2 and 1 or 0 from dvalue. Its boolean result chooses between the applied
                // notice and the manager's DisplayErrMsg text.
                if (SetValueForController(address, (UInt16)value2, item, 2, (dvalue ? 1 : 0)))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                }
            }
        }

        /// <summary>
        /// Uses address 246, whose current value is recent_data[46] (address minus 200). It reads
        /// bit mask 4 and sets mask 8. With no controller only an error message is shown, and
        /// recent_data is not touched.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
            }
            else
                SetupChangeDefrostValuecus(246, (UInt16)controller.recent_data[246 - 200], 4, 8/*1000*/);
        }

        /// <summary>
        /// Shares address 246 with the defrost image but passes bit mask 2 and set mask 1 to
        /// SetupChangePowerValue. As with the defrost image, a null controller only produces an
        /// error message.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
            }
            else
                SetupChangePowerValue(246, (UInt16)controller.recent_data[246 - 200], 2, 1/*0001*/);
        }


        /// <summary>
        /// Address 251 (recent_data[51]) is offered as a two-entry list, 0 and 1, labelled with the
        /// cooling and heating mode strings. This is the only list call in the file that passes
        /// false as the fourth argument; all the others pass true.
        /// </summary>
        private void btnUserRunMode_Click(object sender, RoutedEventArgs e)
        {
            //모드
            UInt16 targetAddress = 251;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling_mode"));
            items.Add(1, Res2Str("heating_mode"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, false, items);
        }

        /// <summary>
        /// Address 252, -20 to 80 ℃. The range text is the range label followed by ":-20.0~80.0℃".
        /// In this file, every setting whose range text uses one decimal place passes 10, and every
        /// whole-number setting passes 1.
        /// </summary>
        private void btnUserHeatingTemp_Click(object sender, RoutedEventArgs e)
        {
            UInt16 targetAdddress = 252;
            double minValue = -20;
            double maxValue = 80;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        /// <summary>
        /// Address 253, 0.1 to 9.9 ℃, shown as "0.1~9.9℃".
        /// </summary>
        private void btnUserHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            UInt16 targetAdddress = 253;
            double minValue = 0.1;
            double maxValue = 9.9;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue,unit);
            this.SetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        /// <summary>
        /// Address 254, with the same -20 to 80 ℃ range and format as address 252.
        /// </summary>
        private void btnUserCoolingTemp_Click(object sender, RoutedEventArgs e)
        {
            UInt16 targetAdddress = 254;
            double minValue = -20;
            double maxValue = 80;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        /// <summary>
        /// Address 255, 0.1 to 9.9 ℃, the same as address 253.
        /// </summary>
        private void btnUserCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            UInt16 targetAdddress = 255;
            double minValue = 0.1;
            double maxValue = 9.9;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        /// <summary>
        /// Address 256 uses the single-matched-value variant. Besides 10 and the range, it passes
        /// true, the value -201 paired with the unused label, and whether recent_data[56] already
        /// equals -201, so the helper receives the current unused state.
        /// </summary>
        private void btnUserPumpTemp_Click(object sender, RoutedEventArgs e)
        {
            UInt16 targetAdddress = 256;
            double minValue = -20;
            double maxValue = 80;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue, true, -201, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == -201);
        }

        /// <summary>
        /// Address 257, 0.1 to 9.9 ℃, with no unused choice.
        /// </summary>
        private void btnUserPumpDev_Click(object sender, RoutedEventArgs e)
        {
            UInt16 targetAdddress = 257;
            double minValue = 0.1;
            double maxValue = 9.9;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

    //시스템 설정

        private void btnParameterPowerRecovery_Click(object sender, RoutedEventArgs e)
        {
            // Address 259 (recent_data[59]), 1 to 250 seconds as whole numbers, shown as "1~250"
            // plus the seconds string. 0 is the value paired with the unused label, and the last
            // argument says whether the address holds 0 now.
            UInt16 targetAdddress = 259;
            double minValue = 1;
            double maxValue = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 1, range, minValue, maxValue, true, 0, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == 0);
        }

        private void btnParameterStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Address 260, with the same 1 to 250 second range and 0 as the unused value.
            UInt16 targetAdddress = 260;
            double minValue = 1;
            double maxValue = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 1, range, minValue, maxValue, true, 0, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == 0);
        }

        private void btnParameterPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            // Address 261, 1 to 250 seconds, with 0 as the unused value.
            UInt16 targetAdddress = 261;
            double minValue = 1;
            double maxValue = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 1, range, minValue, maxValue, true, 0, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == 0);
        }

        private void btnParameterCompDelay_Click(object sender, RoutedEventArgs e)
        {
            // Address 262, 1 to 250 seconds, with 0 as the unused value.
            UInt16 targetAdddress = 262;
            double minValue = 1;
            double maxValue = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 1, range, minValue, maxValue, true, 0, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == 0);
        }

        private void btnParameterCompRestart_Click(object sender, RoutedEventArgs e)
        {
            // Address 263, 1 to 250 seconds, with 0 as the unused value.
            UInt16 targetAdddress = 263;
            double minValue = 1;
            double maxValue = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 1, range, minValue, maxValue, true, 0, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == 0);
        }

        private void btnParameterSwitchingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Address 264, 1 to 250 seconds. Unlike its neighbours, it goes through
            // ParameterSetupControllerValue and has no unused choice.
            UInt16 targetAdddress = 264;
            double minValue = 1;
            double maxValue = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.ParameterSetupControllerValue(sender as Button, unit, targetAdddress, 1, range, minValue, maxValue);
        }

        private void btnParameterControlSensor_Click(object sender, RoutedEventArgs e)
        {
            // Address 265 is a three-entry list, 0 to 2, labelled with the tank, inlet water and
            // outlet water temperature strings. These are the same resource keys used as legend
            // text for graph slots 0 to 2.
            UInt16 targetAddress = 265;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("tank_temper"));
            items.Add(1, Res2Str("inlet_water_temper"));
            items.Add(2, Res2Str("water_outlet_temper"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnParameter4WAYOutput_Click(object sender, RoutedEventArgs e)
        {
            // Address 266 is a two-entry list: 0 is labelled cooling and 1 heating.
            UInt16 targetAddress = 266;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnParameterHeatingHighTemp_Click(object sender, RoutedEventArgs e)
        {
            // Address 267, -20 to 30 ℃ with one decimal place, and -201 as the value matched to
            // the unused label.
            UInt16 targetAdddress = 267;
            double minValue = -20;
            double maxValue = 30;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue, true, -201, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == -201);
        }

        private void btnParameterHeatingHighTempDev_Click(object sender, RoutedEventArgs e)
        {
            // Address 268, 1 to 30 ℃, shown as "1.0~30.0℃", with no unused choice.
            UInt16 targetAdddress = 268;
            double minValue = 1;
            double maxValue = 30;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnParameterBYBASSTemp_Click(object sender, RoutedEventArgs e)
        {
            // Address 269, -20 to 30 ℃, and -201 as the unused value; recent_data[69] is checked
            // against it.
            UInt16 targetAdddress = 269;
            double minValue = -20;
            double maxValue = 30;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue, true, -201, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == -201);
        }

        private void btnParameterBYBASSTempDev_Click(object sender, RoutedEventArgs e)
        {
            // Address 270, 0.1 to 10 ℃, shown as "0.1~10.0℃".
            UInt16 targetAdddress = 270;
            double minValue = 0.1;
            double maxValue = 10;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnParameterSystemStopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Address 271, -20 to 30 ℃, and -201 as the unused value.
            UInt16 targetAdddress = 271;
            double minValue = -20;
            double maxValue = 30;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue, true, -201, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == -201);
        }

    //제어

        private void btnDefrostDefrostTempDev_Click(object sender, RoutedEventArgs e)
        {
            // Address 272, 1 to 20 ℃ with one decimal place.
            UInt16 targetAdddress = 272;
            double minValue = 1;
            double maxValue = 20;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnDefrostDefrsotCheckTime_Click(object sender, RoutedEventArgs e)
        {
            // Address 273, 1 to 99 minutes as whole numbers, through
            // ParameterSetupControllerValue.
            UInt16 targetAdddress = 273;
            double minValue = 1;
            double maxValue = 99;
            string unit = Res2Str("minute");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.ParameterSetupControllerValue(sender as Button, unit, targetAdddress, 1, range, minValue, maxValue);
        }

        private void btnDefrostDefrostEndPress_Click(object sender, RoutedEventArgs e)
        {
            // Address 274, -1 to 50 bar. The value matched to the unused label here is -11, and
            // recent_data[74] is compared against -11.
            UInt16 targetAdddress = 274;
            double minValue = -1;
            double maxValue = 50;
            string unit = "bar";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue, true, -11, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == -11);
        }

        private void DefrostDefrostEndTemp_Click(object sender, RoutedEventArgs e)
        {
            // Address 275, 0.1 to 20 ℃, with 0 as the value matched to the unused label.
            UInt16 targetAdddress = 275;
            double minValue = 0.1;
            double maxValue = 20;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue, true, 0, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == 0);
        }

        private void btnDefrostDefrostEndRunDelay_Click(object sender, RoutedEventArgs e)
        {
            // Address 276, 0 to 60 seconds. The minimum here is 0, the same number that is matched
            // to the unused label.
            UInt16 targetAdddress = 276;
            double minValue = 0;
            double maxValue = 60;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 1, range, minValue, maxValue, true, 0, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == 0);
        }

        private void btnDefrostLPCorrenctionON_Click(object sender, RoutedEventArgs e)
        {
            // Address 277, 0.1 to 50 bar, with 0 as the unused value.
            UInt16 targetAdddress = 277;
            double minValue = 0.1;
            double maxValue = 50;
            string unit = "bar";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue, true, 0, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == 0);
        }

        private void btnDefrostLPCorrenctionOff_Click(object sender, RoutedEventArgs e)
        {
            // Address 278, with the same 0.1 to 50 bar range and 0 as the unused value.
            UInt16 targetAdddress = 278;
            double minValue = 0.1;
            double maxValue = 50;
            string unit = "bar";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue, true, 0, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == 0);
        }

        private void btnDefrostCyclePump_Click(object sender, RoutedEventArgs e)
        {
            // Address 279 is a two-entry list: 0 unused, 1 used.
            UInt16 targetAddress = 279;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnDefrostNoDefrostTemp_Click(object sender, RoutedEventArgs e)
        {
            // Address 280, -20 to 30 ℃, and -201 as the unused value.
            UInt16 targetAdddress = 280;
            double minValue = -20;
            double maxValue = 30;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue, true, -201, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == -201);
        }

    //접점
        private void btnCPHPUMP_Click(object sender, RoutedEventArgs e)
        {
            // Address 336 (recent_data[136]) packs sixteen two-state settings, one per bit, and
            // the buttons below use every bit from 1 up to 32768. This button uses bit value 1.
            // The bit value is passed twice to SettingBitValue2, with "N.C" and "N.O" as the two
            // labels.
            UInt16 targetAddress = 336;
            UInt16 bitValue = 1;
            SettingBitValue2(sender as Button, targetAddress, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPHWFS_Click(object sender, RoutedEventArgs e)
        {
            // Bit value 2 of address 336.
            UInt16 targetAddress = 336;
            UInt16 bitValue = 2;
            SettingBitValue2(sender as Button, targetAddress, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPCPUMP_Click(object sender, RoutedEventArgs e)
        {
            // Bit value 4 of address 336.
            UInt16 targetAddress = 336;
            UInt16 bitValue = 4;
            SettingBitValue2(sender as Button, targetAddress, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPCWFS_Click(object sender, RoutedEventArgs e)
        {
            // Bit value 8 of address 336.
            UInt16 targetAddress = 336;
            UInt16 bitValue = 8;
            SettingBitValue2(sender as Button, targetAddress, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPLP1_Click(object sender, RoutedEventArgs e)
        {
            // Bit value 16 of address 336.
            UInt16 targetAddress = 336;
            UInt16 bitValue = 16;
            SettingBitValue2(sender as Button, targetAddress, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPHP1_Click(object sender, RoutedEventArgs e)
        {
            // Bit value 32 of address 336.
            UInt16 targetAddress = 336;
            UInt16 bitValue = 32;
            SettingBitValue2(sender as Button, targetAddress, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPINT1_Click(object sender, RoutedEventArgs e)
        {
            // Bit value 64 of address 336.
            UInt16 targetAddress = 336;
            UInt16 bitValue = 64;
            SettingBitValue2(sender as Button, targetAddress, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPComp1_Click(object sender, RoutedEventArgs e)
        {
            // Bit value 128, the highest bit of the low byte of address 336.
            UInt16 targetAddress = 336;
            UInt16 bitValue = 128;
            SettingBitValue2(sender as Button, targetAddress, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPLP2_Click(object sender, RoutedEventArgs e)
        {
            // Bit value 256, the lowest bit of the high byte of address 336.
            UInt16 targetAddress = 336;
            UInt16 bitValue = 256;
            SettingBitValue2(sender as Button, targetAddress, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPHP2_Click(object sender, RoutedEventArgs e)
        {
            // Bit value 512 of address 336.
            UInt16 targetAddress = 336;
            UInt16 bitValue = 512;
            SettingBitValue2(sender as Button, targetAddress, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPINT2_Click(object sender, RoutedEventArgs e)
        {
            // Bit value 1024 of address 336.
            UInt16 targetAddress = 336;
            UInt16 bitValue = 1024;
            SettingBitValue2(sender as Button, targetAddress, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPComp2_Click(object sender, RoutedEventArgs e)
        {
            // Bit value 2048 of address 336.
            UInt16 targetAddress = 336;
            UInt16 bitValue = 2048;
            SettingBitValue2(sender as Button, targetAddress, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPCF1_Click(object sender, RoutedEventArgs e)
        {
            // Bit value 4096 of address 336.
            UInt16 targetAddress = 336;
            UInt16 bitValue = 4096;
            SettingBitValue2(sender as Button, targetAddress, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPCF2_Click(object sender, RoutedEventArgs e)
        {
            // Bit value 8192 of address 336.
            UInt16 targetAddress = 336;
            UInt16 bitValue = 8192;
            SettingBitValue2(sender as Button, targetAddress, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPCF3_Click(object sender, RoutedEventArgs e)
        {
            // Bit value 16384 of address 336.
            UInt16 targetAddress = 336;
            UInt16 bitValue = 16384;
            SettingBitValue2(sender as Button, targetAddress, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPPMR_Click(object sender, RoutedEventArgs e)
        {
            // Bit value 32768, the top bit of address 336; it fits the UInt16 type of bitValue
            // exactly.
            UInt16 targetAddress = 336;
            UInt16 bitValue = 32768;
            SettingBitValue2(sender as Button, targetAddress, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPRemote_Click(object sender, RoutedEventArgs e)
        {
            // All sixteen bits of address 336 are taken by the buttons above, so this setting uses
            // bit value 1 of address 337, with the same "N.C" and "N.O" labels.
            UInt16 targetAddress = 337;
            UInt16 bitValue = 1;
            SettingBitValue2(sender as Button, targetAddress, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnSensingTimeHPUMP_Click(object sender, RoutedEventArgs e)
        {
            // Addresses 338 through 354 follow one another, one per handler below. Each takes
            // whole seconds from 1 to 250 and uses 0 as the unused value. This one reads
            // recent_data[138].
            UInt16 targetAddress = 338;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAddress, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[targetAddress - 200] == 0);
        }

        private void btnSensingTimeHWFS_Click(object sender, RoutedEventArgs e)
        {
            // Address 339 (recent_data[139]), 1 to 250 seconds, with 0 as the unused value.
            UInt16 targetAddress = 339;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAddress, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[targetAddress - 200] == 0);
        }

        private void btnSensingTimeSensingTimeUMP_Click(object sender, RoutedEventArgs e)
        {
            // Address 340 (recent_data[140]).
            UInt16 targetAddress = 340;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAddress, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[targetAddress - 200] == 0);
        }

        private void btnSensingTimeCWFS_Click(object sender, RoutedEventArgs e)
        {
            // Address 341 (recent_data[141]).
            UInt16 targetAddress = 341;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAddress, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[targetAddress - 200] == 0);
        }

        private void btnSensingTimeLP1_Click(object sender, RoutedEventArgs e)
        {
            // Address 342 (recent_data[142]).
            UInt16 targetAddress = 342;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAddress, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[targetAddress - 200] == 0);
        }

        private void btnSensingTimeHP1_Click(object sender, RoutedEventArgs e)
        {
            // Address 343 (recent_data[143]).
            UInt16 targetAddress = 343;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAddress, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[targetAddress - 200] == 0);
        }

        private void btnSensingTimeINT1_Click(object sender, RoutedEventArgs e)
        {
            // Address 344 (recent_data[144]).
            UInt16 targetAddress = 344;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAddress, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[targetAddress - 200] == 0);
        }

        private void btnSensingTimeComp1_Click(object sender, RoutedEventArgs e)
        {
            // Address 345 (recent_data[145]).
            UInt16 targetAddress = 345;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAddress, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[targetAddress - 200] == 0);
        }

        private void btnSensingTimeLP2_Click(object sender, RoutedEventArgs e)
        {
            // Address 346 (recent_data[146]).
            UInt16 targetAddress = 346;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAddress, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[targetAddress - 200] == 0);
        }

        private void btnSensingTimeHP2_Click(object sender, RoutedEventArgs e)
        {
            // Address 347 (recent_data[147]).
            UInt16 targetAddress = 347;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAddress, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[targetAddress - 200] == 0);
        }

        private void btnSensingTimeINT2_Click(object sender, RoutedEventArgs e)
        {
            // Address 348 (recent_data[148]).
            UInt16 targetAddress = 348;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAddress, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[targetAddress - 200] == 0);
        }

        private void btnSensingTimeComp2_Click(object sender, RoutedEventArgs e)
        {
            // Address 349 (recent_data[149]).
            UInt16 targetAddress = 349;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAddress, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[targetAddress - 200] == 0);
        }

        private void btnSensingTimeCF1_Click(object sender, RoutedEventArgs e)
        {
            // Address 350 (recent_data[150]).
            UInt16 targetAddress = 350;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAddress, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[targetAddress - 200] == 0);
        }

        private void btnSensingTimeCF2_Click(object sender, RoutedEventArgs e)
        {
            // Address 351 (recent_data[151]).
            UInt16 targetAddress = 351;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAddress, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[targetAddress - 200] == 0);
        }

        private void btnSensingTimeCF3_Click(object sender, RoutedEventArgs e)
        {
            // Address 352 (recent_data[152]).
            UInt16 targetAddress = 352;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAddress, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[targetAddress - 200] == 0);
        }

        private void btnSensingTimePMR_Click(object sender, RoutedEventArgs e)
        {
            // Address 353 (recent_data[153]).
            UInt16 targetAddress = 353;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAddress, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[targetAddress - 200] == 0);
        }

        private void btnSensingTimeRemote_Click(object sender, RoutedEventArgs e)
        {
            // Address 354 (recent_data[154]), the last of this block, with the same 1 to 250
            // second range and 0 as the unused value.
            UInt16 targetAddress = 354;
            double min = 1;
            double max = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAddress, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[targetAddress - 200] == 0);
        }

    //알람

        private void btnAlramLowTemp_Click(object sender, RoutedEventArgs e)
        {
            // Address 356, -20 to 80 ℃ with one decimal place, and -201 as the value matched to
            // the unused label.
            UInt16 targetAdddress = 356;
            double minValue = -20;
            double maxValue = 80;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue, true, -201, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == -201);
        }

        private void btnAlramHighTemp_Click(object sender, RoutedEventArgs e)
        {
            // Address 357, the same -20 to 80 ℃ range, with -201 as the unused value.
            UInt16 targetAdddress = 357;
            double minValue = -20;
            double maxValue = 80;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue, true, -201, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == -201);
        }

    
    //압력센서

        private void btnPressSensorHP1_Click(object sender, RoutedEventArgs e)
        {
            // Address 302, -1 to 50 bar with one decimal place, through
            // ParameterSetupControllerValue. Addresses 309 to 315 repeat the ranges of 302 to 308
            // in the same order.
            UInt16 targetAdddress = 302;
            double minValue = -1;
            double maxValue = 50;
            string unit = "bar";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.ParameterSetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnPressSensorLP1_Click(object sender, RoutedEventArgs e)
        {
            // Address 303, -1 to 30 bar.
            UInt16 targetAdddress = 303;
            double minValue = -1;
            double maxValue = 30;
            string unit = "bar";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.ParameterSetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnPressSensorLP1Dev_Click(object sender, RoutedEventArgs e)
        {
            // Address 304, 1 to 9.9 bar, shown as "1.0~9.9bar".
            UInt16 targetAdddress = 304;
            double minValue = 1;
            double maxValue = 9.9;
            string unit = "bar";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.ParameterSetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnPressSensorHP1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Address 305, from -9.9 to 9.9 bar, so negative values are accepted.
            UInt16 targetAdddress = 305;
            double minValue = -9.9;
            double maxValue = 9.9;
            string unit = "bar";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.ParameterSetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnPressSensorLP1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Address 306, from -9.9 to 9.9 bar.
            UInt16 targetAdddress = 306;
            double minValue = -9.9;
            double maxValue = 9.9;
            string unit = "bar";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.ParameterSetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnPressSensorLP1Unstable_Click(object sender, RoutedEventArgs e)
        {
            // Address 307, a whole-number count from 1 to 20, with 0 as the value matched to the
            // unused label.
            UInt16 targetAdddress = 307;
            double minValue = 1;
            double maxValue = 20;
            string unit = Res2Str("count");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 1, range, minValue, maxValue, true, 0, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == 0);
        }

        private void btnPressSensorHP1Unstable_Click(object sender, RoutedEventArgs e)
        {
            // Address 308, a count from 1 to 20, with 0 as the unused value.
            UInt16 targetAdddress = 308;
            double minValue = 1;
            double maxValue = 20;
            string unit = Res2Str("count");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 1, range, minValue, maxValue, true, 0, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == 0);
        }

        private void btnPressSensorHP2_Click(object sender, RoutedEventArgs e)
        {
            // Address 309, -1 to 50 bar, matching address 302.
            UInt16 targetAdddress = 309;
            double minValue = -1;
            double maxValue = 50;
            string unit = "bar";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.ParameterSetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnPressSensorLP2_Click(object sender, RoutedEventArgs e)
        {
            // Address 310, -1 to 30 bar, matching address 303.
            UInt16 targetAdddress = 310;
            double minValue = -1;
            double maxValue = 30;
            string unit = "bar";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.ParameterSetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnPressSensorLP2Dev_Click(object sender, RoutedEventArgs e)
        {
            // Address 311, 1 to 9.9 bar, matching address 304.
            UInt16 targetAdddress = 311;
            double minValue = 1;
            double maxValue = 9.9;
            string unit = "bar";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.ParameterSetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnPressSensorHP2Cal_Click(object sender, RoutedEventArgs e)
        {
            // Address 312, from -9.9 to 9.9 bar, matching address 305.
            UInt16 targetAdddress = 312;
            double minValue = -9.9;
            double maxValue = 9.9;
            string unit = "bar";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.ParameterSetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnPressSensorLP2Cal_Click(object sender, RoutedEventArgs e)
        {
            // Address 313, from -9.9 to 9.9 bar, matching address 306.
            UInt16 targetAdddress = 313;
            double minValue = -9.9;
            double maxValue = 9.9;
            string unit = "bar";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.ParameterSetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnPressSensorLP2Unstable_Click(object sender, RoutedEventArgs e)
        {
            // Address 314, a count from 1 to 20 with 0 unused, matching address 307.
            UInt16 targetAdddress = 314;
            double minValue = 1;
            double maxValue = 20;
            string unit = Res2Str("count");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 1, range, minValue, maxValue, true, 0, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == 0);
        }

        private void btnPressSensorHP2Unstable_Click(object sender, RoutedEventArgs e)
        {
            // Address 315, a count from 1 to 20 with 0 unused, matching address 308.
            UInt16 targetAdddress = 315;
            double minValue = 1;
            double maxValue = 20;
            string unit = Res2Str("count");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 1, range, minValue, maxValue, true, 0, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == 0);
        }


    //CF1 - 3 Set
        private void btnCFCF1Set_Click(object sender, RoutedEventArgs e)
        {
            // Address 291 is a two-entry list, 0 unused and 1 used, with the current value read
            // from recent_data[91].
            UInt16 targetAddress = 291;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnCFCF2Set_Click(object sender, RoutedEventArgs e)
        {
            // Address 292, with the same unused and used list.
            UInt16 targetAddress = 292;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnCFCF3Set_Click(object sender, RoutedEventArgs e)
        {
            // Address 293, with the same unused and used list.
            UInt16 targetAddress = 293;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnCFCFShift_Click(object sender, RoutedEventArgs e)
        {
            // Address 294 is a two-entry list labelled with the seq_shift and integral_shift
            // strings for 0 and 1.
            UInt16 targetAddress = 294;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnCFCFHighPress_Click(object sender, RoutedEventArgs e)
        {
            // Address 295, -1 to 50 bar with one decimal place, with no unused choice.
            UInt16 targetAdddress = 295;
            double minValue = -1;
            double maxValue = 50;
            string unit = "bar";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.ParameterSetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnCFCFHighPressDev_Click(object sender, RoutedEventArgs e)
        {
            // Address 296, 0.1 to 5 bar, shown as "0.1~5.0bar".
            UInt16 targetAdddress = 296;
            double minValue = 0.1;
            double maxValue = 5;
            string unit = "bar";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.ParameterSetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnCFCFDelay_Click(object sender, RoutedEventArgs e)
        {
            // Address 297, 1 to 250 seconds, with 0 as the unused value.
            UInt16 targetAdddress = 297;
            double minValue = 1;
            double maxValue = 250;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 1, range, minValue, maxValue, true, 0, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == 0);
        }

    //Injection
        private void btnINJComp1StopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Address 281, 0.1 to 150 ℃, with 0 as the value matched to the unused label.
            // Addresses 286 to 290 repeat the ranges of 281 to 285.
            UInt16 targetAdddress = 281;
            double minValue = 0.1;
            double maxValue = 150;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue, true, 0, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == 0);
        }

        private void btnINJINJ1OutputTemp_Click(object sender, RoutedEventArgs e)
        {
            // Address 282, 1 to 150 ℃ with one decimal place.
            UInt16 targetAdddress = 282;
            double minValue = 1;
            double maxValue = 150;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnINJINJ1StopDev_Click(object sender, RoutedEventArgs e)
        {
            // Address 283, 0.1 to 10 ℃.
            UInt16 targetAdddress = 283;
            double minValue = 0.1;
            double maxValue = 10;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnINJINJ1Output_Click(object sender, RoutedEventArgs e)
        {
            // Address 284 is a three-entry list: 0 unused, 1 time, 2 temperature.
            UInt16 targetAddress = 284;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("time"));
            items.Add(2, Res2Str("temper"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnINJINJ1DelayTime_Click(object sender, RoutedEventArgs e)
        {
            // Address 285, 1 to 300 seconds, the only second ranges in this file above 250 besides
            // address 290.
            UInt16 targetAdddress = 285;
            double minValue = 1;
            double maxValue = 300;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.ParameterSetupControllerValue(sender as Button, unit, targetAdddress, 1, range, minValue, maxValue);
        }

        private void btnINJComp2StopTemp_Click(object sender, RoutedEventArgs e)
        {
            // Address 286, 0.1 to 150 ℃ with 0 unused, matching address 281.
            UInt16 targetAdddress = 286;
            double minValue = 0.1;
            double maxValue = 150;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue_SingleMatchedValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue, true, 0, Res2Str("unused"), controller.recent_data[targetAdddress - 200] == 0);
        }

        private void btnINJINJ2OutputTemp_Click(object sender, RoutedEventArgs e)
        {
            // Address 287, 1 to 150 ℃, matching address 282.
            UInt16 targetAdddress = 287;
            double minValue = 1;
            double maxValue = 150;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnINJINJ2StopDev_Click(object sender, RoutedEventArgs e)
        {
            // Address 288, 0.1 to 10 ℃, matching address 283.
            UInt16 targetAdddress = 288;
            double minValue = 0.1;
            double maxValue = 10;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnINJINJ2Output_Click(object sender, RoutedEventArgs e)
        {
            // Address 289, with the same three-entry list as address 284.
            UInt16 targetAddress = 289;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("time"));
            items.Add(2, Res2Str("temper"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnINJINJ2DelayTime_Click(object sender, RoutedEventArgs e)
        {
            // Address 290, 1 to 300 seconds, matching address 285.
            UInt16 targetAdddress = 290;
            double minValue = 1;
            double maxValue = 300;
            string unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.ParameterSetupControllerValue(sender as Button, unit, targetAdddress, 1, range, minValue, maxValue);
        }

    //Sensor
        private void btnSensorUseAI1_Click(object sender, RoutedEventArgs e)
        {
            // Addresses 320 to 327 follow one another, one per handler, each a two-entry list with
            // 0 unused and 1 used. This one reads recent_data[120].
            UInt16 targetAddress = 320;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnSensorUseAI2_Click(object sender, RoutedEventArgs e)
        {
            // Address 321 (recent_data[121]), unused or used.
            UInt16 targetAddress = 321;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnSensorUseAI3_Click(object sender, RoutedEventArgs e)
        {
            // Address 322 (recent_data[122]).
            UInt16 targetAddress = 322;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnSensorUseAI4_Click(object sender, RoutedEventArgs e)
        {
            // Address 323 (recent_data[123]).
            UInt16 targetAddress = 323;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnSensorUseAI5_Click(object sender, RoutedEventArgs e)
        {
            // Address 324 (recent_data[124]).
            UInt16 targetAddress = 324;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnSensorUseAI6_Click(object sender, RoutedEventArgs e)
        {
            // Address 325 (recent_data[125]).
            UInt16 targetAddress = 325;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnSensorUseAI7_Click(object sender, RoutedEventArgs e)
        {
            // Address 326 (recent_data[126]).
            UInt16 targetAddress = 326;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnSensorUseAI8_Click(object sender, RoutedEventArgs e)
        {
            // Address 327 (recent_data[127]), the last of the eight lists.
            UInt16 targetAddress = 327;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnSensorAI1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Addresses 328 to 335 follow one another, one per handler, each from -9.9 to 9.9 ℃
            // with one decimal place and no unused choice.
            UInt16 targetAdddress = 328;
            double minValue = -9.9;
            double maxValue = 9.9;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnSensorAI2Cal_Click(object sender, RoutedEventArgs e)
        {
            // Address 329, from -9.9 to 9.9 ℃.
            UInt16 targetAdddress = 329;
            double minValue = -9.9;
            double maxValue = 9.9;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnSensorAI3Cal_Click(object sender, RoutedEventArgs e)
        {
            // Address 330, from -9.9 to 9.9 ℃.
            UInt16 targetAdddress = 330;
            double minValue = -9.9;
            double maxValue = 9.9;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnSensorAI4Cal_Click(object sender, RoutedEventArgs e)
        {
            // Address 331, from -9.9 to 9.9 ℃.
            UInt16 targetAdddress = 331;
            double minValue = -9.9;
            double maxValue = 9.9;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnSensorAI5Cal_Click(object sender, RoutedEventArgs e)
        {
            // Address 332, from -9.9 to 9.9 ℃.
            UInt16 targetAdddress = 332;
            double minValue = -9.9;
            double maxValue = 9.9;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnSensorAI6Cal_Click(object sender, RoutedEventArgs e)
        {
            // Address 333, from -9.9 to 9.9 ℃.
            UInt16 targetAdddress = 333;
            double minValue = -9.9;
            double maxValue = 9.9;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnSensorAI7Cal_Click(object sender, RoutedEventArgs e)
        {
            // Address 334, from -9.9 to 9.9 ℃.
            UInt16 targetAdddress = 334;
            double minValue = -9.9;
            double maxValue = 9.9;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

        private void btnSensorAI8Cal_Click(object sender, RoutedEventArgs e)
        {
            // Address 335, from -9.9 to 9.9 ℃, the last of this block.
            UInt16 targetAdddress = 335;
            double minValue = -9.9;
            double maxValue = 9.9;
            string unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.SetupControllerValue(sender as Button, unit, targetAdddress, 10, range, minValue, maxValue);
        }

    //Schedule

        private void btnScheduleUseSchedule_Click(object sender, RoutedEventArgs e)
        {
            // Address 370 is a two-entry list, 0 unused and 1 used. Addresses 371 to 373 below
            // follow the same form.
            UInt16 targetAddress = 370;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnScheduleUseFirst_Click(object sender, RoutedEventArgs e)
        {
            // Address 371, unused or used.
            UInt16 targetAddress = 371;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnScheduleUseSecond_Click(object sender, RoutedEventArgs e)
        {
            // Address 372, unused or used.
            UInt16 targetAddress = 372;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnScheduleUseThird_Click(object sender, RoutedEventArgs e)
        {
            // Address 373, unused or used.
            UInt16 targetAddress = 373;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        /// <summary>
        /// Sends a time value that spans two addresses, 374 and 375. The button's content must be a
        /// StackPanel with at least two children whose first child is a TextBlock; otherwise the
        /// click does nothing. Only that first TextBlock's text is read.
        /// </summary>
        private void btnScheduleST1_Click(object sender, RoutedEventArgs e)
        {
            // NORMAL users are stopped here, before any check of the button or the controller.
            if (OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            else
            {
                var btn = sender as Button;
                if (btn == null)
                    return;
                var sp = btn.Content as StackPanel;
                if (sp == null)
                    return;
                // At least two children are required, even though only the first is used.
                if (sp.Children.Count < 2)
                    return;
                var tb = sp.Children[0] as TextBlock;
                if (tb == null)
                    return;
                UInt16 targetAddress = 374;
                UInt16 targetAddress2 = 375;
                // The change is refused while controller.IsRunning is true. This check comes after
                // the content checks, so a button with unexpected content returns silently even
                // while the controller is running.
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }
                // The text is passed with its colons removed, so "07:30" becomes "0730". The
                // (byte) casts keep only the low eight bits of the current values at
                // recent_data[174] and recent_data[175] in the default unchecked context.
                XProtocolManager.Instance().ChangeControllerSetupTwoAddressTimeValue(controller, tb.Text.Replace(":", ""),
                    (byte)controller.recent_data[targetAddress - 200], targetAddress, (byte)controller.recent_data[targetAddress2 - 200], targetAddress2);
            }
        }

        /// <summary>
        /// Same flow as btnScheduleST1_Click, for addresses 376 and 377 (recent_data[176] and
        /// [177]).
        /// </summary>
        private void btnScheduleEN1_Click(object sender, RoutedEventArgs e)
        {
            if (OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            else
            {
                var btn = sender as Button;
                if (btn == null)
                    return;
                var sp = btn.Content as StackPanel;
                if (sp == null)
                    return;
                if (sp.Children.Count < 2)
                    return;
                var tb = sp.Children[0] as TextBlock;
                if (tb == null)
                    return;
                // This pair follows directly after the 374 and 375 pair used by
                // btnScheduleST1_Click.
                UInt16 targetAddress = 376;
                UInt16 targetAddress2 = 377;
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }
                XProtocolManager.Instance().ChangeControllerSetupTwoAddressTimeValue(controller, tb.Text.Replace(":", ""),
                    (byte)controller.recent_data[targetAddress - 200], targetAddress, (byte)controller.recent_data[targetAddress2 - 200], targetAddress2);
            }
        }
        /// <summary>
        /// Same flow as btnScheduleST1_Click, for addresses 378 and 379.
        /// </summary>
        private void btnScheduleST2_Click(object sender, RoutedEventArgs e)
        {
            if (OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            else
            {
                var btn = sender as Button;
                if (btn == null)
                    return;
                var sp = btn.Content as StackPanel;
                if (sp == null)
                    return;
                if (sp.Children.Count < 2)
                    return;
                var tb = sp.Children[0] as TextBlock;
                if (tb == null)
                    return;
                UInt16 targetAddress = 378;
                UInt16 targetAddress2 = 379;
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }
                // The colon-free text and the low bytes of recent_data[178] and [179] go to the
                // manager along with the controller.
                XProtocolManager.Instance().ChangeControllerSetupTwoAddressTimeValue(controller, tb.Text.Replace(":", ""),
                    (byte)controller.recent_data[targetAddress - 200], targetAddress, (byte)controller.recent_data[targetAddress2 - 200], targetAddress2);
            }
        }

        /// <summary>
        /// Same flow as btnScheduleST1_Click, for addresses 380 and 381.
        /// </summary>
        private void btnScheduleEN2_Click(object sender, RoutedEventArgs e)
        {
            if (OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            else
            {
                var btn = sender as Button;
                if (btn == null)
                    return;
                var sp = btn.Content as StackPanel;
                if (sp == null)
                    return;
                if (sp.Children.Count < 2)
                    return;
                var tb = sp.Children[0] as TextBlock;
                if (tb == null)
                    return;
                UInt16 targetAddress = 380;
                UInt16 targetAddress2 = 381;
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }
                // The low bytes of recent_data[180] and [181] are sent with the colon-free text.
                XProtocolManager.Instance().ChangeControllerSetupTwoAddressTimeValue(controller, tb.Text.Replace(":", ""),
                    (byte)controller.recent_data[targetAddress - 200], targetAddress, (byte)controller.recent_data[targetAddress2 - 200], targetAddress2);
            }
        }

        /// <summary>
        /// Same flow as btnScheduleST1_Click, for addresses 382 and 383.
        /// </summary>
        private void btnScheduleST3_Click(object sender, RoutedEventArgs e)
        {
            if (OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            else
            {
                var btn = sender as Button;
                if (btn == null)
                    return;
                var sp = btn.Content as StackPanel;
                if (sp == null)
                    return;
                if (sp.Children.Count < 2)
                    return;
                var tb = sp.Children[0] as TextBlock;
                if (tb == null)
                    return;
                UInt16 targetAddress = 382;
                UInt16 targetAddress2 = 383;
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }
                // The low bytes of recent_data[182] and [183] are sent with the colon-free text.
                XProtocolManager.Instance().ChangeControllerSetupTwoAddressTimeValue(controller, tb.Text.Replace(":", ""),
                    (byte)controller.recent_data[targetAddress - 200], targetAddress, (byte)controller.recent_data[targetAddress2 - 200], targetAddress2);
            }
        }

        /// <summary>
        /// Same flow as btnScheduleST1_Click, for addresses 384 and 385, the last of the six
        /// schedule times.
        /// </summary>
        private void btnScheduleEN3_Click(object sender, RoutedEventArgs e)
        {
            if (OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            else
            {
                var btn = sender as Button;
                if (btn == null)
                    return;
                var sp = btn.Content as StackPanel;
                if (sp == null)
                    return;
                if (sp.Children.Count < 2)
                    return;
                var tb = sp.Children[0] as TextBlock;
                if (tb == null)
                    return;
                UInt16 targetAddress = 384;
                UInt16 targetAddress2 = 385;
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }
                // The low bytes of recent_data[184] and [185] are sent with the colon-free text.
                XProtocolManager.Instance().ChangeControllerSetupTwoAddressTimeValue(controller, tb.Text.Replace(":", ""),
                    (byte)controller.recent_data[targetAddress - 200], targetAddress, (byte)controller.recent_data[targetAddress2 - 200], targetAddress2);
            }
        }

    //강제휴지

        private void btnLockoffUseLockOff_Click(object sender, RoutedEventArgs e)
        {
            // Address 298 is a two-entry list, 0 unused and 1 used, read from recent_data[98].
            UInt16 targetAddress = 298;
            var items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender as Button, controller.recent_data[targetAddress - 200], targetAddress, true, items);
        }

        private void btnLockoffLockOffMonth_Click(object sender, RoutedEventArgs e)
        {
            // Address 299, a whole number of months from 0 to 36. The minimum is 0 and there is no
            // separate unused choice.
            UInt16 targetAdddress = 299;
            double minValue = 0;
            double maxValue = 36;
            string unit = Res2Str("months");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.ParameterSetupControllerValue(sender as Button, unit, targetAdddress, 1, range, minValue, maxValue);
        }

        private void btnLockoffLockOffDay_Click(object sender, RoutedEventArgs e)
        {
            // Address 300, days from 0 to 30, using the day2 resource string as the unit.
            UInt16 targetAdddress = 300;
            double minValue = 0;
            double maxValue = 30;
            string unit = Res2Str("day2");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.ParameterSetupControllerValue(sender as Button, unit, targetAdddress, 1, range, minValue, maxValue);
        }

        private void btnLockoffLockOffHour_Click(object sender, RoutedEventArgs e)
        {
            // Address 301, hours from 0 to 24, as whole numbers through
            // ParameterSetupControllerValue.
            UInt16 targetAdddress = 301;
            double minValue = 0;
            double maxValue = 24;
            string unit = Res2Str("hours");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), minValue, maxValue, unit);
            this.ParameterSetupControllerValue(sender as Button, unit, targetAdddress, 1, range, minValue, maxValue);
        }


    }
}
