/*
 * Setup part of a WPF detail view for one HVAC controller. It moves display updates onto the UI
 * dispatcher and turns button and image clicks into setting requests. UpdateRealtimeGraph can be
 * called from any thread. It queues UpdateRealtimeGraphCall on the plotter's dispatcher, which
 * trims and extends ten series collections shared with the rest of the class. Each click handler
 * builds a localized prompt label, a range text and numeric bounds, then passes them with a target
 * number to SetupControllerValue, SetupControllerValue_SingleMatchedValue or
 * SetupControllerListValue. Current values and some bounds are read from controller.recent_data,
 * so controller must be set and that array filled before most handlers are clicked; only the power
 * and forced-defrost images check controller for null.
 */
using System;
using System.Drawing;
using System.Timers;
using System.Threading;
using System.Diagnostics;
using System.Windows.Data;
using System.Windows.Controls;

using Microsoft.Win32;
using Microsoft.Research.DynamicDataDisplay;

using System.Windows.Threading;
using System.Windows.Media;
using System.Windows;
using System.Windows.Input;

using Util;
using XLanguage;
using Facilities;
using Newtonsoft.Json;

using Border = System.Windows.Controls.Border;
using Point = System.Windows.Point;
using Size = System.Drawing.Size;
using Image = System.Windows.Controls.Image;
using Binding = System.Windows.Data.Binding;
using MessageBox = System.Windows.MessageBox;

