/*
 * Shows and edits one compressor controller's live state and settings. The polling path calls
 * UpdateUI with each new frame; it refreshes the bound model, then queues the graph and
 * weekly-schedule refreshes on the dispatcher. Everything else reads the controller's recent_data
 * mirror. Each write address here equals the mirror index plus 200 (for example 0x77 = 119 becomes
 * 0x013F = 319). Click handlers pass the current mirror value, the write address and the allowed
 * range to base-class setup dialogs. The weekly schedule editor writes whole seven-day blocks back
 * as three multi-register packets.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Collections.ObjectModel;
using XProtocol.SetupWindows;


namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ZalsatoCompressor_V111.xaml에 대한 상호 작용 논리.
    /// </summary>
    public partial class DV_ZalsatoCompressor_V111 : BaseDetailView
    {
        /// <summary>
        /// Line colours for the two realtime series. Index 0 is the first series (red) and index 1
        /// the second (green); Init fills both.
        /// </summary>
        private Color[] rt_colors = null;
        /// <summary>
        /// Point buffers for the two realtime lines. UpdateRealtimeGraphCall trims and appends to
        /// them, and the plotter reads the same collections through the data sources built in Init.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// View model taken from the XAML resources. UpdateUI feeds it each frame, InitializeUI
        /// resets it, and the graph reads its current values when adding points.
        /// </summary>
        XProtocol.DetailView.Models.DV_Compressor_Zalsato_V111Model model;


        /// <summary>
        /// Builds only the visual tree. Init, which loads the model, graphs and schedule, runs only
        /// from the controller constructor.
        /// </summary>
        public DV_ZalsatoCompressor_V111()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The controller must be assigned before Init, because Init reads controller.recent_data
        /// to fill the schedule.
        /// </summary>
        public DV_ZalsatoCompressor_V111(Controller ctrl)
        {
            InitializeComponent();

            this.controller = ctrl;

            Init();
        }

        /// <summary>
        /// Wires the view together in order: model first, then the two graph series, then the seven
        /// day rows of the schedule from the mirror, and last the schedule events. The handlers are
        /// attached after the rows are added.
        /// </summary>
        private void Init()
        {
            // The model is the instance declared in this control's resources, so XAML bindings and
            // this code share one object. The controller name is copied only when a controller was
            // given.
            model = this.Resources["model"] as XProtocol.DetailView.Models.DV_Compressor_Zalsato_V111Model;
            if (controller != null)
                model.ControllerName = controller.Name;

            rt_colors = new Color[2];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 0x36);


            // Each collection is wrapped in its own data source before AddLineGraph, so a point
            // added to rtgraph_col1 appears on the first line and one added to rtgraph_col2 on the
            // second.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("discharge_press"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("discharge_temper"));

            // Start indexes of nine seven-entry blocks in recent_data, one entry per day 0 to 6.
            // In order they are: use flag, first-slot start hour, start minute, finish hour,
            // finish minute, then the second slot's start hour and minute and finish hour and
            // minute. The same layout is repeated in UpdateScheduleCB and
            // schedule_SettingScheduleEvent.
            int base_addr = 0x0087;
            int base_number = 0x0079;
            int base_start = 0x00c2;
            int base_min = 0x0080;
            int base_end = 0x00c9;

            int base_addr2 = 0x00b3;
            int base_end2 = 0x00d0;

            int base_addr3 = 0x00ba;
            int base_end3 = 0x00d7;


            // Two time slots per day, matching the two start/finish pairs passed to AddSchedule
            // below.
            schedule.ScheduleItemNumber = 2;

            // Day i reads entry i of each block. For i = 2 the use flag is recent_data[0x89] and
            // the first start hour is recent_data[0x7B]. A day counts as enabled when its flag is
            // above zero.
            for (int i = 0; i < 7; i++)
            {
                schedule.AddSchedule(i, controller.recent_data[base_addr + i] > 0,
                    controller.recent_data[base_number + i],
                    controller.recent_data[base_start + i],
                    controller.recent_data[base_min + i],
                    controller.recent_data[base_end + i],
                    controller.recent_data[base_addr2 + i], controller.recent_data[base_end2 + i],
                    controller.recent_data[base_addr3 + i], controller.recent_data[base_end3 + i]
                    );
            }

            // Subscribed after the rows exist, so adding rows cannot raise these handlers.
            schedule.SettingScheduleEvent += schedule_SettingScheduleEvent;
            schedule.EnableScheduleEvent += schedule_EnableScheduleEvent;
        }

        /// <summary>
        /// Ignores bUse and opens the unused/used list dialog. It is seeded with the current
        /// schedule-use value at mirror 0x77 and writes to 0x013F.
        /// </summary>
        private void schedule_EnableScheduleEvent(object sender, bool bUse)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("use_schedule"), controller.recent_data[0x77], 0x013f, false, items);
        }

        /// <summary>
        /// Builds a plot source over a live collection. X is the point's time, converted through
        /// dateAxis so it lines up with the date axis; Y is the point's Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Called with each received frame. The model is updated at once. The graph and schedule
        /// work is queued with BeginInvoke on their dispatchers, so it runs later on the UI thread
        /// and reads recent_data as it is at that moment.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            UpdateRealtimeGraph();

            // The schedule refresh is queued only when the schedule control exists.
            if (schedule != null)
            {
                schedule.Dispatcher.BeginInvoke(new UpdateScheduleDelegate(UpdateScheduleCB));
            }
        }

        /// <summary>
        /// Delegate type for queuing UpdateScheduleCB on the schedule's dispatcher.
        /// </summary>
        private delegate void UpdateScheduleDelegate();
        /// <summary>
        /// Pushes the current mirror into the existing seven schedule rows with UpdateSchedule
        /// instead of adding them again. It uses the same nine-block layout as Init.
        /// </summary>
        private void UpdateScheduleCB()
        {
            int base_addr = 0x0087;
            int base_number = 0x0079;
            int base_start = 0x00c2;
            int base_min = 0x0080;
            int base_end = 0x00c9;

            int base_addr2 = 0x00b3;
            int base_end2 = 0x00d0;

            int base_addr3 = 0x00ba;
            int base_end3 = 0x00d7;

            // recent_data[0] and recent_data[1] are passed as the controller's current time.
            // Mirror 0x77 drives the overall schedule-use switch, which is on when above zero.
            schedule.SetCurrentTime(controller.recent_data[0], controller.recent_data[1]);
            schedule.UpdateUseSchedule(controller.recent_data[0x77] > 0);

            for (int i = 0; i < 7; i++)
            {
                schedule.UpdateSchedule(i, controller.recent_data[base_addr + i] > 0,
                    controller.recent_data[base_number + i],
                    controller.recent_data[base_start + i],
                    controller.recent_data[base_min + i],
                    controller.recent_data[base_end + i],
                    controller.recent_data[base_addr2 + i], controller.recent_data[base_end2 + i],
                    controller.recent_data[base_addr3 + i], controller.recent_data[base_end3 + i]
                    );
            }
        }

        /// <summary>
        /// Delegate type for queuing UpdateRealtimeGraphCall on the plotter's dispatcher.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();
        private void UpdateRealtimeGraph()
        {
            // Only queues the work, because the plotted collections must be changed on the
            // plotter's UI thread.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall));
        }

        /// <summary>
        /// Keeps a sliding time window. Points older than RealtimeGraphWidth minutes are dropped
        /// from the front of each series, then one new point stamped now is added to both. Any
        /// exception in this process is caught and the call returns quietly.
        /// </summary>
        private void UpdateRealtimeGraphCall()
        {
            // Taken once, so both new points get the same timestamp.
            DateTime curDate = DateTime.Now;

            try
            {
                // Points are appended in time order, so the oldest is always at index 0. The loop
                // stops at the first point still inside the window. With a width of 10, any point
                // more than 600 seconds old is removed.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem oldest = rtgraph_col1[0];

                    if ((DateTime.Now - oldest.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem oldest = rtgraph_col2[0];

                    if ((DateTime.Now - oldest.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                // Only the first series is checked. Both series always receive their points
                // together, so its last timestamp stands for both.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem latest = rtgraph_col1[rtgraph_col1.Count - 1];

                    // Skips the add when the clock has not moved past the last point. This keeps X
                    // values strictly increasing even if two callbacks run within the same clock
                    // tick.
                    if (curDate <= latest.Date)
                        return;
                }

                // Each series takes its current value from the model that UpdateUI has just
                // refreshed.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = curDate, Rate = model.D_SurroundingPressure });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = curDate, Rate = model.D_DischargeTemp });
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Resets the bound model's values. The graph buffers and schedule rows are left unchanged.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Power toggle. With no controller it shows an error and writes nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Passes the current value at mirror index 49 with write address 0x00F9 (49 + 200).
            SetupChangePowerValue(0x00f9, (ushort)controller.recent_data[49], 1);
        }

        /// <summary>
        /// Edits one day's schedule and writes it back. index selects the day, 0 for Sunday through
        /// 6 for Saturday. The dialog is seeded from the mirror; on OK, three block writes are
        /// sent, each covering all seven days of its blocks.
        /// </summary>
        private void schedule_SettingScheduleEvent(object sender, int index)
        {
            // Same block starts as in Init, named by their meaning. Packets are built from them in
            // this order.
            string dayString = string.Empty;
            int addrUse = 0x0087;
            int addrStart1Hour = 0x0079;
            int addrStart1Min = 0x00c2;
            int addrFin1Hour = 0x0080;
            int addrFin1Min = 0x00c9;
            int addrStart2Hour = 0x00b3;
            int addrStart2Min = 0x00d0;
            int addrFin2Hour = 0x00ba;
            int addrFin2Min = 0x00d7;

            // An index outside 0 to 6 leaves dayString empty, which then appears blank in the
            // dialog and the log text.
            switch (index)
            {
                case 0:
                    dayString = Res2Str("sunday");
                    break;
                case 1:
                    dayString = Res2Str("monday");
                    break;
                case 2:
                    dayString = Res2Str("tuesday");
                    break;
                case 3:
                    dayString = Res2Str("wednesday");
                    break;
                case 4:
                    dayString = Res2Str("thursday");
                    break;
                case 5:
                    dayString = Res2Str("friday");
                    break;
                case 6:
                    dayString = Res2Str("saturday");
                    break;
            }

            XProtocol.SetupWindows.SettingWeekScheduleWnd wnd = new XProtocol.SetupWindows.SettingWeekScheduleWnd();


            // Seeds the dialog with the chosen day's entries. For index 3 the use flag is
            // recent_data[0x8A] and the first finish hour is recent_data[0x83].
            wnd.Update(dayString, controller.recent_data[addrUse + index] > 0, controller.recent_data[addrStart1Hour + index],
                controller.recent_data[addrStart1Min + index],
                controller.recent_data[addrFin1Hour + index],
                controller.recent_data[addrFin1Min + index],
                controller.recent_data[addrStart2Hour + index], controller.recent_data[addrStart2Min + index],
                controller.recent_data[addrFin2Hour + index], controller.recent_data[addrFin2Min + index]
                );

            // Nothing is written unless the dialog returns true; cancel or close leaves the
            // controller untouched.
            if (wnd.ShowDialog() == true)
            {
                int value = 0;
                // First write: first-slot start hours, first-slot finish hours and use flags. That
                // is 21 values covering mirror indexes 0x79 to 0x8D in a row, so it starts at
                // 0x0141 (0x79 + 200).
                ModbusPacket16 packet = new ModbusPacket16();

                packet.Address = 0x0141;

                packet.UnitID = controller.ID;

                // Every day in a block is sent, not just the edited one. Only the entry for the
                // edited day takes the dialog's value; the other six resend their mirror values so
                // they stay as they were.
                for (int i = addrStart1Hour; i < addrStart1Hour + 7; i++)
                {
                    if (i == addrStart1Hour + index)
                    {
                        value = wnd.Start1Hour;
                    }
                    else
                    {
                        value = controller.recent_data[i];
                    }

                    packet.AddValue(value);
                }

                for (int i = addrFin1Hour; i < addrFin1Hour + 7; i++)
                {
                    if (i == addrFin1Hour + index)
                    {
                        value = wnd.Fin1Hour;
                    }
                    else
                    {
                        value = controller.recent_data[i];
                    }

                    packet.AddValue(value);
                }


                // The use flag is sent as 1 or 0, although the view treats any value above zero as
                // enabled.
                for (int i = addrUse; i < addrUse + 7; i++)
                {
                    if (i == addrUse + index)
                    {
                        value = wnd.Use ? 1 : 0;
                    }
                    else
                    {
                        value = controller.recent_data[i];
                    }

                    packet.AddValue(value);
                }

                // A packet is sent only when GetPacket returns data. A null result skips this
                // write and the code goes on to build the next packet.
                byte[] packetData = packet.GetPacket();
                if (packetData != null)
                {
                    SetCommandForController(packetData, packetData.Length);
                }



                // Second write: second-slot start and finish hours. These are 14 values from
                // mirror 0xB3 to 0xC0, written from 0x017B (0xB3 + 200).
                packet = new ModbusPacket16();

                packet.Address = (ushort)0x017B;

                packet.UnitID = controller.ID;

                for (int i = addrStart2Hour; i < addrStart2Hour + 7; i++)
                {
                    if (i == addrStart2Hour + index)
                    {
                        value = wnd.Start2Hour;
                    }
                    else
                    {
                        value = controller.recent_data[i];
                    }

                    packet.AddValue(value);
                }

                for (int i = addrFin2Hour; i < addrFin2Hour + 7; i++)
                {
                    if (i == addrFin2Hour + index)
                    {
                        value = wnd.Fin2Hour;
                    }
                    else
                    {
                        value = controller.recent_data[i];
                    }

                    packet.AddValue(value);
                }

                packetData = packet.GetPacket();
                if (packetData != null)
                {
                    SetCommandForController(packetData, packetData.Length);
                }



                // Third write: all four minute blocks. These are 28 values from mirror 0xC2 to
                // 0xDD, written from 0x018A (0xC2 + 200). The loop order must match that layout.
                packet = new ModbusPacket16();

                packet.Address = (ushort)0x018A;

                packet.UnitID = controller.ID;

                for (int i = addrStart1Min; i < addrStart1Min + 7; i++)
                {
                    if (i == addrStart1Min + index)
                    {
                        value = wnd.Start1Min;
                    }
                    else
                    {
                        value = controller.recent_data[i];
                    }

                    packet.AddValue(value);
                }

                for (int i = addrFin1Min; i < addrFin1Min + 7; i++)
                {
                    if (i == addrFin1Min + index)
                    {
                        value = wnd.Fin1Min;
                    }
                    else
                    {
                        value = controller.recent_data[i];
                    }

                    packet.AddValue(value);
                }

                for (int i = addrStart2Min; i < addrStart2Min + 7; i++)
                {
                    if (i == addrStart2Min + index)
                    {
                        value = wnd.Start2Min;
                    }
                    else
                    {
                        value = controller.recent_data[i];
                    }

                    packet.AddValue(value);
                }

                for (int i = addrFin2Min; i < addrFin2Min + 7; i++)
                {
                    if (i == addrFin2Min + index)
                    {
                        value = wnd.Fin2Min;
                    }
                    else
                    {
                        value = controller.recent_data[i];
                    }

                    packet.AddValue(value);
                }

                packetData = packet.GetPacket();
                if (packetData != null)
                {
                    // The log line shows both slots of the edited day as zero-padded HH:MM ranges,
                    // for example "08:30 ~ 12:00, 13:00 ~ 18:00".
                    string logstr = string.Format("{0} {1} {2}: {3:D2}:{4:D2} ~ {5:D2}:{6:D2}, {7:D2}:{8:D2} ~ {9:D2}:{10:D2}",
                        dayString, Res2Str("schedule"), Res2Str("changed"),
                        wnd.Start1Hour, wnd.Start1Min, wnd.Fin1Hour, wnd.Fin1Min,
                        wnd.Start2Hour, wnd.Start2Min, wnd.Fin2Hour, wnd.Fin2Min);

                    // Only this last packet carries log text. The address given with it is the
                    // edited day's first-slot start-hour register; for index 1 that is 0x7A + 200
                    // = 0x0142.
                    SetCommandForController(packetData, packetData.Length, (ushort)((addrStart1Hour + index) + 200), logstr);
                }
            }
        }

        /// <summary>
        /// Toggles auto (0) or manual (1). The dialog is seeded from mirror 0x9E and writes 0x0166.
        /// </summary>
        private void btnSetupSystemAutoManual_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("auto"));
            items.Add(1, Res2Str("manual"));

            string strTitle = string.Format("{0}/{1}", Res2Str("auto"), Res2Str("manual"));
            // Passes the composed "auto/manual" text as the title instead of the sender, as the
            // load/unload and remote/local handlers below also do.
            SetupControllerListValue(strTitle, controller.recent_data[0x9e], 0x0166, false, items);
        }

        private void btnSetupSystemLoadUnload_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("load"));
            items.Add(1, Res2Str("unload"));

            string strTitle = string.Format("{0}/{1}", Res2Str("load"), Res2Str("unload"));
            SetupControllerListValue(strTitle, controller.recent_data[0x9f], 0x0167, false, items);
        }

        private void btnSetupSystemRemoteLocal_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("remote"));
            items.Add(1, Res2Str("local"));

            string strTitle = string.Format("{0}/{1}", Res2Str("remote"), Res2Str("local"));
            SetupControllerListValue(strTitle, controller.recent_data[0xa0], 0x0168, false, items);
        }

        /// <summary>
        /// Mode A (0) or mode B (1), from mirror 0xA9, written to 0x0171. The title is "A/B"
        /// followed by the mode text.
        /// </summary>
        private void btnSetupSystemABMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("mode_a"));
            items.Add(1, Res2Str("mode_b"));

            string strTitle = string.Format("A/B{0}", Res2Str("mode"));
            SetupControllerListValue(strTitle, controller.recent_data[0xa9], 0x0171, false, items);
        }

        /// <summary>
        /// Mode A unload pressure is written to 0x0100, mirrored at 0x38. Its lower bound comes
        /// from the mode A load value at mirror 0x37, which is written by the next handler at
        /// 0x00FF.
        /// </summary>
        private void btnSetupOPModeAUnloadRun_Click(object sender, RoutedEventArgs e)
        {
            double from = controller.recent_data[0xa3];
            // The load value plus 5 raw steps, scaled by 0.1, gives the minimum. A load value of
            // 70 gives a minimum of 7.5 barg.
            double to = controller.recent_data[0x37] + 5;

            string rangestr = string.Format("{0}: {1:F1}~{2}barg", Res2Str("range"), (to * 0.1), from);

            SetupControllerValue(sender, "barg", 0x0100, 10, rangestr, to * 0.1, from);
        }

        /// <summary>
        /// Mode A load pressure is written to 0x00FF, mirrored at 0x37. Its maximum is the mode A
        /// unload value at mirror 0x38 minus 5 steps; an unload of 80 allows up to 7.5 barg. The
        /// minimum is fixed at 5.0.
        /// </summary>
        private void btnSetupOPModeALoadRun_Click(object sender, RoutedEventArgs e)
        {
            double from = controller.recent_data[0x38] - 5;

            string rangestr = string.Format("{0}: 5.0~{1:F1}barg", Res2Str("range"), (from * 0.1));

            SetupControllerValue(sender, "barg", 0x00ff, 10, rangestr, 5, from * 0.1);
        }

        /// <summary>
        /// Same pairing as mode A, using mode B registers. Unload is written to 0x016E, and its
        /// minimum is the mode B load value at mirror 0xA5 plus 5 steps, scaled by 0.1.
        /// </summary>
        private void btnSetupOPModeBUnloadRun_Click(object sender, RoutedEventArgs e)
        {
            double from = controller.recent_data[0xa3];
            double to = controller.recent_data[0xa5] + 5;

            string rangestr = string.Format("{0}: {1:F1}~{2}barg", Res2Str("range"), (to * 0.1), from);

            SetupControllerValue(sender, "barg", 0x016e, 10, rangestr, to * 0.1, from);
        }

        /// <summary>
        /// Mode B load is written to 0x016D. Its maximum is the mode B unload value at mirror 0xA6
        /// minus 5 steps, scaled by 0.1; the minimum is fixed at 5.0.
        /// </summary>
        private void btnSetupOPModeBLoadRun_Click(object sender, RoutedEventArgs e)
        {
            double from = controller.recent_data[0xa6] - 5;

            string rangestr = string.Format("{0}: 5.0~{1:F1}barg", Res2Str("range"), (from * 0.1));

            SetupControllerValue(sender, "barg", 0x016d, 10, rangestr, 5, from * 0.1);
        }

        /// <summary>
        /// The list order here is manual = 0 and auto = 1, the reverse of the system auto/manual
        /// handler. The value is read from 0xAA and written to 0x0172.
        /// </summary>
        private void btnSetupOPInverterComp_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[0xaa], 0x0172, false, items);
        }

        /// <summary>
        /// Temperatures use a scale of 10 with a 0 to 120 ℃ range. Fan run is written to 0x0102 and
        /// fan stop to 0x0103.
        /// </summary>
        private void btnSetupOPCoolingFanRunTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.0~120.0", "℃");

            SetupControllerValue(sender, "℃", 0x0102, 10, range, 0, 120);
        }

        private void btnSetupOPCoolingFanStopTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.0~120.0", "℃");

            SetupControllerValue(sender, "℃", 0x0103, 10, range, 0, 120);
        }

        /// <summary>
        /// Delay settings with an extra "unused" choice. Raw value 0 is passed as the value that
        /// means unused. The last argument says whether the current mirror value (here 0x3C)
        /// already equals it.
        /// </summary>
        private void btnSetupOPAutoStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("minute"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 0x0104, 1, range, 1, 250,
                false, 0, Res2Str("unused"), controller.recent_data[0x3c] == 0);
        }

        private void btnSetupOPManualStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0105, 1, range, 1, 250,
                false, 0, Res2Str("unused"), controller.recent_data[0x3d] == 0);
        }

        private void btnSetupOPLoadOPStartDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0109, 1, range, 1, 250,
                false, 0, Res2Str("unused"), controller.recent_data[0x41] == 0);
        }

        /// <summary>
        /// Same 0-means-unused pattern for the parameter delays, each read at its write address
        /// minus 200. These pass true where the operation delays above pass false.
        /// </summary>
        private void btnSetupParamOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x00fd, 1, range, 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[0x35] == 0);
        }

        private void btnSetupParamCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0106, 1, range, 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[0x3e] == 0);
        }

        private void btnSetupParamCoolingFanDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0107, 1, range, 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[0x3f] == 0);
        }

        /// <summary>
        /// Star-delta switching time uses a scale of 10, so the dialog range is 0.1 to 30.0
        /// seconds. Raw 0 still means unused.
        /// </summary>
        private void btnSetupParamYDSwitchingTime_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~30.0", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0108, 10, range, 0.1, 30, true,
                0, Res2Str("unused"), controller.recent_data[0x40] == 0);
        }

        private void btnSetupParamCompRestart_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x016f, 1, range, 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[0xa7] == 0);
        }

        private void btnSetupParamB_SVRestart_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x010a, 1, range, 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[0x42] == 0);
        }

        /// <summary>
        /// Operation mode is YD (0) or inverter (1), from mirror 0x43, written to 0x010B.
        /// </summary>
        private void btnSetupOSOPMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("yd_op"));
            items.Add(1, Res2Str("inverter"));

            SetupControllerListValue(sender, controller.recent_data[0x43], 0x010b, true, items);
        }

        private void btnSetupOSRemoteInputMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("self_holding"));
            items.Add(1, Res2Str("push"));

            SetupControllerListValue(sender, controller.recent_data[0xa2], 0x016a, true, items);
        }


        /// <summary>
        /// Flips one contact-type bit in a shared bit register. It refuses while the controller is
        /// running. It then confirms with the user and asks SetupBitControl to write the opposite
        /// state of the bit selected by mask.
        /// </summary>
        private void ChangeContactItem(string name, ushort address, int recent_value_index, ushort mask)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Reads the bits from the mirror of the register being written. The callers pass 0x50
            // for address 0x0118 (0x50 + 200).
            ushort recent_value = (ushort)controller.recent_data[recent_value_index];
            string mstrMsg = string.Empty;
            // A set bit is shown as "N.O" and a clear bit as "N.C". If mirror 0x50 is 0x28 and the
            // mask is 32, the bit is set, so the prompt shows N.O and false is passed below.
            bool no_contact = (recent_value & mask) > 0;

            if (no_contact)
                mstrMsg = string.Format(Res2Str("try_change_value_formatted"), name, "N.O");
            else
                mstrMsg = string.Format(Res2Str("try_change_value_formatted"), name, "N.C");

            if (MessageBox.Show(mstrMsg, Res2Str("check"), MessageBoxButton.YesNo, MessageBoxImage.Question)
                 == MessageBoxResult.Yes)
            {
                // The new state is the negation of the current bit. Answering No leaves the
                // register unchanged.
                SetupBitControl(name, address, mask, !no_contact, "N.O", "N.C", true);
            }
        }

        /// <summary>
        /// The three contact items share register 0x0118 and differ only in mask: 0x8, 32 (0x20)
        /// and 128 (0x80).
        /// </summary>
        private void btnSetupOSB_SVOutput_Click(object sender, RoutedEventArgs e)
        {
            ChangeContactItem(Res2Str("b_sv_output"), 0x0118, 0x50, 0x8);
        }

        private void btnSetupOSTFault_Click(object sender, RoutedEventArgs e)
        {
            ChangeContactItem("T.FAULT", 0x0118, 0x50, 32);
        }

        private void btnSetupOSLoad_Click(object sender, RoutedEventArgs e)
        {
            ChangeContactItem("LOAD", 0x0118, 0x50, 128);
        }

        /// <summary>
        /// Analog output 1 signal type: unused, 4~20 mA, 1~5 V or 0~10 V. Read from 0x8E, written
        /// to 0x0156. AO2 below uses 0x8F and 0x0157.
        /// </summary>
        private void btnSetupOSAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "4~20㎃");
            items.Add(2, "1~5V");
            items.Add(3, "0~10V");

            SetupControllerListValue(sender, controller.recent_data[0x8e], 0x0156, true, items);
        }

        private void btnSetupOSAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "4~20㎃");
            items.Add(2, "1~5V");
            items.Add(3, "0~10V");

            SetupControllerListValue(sender, controller.recent_data[0x8f], 0x0157, true, items);
        }

        /// <summary>
        /// Output calibration in whole percent, −20 to 20. There is no unused option, so
        /// ParameterSetupControllerValue is used.
        /// </summary>
        private void btnSetupOSAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-20~20", "%");

            ParameterSetupControllerValue(sender, "%", 0x0158, 1, range, -20, 20);
        }

        private void btnSetupOSAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-20~20", "%");

            ParameterSetupControllerValue(sender, "%", 0x0159, 1, range, -20, 20);
        }

        /// <summary>
        /// Inverter pressure sampling cycle uses a scale of 10 (0.1 to 25.0 s), with raw 0 meaning
        /// unused.
        /// </summary>
        private void btnSetupInverterPressMeasureCycle_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~25.0", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0173, 10, range, 0.1, 25, true,
                0, Res2Str("unused"), controller.recent_data[0xab] == 0);
        }

        private void btnSetupInverterChangeAmount_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~100", "%");

            SetupControllerValue_SingleMatchedValue(sender, "%", 0x0174, 1, range, 1, 100, true,
                0, Res2Str("unused"), controller.recent_data[0xac] == 0);
        }

        /// <summary>
        /// Fixed operating output is written to 0x0176. Its bounds are the live values at mirror
        /// 0xB0 and 0xAF, which are the minimum-run (0x0178) and maximum-run (0x0177) settings
        /// written below.
        /// </summary>
        private void btnSetupInverterFixOP_Click(object sender, RoutedEventArgs e)
        {
            int to = controller.recent_data[0xb0];
            int from = controller.recent_data[0xaf];
            string range = Range2Str(string.Format("{0}!{1}", to, from), "%");

            ParameterSetupControllerValue(sender, "%", 0x0176, 1, range, to, from);
        }

        private void btnSetupInverterRestartRetain_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0175, 1, range, 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[0xad] == 0);
        }

        /// <summary>
        /// Scale 10 turns the 0.1 to 10.0 barg dialog range into raw tenths.
        /// </summary>
        private void btnSetupInverterBSVDev_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~10.0", "barg");

            ParameterSetupControllerValue(sender, "barg", 0x0189, 10, range, 0.1, 10);
        }

        /// <summary>
        /// Max and min run percentages (0x0177 and 0x0178) also serve as the bounds of the fixed
        /// operating output above.
        /// </summary>
        private void btnSetupInverterMaxRun_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");

            ParameterSetupControllerValue(sender, "%", 0x0177, 1, range, 0, 100);
        }

        private void btnSetupInverterMinRun_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");

            ParameterSetupControllerValue(sender, "%", 0x0178, 1, range, 0, 100);
        }

        /// <summary>
        /// Max and min speeds are whole RPM from 0 to 3600, at 0x0179 and 0x017A.
        /// </summary>
        private void btnSetupInverterMaxRPM_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~3600", "RPM");

            ParameterSetupControllerValue(sender, "RPM", 0x0179, 1, range, 0, 3600);
        }

        private void btnSetupInverterMinRPM_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~3600", "RPM");

            ParameterSetupControllerValue(sender, "RPM", 0x017a, 1, range, 0, 3600);
        }

        /// <summary>
        /// Alarm delays: some use a scale of 10 (0.1 to 25.0 s), others whole seconds (1 to 250).
        /// All treat raw 0 as unused, checked against the mirror at write address minus 200.
        /// </summary>
        private void btnSetupAlarmEmergencyStop_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~25.0", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0119, 10, range, 0.1, 25, true,
                0, Res2Str("unused"), controller.recent_data[0x51] == 0);
        }

        private void btnSetupAlarmWaterFlowSW_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x011a, 1, range, 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[0x52] == 0);
        }

        private void btnSetupAlarmCompEOCR_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~25.0", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x011b, 10, range, 0.1, 25, true,
                0, Res2Str("unused"), controller.recent_data[0x53] == 0);
        }

        private void btnSetupAlarmCoolingFanEOCR_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~25.0", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x011c, 10, range, 0.1, 25, true,
                0, Res2Str("unused"), controller.recent_data[0x54] == 0);
        }

        private void btnSetupAlarmOverheatTrip_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~25.0", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x011d, 10, range, 0.1, 25, true,
                0, Res2Str("unused"), controller.recent_data[0x55] == 0);
        }

        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.1~25.0", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x011e, 10, range, 0.1, 25, true,
                0, Res2Str("unused"), controller.recent_data[0x56] == 0);
        }

        private void btnSetupAlarmGLoad_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0120, 1, range, 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[0x58] == 0);
        }

        private void btnSetupAlarmGSelect_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0121, 1, range, 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[0x59] == 0);
        }

        private void btnSetupAlarmDP_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0122, 1, range, 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[0x5a] == 0);
        }

        private void btnSetupAlarmExternal_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0x0123, 1, range, 1, 250, true,
                0, Res2Str("unused"), controller.recent_data[0x5b] == 0);
        }

        /// <summary>
        /// Discharge temperature limits use a scale of 10 and have no unused option. The upper
        /// limit allows 90 to 110 ℃ and the overheat limit 90 to 130 ℃.
        /// </summary>
        private void btnSetupAlarmDischargeTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("90.0~110.0", "℃");

            ParameterSetupControllerValue(sender, "℃", 0x0128, 10, range, 90, 110);
        }

        private void btnSetupAlarmDischargeOverheat_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("90.0~130.0", "℃");

            ParameterSetupControllerValue(sender, "℃", 0x0129, 10, range, 90, 130);
        }

        /// <summary>
        /// Raw 0 here is 0 barg, inside the −1.0 to 20.0 range, so −11 is used as the unused value
        /// instead.
        /// </summary>
        private void btnSetupAlarmOilPressLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-1.0~20.0", "barg");

            SetupControllerValue_SingleMatchedValue(sender, "barg", 0x012a, 10, range, -1, 20, true, -11,
                Res2Str("unused"), controller.recent_data[0x62] == -11);
        }

        private void btnSetupAlarmOilPressUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-1.0~20.0", "barg");

            SetupControllerValue_SingleMatchedValue(sender, "barg", 0x012b, 10, range, -1, 20, true, -11,
                Res2Str("unused"), controller.recent_data[0x63] == -11);
        }

        /// <summary>
        /// Oil temperature limits mark unused with raw −1, because 0 ℃ is a valid setting in the 0
        /// to 130 range.
        /// </summary>
        private void btnSetupAlarmOilTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.0~130.0", "℃");

            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x012c, 10, range, 0, 130, true, -1,
                Res2Str("unused"), controller.recent_data[0x64] == -1);
        }

        private void btnSetupAlarmOilTempUpperLimitRecovery_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.0~130.0", "℃");

            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x012d, 10, range, 0, 130, true, -1,
                Res2Str("unused"), controller.recent_data[0x65] == -1);
        }

        private void btnSetupAlarmOilTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.0~130.0", "℃");

            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x012e, 10, range, 0, 130, true, -1,
                Res2Str("unused"), controller.recent_data[0x66] == -1);
        }

        private void btnSetupAlarmOilTempLowerLimitRecovery_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.0~130.0", "℃");

            SetupControllerValue_SingleMatchedValue(sender, "℃", 0x012f, 10, range, 0, 130, true, -1,
                Res2Str("unused"), controller.recent_data[0x67] == -1);
        }

        /// <summary>
        /// Replacement intervals use the "time" unit from 1 to 20000, with 0 meaning unused. Each
        /// is read at its write address minus 200.
        /// </summary>
        private void btnSetupAlarmAirFilterExchange_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~20000", Res2Str("time"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("time"), 0x0124, 1, range, 1, 20000, true,
                0, Res2Str("unused"), controller.recent_data[0x5c] == 0);
        }

        private void btnSetupAlarmSeparatorExchange_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~20000", Res2Str("time"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("time"), 0x0125, 1, range, 1, 20000, true,
                0, Res2Str("unused"), controller.recent_data[0x5d] == 0);
        }

        private void btnSetupAlarmOilFilterExchange_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~20000", Res2Str("time"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("time"), 0x0126, 1, range, 1, 20000, true,
                0, Res2Str("unused"), controller.recent_data[0x5e] == 0);
        }

        private void btnSetupAlarmLubricantExchange_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~20000", Res2Str("time"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("time"), 0x0127, 1, range, 1, 20000, true,
                0, Res2Str("unused"), controller.recent_data[0x5f] == 0);
        }
        /// <summary>
        /// Motor grease follows the same pattern, at 0x0170 with mirror 0xA8.
        /// </summary>
        private void btnSetupAlarmMotorGreaseExchange_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~20000", Res2Str("time"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("time"), 0x0170, 1, range, 1, 20000, true,
                0, Res2Str("unused"), controller.recent_data[0xa8] == 0);
        }

        /// <summary>
        /// Sensor input type uses the same four choices as the analog outputs. Discharge pressure
        /// is read from 0x95 and written to 0x015D.
        /// </summary>
        private void btnSetupSensorDischargePressure_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, "4~20㎃");
            items.Add(2, "1~5V");
            items.Add(3, "0~10V");

            SetupControllerListValue(sender, controller.recent_data[0x95], 0x015d, true, items);
        }

        private void btnSetupSensorOilPressure_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "4~20㎃");
            items.Add(2, "1~5V");
            items.Add(3, "0~10V");

            SetupControllerListValue(sender, controller.recent_data[0x96], 0x015e, true, items);
        }

        /// <summary>
        /// Temperature sensors are only on/off. Oil temperature uses 0x93 → 0x015B and surrounding
        /// temperature 0x94 → 0x015C.
        /// </summary>
        private void btnSetupSensorOilTemp_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[0x93], 0x015b, true, items);
        }

        private void btnSetupSensorSurroundingTemp_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[0x94], 0x015c, true, items);
        }

        /// <summary>
        /// Pressure sensor span ends in whole barg from −1 to 35, at 0x016B and 0x016C.
        /// </summary>
        private void btnSetupSensorPressMax_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-1~35", "barg");

            ParameterSetupControllerValue(sender, "barg", 0x016b, 1, range, -1, 35);
        }

        private void btnSetupSensorPressMin_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-1~35", "barg");

            ParameterSetupControllerValue(sender, "barg", 0x016c, 1, range, -1, 35);
        }

        /// <summary>
        /// Calibration offsets use a scale of 10. Pressure is limited to −10.0 to 10.0 barg and
        /// temperature to −20.0 to 20.0 ℃.
        /// </summary>
        private void btnSetupSensorDischargePressCal_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-10.0~10.0", "barg");

            ParameterSetupControllerValue(sender, "barg", 0x0163, 10, range, -10, 10);
        }

        private void btnSetupSensorOilPressCal_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-10.0~10.0", "barg");

            ParameterSetupControllerValue(sender, "barg", 0x0164, 10, range, -10, 10);
        }

        private void btnSetupSensorDischargeTempCal_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-20.0~20.0", "℃");

            ParameterSetupControllerValue(sender, "℃", 0x0160, 10, range, -20, 20);
        }

        private void btnSetupSensorOilTempCal_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-20.0~20.0", "℃");

            ParameterSetupControllerValue(sender, "℃", 0x0161, 10, range, -20, 20);
        }

        private void btnSetupSensorSurroundingTempCal_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-20.0~20.0", "℃");

            ParameterSetupControllerValue(sender, "℃", 0x0162, 10, range, -20, 20);
        }

        /// <summary>
        /// Fan control source: PT (0), NTC (1) or dual (2). Read from 0xDE and written to 0x01A6.
        /// </summary>
        private void btnSetupSensorCoolingFanControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("pt_sensor"));
            items.Add(1, Res2Str("ntc_sensor"));
            items.Add(2, Res2Str("dual_sensor"));

            SetupControllerListValue(sender, controller.recent_data[0xde], 0x01a6, true, items);
        }
    }
}
