using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using Common;
using Util;
using Util.Update;
using XControls;
using XProtocol;
using XProtocol.Schedule;

namespace HVACMonitor
{
    /// <summary>
    /// The program's main window: reads the converter and controller setup (DeviceInfo.xml beside
    /// the program), polls each controller with its protocol handler's frames, lists each
    /// controller's status item and its floor-plan panel, opens its detail view on a double click and
    /// runs the controllers' schedules.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly Dictionary<ushort, ConverterBase> converters = new Dictionary<ushort, ConverterBase>();
        private readonly Dictionary<Controller, ControllerItem> items = new Dictionary<Controller, ControllerItem>();
        private readonly XProtocolManager manager = XProtocolManager.Instance();
        private DateTime lastSummaryTime = DateTime.Now;
        private readonly Dictionary<Controller, ControllerSchedule> schedules = new Dictionary<Controller, ControllerSchedule>();
        private bool useSchedule = false;

        public MainWindow()
        {
            InitializeComponent();
            manager.Owner = this;
            JoinSchedule();

            manager.onSetValueForControllerHandler += SetValue;
            manager.onSetValueForControllerNonMovePollingPointerHandler += SetValue;
            manager.onSetCommandForControllerHandler += SetCommand;
            manager.onSetCommandForControllerNonMovePollingPointerHandler += SetCommand;
            manager.onInsertControllingDataHandler += (converter_id, controller_id, tagAddress, comment) =>
                Logging.PrintLog(string.Format("Controlling {0}-{1} [{2}]: {3}", converter_id, controller_id, tagAddress, comment));
            manager.onSetupChangeAdditionalInfoHandler += (controller, key) =>
            {
                new DeviceInfo().SaveALLDeviceInfo(converters);
                return true;
            };

            DeviceInfo deviceInfo = new DeviceInfo();
            deviceInfo.RestoreConverterBaseEvent += converter =>
            {
                converters[converter.ID] = converter;
                converter.CheckControllerRecvData = CheckRecvData;
                converter.OnRecvControllerData += Converter_OnRecvControllerData;
                converter.OnNoReplyController += Converter_OnNoReplyController;
                return converter;
            };
            deviceInfo.RestoreControllerEvent += (converter_id, controller_id, name, protocolKey, remark, start_tag_address, end_tag_address, bSMSSend) =>
            {
                Controller controller = new Controller
                {
                    ID = controller_id,
                    Name = name,
                    ProtocolKey = protocolKey,
                    Remark = remark,
                    ConverterID = converter_id,
                    StartTagAddress = start_tag_address,
                    EndTagAddress = end_tag_address,
                    IsSMSSend = bSMSSend
                };
                ConverterBase converter = converters[converter_id];
                converter.AddController(controller);

                int count = manager.GetPollingDataCount(protocolKey);
                for (int i = 0; i < count; i++)
                    converter.AddPollingData(manager.GetPollingData(protocolKey, controller_id, i));
                // A handler that builds no polling frames reads the controller's tag range in one reply.
                if (count <= 0)
                    converter.AddPollingData(ConverterBase.MakeReadHoldingRegisters(controller_id, start_tag_address, (ushort)(end_tag_address - start_tag_address + 1)));

                ControllerItem item = manager.GetControllerItem(controller);
                items[controller] = item;
                ControllerList.Items.Add(item);
                return controller;
            };
            deviceInfo.RestoreDeviceInfo();
            RestoreSchedules();

            foreach (ConverterBase converter in converters.Values)
                converter.Start();

            Closed += (sender, e) =>
            {
                foreach (ConverterBase converter in converters.Values)
                    converter.Stop();
            };

            CheckUpdate();
        }

        private bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (manager.GetPollingDataCount(controller.ProtocolKey) > 0)
                return manager.CheckControllerRecvData(controller, packet, length);

