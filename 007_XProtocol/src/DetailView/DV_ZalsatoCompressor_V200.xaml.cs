/*
 * Shows one controller's live state and settings in a WPF detail view. The controller constructor
 * pulls the view-model from the XAML resources, sets up two time-series lines and builds a
 * seven-day, two-period week schedule from controller.recent_data. Each UpdateUI call pushes new
 * bytes into the model, then queues a graph tick and a schedule refresh on the controls'
 * dispatchers. Click handlers show the current value from recent_data and pass a write address to
 * base-class setup helpers. In most handlers that address is 200 above the recent_data index read.
 * The schedule editor instead builds three ModbusPacket16 writes that cover whole contiguous
 * register blocks.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using XProtocol.SetupWindows;
using XControls;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView {
    public partial class DV_ZalsatoCompressor_V200 : BaseDetailView {
        /// <summary>
        /// Samples for the first plotted line. They are created in Init and afterwards only added
        /// or pruned inside UpdateRealtimeGraphCall, which runs on the plotter's dispatcher.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Samples for the second line. Items are appended together with rtgraph_col1 under one
        /// timestamp, though each collection is pruned on its own.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Taken from the XAML resource "model", so markup bindings and this code share one
        /// instance and see the values that model.Update writes.
        /// </summary>
        private DetailView.Models.DV_Compressor_Zalsato_V200Model model;
        /// <summary>
        /// Line colours by index: 0 for the first series and 1 for the second; filled in by Init.
        /// </summary>
        private Color[] rt_colors = null;

		/// <summary>
		/// Runs only InitializeComponent and not Init, so model, the graph collections and the
		/// schedule stay unset; UpdateUI needs the controller overload.
		/// </summary>
		public DV_ZalsatoCompressor_V200() {
			InitializeComponent();
		}
		/// <summary>
		/// The controller is stored before Init runs, because Init reads its name and recent_data.
		/// </summary>
		public DV_ZalsatoCompressor_V200(Common.Controller ctrl) {
			InitializeComponent();
			controller = ctrl;
			Init();
		}

        private void Init() {
            // The "as" cast gives null if the resource is missing or of another type, and the next
            // line would then throw.
            model = this.Resources["model"] as DetailView.Models.DV_Compressor_Zalsato_V200Model;
            if (controller != null) model.ControllerName = controller.Name;

            rt_colors = new Color[2];
			rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);

            // Init realtime graph
			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // The label here does not select the data; what this line plots is whatever
            // UpdateRealtimeGraphCall adds to rtgraph_col1.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1),
                        rt_colors[0],
                        2,
						Res2Str("discharge_press"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2),
                        rt_colors[1],
                        2,
						Res2Str("discharge_temper"));
            // Init schedule
            int recent_start_index = 135;
            // Each schedule field is a run of seven recent_data entries, one per day from Sunday
            // (0) to Saturday (6). Start hours are 121–127, finish hours 128–134, enable flags
            // 135–141, second-period hours 179–192, and minutes for all four times 194–221. The
            // packet builder in schedule_SettingScheduleEvent depends on these runs touching each
            // other.
            int recent_start_hour_index = 121;
            int recent_start_min_index = 194;
            int recent_fin_hour_index = 128;
            int recent_fin_min_index = 201;
            int recent_start2_hour_index = 179;
            int recent_start2_min_index = 208;
            int recent_fin2_hour_index = 186;
            int recent_fin2_min_index = 215;
            // Two periods per day; this is set before any AddSchedule call so each day row is
            // built with both.
            this.schedule.ScheduleItemNumber = 2;
            // i is the day index and matches the switch in schedule_SettingScheduleEvent, where 0
            // is Sunday. A non-zero flag at 135+i marks that day enabled.
            for (int i = 0; i < 7; ++i) {
                bool start_enabled = controller.recent_data[recent_start_index + i] > 0;
                this.schedule.AddSchedule(i,
                    start_enabled,
                    controller.recent_data[recent_start_hour_index + i],
                    controller.recent_data[recent_start_min_index + i],
                    controller.recent_data[recent_fin_hour_index + i],
                    controller.recent_data[recent_fin_min_index + i],
                    controller.recent_data[recent_start2_hour_index + i],
                    controller.recent_data[recent_start2_min_index + i],
                    controller.recent_data[recent_fin2_hour_index + i],
                    controller.recent_data[recent_fin2_min_index + i]);
            }

            // Subscribed only after all seven days are filled from recent_data.
            schedule.SettingScheduleEvent += new WeekScheduleControl.SettingScheduleEventHandler(schedule_SettingScheduleEvent);
            schedule.EnableScheduleEvent += new WeekScheduleControl.EnableScheduleEventHandler(schedule_EnableScheduleEvent);
        }

        /// <summary>
        /// The bUse argument is ignored. The list dialog shows the current recent_data[119] and
        /// writes to 319, and 0/1 map to unused/used.
        /// </summary>
        private void schedule_EnableScheduleEvent(object sender, bool bUse) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("use_schedule"),
                controller.recent_data[119],
                319,
                false,
                items);
        }

		/// <summary>
		/// Wraps the given collection, so later Add and RemoveAt calls on that collection are what
		/// the plotter draws. X is the sample time converted through dateAxis and Y is Rate.
		/// </summary>
		protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates) {
			EnumerableDataSource<RealtimeGraphItem> signalSource = new EnumerableDataSource<RealtimeGraphItem>(rates);

			// Setting Binding Data
			signalSource.SetXMapping(x => dateAxis.ConvertToDouble(((RealtimeGraphItem)x).Date));
			signalSource.SetYMapping(y => ((RealtimeGraphItem)y).Rate);

			return signalSource;
		}

		/// <summary>
		/// May be called from a non-UI thread. The model is updated directly, while graph and
		/// schedule work is queued with BeginInvoke. Because the model updates first, a queued
		/// graph tick reads values at least as new as this data.
		/// </summary>
		public override void UpdateUI(byte[] data) {
            model.Update(data);
			UpdateRealtimeGraph();

			// The check lets an update arriving before the schedule control exists skip only the
			// schedule refresh.
			if (schedule != null)
				schedule.Dispatcher.BeginInvoke(new UpdateScheduleDelegate(UpdateScheduleCB));
		}
        private delegate void UpdateScheduleDelegate();
		/// <summary>
		/// Runs on the schedule's dispatcher. It re-reads recent_data at execution time, so it
		/// reflects the latest data even if several updates were queued.
		/// </summary>
		void UpdateScheduleCB() {
            schedule.SetCurrentTime(controller.recent_data[0],
                controller.recent_data[1]);
            // recent_data[119] is the same entry that schedule_EnableScheduleEvent edits through
            // address 319.
            schedule.UpdateUseSchedule(controller.recent_data[119] > 0);
            int recent_start_index = 135;
            int recent_start_hour_index = 121;
            int recent_start_min_index = 194;
            int recent_fin_hour_index = 128;
            int recent_fin_min_index = 201;
            int recent_start2_hour_index = 179;
            int recent_start2_min_index = 208;
            int recent_fin2_hour_index = 186;
            int recent_fin2_min_index = 215;
            for (int i = 0; i < 7; ++i) {
                bool start_enabled = controller.recent_data[recent_start_index + i] > 0;
                schedule.UpdateSchedule(i,
                    start_enabled, 
                    controller.recent_data[recent_start_hour_index + i],
                    controller.recent_data[recent_start_min_index + i],
                    controller.recent_data[recent_fin_hour_index + i],
                    controller.recent_data[recent_fin_min_index + i],
                    controller.recent_data[recent_start2_hour_index + i],
                    controller.recent_data[recent_start2_min_index + i],
                    controller.recent_data[recent_fin2_hour_index + i],
                    controller.recent_data[recent_fin2_min_index + i]);
            }
        }

        /// <summary>
        /// Queues one graph tick per UpdateUI call; ticks run later in queue order on the plotter's
        /// thread.
        /// </summary>
        private void UpdateRealtimeGraph() {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall));
        }
        private delegate void UpdateRealtimGraphDelegate();
        /// <summary>
        /// Each tick first drops samples older than the configured width from the front of each
        /// list, then appends one sample per series. Any exception is caught and discarded, so a
        /// failing tick leaves the lists as far as it got.
        /// </summary>
        void UpdateRealtimeGraphCall() {
            // Captured once so both series get the same timestamp. Pruning below reads the clock
            // again for each item.
            DateTime current_date = DateTime.Now;
            try {
                // Remove old one
				
                while (true) {
                    if (rtgraph_col1.Count > 0) {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        // The width is in minutes, so a width of 5 removes items more than 300
                        // seconds old. The loop stops at the first newer item, which relies on the
                        // list being in time order.
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth*60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
				// Pruned separately from rtgraph_col1, using the same age limit.
				while (true) {
				    if (rtgraph_col2.Count > 0) {
                        RealtimeGraphItem item = rtgraph_col2[0];
				        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth*60)
				            rtgraph_col2.RemoveAt(0);
				        else
				            break;
				    }
				    else
				        break;
				}

                // 최근 시간을 조사해서 이전 시간이면 추가하지 않는다.
                if (rtgraph_col1.Count > 0) {
                    // Only rtgraph_col1's newest time is checked, and on return neither series
                    // grows, so both stay in step. Two ticks with the same timestamp, or a clock
                    // moved backwards, add nothing.
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (current_date <= item.Date) return;
                }
                // Add new one
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = current_date, Rate = model.D_SurroundingPressure });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = current_date, Rate = model.D_DischargeTemp });
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Delegates resetting to the model; the graph lists and schedule are left as they are.
        /// </summary>
        public override void InitializeUI() {            
            model.Init();            
        }

        /// <summary>
        /// The only handler here that checks for a missing controller before reading recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e) {
            if (controller == null) {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // The current value comes from recent_data[49], narrowed to ushort, and goes with
            // address 249 and the 1 argument.
            SetupChangePowerValue(249, (ushort)controller.recent_data[49], 1);
        }

        /// <summary>
        /// Raised by the schedule control with a day index. It opens the day editor seeded from
        /// recent_data and, on OK, rewrites the whole schedule area in three packets. Unchanged
        /// days are re-sent from recent_data, so only the edited day's entries get new values.
        /// </summary>
        private void schedule_SettingScheduleEvent(object sender, int index) {
            string title = string.Empty;
            int recent_start_index = 135;
            int recent_start_hour_index = 121;
            int recent_start_min_index = 194;
            int recent_fin_hour_index = 128;
            int recent_fin_min_index = 201;
            int recent_start2_hour_index = 179;
            int recent_start2_min_index = 208;
            int recent_fin2_hour_index = 186;
            int recent_fin2_min_index = 215;
            // An index outside 0–6 leaves the title empty, but the recent_data reads below would
            // still be offset by it.
            switch (index) {
            case 0:
                title = Res2Str("sunday");
                break;
            case 1:
                title = Res2Str("monday");
                break;
            case 2:
                title = Res2Str("tuesday");
                break;
            case 3:
                title = Res2Str("wednesday");
                break;
            case 4:
                title = Res2Str("thursday");
                break;
            case 5:
                title = Res2Str("friday");
                break;
            case 6:
                title = Res2Str("saturday");
                break;
            }
            SettingWeekScheduleWnd wnd = new SettingWeekScheduleWnd();
            wnd.Update(title,
                controller.recent_data[recent_start_index + index] > 0,
                controller.recent_data[recent_start_hour_index + index],
                controller.recent_data[recent_start_min_index + index], 
                controller.recent_data[recent_fin_hour_index + index],
                controller.recent_data[recent_fin_min_index + index],
                controller.recent_data[recent_start2_hour_index + index],
                controller.recent_data[recent_start2_min_index + index],
                controller.recent_data[recent_fin2_hour_index + index],
                controller.recent_data[recent_fin2_min_index + index]);
            // Nothing is sent unless the dialog returns true; Cancel or a closed window returns
            // false or null.
            if (wnd.ShowDialog() == true) {
                int value = 0;
                // First write, starting at 321, has 21 registers: seven start hours (121–127),
                // seven finish hours (128–134), then seven enable flags (135–141). That is 121+200
                // onward, with no gap because the runs are contiguous.
                ModbusPacket16 msg = new ModbusPacket16();
                msg.Address = 321;
                msg.UnitID = controller.ID;
                // Start
                for (int i = recent_start_hour_index; i < recent_start_hour_index + 7; ++i) {
                    // Example: editing Wednesday (index 3) puts wnd.Start1Hour in place of
                    // recent_data[124] as the fourth value. The other six start hours are copied
                    // as they are.
                    if (i == recent_start_hour_index + index) value = wnd.Start1Hour;
                    else value = controller.recent_data[i];
                    msg.AddValue(value);
                }
                for (int i = recent_fin_hour_index; i < recent_fin_hour_index + 7; ++i) {
                    if (i == recent_fin_hour_index + index) value = wnd.Fin1Hour;
                    else value = controller.recent_data[i];
                    msg.AddValue(value);
                }
                for (int i = recent_start_index; i < recent_start_index + 7; ++i) {
                    // The enable flag is sent as 1 or 0 from wnd.Use.
                    if (i == recent_start_index + index) value = wnd.Use ? 1 : 0;
                    else value = controller.recent_data[i];
                    msg.AddValue(value);
                }

                // A null packet skips only this write, and the two writes that follow still go
                // out.
                byte[] packet = msg.GetPacket();
                if (packet != null) {
                    SetCommandForController(packet, packet.Length);
                }

                msg = new ModbusPacket16();
                // Second write, 14 registers from 379: second-period start hours 179–185, then
                // finish hours 186–192.
                msg.Address = 379;
                msg.UnitID = controller.ID;
                // Start
                for (int i = recent_start2_hour_index; i < recent_start2_hour_index + 7; ++i) {
                    if (i == recent_start2_hour_index + index) value = wnd.Start2Hour;
                    else value = controller.recent_data[i];
                    msg.AddValue(value);
                }
                for (int i = recent_fin2_hour_index; i < recent_fin2_hour_index + 7; ++i) {
                    if (i == recent_fin2_hour_index + index) value = wnd.Fin2Hour;
                    else value = controller.recent_data[i];
                    msg.AddValue(value);
                }
                
                packet = msg.GetPacket();
                if (packet != null) {
                    SetCommandForController(packet, packet.Length);
                }

                msg = new ModbusPacket16();
                // Third write, 28 registers from 394, covering minutes 194–221 in the order
                // start1, fin1, start2, fin2.
                msg.Address = 394;
                msg.UnitID = controller.ID;
                // Start
                for (int i = recent_start_min_index; i < recent_start_min_index + 7; ++i) {
                    if (i == recent_start_min_index + index) value = wnd.Start1Min;
                    else value = controller.recent_data[i];
                    msg.AddValue(value);
                }
                for (int i = recent_fin_min_index; i < recent_fin_min_index + 7; ++i) {
                    if (i == recent_fin_min_index + index) value = wnd.Fin1Min;
                    else value = controller.recent_data[i];
                    msg.AddValue(value);
                }
                for (int i = recent_start2_min_index; i < recent_start2_min_index + 7; ++i) {
                    if (i == recent_start2_min_index + index) value = wnd.Start2Min;
                    else value = controller.recent_data[i];
                    msg.AddValue(value);
                }
                for (int i = recent_fin2_min_index; i < recent_fin2_min_index + 7; ++i) {
                    if (i == recent_fin2_min_index + index) value = wnd.Fin2Min;
                    else value = controller.recent_data[i];
                    msg.AddValue(value);
                }

                packet = msg.GetPacket();
                if (packet != null) {
                    // The log text is built only for this last packet. D2 pads each number, so 8
                    // and 5 print as "08:05".
                    string valueString = string.Format("{0} {1} {2}: {3:D2}:{4:D2} ~ {5:D2}:{6:D2}, {7:D2}:{8:D2} ~ {9:D2}:{10:D2}",
                        title,
                        Res2Str("schedule"),
                        Res2Str("changed"),
                        wnd.Start1Hour,
                        wnd.Start1Min,
                        wnd.Fin1Hour,
                        wnd.Fin1Min,
                        wnd.Start2Hour,
                        wnd.Start2Min,
                        wnd.Fin2Hour,
                        wnd.Fin2Min);
                    // Only this packet carries a tag and text, and the tag is the day's start-hour
                    // address. For example, Tuesday (2) gives 121+2+200 = 323.
                    SetCommandForController(packet, packet.Length, (ushort)(recent_start_hour_index + index + 200), valueString);
                }
            }
        }

        /// <summary>
        /// List value 0 is auto and 1 is manual, read from recent_data[158] and written to 358.
        /// </summary>
        private void btnSetupSystemAutoManual_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("auto"));
            items.Add(1, Res2Str("manual"));
            string title = string.Format("{0}/{1}", Res2Str("auto"), Res2Str("manual"));
            SetupControllerListValue(title,
                controller.recent_data[158],
                358,
                false,
                items);
        }

        private void btnSetupSystemLoadUnload_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("load"));
            items.Add(1, Res2Str("unload"));
            string title = string.Format("{0}/{1}", Res2Str("load"), Res2Str("unload"));
            SetupControllerListValue(title,
                controller.recent_data[159],
                359,
                false,
                items);
        }

        private void btnSetupSystemRemoteLocal_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("remote"));
            items.Add(1, Res2Str("local"));
            string title = string.Format("{0}/{1}", Res2Str("remote"), Res2Str("local"));
            SetupControllerListValue(title,
                controller.recent_data[160],
                360,
                false,
                items);
        }

        /// <summary>
        /// The title is "A/B" followed by the localized mode word; value 0 is mode A and 1 is mode
        /// B.
        /// </summary>
        private void btnSetupSystemABMode_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("mode_a"));
            items.Add(1, Res2Str("mode_b"));
            string title = string.Format("A/B{0}", Res2Str("mode"));
            SetupControllerListValue(title,
                controller.recent_data[169],
                369,
                false,
                items);
        }

        /// <summary>
        /// Unload pressure in mode A, in tenths of a barg; like every range with one decimal place
        /// here, it is passed with factor 10. The lower bound is 5 tenths above the load setting at
        /// [55], so with [55]=70 it is 7.5 barg. The upper bound is recent_data[163] as it stands.
        /// </summary>
        private void btnSetupOPModeAUnloadRun_Click(object sender, RoutedEventArgs e) {
            double max = controller.recent_data[163];
            double min = controller.recent_data[55] + 5;
            string rangeString = string.Format("{0}: {1:F1}~{2}barg", Res2Str("range"), min * 0.1, max);
            SetupControllerValue(sender, "barg", 256, 10, rangeString, min * 0.1, max);
        }

        /// <summary>
        /// Load pressure in mode A. The upper bound is the unload setting at [56] minus 5 tenths,
        /// so [56]=80 gives 7.5 barg. The lower bound 5 is shown as "5.0".
        /// </summary>
        private void btnSetupOPModeALoadRun_Click(object sender, RoutedEventArgs e) {
            double max = controller.recent_data[56] - 5;
            double min = 5;
            string rangeString = string.Format("{0}: 5.0~{1:F1}barg", Res2Str("range"), max * 0.1);
            SetupControllerValue(sender, "barg", 255, 10, rangeString, min, max * 0.1);
        }

        /// <summary>
        /// Same rule as mode A unload, using mode B's load value at [165] and writing to 366.
        /// </summary>
        private void btnSetupOPModeBUnloadRun_Click(object sender, RoutedEventArgs e) {
            double max = controller.recent_data[163];
            double min = controller.recent_data[165] + 5;
            string rangeString = string.Format("{0}: {1:F1}~{2}barg", Res2Str("range"), min * 0.1, max);
            SetupControllerValue(sender, "barg", 366, 10, rangeString, min * 0.1, max);
        }

        /// <summary>
        /// Same rule as mode A load, capped by mode B's unload value at [166] and writing to 365.
        /// </summary>
        private void btnSetupOPModeBLoadRun_Click(object sender, RoutedEventArgs e) {
            double max = controller.recent_data[166] - 5;
            double min = 5;
            string rangeString = string.Format("{0}: 5.0~{1:F1}barg", Res2Str("range"), max * 0.1);
            SetupControllerValue(sender, "barg", 365, 10, rangeString, min, max * 0.1);
        }

        /// <summary>
        /// The order here is the reverse of the system auto/manual list: 0 is manual and 1 is auto.
        /// </summary>
        private void btnSetupOPInverterComp_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[170], 370, false, items);
        }

        private void btnSetupOPCoolingFanRunTemp_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, "℃", (ushort)258, 10, Range2Str("0.0~120.0", "℃"), 0, 120);
        }

        private void btnSetupOPCoolingFanStopTemp_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue(sender, "℃", (ushort)259, 10, Range2Str("0.0~120.0", "℃"), 0, 120);
        }

        /// <summary>
        /// A value helper with an extra choice. 0 is offered as "unused", and the last argument
        /// tells the dialog whether the stored value is currently that 0. The factor 1 matches the
        /// whole-number range 1~250.
        /// </summary>
        private void btnSetupOPAutoStopDelay_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), (ushort)260, 1, Range2Str("1~250", Res2Str("minute")), 1, 250, false, 0, Res2Str("unused"), (controller.recent_data[60] == 0));
        }

        private void btnSetupOPManualStopDelay_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)261, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, false, 0, Res2Str("unused"), (controller.recent_data[61] == 0));
        }
		
		private void btnSetupOPLoadOPStartDelay_Click(object sender, RoutedEventArgs e) {
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)265, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, false, 0, Res2Str("unused"), (controller.recent_data[65] == 0));
		}

        /// <summary>
        /// From here on the same helper gets true in place of the false passed by the three delay
        /// handlers above. The 0-means-unused choice is unchanged.
        /// </summary>
        private void btnSetupParamOutageRecovery_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[53] == 0));
        }

        private void btnSetupParamCompDelay_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)262, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[62] == 0));
        }

        private void btnSetupParamCoolingFanDelay_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)263, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[63] == 0));
        }

        private void btnSetupParamYDSwitchingTime_Click(object sender, RoutedEventArgs e) {
            // The factor 10 means the 0.1~30.0 second range is held in tenths, while 0 still
            // stands for unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)264, 10, Range2Str("0.1~30.0", Res2Str("sec")), 0.1, 30, true, 0, Res2Str("unused"), (controller.recent_data[64] == 0));
        }

        private void btnSetupParamCompRestart_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)367, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[167] == 0));
        }

        private void btnSetupParamB_SVRestart_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)266, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[66] == 0));
        }

        private void btnSetupOSOPMode_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("yd_op"));
            items.Add(1, Res2Str("inverter"));

            // Operation mode: 0 is the YD option and 1 is the inverter option, read at [67] and
            // written to 267.
            SetupControllerListValue(sender, controller.recent_data[67], 267, true, items);
        }

        private void btnSetupOSRemoteInputMode_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("self_holding"));
            items.Add(1, Res2Str("push"));

            SetupControllerListValue(sender, controller.recent_data[162], 362, true, items);
        }

        /// <summary>
        /// Toggles one bit of a packed contact word after the user confirms. A running controller
        /// is refused before anything is read. The three callers share address 280 and word
        /// recent_data[80], and differ only by mask.
        /// </summary>
        private void ChangeContactItem(string name, ushort address, int recent_value_index, ushort mask) {
			if (controller.IsRunning) {
				MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
            ushort value = (ushort)controller.recent_data[recent_value_index];
            string msgString = string.Empty;
            // Example: a word of 40 with mask 8 has that bit set, so the prompt offers N.O and the
            // new bit state sent is false (cleared).
            bool isChecked = (value & mask) > 0;
            if (isChecked) msgString = string.Format(Res2Str("try_change_value_formatted"), name, "N.O");
            else msgString = string.Format(Res2Str("try_change_value_formatted"), name, "N.C");
            if (MessageBox.Show(msgString, Res2Str("check"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes) {
                // The new state is the opposite of the current bit. The "N.O"/"N.C" pair labels
                // the two states.
                SetupBitControl(name, address, mask, !isChecked, "N.O", "N.C", true);
            }
        }

        /// <summary>
        /// Mask 8 is bit 3; the handlers below use 32 (bit 5) and 128 (bit 7) of the same word.
        /// </summary>
        private void btnSetupOSB_SVOutput_Click(object sender, RoutedEventArgs e) {
            ChangeContactItem(
                Res2Str("b_sv_output"),
                280, 80, 8);
        }

        private void btnSetupOSTFault_Click(object sender, RoutedEventArgs e) {
            ChangeContactItem(
                "T.FAULT",
                280, 80, 32);
        }

        private void btnSetupOSLoad_Click(object sender, RoutedEventArgs e) {
            ChangeContactItem(
                "LOAD",
                280, 80, 128);
        }

        /// <summary>
        /// Output type list shared with AO2 and the pressure sensors: 0 unused, 1 current loop, 2
        /// and 3 voltage ranges.
        /// </summary>
        private void btnSetupOSAO1_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "4~20㎃");
            items.Add(2, "1~5V");
            items.Add(3, "0~10V");

            SetupControllerListValue(sender, controller.recent_data[142], 342, true, items);
        }

        private void btnSetupOSAO2_Click(object sender, RoutedEventArgs e) {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "4~20㎃");
            items.Add(2, "1~5V");
            items.Add(3, "0~10V");

            SetupControllerListValue(sender, controller.recent_data[143], 343, true, items);
        }

        /// <summary>
        /// Calibration offset in whole percent, -20 to 20, written to 344 with factor 1.
        /// </summary>
        private void btnSetupOSAO1Cal_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, "%", 344, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupOSAO2Cal_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, "%", 345, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupInverterPressMeasureCycle_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)371, 10, Range2Str("0.1~25.0", Res2Str("sec")), 0.1, 25, true, 0, Res2Str("unused"), (controller.recent_data[171] == 0));
        }

        private void btnSetupInverterChangeAmount_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, "%", (ushort)372, 1, Range2Str("1~100", "%"), 1, 100, true, 0, Res2Str("unused"), (controller.recent_data[172] == 0));
        }

        /// <summary>
        /// Bounds come live from recent_data[176] and [175], which are the entries written by the
        /// min-run (376) and max-run (375) handlers. Changing those settings therefore moves this
        /// range.
        /// </summary>
        private void btnSetupInverterFixOP_Click(object sender, RoutedEventArgs e) {
            int min = controller.recent_data[176];
            int max = controller.recent_data[175];
            string rangeString = Range2Str(string.Format("{0}!{1}", min, max), "%");
            ParameterSetupControllerValue(sender, "%", (ushort)374, 1, rangeString, min, max);
        }

        private void btnSetupInverterRestartRetain_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)373, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[173] == 0));
        }

        /// <summary>
        /// Deviation in tenths of a barg, so 0.1 to 10.0 barg is 1 to 100 stored.
        /// </summary>
        private void btnSetupInverterBSVDev_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, "barg", (ushort)393, 10, Range2Str("0.1~10.0", "barg"), 0.1, 10);
        }

        private void btnSetupInverterMaxRun_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, "%", (ushort)375, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupInverterMinRun_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, "%", (ushort)376, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupInverterMaxRPM_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, "RPM", (ushort)377, 1, Range2Str("0~3600", "RPM"), 0, 3600);
        }

        private void btnSetupInverterMinRPM_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, "RPM", (ushort)378, 1, Range2Str("0~3600", "RPM"), 0, 3600);
        }

        /// <summary>
        /// Alarm delays in tenths of a second, 0.1~25.0, where a stored 0 shows as unused.
        /// </summary>
        private void btnSetupAlarmEmergencyStop_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)281, 10, Range2Str("0.1~25.0", Res2Str("sec")), 0.1, 25, true, 0, Res2Str("unused"), (controller.recent_data[81] == 0));
        }

        private void btnSetupAlarmWaterFlowSW_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)282, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[82] == 0));
        }

        private void btnSetupAlarmCompEOCR_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)283, 10, Range2Str("0.1~25.0", Res2Str("sec")), 0.1, 25, true, 0, Res2Str("unused"), (controller.recent_data[83] == 0));
        }

        private void btnSetupAlarmCoolingFanEOCR_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)284, 10, Range2Str("0.1~25.0", Res2Str("sec")), 0.1, 25, true, 0, Res2Str("unused"), (controller.recent_data[84] == 0));
        }

        private void btnSetupAlarmOverheatTrip_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)285, 10, Range2Str("0.1~25.0", Res2Str("sec")), 0.1, 25, true, 0, Res2Str("unused"), (controller.recent_data[85] == 0));
        }

        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)286, 10, Range2Str("0.1~25.0", Res2Str("sec")), 0.1, 25, true, 0, Res2Str("unused"), (controller.recent_data[86] == 0));
        }

        private void btnSetupAlarmGLoad_Click(object sender, RoutedEventArgs e) {
            // Whole-second alarm delays 1~250 with factor 1, where a stored 0 means unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)288, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[88] == 0));
        }

        private void btnSetupAlarmGSelect_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)289, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[89] == 0));
        }

        private void btnSetupAlarmDP_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)290, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[90] == 0));
        }

        private void btnSetupAlarmExternal_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)291, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[91] == 0));
        }

        /// <summary>
        /// Discharge temperature limits are in tenths of a degree, with no unused option.
        /// </summary>
        private void btnSetupAlarmDischargeTempUpperLimit_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, "℃", (ushort)296, 10, Range2Str("90.0~110.0", "℃"), 90, 110);
        }

        private void btnSetupAlarmDischargeOverheat_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, "℃", (ushort)297, 10, Range2Str("90.0~130.0", "℃"), 90, 130);
        }

        /// <summary>
        /// Oil pressure limits use -11 as the unused marker rather than 0. That lies outside the
        /// -10..200 tenths that the -1.0~20.0 range covers, so it cannot match a real setting.
        /// </summary>
        private void btnSetupAlarmOilPressLowerLimit_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, "barg", (ushort)298, 10, Range2Str("-1.0~20.0", "barg"), -1, 20, true, -11, Res2Str("unused"), (controller.recent_data[98] == -11));
        }

        private void btnSetupAlarmOilPressUpperLimit_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, "barg", (ushort)299, 10, Range2Str("-1.0~20.0", "barg"), -1, 20, true, -11, Res2Str("unused"), (controller.recent_data[99] == -11));
        }

        /// <summary>
        /// Oil temperature limits use -1 as the unused marker, just below the 0..1300 tenths of the
        /// 0.0~130.0 range.
        /// </summary>
        private void btnSetupAlarmOilTempUpperLimit_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)300, 10, Range2Str("0.0~130.0", "℃"), 0, 130, true, -1, Res2Str("unused"), (controller.recent_data[100] == -1));
        }

        private void btnSetupAlarmOilTempUpperLimitRecovery_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)301, 10, Range2Str("0.0~130.0", "℃"), 0, 130, true, -1, Res2Str("unused"), (controller.recent_data[101] == -1));
        }

        private void btnSetupAlarmOilTempLowerLimit_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)302, 10, Range2Str("0.0~130.0", "℃"), 0, 130, true, -1, Res2Str("unused"), (controller.recent_data[102] == -1));
        }

        private void btnSetupAlarmOilTempLowerLimitRecovery_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)303, 10, Range2Str("0.0~130.0", "℃"), 0, 130, true, -1, Res2Str("unused"), (controller.recent_data[103] == -1));
        }

        /// <summary>
        /// Replacement intervals use factor 1 over 1~20000, with 0 meaning unused.
        /// </summary>
        private void btnSetupAlarmAirFilterExchange_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("time"), (ushort)292, 1, Range2Str("1~20000", Res2Str("time")), 1, 20000, true, 0, Res2Str("unused"), (controller.recent_data[92] == 0));
        }

        private void btnSetupAlarmSeparatorExchange_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("time"), (ushort)293, 1, Range2Str("1~20000", Res2Str("time")), 1, 20000, true, 0, Res2Str("unused"), (controller.recent_data[93] == 0));
        }

        private void btnSetupAlarmOilFilterExchange_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("time"), (ushort)294, 1, Range2Str("1~20000", Res2Str("time")), 1, 20000, true, 0, Res2Str("unused"), (controller.recent_data[94] == 0));
        }

        private void btnSetupAlarmLubricantExchange_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("time"), (ushort)295, 1, Range2Str("1~20000", Res2Str("time")), 1, 20000, true, 0, Res2Str("unused"), (controller.recent_data[95] == 0));
        }

        private void btnSetupAlarmMotorGreaseExchange_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("time"), (ushort)368, 1, Range2Str("1~20000", Res2Str("time")), 1, 20000, true, 0, Res2Str("unused"), (controller.recent_data[168] == 0));
        }
		
		/// <summary>
		/// Sensor input type, with the same four-item list as the analog outputs, read at [149] and
		/// written to 349.
		/// </summary>
		private void btnSetupSensorDischargePressure_Click( object sender, RoutedEventArgs e ) {
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, "4~20㎃");
			items.Add(2, "1~5V");
			items.Add(3, "0~10V");

			SetupControllerListValue(sender, controller.recent_data[149], 349, true, items);
		}

		private void btnSetupSensorOilPressure_Click( object sender, RoutedEventArgs e ) {
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, "4~20㎃");
			items.Add(2, "1~5V");
			items.Add(3, "0~10V");

			SetupControllerListValue(sender, controller.recent_data[150], 350, true, items);
		}

		/// <summary>
		/// The temperature sensors offer only unused/used, with 0 meaning unused.
		/// </summary>
		private void btnSetupSensorOilTemp_Click( object sender, RoutedEventArgs e ) {
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));

			SetupControllerListValue(sender, controller.recent_data[147], 347, true, items);
		}

		private void btnSetupSensorSurroundingTemp_Click( object sender, RoutedEventArgs e ) {
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));

			SetupControllerListValue(sender, controller.recent_data[148], 348, true, items);
		}
		
		/// <summary>
		/// The pressure span end is in whole barg with factor 1, unlike the calibration offsets
		/// below, which are in tenths.
		/// </summary>
		private void btnSetupSensorPressMax_Click( object sender, RoutedEventArgs e ) {
			ParameterSetupControllerValue(sender, "barg", 363, 1, Range2Str("-1~35", "barg"), -1, 35);
		}

		private void btnSetupSensorPressMin_Click( object sender, RoutedEventArgs e ) {
			ParameterSetupControllerValue(sender, "barg", 364, 1, Range2Str("-1~35", "barg"), -1, 35);
		}
		
		/// <summary>
		/// Calibration offset in tenths of a barg: -10.0 to 10.0 is -100 to 100 stored.
		/// </summary>
		private void btnSetupSensorDischargePressCal_Click( object sender, RoutedEventArgs e ) {
            ParameterSetupControllerValue(sender, "barg", 355, 10, Range2Str("-10.0~10.0", "barg"), -10, 10);
		}

		private void btnSetupSensorOilPressCal_Click( object sender, RoutedEventArgs e ) {
			ParameterSetupControllerValue(sender, "barg", 356, 10, Range2Str("-10.0~10.0", "barg"), -10, 10);
		}

		/// <summary>
		/// Temperature offsets are in tenths of a degree, -20.0 to 20.0.
		/// </summary>
		private void btnSetupSensorDischargeTempCal_Click( object sender, RoutedEventArgs e ) {
			ParameterSetupControllerValue(sender, "℃", 352, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
		}

		private void btnSetupSensorOilTempCal_Click( object sender, RoutedEventArgs e ) {
			ParameterSetupControllerValue(sender, "℃", 353, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
		}

		private void btnSetupSensorSurroundingTempCal_Click( object sender, RoutedEventArgs e ) {
			ParameterSetupControllerValue(sender, "℃", 354, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
		}

		/// <summary>
		/// A three-way selection, with 0, 1 and 2 naming the sensor source, read at [222] and
		/// written to 422.
		/// </summary>
		private void btnSetupSensorCoolingFanControl_Click(object sender, RoutedEventArgs e) {
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("pt_sensor"));
			items.Add(1, Res2Str("ntc_sensor"));
			items.Add(2, Res2Str("dual_sensor"));

			SetupControllerListValue(sender, controller.recent_data[222], 422, true, items);
		}
        /// <summary>
        /// Same -11 unused marker as the oil pressure limits, now over the wider -1.0~35.0 range
        /// (-10..350 tenths).
        /// </summary>
        private void btnSetupAlarmHighDischargePressure_Click(object sender, RoutedEventArgs e) {
            SetupControllerValue_SingleMatchedValue(sender, "barg", 268, 10, Range2Str("-1.0~35.0", "barg"), -1, 35, true, -11, Res2Str("unused"), (controller.recent_data[68] == -11));
        }

		/// <summary>
		/// Chooses what AO2 reports, from the four measurements 0–3, read at [223] and written to
		/// 423.
		/// </summary>
		private void btnSetupOSAO2Out_Click(object sender, RoutedEventArgs e) {
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("discharge_press"));
			items.Add(1, Res2Str("oil_pressure"));
			items.Add(2, Res2Str("discharge_temper"));
			items.Add(3, Res2Str("oil_temper"));

			SetupControllerListValue(sender, controller.recent_data[223], 423, true, items);
		}

		/// <summary>
		/// The AO2 pressure span is in whole barg at 427 (max) and 426 (min); the temperature span
		/// uses 425 and 424.
		/// </summary>
		private void btnSetupOSAO2PressMax_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, "barg", 427, 1, Range2Str("-1~35", "barg"), -1, 35);
		}

		private void btnSetupOSAO2PressMin_Click(object sender, RoutedEventArgs e) {
            ParameterSetupControllerValue(sender, "barg", 426, 1, Range2Str("-1~35", "barg"), -1, 35);
		}

		private void btnSetupOSAO2TempMax_Click(object sender, RoutedEventArgs e) {
			ParameterSetupControllerValue(sender, "℃", 425, 1, Range2Str("-30~190", "℃"), -30, 190);
		}

		private void btnSetupOSAO2TempMin_Click(object sender, RoutedEventArgs e) {
			ParameterSetupControllerValue(sender, "℃", 424, 1, Range2Str("-30~190", "℃"), -30, 190);
		}
    }
}
