/*
 * Lets the user edit controller settings from this detail view, and keeps the real-time graph and
 * status visuals updated from other threads. Helper pairs queue UI changes onto the owning
 * control's Dispatcher, and the matching ...Call method does the actual change on the UI thread.
 * UpdateRealtimeGraphCall keeps up to ten time series, each trimmed to a sliding window. Each
 * click handler builds a localized range label and passes a title, the current text, a unit, an
 * address, a scale, the label and the bounds to SetupControllerValue,
 * SetupControllerValue_SingleMatchedValue or SetupControllerListValue. Where a handler reads a
 * setting's current value, it reads recent_data at the address minus 200; for example, address 282
 * pairs with recent_data[82].
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;



using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using OfficeOpenXml;
using OfficeOpenXml.Drawing;

using Util;

using XControls;

using System.Windows.Media.Animation;
using XLanguage;



#pragma warning disable 1591

namespace XProtocol.DetailView {
    /// <summary>
    /// DV_TORVALOR_HVACCO2License_DDC470_V105.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V105 : BaseDetailView {

        /// <summary>
        /// Its signature matches ShowTHCurrentInCurValuesPanelCall, so that method can be queued
        /// through Dispatcher.BeginInvoke with the same two arguments.
        /// </summary>
        delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow) {
            // On the row's own thread the height changes at once. From any other thread the change
            // is only queued, so the new height has not been applied yet when this method returns.
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);
        }

        /// <summary>
        /// A height of 45 shows the row at a fixed pixel size. A height of 0 collapses it but keeps
        /// the row and its index in the grid.
        /// </summary>
        void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow) {
            if (bShow)
                rdef.Height = new GridLength(45.0);
            else
                rdef.Height = new GridLength(0.0);
        }

        /// <summary>
        /// Its signature matches UpdateRealtimeGraphCall, so all ten sample values can be queued in
        /// one BeginInvoke.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10);
        /// <summary>
        /// This always queues, even when called on the UI thread. The sample's timestamp is
        /// therefore taken when the queued call runs, not when this method is called.
        /// </summary>
        void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10) {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, value7, value8, value9, value10);
        }

        /// <summary>
        /// Trims all ten series to the configured time window, rejects samples that are not newer
        /// than the last point, then appends one point to each enabled series. The ten values map
        /// to rtgraph_col1 through rtgraph_col10 in order.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10) {
            // Taken once so every series appended in this call gets exactly the same timestamp.
            DateTime dtNew = DateTime.Now;

            try {
                RealtimeGraphItem item;

                // Points are only ever appended with newer timestamps, so the oldest point is
                // always at index 0. Popping from the front until a point is young enough trims
                // the whole series; an empty series just exits the loop.
                while (true) {
                    if (rtgraph_col1.Count > 0) {
                        item = rtgraph_col1[0];
                        // RealtimeGraphWidth is multiplied by 60 before it is compared with
                        // seconds, so it counts minutes. With a width of 5, the limit is 300 s: a
                        // head point 301 s old is removed, and one 299 s old stops the loop.
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true) {
                    if (rtgraph_col2.Count > 0) {
                        item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true) {
                    if (rtgraph_col3.Count > 0) {
                        item = rtgraph_col3[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Series 4 to 10 are trimmed every call even when their feature flag stops new
                // points. A disabled series therefore drains to empty as its points age past the
                // window.
                while (true) {
                    if (rtgraph_col4.Count > 0) {
                        item = rtgraph_col4[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true) {
                    if (rtgraph_col5.Count > 0) {
                        item = rtgraph_col5[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col5.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true) {
                    if (rtgraph_col6.Count > 0) {
                        item = rtgraph_col6[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col6.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true) {
                    if (rtgraph_col7.Count > 0) {
                        item = rtgraph_col7[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col7.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true) {
                    if (rtgraph_col8.Count > 0) {
                        item = rtgraph_col8[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col8.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true) {
                    if (rtgraph_col9.Count > 0) {
                        item = rtgraph_col9[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col9.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true) {
                    if (rtgraph_col10.Count > 0) {
                        item = rtgraph_col10[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col10.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Only series 1 is checked for timestamp order. It is one of the series that
                // always gets a point, so its last item holds the newest timestamp. If the clock
                // has not moved past that time, the whole sample is dropped, which keeps every
                // series strictly increasing in time.
                if (rtgraph_col1.Count > 0) {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dtNew <= item.Date)
                        return;
                }

                // Series 1 to 3 always get the new point. Series 4 to 10 depend on the flags
                // below.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = dtNew, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = dtNew, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = dtNew, Rate = value3 });
                // bUseOA controls series 4 and 5 together, so both get a point or neither does.
                if (bUseOA)
                    rtgraph_col4.Add(new RealtimeGraphItem() { Date = dtNew, Rate = value4 });
                if (bUseOA)
                    rtgraph_col5.Add(new RealtimeGraphItem() { Date = dtNew, Rate = value5 });
                // bUseEA controls series 6 and 7 together.
                if (bUseEA)
                    rtgraph_col6.Add(new RealtimeGraphItem() { Date = dtNew, Rate = value6 });
                if (bUseEA)
                    rtgraph_col7.Add(new RealtimeGraphItem() { Date = dtNew, Rate = value7 });
                // bUseMA controls series 8 and 9 together.
                if (bUseMA)
                    rtgraph_col8.Add(new RealtimeGraphItem() { Date = dtNew, Rate = value8 });
                if (bUseMA)
                    rtgraph_col9.Add(new RealtimeGraphItem() { Date = dtNew, Rate = value9 });
                // bUseDefrost controls series 10 on its own.
                if (bUseDefrost)
                    rtgraph_col10.Add(new RealtimeGraphItem() { Date = dtNew, Rate = value10 });
            }
            catch (Exception ex) {
                // The exception is logged and swallowed. If it happens partway through the
                // appends, some series may already hold the new point while others do not.
                Logging.PrintLog("DV_HVACCO2VentCtrl_DDC470_V140::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Its signature matches SetHVACStateCall, so the border and the flag can be queued
        /// together.
        /// </summary>
        delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// This queues unconditionally, so the style change is applied later on the border's
        /// Dispatcher thread, even when called from that thread.
        /// </summary>
        void SetHVACState(Border bd, bool bHVACState) {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        /// <summary>
        /// Swaps between the hvacOnStyle and hvacOffStyle fields of this class. Any other visual
        /// state of the border comes from whichever style is applied.
        /// </summary>
        void SetHVACStateCall(Border bd, bool bHVACState) {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e) {
            // Without a controller there is no recent_data to read, so the user gets an error box
            // and nothing is sent.
            if (controller == null) {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Passes address 252, the current raw value from recent_data[52] narrowed to ushort,
            // and 1. The forced-defrost handler below passes the same address and current value
            // with 2, through a different helper.
            SetupChangePowerValue(252, (ushort)controller.recent_data[52], 1);
        }

        // 강제제상
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e) {
            if (controller == null) {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Same address and current value as the power handler, but with 2 as the last argument
            // and SetupChangeDefrostValue as the helper.
            SetupChangeDefrostValue(252, (ushort)controller.recent_data[52], 2);
        }

        // 설정온도
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e) {
            // The range text in the label and the numeric bounds passed below are separate
            // literals, so changing the allowed range means editing both.
            string s1 = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));

            // Scale 10 goes with ranges that have one decimal place, such as -20.0~80.0.
            // Whole-number ranges elsewhere use scale 1.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 267, 10, s1, -20.0, 80.0);
        }

        // 설정습도
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e) {
            string s1 = string.Format("{0} : 0.0~100.0%", Res2Str("range"));

            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 268, 10, s1, 0, 100.0);
        }

        // 설정CO2
        private void btnSetupCO2_Click(object sender, RoutedEventArgs e) {
            // Both the label and the bounds come from recent_data[180] and [181], so the CO₂ range
            // follows what the controller last reported. This reads controller without a null
            // check, so controller must be set before this button is used.
            string s1 = string.Format("{0} : {1}~{2}ppm", Res2Str("range"), controller.recent_data[180], controller.recent_data[181]);

            SetupControllerValue("CO₂", txtSetupCO2.Text, "ppm", 373, 1, s1, controller.recent_data[180], controller.recent_data[181]);
        }

        // 팬Prop 동작모드
        private void btnFanPropSetupMode_Click(object sender, RoutedEventArgs e) {
            // Each key is the raw value stored for that choice, and the text is its localized
            // label. The keys here are 0 to 2.
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("cooling_mode"));
            items.Add(1, Res2Str("heating_mode"));
            items.Add(2, Res2Str("constant_temp_mode"));

            // The current choice comes from recent_data[82], which pairs with address 282.
            SetupControllerListValue(Res2Str("fan_rate"), controller.recent_data[82], 282, false, items);
        }
        // 팬Prop 풍량설정 최소운전값
        private void btnFanPropSetupRunMin_Click(object sender, RoutedEventArgs e) {
            // The minimum is capped by the current maximum setting, recent_data[84] (address 284).
            // For example, a maximum of 80 gives a range of 0~80%.
            int max = controller.recent_data[84];
            string s1 = string.Format("{0} : 0~{1}%", Res2Str("range"), max);

            SetupControllerValue(Res2Str("fan_rate_min_run"), txtFanPropSetupRunMin.Text, "%", 283, 1, s1, 0, max);
        }

        // 팬Prop 풍량설정 최대운전값
        private void btnFanPropSetupRunMax_Click(object sender, RoutedEventArgs e) {
            // The maximum is floored by the current minimum setting, recent_data[83]. For example,
            // a minimum of 20 gives 20~100%. Together with the handler above, this keeps minimum ≤
            // maximum as long as recent_data is current.
            int min = controller.recent_data[83];
            string s1 = string.Format("{0} : {1}~100%", Res2Str("range"), min);

            SetupControllerValue(Res2Str("fan_rate_max_run"), txtFanPropSetupRunMax.Text, "%", 284, 1, s1, min, 100);
        }

        // 냉방 편차
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e) {
            // The cooling and heating deviations share the range 0.1~5.0 with scale 10. Only their
            // addresses differ: 269 and 270.
            string s1 = string.Format("{0} : 0.1~5.0℃", Res2Str("range"));

            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 269, 10, s1, 0.1, 5.0);
        }

        // 난방 편차
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e) {
            string s1 = string.Format("{0} : 0.1~5.0℃", Res2Str("range"));

            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 270, 10, s1, 0.1, 5.0);
        }

        // 가습 편차
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e) {
            // The humidify and dehumidify deviations use 0.1~9.9 with scale 10, at addresses 271
            // and 272.
            string s1 = string.Format("{0} : 0.1~9.9%", Res2Str("range"));

            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 271, 10, s1, 0.1, 9.9);
        }

        // 제습 편차
        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e) {
            string s1 = string.Format("{0} : 0.1~9.9%", Res2Str("range"));

            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 272, 10, s1, 0.1, 9.9);
        }
        // CO2 편차
        private void btnSetupCO2Deviation_Click(object sender, RoutedEventArgs e) {
            // The CO₂ deviation is a whole number of ppm, so it uses scale 1, unlike the
            // temperature and humidity deviations.
            string s1 = string.Format("{0} : 0~300ppm", Res2Str("range"));

            SetupControllerValue(Res2Str("co2_dev"), txtSetupCO2Deviation.Text, "ppm", 374, 1, s1, 0, 300);
        }

        // OA 고정개도
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e) {
            // The four fixed damper openings all use 0~100% with scale 1. Their addresses are OA
            // 353, RA 354, EA 355 and SA 356, which is not the order of the handlers in this file.
            string s1 = string.Format("{0} : 0~100%", Res2Str("range"));

            SetupControllerValue(Res2Str("oa_damper"), txtSetupOADamper.Text, "%", 353, 1, s1, 0, 100);
        }

        // EA 고정개도
        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e) {
            string s1 = string.Format("{0} : 0~100%", Res2Str("range"));

            SetupControllerValue(Res2Str("ea_damper"), txtSetupEADamper.Text, "%", 355, 1, s1, 0, 100);
        }

        // RA 고정개도
        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e) {
            string s1 = string.Format("{0} : 0~100%", Res2Str("range"));

            SetupControllerValue(Res2Str("ra_damper"), txtSetupRADamper.Text, "%", 354, 1, s1, 0, 100);
        }

        // SA 고정개도
        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e) {
            string s1 = string.Format("{0} : 0~100%", Res2Str("range"));

            SetupControllerValue(Res2Str("sa_damper"), txtSetupSADamper.Text, "%", 356, 1, s1, 0, 100);
        }

        // 제상동작모드
        private void btnDefrostSetupMode_Click(object sender, RoutedEventArgs e) {
            // The raw values are 0 for fan, 1 for heater and 2 for both. The current choice comes
            // from recent_data[79] (address 279).
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("fan"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("fan_heater"));

            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[79], 279, false, items);
        }

        // 제상운전
        private void btnDefrostSetupOperation_Click(object sender, RoutedEventArgs e) {
            // Raw value 0 means unused. Values 1 to 3 pick the cycle, compressor run time or
            // temperature basis; the current choice is at recent_data[85].
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cycle"));
            items.Add(2, Res2Str("comp_run_time"));
            items.Add(3, Res2Str("temper"));

            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[85], 285, false, items);
        }

        // 제상주기
        private void btnDefrostSetupCycle_Click(object sender, RoutedEventArgs e) {
            // The last argument is true only when the raw value at recent_data[98] is 0. It is
            // passed along with the value 0 and the localized "unused" label. The defrost group
            // passes false as the ninth argument.
            string s1 = string.Format("{0} : 1~24{1}", Res2Str("range"), Res2Str("hours"));

            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtDefrostSetupCycle.Text, Res2Str("hours"), 298, 1, s1, 1, 24, false, 0, Res2Str("unused"), controller.recent_data[98] == 0);
        }

        // 제상시간
        private void btnDefrostSetupTime_Click(object sender, RoutedEventArgs e) {
            // The defrost time is a plain range, 1~200 minutes, with no special 0 value.
            string s1 = string.Format("{0} : 1~200{1}", Res2Str("range"), Res2Str("minute"));

            SetupControllerValue(Res2Str("defrost_time"), txtDefrostSetupTime.Text, Res2Str("minute"), 299, 1, s1, 1, 200);
        }

        // 송풍지연
        private void btnDefrostSetupAirBlowDelay_Click(object sender, RoutedEventArgs e) {
            // The air-blow delay after defrost takes 1~360 s, with the same 0/"unused" handling
            // driven by recent_data[80].
            string s1 = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtDefrostSetupAirBlowDelay.Text, Res2Str("sec"), 280, 1, s1, 1, 360, false, 0, Res2Str("unused"), controller.recent_data[80] == 0);
        }

        // 냉방지연
        private void btnDefrostSetupCoolingDelay_Click(object sender, RoutedEventArgs e) {
            // The cooling delay after defrost mirrors the air-blow delay, using address 286 and
            // recent_data[86].
            string s1 = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtDefrostSetupCoolingDelay.Text, Res2Str("sec"), 286, 1, s1, 1, 360, false, 0, Res2Str("unused"), controller.recent_data[86] == 0);
        }

        // 제상후 고온경보
        private void btnDefrostSetupAlarmDelay_Click(object sender, RoutedEventArgs e) {
            // This alarm delay is counted in minutes (1~240), unlike the delays around it, which
            // are in seconds.
            string s1 = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("minute"));

            // The "currently unused" test reads recent_data[87], the value at register 287
            // minus 200 that the other delay buttons follow.
            SetupControllerValue_SingleMatchedValue(Res2Str("high_temper_alarm_delay_after_defrost"), txtDefrostSetupAlarmDelay.Text, Res2Str("minute"), 287, 1, s1, 1, 240, false, 0, Res2Str("unused"), controller.recent_data[87] == 0);
        }

        // 제상개시온도
        private void btnDefrostSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e) {
            // Scale 10 with a signed one-decimal range, -50.0~150.0℃, at address 291.
            string s1 = string.Format("{0} : -50.0~150.0℃", Res2Str("range"));

            SetupControllerValue(Res2Str("defrost_start_temper"), txtDefrostSetupDefrostStart.Text, "℃", 291, 10, s1, -50.0, 150.0);
        }

        // 램프제어
        private void btnLampControl_Click(object sender, RoutedEventArgs e) {
            // A two-choice toggle: 0 for unused, 1 for used. The current value is at
            // recent_data[88].
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("lamp_control"), controller.recent_data[88], 288, false, items);
        }

        // 램프주기
        private void btnLampCycle_Click(object sender, RoutedEventArgs e) {
            // The lamp cycle accepts 0, while the lamp-on time below starts at 1.
            string s1 = string.Format("{0} : 0~9999{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue(Res2Str("lamp_cycle"), txtLampCycle.Text, Res2Str("sec"), 289, 1, s1, 0, 9999);
        }

        // 랩프점등
        private void btnLampOn_Click(object sender, RoutedEventArgs e) {
            // The lamp-on time takes 1~9999 s at address 290, with no special 0 value.
            string s1 = string.Format("{0} : 1~9999{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue(Res2Str("lamp_on"), txtLampOn.Text, Res2Str("sec"), 290, 1, s1, 1, 9999);
        }

        // 정전복귀
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e) {
            // Addresses 256 to 261 share the range 1~250 s and pass true as the ninth argument.
            // Each one's "unused" test reads recent_data at its address minus 200.
            string s1 = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 256, 1, s1, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        // 운전정지지연
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e) {
            string s1 = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            // The stop delay follows the same pattern, using address 257 and recent_data[57].
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 257, 1, s1, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        // 냉방운전지연
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e) {
            string s1 = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            // The cooling delay uses address 258 and recent_data[58].
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 258, 1, s1, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        // 난방운전지연
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e) {
            string s1 = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            // The heating delay uses address 259 and recent_data[59].
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 259, 1, s1, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[59] == 0);
        }

        // 가습운전지연
        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e) {
            string s1 = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            // The humidify delay uses address 260 and recent_data[60].
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumidDelay.Text, Res2Str("sec"), 260, 1, s1, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[60] == 0);
        }

        // 펌프다운
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e) {
            string s1 = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            // The pump-down setting closes the 256–261 group, using recent_data[61].
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 261, 1, s1, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[61] == 0);
        }

        // 재열제습 정지온도
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e) {
            // This is the only single-matched setting here with scale 10 and a one-decimal range.
            // Its "unused" test reads recent_data[66].
            string s1 = string.Format("{0} : 0.1~30.0℃", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_stop_temper"), txtSetupDeHumidStopTemp.Text, "℃", 266, 10, s1, 0.1, 30.0, true, 0, Res2Str("unused"), controller.recent_data[66] == 0);
        }

        // 냉방단수
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e) {
            // The raw value for direct_prop depends on the setting: 4 for cooling, 5 for heating
            // (which adds step4), and 3 for humidify. Stored values are therefore not
            // interchangeable between these lists.
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("direct_prop"));
            items.Add(5, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[73], 273, true, items);
        }

        // 난방단수
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e) {
            // The heating list has seven entries, 0 to 6, because step4 comes before the
            // proportional modes.
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("direct_prop"));
            items.Add(6, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[75], 275, true, items);
        }

        // 가습단수
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e) {
            // Humidify offers only two steps, so direct_prop is 3 and inverse_prop is 4.
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("direct_prop"));
            items.Add(4, Res2Str("inverse_prop"));

            // Passes the clicked button itself as the first argument instead of a localized title.
            // The humidity alternation, control-sensor and cooling-humidity handlers do the same.
            SetupControllerListValue(sender, controller.recent_data[76], 276, true, items);
        }

        // 냉방동작방식
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e) {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            // 0 selects sequential switching and 1 selects integral shift. The heating and
            // humidity alternation handlers use the same two keys.
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[147], 347, true, items);
        }

        // 난방동작방식
        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e) {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            // The heating alternation uses address 348 and recent_data[148].
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[148], 348, true, items);
        }

        // 습도동작방식
        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e) {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            // The humidity alternation uses address 349 and recent_data[149], with sender as the
            // first argument.
            SetupControllerListValue(sender, controller.recent_data[149], 349, true, items);
        }

        // 제어센서선택
        private void btnSetupControlsensor_Click(object sender, RoutedEventArgs e) {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            // "NTC" is a fixed literal rather than a resource key, so it is not translated. Only
            // key 0 goes through Res2Str.
            items.Add(0, Res2Str("comm"));
            items.Add(1, "NTC");

            SetupControllerListValue(sender, controller.recent_data[150], 350, true, items);
        }

        // 제습동작방식
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e) {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            // Raw value 0 means unused. Values 1 and 2 choose the cooling or heating defrost mode;
            // the current choice is at recent_data[74].
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling_defrost"));
            items.Add(2, Res2Str("heating_defrost"));

            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[74], 274, true, items);
        }

        // 냉방 습도제어 작동
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e) {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            // A two-choice toggle at address 277, with the current value at recent_data[77].
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[77], 277, true, items);
        }

        // DO18출력
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e) {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            
            // The title "DO18" is a literal. Keys 0 and 1 choose between the two localized
            // outputs, and the current value is at recent_data[145].
            items.Add(0, Res2Str("wl"));
            items.Add(1, Res2Str("dehumi"));
            
            SetupControllerListValue("DO18", controller.recent_data[145], 345, true, items);
        }

        // 송풍OP모드
        private void btnSetupAirBlowOPMode_Click(object sender, RoutedEventArgs e) {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            // Raw value 0 means manual and 1 means auto. The current choice is at recent_data[78].
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[78], 278, true, items);
        }

        // S/F 리턴 알람 시간
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e) {
            // The alarm-time handlers for addresses 302 to 310 share the range 1~250 s and pass
            // true as the ninth argument. Each one's "unused" test reads recent_data[102] through
            // [110].
            string s1 = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"), txtSetupSFAlarm.Text, Res2Str("sec"), 302, 1, s1, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        // R/F 리턴 알람 시간
        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e) {
            string s1 = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            // The R/F return alarm time uses address 303 and recent_data[103].
            SetupControllerValue_SingleMatchedValue(Res2Str("rf_alarm_time"), txtSetupRFAlarm.Text, Res2Str("sec"), 303, 1, s1, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        // COMP 알람 시간
        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e) {
            string s1 = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            // The first compressor alarm time uses address 304 and recent_data[104].
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), txtSetupCompAlarm.Text, Res2Str("sec"), 304, 1, s1, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[104] == 0);
        }

        // COMP2 알람 시간
        private void btnSetupComp2Alarm_Click(object sender, RoutedEventArgs e) {
            string s1 = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            // The second compressor alarm time uses address 305 and recent_data[105].
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), txtSetupComp2Alarm.Text, Res2Str("sec"), 305, 1, s1, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[105] == 0);
        }

        // COMP3 알람 시간
        private void btnSetupComp3Alarm_Click(object sender, RoutedEventArgs e) {
            string s1 = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            // The third compressor alarm time uses address 306 and recent_data[106].
            SetupControllerValue_SingleMatchedValue(Res2Str("comp3_alarm_time"), txtSetupComp3Alarm.Text, Res2Str("sec"), 306, 1, s1, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        // 램프2 알람 시간
        private void btnSetupLampAlarm_Click(object sender, RoutedEventArgs e) {
            string s1 = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            // The lamp alarm time uses address 307 and recent_data[107].
            SetupControllerValue_SingleMatchedValue(Res2Str("lamp2_alarm_time"), txtSetupLampAlarm.Text, Res2Str("sec"), 307, 1, s1, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        // 난방온도 알람 시간
        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e) {
            string s1 = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            // The heating temperature alarm time uses address 308 and recent_data[108].
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeatingAlarm.Text, Res2Str("sec"), 308, 1, s1, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        // 가습헌재 알람 시간
        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e) {
            string s1 = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            // The humidify alarm time uses address 309 and recent_data[109].
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumidAlarm.Text, Res2Str("sec"), 309, 1, s1, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        // 누수 알람 시간
        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e) {
            string s1 = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));

            // The last setting in the alarm group uses address 310 and recent_data[110].
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupLeakAlarm.Text, Res2Str("sec"), 310, 1, s1, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[110] == 0);
        }
    }
}
