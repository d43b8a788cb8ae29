/*
 * Runs a WPF detail panel for one controller. Each UpdateUI call with a non-empty packet does
 * three things in order. It copies the schedule values the view model already holds into a shared
 * settings model, lets the view model parse the new packet, and queues a refresh of a five-series
 * live graph on the plotter's dispatcher. Nearly every other member turns a button click into a
 * register write: it picks a fixed address, bit mask, scale and range and passes them to setup
 * helpers such as SetupControllerValue and SettingBitValue3. Four modal schedule windows share the
 * settings model and report clicks back as an index, which a switch here routes to one handler per
 * step.
 */
using Common;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;
using XProtocol.SetupWindows.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DetailView_SRQ_ILL_TRANSMITTER_EVRIZO_V101.xaml
    /// </summary>
    public partial class DV_SRQ_ILL_TRANSMITTER_EVRIZO_V101 : BaseDetailView
    {
        /// <summary>
        /// Parameterless signature matching UpdateRealtimeGraph. It exists so the method can be
        /// wrapped as a Delegate instance for Dispatcher.BeginInvoke in UpdateUI.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();

        /// <summary>
        /// View model taken from the XAML resources in Init, so the bindings and this code share
        /// one instance. It stays null until Init runs, and UpdateUI, the graph refresh and most
        /// click handlers dereference it without a check.
        /// </summary>
        private DV_SRQ_ILL_TRANSMITTER_EVRIZO_V101Model model = null;

        /// <summary>
        /// Point buffers for the five graph series: col1 solar radiation (model.SRQ), col2
        /// temperature, col3 humidity, col4 PT1 and col5 CO2. Points are always appended with the
        /// newest timestamp last, and the trimming loops in UpdateRealtimeGraph depend on that
        /// chronological order.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;
        /// <summary>
        /// Columns 2 and 3 are appended together under one sensor flag, so their counts normally
        /// move in step.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4 = null;
        /// <summary>
        /// Column 5 grows only while model.STHC250_USE is true; otherwise it just loses points as
        /// they age out.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5 = null;
        

        /// <summary>
        /// Each schedule window field is non-null only while its dialog is open. The click handler
        /// sets it, shows the dialog modally and clears it afterwards, so a new window is built for
        /// every open.
        /// </summary>
        SetupWndEVRIZO_Heating_Hotwater WndSchedule_Heating_Hotwater = null;
        SetupWndEVRIZO_Floating_Fan_V101 WndSchedule_Floating_Fan = null;
        SetupWndEVRIZO_Single WndSchedule_Single = null;
        SetupWndEVRIZO_Double WndSchedule_Double = null;
        /// <summary>
        /// Built once per view and handed to all four schedule windows, so they see the same
        /// instance. UpdateUI rewrites its six-step schedule fields on every accepted packet and
        /// then calls UIUpdate, which is how an open window picks up fresh values.
        /// </summary>
        SetupWndEVRIZO WndSinglemodel = new XProtocol.SetupWindows.Models.SetupWndEVRIZO();



        /// <summary>
        /// Filled with five entries in Init. Index i colours the (i+1)th AddLineGraph call, so a
        /// sixth series would need a larger array.
        /// </summary>
        Color[] rt_colors = null;

        /// <summary>
        /// Leaves controller unassigned, so Init skips ControllerName and UpdateUI returns at its
        /// controller check. The panel then never parses data or draws points.
        /// </summary>
        public DV_SRQ_ILL_TRANSMITTER_EVRIZO_V101()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The ctrl argument is dereferenced before any null check, so it must not be null.
        /// controller is assigned before Init because Init copies controller.Name into the view
        /// model.
        /// </summary>
        public DV_SRQ_ILL_TRANSMITTER_EVRIZO_V101(Controller ctrl)
        {
            InitializeComponent();

            // InitializeComponent has to run first so the txtDetailController element exists when
            // its text is set.
            UpdateTextBlock(txtDetailController, ctrl.Name);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Binds the view model and builds the five graph series. It must run after
        /// InitializeComponent (for the resources and realtimePlotter) and after controller is set
        /// (for the name).
        /// </summary>
        private void Init()
        {
            // The as-cast yields null if the resource is missing or of another type. Every later
            // model access would then throw NullReferenceException, starting with ControllerName
            // when a controller is present.
            model = this.Resources["model"] as DV_SRQ_ILL_TRANSMITTER_EVRIZO_V101Model;
            if(controller != null)
                model.ControllerName = controller.Name;

            //그래프 칼라.
            rt_colors = new Color[5];
            // Colour order pairs with the AddLineGraph calls below: index 0 solar radiation, 1
            // temperature, 2 humidity, 3 PT1, 4 CO2.
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(75, 95, 95);

            // The collections are created before the line graphs because each data source is built
            // over these instances. Assigning a new collection to a field later would leave its
            // series drawing the old one.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();

            //그래프 라인 생성
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col1), rt_colors[0], 2, Res2Str("solar_radiation_quantity"));
            // Each series takes a buffer, its colour, a line thickness of 2 and a localized
            // legend. The order of these calls fixes which colour and legend each buffer gets.
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col2), rt_colors[1], 2, Res2Str("temper"));
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col3), rt_colors[2], 2, Res2Str("humi"));
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col4), rt_colors[3], 2, Res2Str("pt1_sensor_zion"));
            // The CO2 legend is a fixed string rather than a Res2Str key, so it reads the same in
            // every language.
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col5), rt_colors[4], 2, "CO2");
        }

        /// <summary>
        /// Wraps a point buffer for the plotter. The X coordinate comes from the item's Date and
        /// the Y coordinate from its Rate.
        /// </summary>
        private Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>
           CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            // The date axis converts each timestamp into the double the plotter positions points
            // by, so all five series share one time axis.
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            // Rate is plotted unscaled, so each series shows the model property value exactly as
            // UpdateRealtimeGraph stored it.
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Called for each received packet. It refreshes the schedule settings model, lets the view
        /// model parse the bytes, and then queues the graph update.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty packet, or a view built without a controller, leaves everything
            // unchanged, including the graph.
            if (data == null)
                return;
            if (data.Length == 0)
                return;
            if (controller == null)
                return;

            // These copies run before model.Update(data), so the settings model gets the values
            // the view model held from the previous packet. Moving them after Update would make
            // open schedule windows show this packet's values instead.
            WndSinglemodel.SingleSetTemp1 = model.Single_Temp1Step;
            WndSinglemodel.SingleSetTemp2 = model.Single_Temp2Step;
            WndSinglemodel.SingleSetTemp3 = model.Single_Temp3Step;
            WndSinglemodel.SingleSetTemp4 = model.Single_Temp4Step;
            WndSinglemodel.SingleSetTemp5 = model.Single_Temp5Step;
            WndSinglemodel.SingleSetTemp6 = model.Single_Temp6Step;

            // Each step carries four values: set temperature, used flag, start time and end time.
            // The same four-field layout repeats for steps 1 to 6.
            WndSinglemodel.SingleSetUsed1 = model.Single_1Step_Use;
            WndSinglemodel.SingleSetUsed2 = model.Single_2Step_Use;
            WndSinglemodel.SingleSetUsed3 = model.Single_3Step_Use;
            WndSinglemodel.SingleSetUsed4 = model.Single_4Step_Use;
            WndSinglemodel.SingleSetUsed5 = model.Single_5Step_Use;
            WndSinglemodel.SingleSetUsed6 = model.Single_6Step_Use;

            WndSinglemodel.SingleSetStrtTime1 = model.Single_Start1Step;
            WndSinglemodel.SingleSetStrtTime2 = model.Single_Start2Step;
            WndSinglemodel.SingleSetStrtTime3 = model.Single_Start3Step;
            WndSinglemodel.SingleSetStrtTime4 = model.Single_Start4Step;
            WndSinglemodel.SingleSetStrtTime5 = model.Single_Start5Step;
            WndSinglemodel.SingleSetStrtTime6 = model.Single_Start6Step;

            WndSinglemodel.SingleSetEndTime1 = model.Single_End1Step;
            WndSinglemodel.SingleSetEndTime2 = model.Single_End2Step;
            WndSinglemodel.SingleSetEndTime3 = model.Single_End3Step;
            WndSinglemodel.SingleSetEndTime4 = model.Single_End4Step;
            WndSinglemodel.SingleSetEndTime5 = model.Single_End5Step;
            WndSinglemodel.SingleSetEndTime6 = model.Single_End6Step;

            // The double-window schedule copies the same six-step, four-field layout from its own
            // model properties.
            WndSinglemodel.DoubleSetTemp1 = model.Double_Temp1Step;
            WndSinglemodel.DoubleSetTemp2 = model.Double_Temp2Step;
            WndSinglemodel.DoubleSetTemp3 = model.Double_Temp3Step;
            WndSinglemodel.DoubleSetTemp4 = model.Double_Temp4Step;
            WndSinglemodel.DoubleSetTemp5 = model.Double_Temp5Step;
            WndSinglemodel.DoubleSetTemp6 = model.Double_Temp6Step;

            WndSinglemodel.DoubleSetUsed1 = model.Double_1Step_Use;
            WndSinglemodel.DoubleSetUsed2 = model.Double_2Step_Use;
            WndSinglemodel.DoubleSetUsed3 = model.Double_3Step_Use;
            WndSinglemodel.DoubleSetUsed4 = model.Double_4Step_Use;
            WndSinglemodel.DoubleSetUsed5 = model.Double_5Step_Use;
            WndSinglemodel.DoubleSetUsed6 = model.Double_6Step_Use;

            WndSinglemodel.DoubleSetStrtTime1 = model.Double_Start1Step;
            WndSinglemodel.DoubleSetStrtTime2 = model.Double_Start2Step;
            WndSinglemodel.DoubleSetStrtTime3 = model.Double_Start3Step;
            WndSinglemodel.DoubleSetStrtTime4 = model.Double_Start4Step;
            WndSinglemodel.DoubleSetStrtTime5 = model.Double_Start5Step;
            WndSinglemodel.DoubleSetStrtTime6 = model.Double_Start6Step;

            WndSinglemodel.DoubleSetEndTime1 = model.Double_End1Step;
            WndSinglemodel.DoubleSetEndTime2 = model.Double_End2Step;
            WndSinglemodel.DoubleSetEndTime3 = model.Double_End3Step;
            WndSinglemodel.DoubleSetEndTime4 = model.Double_End4Step;
            WndSinglemodel.DoubleSetEndTime5 = model.Double_End5Step;
            WndSinglemodel.DoubleSetEndTime6 = model.Double_End6Step;

            // The floating-fan block has no temperature fields, only used flags and start/end
            // times. This matches its dispatcher below, which has no temperature slots.
            WndSinglemodel.Floating_FanSetUsed1 = model.Floating_Fan_1Step_Use;
            WndSinglemodel.Floating_FanSetUsed2 = model.Floating_Fan_2Step_Use;
            WndSinglemodel.Floating_FanSetUsed3 = model.Floating_Fan_3Step_Use;
            WndSinglemodel.Floating_FanSetUsed4 = model.Floating_Fan_4Step_Use;
            WndSinglemodel.Floating_FanSetUsed5 = model.Floating_Fan_5Step_Use;
            WndSinglemodel.Floating_FanSetUsed6 = model.Floating_Fan_6Step_Use;

            WndSinglemodel.Floating_FanSetStrtTime1 = model.Floating_Fan_Start1Step;
            WndSinglemodel.Floating_FanSetStrtTime2 = model.Floating_Fan_Start2Step;
            WndSinglemodel.Floating_FanSetStrtTime3 = model.Floating_Fan_Start3Step;
            WndSinglemodel.Floating_FanSetStrtTime4 = model.Floating_Fan_Start4Step;
            WndSinglemodel.Floating_FanSetStrtTime5 = model.Floating_Fan_Start5Step;
            WndSinglemodel.Floating_FanSetStrtTime6 = model.Floating_Fan_Start6Step;

            WndSinglemodel.Floating_FanSetEndTime1 = model.Floating_Fan_End1Step;
            WndSinglemodel.Floating_FanSetEndTime2 = model.Floating_Fan_End2Step;
            WndSinglemodel.Floating_FanSetEndTime3 = model.Floating_Fan_End3Step;
            WndSinglemodel.Floating_FanSetEndTime4 = model.Floating_Fan_End4Step;
            WndSinglemodel.Floating_FanSetEndTime5 = model.Floating_Fan_End5Step;
            WndSinglemodel.Floating_FanSetEndTime6 = model.Floating_Fan_End6Step;

            // The heating/hot-water schedule has the full layout again: set temperatures, used
            // flags, and start and end times for six steps.
            WndSinglemodel.Heating_HotwaterSetTemp1= model.Heating_Hotwater_Temp1Step;
            WndSinglemodel.Heating_HotwaterSetTemp2 = model.Heating_Hotwater_Temp2Step;
            WndSinglemodel.Heating_HotwaterSetTemp3 = model.Heating_Hotwater_Temp3Step;
            WndSinglemodel.Heating_HotwaterSetTemp4 = model.Heating_Hotwater_Temp4Step;
            WndSinglemodel.Heating_HotwaterSetTemp5 = model.Heating_Hotwater_Temp5Step;
            WndSinglemodel.Heating_HotwaterSetTemp6 = model.Heating_Hotwater_Temp6Step;

            WndSinglemodel.Heating_HotwaterSetUsed1 = model.Heating_Hotwater_1Step_Use;
            WndSinglemodel.Heating_HotwaterSetUsed2 = model.Heating_Hotwater_2Step_Use;
            WndSinglemodel.Heating_HotwaterSetUsed3 = model.Heating_Hotwater_3Step_Use;
            WndSinglemodel.Heating_HotwaterSetUsed4 = model.Heating_Hotwater_4Step_Use;
            WndSinglemodel.Heating_HotwaterSetUsed5 = model.Heating_Hotwater_5Step_Use;
            WndSinglemodel.Heating_HotwaterSetUsed6 = model.Heating_Hotwater_6Step_Use;

            WndSinglemodel.Heating_HotwaterSetStrtTime1 = model.Heating_Hotwater_Start1Step;
            WndSinglemodel.Heating_HotwaterSetStrtTime2 = model.Heating_Hotwater_Start2Step;
            WndSinglemodel.Heating_HotwaterSetStrtTime3 = model.Heating_Hotwater_Start3Step;
            WndSinglemodel.Heating_HotwaterSetStrtTime4 = model.Heating_Hotwater_Start4Step;
            WndSinglemodel.Heating_HotwaterSetStrtTime5 = model.Heating_Hotwater_Start5Step;
            WndSinglemodel.Heating_HotwaterSetStrtTime6 = model.Heating_Hotwater_Start6Step;

            WndSinglemodel.Heating_HotwaterSetEndTime1 = model.Heating_Hotwater_End1Step;
            WndSinglemodel.Heating_HotwaterSetEndTime2 = model.Heating_Hotwater_End2Step;
            WndSinglemodel.Heating_HotwaterSetEndTime3 = model.Heating_Hotwater_End3Step;
            WndSinglemodel.Heating_HotwaterSetEndTime4 = model.Heating_Hotwater_End4Step;
            WndSinglemodel.Heating_HotwaterSetEndTime5 = model.Heating_Hotwater_End5Step;
            WndSinglemodel.Heating_HotwaterSetEndTime6 = model.Heating_Hotwater_End6Step;

            // Called only after every field is assigned, so a window refreshed here never sees a
            // half-updated schedule.
            WndSinglemodel.UIUpdate();
            // The view model parses the raw packet. The graph update queued next reads its sensor
            // values and use flags.
            model.Update(data);


            // BeginInvoke queues UpdateRealtimeGraph on the plotter's dispatcher thread and
            // returns at once. The point buffers are therefore changed on the thread that owns the
            // plot, and the values read are whatever the model holds when the queued call runs.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph), null);
        }

        /// <summary>
        /// Drops points older than the configured window from every series, then appends one point
        /// per enabled sensor. All new points in one call share a single timestamp.
        /// </summary>
        private void UpdateRealtimeGraph() //실시간 시간 그래프
        {
            // Captured once, so every series gets the same timestamp in one call, and the
            // duplicate-time check below compares against this same value.
            DateTime curDate = DateTime.Now;
            // Any exception thrown during trimming, model reads or appends is caught and
            // discarded. Points already removed or added before the exception stay as they are.
            try
            {
                // Reused by every loop below to hold the first (oldest) or last (newest) point
                // being tested.
                RealtimeGraphItem temp_rt;  // 그래프 갹체

                //실시간 그래프 영역 보정
                while (true)
                {
                    // Removes points from the front while the oldest is more than
                    // RealtimeGraphWidth × 60 seconds old. With a width of 10 the limit is 600 s:
                    // a point 601 s old is removed, and one 599 s old stops the loop. An empty
                    // buffer ends the loop at once.
                    if (rtgraph_col1.Count > 0)
                    {
                        temp_rt = rtgraph_col1[0];
                        // DateTime.Now is read again on every pass rather than reusing curDate,
                        // and the width is read from the manager each time, so a changed setting
                        // takes effect on the next update.
                        if ((DateTime.Now - temp_rt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Each buffer is trimmed on its own. A series whose sensor is disabled keeps its
                // last points until they pass the age limit.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        temp_rt = rtgraph_col2[0];
                        if ((DateTime.Now - temp_rt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        temp_rt = rtgraph_col3[0];
                        if ((DateTime.Now - temp_rt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        temp_rt = rtgraph_col4[0];
                        if ((DateTime.Now - temp_rt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // The fifth copy of the same trimming rule. A change to the time-window logic has
                // to be made in all five loops to keep the series aligned.
                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        temp_rt = rtgraph_col5[0];
                        if ((DateTime.Now - temp_rt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col5.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Only column 1's newest point is checked. If the clock has not moved past it, the
                // whole append step is skipped for every series, although the trimming above has
                // already run.
                if (rtgraph_col1.Count > 0)
                {
                    temp_rt = rtgraph_col1[rtgraph_col1.Count - 1];
                    // If column 1 is empty, for example because the solar-radiation sensor is off,
                    // this check never fires, so the other series can receive points with equal
                    // timestamps.
                    if (curDate <= temp_rt.Date) // 매우 빠른시간간격인 경우 데이터 업데이트 스킵함.
                        return;
                }

                // Each append is gated by the view model's use flag for that sensor. A disabled
                // sensor's series stops growing and empties as its points age out.
                if(model.Sensor_SRQ_Use)
                    this.rtgraph_col1.Add(new RealtimeGraphItem() { Date = curDate, Rate = model.SRQ }); //일사대

                // One flag controls both the temperature and the humidity series.
                if (model.Sensor_TH_Use)
                {
                    this.rtgraph_col2.Add(new RealtimeGraphItem() { Date = curDate, Rate = model.Temp });
                    this.rtgraph_col3.Add(new RealtimeGraphItem() { Date = curDate, Rate = model.Humi });
                }

                if(model.Sensor_PT1_Use)
                    this.rtgraph_col4.Add(new RealtimeGraphItem() { Date = curDate, Rate = model.PT1 }); //PT

                // CO2 points come from the model's STHC250_CO2 value and are added only while
                // STHC250_USE is true.
                if (model.STHC250_USE)
                {
                    this.rtgraph_col5.Add(new RealtimeGraphItem() { Date = curDate, Rate = model.STHC250_CO2 }); //CO2
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Delegates to the view model's Init. The five graph buffers are not cleared here, so
        /// points already plotted stay until they age out.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        #region SETUP
        /// <summary>
        /// Asks the user to confirm a bit-flag change and then writes it to the controller. It
        /// rejects NORMAL users before any prompt, and the current state comes from the
        /// caller-supplied value tested against mask.
        /// </summary>
        protected void SetupChangeDefrostValuecus(ushort address, ushort value, ushort mask, ushort realmask)
        {
            // Unauth
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                // Returning here means unauthorised users never see the confirmation prompt and
                // nothing is written.
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Any set bit under mask counts as on. For example, value 0x0005 with mask 0x0004
            // gives isSkip true.
            bool isSkip = (value & mask) > 0;

            // Display Setup window
            MessageBoxResult result;
            // The prompt text depends on the current state, so the user is asked about the
            // opposite action.
            if (isSkip)
                result = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Only an explicit No cancels; the dialog offers just Yes and No.
            if (result == MessageBoxResult.No)
            {
                return;
            }
            // The new value is the old value with realmask ORed in. For example, value 0x0004 with
            // realmask 0x0008 gives 0x000C, and all other bits are kept.
            ushort setValue = (ushort)(value | realmask);
            Console.WriteLine(value);

            // Builds the description passed with the write; its wording depends on isSkip.
            string setup_item = string.Format("{0} : {1}", Res2Str("defrost"), isSkip ? Res2Str("run"):Res2Str("stop") );

            // Success
            if (SetValueForController(address, setValue, setup_item, (byte)2, isSkip ? 1 : 0))
            {
                // SetValueForController returned true, so success is reported.
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            // Fail
            else
            {
                // The error text is the manager's DisplayErrMsg, so the dialog shows whatever
                // message the manager last recorded.
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        /// <summary>
        /// Power toggle on the image. The controller check comes first because the handler reads
        /// controller.recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no data to read, so the user gets an error and nothing
            // is sent.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Pairs write address 245 with recent_data[45]. Throughout this class, the recent_data
            // index is the write address minus 200.
            SetupChangePowerValue((ushort)245, (ushort)controller.recent_data[45], (ushort)2, (ushort)1);//주기적으로 갱신되는 변수이기때문에 최초 한번에 체킹하지 않고 window에 들어가기 전에 체킹.
        }

        /// <summary>
        /// Returns the text of the first TextBlock inside the button's StackPanel content; the
        /// click handlers use it as the setup dialog's title.
        /// </summary>
        public string GetTitle(object btn)
        {
            try
            {
                // If sender is not a Button, the content is not a StackPanel or the child is not a
                // TextBlock, the as-cast yields null and the next member access throws. An empty
                // Children list throws too. Every such case is caught and turned into a null
                // return.
                return ((((btn as Button).Content as StackPanel).Children[0] as TextBlock).Text);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Same navigation as GetTitle but reads the second child, which holds the value currently
        /// shown on the button.
        /// </summary>
        public string GetCurValue(object btn)
        {
            try
            {
                // A panel with fewer than two children, or a second child that is not a TextBlock,
                // ends up in the catch and returns null.
                return (((btn as Button).Content as StackPanel).Children[1] as TextBlock).Text;
            }
            catch (Exception)
            {
                return null;
            }
        }

        //AI1 센서 타입 설정
        private void AI1Sensor_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0, 1 and 2 are the values written to the register; the localized strings are
            // only what the list shows. These sensor handlers read controller.recent_data without
            // a null check, so they need a view built with a controller.
            XProtocol.SetupWindows.ListValueItems valitems = new XProtocol.SetupWindows.ListValueItems();

            valitems.Add(0, Res2Str("unused"));
            valitems.Add(1, Res2Str("illumination")); //"조도"
            valitems.Add(2, Res2Str("external_insolation")); //"외부일사량"

            // The current value is recent_data[78] and the write address is 278, which keeps the
            // address-minus-200 pairing used across this class.
            SetupControllerListValue(sender, controller.recent_data[78], 278, false, valitems);
        }

        /// <summary>
        /// This handler and the PT1, PT2, NTC, THC and STHC250 handlers below share a two-entry 0/1
        /// list. Only the address pair changes: 279/79, 275/75, 276/76, 277/77, 294/94 and 300/100.
        /// </summary>
        private void SRQSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valitems = new XProtocol.SetupWindows.ListValueItems();

            valitems.Add(0, Res2Str("unused"));
            valitems.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[79], 279, false, valitems);
        }

        private void PT1Sensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valitems = new XProtocol.SetupWindows.ListValueItems();

            valitems.Add(0, Res2Str("unused"));
            valitems.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[75], 275, false, valitems);
        }

        private void PT2Sensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valitems = new XProtocol.SetupWindows.ListValueItems();

            valitems.Add(0, Res2Str("unused"));
            valitems.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[76], 276, false, valitems);
        }

        private void NTCSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valitems = new XProtocol.SetupWindows.ListValueItems();

            valitems.Add(0, Res2Str("unused"));
            valitems.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[77], 277, false, valitems);
        }

        /// <summary>
        /// The temperature/humidity sensor enable sits at 294, apart from the 275–279 block used by
        /// the other sensor enables.
        /// </summary>
        private void THCSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valitems = new XProtocol.SetupWindows.ListValueItems();

            valitems.Add(0, Res2Str("unused"));
            valitems.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[94], 294, false, valitems);
        }

        //조도세서 범위설정
        private void AI1Min_Click(object sender, RoutedEventArgs e)
        {
            // Unauth
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                // Unauthorised users are rejected here, before the model is read or any dialog
                // opens.
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Branches on the view model's display text compared with the current localized
            // strings. Any other value, such as the unused label, falls through both branches and
            // the click does nothing.
            if (model.Sensor_AI1 == Res2Str("illumination")) //조도
            {
                double _max = Convert.ToDouble(System.Text.RegularExpressions.Regex.Replace(model.Sensor_AI1_Max, "[^0-9]", "")); //숫자만뜯어옴
                // Writes address 287 with multiplier 1. The allowed range is 0 up to the current
                // maximum, so the new minimum cannot exceed it. With a maximum of 20000, the range
                // text reads "0~20000lux".
                XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller, GetTitle(sender), GetCurValue(sender), "lux", 287, 1, string.Format("0~{0}lux", _max), 0, _max);
            }
            else if (model.Sensor_AI1 == Res2Str("external_insolation")) //외부일사량
            {
                double _max = Convert.ToDouble(System.Text.RegularExpressions.Regex.Replace(model.Sensor_AI1_Max, "[^0-9]", "")); //숫자만뜯어옴
                // The same address and bounds as the illuminance case; only the unit and range
                // text change to W/㎡.
                XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller, GetTitle(sender), GetCurValue(sender), "W/㎡", 287, 1, string.Format("0~{0}W/㎡", _max), 0, _max);
            }
        }

        /// <summary>
        /// Counterpart of AI1Min_Click for address 289. The current minimum becomes the lower
        /// bound, so the maximum cannot go below it.
        /// </summary>
        private void AI1Max_Click(object sender, RoutedEventArgs e)
        {
            // Unauth
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            if (model.Sensor_AI1 == Res2Str("illumination"))//"조도"
            {
                // Same digits-only extraction as in AI1Min_Click, applied to the minimum's display
                // text, with the same FormatException on text that has no digits.
                double _min = Convert.ToDouble(System.Text.RegularExpressions.Regex.Replace(model.Sensor_AI1_Min, "[^0-9]", "")); //숫자만뜯어옴
                // The illuminance upper limit is fixed at 200000 lux.
                XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller, GetTitle(sender), GetCurValue(sender), "lux", 289, 1, string.Format("{0}~200000lux", _min), _min, 200000);
            }
            else if (model.Sensor_AI1 == Res2Str("external_insolation")) //"외부일사량"
            {
                double _min = Convert.ToDouble(System.Text.RegularExpressions.Regex.Replace(model.Sensor_AI1_Min, "[^0-9]", "")); //숫자만뜯어옴
                // The solar-radiation mode caps the maximum at 20000 W/㎡, a tenth of the
                // illuminance cap.
                XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller, GetTitle(sender), GetCurValue(sender), "W/㎡", 289, 1, string.Format("{0}~20000W/㎡", _min), _min, 20000);
            }
        }

        /// <summary>
        /// Solar-radiation sensor minimum, written to address 291. It is bounded above by the
        /// current maximum, like the AI1 pair but with integer parsing.
        /// </summary>
        private void SRQMin_Click(object sender, RoutedEventArgs e)
        {
            // ToInt32 throws a FormatException when no digits remain and an OverflowException when
            // the digit string exceeds int.MaxValue; neither is caught here.
            int _max = System.Convert.ToInt32(System.Text.RegularExpressions.Regex.Replace(model.Sensor_SRQ_Max, "[^0-9]", "")); //숫자만뜯어옴
            // Range2Str gets the bare "0~max" text plus the unit, so the unit formatting is left
            // to that helper.
            SetupControllerValue(sender, "W/㎡", 291, 1, Range2Str(string.Format("0~{0}", _max), "W/㎡"), 0, _max);
        }

        /// <summary>
        /// Solar-radiation sensor maximum at address 292. The lower bound is the current minimum
        /// and the upper bound is fixed at 20000.
        /// </summary>
        private void SRQMax_Click(object sender, RoutedEventArgs e)
        {
            int _min = System.Convert.ToInt32(System.Text.RegularExpressions.Regex.Replace(model.Sensor_SRQ_Min, "[^0-9]", "")); //숫자만뜯어옴
            // With a current minimum of 100, the range text is built from "100~20000" and W/㎡.
            SetupControllerValue(sender, "W/㎡", 292, 1, Range2Str(string.Format("{0}~20000", _min), "W/㎡"), _min, 20000);
        }

        /// <summary>
        /// Illuminance/insolation offset at address 284, limited to ±500 in both sensor modes. If
        /// Sensor_AI1 matches neither localized string, no dialog opens.
        /// </summary>
        private void ILLCal_Click(object sender, RoutedEventArgs e)
        {
            if (model.Sensor_AI1 == Res2Str("illumination")) //조도
            {
                // Unit "lux" with range text in lux.
                SetupControllerValue(sender, "lux", 284, 1, Range2Str("-500~500", "lux"), -500, 500);
            }
            else if (model.Sensor_AI1 == Res2Str("external_insolation")) //외부일사량
            {
                // The item unit stays "lux" while the range text uses W/㎡; the address and limits
                // are the same as in the illuminance branch.
                SetupControllerValue(sender, "lux", 284, 1, Range2Str("-500~500", "W/㎡"), -500, 500);
            }
            
        }

        /// <summary>
        /// The solar-radiation offset at 285 sits next to the AI1 offset at 284 and has the same
        /// ±500 limits.
        /// </summary>
        private void SRQCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "W/㎡", 285, 1, Range2Str("-500~500", "W/㎡"), -500, 500);
        }

        /// <summary>
        /// Temperature offset at 295. A multiplier of 10 goes with the one-decimal range text
        /// "-20.0~20.0", while the numeric bounds are given in display units (−20 and 20).
        /// </summary>
        private void TempCal_Click(object sender, RoutedEventArgs e)
        {
            // Humidity at 296 uses the same ±20.0, scale-10 setup with a % unit.
            SetupControllerValue(sender, "℃", 295, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void HumiCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 296, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// The NTC, PT1 and PT2 offsets at 283, 281 and 282 share the ±20.0 ℃, scale-10 setup.
        /// Addresses 281–285 hold every sensor offset handled in this view.
        /// </summary>
        private void NTCCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 283, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void PT1Cal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 281, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void PT2Cal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 282, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /// <summary>
        /// Enable list for the sensor whose readings feed the CO2 series; it writes 300 and reads
        /// recent_data[100].
        /// </summary>
        private void STHC250_USE_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valitems = new XProtocol.SetupWindows.ListValueItems();

            valitems.Add(0, Res2Str("unused"));
            valitems.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[100], 300, false, valitems);
        }

       //감우디텍션 사용여부
        private void Gamwoodetection_USE_Click(object sender, RoutedEventArgs e)
        {
            // Detection enable at 301, read from recent_data[101], with the same 0/1 list as the
            // sensor enables.
            XProtocol.SetupWindows.ListValueItems valitems = new XProtocol.SetupWindows.ListValueItems();

            valitems.Add(0, Res2Str("unused"));
            valitems.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[101], 301, false, valitems);
        }

        //감우 디텍션 가동시간
        private void Time_Detect_Gamwoo_Click(object sender, RoutedEventArgs e)
        {
            // Run time at 302, accepted from 1 to 600 seconds with multiplier 1, so zero is not
            // allowed here.
            SetupControllerValue(sender, Res2Str("sec"), 302, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }
        // 감우 디텍션 대기시간
        private void Waiting_Time_Detect_Gamwoo_Click(object sender, RoutedEventArgs e)
        {
            // Wait time at 303, accepted from 0 to 600 seconds. The true/0/"unused" arguments
            // label the value 0 as unused, and the last argument tells the helper whether
            // recent_data[103] is currently 0. The range text puts the localized range word before
            // ":0~600" and the seconds unit.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)303, 1, string.Format("{0} :0~600" +Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), (controller.recent_data[103] == 0));
        }

        //모드 설정 1~2단창 auto/munual
        private void Controlmode_Single_Window_Click(object sender, RoutedEventArgs e)
        {

            // Register 298 holds one auto/manual bit per device: 1 single window, 2 double window,
            // 4 Ra fan, 8 floating fan, 16 heating/hot water. The same bit is passed as both value
            // and mask, so only that bit is targeted.
            ushort address = 298;
            ushort bit_value = 1;
           SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("auto"), Res2Str("manual"));
        }

        //매뉴얼 감우1단창 onoff
        private void Manual_Single_Window_Click(object sender, RoutedEventArgs e)
        {

            // Register 297 uses the same bit layout as 298, here for the manual ON/OFF state of
            // each device.
            ushort address = 297;
            ushort bit_value = 1;
            SettingBitValue3(sender, address, bit_value, bit_value, "ON", "OFF");
        }

        //스케줄 설정 1~2단창 시스템/ 스케쥴 세팅
        private void Schedule_Single_Window_Click(object sender, RoutedEventArgs e)
        {

            // Register 299 chooses schedule or continuous running. This class only exposes bits 1,
            // 2 and 16 (single window, double window, heating/hot water).
            ushort address = 299;
            ushort bit_value = 1;

            //스케줄설정
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("schedule"), Res2Str("continuity"));
        }

        //기동시간 설정
        private void Single_Window_Starttime_Click(object sender, RoutedEventArgs e)
        {
            // Start-up time at 304, from 1 to 600 seconds; zero is rejected, unlike the wait time
            // below.
            SetupControllerValue(sender, Res2Str("sec"), 304, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }

        // 대기시간 설정
        private void Waiting_Time_Singwindow_Click(object sender, RoutedEventArgs e)
        {
            // Wait time at 305 with the same zero-means-unused pairing as the detection wait time,
            // checked against recent_data[105].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)305, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), (controller.recent_data[105] == 0));
        }

        // 단창 설정온도
        private void Single_Window_Tempset_Click(object sender, RoutedEventArgs e)
        {
            // Single-window settings occupy 304–307: start time, wait time, set temperature (here,
            // −20.0 to 80.0 at scale 10) and deviation.
            SetupControllerValue(sender, "℃", 306, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        // 단창설정 감도
        private void Single_WIndow_Tempdev_Click(object sender, RoutedEventArgs e)
        {
            // The deviation bounds are fractional (0.1 to 9.9) and go with multiplier 10, matching
            // the one-decimal range text.
            SetupControllerValue(sender, "℃", 307, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        //모드 설정 2~2단창 auto/munual
        private void Controlmode_Double_Window_Click(object sender, RoutedEventArgs e)
        {

            ushort address = 298;
            // Bit 2 in the shared mode register 298 belongs to the double window.
            ushort bit_value = 2;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("auto"), Res2Str("manual"));
        }

        //매뉴얼 감우2단창 onoff
        private void Manual_Double_Window_Click(object sender, RoutedEventArgs e)
        {

            ushort address = 297;
            ushort bit_value = 2;

            //시스템설정 -> 2단창 -> 수동시 ON / OFF
            SettingBitValue3(sender, address, bit_value, bit_value, "ON", "OFF");

        }

        //스케줄 설정 2~2단창 시스템/ 스케쥴 세팅
        private void Schedule_Double_Window_Click(object sender, RoutedEventArgs e)
        {

            ushort address = 299;
            ushort bit_value = 2;

            //스케줄설정
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("schedule"), Res2Str("continuity"));
        }

        // 2단창 설정온도
        private void Double_Window_Tempset_Click(object sender, RoutedEventArgs e)
        {
            // The double-window block starts at 327: set temperature and deviation at 327–328,
            // step-use bits at 329, step times at 330–341 and step temperatures at 342–347.
            SetupControllerValue(sender, "℃", 327, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        // 2단창 설정 감도
        private void Double_WIndow_Tempdev_Click(object sender, RoutedEventArgs e)
        {
            // The deviation uses the same 0.1 to 9.9, scale-10 limits as the single window.
            SetupControllerValue(sender, "℃", 328, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        //모드 설정 라운드 후렌  auto/munual
        private void Controlmode_Ra_Fan_Click(object sender, RoutedEventArgs e)
        {

            // Bit 4 of registers 298 and 297 is the Ra fan. No schedule-mode toggle or schedule
            // window exists for it in this class.
            ushort address = 298;
            ushort bit_value = 4;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("auto"), Res2Str("manual"));
        }

        //매뉴얼 라운드 후렌 onoff
        private void Manual_Ra_Fan_Click(object sender, RoutedEventArgs e)
        {

            ushort address = 297;
            ushort bit_value = 4;
            SettingBitValue3(sender, address, bit_value, bit_value, "ON", "OFF");
        }

        // 라운드 후렌 설정온도
        private void Ra_Fan_TempSet_Click(object sender, RoutedEventArgs e)
        {
            // Ra fan settings are only the set temperature at 348 and the deviation at 349.
            SetupControllerValue(sender, "℃", 348, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        // 라운드 후렌 설정 감도
        private void Ra_Fan_Tempdev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 349, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        //모드 설정 플로팅 팬 auto/munual
        private void Controlmode_Floating_Fan_Click(object sender, RoutedEventArgs e)
        {

            // Bit 8 of registers 298 and 297 is the floating fan.
            ushort address = 298;
            ushort bit_value = 8;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("auto"), Res2Str("manual"));
        }

        //매뉴얼 플로팅 팬 onoff
        private void Manual_Floating_Fan_Click(object sender, RoutedEventArgs e)
        {

            ushort address = 297;
            ushort bit_value = 8;
            SettingBitValue3(sender, address, bit_value, bit_value, "ON", "OFF");
        }


        // 플로팅 팬 설정 감도
        private void Floating_Fan_Tempdev_Click(object sender, RoutedEventArgs e)
        {
            // Floating-fan deviation at 350. Its low and high temperatures are set separately at
            // 364 and 365 near the end of the class.
            SetupControllerValue(sender, "℃", 350, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        //히팅앤 핫워터 모드 설정 
        private void Controlmode_Heating_Hotwater_Click(object sender, RoutedEventArgs e)
        {

            // Bit 16 is heating/hot water in registers 297, 298 and 299.
            ushort address = 298;
            ushort bit_value = 16;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("auto"), Res2Str("manual"));
        }

        //매뉴얼 히팅앤 핫워터   onoff
        private void Manual_Heating_Hotwater_Click(object sender, RoutedEventArgs e)
        {

            ushort address = 297;
            ushort bit_value = 16;
            SettingBitValue3(sender, address, bit_value, bit_value, "ON", "OFF");
        }

        //스케줄 설정 히팅앤 핫워터   시스템/ 스케쥴 세팅
        private void Schedule_Heating_Hotwater_Click(object sender, RoutedEventArgs e)
        {

            ushort address = 299;
            ushort bit_value = 16;

            //스케줄설정
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("schedule"), Res2Str("continuity"));
        }

        // 히팅앤 핫워터   설정온도
        private void Heating_Hotwater_TempSet_Click(object sender, RoutedEventArgs e)
        {
            // The heating/hot-water block starts at 370: set temperature 370, deviation 371,
            // step-use bits 372, step times 373–384, step temperatures 385–390.
            SetupControllerValue(sender, "℃", 370, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        // 히팅앤 핫워터   설정 감도
        private void Heating_Hotwater_Tempdev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 371, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        //================================================================================================================

        //단창 스케줄 시간입력창
        private void Single_WIndow_schedule_setting_Click(object sender, RoutedEventArgs e)
        {
            // The field is set only for the lifetime of the dialog, so this check and the reset
            // after ShowDialog yield a fresh window on every click.
            if (WndSchedule_Single == null)
            {
                // Passes the shared settings model that UpdateUI keeps refreshing, so the window
                // sees current values while it is open.
                WndSchedule_Single = new SetupWndEVRIZO_Single(WndSinglemodel);
                WndSchedule_Single.Owner = XProtocolManager.Instance().Owner;
                // The handler is attached to each newly built window, so subscriptions never pile
                // up on a single instance.
                WndSchedule_Single.SetBtnArrayHandler += new XProtocol.SetupWindows.SetupWndEVRIZO_Single.SetBtnClickArrayDelegate(btnSchedule_Single);
                // ShowDialog blocks here until the window closes. Clicks inside it call
                // btnSchedule_Single while this method is still waiting.
                WndSchedule_Single.ShowDialog();
                // Cleared so the next click passes the null check and opens a new window.
                WndSchedule_Single = null;
            }
        }

        /// <summary>
        /// Maps the window's button index to a handler: 1–6 step use flags, 7–12 step temperatures,
        /// 13–18 start times, 19–24 end times. Any other index is ignored, and arrayindex is
        /// forwarded but not used by the handlers.
        /// </summary>
        private void btnSchedule_Single(object sender, int arrayindex)
        {
            switch (arrayindex)
            {
                // Indices 1 to 6 match the step numbers of the use-flag handlers.
                case 1:
                    btnSetupSchedule_Single_USE1_Click(sender, arrayindex);
                    break;

                case 2:
                    btnSetupSchedule_Single_USE2_Click(sender, arrayindex);
                    break;

                case 3:
                    btnSetupSchedule_Single_USE3_Click(sender, arrayindex);
                    break;

                case 4:
                    btnSetupSchedule_Single_USE4_Click(sender, arrayindex);
                    break;

                case 5:
                    btnSetupSchedule_Single_USE5_Click(sender, arrayindex);
                    break;

                case 6:
                    btnSetupSchedule_Single_USE6_Click(sender, arrayindex);
                    break;

                // From 7 on, the step number is arrayindex − 6; for example, 9 sets the step-3
                // temperature.
                case 7:
                    btnSetupSchedule_Single_1StepTemp_Click(sender, arrayindex);
                    break;

                case 8:
                    btnSetupSchedule_Single_2StepTemp_Click(sender, arrayindex);
                    break;

                case 9:
                    btnSetupSchedule_Single_3StepTemp_Click(sender, arrayindex);
                    break;

                case 10:
                    btnSetupSchedule_Single_4StepTemp_Click(sender, arrayindex);
                    break;

                case 11:
                    btnSetupSchedule_Single_5StepTemp_Click(sender, arrayindex);
                    break;

                case 12:
                    btnSetupSchedule_Single_6StepTemp_Click(sender, arrayindex);
                    break;

                // Start times use arrayindex − 12 as the step number; for example, 15 is step 3.
                case 13:
                    btnSetupSchedule_Single_1StepStrtTime_Click(sender, arrayindex);
                    break;

                case 14:
                    btnSetupSchedule_Single_2StepStrtTime_Click(sender, arrayindex);
                    break;

                case 15:
                    btnSetupSchedule_Single_3StepStrtTime_Click(sender, arrayindex);
                    break;

                case 16:
                    btnSetupSchedule_Single_4StepStrtTime_Click(sender, arrayindex);
                    break;

                case 17:
                    btnSetupSchedule_Single_5StepStrtTime_Click(sender, arrayindex);
                    break;

                case 18:
                    btnSetupSchedule_Single_6StepStrtTime_Click(sender, arrayindex);
                    break;

                // End times use arrayindex − 18 as the step number; for example, 24 is step 6.
                case 19:
                    btnSetupSchedule_Single_1StepEndTime_Click(sender, arrayindex);
                    break;

                case 20:
                    btnSetupSchedule_Single_2StepEndTime_Click(sender, arrayindex);
                    break;

                case 21:
                    btnSetupSchedule_Single_3StepEndTime_Click(sender, arrayindex);
                    break;

                case 22:
                    btnSetupSchedule_Single_4StepEndTime_Click(sender, arrayindex);
                    break;

                case 23:
                    btnSetupSchedule_Single_5StepEndTime_Click(sender, arrayindex);
                    break;

                case 24:
                    btnSetupSchedule_Single_6StepEndTime_Click(sender, arrayindex);
                    break;
            }
        }

        /// <summary>
        /// Register 308 packs the six single-window step-use flags, one bit per step: step n uses
        /// bit 2^(n−1), so step 1 is 1 and step 6 is 32.
        /// </summary>
        private void btnSetupSchedule_Single_USE1_Click(object sender, int arrayindex)
        {
            ushort address = 308;
            ushort bit_value = 1;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupSchedule_Single_USE2_Click(object sender, int arrayindex)
        {
            ushort address = 308;
            ushort bit_value = 2;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));

        }

        private void btnSetupSchedule_Single_USE3_Click(object sender, int arrayindex)
        {
            ushort address = 308;
            ushort bit_value = 4;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));

        }

        private void btnSetupSchedule_Single_USE4_Click(object sender, int arrayindex)
        {
            ushort address = 308;
            ushort bit_value = 8;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));

        }

        private void btnSetupSchedule_Single_USE5_Click(object sender, int arrayindex)
        {
            ushort address = 308;
            ushort bit_value = 16;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupSchedule_Single_USE6_Click(object sender, int arrayindex)
        {
            ushort address = 308;
            ushort bit_value = 32;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));

        }

        /// <summary>
        /// Step temperatures run from 321 to 326, so step n is at 320 + n, each −20.0 to 80.0 at
        /// scale 10.
        /// </summary>
        private void btnSetupSchedule_Single_1StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 321, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupSchedule_Single_2StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 322, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupSchedule_Single_3StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 323, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupSchedule_Single_4StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 324, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupSchedule_Single_5StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 325, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupSchedule_Single_6StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 326, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        /// <summary>
        /// address_index is always 0, so the × 10 term adds nothing. Step n's start time is at 309
        /// + 2(n−1) and its end time at the next address; step 3, for example, uses 313 and 314.
        /// The hour and minute come from the view model's split fields.
        /// </summary>
        private void btnSetupSchedule_Single_1StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(309 + address_index * 10);

            // Formatting a single "{0}" around the concatenation gives the same text as the
            // concatenation alone. Start times use the …24 helper, and every end time below uses
            // …25.
            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step1_2")),
                                    model.Single_Start1Stephour, model.Single_Start1Stepmin, address);
        }

        private void btnSetupSchedule_Single_2StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(311 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step2_2")),
                                    model.Single_Start2Stephour, model.Single_Start2Stepmin, address);
        }

        private void btnSetupSchedule_Single_3StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(313 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step3_2")),
                                    model.Single_Start3Stephour, model.Single_Start3Stepmin, address);
        }

        private void btnSetupSchedule_Single_4StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(315 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step4_2")),
                                    model.Single_Start4Stephour, model.Single_Start4Stepmin, address);
        }

        private void btnSetupSchedule_Single_5StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(317 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step5_2")),
                                    model.Single_Start5Stephour, model.Single_Start5Stepmin, address);
        }

        private void btnSetupSchedule_Single_6StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(319 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step6_2")),
                                    model.Single_Start6Stephour, model.Single_Start6Stepmin, address);
        }

        /// <summary>
        /// End-time addresses are the start-time addresses plus one: 310, 312 … 320 for steps 1 to
        /// 6.
        /// </summary>
        private void btnSetupSchedule_Single_1StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(310 + address_index * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step1_2")),
                                    model.Single_End1Stephour, model.Single_End1Stepmin, address);
        }

        private void btnSetupSchedule_Single_2StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(312 + address_index * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step2_2")),
                                    model.Single_End2Stephour, model.Single_End2Stepmin, address);
        }

        private void btnSetupSchedule_Single_3StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(314 + address_index * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step3_2")),
                                    model.Single_End3Stephour, model.Single_End3Stepmin, address);
        }

        private void btnSetupSchedule_Single_4StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(316 + address_index * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step4_2")),
                                    model.Single_End4Stephour, model.Single_End4Stepmin, address);
        }

        private void btnSetupSchedule_Single_5StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(318 + address_index * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step5_2")),
                                    model.Single_End5Stephour, model.Single_End5Stepmin, address);
        }

        private void btnSetupSchedule_Single_6StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(320 + address_index * 10);
            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step6_2")),
                                    model.Single_End6Stephour, model.Single_End6Stepmin, address);
        }
        /// <summary>
        /// Reads the value shown on a button and opens the title/value overload of
        /// SetupControllerValue with the given unit, address, multiplier and range.
        /// </summary>
        private void SetupController(object sender, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange)
        {
            // A sender that is not a Button, or a button without a StackPanel as content, returns
            // quietly.
            Button btn = sender as Button;
            if (btn == null) return;
            StackPanel panel = btn.Content as StackPanel;
            if (panel == null) return;
            // The dialog title is always the localized "temp_setting" text, regardless of the
            // button's own title.
            string itemTitle = Res2Str("temp_setting");
            // Takes the last child, so a panel with a single TextBlock also works. An empty panel
            // would make the index −1 and throw.
            TextBlock textblockPanelItemValue = panel.Children[panel.Children.Count - 1] as TextBlock;
            if (itemTitle == null || textblockPanelItemValue == null) return;

            // The displayed text is passed on as the current value.
            SetupControllerValue(itemTitle, textblockPanelItemValue.Text.ToString(), itemUnit, address, multiply, comment, lowerRange, upperRange);
            
        }



        //2단창 스케줄 시간입력창
        private void Double_WIndow_schedule_setting_Click(object sender, RoutedEventArgs e)
        {
            // Same open/clear pattern as the single-window schedule, using the shared settings
            // model.
            if (WndSchedule_Double == null)
            {
                WndSchedule_Double = new SetupWndEVRIZO_Double(WndSinglemodel);
                WndSchedule_Double.Owner = XProtocolManager.Instance().Owner;
                WndSchedule_Double.SetBtnArrayHandler += new XProtocol.SetupWindows.SetupWndEVRIZO_Double.SetBtnClickArrayDelegate(btnSchedule_Double);
                WndSchedule_Double.ShowDialog();
                WndSchedule_Double = null;
            }
        }

        /// <summary>
        /// Same 24-slot layout as the single-window dispatcher, pointing at the double-window
        /// register block.
        /// </summary>
        private void btnSchedule_Double(object sender, int arrayindex)
        {
            switch (arrayindex)
            {
                case 1:
                    btnSetupSchedule_Double_USE1_Click(sender, arrayindex);
                    break;

                case 2:
                    btnSetupSchedule_Double_USE2_Click(sender, arrayindex);
                    break;

                case 3:
                    btnSetupSchedule_Double_USE3_Click(sender, arrayindex);
                    break;

                case 4:
                    btnSetupSchedule_Double_USE4_Click(sender, arrayindex);
                    break;

                case 5:
                    btnSetupSchedule_Double_USE5_Click(sender, arrayindex);
                    break;

                case 6:
                    btnSetupSchedule_Double_USE6_Click(sender, arrayindex);
                    break;

                case 7:
                    btnSetupSchedule_Double_1StepTemp_Click(sender, arrayindex);
                    break;

                case 8:
                    btnSetupSchedule_Double_2StepTemp_Click(sender, arrayindex);
                    break;

                case 9:
                    btnSetupSchedule_Double_3StepTemp_Click(sender, arrayindex);
                    break;

                case 10:
                    btnSetupSchedule_Double_4StepTemp_Click(sender, arrayindex);
                    break;

                case 11:
                    btnSetupSchedule_Double_5StepTemp_Click(sender, arrayindex);
                    break;

                case 12:
                    btnSetupSchedule_Double_6StepTemp_Click(sender, arrayindex);
                    break;

                case 13:
                    btnSetupSchedule_Double_1StepStrtTime_Click(sender, arrayindex);
                    break;

                case 14:
                    btnSetupSchedule_Double_2StepStrtTime_Click(sender, arrayindex);
                    break;

                case 15:
                    btnSetupSchedule_Double_3StepStrtTime_Click(sender, arrayindex);
                    break;

                case 16:
                    btnSetupSchedule_Double_4StepStrtTime_Click(sender, arrayindex);
                    break;

                case 17:
                    btnSetupSchedule_Double_5StepStrtTime_Click(sender, arrayindex);
                    break;

                case 18:
                    btnSetupSchedule_Double_6StepStrtTime_Click(sender, arrayindex);
                    break;

                case 19:
                    btnSetupSchedule_Double_1StepEndTime_Click(sender, arrayindex);
                    break;

                case 20:
                    btnSetupSchedule_Double_2StepEndTime_Click(sender, arrayindex);
                    break;

                case 21:
                    btnSetupSchedule_Double_3StepEndTime_Click(sender, arrayindex);
                    break;

                case 22:
                    btnSetupSchedule_Double_4StepEndTime_Click(sender, arrayindex);
                    break;

                case 23:
                    btnSetupSchedule_Double_5StepEndTime_Click(sender, arrayindex);
                    break;

                case 24:
                    btnSetupSchedule_Double_6StepEndTime_Click(sender, arrayindex);
                    break;
            }
        }

        /// <summary>
        /// Register 329 holds the double window's six step-use bits, using the same 1 to 32 bit
        /// layout as register 308.
        /// </summary>
        private void btnSetupSchedule_Double_USE1_Click(object sender, int arrayindex)
        {
            ushort address = 329;
            ushort bit_value = 1;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupSchedule_Double_USE2_Click(object sender, int arrayindex)
        {
            ushort address = 329;
            ushort bit_value = 2;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));

        }

        private void btnSetupSchedule_Double_USE3_Click(object sender, int arrayindex)
        {
            ushort address = 329;
            ushort bit_value = 4;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));

        }

        private void btnSetupSchedule_Double_USE4_Click(object sender, int arrayindex)
        {
            ushort address = 329;
            ushort bit_value = 8;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));

        }

        private void btnSetupSchedule_Double_USE5_Click(object sender, int arrayindex)
        {
            ushort address = 329;
            ushort bit_value = 16;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupSchedule_Double_USE6_Click(object sender, int arrayindex)
        {
            ushort address = 329;
            ushort bit_value = 32;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));

        }

        /// <summary>
        /// Double-window step temperatures are at 342 to 347, so step n is at 341 + n.
        /// </summary>
        private void btnSetupSchedule_Double_1StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 342, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupSchedule_Double_2StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 343, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupSchedule_Double_3StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 344, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupSchedule_Double_4StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 345, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupSchedule_Double_5StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 346, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupSchedule_Double_6StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 347, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        /// <summary>
        /// Double-window step n's start time is at 330 + 2(n−1) and its end time at the next
        /// address; step 6, for example, uses 340 and 341.
        /// </summary>
        private void btnSetupSchedule_Double_1StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(330 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step1_2")),
                                    model.Double_Start1Stephour, model.Double_Start1Stepmin, address);
        }

        private void btnSetupSchedule_Double_2StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(332 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step2_2")),
                                    model.Double_Start2Stephour, model.Double_Start2Stepmin, address);
        }

        private void btnSetupSchedule_Double_3StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(334 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step3_2")),
                                    model.Double_Start3Stephour, model.Double_Start3Stepmin, address);
        }

        private void btnSetupSchedule_Double_4StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(336 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step4_2")),
                                    model.Double_Start4Stephour, model.Double_Start4Stepmin, address);
        }

        private void btnSetupSchedule_Double_5StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(338 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step5_2")),
                                    model.Double_Start5Stephour, model.Double_Start5Stepmin, address);
        }

        private void btnSetupSchedule_Double_6StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(340 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step6_2")),
                                    model.Double_Start6Stephour, model.Double_Start6Stepmin, address);
        }

        /// <summary>
        /// End times for the double window are 331, 333 … 341.
        /// </summary>
        private void btnSetupSchedule_Double_1StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(331 + address_index * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step1_2")),
                                    model.Double_End1Stephour, model.Double_End1Stepmin, address);
        }

        private void btnSetupSchedule_Double_2StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(333 + address_index * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step2_2")),
                                    model.Double_End2Stephour, model.Double_End2Stepmin, address);
        }

        private void btnSetupSchedule_Double_3StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(335 + address_index * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step3_2")),
                                    model.Double_End3Stephour, model.Double_End3Stepmin, address);
        }

        private void btnSetupSchedule_Double_4StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(337 + address_index * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step4_2")),
                                    model.Double_End4Stephour, model.Double_End4Stepmin, address);
        }

        private void btnSetupSchedule_Double_5StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(339 + address_index * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step5_2")),
                                    model.Double_End5Stephour, model.Double_End5Stepmin, address);
        }

        private void btnSetupSchedule_Double_6StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(341 + address_index * 10);
            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step6_2")),
                                    model.Double_End6Stephour, model.Double_End6Stepmin, address);
        }

        //플로팅 팬 스케줄 시간입력창
        private void Floating_Fan_schedule_setting_Click(object sender, RoutedEventArgs e)
        {
            // Opens the floating-fan schedule window with the same fresh-window-per-click pattern.
            if (WndSchedule_Floating_Fan == null)
            {
                WndSchedule_Floating_Fan = new SetupWndEVRIZO_Floating_Fan_V101(WndSinglemodel);
                WndSchedule_Floating_Fan.Owner = XProtocolManager.Instance().Owner;
                WndSchedule_Floating_Fan.SetBtnArrayHandler += new XProtocol.SetupWindows.SetupWndEVRIZO_Floating_Fan_V101.SetBtnClickArrayDelegate(btnSchedule_Floating_Fan);
                WndSchedule_Floating_Fan.ShowDialog();
                WndSchedule_Floating_Fan = null;
            }
        }

        /// <summary>
        /// Only 18 slots: 1–6 use flags, 7–12 start times, 13–18 end times. The floating fan has no
        /// per-step temperatures, and indices from 19 up are ignored.
        /// </summary>
        private void btnSchedule_Floating_Fan(object sender, int arrayindex)
        {
            switch (arrayindex)
            {
                case 1:
                    btnSetupSchedule_Floating_Fan_USE1_Click(sender, arrayindex);
                    break;

                case 2:
                    btnSetupSchedule_Floating_Fan_USE2_Click(sender, arrayindex);
                    break;

                case 3:
                    btnSetupSchedule_Floating_Fan_USE3_Click(sender, arrayindex);
                    break;

                case 4:
                    btnSetupSchedule_Floating_Fan_USE4_Click(sender, arrayindex);
                    break;

                case 5:
                    btnSetupSchedule_Floating_Fan_USE5_Click(sender, arrayindex);
                    break;

                case 6:
                    btnSetupSchedule_Floating_Fan_USE6_Click(sender, arrayindex);
                    break;

                // Start times here begin at index 7, so the step number is arrayindex − 6; end
                // times begin at 13 (step = arrayindex − 12).
                case 7:
                    btnSetupSchedule_Floating_Fan_1StepStrtTime_Click(sender, arrayindex);
                    break;

                case 8:
                    btnSetupSchedule_Floating_Fan_2StepStrtTime_Click(sender, arrayindex);
                    break;

                case 9:
                    btnSetupSchedule_Floating_Fan_3StepStrtTime_Click(sender, arrayindex);
                    break;

                case 10:
                    btnSetupSchedule_Floating_Fan_4StepStrtTime_Click(sender, arrayindex);
                    break;

                case 11:
                    btnSetupSchedule_Floating_Fan_5StepStrtTime_Click(sender, arrayindex);
                    break;

                case 12:
                    btnSetupSchedule_Floating_Fan_6StepStrtTime_Click(sender, arrayindex);
                    break;

                case 13:
                    btnSetupSchedule_Floating_Fan_1StepEndTime_Click(sender, arrayindex);
                    break;

                case 14:
                    btnSetupSchedule_Floating_Fan_2StepEndTime_Click(sender, arrayindex);
                    break;

                case 15:
                    btnSetupSchedule_Floating_Fan_3StepEndTime_Click(sender, arrayindex);
                    break;

                case 16:
                    btnSetupSchedule_Floating_Fan_4StepEndTime_Click(sender, arrayindex);
                    break;

                case 17:
                    btnSetupSchedule_Floating_Fan_5StepEndTime_Click(sender, arrayindex);
                    break;

                case 18:
                    btnSetupSchedule_Floating_Fan_6StepEndTime_Click(sender, arrayindex);
                    break;
            }
        }

        /// <summary>
        /// Register 351 holds the floating fan's six step-use bits, 1 to 32.
        /// </summary>
        private void btnSetupSchedule_Floating_Fan_USE1_Click(object sender, int arrayindex)
        {
            ushort address = 351;
            ushort bit_value = 1;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupSchedule_Floating_Fan_USE2_Click(object sender, int arrayindex)
        {
            ushort address = 351;
            ushort bit_value = 2;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));

        }

        private void btnSetupSchedule_Floating_Fan_USE3_Click(object sender, int arrayindex)
        {
            ushort address = 351;
            ushort bit_value = 4;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));

        }

        private void btnSetupSchedule_Floating_Fan_USE4_Click(object sender, int arrayindex)
        {
            ushort address = 351;
            ushort bit_value = 8;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));

        }

        private void btnSetupSchedule_Floating_Fan_USE5_Click(object sender, int arrayindex)
        {
            ushort address = 351;
            ushort bit_value = 16;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupSchedule_Floating_Fan_USE6_Click(object sender, int arrayindex)
        {
            ushort address = 351;
            ushort bit_value = 32;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));

        }

        /// <summary>
        /// Floating-fan step n's start time is at 352 + 2(n−1) and its end time at the next
        /// address, giving 352–363 for six steps.
        /// </summary>
        private void btnSetupSchedule_Floating_Fan_1StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(352 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step1_2")),
                                    model.Floating_Fan_Start1Stephour, model.Floating_Fan_Start1Stepmin, address);
        }

        private void btnSetupSchedule_Floating_Fan_2StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(354 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step2_2")),
                                    model.Floating_Fan_Start2Stephour, model.Floating_Fan_Start2Stepmin, address);
        }

        private void btnSetupSchedule_Floating_Fan_3StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(356 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step3_2")),
                                    model.Floating_Fan_Start3Stephour, model.Floating_Fan_Start3Stepmin, address);
        }

        private void btnSetupSchedule_Floating_Fan_4StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(358 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step4_2")),
                                    model.Floating_Fan_Start4Stephour, model.Floating_Fan_Start4Stepmin, address);
        }

        private void btnSetupSchedule_Floating_Fan_5StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(360 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step5_2")),
                                    model.Floating_Fan_Start5Stephour, model.Floating_Fan_Start5Stepmin, address);
        }

        private void btnSetupSchedule_Floating_Fan_6StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(362 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step6_2")),
                                    model.Floating_Fan_Start6Stephour, model.Floating_Fan_Start6Stepmin, address);
        }

        /// <summary>
        /// End times are 353, 355 … 363, each one above its step's start time.
        /// </summary>
        private void btnSetupSchedule_Floating_Fan_1StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(353 + address_index * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step1_2")),
                                    model.Floating_Fan_End1Stephour, model.Floating_Fan_End1Stepmin, address);
        }

        private void btnSetupSchedule_Floating_Fan_2StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(355 + address_index * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step2_2")),
                                    model.Floating_Fan_End2Stephour, model.Floating_Fan_End2Stepmin, address);
        }

        private void btnSetupSchedule_Floating_Fan_3StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(357 + address_index * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step3_2")),
                                    model.Floating_Fan_End3Stephour, model.Floating_Fan_End3Stepmin, address);
        }

        private void btnSetupSchedule_Floating_Fan_4StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(359 + address_index * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step4_2")),
                                    model.Floating_Fan_End4Stephour, model.Floating_Fan_End4Stepmin, address);
        }

        private void btnSetupSchedule_Floating_Fan_5StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(361 + address_index * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step5_2")),
                                    model.Floating_Fan_End5Stephour, model.Floating_Fan_End5Stepmin, address);
        }

        private void btnSetupSchedule_Floating_Fan_6StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(363 + address_index * 10);
            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step6_2")),
                                    model.Floating_Fan_End6Stephour, model.Floating_Fan_End6Stepmin, address);
        }
        //히팅앤 핫워터 스케줄 시간입력창
        private void Heating_Hotwater_schedule_setting_Click(object sender, RoutedEventArgs e)
        {
            // Same open/clear pattern for the heating/hot-water schedule window.
            if (WndSchedule_Heating_Hotwater == null)
            {
                WndSchedule_Heating_Hotwater = new SetupWndEVRIZO_Heating_Hotwater(WndSinglemodel);
                WndSchedule_Heating_Hotwater.Owner = XProtocolManager.Instance().Owner;
                WndSchedule_Heating_Hotwater.SetBtnArrayHandler += new XProtocol.SetupWindows.SetupWndEVRIZO_Heating_Hotwater.SetBtnClickArrayDelegate(btnSchedule_Heating_Hotwater);
                WndSchedule_Heating_Hotwater.ShowDialog();
                WndSchedule_Heating_Hotwater = null;
            }
        }

        /// <summary>
        /// The full 24-slot layout, like the single and double windows: use flags, temperatures,
        /// start times, end times.
        /// </summary>
        private void btnSchedule_Heating_Hotwater(object sender, int arrayindex)
        {
            switch (arrayindex)
            {
                case 1:
                    btnSetupSchedule_Heating_Hotwater_USE1_Click(sender, arrayindex);
                    break;

                case 2:
                    btnSetupSchedule_Heating_Hotwater_USE2_Click(sender, arrayindex);
                    break;

                case 3:
                    btnSetupSchedule_Heating_Hotwater_USE3_Click(sender, arrayindex);
                    break;

                case 4:
                    btnSetupSchedule_Heating_Hotwater_USE4_Click(sender, arrayindex);
                    break;

                case 5:
                    btnSetupSchedule_Heating_Hotwater_USE5_Click(sender, arrayindex);
                    break;

                case 6:
                    btnSetupSchedule_Heating_Hotwater_USE6_Click(sender, arrayindex);
                    break;

                case 7:
                    btnSetupSchedule_Heating_Hotwater_1StepTemp_Click(sender, arrayindex);
                    break;

                case 8:
                    btnSetupSchedule_Heating_Hotwater_2StepTemp_Click(sender, arrayindex);
                    break;

                case 9:
                    btnSetupSchedule_Heating_Hotwater_3StepTemp_Click(sender, arrayindex);
                    break;

                case 10:
                    btnSetupSchedule_Heating_Hotwater_4StepTemp_Click(sender, arrayindex);
                    break;

                case 11:
                    btnSetupSchedule_Heating_Hotwater_5StepTemp_Click(sender, arrayindex);
                    break;

                case 12:
                    btnSetupSchedule_Heating_Hotwater_6StepTemp_Click(sender, arrayindex);
                    break;

                case 13:
                    btnSetupSchedule_Heating_Hotwater_1StepStrtTime_Click(sender, arrayindex);
                    break;

                case 14:
                    btnSetupSchedule_Heating_Hotwater_2StepStrtTime_Click(sender, arrayindex);
                    break;

                case 15:
                    btnSetupSchedule_Heating_Hotwater_3StepStrtTime_Click(sender, arrayindex);
                    break;

                case 16:
                    btnSetupSchedule_Heating_Hotwater_4StepStrtTime_Click(sender, arrayindex);
                    break;

                case 17:
                    btnSetupSchedule_Heating_Hotwater_5StepStrtTime_Click(sender, arrayindex);
                    break;

                case 18:
                    btnSetupSchedule_Heating_Hotwater_6StepStrtTime_Click(sender, arrayindex);
                    break;

                case 19:
                    btnSetupSchedule_Heating_Hotwater_1StepEndTime_Click(sender, arrayindex);
                    break;

                case 20:
                    btnSetupSchedule_Heating_Hotwater_2StepEndTime_Click(sender, arrayindex);
                    break;

                case 21:
                    btnSetupSchedule_Heating_Hotwater_3StepEndTime_Click(sender, arrayindex);
                    break;

                case 22:
                    btnSetupSchedule_Heating_Hotwater_4StepEndTime_Click(sender, arrayindex);
                    break;

                case 23:
                    btnSetupSchedule_Heating_Hotwater_5StepEndTime_Click(sender, arrayindex);
                    break;

                case 24:
                    btnSetupSchedule_Heating_Hotwater_6StepEndTime_Click(sender, arrayindex);
                    break;
            }
        }

        /// <summary>
        /// Register 372 holds the heating/hot-water step-use bits, one bit per step from 1 to 32.
        /// </summary>
        private void btnSetupSchedule_Heating_Hotwater_USE1_Click(object sender, int arrayindex)
        {
            ushort address = 372;
            ushort bit_value = 1;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupSchedule_Heating_Hotwater_USE2_Click(object sender, int arrayindex)
        {
            ushort address = 372;
            ushort bit_value = 2;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));

        }

        private void btnSetupSchedule_Heating_Hotwater_USE3_Click(object sender, int arrayindex)
        {
            ushort address = 372;
            ushort bit_value = 4;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));

        }

        private void btnSetupSchedule_Heating_Hotwater_USE4_Click(object sender, int arrayindex)
        {
            ushort address = 372;
            ushort bit_value = 8;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));

        }

        private void btnSetupSchedule_Heating_Hotwater_USE5_Click(object sender, int arrayindex)
        {
            ushort address = 372;
            ushort bit_value = 16;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupSchedule_Heating_Hotwater_USE6_Click(object sender, int arrayindex)
        {
            ushort address = 372;
            ushort bit_value = 32;
            SettingBitValue3(sender, address, bit_value, bit_value, Res2Str("used"), Res2Str("unused"));

        }

        /// <summary>
        /// Heating/hot-water step temperatures are at 385 to 390, so step n is at 384 + n.
        /// </summary>
        private void btnSetupSchedule_Heating_Hotwater_1StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 385, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupSchedule_Heating_Hotwater_2StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 386, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupSchedule_Heating_Hotwater_3StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 387, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupSchedule_Heating_Hotwater_4StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 388, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupSchedule_Heating_Hotwater_5StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 389, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupSchedule_Heating_Hotwater_6StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 390, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        /// <summary>
        /// Step n's start time is at 373 + 2(n−1) and its end time at the next address; step 1 uses
        /// 373 and 374, step 6 uses 383 and 384.
        /// </summary>
        private void btnSetupSchedule_Heating_Hotwater_1StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(373 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step1_2")),
                                    model.Heating_Hotwater_Start1Stephour, model.Heating_Hotwater_Start1Stepmin, address);
        }

        private void btnSetupSchedule_Heating_Hotwater_2StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(375 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step2_2")),
                                    model.Heating_Hotwater_Start2Stephour, model.Heating_Hotwater_Start2Stepmin, address);
        }

        private void btnSetupSchedule_Heating_Hotwater_3StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(377 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step3_2")),
                                    model.Heating_Hotwater_Start3Stephour, model.Heating_Hotwater_Start3Stepmin, address);
        }

        private void btnSetupSchedule_Heating_Hotwater_4StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(379 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step4_2")),
                                    model.Heating_Hotwater_Start4Stephour, model.Heating_Hotwater_Start4Stepmin, address);
        }

        private void btnSetupSchedule_Heating_Hotwater_5StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(381 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step5_2")),
                                    model.Heating_Hotwater_Start5Stephour, model.Heating_Hotwater_Start5Stepmin, address);
        }

        private void btnSetupSchedule_Heating_Hotwater_6StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(383 + address_index * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step6_2")),
                                    model.Heating_Hotwater_Start6Stephour, model.Heating_Hotwater_Start6Stepmin, address);
        }

        /// <summary>
        /// End times are 374, 376 … 384.
        /// </summary>
        private void btnSetupSchedule_Heating_Hotwater_1StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(374 + address_index * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step1_2")),
                                    model.Heating_Hotwater_End1Stephour, model.Heating_Hotwater_End1Stepmin, address);
        }

        private void btnSetupSchedule_Heating_Hotwater_2StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(376 + address_index * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step2_2")),
                                    model.Heating_Hotwater_End2Stephour, model.Heating_Hotwater_End2Stepmin, address);
        }

        private void btnSetupSchedule_Heating_Hotwater_3StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(378 + address_index * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step3_2")),
                                    model.Heating_Hotwater_End3Stephour, model.Heating_Hotwater_End3Stepmin, address);
        }

        private void btnSetupSchedule_Heating_Hotwater_4StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(380 + address_index * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step4_2")),
                                    model.Heating_Hotwater_End4Stephour, model.Heating_Hotwater_End4Stepmin, address);
        }

        private void btnSetupSchedule_Heating_Hotwater_5StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(382 + address_index * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step5_2")),
                                    model.Heating_Hotwater_End5Stephour, model.Heating_Hotwater_End5Stepmin, address);
        }

        private void btnSetupSchedule_Heating_Hotwater_6StepEndTime_Click(object sender, int arrayindex)
        {
            ushort address_index = 0;
            ushort address = (ushort)(384 + address_index * 10);
            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step6_2")),
                                    model.Heating_Hotwater_End6Stephour, model.Heating_Hotwater_End6Stepmin, address);
        }

        #endregion SETUP

        //////////////////////////////////////////////////////////////


        //단창 리셋 
        private void DISingle_Window_Reset_Click(object sender, RoutedEventArgs e)
        {
            // Register 249 holds one N.C/N.O input bit per device: 1 single window, 2 double
            // window, 4 heating/hot water, 8 Ra fan, 16 floating fan, 32 detection. Bits 4 and 16
            // are assigned differently here than in the mode register 298.
            ushort address = 249;
            ushort bit_value = 1;
            SettingBitValue3(sender, address, bit_value, bit_value, "N.C", "N.O");

        }
        // 2단창
        private void DIDouble_Window_Reset_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 249;
            ushort bit_value = 2;
            SettingBitValue3(sender, address, bit_value, bit_value, "N.C", "N.O");

        }

        // 히팅앤 핫워터
        private void DIHeating_Hotwater_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 249;
            ushort bit_value = 4;
            SettingBitValue3(sender, address, bit_value, bit_value, "N.C", "N.O");

        }
        // 라운드 후렌
        private void DIRa_Fan_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 249;
            ushort bit_value = 8;
            SettingBitValue3(sender, address, bit_value, bit_value, "N.C", "N.O");

        }
        // 플로팅 팬
        private void DIFloating_Fan_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 249;
            ushort bit_value = 16;
            SettingBitValue3(sender, address, bit_value, bit_value, "N.C", "N.O");

        }

        // 감우 디텍션
        private void DIGamwoo_Detection_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 249;
            ushort bit_value = 32;
            SettingBitValue3(sender, address, bit_value, bit_value, "N.C", "N.O");

        }

        //=======================================================================

        // 단창 리셋 시간
        private void DITimeSingle_Window_Reset_Click(object sender, RoutedEventArgs e)
        {
            // The input times at 250 to 255 follow the same device order as the bits in 249, each
            // checked against recent_data at the address minus 200. All six accept 0 to 600
            // seconds and show 0 as unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)250, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), (controller.recent_data[50] == 0));
        }

        // 2단창
        private void DITimeDouble_Window_Reset_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)251, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), (controller.recent_data[51] == 0));
        }

        // 히팅앤 핫워터
        private void DITimeHeating_Hotwater_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)252, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), (controller.recent_data[52] == 0));
        }
        // 라운드 후렌
        private void DITimeRa_Fan_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)253, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), (controller.recent_data[53] == 0));
        }
        // 플로팅 팬
        private void DITimeFloating_Fan_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)254, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), (controller.recent_data[54] == 0));
        }

        // 감우 디텍션
        private void DITimeGamwoo_Detection_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)255, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), (controller.recent_data[55] == 0));
        }

        //====================================================

        private void Floating_Fan_TempLow_Click(object sender, RoutedEventArgs e)
        {
            // The floating fan's low temperature at 364 and high temperature at 365 each accept
            // −20.0 to 80.0 at scale 10.
            SetupControllerValue(sender, "℃", 364, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        /// <summary>
        /// Unlike the AI1 minimum/maximum pair, the bounds here are fixed and do not depend on the
        /// low value, so high is not forced above low by this handler.
        /// </summary>
        private void Floating_Fan_TempHigh_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 365, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        //====================================================
    }
}
