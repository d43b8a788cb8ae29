/*
 * Drives a detail view for one controller. Its event handlers read current settings from
 * controller.recent_data, open setup dialogs through base-class helpers, and send the edited
 * values back. The schedule button instead builds its own byte frames with a CRC16 and hands them
 * to SetCommandForController. A realtime plot is fed through UpdateRealtimeGraph, which moves the
 * work onto the plot's dispatcher and keeps nine time-windowed series trimmed to the configured
 * graph width. Where a handler both reads a recent_data index and passes a number to a helper or
 * frame, that number is 200 above the index, for example index 176 with 376 and index 162 with the
 * schedule-use address 0x016A (362).
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCSteplessTHV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCSteplessTHV100 : BaseDetailView
    {
        /// <summary>
        /// Turns an output-type code into its display label. Codes 0 through 9 each have a fixed
        /// Korean label, and any other value, including negatives, falls through to "Unknown".
        /// </summary>
        private string GetAOType(int type)
        {
            switch( type)
            {
                case 0: return "냉방비례";
                case 1: return "난방비례";
                case 2: return "가습비례";
                case 3: return "온도비례";
                case 4: return "습도비례";
                case 5: return "OA댐퍼";
                case 6: return "EA댐퍼";
                case 7: return "RA댐퍼";
                case 8: return "SA댐퍼";
                case 9: return "팬";
            };

            return "Unknown";
        }

        /// <summary>
        /// Shows or hides a grid row from any thread. When the caller already owns the row's
        /// dispatcher, the change is applied at once. Otherwise it is queued with BeginInvoke and
        /// takes effect later, so the caller cannot rely on the new height right after this
        /// returns.
        /// </summary>
        private void ShowKeyValue(System.Windows.Controls.RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowKeyValueCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowKeyValueDelegate(ShowKeyValueCall), rdef, bShow);
        }

        /// <summary>
        /// Showing sets a fixed height of 45 device-independent units. Hiding sets 0, which
        /// collapses the row while its content stays in the grid.
        /// </summary>
        private void ShowKeyValueCall(System.Windows.Controls.RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new System.Windows.GridLength(45);
            else
                rdef.Height = new System.Windows.GridLength(0);
        }

        /// <summary>
        /// Always queues the update on the plot's dispatcher with BeginInvoke, even when called on
        /// the UI thread. The series therefore change asynchronously, and the nine values and the
        /// bit mask travel as arguments rather than being read later.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, byte nShowGraph)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, value7, value8, value9, nShowGraph);
           }

        /// <summary>
        /// Runs on the UI thread. It first drops stale points from the front of each of the nine
        /// series, then appends the new sample, stamped with one shared time, only to the series
        /// whose bit is set in nShowGraph. Any exception is caught and logged, so a bad sample does
        /// not escape the dispatcher callback.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, byte nShowGraph)
        {
            // One timestamp for all series keeps points added in the same call aligned on the time
            // axis.
            DateTime dt = DateTime.Now;

            try
            {
                RealtimeGraphItem item;

                // Points are treated as being in time order, so trimming stops at the first point
                // still inside the window. The window is RealtimeGraphWidth minutes: with a width
                // of 10, any point older than 600 seconds is removed.
                while( rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // Each series is trimmed on its own, because the bits in nShowGraph can leave some
                // series without new points for a while.
                while (rtgraph_col2.Count > 0)
                {
                    item = rtgraph_col2[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col3.Count > 0)
                {
                    item = rtgraph_col3[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col4.Count > 0)
                {
                    item = rtgraph_col4[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col5.Count > 0)
                {
                    item = rtgraph_col5[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col6.Count > 0)
                {
                    item = rtgraph_col6[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col6.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col7.Count > 0)
                {
                    item = rtgraph_col7[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col7.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col8.Count > 0)
                {
                    item = rtgraph_col8[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col8.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col9.Count > 0)
                {
                    item = rtgraph_col9[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col9.RemoveAt(0);
                    else
                        break;
                }

                // Only the first series is consulted here. If its newest point is not older than
                // dt, the whole sample is dropped, which keeps two calls within the same clock
                // tick from adding a duplicate or backwards timestamp. When series 1 is empty, for
                // example because bit 1 has never been set, this guard does not apply.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= item.Date)
                        return;
                }

                // Bit mapping: 1 goes to series 1, 2 to series 2, 4 to series 3 and 4, 8 to series
                // 5 and 6, and 16, 32 and 64 to series 7, 8 and 9. For nShowGraph = 13 (1+4+8),
                // the sample goes into series 1, 3, 4, 5 and 6 only.
                if ((nShowGraph & 1) > 0)
                    rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
                if ((nShowGraph & 2) > 0)
                    rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });

                // 송출풍량은 두 컬럼에 표시
                if ((nShowGraph & 4) > 0)
                    rtgraph_col3.Add(new RealtimeGraphItem() { Date = dt, Rate = value3 });
                // Series 4 shares bit 4 with series 3, so the two are always added or skipped
                // together.
                if ((nShowGraph & 4) > 0)
                    rtgraph_col4.Add(new RealtimeGraphItem() { Date = dt, Rate = value4 });
                // Series 5 and 6 likewise share bit 8.
                if ((nShowGraph & 8) > 0)
                    rtgraph_col5.Add(new RealtimeGraphItem() { Date = dt, Rate = value5 });
                // 외기풍량은 두 컬럼에 표시
                if ((nShowGraph & 8) > 0)
                    rtgraph_col6.Add(new RealtimeGraphItem() { Date = dt, Rate = value6 });
                if ((nShowGraph & 16) > 0)
                    rtgraph_col7.Add(new RealtimeGraphItem() { Date = dt, Rate = value7 });
                if ((nShowGraph & 32) > 0)
                    rtgraph_col8.Add(new RealtimeGraphItem() { Date = dt, Rate = value8 });
                if ((nShowGraph & 64) > 0)
                    rtgraph_col9.Add(new RealtimeGraphItem() { Date = dt, Rate = value9 });
                }
            catch (Exception ex)
            {
                // Nothing is rethrown, so after a failure the series stay as they stood when the
                // exception was thrown.
                Logging.PrintLog("DV_SCSteplessTHV100::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Toggling power needs a controller. Without one, an error box is shown and nothing is
        /// sent. Otherwise the current reading at recent_data[44] is passed to
        /// SetupChangePowerValue together with 244 and 1.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Prefills the schedule dialog from recent_data and, if the user confirms, sends two
        /// frames. The first is a single-value write of the schedule-use flag; the second is a
        /// 21-value block write of the weekly start times, end times and day flags. Checkboxes are
        /// only ever set to checked here, so when a reading is 0 they keep the dialog's own
        /// default.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ScheduleWndForHVAC wnd = new XProtocol.SetupWindows.ScheduleWndForHVAC();

            // Readings map onto the dialog as follows: 162 is the overall schedule flag, 71 to 77
            // are start-time positions Sunday through Saturday, 78 to 84 are end-time positions,
            // and 85 to 91 are the per-day flags. The time readings are used directly as combo
            // SelectedIndex values.
            if (controller.recent_data[162] > 0)
                wnd.chkUseSchedule.IsChecked = true;

            if (controller.recent_data[85] > 0)
                wnd.chkSundayUse.IsChecked = true;
            wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];

            if (controller.recent_data[86] > 0)
                wnd.chkMondayUse.IsChecked = true;
            wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];

            if (controller.recent_data[87] > 0)
                wnd.chkTuesdayUse.IsChecked = true;
            wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];

            if (controller.recent_data[88] > 0)
                wnd.chkWednsdayUse.IsChecked = true;
            wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];

            if (controller.recent_data[89] > 0)
                wnd.chkThursdayUse.IsChecked = true;
            wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];

            if (controller.recent_data[90] > 0)
                wnd.chkFridayUse.IsChecked = true;
            wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];

            if (controller.recent_data[91] > 0)
                wnd.chkSaturdayUse.IsChecked = true;
            wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];

            // Only a confirmed dialog (ShowDialog returning true) leads to any write. Cancel or
            // close leaves the controller untouched.
            if (wnd.ShowDialog() == true)
            {
                ushort nValue = 0;

                // The running check happens after the dialog closes. If the controller is running,
                // the edits are discarded with a message and neither frame is sent.
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                // 스케줄 사용
                byte[] data = new byte[8];
                // Eight-byte frame: controller ID, function byte 6, a two-byte address 0x016A
                // (362), a two-byte value, then two CRC bytes. The value is 1 when schedule use is
                // checked and 0 otherwise.
                data[0] = controller.ID;
                data[1] = 6;
                data[2] = 0x01;
                data[3] = 0x6A;  // 106
                data[4] = 0x00;
                data[5] = (byte)((wnd.chkUseSchedule.IsChecked == true) ? 0x01 : 0x00);

                // The CRC covers only the first six bytes. Its bytes go into positions 6 and 7
                // with arr[1] first, which on a little-endian host puts the high byte first.
                ushort crc = CRC.GetCRC16(data, 6);
                byte[] arr;
                arr = BitConverter.GetBytes(crc);
                data[6] = arr[1];
                data[7] = arr[0];

                // The flag frame is handed to SetCommandForController before the block frame is
                // built, so the two go out as separate commands in this order.
                SetCommandForController(data, data.Length);

                // 스케줄 시간 설정
                byte[] data2 = new byte[51];
                // Block-write header: ID, function byte 0x10, start address 0x010F (271), value
                // count 0x0015 (21), and byte count 0x2A (42 = 21 × 2). The 51-byte length is 7
                // header bytes, 42 data bytes and 2 CRC bytes.
                data2[0] = controller.ID;
                data2[1] = 0x10;
                data2[2] = 0x01;
                data2[3] = 0x0F;  // 15
                data2[4] = 0x00;
                data2[5] = 0x15;  // 21
                data2[6] = 0x2A;  // 42

                // Each value is written as two bytes at nStartIdx, which then advances by 2.
                // Twenty-one values move it from 7 to 49, exactly where the CRC goes.
                int nStartIdx = 7;

                // Combo positions are sent as they are: position 13, for instance, becomes 0x000D
                // and is written as 0x00 then 0x0D. A combo with no selection has index -1, which
                // the ushort cast turns into 65535.
                nValue = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                nValue = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                nValue = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                nValue = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                nValue = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                nValue = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                nValue = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                // End times follow all seven start times, again Sunday through Saturday, matching
                // the order of readings 78 to 84.
                nValue = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                nValue = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                nValue = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                nValue = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                nValue = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                nValue = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                nValue = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                // 스케줄 사용여부

                nValue = (ushort)((wnd.chkSundayUse.IsChecked == true) ? 1 : 0);
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                // Per-day flags are 1 when the box is checked and 0 when it is unchecked or
                // indeterminate, in the same Sunday-to-Saturday order as readings 85 to 91.
                nValue = (ushort)((wnd.chkMondayUse.IsChecked == true) ? 1 : 0);
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                nValue = (ushort)((wnd.chkTuesdayUse.IsChecked == true) ? 1 : 0);
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                nValue = (ushort)((wnd.chkWednsdayUse.IsChecked == true) ? 1 : 0);
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                nValue = (ushort)((wnd.chkThursdayUse.IsChecked == true) ? 1 : 0);
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                nValue = (ushort)((wnd.chkFridayUse.IsChecked == true) ? 1 : 0);
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                nValue = (ushort)((wnd.chkSaturdayUse.IsChecked == true) ? 1 : 0);
                arr = BitConverter.GetBytes(nValue);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];
                nStartIdx += 2;

                // The CRC covers the 49 header and data bytes. nStartIdx is 49 at this point, so
                // the checksum fills the last two slots, 49 and 50.
                crc = CRC.GetCRC16(data2, 49);
                arr = BitConverter.GetBytes(crc);
                data2[nStartIdx + 0] = arr[1];
                data2[nStartIdx + 1] = arr[0];

                // Unlike the flag frame, this one goes through the overload that also takes 270
                // and a label string.
                this.SetCommandForController(data2, data2.Length, 270, "스케줄 변경");
            }
        }

        /// <summary>
        /// Each value handler passes SetupControllerValue a label, the text box's current text, a
        /// unit, a number, a factor, a range caption, and the matching minimum and maximum. Here
        /// the factor 10 pairs with a range written to one decimal place; the damper and fan
        /// handlers further down pass 1 with whole-number ranges.
        /// </summary>
        private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                "냉방설정온도",
                txtSetupCoolingTemper.Text,
                "℃",
                263,
                10, "범위:-20.0~100.0℃", -20, 100);
        }

        /// <summary>
        /// The four cooling deviation handlers use numbers 392 to 395, which do not follow the
        /// handler order: start is 392, stop 393, increase 394 and decrease 395.
        /// </summary>
        private void btnSetupCoolingOPDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                "냉방기동편차",
                txtSetupCoolingOPDeviation.Text,
                "℃",
                392,
                10, "범위:-10.0~10.0℃", -10, 10);
        }

        private void btnSetupCoolingIncDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                "냉방증가편차",
                txtSetupCoolingIncDeviation.Text,
                "℃",
                394,
                10, "범위:-10.0~10.0℃", -10, 10);
        }

        private void btnSetupCoolingStopDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                "냉방정지편차",
                txtSetupCoolingStopDeviation.Text,
                "℃",
                393,
                10, "범위:-10.0~10.0℃", -10, 10);
        }

        private void btnSetupCoolingDecDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                "냉방감소편차",
                txtSetupCoolingDecDeviation.Text,
                "℃",
                395,
                10, "범위:-10.0~10.0℃", -10, 10);
        }

        private void btnSetupDHHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                "제습설정습도",
                txtSetupDHHumi.Text,
                "%",
                264,
                10, "범위:0.0~100.0%", 0, 100);
        }

        /// <summary>
        /// Dehumidification deviations follow the same pattern with 396 to 399: start is 396, stop
        /// 397, increase 398 and decrease 399.
        /// </summary>
        private void btnSetupDHOPDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                "제습기동편차",
                txtSetupDHOPDeviation.Text,
                "%",
                396,
                10, "범위:-10.0~10.0%", -10, 10);
        }

        private void btnSetupDHIncDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                "제습증가편차",
                txtSetupDHIncDeviation.Text,
                "%",
                398,
                10, "범위:-10.0~10.0%", -10, 10);
        }

        private void btnSetupDHStopDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                "제습정지편차",
                txtSetupDHStopDeviation.Text,
                "%",
                397,
                10, "범위:-10.0~10.0%", -10, 10);
        }

        private void btnSetupDHDecDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                "제습감소편차",
                txtSetupDHDecDeviation.Text,
                "%",
                399,
                10, "범위:-10.0~10.0%", -10, 10);
        }

        private void btnSetupHHTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                "난방설정온도",
                txtSetupHHTemper.Text,
                "℃",
                259,
                10, "범위:-20.0~100.0℃", -20, 100);
        }

        /// <summary>
        /// The minimum here is 0.1, not 0, so a zero deviation lies outside the range passed to the
        /// helper. The label comes from Res2Str rather than a literal.
        /// </summary>
        private void btnSetupHHDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("heating_dev"),
                txtSetupHHDeviation.Text,
                "℃",
                261,
                10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupHHHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                "가습설정습도",
                txtSetupHHHumi.Text,
                "%",
                260,
                10, "범위:0.0~100.0%", 0, 100);
        }

        private void btnSetupHHDeviationHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                Res2Str("humidifi_dev"),
                txtSetupHHDeviationHumi.Text,
                "%",
                262,
                10, "범위:0.1~9.9%", 0.1, 9.9);
        }

        /// <summary>
        /// Damper outputs use numbers 345 to 348 in the order OA, RA, EA, SA, which differs from
        /// the handler order OA, EA, RA, SA.
        /// </summary>
        private void btnSetupDamperOutputOA_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                "OA댐퍼",
                txtSetupDamperOutputOA.Text,
                "%",
                345,
                1, "범위:0~100%", 0, 100);
        }

        private void btnSetupDamperOutputEA_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                "EA댐퍼",
                txtSetupDamperOutputEA.Text,
                "%",
                347,
                1, "범위:0~100%", 0, 100);
        }

        private void btnSetupDamperOutputRA_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                "RA댐퍼",
                txtSetupDamperOutputRA.Text,
                "%",
                346,
                1, "범위:0~100%", 0, 100);
        }

        private void btnSetupDamperOutputSA_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                "SA댐퍼",
                txtSetupDamperOutputSA.Text,
                "%",
                348,
                1, "범위:0~100%", 0, 100);
        }

        private void btnSetupDamperOutputFanProportion_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                "팬비례",
                txtSetupDamperOutputFanProportion.Text,
                "%",
                374,
                1, "범위:0~100%", 0, 100);
        }

        /// <summary>
        /// Offers two start methods keyed 0 and 1. The current choice is read from
        /// recent_data[176], the same reading that picks the label in
        /// btnSetupCompYDSwitchingTime_Click.
        /// </summary>
        private void btnSetupCompRunType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems();
            item.Add(0, "Y-D방식");
            item.Add(1, "PW방식");

            this.SetupControllerListValue(
                "콤프 기동방식",
                controller.recent_data[176],
                376,
                true,
                item);
        }

        /// <summary>
        /// The label follows the stored start method: 0 gives the Y-D label and any other value
        /// gives the PW label. This handler goes through ParameterSetupControllerValue with the
        /// controller passed explicitly, and its range starts at 0 with factor 10, unlike the
        /// second-based settings that follow.
        /// </summary>
        private void btnSetupCompYDSwitchingTime_Click(object sender, RoutedEventArgs e)
        {
            string name = string.Empty;
            if (controller.recent_data[176] == 0)
                name = "Y-D 전환시간";
            else
                name = "PW 전환시간";
            this.ParameterSetupControllerValue(
                controller,
                name,
                txtSetupCompYDSwitchingTime.Text,
                Res2Str("sec"),
                377,
                10, "범위:0.0~30.0초", 0, 30);
        }

        /// <summary>
        /// Beyond the usual arguments, SetupControllerValue_SingleMatchedValue takes true, the
        /// value 0 paired with the "unused" label, and whether the stored reading is 0. Here that
        /// reading is recent_data[178], 200 below the number 378.
        /// </summary>
        private void btnSetupCompStartMaintain_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(
                "스타트유지",
                txtSetupCompStartMaintain.Text,
                Res2Str("sec"),
                378,
                1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[178] == 0);
        }

        /// <summary>
        /// Passes an empty unit string, unlike the neighbouring second-based settings.
        /// </summary>
        private void btnSetupCompDecRunOnStarting_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(
                "스타트시 감소운전",
                txtSetupCompDecRunOnStarting.Text,
                "",
                379,
                1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[179] == 0);
        }

        /// <summary>
        /// The increase and decrease valve handlers offer the same two choices keyed 0 and 1. The
        /// increase handler reads recent_data[180] and the decrease handler recent_data[181].
        /// </summary>
        private void btnSetupCompIncSVRun_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems();
            item.Add(0, "ON 시 ON");
            item.Add(1, "ON 시 OFF");

            this.SetupControllerListValue(
                "증가 전자변 운전",
                controller.recent_data[180],
                380,
                true,
                item);
        }

        private void btnSetupCompDecSVRun_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems();
            item.Add(0, "ON 시 ON");
            item.Add(1, "ON 시 OFF");

            this.SetupControllerListValue(
                "감소 전자변 운전",
                controller.recent_data[181],
                381,
                true,
                item);
        }

        /// <summary>
        /// The capacity increase and decrease run and cycle handlers use consecutive numbers 382 to
        /// 385 and readings 182 to 185, all with the same 1 to 250 second range.
        /// </summary>
        private void btnSetupCompCapaIncRun_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(
                "용량 증가 운전",
                 txtSetupCompCapaIncRun.Text,
                 Res2Str("sec"),
                382,
                1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[182] == 0);
        }

        private void btnSetupCompCapaIncCycle_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(
                "용량 증가 주기",
                txtSetupCompCapaIncCycle.Text,
                Res2Str("sec"),
                383,
                1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[183] == 0);
        }

        private void btnSetupCompCapaDecRun_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(
                "용량 감소 운전",
                txtSetupCompCapaDecRun.Text,
                Res2Str("sec"),
                384,
                1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[184] == 0); 
        }

        private void btnSetupCompCapaDecCycle_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(
                "용량 감소 주기",
                txtSetupCompCapaDecCycle.Text,
                Res2Str("sec"),
                385,
                1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[185] == 0);
        }

        private void btnSetupCompIncOutputDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(
                "증가 출력 지연",
                txtSetupCompIncOutputDelay.Text,
                Res2Str("sec"),
                386,
                1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[186] == 0);
        }

        /// <summary>
        /// Parameter delays 248 to 252 read recent_data[48] to [52]. A stored 0 is signalled to the
        /// helper as the "unused" case.
        /// </summary>
        private void btnSetupParameterOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(
                Res2Str("outage_recovery"),
                txtSetupParameterOutageRecovery.Text,
                Res2Str("sec"),
                248,
                1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupParameterStopDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(
                Res2Str("stop_delay"),
                txtSetupParameterStopDelay.Text,
                Res2Str("sec"),
                249,
                1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupParameterCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(
                Res2Str("cooling_delay"),
                txtSetupParameterCoolingDelay.Text,
                Res2Str("sec"),
                250,
                1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupParameterHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(
                Res2Str("heating_delay"),
                txtSetupParameterHeatingDelay.Text,
                Res2Str("sec"),
                251,
                1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupParameterHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(
                Res2Str("humi_delay"),
                txtSetupParameterHumiDelay.Text,
                Res2Str("sec"),
                252,
                1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        /// <summary>
        /// Compressor restart is the only matched-value setting allowed up to 600 seconds; the
        /// other second-based ones stop at 250.
        /// </summary>
        private void btnSetupParameterCompRerun_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(
                "콤프 재기동",
                txtSetupParameterCompRerun.Text,
                Res2Str("sec"),
                253,
                1, "범위:1~600초", 1, 600,
                true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        /// <summary>
        /// This setting uses factor 10 with a 0.1 to 30.0 range, while the other matched-value
        /// handlers use factor 1 with whole seconds.
        /// </summary>
        private void btnSetupParameterDHStopTemper_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(
                "제습정지 온도",
                txtSetupParameterDHStopTemper.Text,
                "℃",
                258,
                10, "범위:0.1~30.0℃", 0.1, 30,
                true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }


        /// <summary>
        /// Damper delay sits apart from the other delays at 375 and reads recent_data[175].
        /// </summary>
        private void btnSetupParameterDamperDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(
                "댐퍼 지연",
                txtSetupParameterDamperDelay.Text,
                Res2Str("sec"),
                375,
                1, "범위:1~250초", 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[175] == 0);
        }

        /// <summary>
        /// Cooling offers codes 0 to 3: the step entry is a literal and the rest come from Res2Str.
        /// The current code is read from recent_data[65].
        /// </summary>
        private void btnSetupOSCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, "스텝");
            item.Add(2, Res2Str("direct_prop"));
            item.Add(3, Res2Str("inverse_prop"));

            this.SetupControllerListValue(
                Res2Str("cooling_step"),
                controller.recent_data[65],
                265,
                true,
                item);
        }

        /// <summary>
        /// Heating allows up to five steps: codes 1 to 5 are step counts and 6 and 7 are the two
        /// proportional modes. The proportional codes therefore differ from those in the cooling
        /// list (2 and 3) and the humidification list (3 and 4).
        /// </summary>
        private void btnSetupOSHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("step1"));
            item.Add(2, Res2Str("step2"));
            item.Add(3, Res2Str("step3"));
            item.Add(4, Res2Str("step4"));
            item.Add(5, "5스텝");
            item.Add(6, Res2Str("direct_prop"));
            item.Add(7, Res2Str("inverse_prop"));

            this.SetupControllerListValue(
                Res2Str("heating_step"),
                controller.recent_data[67],
                267,
                true,
                item);
        }

        private void btnSetupOSHumiStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("step1"));
            item.Add(2, Res2Str("step2"));
            item.Add(3, Res2Str("direct_prop"));
            item.Add(4, Res2Str("inverse_prop"));

            this.SetupControllerListValue(
                Res2Str("humi_step"),
                controller.recent_data[68],
                268,
                true,
                item);
        }

        /// <summary>
        /// Heating and humidification switching share two choices keyed 0 and 1, read from
        /// recent_data[140] and recent_data[141].
        /// </summary>
        private void btnSetupOSHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems();
            item.Add(0, Res2Str("sequencial"));
            item.Add(1, Res2Str("runtime"));

            this.SetupControllerListValue(
                Res2Str("heating_shift"),
                controller.recent_data[140],
                340,
                true,
                item);
        }

        private void btnSetupOSHumiSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems();
            item.Add(0, Res2Str("sequencial"));
            item.Add(1, Res2Str("runtime"));

            this.SetupControllerListValue(
                Res2Str("humidify_shift"),
                controller.recent_data[141],
                341,
                true,
                item);
        }

        /// <summary>
        /// Dehumidification type offers unused, cooling and heating as codes 0, 1 and 2, read from
        /// recent_data[66].
        /// </summary>
        private void btnSetupOSDHType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("cooling"));
            item.Add(2, Res2Str("heating"));

            this.SetupControllerListValue(
                Res2Str("dehumi_type"),
                controller.recent_data[66],
                266,
                true,
                item);
        }

        /// <summary>
        /// A two-choice list keyed 0 for unused and 1 for used, read from recent_data[69].
        /// </summary>
        private void btnSetupOSHumiOnCooling_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new XProtocol.SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));

            this.SetupControllerListValue(
                Res2Str("set_humi_in_cooling"),
                controller.recent_data[69],
                269,
                true,
                item);
        }
    }
}
