/*
 * Shows a controller's values from controller.recent_data and writes edited settings back to the
 * controller. Each button handler reads the current value, opens an input, list or schedule
 * dialog, and passes the result to shared setup helpers. The schedule handler instead builds
 * Modbus frames itself and queues them with SetCommandForController. Throughout the file, each
 * write address is 200 above the recent_data index read for the same setting, for example
 * recent_data[176] with 376. The thread helpers move row-height changes and graph samples onto the
 * dispatcher, where nine time-windowed series are trimmed and appended.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using Util;
using XProtocol;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCSteplessTHV103.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCSteplessTHV103 : BaseDetailView
    {
        /// <summary>
        /// Maps an analog-output type code from 0 to 9 to its display label. Any other value,
        /// including a negative one, gives "Unknown".
        /// </summary>
        private string GetAOType(int type)
        {
            switch (type)
            {
                case 0:
                    return "냉방비례";
                case 1:
                    return "난방비례";
                case 2:
                    return "가습비례";
                case 3:
                    return "온도비례";
                case 4:
                    return "습도비례";
                case 5:
                    return "OA댐퍼";
                case 6:
                    return "EA댐퍼";
                case 7:
                    return "RA댐퍼";
                case 8:
                    return "SA댐퍼";
                case 9:
                    return "팬";
                default:
                    return "Unknown";
            }
        }

        #region for Working in Thread

        /// <summary>
        /// Can be called from any thread. On the row's own dispatcher thread the height changes at
        /// once; otherwise the change is queued with BeginInvoke and runs later, so the caller does
        /// not wait for it.
        /// </summary>
        private void ShowKeyValue(System.Windows.Controls.RowDefinition rdef, bool bShow)
        {
            // CheckAccess is needed because setting RowDefinition.Height off its owning thread
            // would throw.
            if (rdef.CheckAccess())
                ShowKeyValueCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowKeyValueDelegate(ShowKeyValueCall), rdef, bShow);
        }
        /// <summary>
        /// Sets the height to 45 to show the row and to 0 to collapse it, so the row's content
        /// takes no space when hidden.
        /// </summary>
        private void ShowKeyValueCall(System.Windows.Controls.RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Always queues through BeginInvoke, even when called on the UI thread, so samples are
        /// added asynchronously in the order they are queued.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4,
                                        double value5, double value6, double value7, double value8, double value9, byte nShowGraph)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                value1, value2, value3, value4, value5, value6,
                value7, value8, value9, nShowGraph);
        }
        /// <summary>
        /// Runs on the plotter's dispatcher. It first drops expired points from the front of every
        /// series, then appends one point per series whose display bit is set in nShowGraph, all
        /// stamped with the same time.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4,
                            double value5, double value6, double value7, double value8, double value9, byte nShowGraph)
        {
            // Captured once so every series appended in this call gets an identical timestamp. The
            // expiry checks below read DateTime.Now again.
            DateTime cur = DateTime.Now;
            try
            {
                RealtimeGraphItem graph_obj = default;
                // The configured graph width is multiplied by 60 and compared with seconds of age.
                // For example, a width of 10 gives 600, so a point 601 seconds old is removed and
                // one 599 seconds old is kept.
                double max_graph_width = XProtocolManager.Instance().RealtimeGraphWidth * 60;
                // Points are appended in time order, so the oldest is at index 0. Removal stops at
                // the first point still inside the window. An empty series is simply skipped.
                while (rtgraph_col1.Count > 0)
                {
                    graph_obj = rtgraph_col1[0];
                    if ((DateTime.Now - graph_obj.Date).TotalSeconds > max_graph_width)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                // The same front trimming is repeated independently for series 2 through 9; each
                // list keeps its own length.
                while (rtgraph_col2.Count > 0)
                {
                    graph_obj = rtgraph_col2[0];
                    if ((DateTime.Now - graph_obj.Date).TotalSeconds > max_graph_width)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col3.Count > 0)
                {
                    graph_obj = rtgraph_col3[0];
                    if ((DateTime.Now - graph_obj.Date).TotalSeconds > max_graph_width)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col4.Count > 0)
                {
                    graph_obj = rtgraph_col4[0];
                    if ((DateTime.Now - graph_obj.Date).TotalSeconds > max_graph_width)
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col5.Count > 0)
                {
                    graph_obj = rtgraph_col5[0];
                    if ((DateTime.Now - graph_obj.Date).TotalSeconds > max_graph_width)
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col6.Count > 0)
                {
                    graph_obj = rtgraph_col6[0];
                    if ((DateTime.Now - graph_obj.Date).TotalSeconds > max_graph_width)
                        rtgraph_col6.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col7.Count > 0)
                {
                    graph_obj = rtgraph_col7[0];
                    if ((DateTime.Now - graph_obj.Date).TotalSeconds > max_graph_width)
                        rtgraph_col7.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col8.Count > 0)
                {
                    graph_obj = rtgraph_col8[0];
                    if ((DateTime.Now - graph_obj.Date).TotalSeconds > max_graph_width)
                        rtgraph_col8.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col9.Count > 0)
                {
                    graph_obj = rtgraph_col9[0];
                    if ((DateTime.Now - graph_obj.Date).TotalSeconds > max_graph_width)
                        rtgraph_col9.RemoveAt(0);
                    else
                        break;
                }
                // Only series 1 is checked. If the new time is not later than its last point, the
                // whole call returns and no series gets a point, which keeps duplicate or backward
                // timestamps out of series 1.
                if (rtgraph_col1.Count > 0)
                {
                    graph_obj = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (cur <= graph_obj.Date) return;
                }
                // Bit 0x01 gates series 1, 0x02 series 2, 0x04 series 3 and 4, 0x08 series 5 and
                // 6, 0x10 series 7, 0x20 series 8 and 0x40 series 9. For example, nShowGraph =
                // 0x05 adds points to series 1, 3 and 4 only.
                if ((nShowGraph & 0x01) > 0)
                    rtgraph_col1.Add(new RealtimeGraphItem { Date = cur, Rate = value1 });
                if ((nShowGraph & 0x02) > 0)
                    rtgraph_col2.Add(new RealtimeGraphItem { Date = cur, Rate = value2 });
                if ((nShowGraph & 0x04) > 0)
                    rtgraph_col3.Add(new RealtimeGraphItem { Date = cur, Rate = value3 });
                // Series 4 is tested with the same 0x04 bit as series 3, so the two are always
                // added together.
                if ((nShowGraph & 0x04) > 0)
                    rtgraph_col4.Add(new RealtimeGraphItem { Date = cur, Rate = value4 });
                if ((nShowGraph & 0x08) > 0)
                    rtgraph_col5.Add(new RealtimeGraphItem { Date = cur, Rate = value5 });
                if ((nShowGraph & 0x08) > 0)
                    rtgraph_col6.Add(new RealtimeGraphItem { Date = cur, Rate = value6 });
                if ((nShowGraph & 0x10) > 0)
                    rtgraph_col7.Add(new RealtimeGraphItem { Date = cur, Rate = value7 });
                if ((nShowGraph & 0x20) > 0)
                    rtgraph_col8.Add(new RealtimeGraphItem { Date = cur, Rate = value8 });
                if ((nShowGraph & 0x40) > 0)
                    rtgraph_col9.Add(new RealtimeGraphItem { Date = cur, Rate = value9 });
            }
            catch (Exception e)
            {
                // Any exception is logged and swallowed, so the dispatcher keeps running. Points
                // already removed or added before the failure stay that way.
                Util.Logging.PrintLog("DV_SCSteplessTHV100::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }
        #endregion

        #region Power On/Off
        /// <summary>
        /// Refuses with a message box when no controller is attached. Otherwise it sends the power
        /// change.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), 
                    Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Address 244 is paired with recent_data[44], following the file's 200-offset pattern.
            // The current power value is passed as a ushort.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }
        #endregion

        #region Setup Events
        /// <summary>
        /// Fills the schedule dialog from recent_data[71..91] and recent_data[162]. After the user
        /// confirms, it writes the schedule back in two Modbus frames: a single-register write for
        /// the enable flag, then a 21-register write for the times and per-day flags.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ScheduleWndForHVAC sheduleWnd = new SetupWindows.ScheduleWndForHVAC();

            // Checkboxes are only ever set to true here. A zero value leaves each box in the
            // dialog's default state.
            if (controller.recent_data[162] > 0) sheduleWnd.chkUseSchedule.IsChecked = true;

            if (controller.recent_data[85] > 0) sheduleWnd.chkSundayUse.IsChecked = true;
            sheduleWnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            sheduleWnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];

            if (controller.recent_data[86] > 0) sheduleWnd.chkMondayUse.IsChecked = true;
            sheduleWnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            sheduleWnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];

            if (controller.recent_data[87] > 0) sheduleWnd.chkTuesdayUse.IsChecked = true;
            sheduleWnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            sheduleWnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];

            if (controller.recent_data[88] > 0) sheduleWnd.chkWednsdayUse.IsChecked = true;
            sheduleWnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            sheduleWnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];

            if (controller.recent_data[89] > 0) sheduleWnd.chkThursdayUse.IsChecked = true;
            sheduleWnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            sheduleWnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];

            if (controller.recent_data[90] > 0) sheduleWnd.chkFridayUse.IsChecked = true;
            sheduleWnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            sheduleWnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];

            if (controller.recent_data[91] > 0) sheduleWnd.chkSaturdayUse.IsChecked = true;
            sheduleWnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            sheduleWnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];

            // Cancelling the dialog sends nothing.
            if (sheduleWnd.ShowDialog().Value == true)
            {
                ushort val;
                byte[] st;
                byte[] sendData;
                // The running check happens only after the dialog closes, so edits made while the
                // controller is running are discarded with a message.
                if (controller.IsRunning == true)
                {
                    System.Windows.MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }
                val = 0;
                // Function 0x06 writes one register. The address bytes 0x01, 0x6a give 362, which
                // pairs with recent_data[162]; the value is 1 when scheduling is enabled and 0
                // otherwise.
                sendData = new byte[8];
                sendData[0] = controller.ID;
                sendData[1] = 0x06;
                sendData[2] = 0x01;
                sendData[3] = 0x6a;
                sendData[4] = 0x00;
                sendData[5] = (byte)(sheduleWnd.chkUseSchedule.IsChecked.Value ? 1 : 0);
                // The CRC covers the six bytes before it.
                val = Util.CRC.GetCRC16(sendData, 6);
                st = BitConverter.GetBytes(val);
                // BitConverter.GetBytes returns the low byte first on little-endian hosts, so
                // writing st[1] before st[0] puts the high byte of the returned CRC first. The
                // register values below use the same big-endian order.
                sendData[6] = st[1];
                sendData[7] = st[0];
                SetCommandForController(sendData, sendData.Length);

                // Function 0x10 writes multiple registers, starting at address 0x010f, which is
                // 271 and pairs with recent_data[71]. The frame is 7 header bytes, 42 data bytes
                // and 2 CRC bytes, 51 in total.
                sendData = new byte[51];
                sendData[0] = controller.ID;
                sendData[1] = 0x10;
                sendData[2] = 0x01;
                sendData[3] = 0x0f;
                sendData[4] = 0x00;
                // The quantity is 0x15, which is 21 registers. The byte count is 0x2a, which is
                // 42, two bytes per register.
                sendData[5] = 0x15;
                sendData[6] = 0x2a;
                // The data follows the same layout as recent_data[71..91]: seven start-time
                // indexes from Sunday to Saturday, then seven end-time indexes, then seven
                // day-enable flags. Each is stored as a 16-bit value.
                int idx = 7;
                // The combo box SelectedIndex itself is sent as the time value, just as it was
                // read from recent_data. An index of -1 would wrap to 0xFFFF when cast to ushort.
                val = (ushort)sheduleWnd.cmbSundayStartTime.SelectedIndex;
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                val = (ushort)sheduleWnd.cmbMondayStartTime.SelectedIndex;
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                val = (ushort)sheduleWnd.cmbTuesdayStartTime.SelectedIndex;
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                val = (ushort)sheduleWnd.cmbWednsdayStartTime.SelectedIndex;
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                val = (ushort)sheduleWnd.cmbThursdayStartTime.SelectedIndex;
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                val = (ushort)sheduleWnd.cmbFridayStartTime.SelectedIndex;
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                val = (ushort)sheduleWnd.cmbSaturdayStartTime.SelectedIndex;
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                val = (ushort)sheduleWnd.cmbSundayEndTime.SelectedIndex;
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                val = (ushort)sheduleWnd.cmbMondayEndTime.SelectedIndex;
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                val = (ushort)sheduleWnd.cmbTuesdayEndTime.SelectedIndex;
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                val = (ushort)sheduleWnd.cmbWednsdayEndTime.SelectedIndex;
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                val = (ushort)sheduleWnd.cmbThursdayEndTime.SelectedIndex;
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                val = (ushort)sheduleWnd.cmbFridayEndTime.SelectedIndex;
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                val = (ushort)sheduleWnd.cmbSaturdayEndTime.SelectedIndex;
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                // Day flags are sent as 1 or 0.
                val = (ushort)(sheduleWnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                val = (ushort)(sheduleWnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                val = (ushort)(sheduleWnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                val = (ushort)(sheduleWnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                val = (ushort)(sheduleWnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                val = (ushort)(sheduleWnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                val = (ushort)(sheduleWnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0]; idx += 2;
                // After 21 values, idx is 7 + 42 = 49, so the CRC covers bytes 0 to 48 and is
                // stored in bytes 49 and 50.
                val = Util.CRC.GetCRC16(sendData, 49);
                st = BitConverter.GetBytes(val);
                sendData[idx] = st[1]; sendData[idx + 1] = st[0];
                // This frame is queued with extra arguments, 270 and a description, that the
                // single-register frame above does not use.
                SetCommandForController(sendData, sendData.Length, 270, "스케줄 변경");
            }
        }

        /// <summary>
        /// Each numeric handler passes a label, the text box value, a unit, the write address, a
        /// factor, a range hint and numeric bounds to SetupControllerValue. Factor 10 goes with
        /// one-decimal values here, and factor 1 with whole numbers.
        /// </summary>
        private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("냉방설정온도", txtSetupCoolingTemper.Text, "℃", 263, 10,
                "범위:-20.0~100.0℃", -20, 100);
        }

        private void btnSetupCoolingOPDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("냉방기동편차", txtSetupCoolingOPDeviation.Text, "℃", 392, 10,
                "범위:-10.0~10.0℃", -10, 10);
        }

        private void btnSetupCoolingIncDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("냉방증가편차", txtSetupCoolingIncDeviation.Text, "℃", 394, 10,
                "범위:-10.0~10.0℃", -10, 10);
        }

        private void btnSetupCoolingStopDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("냉방정지편차", txtSetupCoolingStopDeviation.Text, "℃", 393, 10,
                "범위:-10.0~10.0℃", -10, 10);
        }

        private void btnSetupCoolingDecDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("냉방감소편차", txtSetupCoolingDecDeviation.Text, "℃", 395, 10,
                "범위:-10.0~10.0℃", -10, 10);
        }

        private void btnSetupDHHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("제습설정습도", txtSetupDHHumi.Text, "%", 264, 10,
                "범위:0.0~100.0%", 0, 100);
        }

        private void btnSetupDHOPDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("제습기동편차", txtSetupDHOPDeviation.Text, "%", 396, 10,
                "범위:-10.0~10.0%", -10, 10);
        }

        private void btnSetupDHIncDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("제습증가편차", txtSetupDHIncDeviation.Text, "%", 398, 10,
                "범위:-10.0~10.0%", -10, 10);
        }

        private void btnSetupDHStopDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("제습정지편차", txtSetupDHStopDeviation.Text, "%", 397, 10,
                "범위:-10.0~10.0%", -10, 10);
        }

        private void btnSetupDHDecDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("제습감소편차", txtSetupDHDecDeviation.Text, "%", 399, 10,
                "범위:-10.0~10.0%", -10, 10);
        }

        private void btnSetupHHTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("난방설정온도", txtSetupHHTemper.Text, "℃", 259, 10,
                "범위:-20.0~100.0℃", -20, 100);
        }

        /// <summary>
        /// The label comes from the resource table rather than a literal. The bounds 0.1 to 9.9
        /// match the hint.
        /// </summary>
        private void btnSetupHHDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHHDeviation.Text, "℃", 261, 10,
                "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupHHHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("가습설정습도", txtSetupHHHumi.Text, "%", 260, 10,
                "범위:0.0~100.0%", 0, 100);
        }

        private void btnSetupHHDeviationHumi_Click(object sender, RoutedEventArgs e)
        {
            // The hint text shows 0.1 as the lower end, while the numeric lower bound passed is 0.
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHHDeviationHumi.Text, "%", 262, 10,
                "범위:0.1~9.9%", 0, 9.9);
        }

        /// <summary>
        /// Damper and fan outputs use factor 1 and whole-percent bounds from 0 to 100. Their
        /// addresses 345 to 348 are not in OA, RA, EA, SA order: EA uses 347 and RA uses 346.
        /// </summary>
        private void btnSetupDamperOutputOA_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("OA댐퍼", txtSetupDamperOutputOA.Text, "%", 345, 1,
                "범위:0~100%", 0, 100);
        }

        private void btnSetupDamperOutputEA_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("EA댐퍼", txtSetupDamperOutputEA.Text, "%", 347, 1,
                "범위:0~100%", 0, 100);
        }

        private void btnSetupDamperOutputRA_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("RA댐퍼", txtSetupDamperOutputRA.Text, "%", 346, 1,
                "범위:0~100%", 0, 100);
        }

        private void btnSetupDamperOutputSA_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("SA댐퍼", txtSetupDamperOutputSA.Text, "%", 348, 1,
                "범위:0~100%", 0, 100);
        }

        private void btnSetupDamperOutputFanProportion_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("팬비례", txtSetupDamperOutputFanProportion.Text, "%", 374, 1,
                "범위:0~100%", 0, 100);
        }

        /// <summary>
        /// Each list-setting handler builds code-to-label pairs and passes them with the current
        /// code from recent_data and the write address. Here recent_data[176] goes with address
        /// 376, the same value the switching-time title below depends on.
        /// </summary>
        private void btnSetupCompRunType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, "Y-D방식");
            list.Add(1, "PW방식");
            SetupControllerListValue("콤프 기동방식", controller.recent_data[176], 376, true, list);
        }

        /// <summary>
        /// The dialog title follows the current start-method code: 0 gives the Y-D title, and any
        /// other value gives the PW title. This uses ParameterSetupControllerValue, which takes the
        /// controller explicitly.
        /// </summary>
        private void btnSetupCompYDSwitchingTime_Click(object sender, RoutedEventArgs e)
        {
            String title = String.Empty;
            if (controller.recent_data[176] == 0)
                title = "Y-D 전환시간";
            else
                title = "PW 전환시간";
            ParameterSetupControllerValue(controller, title, txtSetupCompYDSwitchingTime.Text, Res2Str("sec"), 377, 10,
                "범위:0.0~30.0초", 0, 30);
        }

        private void btnSetupCompStartMaintain_Click(object sender, RoutedEventArgs e)
        {
            // Same as the plain numeric setup, with additional arguments. The last argument is
            // true when the stored value at recent_data[178] is 0. It is passed together with 0
            // and the "unused" label.
            SetupControllerValue_SingleMatchedValue("스타트유지", txtSetupCompStartMaintain.Text, Res2Str("sec"), 378, 1,
                "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[178] == 0);
        }

        private void btnSetupCompDecRunOnStarting_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue("스타트시 감소운전", controller.recent_data[179], 379, true, list);
        }

        private void btnSetupCompIncSVRun_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, "ON 시 ON");
            list.Add(1, "ON 시 OFF");
            SetupControllerListValue("증가 전자변 운전", controller.recent_data[180], 380, true, list);
        }

        private void btnSetupCompDecSVRun_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, "ON 시 ON");
            list.Add(1, "ON 시 OFF");
            SetupControllerListValue("감소 전자변 운전", controller.recent_data[181], 381, true, list);
        }

        private void btnSetupCompCapaIncRun_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("용량 증가 운전", txtSetupCompCapaIncRun.Text, Res2Str("sec"), 382, 1,
                "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[182] == 0);
        }

        private void btnSetupCompCapaIncCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("용량 증가 주기", txtSetupCompCapaIncCycle.Text, Res2Str("sec"), 383, 1,
                "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[183] == 0);
        }

        private void btnSetupCompCapaDecRun_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("용량 감소 운전", txtSetupCompCapaDecRun.Text, Res2Str("sec"), 384, 1,
                "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[184] == 0);
        }

        private void btnSetupCompCapaDecCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("용량 감소 주기", txtSetupCompCapaDecCycle.Text, Res2Str("sec"), 385, 1,
                "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[185] == 0);
        }

        private void btnSetupCompIncOutputDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("증가 출력 지연", txtSetupCompIncOutputDelay.Text, Res2Str("sec"), 386, 1,
                "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[186] == 0);
        }

        private void btnSetupParameterOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupParameterOutageRecovery.Text, Res2Str("sec"), 248, 1,
                "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupParameterStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupParameterStopDelay.Text, Res2Str("sec"), 249, 1,
                "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupParameterCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupParameterCoolingDelay.Text, Res2Str("sec"), 250, 1,
                "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupParameterHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupParameterHeatingDelay.Text, Res2Str("sec"), 251, 1,
                "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupParameterHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupParameterHumiDelay.Text, Res2Str("sec"), 252, 1,
                "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupParameterCompRerun_Click(object sender, RoutedEventArgs e)
        {
            // Compressor restart allows up to 600 seconds, while the other delays in this group
            // stop at 250.
            SetupControllerValue_SingleMatchedValue("콤프 재기동", txtSetupParameterCompRerun.Text, Res2Str("sec"), 253, 1,
                "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupParameterDHStopTemper_Click(object sender, RoutedEventArgs e)
        {
            // A one-decimal temperature with factor 10 and bounds 0.1 to 30. Its zero check reads
            // recent_data[58] and it writes to 258.
            SetupControllerValue_SingleMatchedValue("제습정지 온도", txtSetupParameterDHStopTemper.Text, "℃", 258, 10,
                "범위:0.1~30.0℃", 0.1, 30.00, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        private void btnSetupParameterDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("댐퍼 지연", txtSetupParameterDamperDelay.Text, Res2Str("sec"), 375, 1,
                "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        /// <summary>
        /// The list codes are the stored codes: 0 unused, 1 step, 2 and 3 the two proportional
        /// modes. The current code is read from recent_data[65] and written to 265.
        /// </summary>
        private void btnSetupOSCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, "스텝");
            list.Add(2, Res2Str("direct_prop"));
            list.Add(3, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[65], 265, true, list);
        }

        /// <summary>
        /// Heating has eight codes: 0 unused, 1 to 5 step counts, then the direct and inverse
        /// proportional modes at 6 and 7.
        /// </summary>
        private void btnSetupOSHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            list.Add(5, "5스텝");
            list.Add(6, Res2Str("direct_prop"));
            list.Add(7, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[67], 267, true, list);
        }

        private void btnSetupOSHumiStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("direct_prop"));
            list.Add(4, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[68], 268, true, list);
        }

        /// <summary>
        /// The heating and humidifying switching settings each offer two codes, sequential and
        /// runtime. They are stored at recent_data[140] and [141] and written to 340 and 341.
        /// </summary>
        private void btnSetupOSHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("sequencial"));
            list.Add(1, Res2Str("runtime"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[140], 340, true, list);
        }

        private void btnSetupOSHumiSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("sequencial"));
            list.Add(1, Res2Str("runtime"));
            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[141], 341, true, list);
        }

        /// <summary>
        /// Dehumidifying type codes are 0 unused, 1 cooling and 2 heating, read from
        /// recent_data[66] and written to 266.
        /// </summary>
        private void btnSetupOSDHType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cooling"));
            list.Add(2, Res2Str("heating"));
            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[66], 266, true, list);
        }

        private void btnSetupOSHumiOnCooling_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[69], 269, true, list);
        }
        #endregion
    }
}