            controller.ClearDataBuffer();
            controller.BufferingData(packet, 0, length - 2);
            return true;
        }

        private void Converter_OnRecvControllerData(object sender, RecvControllerDataEventArgs e)
        {
            Controller controller = e.mController;
            // The reply completed the controller's data when the converter emptied its buffer.
            if (controller.DataBufferingCount != 0 || controller.byte_recent_data == null)
                return;

            byte[] data = controller.byte_recent_data;
            Dictionary<int, string> warnings = new Dictionary<int, string>();
            if (manager.CheckControllerIsWarning(controller, data) && manager.CheckWarningData(controller, data, warnings) > 0)
                foreach (string warning in warnings.Values)
                    Logging.PrintLog(string.Format("Warning {0}: {1}", controller.Name, warning));

            manager.TrendDataLogging(controller);
            if ((DateTime.Now - lastSummaryTime).TotalSeconds >= manager.DataSavingCycle)
            {
                lastSummaryTime = DateTime.Now;
                foreach (Controller each in items.Keys)
                    LogTrendSummary(manager.SummaryTrendData(each));
            }

            Dispatcher.BeginInvoke(new Action(() =>
            {
                manager.UpdateUIForControllerItem(items[controller], controller, data);
                XProtocol.FPContainer.FloorPlanPanel panel = FloorPlan.FindPanelOnPlate(controller.ConverterID, controller.ID);
                if (panel != null)
                    manager.UpdateFloorPlanPanel(panel, controller, data);
            }));
        }

        private void Converter_OnNoReplyController(object sender, NoReplyControllerEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() => manager.NoReplyForControllerItem(items[e.mController], e.mController)));
        }

        private static void LogTrendSummary(TrendLogItems summary)
        {
            if (summary == null)
                return;
            foreach (TrendLogItem trend in summary._trends)
                Logging.PrintLog(string.Format("Trend {0} [{1}]: max {2} avg {3} min {4}", summary._controller.Name, trend._tagAddress, trend._max, trend._avg, trend._min));
        }

        private bool SetValue(ushort converter_id, byte controller_id, ushort address, double value)
        {
            ushort register = value >= 0 ? Convert.ToUInt16(value) : unchecked((ushort)Convert.ToInt16(value));
            return SetCommand(converter_id, controller_id, ConverterBase.MakeWriteSingleRegister(controller_id, address, register), 8);
        }

        private bool SetCommand(ushort converter_id, byte controller_id, byte[] packet, int packet_length)
        {
            if (!converters.TryGetValue(converter_id, out ConverterBase converter))
                return false;
            byte[] command = new byte[packet_length];
            Array.Copy(packet, command, packet_length);
            converter.SendCommand(command);
            return true;
        }

        private void ControllerList_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Controller controller = SelectedController();
            if (controller != null)
                ShowDetailView(controller);
        }

        private Controller SelectedController()
        {
            foreach (KeyValuePair<Controller, ControllerItem> pair in items)
                if (pair.Value == ControllerList.SelectedItem)
                    return pair.Key;
            return null;
        }

        private void ShowDetailView(Controller controller)
        {
            new Window { Owner = this, Title = controller.Name, Content = manager.GetDetailView(controller) }.Show();
        }

        private void AddToFloorPlan_Click(object sender, RoutedEventArgs e)
        {
            Controller controller = SelectedController();
            if (controller == null)
                return;
            try
            {
                // The panel key is the controller's protocol key; the panel goes on the floor plan shown.
                FloorPlan.AddPanel(controller.ConverterID, controller.ID, controller.Name, controller.ProtocolKey, 10, 10);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void FloorPlan_OnDoubleClickPanel(object sender, EventArgs e)
        {
            XProtocol.FPContainer.FloorPlanPanel panel = (XProtocol.FPContainer.FloorPlanPanel)sender;
            foreach (Controller controller in items.Keys)
                if (controller.ConverterID == panel.ConverterID && controller.ID == panel.ControllerID)
                    ShowDetailView(controller);
        }

        /// <summary>
        /// The schedules are kept per controller (the day dialog holds four steps) and saved on each
        /// change; every minute each one starts or stops its controller through its handler, and
        /// when the month changes each one's reservation becomes its plan.
        /// </summary>
        private void JoinSchedule()
        {
            Schedule.GetControllerSchedule = controller =>
                controller != null && schedules.TryGetValue(controller, out ControllerSchedule schedule) ? schedule : null;
            Schedule.AddControllerSchedule = controller => schedules[controller] = new ControllerSchedule(4, controller);
            Schedule.ToggleUsingSchedule = bUse =>
            {
                useSchedule = bUse;
                SaveSchedules();
            };
            Schedule.ToggleUsingControllerSchedule = (controller, bUse) =>
            {
                if (controller != null)
                    (Schedule.GetControllerSchedule(controller) ?? Schedule.AddControllerSchedule(controller)).Enable = bUse;
                SaveSchedules();
            };
            Schedule.OnChangeSetting += json =>
            {
                Logging.PrintLog("Schedule changed: " + json.ToString(Newtonsoft.Json.Formatting.None));
                SaveSchedules();
            };

            DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromMinutes(1) };
            timer.Tick += (sender, e) =>
            {
                if (DateTime.Now.ToString("yyyy-MM") != scheduleMonth)
                {
                    scheduleMonth = DateTime.Now.ToString("yyyy-MM");
                    foreach (ControllerSchedule schedule in schedules.Values)
                        schedule.SetMainFromReservation();
                }
                if (useSchedule)
                    foreach (ControllerSchedule schedule in schedules.Values)
                        schedule.Check((controller, bRun) => manager.RunControl(controller, bRun));
                // Check ends forced starts and stops as their steps pass: those are kept too.
                SaveSchedules();
            };
            timer.Start();
        }

        /// <summary>
        /// The schedules file beside the program: whether schedules are in use, the month their
        /// plans are for, and each controller's schedule as ControllerSchedule.ToJObject writes it.
        /// </summary>
        private static readonly string scheduleFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(MainWindow).Assembly.Location), "Schedule.json");
        private string scheduleMonth = DateTime.Now.ToString("yyyy-MM");
        private string savedSchedules = null;

        private void SaveSchedules()
        {
            Newtonsoft.Json.Linq.JArray list = new Newtonsoft.Json.Linq.JArray();
            foreach (ControllerSchedule schedule in schedules.Values)
                list.Add(schedule.ToJObject());
            string text = new Newtonsoft.Json.Linq.JObject { { "use", useSchedule }, { "month", scheduleMonth }, { "schedules", list } }.ToString();
            if (text != savedSchedules)
                System.IO.File.WriteAllText(scheduleFile, savedSchedules = text);
        }

        /// <summary>
        /// Runs after the controllers are read from DeviceInfo.xml: they fill the schedule's own
        /// list (choosing one there loads its calendar), and the saved schedules are given back to
        /// them by converter id and controller id. A month that passed while the program was off
        /// is caught up by the next minute's check.
        /// </summary>
        private void RestoreSchedules()
        {
            System.Windows.Controls.ListBox list = ScheduleList();
            list.DisplayMemberPath = "Name";
            foreach (Controller controller in items.Keys)
                list.Items.Add(controller);

            if (!System.IO.File.Exists(scheduleFile))
                return;
            Newtonsoft.Json.Linq.JObject saved = Newtonsoft.Json.Linq.JObject.Parse(System.IO.File.ReadAllText(scheduleFile));
            useSchedule = (bool)saved["use"];
            Schedule.UseSchedule(useSchedule);
            scheduleMonth = (string)saved["month"];
            foreach (Newtonsoft.Json.Linq.JObject each in (Newtonsoft.Json.Linq.JArray)saved["schedules"])
                foreach (Controller controller in items.Keys)
                    if (controller.ConverterID == (ushort)each["converter"] && controller.ID == (byte)each["controller"])
                        schedules[controller] = new ControllerSchedule(4, controller)
                        {
                            Enable = (bool)each["enable"],
                            Main = Monthly.JObjectToMonthly((Newtonsoft.Json.Linq.JArray)each["main"]),
                            Reserved = Monthly.JObjectToMonthly((Newtonsoft.Json.Linq.JArray)each["reserved"]),
                            // The day dialog sets the controller's forced flags with the schedule's.
                            ForceStart = controller.ScheduleForcedON = (bool)each["forcestart"],
                            ForceStop = controller.ScheduleForcedOFF = (bool)each["forcestop"]
                        };
        }

        /// <summary>
        /// The schedule's own controller list (the ListBox its XAML leaves unnamed).
        /// </summary>
        private System.Windows.Controls.ListBox ScheduleList()
        {
            foreach (object child in ((System.Windows.Controls.Grid)Schedule.Content).Children)
                if (child is System.Windows.Controls.ListBox list)
                    return list;
            return null;
        }

        private void ControllerList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            Controller controller = SelectedController();
            if (controller != null)
            {
                Schedule.Init(controller);
                // Selected in the schedule's own list too, which loads its calendar of this month.
                ScheduleList().SelectedItem = controller;
            }
        }

        private void CheckUpdate()
        {
            string address = (string)Application.Current.FindResource("UpdateAddress");
            if (string.IsNullOrEmpty(address))
                return;
            UpdateChecker checker = UpdateChecker.Create("App", "HVACMonitor", (string)Application.Current.FindResource("Version"), (int)Application.Current.FindResource("VersionCode"));
            checker.OnMessage += Logging.PrintLog;
            if (checker.Check(address))
                checker.Update();
        }
    }
}