namespace XProtocol.DetailView {
    /// <summary>
    /// DV_HVACCO2VentCtrl_DDC470_V151.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACCO2VentCtrl_DDC470_V151 : BaseDetailView
    {
        #region Private Method For Thread-Safe
        /// <summary>
        /// Shows or hides a grid row from any thread. On the row's own dispatcher thread it applies
        /// the change at once; otherwise it queues the same call with BeginInvoke, so the caller
        /// does not wait and the height changes later.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow) {
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), new object[] { rdef, bShow });
        }
        /// <summary>
        /// Height 45 shows the row and 0 collapses it. The row stays in the grid either way, so the
        /// rows below keep their indices.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow) {
            if (bShow) 
                rdef.Height = new GridLength(45);
            else rdef.Height = new GridLength(0);
        }
        /// <summary>
        /// Always queues the work on the plotter's dispatcher with BeginInvoke, even when already
        /// on the UI thread, so callers never touch the bound collections directly. The values are
        /// passed in series order 1 to 10.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2
            , double value3, double value4, double value5
            , double value6, double value7, double value8, double value9, double value10)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall)
                , new object[] { value1, value2, value3, value4, value5, value6, value7, value8, value9, value10 });
        }
        /// <summary>
        /// Runs on the UI thread. It first limits each rtgraph_col series to a sliding time window,
        /// then appends one point per enabled series, all stamped with the same time.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2
            , double value3, double value4, double value5
            , double value6, double value7, double value8, double value9, double value10)
        {
            // One timestamp is shared by every series appended in this call, so points of
            // different series line up on the x axis. The trimming loops below read DateTime.Now
            // afresh instead.
            DateTime date = DateTime.Now;

            try
            {
                RealtimeGraphItem item;

                #region 기존 데이터가 표시영역 이내에 있는지 체크하여 벗어난 데이터는 delete
                // Removes items from the front only while the oldest one is outside the window,
                // and stops at the first item inside it. This relies on items being appended in
                // rising time order. Example: with RealtimeGraphWidth 10 the window is 600
                // seconds, so an item 601 seconds old is removed and one 599 seconds old ends the
                // loop. An empty series ends the loop at once.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];
                        // The width is multiplied by 60 to compare against seconds, and it is read
                        // from the manager on every test, so a changed RealtimeGraphWidth takes
                        // effect on the next update.
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                // Each of the ten series is trimmed on its own by the same loop.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        item = rtgraph_col3[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                // Series 4 to 10 are trimmed even when their bUse flag is off. Points they already
                // hold therefore still age out after the flag stops new appends.
                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        item = rtgraph_col4[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        item = rtgraph_col5[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col5.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        item = rtgraph_col6[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col6.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col7.Count > 0)
                    {
                        item = rtgraph_col7[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col7.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col8.Count > 0)
                    {
                        item = rtgraph_col8[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col8.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col9.Count > 0)
                    {
                        item = rtgraph_col9[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col9.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col10.Count > 0)
                    {
                        item = rtgraph_col10[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col10.RemoveAt(0);
                        else break;
                    }
                    else break;
                }
                #endregion

                //마지막 데이터의 시각보다 이후가 아니면 무시.
                if (rtgraph_col1.Count > 0)
                {
                    // Only series 1 is checked by the time guard, because series 1 to 3 are
                    // appended on every accepted call. A timestamp equal to or earlier than its
                    // last point drops the whole call for all ten series, which keeps every series
                    // in the rising time order the trimming loops depend on.
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (date <= item.Date) return;
                }

                // Series 1 to 3 are appended unconditionally, so they always hold exactly one
                // point per accepted call.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = date, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = date, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = date, Rate = value3 });

                // Series 4 to 10 are appended only when their flag is set: in pairs for the OA, EA
                // and MA flags, and singly for defrost. Values passed for disabled series are
                // discarded.
                if (bUseOA) rtgraph_col4.Add(new RealtimeGraphItem() { Date = date, Rate = value4 });
                if (bUseOA) rtgraph_col5.Add(new RealtimeGraphItem() { Date = date, Rate = value5 });
                if (bUseEA) rtgraph_col6.Add(new RealtimeGraphItem() { Date = date, Rate = value6 });
                if (bUseEA) rtgraph_col7.Add(new RealtimeGraphItem() { Date = date, Rate = value7 });
                if (bUseMA) rtgraph_col8.Add(new RealtimeGraphItem() { Date = date, Rate = value8 });
                if (bUseMA) rtgraph_col9.Add(new RealtimeGraphItem() { Date = date, Rate = value9 });
                if (bUseDefrost) rtgraph_col10.Add(new RealtimeGraphItem() { Date = date, Rate = value10 });
            }
            catch (Exception ex)
            {
                // Any exception is only logged. A failed update loses that point but does not stop
                // later updates.
                Logging.PrintLog("DV_HVACCO2VentCtrl_DDC470_V140::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// HVAC 동작 상태를 표시합니다.
        /// </summary>
        /// <param name="bd">HVAC on/off image border</param>
        /// <param name="bHVACState">HVAC state</param>
        private void SetHVACState(Border bd, bool bHVACState) {
            // Like UpdateRealtimeGraph, this always queues through BeginInvoke, so the style
            // change lands after the caller returns.
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), new object[] { bd, bHVACState });
        }
        private void SetHVACStateCall(Border bd, bool bHVACState) {
            // Swaps the border between the two preset styles held in hvacOnStyle and hvacOffStyle.
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else bd.Style = hvacOffStyle;
        }
        
        #region Event Handler 혹은 On로 시작하는 처리 함수
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Shows a localized error and stops before recent_data is read.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Passes 252 as the target number, the current value read from recent_data[52], and 1
            // as the last argument. The forced-defrost image below passes the same pair with 2, so
            // both requests start from the same current value.
            SetupChangePowerValue((ushort)252, (ushort)controller.recent_data[52], 1);
        }
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangeDefrostValue((ushort)252, (ushort)controller.recent_data[52], 2);
        }
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Ranges shown with one decimal place pass 10, while whole-number ranges elsewhere
            // pass 1. The numeric bounds -20 and 80 are passed separately from the text, so the
            // text and the bounds must be edited together.
            string sRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", (ushort)267, 10, sRange, -20, 80);
        }
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            // Humidity range is 0.0 to 100.0% with 10 passed. The night humidity handler below
            // repeats these bounds for target 390.
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", (ushort)268, 10, sRange, 0, 100);
        }
        private void btnSetupCO2_Click(object sender, RoutedEventArgs e)
        {
            // The CO₂ range is not fixed. Its lower and upper bounds are read from
            // recent_data[179] and recent_data[180] at click time, and the same two values feed
            // both the range text and the numeric bounds, so the two always agree.
            string sRange = string.Format("{0} : {1}~{2}ppm", Res2Str("range"), controller.recent_data[179], controller.recent_data[180]);
            SetupControllerValue("CO₂", txtSetupCO2.Text, "ppm", (ushort)373, 1, sRange, (double)controller.recent_data[179], (double)controller.recent_data[180]);
        }

        /// <summary>
        /// List settings pair each integer code with a localized label. The current code is read
        /// from recent_data at the index 200 below the target number, here 204 for 404. Every
        /// current-value read in this file follows that pattern.
        /// </summary>
        private void btnSetupLamp_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("manual"));
            items.Add(2, Res2Str("auto"));
            SetupControllerListValue("LAMP", (int)controller.recent_data[204], (ushort)404, false, items);
        }
        #endregion

        /// <summary>
        /// Night mode uses a two-entry list at 388. The night temperature, humidity and hour
        /// handlers below use targets 389 to 392.
        /// </summary>
        private void btnNightSetupUse_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("night_mode"), (int)controller.recent_data[188], (ushort)388, false, items);
        }

        private void btnNightSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("night_mode_temper"), txtNightSetupTemper.Text, "℃", (ushort)389, 10, sRange, -20, 80);
        }

        private void btnNightSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("night_mode_humi"), txtNightSetupHumid.Text, "%", (ushort)390, 10, sRange, 0, 100);
        }

        private void btnNightSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 0~23{1}", Res2Str("range"), Res2Str("hour2"));
            // Hour bounds are 0 to 23, so 24 lies outside the bounds passed. The localized hour2
            // text serves both as the prompt unit and in the range text.
            SetupControllerValue(Res2Str("night_mode_start_time"), txtNightSetupStartTime.Text, Res2Str("hour2"), (ushort)391, 1, sRange, 0, 23);
        }

        private void btnNightSetupStopTime_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 0~23{1}", Res2Str("range"), Res2Str("hour2"));
            SetupControllerValue(Res2Str("night_mode_finish_time"), txtNightSetupStopTime.Text, Res2Str("hour2"), (ushort)392, 1, sRange, 0, 23);
        }

        #region 팬
        /// <summary>
        /// Fan rate mode takes codes 0 to 2. Unlike the other list handlers here, it passes
        /// recent_data[198] without an int cast.
        /// </summary>
        private void btnFanPropSetupMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling_mode"));
            items.Add(1, Res2Str("heating_mode"));
            items.Add(2, Res2Str("constant_temp_mode"));
            SetupControllerListValue(Res2Str("fan_rate"), controller.recent_data[198], (ushort)398, false, items);
        }

        private void btnFanPropSetupRunMin_Click(object sender, RoutedEventArgs e)
        {
            // The upper bound is the current maximum run rate from recent_data[200], so the bounds
            // keep the minimum at or below it. Example: with the maximum at 80, the range reads
            // 0~80% and 85 lies outside the bounds.
            int maxValue = (int)controller.recent_data[200];
            string sRange = string.Format("{0} : 0~{1}%", Res2Str("range"), maxValue);
            SetupControllerValue(Res2Str("fan_rate_min_run"), txtFanPropSetupRunMin.Text, "%", (ushort)399, 1, sRange, 0, maxValue);
        }

        private void btnFanPropSetupRunMax_Click(object sender, RoutedEventArgs e)
        {
            // Mirror of the handler above: the lower bound is the current minimum from
            // recent_data[199]. With the minimum at 30, the bounds become 30 to 100. Both bounds
            // come from the last data read, so they move only after recent_data refreshes.
            int minValue = (int)controller.recent_data[199];
            string sRange = string.Format("{0} : {1}~100%", Res2Str("range"), minValue);
            SetupControllerValue(Res2Str("fan_rate_max_run"), txtFanPropSetupRunMax.Text, "%", (ushort)400, 1, sRange, minValue, 100);
        }

        /// <summary>
        /// Night bounds are fixed at 0 to 100 and do not depend on the other night value, unlike
        /// the day pair above.
        /// </summary>
        private void btnFanPropSetupRunNightMin_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("night_fan_rate_min_run"), txtFanPropSetupRunNightMin.Text, "%", (ushort)405, 1, sRange, 0, 100);
        }

        private void btnFanPropSetupRunNightMax_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("night_fan_rate_max_run"), txtFanPropSetupRunNightMax.Text, "%", (ushort)406, 1, sRange, 0, 100);
        }
        #endregion

        #region Deviation
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 0.1~5.0℃", Res2Str("range"));
            // Temperature and humidity deviations start at 0.1, not 0, and pass 10 to match their
            // one-decimal range text.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", (ushort)269, 10, sRange, 0.1, 5);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", (ushort)270, 10, sRange, 0.1, 5);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 0.1~9.9%", Res2Str("range"));
            // Humidity deviations stop at 9.9%, while temperature deviations stop at 5.0℃.
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", (ushort)271, 10, sRange, 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", (ushort)272, 10, sRange, 0.1, 9.9);
        }

        private void btnSetupCO2Deviation_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 0~1000ppm", Res2Str("range"));
            // CO₂ deviation is a whole-number range, so 1 is passed. Its bounds of 0 to 1000 ppm
            // include zero, unlike the other deviations.
            SetupControllerValue(Res2Str("co2_dev"), txtSetupCO2Deviation.Text, "ppm", (ushort)374, 1, sRange, 0, 1000);
        }
        #endregion

        #region 댐퍼
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 0~100%", Res2Str("range"));
            // Damper targets run 353 for OA, 354 for RA, 355 for EA and 356 for SA. The handlers
            // appear in OA, EA, RA, SA order, so match them by number, not by position.
            SetupControllerValue(Res2Str("oa_damper"), txtSetupOADamper.Text, "%", (ushort)353, 1, sRange, 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("ea_damper"), txtSetupEADamper.Text, "%", (ushort)355, 1, sRange, 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("ra_damper"), txtSetupRADamper.Text, "%", (ushort)354, 1, sRange, 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("sa_damper"), txtSetupSADamper.Text, "%", (ushort)356, 1, sRange, 0, 100);
        }
        #endregion

        #region 제상
        /// <summary>
        /// Defrost type codes are 0 fan, 1 heater and 2 both. The current code comes from
        /// recent_data[195].
        /// </summary>
        private void btnDefrostSetupMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("fan"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("fan_heater"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[195], (ushort)395, false, items);
        }

        /// <summary>
        /// Defrost operation takes four codes, with 0 as the unused choice. The current code is
        /// recent_data[201].
        /// </summary>
        private void btnDefrostSetupOperation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cycle"));
            items.Add(2, Res2Str("comp_run_time"));
            items.Add(3, Res2Str("temper"));
            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[201], (ushort)401, false, items);
        }

        private void btnDefrostSetupCycle_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 1~24{1}", Res2Str("range"), Res2Str("hours"));
            // The SingleMatchedValue variant adds four arguments after the bounds: a flag, the
            // special value 0, the unused text as its label, and whether the current value in
            // recent_data[185] equals 0. The range text starts at 1, so 0 is carried only by that
            // special pair. The defrost handlers pass false for the flag, while the delay and
            // alarm handlers below pass true.
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtDefrostSetupCycle.Text, Res2Str("hours"), (ushort)385, 1, sRange, 1, 24, false, 0, Res2Str("unused"), controller.recent_data[185] == 0);
        }

        private void btnDefrostSetupTime_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 1~200{1}", Res2Str("range"), Res2Str("minute"));
            // Defrost time has no special zero, so the plain SetupControllerValue is used with
            // bounds of 1 to 200 minutes.
            SetupControllerValue(Res2Str("defrost_time"), txtDefrostSetupTime.Text, Res2Str("minute"), (ushort)386, 1, sRange, 1, 200);
        }

        private void btnDefrostSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));
            // Same special-zero pattern with bounds of 1 to 360 seconds. The zero test reads
            // recent_data[196], 200 below target 396.
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtDefrostSetupAirBlowDelay.Text, Res2Str("sec"), (ushort)396, 1, sRange, 1, 360, false, 0, Res2Str("unused"), controller.recent_data[196] == 0);
        }

        private void btnDefrostSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtDefrostSetupCoolingDelay.Text, Res2Str("sec"), (ushort)402, 1, sRange, 1, 360, false, 0, Res2Str("unused"), controller.recent_data[202] == 0);
        }

        private void btnDefrostSetupAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("high_temper_alarm_delay_after_defrost"), txtDefrostSetupAlarmDelay.Text, Res2Str("minute"), (ushort)403, 1, sRange, 1, 240, false, 0, Res2Str("unused"), controller.recent_data[203] == 0);
        }

        private void btnDefrostSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : -50.0~150.0℃", Res2Str("range"));
            // The widest range in this view, -50.0 to 150.0℃, with 10 passed to match its one
            // decimal place.
            SetupControllerValue(Res2Str("defrost_start_temper"), txtDefrostSetupDefrostStart.Text, "℃", (ushort)407, 10, sRange, -50, 150);
        }
        #endregion

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // The delay handlers for targets 256 to 261 share bounds of 1 to 250 seconds and the
            // special value 0. Each one tests recent_data at the matching index, 56 to 61.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), (ushort)256, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), (ushort)257, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), (ushort)258, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), (ushort)259, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[59] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"), (ushort)260, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[60] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), (ushort)261, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[61] == 0);
        }

        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 0.1~30.0℃", Res2Str("range"));
            // The only one-decimal setting that uses the special-zero variant: bounds of 0.1 to
            // 30.0 with 10 passed, and the zero test on recent_data[66].
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃", (ushort)266, 10, sRange, 0.1, 30.0, true, 0, Res2Str("unused"), controller.recent_data[66] == 0);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("direct_prop"));
            items.Add(5, Res2Str("inverse_prop"));
            // Cooling step codes run 0 to 5. All the step, shift, DO18 and airblow lists pass true
            // for the fourth argument, while the night, lamp, fan mode and defrost lists pass
            // false.
            SetupControllerListValue(Res2Str("cooling_step"), (int)controller.recent_data[73], (ushort)273, true, items);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("direct_prop"));
            items.Add(6, Res2Str("inverse_prop"));
            // Heating adds step4, so the proportional choices shift: direct_prop is code 5 here,
            // but 4 for cooling and 3 for humidity. Build each list in its own code order rather
            // than copying from a neighbour.
            SetupControllerListValue(Res2Str("heating_step"), (int)controller.recent_data[75], (ushort)275, true, items);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("direct_prop"));
            items.Add(4, Res2Str("inverse_prop"));
            // The humidity step list has only two steps, so its proportional choices are codes 3
            // and 4.
            SetupControllerListValue(Res2Str("humi_step"), (int)controller.recent_data[76], (ushort)276, true, items);
        }

        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            // The shift lists for cooling, heating and humidity use codes 0 and 1 at targets 347
            // to 349, reading recent_data[147] to [149].
            SetupControllerListValue(Res2Str("cooling_shift"), (int)controller.recent_data[147], (ushort)347, true, items);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), (int)controller.recent_data[148], (ushort)348, true, items);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("humidify_shift"), (int)controller.recent_data[149], (ushort)349, true, items);
        }

        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling_defrost"));
            items.Add(2, Res2Str("heating_defrost"));
            // Despite its name, this handler sets the dehumidification type at 274 with three
            // codes, not a shift choice.
            SetupControllerListValue(Res2Str("dehumi_type"), (int)controller.recent_data[74], (ushort)274, true, items);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), (int)controller.recent_data[77], (ushort)277, true, items);
        }

        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("wl"));
            items.Add(1, Res2Str("dehumi"));
            // The prompt label DO18 is fixed text rather than a localized string. Codes 0 and 1
            // pick between the two localized choices.
            SetupControllerListValue("DO18", (int)controller.recent_data[145], (ushort)345, true, items);
        }

        private void btnSetupAirBlowOPMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            // Airblow mode lists manual as 0 and auto as 1. That is a different order from the
            // lamp list, where 1 is manual and 2 is auto.
            SetupControllerListValue(Res2Str("airblow_type"), (int)controller.recent_data[194], (ushort)394, true, items);
        }

        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // The alarm time handlers at 302 to 307 follow the special-zero pattern. Most use 1 to
            // 250 seconds, but the compressor 1 and lamp handlers allow up to 600.
            SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"), txtSetupSFAlarm.Text, Res2Str("sec"), (ushort)302, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"), txtSetupRFAlarm.Text, Res2Str("sec"), (ushort)303, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 1~600{1}", Res2Str("range"), Res2Str("sec"));
            // The upper bound is 600 here, unlike compressor 2 and 3 below at 250. The range text
            // and the bound must change together.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), txtSetupCompAlarm.Text, Res2Str("sec"), (ushort)304, 1, sRange, 1, 600, true, 0, Res2Str("unused"), controller.recent_data[104] == 0);
        }

        private void btnSetupComp2Alarm_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), txtSetupComp2Alarm.Text, Res2Str("sec"), (ushort)305, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[105] == 0);
        }

        private void btnSetupComp3Alarm_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp3_alarm_time"), txtSetupComp3Alarm.Text, Res2Str("sec"), (ushort)306, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupLampAlarm_Click(object sender, RoutedEventArgs e)
        {
            string sRange = string.Format("{0} : 1~600{1}", Res2Str("range"), Res2Str("sec"));
            // Last alarm time: bounds of 1 to 600 seconds, with the zero test on recent_data[107],
            // 200 below target 307.
            SetupControllerValue_SingleMatchedValue(Res2Str("lamp2_alarm_time"), txtSetupLampAlarm.Text, Res2Str("sec"), (ushort)307, 1, sRange, 1, 600, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }
    }
}
