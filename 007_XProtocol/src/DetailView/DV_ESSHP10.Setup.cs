/*
 * Feeds the DV_ESSHP10 live trend and handles its start/stop, forced-defrost and setting buttons.
 * A sample set enters through UpdateRealtimeGraph, which queues UpdateRealtimeGraphCall on the
 * plotter's dispatcher. That call trims the thirteen collections Init creates to the
 * RealtimeGraphWidth window, then appends the new values, so Init must run before the first
 * sample. Buttons that need the current reading take it from controller.recent_data, where
 * register N is found at index N minus 200. They pass a title, current text, register address,
 * scale and limits to SetupControllerValue, ParameterSetupControllerValue,
 * SetupControllerValue_SingleMatchedValue or SetupControllerListValue. Start/stop and forced
 * defrosting share register 297 and act on bits 0x01 and 0x10.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Facilities;
using Util;
using Common;
using System.Windows.Interop;
using System.Windows.Controls;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;

using XProtocol;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ESSHP10.xaml에 대한 상호 작용 논리
    /// </summary>
    /// 
    public partial class DV_ESSHP10 : BaseDetailView
    {
        /// <summary>
        /// Called from outside the UI thread; BeginInvoke queues the update on the plotter's
        /// dispatcher and returns before the point is added, so callers must not expect the series
        /// to be updated when this returns.
        /// </summary>
        void UpdateRealtimeGraph(double value1,
                                 double value2,
                                 double value3,
                                 double value4,
                                 double value5,
                                 double value6,
                                 double value7,
                                 double value8,
                                 double value9,
                                 double value10,
                                 double value11,
                                 double value12,
                                 double value13,
                                 int nUseSensor)
        {
            // The arguments are boxed into BeginInvoke's params array in this order and handed to
            // UpdateRealtimeGraphCall's parameters. The compiler checks the delegate against
            // UpdateRealtimeGraphCall, but it does not check this argument list. A wrong count or
            // type here surfaces only when the dispatcher runs the call, so the delegate, this
            // list and the Call method must keep the same thirteen doubles plus the int.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, value7, value8, value9, value10, value11, value12, value13, nUseSensor);
        }

        /// <summary>
        /// Runs on the UI thread. It drops samples older than the graph width from every series,
        /// then appends one sample per enabled sensor, all stamped with the same time so the
        /// thirteen series stay aligned on the time axis.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1,
                                     double value2,
                                     double value3,
                                     double value4,
                                     double value5,
                                     double value6,
                                     double value7,
                                     double value8,
                                     double value9,
                                     double value10,
                                     double value11,
                                     double value12,
                                     double value13,
                                     int nUseSensor)
        {
            // Taken once so every series added in this call shares one timestamp; the trimming
            // loops below read the clock again, so a sample on the edge of the window can be
            // measured against a slightly later time.
            DateTime curDate = DateTime.Now;

            // The try covers both trimming and appending. Adds that ran before an exception are
            // not undone, so a failure partway through can leave some series holding the new
            // sample and others not. If Init has not created the collections yet, the first Count
            // access throws and the catch below logs it.
            try
            {
                // One variable is reused by all thirteen trimming loops and by the duplicate
                // guard. It only ever refers to an item that is still in a collection.
                RealtimeGraphItem item;
                // Trims from the front only and stops at the first sample still inside the window,
                // so it relies on each series being in time order, which holds because samples are
                // only ever appended with the current time. RealtimeGraphWidth is in minutes: a
                // width of 10 removes samples older than 600 seconds.
                while(rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[0];
                    TimeSpan dt = DateTime.Now - item.Date;
                    // RealtimeGraphWidth is read from the manager on every pass, so a width
                    // changed in the settings applies from the next sample on. With a width of 5
                    // the limit is 300 seconds: a point 301 seconds old is removed, and one 299
                    // seconds old ends the loop.
                    if (dt.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                // Same trimming as series 1; every series is trimmed on each call, whether or not
                // its sensor bit is set, so a disabled sensor's old points still expire.
                while (rtgraph_col2.Count > 0)
                {
                    // The loops are independent of one another. Series whose sensor bit is off
                    // stop growing but keep expiring, so after a sensor is toggled the series can
                    // hold different numbers of points.
                    item = rtgraph_col2[0];
                    TimeSpan dt = DateTime.Now - item.Date;
                    if (dt.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                // Series 3 to 13 repeat the same test, each on its own collection. A change to the
                // window rule has to be made in all thirteen loops to keep the lines consistent.
                while (rtgraph_col3.Count > 0)
                {
                    item = rtgraph_col3[0];
                    TimeSpan dt = DateTime.Now - item.Date;
                    if (dt.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col4.Count > 0)
                {
                    item = rtgraph_col4[0];
                    TimeSpan dt = DateTime.Now - item.Date;
                    if (dt.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col5.Count > 0)
                {
                    item = rtgraph_col5[0];
                    TimeSpan dt = DateTime.Now - item.Date;
                    if (dt.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }
                // Series 6 is the line whose legend comes from the discharge resource key. It is
                // trimmed exactly like the others.
                while (rtgraph_col6.Count > 0)
                {
                    item = rtgraph_col6[0];
                    TimeSpan dt = DateTime.Now - item.Date;
                    if (dt.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col6.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col7.Count > 0)
                {
                    item = rtgraph_col7[0];
                    TimeSpan dt = DateTime.Now - item.Date;
                    if (dt.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col7.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col8.Count > 0)
                {
                    item = rtgraph_col8[0];
                    TimeSpan dt = DateTime.Now - item.Date;
                    if (dt.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col8.RemoveAt(0);
                    else
                        break;
                }
                // From series 9 on (Coil In, Coil Out, DRH, HP, LP), the legend text is fixed
                // rather than a resource key, but the trimming is identical.
                while (rtgraph_col9.Count > 0)
                {
                    item = rtgraph_col9[0];
                    TimeSpan dt = DateTime.Now - item.Date;
                    if (dt.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col9.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col10.Count > 0)
                {
                    item = rtgraph_col10[0];
                    TimeSpan dt = DateTime.Now - item.Date;
                    if (dt.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col10.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col11.Count > 0)
                {
                    item = rtgraph_col11[0];
                    TimeSpan dt = DateTime.Now - item.Date;
                    if (dt.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col11.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col12.Count > 0)
                {
                    item = rtgraph_col12[0];
                    TimeSpan dt = DateTime.Now - item.Date;
                    if (dt.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col12.RemoveAt(0);
                    else
                        break;
                }
                // Series 13 is the last one trimmed. The duplicate guard comes only after all
                // thirteen loops, so a sample that is then rejected still lets old points expire.
                while (rtgraph_col13.Count > 0)
                {
                    item = rtgraph_col13[0];
                    TimeSpan dt = DateTime.Now - item.Date;
                    if (dt.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col13.RemoveAt(0);
                    else
                        break;
                }

                // Duplicate guard for the whole sample: if the clock has not moved past the newest
                // point of series 1, nothing is added to any series. Only series 1 is checked, so
                // when bit 0x1 is off and series 1 is empty this guard never applies.
                if (rtgraph_col1.Count > 0)
                {
                    // The newest point is the last element, because points are only ever appended.
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Equal times count as not newer, so of two samples stamped with the same
                    // clock value only the first is kept. An earlier curDate, such as after the
                    // system clock is set back, is also rejected until the clock passes the last
                    // stored point.
                    if (curDate <= item.Date)
                        return;
                }

                // nUseSensor is a bit mask: bit 0x1 enables series 1 up to bit 0x400 for series
                // 11. For example 0x5 adds series 1 and 3, and series 12 and 13 are added as well.
                if ((nUseSensor & 0x1) > 0)
                    rtgraph_col1.Add(new RealtimeGraphItem
                    {
                        Date = curDate,
                        Rate = value1,
                    });

                // Bit 0x2 gates series 2, the line labelled from the water_outlet key.
                if ((nUseSensor & 0x2) > 0)
                    rtgraph_col2.Add(new RealtimeGraphItem
                    {
                        Date = curDate,
                        Rate = value2,
                    });

                // Bit 0x4 gates series 3, the PHE/in line.
                if ((nUseSensor & 0x4) > 0)
                    rtgraph_col3.Add(new RealtimeGraphItem
                    {
                        Date = curDate,
                        Rate = value3,
                    });

                // Bit 0x8 gates series 4, the PHE/out line.
                if ((nUseSensor & 0x8) > 0)
                    rtgraph_col4.Add(new RealtimeGraphItem
                    {
                        Date = curDate,
                        Rate = value4,
                    });

                // Bit 0x10 gates series 5, the line labelled from the oa key.
                if ((nUseSensor & 0x10) > 0)
                    rtgraph_col5.Add(new RealtimeGraphItem
                    {
                        Date = curDate,
                        Rate = value5,
                    });

                // Bit 0x20 gates series 6, the discharge line.
                if ((nUseSensor & 0x20) > 0)
                    rtgraph_col6.Add(new RealtimeGraphItem
                    { 
                        Date = curDate,
                        Rate = value6,
                    });

                // Bit 0x40 gates series 7, the line labelled from the inhale key.
                if ((nUseSensor & 0x40) > 0)
                    rtgraph_col7.Add(new RealtimeGraphItem
                    {
                        Date = curDate,
                        Rate = value7,
                    });

                // Bit 0x80 gates series 8, the condensing line.
                if ((nUseSensor & 0x80) > 0)
                    rtgraph_col8.Add(new RealtimeGraphItem
                    {
                        Date = curDate,
                        Rate = value8,
                    });

                // Bit 0x100 gates series 9, Coil In.
                if ((nUseSensor & 0x100) > 0)
                    rtgraph_col9.Add(new RealtimeGraphItem
                    {
                        Date = curDate,
                        Rate = value9,
                    });

                // Bit 0x200 gates series 10, Coil Out.
                if ((nUseSensor & 0x200) > 0)
                    rtgraph_col10.Add(new RealtimeGraphItem
                    {
                        Date = curDate,
                        Rate = value10,
                    });

                // Bit 0x400 gates series 11, DRH. No bit above 0x400 is tested, so higher bits in
                // nUseSensor have no effect.
                if ((nUseSensor & 0x400) > 0)
                    rtgraph_col11.Add(new RealtimeGraphItem
                    {
                        Date = curDate,
                        Rate = value11,
                    });

                // Series 12 and 13 have no bit in nUseSensor and are added on every accepted
                // sample.
                rtgraph_col12.Add(new RealtimeGraphItem
                {
                    Date = curDate,
                    Rate = value12,
                });

                // Series 12 (HP) and 13 (LP) are appended even when nUseSensor is 0, so these two
                // lines stay continuous while every other line is switched off.
                rtgraph_col13.Add(new RealtimeGraphItem
                {
                    Date = curDate,
                    Rate = value13,
                });
            }
            catch (Exception e)
            {
                // Any failure is logged and swallowed, so one bad update leaves the graph as it
                // was and the next call tries again.
                Logging.PrintLog("DV_ESSHP10::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
                return;
            }
        }

        #region Start/Stop
        /// <summary>
        /// Toggles the running bit of the operation register after the user confirms. The question
        /// asked depends on the state last read from the controller, not on a fresh read.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The controller is checked before recent_data is read a few lines below. A view with
            // no controller therefore shows an error dialog instead of throwing.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Write addresses in this view are the read index in recent_data plus 200: register
            // 297 is read back as recent_data[97], 302 as [102], 391 as [191].
            ushort value_addr = 297;
            // Cached reading from the last poll; if the unit changed state since then, the toggle
            // is computed from stale data.
            ushort value_old = (ushort)controller.recent_data[97];
            // runningBit is a byte, and it is widened to ushort both for the test on value_old and
            // as the value written.
            byte runningBit = 0x01;
            MessageBoxResult res;

            // Watch-only users are refused before any dialog is shown; the controller check comes
            // first so that message takes precedence.
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Bit 0x01 of the operation register holds the running state; bit 0x10 of the same
            // register is used for forced defrosting below.
            bool isRunning = (value_old & runningBit) > 0;

            // The two branches differ only in the question text. Both use the operation title and
            // Yes/No buttons.
            if (isRunning == true)
                res = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                res = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Any result other than No goes on to the write.
            if (res == MessageBoxResult.No)
            {
                return;
            }

            // The new state is the opposite of the one read, and the value sent carries only the
            // running bit (1 to run, 0 to stop); the other bits of value_old are not merged in
            // here.
            isRunning = !isRunning;
            // Example: value_old 0x11 (running, bit 0x10 set) gives isRunning true, and after the
            // user confirms stop, 0 is written. value_old 0x10 gives isRunning false, and 1 is
            // written.
            ushort isRunningValue = 0;
            if (isRunning == true)
                isRunningValue = runningBit;

            // Log text names the requested state, not the previous one.
            string tmpLogMsg = string.Format("{0} : {1}",
                                              Res2Str("operation"),
                                              (isRunning == true) ? Res2Str("run") : Res2Str("stop"));

            // The write goes to 297, with the fourth argument fixed at byte 1 and the fifth
            // repeating the new state as 0 or 1. The returned bool alone decides which dialog
            // follows.
            bool retval = SetValueForController(value_addr,
                                                isRunningValue,
                                                tmpLogMsg,
                                                (byte)1,
                                                isRunning ? 1 : 0);

            if (retval == true)
            {
                // This method does not update recent_data itself. A second click before that
                // reading changes asks the same question and computes the same value again.
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                // On failure the message comes from the manager's last error text, which
                // SetValueForController is expected to have set.
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion Start/Stop

        #region Force Defrosting
        /// <summary>
        /// Forced defrosting uses the same register as start/stop (297, read at index 97) with bit
        /// 0x10; the confirmation and write are done by SetupChangeDefrostValue.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // This guard matches the one in start/stop. Unlike start/stop, this handler makes no
            // OwnerAuthority check of its own before passing the request on.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ushort value_addr = 297;
            // The whole cached register value is passed on, not only bit 0x10, together with the
            // bit to act on.
            ushort value_old = (ushort)controller.recent_data[97];

            byte defrostBit = 0x10;

            SetupChangeDefrostValue(value_addr, value_old, defrostBit);
        }
        #endregion Force Defrosting

        #region Operation Mode
        /// <summary>
        /// Operation mode is a list value written to 302; the list keys 0, 1 and 2 are the values
        /// sent to the controller, so their order must match the controller's coding.
        /// </summary>
        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            // The keys, not the order of the Add calls, carry the controller values: 0 cooling, 1
            // heating, 2 cooling_heating.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("cooling_heating"));

            // recent_data[102] is register 302 read back and is passed as the current value. The
            // flag after the address is false here and true for pump run.
            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[102],
                                     (ushort)302,
                                     false, items);
        }
        #endregion

        #region Heating Temperature
        /// <summary>
        /// Set value is sent in tenths (scale 10). The upper bound is the heating maximum read from
        /// recent_data[110], itself stored in tenths: a reading of 650 allows 1.0 to 65.0 ℃. This
        /// is the register written by the heating-maximum button (310), so the set temperature
        /// cannot exceed it.
        /// </summary>
        private void btnSetupHeatingTemper_Click(object sender, RoutedEventArgs e)
        {
            // hwmax is re-read on every click, so a new heating maximum written through 310
            // applies once recent_data[110] reflects it. Example: a reading of 455 gives the range
            // text 1.0~45.5 and an upper limit of 45.5.
            int hwmax = controller.recent_data[110];
            // The two set temperatures go through SetupControllerValue, not
            // ParameterSetupControllerValue, and theirs are the only range texts built at run time
            // from a reading.
            SetupControllerValue(Res2Str("heating_temp"), txtSetupHeatingTemper.Text, "℃",
                                (ushort)303, 10,
                                Range2Str(string.Format("1.0~{0:F1}", hwmax * 0.1), "℃"), 1, hwmax * 0.1);
        }
        #endregion Heating Temperature

        #region Cooling Temperature
        /// <summary>
        /// Lower bound is the cooling minimum from recent_data[112] in tenths, the register written
        /// by the cooling-minimum button (312); a reading of 50 allows 5.0 to 150.0 ℃.
        /// </summary>
        private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            // htmax here holds the cooling minimum. A reading of 75 gives the range text 7.5~150.0
            // and a lower limit of 7.5, while the upper limit stays fixed at 150.
            int htmax = controller.recent_data[112];
            SetupControllerValue(Res2Str("cooling_temper"), txtSetupCoolingTemper.Text, "℃",
                                (ushort)304, 10,
                                Range2Str(string.Format("{0:F1}~150.0", htmax * 0.1), "℃"), htmax * 0.1, 150);
        }
        #endregion Cooling Temperature

        #region Outage Recovery
        /// <summary>
        /// Delay in whole seconds (scale 1), 1 to 250; the raw value 0 stands for "unused", and the
        /// last argument tells the dialog whether the controller currently holds that 0.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // Register 306 is read back at recent_data[106]. Because 0 lies outside the 1~250
            // range, the matched value 0 labelled unused cannot be confused with a real delay.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupOutageRecovery.Text, Res2Str("sec"),
                                (ushort)306, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250,
                                true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }
        #endregion Outage Recovery

        #region Pump Stop Delay
        /// <summary>
        /// Same pattern as outage recovery, on register 307, whose unused state is tested at
        /// recent_data[107].
        /// </summary>
        private void btnSetupPumpStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_stop_delay"), txtSetupPumpStopDelay.Text, Res2Str("sec"),
                                (ushort)307, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250,
                                true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }
        #endregion Pump Stop Delay

        #region Restarting Delay
        /// <summary>
        /// Same pattern on register 308, tested at recent_data[108].
        /// </summary>
        private void btnSetupRestartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("restarting_delay"), txtSetupRestartDelay.Text, Res2Str("sec"),
                                (ushort)308, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250,
                                true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }
        #endregion Restarting Delay

        #region 4-Way Switching Delay
        /// <summary>
        /// Same pattern on register 309, tested at recent_data[109].
        /// </summary>
        private void btnSetup4waySwitchingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("4way_switching_delay"), txtSetup4waySwitchingDelay.Text, Res2Str("sec"),
                                (ushort)309, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250,
                                true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }
        #endregion 4-Way Switching Delay

        #region Heating Maximum
        /// <summary>
        /// Heating maximum in tenths of a degree: 1.0 to 150.0 ℃ is sent as 10 to 1500. Lowering it
        /// below the current heating set value is not checked here; the heating-temperature dialog
        /// only reads it as its limit.
        /// </summary>
        private void btnSetupHeatingMax_Click(object sender, RoutedEventArgs e)
        {
            // The limits 1 and 150 and the text 1.0~150.0 are written separately, so the text is
            // not derived from the numbers. Both must change together, here and in every handler
            // below.
            ParameterSetupControllerValue(Res2Str("heating_max"), txtSetupHeatingMax.Text, "℃",
                                (ushort)310, 10,
                                Range2Str("1.0~150.0", "℃"), 1, 150);
        }
        #endregion Heating Maximum


        #region Heating Deviation
        /// <summary>
        /// Deviations are in tenths as well: 1.0 to 30.0 ℃ is sent as 10 to 300, with no "unused"
        /// option.
        /// </summary>
        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            // Register 311 with a scale of 10: an entry of 2.5 ℃ is sent as 25.
            ParameterSetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDev.Text, "℃",
                                (ushort)311, 10,
                                Range2Str("1.0~30.0", "℃"), 1, 30);
        }
        #endregion Heating Deviation

        #region Cooling Minimum
        /// <summary>
        /// Cooling minimum, read back at recent_data[112], is the lower bound for the cooling set
        /// temperature.
        /// </summary>
        private void btnSetupCoolingMin_Click(object sender, RoutedEventArgs e)
        {
            // Register 312: an entry of 7.5 ℃ is sent as 75. Once recent_data[112] reads 75, the
            // cooling-temperature dialog starts its range at 7.5.
            ParameterSetupControllerValue(Res2Str("cooling_min"), txtSetupCoolingMin.Text, "℃",
                                (ushort)312, 10,
                                Range2Str("1.0~150.0", "℃"), 1, 150);
        }
        #endregion Cooling Minimum

        #region Cooling Deviation
        /// <summary>
        /// Cooling deviation mirrors heating deviation, on register 313 with the same 1.0 to 30.0 ℃
        /// range and scale.
        /// </summary>
        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDev.Text, "℃",
                                (ushort)313, 10,
                                Range2Str("1.0~30.0", "℃"), 1, 30);
        }
        #endregion Cooling Deviation

        #region Pump Run
        /// <summary>
        /// Pump run mode is written to 314; keys 0 to 2 are the raw values sent, with 0 meaning
        /// unused.
        /// </summary>
        private void btnSetupPumpRun_Click(object sender, RoutedEventArgs e)
        {
            // Key 1 takes its label from the always2 resource key. Keys 0 to 2 are used as given,
            // whatever their display order.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("always2"));
            items.Add(2, Res2Str("run"));

            // The current pump run setting is read at recent_data[114], which is register 314
            // minus 200.
            SetupControllerListValue(Res2Str("pump_run"), controller.recent_data[114],
                                     (ushort)314,
                                     true, items);
        }
        #endregion Pump Run

        #region DCH Status Start Delay
        /// <summary>
        /// The DCH, DCC, DCCH and DEF groups below each use the same block of eleven registers
        /// (391, 402, 413, 424 and on) in the same order: three start delays, three stop delays,
        /// HPS, HPC, LPS and two deviations.
        /// </summary>
        private void btnDCHSetupStatusStartDelay_Click(object sender, RoutedEventArgs e)
        {
            // First register of the DCH block, 391, tested at recent_data[191]. As with every
            // start delay in the four blocks, 0 stands for unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("status_start_delay"), txtDCHSetupStatusStartDelay.Text, Res2Str("sec"),
                                (ushort)391, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250,
                                true, 0, Res2Str("unused"), controller.recent_data[191] == 0);
        }
        #endregion DCH Status Start Delay

        #region DCH Fan Start Delay
        /// <summary>
        /// Register 392, tested at recent_data[192].
        /// </summary>
        private void btnDCHSetupFanStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan_start_delay"), txtDCHSetupFanStartDelay.Text, Res2Str("sec"),
                                (ushort)392, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250,
                                true, 0, Res2Str("unused"), controller.recent_data[192] == 0);
        }
        #endregion DCH Fan Start Delay

        #region DCH Compressor Start Delay
        /// <summary>
        /// Register 393, tested at recent_data[193]. Its title uses the comp_start_delay2 key, as
        /// in the other three blocks.
        /// </summary>
        private void btnDCHSetupCompStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_start_delay2"), txtDCHSetupCompStartDelay.Text, Res2Str("sec"),
                                (ushort)393, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250,
                                true, 0, Res2Str("unused"), controller.recent_data[193] == 0);
        }
        #endregion DCH Compressor Start Delay

        #region DCH Status Stop Delay
        /// <summary>
        /// Stop delays are 1 to 250 seconds and, unlike start delays, have no "unused" value.
        /// </summary>
        private void btnDCHSetupStatusStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Register 394 starts the three stop delays. They go through
            // ParameterSetupControllerValue with fixed limits of 1 and 250 seconds, and none reads
            // recent_data.
            ParameterSetupControllerValue(Res2Str("status_stop_delay"), txtDCHSetupStatusStopDelay.Text, Res2Str("sec"),
                                (ushort)394, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250);
        }
        #endregion DCH Status Stop Delay

        #region DCH Fan Stop Delay
        /// <summary>
        /// Register 395, fan stop delay of the DCH block.
        /// </summary>
        private void btnDCHSetupFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("fan_stop_delay"), txtDCHSetupFanStopDelay.Text, Res2Str("sec"),
                                (ushort)395, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250);
        }
        #endregion DCH Fan Stop Delay

        #region DCH Compressor Stop Delay
        /// <summary>
        /// Register 396, the last DCH delay.
        /// </summary>
        private void btnDCHSetupCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("comp_stop_delay"), txtDCHSetupCompStopDelay.Text, Res2Str("sec"),
                                (ushort)396, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250);
        }
        #endregion DCH Compressor Stop Delay

        #region DCH HPS
        /// <summary>
        /// Pressure in tenths of a bar: -1.0 to 50.0 bar is sent as -10 to 500. Raw -11, one step
        /// below the lowest allowed value (-1.1 bar), marks the limit as unused, so it cannot
        /// collide with a real setting.
        /// </summary>
        private void btnDCHSetupHPS_Click(object sender, RoutedEventArgs e)
        {
            // Register 397, tested at recent_data[197]. The match holds only when the stored
            // reading equals -11 as a signed number. An entry of 12.5 bar is sent as 125.
            SetupControllerValue_SingleMatchedValue("HPS", txtDCHSetupHPS.Text, "bar",
                                (ushort)397, 10,
                                Range2Str("-1.0~50.0", "bar"), -1, 50,
                                true, -11, Res2Str("unused"), controller.recent_data[197] == -11);
        }
        #endregion DCH HPS

        #region DCH HPC
        /// <summary>
        /// Register 398, tested at recent_data[198], with the same -11 unused value.
        /// </summary>
        private void btnDCHSetupHPC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("HPC", txtDCHSetupHPC.Text, "bar",
                                (ushort)398, 10,
                                Range2Str("-1.0~50.0", "bar"), -1, 50,
                                true, -11, Res2Str("unused"), controller.recent_data[198] == -11);
        }
        #endregion DCH HPC

        #region DCH LPS
        /// <summary>
        /// Register 399, tested at recent_data[199], with the same -11 unused value.
        /// </summary>
        private void btnDCHSetupLPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LPS", txtDCHSetupLPS.Text, "bar",
                                (ushort)399, 10,
                                Range2Str("-1.0~50.0", "bar"), -1, 50,
                                true, -11, Res2Str("unused"), controller.recent_data[199] == -11);
        }
        #endregion DCH LPS

        #region DCH HPC Deviation
        /// <summary>
        /// Register 400 is the first of the two pressure deviations that close each block.
        /// </summary>
        private void btnDCHSetupHPCDev_Click(object sender, RoutedEventArgs e)
        {
            // Pressure deviations are 1.0 to 30.0 bar in tenths (10 to 300) and have no unused
            // value.
            ParameterSetupControllerValue(Res2Str("hpc_dev"), txtDCHSetupHPCDev.Text, "bar",
                                (ushort)400, 10,
                                Range2Str("1.0~30.0", "bar"), 1, 30);
        }
        #endregion DCH HPC Deviation

        #region DCH LPS Deviation
        /// <summary>
        /// Register 401 closes the DCH block. The DCC block starts at 402, eleven registers after
        /// 391.
        /// </summary>
        private void btnDCHSetupLPSDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("lps_dev"), txtDCHSetupLPSDev.Text, "bar",
                                (ushort)401, 10,
                                Range2Str("1.0~30.0", "bar"), 1, 30);
        }
        #endregion DCH LPS Deviation

        #region DCC Status Start Delay
        /// <summary>
        /// The DCC block is the DCH block moved up by 11. Register 402 is tested at
        /// recent_data[202].
        /// </summary>
        private void btnDCCSetupStatusStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("status_start_delay"), txtDCCSetupStatusStartDelay.Text, Res2Str("sec"),
                                (ushort)402, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250,
                                true, 0, Res2Str("unused"), controller.recent_data[202] == 0);
        }
        #endregion DCC Status Start Delay

        #region DCC Fan Start Delay
        /// <summary>
        /// Register 403, tested at recent_data[203].
        /// </summary>
        private void btnDCCSetupFanStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan_start_delay"), txtDCCSetupFanStartDelay.Text, Res2Str("sec"),
                                (ushort)403, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250,
                                true, 0, Res2Str("unused"), controller.recent_data[203] == 0);
        }
        #endregion DCC Fan Start Delay

        #region DCC Compressor Start Delay
        /// <summary>
        /// Register 404, tested at recent_data[204].
        /// </summary>
        private void btnDCCSetupCompStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_start_delay2"), txtDCCSetupCompStartDelay.Text, Res2Str("sec"),
                                (ushort)404, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250,
                                true, 0, Res2Str("unused"), controller.recent_data[204] == 0);
        }
        #endregion DCC Compressor Start Delay

        #region DCC Status Stop Delay
        /// <summary>
        /// Register 405, the first DCC stop delay.
        /// </summary>
        private void btnDCCSetupStatusStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("status_stop_delay"), txtDCCSetupStatusStopDelay.Text, Res2Str("sec"),
                                (ushort)405, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250);
        }
        #endregion DCC Status Stop Delay

        #region DCC Fan Stop Delay
        /// <summary>
        /// Register 406, DCC fan stop delay.
        /// </summary>
        private void btnDCCSetupFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("fan_stop_delay"), txtDCCSetupFanStopDelay.Text, Res2Str("sec"),
                                (ushort)406, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250);
        }
        #endregion DCC Fan Stop Delay

        #region DCC Compressor Stop Delay
        /// <summary>
        /// Register 407, DCC compressor stop delay.
        /// </summary>
        private void btnDCCSetupCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("comp_stop_delay"), txtDCCSetupCompStopDelay.Text, Res2Str("sec"),
                                (ushort)407, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250);
        }
        #endregion DCC Compressor Stop Delay

        #region DCC HPS
        /// <summary>
        /// Register 408, tested against -11 at recent_data[208].
        /// </summary>
        private void btnDCCSetupHPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("HPS", txtDCCSetupHPS.Text, "bar",
                                (ushort)408, 10,
                                Range2Str("-1.0~50.0", "bar"), -1, 50,
                                true, -11, Res2Str("unused"), controller.recent_data[208] == -11);
        }
        #endregion DCC HPS

        #region DCC HPC
        /// <summary>
        /// Register 409, tested against -11 at recent_data[209].
        /// </summary>
        private void btnDCCSetupHPC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("HPC", txtDCCSetupHPC.Text, "bar",
                                (ushort)409, 10,
                                Range2Str("-1.0~50.0", "bar"), -1, 50,
                                true, -11, Res2Str("unused"), controller.recent_data[209] == -11);
        }
        #endregion DCC HPC

        #region DCC LPS
        /// <summary>
        /// Register 410, tested against -11 at recent_data[210].
        /// </summary>
        private void btnDCCSetupLPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LPS", txtDCCSetupLPS.Text, "bar",
                                (ushort)410, 10,
                                Range2Str("-1.0~50.0", "bar"), -1, 50,
                                true, -11, Res2Str("unused"), controller.recent_data[210] == -11);
        }
        #endregion DCC LPS

        #region DCC HPC Deviation
        /// <summary>
        /// Register 411, the DCC HPC deviation, 1.0 to 30.0 bar in tenths.
        /// </summary>
        private void btnDCCSetupHPCDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("hpc_dev"), txtDCCSetupHPCDev.Text, "bar",
                                (ushort)411, 10,
                                Range2Str("1.0~30.0", "bar"), 1, 30);
        }
        #endregion DCC HPC Deviation

        #region DCC LPS Deviation
        /// <summary>
        /// Register 412 closes the DCC block. The next block starts at 413.
        /// </summary>
        private void btnDCCSetupLPSDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("lps_dev"), txtDCCSetupLPSDev.Text, "bar",
                                (ushort)412, 10,
                                Range2Str("1.0~30.0", "bar"), 1, 30);
        }
        #endregion DCC LPS Deviation

        #region DCCH Status Start Delay
        /// <summary>
        /// The DCCH block starts at 413, eleven after the DCC block, and this register is tested at
        /// recent_data[213].
        /// </summary>
        private void btnDCCHSetupStatusStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("status_start_delay"), txtDCCHSetupStatusStartDelay.Text, Res2Str("sec"),
                                (ushort)413, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250,
                                true, 0, Res2Str("unused"), controller.recent_data[213] == 0);
        }
        #endregion DCCH Status Start Delay

        #region DCCH Fan Start Delay
        /// <summary>
        /// Register 414, tested at recent_data[214].
        /// </summary>
        private void btnDCCHSetupFanStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan_start_delay"), txtDCCHSetupFanStartDelay.Text, Res2Str("sec"),
                                (ushort)414, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250,
                                true, 0, Res2Str("unused"), controller.recent_data[214] == 0);
        }
        #endregion DCCH Fan Start Delay

        #region DCCH Compressor Start Delay
        /// <summary>
        /// Register 415, tested at recent_data[215].
        /// </summary>
        private void btnDCCHSetupCompStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_start_delay2"), txtDCCHSetupCompStartDelay.Text, Res2Str("sec"),
                                (ushort)415, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250,
                                true, 0, Res2Str("unused"), controller.recent_data[215] == 0);
        }
        #endregion DCCH Compressor Start Delay

        #region DCCH Status Stop Delay
        /// <summary>
        /// Register 416, the first DCCH stop delay.
        /// </summary>
        private void btnDCCHSetupStatusStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("status_stop_delay"), txtDCCHSetupStatusStopDelay.Text, Res2Str("sec"),
                                (ushort)416, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250);
        }
        #endregion DCCH Status Stop Delay

        #region DCCH Fan Stop Delay
        /// <summary>
        /// Register 417, DCCH fan stop delay.
        /// </summary>
        private void btnDCCHSetupFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("fan_stop_delay"), txtDCCHSetupFanStopDelay.Text, Res2Str("sec"),
                                (ushort)417, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250);
        }
        #endregion DCCH Fan Stop Delay

        #region DCCH Compressor Stop Delay
        /// <summary>
        /// Register 418, DCCH compressor stop delay.
        /// </summary>
        private void btnDCCHSetupCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("comp_stop_delay"), txtDCCHSetupCompStopDelay.Text, Res2Str("sec"),
                                (ushort)418, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250);
        }
        #endregion DCCH Compressor Stop Delay

        #region DCCH HPS
        /// <summary>
        /// Register 419, tested against -11 at recent_data[219].
        /// </summary>
        private void btnDCCHSetupHPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("HPS", txtDCCHSetupHPS.Text, "bar",
                                (ushort)419, 10,
                                Range2Str("-1.0~50.0", "bar"), -1, 50,
                                true, -11, Res2Str("unused"), controller.recent_data[219] == -11);
        }
        #endregion DCCH HPS

        #region DCCH HPC
        /// <summary>
        /// Register 420, tested against -11 at recent_data[220].
        /// </summary>
        private void btnDCCHSetupHPC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("HPC", txtDCCHSetupHPC.Text, "bar",
                                (ushort)420, 10,
                                Range2Str("-1.0~50.0", "bar"), -1, 50,
                                true, -11, Res2Str("unused"), controller.recent_data[220] == -11);
        }
        #endregion DCCH HPC

        #region DCCH LPS
        /// <summary>
        /// Register 421, tested against -11 at recent_data[221].
        /// </summary>
        private void btnDCCHSetupLPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LPS", txtDCCHSetupLPS.Text, "bar",
                                (ushort)421, 10,
                                Range2Str("-1.0~50.0", "bar"), -1, 50,
                                true, -11, Res2Str("unused"), controller.recent_data[221] == -11);
        }
        #endregion DCCH LPS

        #region DCCH HPC Deviation
        /// <summary>
        /// Register 422, the DCCH HPC deviation.
        /// </summary>
        private void btnDCCHSetupHPCDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("hpc_dev"), txtDCCHSetupHPCDev.Text, "bar",
                                (ushort)422, 10,
                                Range2Str("1.0~30.0", "bar"), 1, 30);
        }
        #endregion DCCH HPC Deviation

        #region DCCH LPS Deviation
        /// <summary>
        /// Register 423 closes the DCCH block.
        /// </summary>
        private void btnDCCHSetupLPSDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("lps_dev"), txtDCCHSetupLPSDev.Text, "bar",
                                (ushort)423, 10,
                                Range2Str("1.0~30.0", "bar"), 1, 30);
        }
        #endregion DCCH LPS Deviation

        #region DEF Status Start Delay
        /// <summary>
        /// The DEF block starts at 424, and its handlers and text boxes carry the DCDef prefix.
        /// This register is tested at recent_data[224].
        /// </summary>
        private void btnDCDefSetupStatusStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("status_start_delay"), txtDCDefSetupStatusStartDelay.Text, Res2Str("sec"),
                                (ushort)424, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250,
                                true, 0, Res2Str("unused"), controller.recent_data[224] == 0);
        }
        #endregion DEF Status Start Delay

        #region DEF Fan Start Delay
        /// <summary>
        /// Register 425, tested at recent_data[225].
        /// </summary>
        private void btnDCDefSetupFanStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fan_start_delay"), txtDCDefSetupFanStartDelay.Text, Res2Str("sec"),
                                (ushort)425, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250,
                                true, 0, Res2Str("unused"), controller.recent_data[225] == 0);
        }
        #endregion DEF Fan Start Delay

        #region DEF Compressor Start Delay
        /// <summary>
        /// Register 426, tested at recent_data[226].
        /// </summary>
        private void btnDCDefSetupCompStartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_start_delay2"), txtDCDefSetupCompStartDelay.Text, Res2Str("sec"),
                                (ushort)426, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250,
                                true, 0, Res2Str("unused"), controller.recent_data[226] == 0);
        }
        #endregion DEF Compressor Start Delay

        #region DEF Status Stop Delay
        /// <summary>
        /// Register 427, the first DEF stop delay.
        /// </summary>
        private void btnDCDefSetupStatusStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("status_stop_delay"), txtDCDefSetupStatusStopDelay.Text, Res2Str("sec"),
                                (ushort)427, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250);
        }
        #endregion DEF Status Stop Delay

        #region DEF Fan Stop Delay
        /// <summary>
        /// Register 428, DEF fan stop delay.
        /// </summary>
        private void btnDCDefSetupFanStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("fan_stop_delay"), txtDCDefSetupFanStopDelay.Text, Res2Str("sec"),
                                (ushort)428, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250);
        }
        #endregion DEF Fan Stop Delay

        #region DEF Compressor Stop Delay
        /// <summary>
        /// Register 429, DEF compressor stop delay.
        /// </summary>
        private void btnDCDefSetupCompStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("comp_stop_delay"), txtDCDefSetupCompStopDelay.Text, Res2Str("sec"),
                                (ushort)429, 1,
                                Range2Str("1~250", Res2Str("sec")), 1, 250);
        }
        #endregion DEF Compressor Stop Delay

        #region DEF HPS
        /// <summary>
        /// Register 430, tested against -11 at recent_data[230].
        /// </summary>
        private void btnDCDefSetupHPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("HPS", txtDCDefSetupHPS.Text, "bar",
                                (ushort)430, 10,
                                Range2Str("-1.0~50.0", "bar"), -1, 50,
                                true, -11, Res2Str("unused"), controller.recent_data[230] == -11);
        }
        #endregion DEF HPS

        #region DEF HPC
        /// <summary>
        /// Register 431, tested against -11 at recent_data[231].
        /// </summary>
        private void btnDCDefSetupHPC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("HPC", txtDCDefSetupHPC.Text, "bar",
                                (ushort)431, 10,
                                Range2Str("-1.0~50.0", "bar"), -1, 50,
                                true, -11, Res2Str("unused"), controller.recent_data[231] == -11);
        }
        #endregion DEF HPC

        #region DEF LPS
        /// <summary>
        /// Register 432, tested against -11 at recent_data[232].
        /// </summary>
        private void btnDCDefSetupLPS_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LPS", txtDCDefSetupLPS.Text, "bar",
                                (ushort)432, 10,
                                Range2Str("-1.0~50.0", "bar"), -1, 50,
                                true, -11, Res2Str("unused"), controller.recent_data[232] == -11);
        }
        #endregion DEF LPS

        #region DEF HPC Deviation
        /// <summary>
        /// Register 433, the DEF HPC deviation.
        /// </summary>
        private void btnDCDefSetupHPCDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("hpc_dev"), txtDCDefSetupHPCDev.Text, "bar",
                                (ushort)433, 10,
                                Range2Str("1.0~30.0", "bar"), 1, 30);
        }
        #endregion DEF HPC Deviation

        #region DEF LPS Deviation
        /// <summary>
        /// Register 434 is the last register of the four blocks.
        /// </summary>
        private void btnDCDefSetupLPSDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("lps_dev"), txtDCDefSetupLPSDev.Text, "bar",
                                (ushort)434, 10,
                                Range2Str("1.0~30.0", "bar"), 1, 30);
        }
        #endregion DEF LPS Deviation

        #region AUXH INJ Temp
        /// <summary>
        /// Injection temperature in tenths with a lower bound of 0.1 ℃, sent as 1 to 1500; this
        /// leaves raw 0 free to mean "unused", which is checked at recent_data[115].
        /// </summary>
        private void btnAuxSetupINJTemp_Click(object sender, RoutedEventArgs e)
        {
            // Register 315 with a scale of 10: an entry of 45.0 ℃ is sent as 450. The lower limit
            // is passed as the fraction 0.1, unlike the whole-number limits elsewhere in this
            // view.
            SetupControllerValue_SingleMatchedValue(Res2Str("inj_temp"), txtAuxSetupINJTemp.Text, "℃",
                                (ushort)315, 10,
                                Range2Str("0.1~150.0", "℃"), 0.1, 150,
                                true, 0, Res2Str("unused"), controller.recent_data[115] == 0);
        }
        #endregion AUXH INJ Temp
    }
}
