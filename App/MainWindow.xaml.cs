using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using Common;
using OfficeOpenXml;
using Util;
using Util.Update;
using XControls;
using XProtocol;
using XProtocol.ProcessProtocol;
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
            // Only a read reply (function 3 or 4) carries data; the echo of a write goes no further.
            if (e.mPacket[1] != (byte)Controller.ModbusDefine.FunctionCode.ReadHoldingRegisters
                && e.mPacket[1] != (byte)Controller.ModbusDefine.FunctionCode.ReadInputRegisters)
                return;
            // The reply completed the controller's data when the converter emptied its buffer.
            if (controller.DataBufferingCount != 0 || controller.byte_recent_data == null)
                return;

            byte[] data = controller.byte_recent_data;
            controller.IsRunning = manager.CheckControllerIsRunning(controller, data);
            controller.IsWarning = manager.CheckControllerIsWarning(controller, data);
            Dictionary<int, string> warnings = new Dictionary<int, string>();
            if (controller.IsWarning && manager.CheckWarningData(controller, data, warnings) > 0)
                foreach (string warning in warnings.Values)
                    Logging.PrintLog(string.Format("Warning {0}: {1}", controller.Name, warning));

            manager.TrendDataLogging(controller);
            if ((DateTime.Now - lastSummaryTime).TotalMinutes >= manager.DataSavingCycle)
            {
                lastSummaryTime = DateTime.Now;
                foreach (Controller each in items.Keys)
                {
                    TrendLogItems summary = manager.SummaryTrendData(each);
                    LogTrendSummary(summary);
                    FileDailyLog(summary);
                }
            }

            Dispatcher.BeginInvoke(new Action(() =>
            {
                UpdateDetailViews(controller, data);
                manager.UpdateUIForControllerItem(items[controller], controller, data);
                XProtocol.FPContainer.FloorPlanPanel panel = FloorPlan.FindPanelOnPlate(controller.ConverterID, controller.ID);
                if (panel != null)
                    manager.UpdateFloorPlanPanel(panel, controller, data);
            }));
        }

        private void Converter_OnNoReplyController(object sender, NoReplyControllerEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                manager.NoReplyForControllerItem(items[e.mController], e.mController);
                // The handler clears the item's values only; the converter has already marked the
                // controller not connected.
                items[e.mController].IsConnected = false;
                foreach (KeyValuePair<XProtocol.DetailView.BaseDetailView, Controller> pair in detailViews)
                    if (pair.Value == e.mController)
                        pair.Key.InitializeUI();
            }));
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
            XProtocol.DetailView.BaseDetailView view = manager.GetDetailView(controller);
            Window window = new Window { Owner = this, Title = controller.Name, Content = view };
            detailViews[view] = controller;
            window.Closed += (sender, e) => detailViews.Remove(view);
            window.Show();
            if (controller.IsConnected && controller.byte_recent_data.Length > 0)
                UpdateDetailViews(controller, controller.byte_recent_data);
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
        /// Runs after the controllers are read from DeviceInfo.xml: they are the schedule model's
        /// Controllers, which its own list shows (choosing one there loads its calendar), none of
        /// them current yet, and the saved schedules are given back to them by converter id and
        /// controller id. A month that passed while the program was off is caught up by the next
        /// minute's check.
        /// </summary>
        private void RestoreSchedules()
        {
            Schedule.Model.Controllers = new System.Windows.Data.ListCollectionView(new List<Controller>(items.Keys));
            Schedule.Model.Controllers.MoveCurrentToPosition(-1);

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

        private void ControllerList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            Controller controller = SelectedController();
            if (controller != null)
            {
                Schedule.Init(controller);
                // Made current in the schedule's own list too, which loads its calendar of this month.
                Schedule.Model.Controllers.MoveCurrentTo(controller);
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

        /// <summary>
        /// The open detail views, each with its controller, until its window closes (used on the
        /// UI thread only).
        /// </summary>
        private readonly Dictionary<XProtocol.DetailView.BaseDetailView, Controller> detailViews = new Dictionary<XProtocol.DetailView.BaseDetailView, Controller>();

        private void UpdateDetailViews(Controller controller, byte[] data)
        {
            foreach (KeyValuePair<XProtocol.DetailView.BaseDetailView, Controller> pair in detailViews)
            {
                if (pair.Value == controller)
                    pair.Key.UpdateUI(data);
            }
        }

        /// <summary>
        /// Each controller's log for the daily report, kept while the program runs: for each trend
        /// address, one record per DailyReportSavingPeriod minutes of dailyLogDate. Locked, as
        /// the converters file into it and the report menu reads it.
        /// </summary>
        private readonly Dictionary<Controller, Dictionary<ushort, LogValue[]>> dailyLogs = new Dictionary<Controller, Dictionary<ushort, LogValue[]>>();
        private DateTime dailyLogDate = DateTime.Today;

        /// <summary>
        /// Files a summary's trends in its controller's log at the record of this time of day; a
        /// new day starts new logs.
        /// </summary>
        private void FileDailyLog(TrendLogItems summary)
        {
            if (summary == null)
                return;
            DateTime now = DateTime.Now;
            int record = (now.Hour * 60 + now.Minute) / manager.DailyReportSavingPeriod;
            lock (dailyLogs)
            {
                if (now.Date != dailyLogDate)
                {
                    dailyLogs.Clear();
                    dailyLogDate = now.Date;
                }
                if (!dailyLogs.TryGetValue(summary._controller, out Dictionary<ushort, LogValue[]> log))
                    dailyLogs[summary._controller] = log = new Dictionary<ushort, LogValue[]>();
                foreach (TrendLogItem trend in summary._trends)
                {
                    if (!log.TryGetValue(trend._tagAddress, out LogValue[] values))
                        log[trend._tagAddress] = values = new LogValue[BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT];
                    values[record] = new LogValue { guide = trend._guide, avg = trend._avg, bSet = true };
                }
            }
        }

        /// <summary>
        /// The controller's log (called under the dailyLogs lock); a controller with no records
        /// yet gets an empty one, which the handlers draw as blank records.
        /// </summary>
        private Dictionary<ushort, LogValue[]> DailyLog(Controller controller)
        {
            return dailyLogs.TryGetValue(controller, out Dictionary<ushort, LogValue[]> log) ? log : new Dictionary<ushort, LogValue[]>();
        }

        private string RecordTime(int record)
        {
            return TimeSpan.FromMinutes(record * manager.DailyReportSavingPeriod).ToString(@"hh\:mm");
        }

        /// <summary>
        /// One worksheet: the handlers write each controller's block in rows 4 to 6 (name, labels,
        /// setting/measure) and its records from row 7 down, from column datum on; App writes
        /// what they do not: the date in row 1 and each record's time in column 1.
        /// </summary>
        private void ExportDailyReport_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog { Filter = "Excel (*.xlsx)|*.xlsx", FileName = "DailyReport_" + dailyLogDate.ToString("yyyyMMdd") + ".xlsx" };
            if (dialog.ShowDialog(this) != true)
                return;
            try
            {
                using (ExcelPackage package = new ExcelPackage())
                {
                    ExcelWorksheet ws = package.Workbook.Worksheets.Add("Daily report");
                    lock (dailyLogs)
                    {
                        ws.Cells[1, 1].Value = dailyLogDate.ToString("yyyy-MM-dd");
                        ws.Cells[6, 1].Value = "Time";
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                            ws.Cells[7 + i, 1].Value = RecordTime(i);
                        int datum = 2;
                        foreach (Controller controller in items.Keys)
                            if (!manager.ExcelPrintData(controller, ws, ref datum, DailyLog(controller)))
                                Logging.PrintLog("Daily report: no block for " + controller.Name);
                    }
                    package.SaveAs(new FileInfo(dialog.FileName));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Prints the day on DAILY_REPORT_PAGE_COUNT pages (PageNo 1 to 5, as PrintLogData takes
        /// it) on the printer chosen in the print dialog.
        /// </summary>
        private void PrintDailyReport_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.PrintDialog dialog = new System.Windows.Controls.PrintDialog();
            if (dialog.ShowDialog() != true)
                return;
            using (System.Drawing.Printing.PrintDocument document = new System.Drawing.Printing.PrintDocument { DocumentName = "Daily report " + dailyLogDate.ToString("yyyy-MM-dd") })
            {
                document.PrinterSettings.PrinterName = dialog.PrintQueue.FullName;
                int pageNo = 0;
                document.PrintPage += (s, args) =>
                {
                    pageNo++;
                    PrintDailyReportPage(args.Graphics, pageNo);
                    args.HasMorePages = pageNo < BaseProcessProtocolData.DAILY_REPORT_PAGE_COUNT;
                };
                try
                {
                    document.Print();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// The handlers draw each controller from y 70: its name (30 high), labels and
        /// setting/measure (20 each), then the page's records (20 each) from y 140. App draws what
        /// they do not: the date above, and the record times in the left column at x 50; the
        /// controllers follow from x 100, each GetPrintPageWidth wide.
        /// </summary>
        private void PrintDailyReportPage(System.Drawing.Graphics g, int pageNo)
        {
            const int left = 50, top = 70, recordTop = 140, width = 50;
            int height = XProtocolManager.PRINT_ROW_HEIGHT;
            int first = (pageNo - 1) * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            int count = pageNo == BaseProcessProtocolData.DAILY_REPORT_PAGE_COUNT ? BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE : BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            using (System.Drawing.Font font = new System.Drawing.Font("Arial", 8))
            using (System.Drawing.StringFormat center = new System.Drawing.StringFormat { Alignment = System.Drawing.StringAlignment.Center, LineAlignment = System.Drawing.StringAlignment.Center })
            {
                g.DrawString(string.Format("Daily report {0:yyyy-MM-dd}  {1}/{2}", dailyLogDate, pageNo, BaseProcessProtocolData.DAILY_REPORT_PAGE_COUNT), font, System.Drawing.Brushes.Black, left, top - 30);
                System.Drawing.Rectangle cell = new System.Drawing.Rectangle(left, top, width, recordTop - top);
                g.DrawRectangle(System.Drawing.Pens.Black, cell);
                g.DrawString("Time", font, System.Drawing.Brushes.Black, cell, center);
                for (int i = 0; i < count; i++)
                {
                    cell = new System.Drawing.Rectangle(left, recordTop + i * height, width, height);
                    g.DrawRectangle(System.Drawing.Pens.Black, cell);
                    g.DrawString(RecordTime(first + i), font, System.Drawing.Brushes.Black, cell, center);
                }
            }

            int leftOffset = left + width;
            lock (dailyLogs)
            {
                foreach (Controller controller in items.Keys)
                {
                    manager.PrintLogData(g, controller, DailyLog(controller), leftOffset, pageNo);
                    leftOffset += manager.GetPrintPageWidth(controller.ProtocolKey);
                }
            }
        }
    }
}
