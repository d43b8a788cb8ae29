/*
 * Shows one controller's status and settings in a WPF detail view and sends setting changes back
 * to it. UpdateUI takes a raw byte frame and reads each numbered address through Util.CalAddress.
 * It turns the values into localized text, LED images, animation states, a remote-stop blink
 * thread and a point on the real-time temperature graph. The button and image handlers read the
 * current value from controller.recent_data, where in every handler here the index is the address
 * minus 200, and pass title, address, scale and range to base-class setup dialogs. The defrost
 * schedule window is held in a field only while its modal dialog is open, so UpdateUI can feed it
 * live times and its callback can write hour and minute pairs back.
 */
using Common;
using Facilities;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using XControls;
using XLanguage;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC1CycleSepV332.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC1CycleSepV332 : BaseDetailView
    {
        /// <summary>
        /// Points of the real-time temperature line. Init binds them to the plotter through
        /// CreateRealtimeGraphDataSource, and only UpdateRealtimeGraphCall changes them, on the
        /// plotter's dispatcher, by trimming old points and appending new ones.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        //현재 윈도우
        private ScheduleChartWnd defrostScheduleWnd = null;
        /// <summary>
        /// Blink phase for the remote-stop text: true means the next RemoteFlicker step shows the
        /// text, false means it hides it.
        /// </summary>
        private bool bFlicker = false;
        /// <summary>
        /// Background thread running RemoteFlicker; UpdateUI starts one when address 261 reads 1
        /// and no earlier thread is still alive.
        /// </summary>
        private System.Threading.Thread thFlicker = null;
        /// <summary>
        /// Loop flag for RemoteFlicker; UpdateUI clears it when address 261 reads 0, so the thread
        /// leaves its loop after its current sleep.
        /// </summary>
        private bool bthFlicker = false;

        /// <summary>
        /// Delegate signatures used with Dispatcher.BeginInvoke so visibility changes run on the UI
        /// thread whatever thread asks for them.
        /// </summary>
        delegate void DefrostTemperInCurValuesPanelDelegate(bool bShowDefrostTemper);
        delegate void UPdateRemoteVisibility(bool bVal);
        /// <summary>
        /// Builds the controls and the graph only; this constructor sets neither a controller nor a
        /// header name.
        /// </summary>
        public DV_UC1CycleSepV332()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Shows controllerName in the header and stores ctrl, whose recent_data the setup handlers
        /// read as current values and whose IDs and name the schedule dialog uses.
        /// </summary>
        public DV_UC1CycleSepV332(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            
            UpdateTextBlock(this.txtDetailController, controllerName);            
            this.controller = ctrl;

            Init();
        }
        /// <summary>
        /// Creates the single temperature line on realtimePlotter: orange, 2 px wide, with the
        /// localized "temper" legend entry aligned to the right. It runs after InitializeComponent
        /// in both constructors because it uses realtimePlotter and dateAxis from the XAML.
        /// </summary>
        private void Init()
        {
            System.Windows.Media.Color[] color = { new System.Windows.Media.Color() };
            
            color[0] = Color.FromRgb(255, 161, 0);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), color[0], 2, Res2Str("temper"));
            
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }
        /// <summary>
        /// Wraps the collection so the plotter redraws as it changes. X comes from each item's Date
        /// converted by dateAxis, so points land on the date axis, and Y is the item's Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Shows or hides the remote-stop text. It is called from the flicker thread and from
        /// UpdateUI, so when the caller is not on the text's thread it re-posts itself through
        /// BeginInvoke with the same argument and returns without waiting.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            if (txtRemoteStop.CheckAccess())
            {
                if (bVal == true)
                {
                    txtRemoteStop.Visibility = Visibility.Visible;
                }
                else
                {
                    // Hidden keeps the element's layout space, so the surrounding controls do not
                    // move while the text blinks.
                    txtRemoteStop.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                this.txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), bVal);

            }
        }
        /// <summary>
        /// Thread body for the remote-stop blink: the text is visible for 1500 ms, then hidden for
        /// 500 ms, repeating while bthFlicker stays true. Each visibility change is posted without
        /// waiting, so the sleeps alone set the rhythm.
        /// </summary>
        public void RemoteFlicker()
        {
            while (bthFlicker)
            {
                if (bFlicker)
                {
                    RemoteVisibility(true);
                    // Flipping the phase after each step makes the next pass of the loop do the
                    // opposite.
                    bFlicker = false;

                    System.Threading.Thread.Sleep(1500);
                }
                else
                {
                    RemoteVisibility(false);
                    bFlicker = true;

                    System.Threading.Thread.Sleep(500);
                }
            }
        }
        /// <summary>
        /// Decodes one frame of controller data into the whole view; null or empty frames are
        /// ignored. Each value comes through a Util.CalAddress helper given a numbered address, or
        /// from a byte index that mGetConverterAddressPos returns. Most numeric settings follow one
        /// pattern: 0 shows the localized "unused" text and any other value shows the number with
        /// its unit. Temperatures arrive as signed tenths of a degree.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;
            int value_pos;
            byte[] dt_addr = new byte[2];
            Int16 retValue;
            UInt16 bValue;
            string retStr = string.Empty;
            double dTemp;
            UInt16 defrostCycle = 0;

            //setup
            retValue = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            // Signed tenths of a degree: a raw -185 prints as -18.5℃.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", retValue * 0.1));
            
            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 201);
            // Unsigned tenths: a raw 15 prints as 1.5℃.
            UpdateTextBlock(txtSetupCoolingTolerance, string.Format("{0:F1}℃", bValue * 0.1));

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 202);
            // Zero marks the heating tolerance as not used; any other value is tenths of a degree.
            if (bValue == 0)
                UpdateTextBlock(txtSetupHeatingTolerance, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingTolerance, string.Format("{0:F1}℃", bValue * 0.1));

            // Seconds settings: 0 shows unused, any other value shows the number with the 초
            // suffix.
            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 203);
            if (bValue == 0)
                UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPowerReturn, string.Format("{0}초", bValue));

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 204);
            if (bValue == 0)
                UpdateTextBlock(txtSetupStopWait, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupStopWait, string.Format("{0}초", bValue));

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 205);
            // Codes 0 to 2 map to manual, auto and mixing; any other code prints the literal
            // "unknown".
            if(bValue == 0)
                UpdateTextBlock(txtSetupAirBlowType, Res2Str("manual"));
            else if(bValue == 1)
                UpdateTextBlock(txtSetupAirBlowType, Res2Str("auto"));
            else if(bValue == 2)
                UpdateTextBlock(txtSetupAirBlowType, Res2Str("mixing"));
            else
                UpdateTextBlock(txtSetupAirBlowType, "unknown");

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            if (bValue == 0)
                UpdateTextBlock(txtSetupCoolingWait, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingWait, string.Format("{0}초", bValue));

            retValue = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            // Pump-down is read as signed: -1 is shown as LP, 0 as unused and positive values as
            // seconds. btnSetupPumpDown_Click offers the same two special values.
            if (retValue == -1)
                UpdateTextBlock(txtSetupPumpDown, "LP");
            else if (retValue == 0)
                UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPumpDown, string.Format("{0}초", retValue));

            // The DI5 function code sets one label that goes to the setup title, the DI5 setting
            // text and the contact title, so all three stay in step.
            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 211);
            if (bValue == 0)
                retStr = Res2Str("defrost");
            else if (bValue == 1)
                retStr = "OP";
            else
                retStr = "Unknown";
            UpdateTextBlock(txtSetupTitleDefrostOrOPTime, retStr);
            UpdateTextBlock(txtSetupDI5, retStr);
            UpdateTextBlock(txtCPDI5Title, retStr);
            
            // The same three-way labelling for DI6; codes other than 0 and 1 print "Unknown".
            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 212);
            if (bValue == 0)
                retStr = "역상";
            else if (bValue == 1)
                retStr = "과냉";
            else
                retStr = "Unknown";
            UpdateTextBlock(txtSetupTitleReverseOrOverCooling, retStr);
            UpdateTextBlock(txtSetupDI6, retStr);
            UpdateTextBlock(txtCPDI6Title, retStr);

            // DI7 has three codes, the last shown with the localized dp_fan label; any other code
            // prints "Unknown".
            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            if (bValue == 0)
                retStr = "INT";
            else if (bValue == 1)
                retStr = "도어";
            else if (bValue == 2)
                retStr = Res2Str("dp_fan");
            else
                retStr = "Unknown";
            UpdateTextBlock(txtSetupTitleINTOrDoor, retStr);
            UpdateTextBlock(txtSetupDI7, retStr);
            UpdateTextBlock(txtCPDI7Title, retStr);

            // Contact types for eight inputs are packed as bits of the second byte at address 215.
            // A set bit shows N.C. and a clear bit shows N.O.; for example a byte of 0x05 makes
            // airblow and LP N.C. and the other six N.O.
            int iPos = Util.CalAddress.mGetConverterAddressPos(215);
            UpdateTextBlock(txtCPAirblow, (data[iPos + 1] & 0x01) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPComp, (data[iPos + 1] & 0x02) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPLP, (data[iPos + 1] & 0x04) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPHP, (data[iPos + 1] & 0x08) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI5, (data[iPos + 1] & 0x10) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI6, (data[iPos + 1] & 0x20) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPDI7, (data[iPos + 1] & 0x40) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(txtCPRemote, (data[iPos + 1] & 0x80) > 0 ? "N.C." : "N.O.");

            // Alarm delays for each input, in seconds, with 0 meaning unused.
            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            if (bValue == 0)
                UpdateTextBlock(txtSetupAirBlowTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAirBlowTime, string.Format("{0}초", bValue));

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            if (bValue == 0)
                UpdateTextBlock(txtSetupCompTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompTime, string.Format("{0}초", bValue));

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            if (bValue == 0)
                UpdateTextBlock(txtSetupLowPressureTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowPressureTime, string.Format("{0}초", bValue));

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (bValue == 0)
                UpdateTextBlock(txtSetupHiPressureTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHiPressureTime, string.Format("{0}초", bValue));

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            if (bValue == 0)
                UpdateTextBlock(txtSetupDefrostOrOPTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDefrostOrOPTime, string.Format("{0}초", bValue));

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
            if (bValue == 0)
                UpdateTextBlock(txtSetupReverseOrOverCooling, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupReverseOrOverCooling, string.Format("{0}초", bValue));

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            if (bValue == 0)
                UpdateTextBlock(txtSetupINTOrDoor, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupINTOrDoor, string.Format("{0}초", bValue));

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 223);
            if (bValue == 0)
                UpdateTextBlock(txtSetupRemoteTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupRemoteTime, string.Format("{0}초", bValue));

            // Defrost type codes 0 to 3; code 0 prints unused.
            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 224);
            if (bValue == 0)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("unused"));
            else if (bValue == 1)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("heater"));
            else if (bValue == 2)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("natural"));
            else if (bValue == 3)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("hotgas"));
            else
                UpdateTextBlock(txtSetupDefrostType, "unknown");

            // Defrost start codes 0 to 6; the list in btnSetupDefrostRun_Click uses the same
            // numbering.
            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            if (bValue == 0)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("cycle"));
            else if (bValue == 1)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("temper"));
            else if (bValue == 2)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("cycle_temp"));
            else if (bValue == 3)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("comp_run_time"));
            else if (bValue == 4)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("input"));
            else if (bValue == 5)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("time"));
            else if (bValue == 6)
                UpdateTextBlock(txtSetupDefrostRun, Res2Str("time_temp"));
            else
                UpdateTextBlock(txtSetupDefrostRun, "unknown");

            // Defrost stop codes 0 to 3.
            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            if (bValue == 0)
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("time"));
            else if (bValue == 1)
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("temper"));
            else if (bValue == 2)
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("time_temp"));
            else if (bValue == 3)
                UpdateTextBlock(txtSetupDefrostStop, Res2Str("input"));
            else
                UpdateTextBlock(txtSetupDefrostStop, "unknown");

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            // Address 227 is shown with the localized hours unit and has no unused case.
            UpdateTextBlock(txtSetupDefrostCycle, string.Format("{0}{1}", bValue, Res2Str("hours")));
            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            // Keeps the address 228 value for the schedule chart calls at the end of this method;
            // the (byte) cast there keeps only its low 8 bits.
            defrostCycle = bValue;
            UpdateTextBlock(txtSetupDefrostTime, string.Format("{0}{1}", bValue, Res2Str("minute")));
            
            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            // Only code 1 counts as used. It also shows the defrost temperature row in the
            // current-values panel, and every other code collapses that row.
            if (bValue == 1)
            {
                ValuesVisibilityControl_CurValuesPanel(true);
                UpdateTextBlock(txtSetupDefrostSensor, Res2Str("used"));
            }
            else
            {
                ValuesVisibilityControl_CurValuesPanel(false);
                UpdateTextBlock(txtSetupDefrostSensor, Res2Str("unused"));
            }


            // Defrost start and end temperatures, signed tenths of a degree.
            retValue = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            UpdateTextBlock(txtSetupDefrostStartTemper, string.Format("{0:F1}℃", retValue * 0.1));
            retValue = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
            UpdateTextBlock(txtSetupDefrostEndTemper, string.Format("{0:F1}℃", retValue * 0.1));

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
            if (bValue == 0)
                UpdateTextBlock(txtSetupDefrostAfterAirblow, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDefrostAfterAirblow, string.Format("{0}초", bValue));

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            if (bValue == 0)
                UpdateTextBlock(txtSetupDefrostAfterCooling, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDefrostAfterCooling, string.Format("{0}초", bValue));

            // Shown in minutes, with no unused case.
            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 234);
            UpdateTextBlock(txtSetupDefrostAfterHiTemper, string.Format("{0}{1}", bValue, Res2Str("minute")));

            SByte sValue;
            // Calibration offsets come back as signed bytes in tenths: a raw -5 prints as -0.5℃.
            sValue = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 235);
            UpdateTextBlock(txtSetupInteriorCal, string.Format("{0:F1}℃", sValue * 0.1));

            sValue = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 236);
            UpdateTextBlock(txtSetupDefrostCal, string.Format("{0:F1}℃", sValue * 0.1));

            retValue = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
            // Alarm temperatures are whole degrees, not tenths. -51 is the unused marker, one
            // below the -50 minimum that the matching setup handlers accept.
            if (retValue == -51)
                UpdateTextBlock(txtSetupLowTemperWarn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowTemperWarn, string.Format("{0}℃", retValue));

            retValue = Util.CalAddress.mGetConverterAddrToInt16(data, 238);
            if (retValue == -51)
                UpdateTextBlock(txtSetupHiTemperWarn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHiTemperWarn, string.Format("{0}℃", retValue));

            // Low-pressure instability is a count per hour; 0 is unused.
            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            if (bValue == 0)
                UpdateTextBlock(txtSetupLPInstability, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLPInstability, string.Format("{0}회/H", bValue));

            // Accumulated run times are shown in hours, with no unused case.
            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 240);
            UpdateTextBlock(txtAirblowAccumTime, string.Format("{0}{1}", bValue, Res2Str("hours")));

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 241);
            UpdateTextBlock(txtCompAccumTime, string.Format("{0}{1}", bValue, Res2Str("hours")));

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 242);
            UpdateTextBlock(txtDefrostAccumTime, string.Format("{0}{1}", bValue, Res2Str("hours")));

            // Address 244 carries the power and defrost states. The same byte drives both button
            // images, selected by 1 and 2, and later in this method bit 0x02 of this byte is read
            // as defrosting.
            value_pos = Util.CalAddress.mGetConverterAddressPos(244);
            SetImagePowerButton(imgPower, data[value_pos + 1], 1);
            SetImageDefrostButton(imgForcedDefrost, data[value_pos + 1], 2);

            // Warning LEDs: the second byte at address 245 holds eight flags, and each call tests
            // one mask against it.
            value_pos = Util.CalAddress.mGetConverterAddressPos(245);
            SetLEDForWarning(data[value_pos + 1], 0x01, imgWarnAirblow);
            SetLEDForWarning(data[value_pos + 1], 0x02, imgWarnComp);
            SetLEDForWarning(data[value_pos + 1], 0x04, imgWarnLP);
            SetLEDForWarning(data[value_pos + 1], 0x08, imgWarnHP);
            SetLEDForWarning(data[value_pos + 1], 0x10, imgWarnOP);
            SetLEDForWarning(data[value_pos + 1], 0x20, imgWarnReverse);
            SetLEDForWarning(data[value_pos + 1], 0x40, imgWarnOverCooling);
            SetLEDForWarning(data[value_pos + 1], 0x80, imgWarnINT);

            // The first byte at address 245 holds seven more warnings; masks 0x01 to 0x40 are
            // tested and 0x80 is not.
            SetLEDForWarning(data[value_pos], 0x01, imgWarnDefrost);
            SetLEDForWarning(data[value_pos], 0x02, imgWarnInnerTemper);
            SetLEDForWarning(data[value_pos], 0x04, imgWarnDefrostTemper);
            SetLEDForWarning(data[value_pos], 0x08, imgWarnHiTemper);
            SetLEDForWarning(data[value_pos], 0x10, imgWarnLowTemper);
            SetLEDForWarning(data[value_pos], 0x20, imgWarnLPInstability);
            SetLEDForWarning(data[value_pos], 0x40, imgWarnDP);

            // 내부온도값 / 외부제상온도값
            retValue = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            // The inner temperature in degrees is kept in dTemp because it is also the value
            // plotted on the real-time graph at the end of this method.
            dTemp = retValue * 0.1;
            UpdateTextBlock(curInnerTemper, String.Format("{0:F1}℃", dTemp));

            retValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            // Defrost sensor temperature, also in tenths.
            UpdateTextBlock(curDefrostTemper, String.Format("{0:F1}℃", retValue * 0.1));

            // Address 261 drives the remote-stop indicator. 0 hides the text and stops the blink
            // thread, 1 starts the thread if none is alive, and any other value changes nothing.
            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
            if (bValue == 0)
            {
                RemoteVisibility(false);
                bFlicker = false;
                // Clearing the loop flag ends RemoteFlicker at its next check. Join waits at most
                // 500 ms, so a thread in its 1500 ms sleep may still be alive when this returns.
                bthFlicker = false;
                // 깜빡이 쓰레드 종료 
                if (thFlicker != null && thFlicker.IsAlive)
                {
                    thFlicker.Join(500);
                }
            }
            else if (bValue == 1)
            {
                // The IsAlive check keeps frames that keep reporting 1 from starting extra
                // threads.
                if (thFlicker == null || thFlicker.IsAlive == false)
                {
                    bFlicker = true;
                    bthFlicker = true;
                    thFlicker = new System.Threading.Thread(new System.Threading.ThreadStart(this.RemoteFlicker));
                    // A background thread does not keep the process running at shutdown.
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }
            }

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);
            if (bValue == 0)
                UpdateTextBlock(txtSetupCompWait, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompWait, string.Format("{0}초", bValue));

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            if (bValue == 0)
                UpdateTextBlock(txtSetupAgitationRun, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAgitationRun, string.Format("{0}{1}", bValue, Res2Str("minute")));

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            if (bValue == 0)
                UpdateTextBlock(txtSetupAgitationStop, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAgitationStop, string.Format("{0}{1}", bValue, Res2Str("minute")));

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 265);
            // Alarm action codes: 0 stops the whole system, 1 stops individually, and any other
            // code prints unknown.
            if (bValue == 0)
                UpdateTextBlock(txtSetupAlarmRun, Res2Str("stop_whole_system"));
            else if (bValue == 1)
                UpdateTextBlock(txtSetupAlarmRun, Res2Str("indivisual_stop"));
            else
                UpdateTextBlock(txtSetupAlarmRun, "unknown");

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 266);
            // Sensor sensitivity codes 0 to 2 are shown as 32, 64 and 128 counts.
            if (bValue == 0)
                UpdateTextBlock(txtSetupSensorSensitivity, "32회");
            else if (bValue == 1)
                UpdateTextBlock(txtSetupSensorSensitivity, "64회");
            else if (bValue == 2)
                UpdateTextBlock(txtSetupSensorSensitivity, "128회");
            else
                UpdateTextBlock(txtSetupSensorSensitivity, "unknown");

            // 출력점등상태
            value_pos = Util.CalAddress.mGetConverterAddressPos(253);
            // Output LEDs come from the second byte at address 253, one bit per output from 0x01
            // to 0x80.
            SetLEDForSystem(data[value_pos + 1], 0x01, imgOutputAirblow);
            SetLEDForSystem(data[value_pos + 1], 0x02, imgOutputMagnet);
            SetLEDForSystem(data[value_pos + 1], 0x04, imgOutputComp);
            SetLEDForSystem(data[value_pos + 1], 0x08, imgOutputHeater1);
            SetLEDForSystem(data[value_pos + 1], 0x10, imgOutputHeater2);
            SetLEDForSystem(data[value_pos + 1], 0x20, imgOutputDoor);
            SetLEDForSystem(data[value_pos + 1], 0x40, imgOutputDefrost);
            SetLEDForSystem(data[value_pos + 1], 0x80, imgOutputAlarm);

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);  // 출력상태가 제상이거나
            UInt16 bValue2;
            bValue2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);  // 현재상태가 제상인경우
            // The defrost animation runs when either the defrost output bit 0x40 of address 253 or
            // the defrosting bit 0x02 of address 244 is set.
            if ((bValue & 0x40) > 0 || (bValue2 & 0x02) > 0) // 제상표시
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // Animation parts follow the output bits of address 253: 0x02 solenoid valve, 0x04
            // compressor with condenser, 0x20 door, 0x01 evaporator.
            value_pos = Util.CalAddress.mGetConverterAddressPos(253);
            if ((data[value_pos + 1] & 0x02) > 0) // 電磁弁
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            if ((data[value_pos + 1] & 0x04) > 0)	// 압축기
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            // The pipe animation is keyed to the same compressor bit 0x04, so it always runs
            // together with the compressor.
            if ((data[value_pos + 1] & 0x04) > 0)	// 팽창밸브
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            if ((data[value_pos + 1] & 0x20) > 0)	// 도어
                UpdateAnimation(ani, "Door", true);
            else
                UpdateAnimation(ani, "Door", false);

            if ((data[value_pos + 1] & 0x01) > 0)	// 송풍
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // The countdown text depends on the defrosting bit. During defrost, the bytes at
            // indexes 118 and 120 print as minutes and seconds to the end; otherwise bytes 122 and
            // 124 print as hours and minutes to the next start. These are raw byte indexes, so
            // each shows 0 to 255.
            value_pos = Util.CalAddress.mGetConverterAddressPos(244);
            if ((data[value_pos + 1] & 0x02) > 0) // 현재상태가 제상인경우
            {
                UpdateTextBlock(txtDefrostingTime, String.Format("제상종료까지 {0}분 {1}초 남음", data[118], data[120]));
            }
            else
            {
                UpdateTextBlock(txtDefrostingTime, String.Format("제상시작까지 {0}시간 {1}분 남음", data[122], data[124]));
            }

            // Heater run times, in hours.
            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 267);
            UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", bValue, Res2Str("hours")));
            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", bValue, Res2Str("hours")));

            // Heating steps: 0 is unused, otherwise the count with the localized step unit.
            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 269);
            if (bValue == 0)
                retStr = Res2Str("unused");
            else
                retStr = string.Format("{0}{1}", bValue, Res2Str("step"));
            UpdateTextBlock(txtSetupHeatingStep, retStr);

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 270);
            if (bValue == 0)
                retStr = Res2Str("sequencial_switching");
            else if (bValue == 1)
                retStr = Res2Str("integral_shift");
            else
                retStr = "unknown";
            UpdateTextBlock(txtSetupHeatingShift, retStr);

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
            if (bValue == 0)
                UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}초", bValue));

            // Uses the IgnoreHighBit reader; any nonzero result counts as used.
            bValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 272);
            if (bValue > 0)
                UpdateTextBlock(txtSetupOutsideControlSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupOutsideControlSensor, Res2Str("unused"));

            bValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            if (bValue > 0)
                UpdateTextBlock(txtSetupOutsideDefrostSensor, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupOutsideDefrostSensor, Res2Str("unused"));

            // Outside sensor limits in signed tenths of a degree. The setup handlers keep each
            // lower limit at least 0.1℃ below its upper limit, and each upper limit at least 0.1℃
            // above its lower one.
            retValue = Util.CalAddress.mGetConverterAddrToInt16(data, 274);
            UpdateTextBlock(txtSetupOutsideControlSensorLower, string.Format("{0:F1}℃", retValue * 0.1));

            retValue = Util.CalAddress.mGetConverterAddrToInt16(data, 275);
            UpdateTextBlock(txtSetupOutsideControlSensorUpper, string.Format("{0:F1}℃", retValue * 0.1));

            retValue = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
            UpdateTextBlock(txtSetupOutsideDefrostSensorLower, string.Format("{0:F1}℃", retValue * 0.1));

            retValue = Util.CalAddress.mGetConverterAddrToInt16(data, 277);
            UpdateTextBlock(txtSetupOutsideDefrostSensorUpper, string.Format("{0:F1}℃", retValue * 0.1));

            // Address 278 picks the DO6 function; its label goes to both the setup text and the
            // door title.
            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 278);
            if (bValue == 0)
                retStr = Res2Str("door");
            else if (bValue == 1)
                retStr = Res2Str("dp_fan");
            else
                retStr = "unknown";
            UpdateTextBlock(txtSetupDO6, retStr);
            UpdateTextBlock(txtTitledoor, retStr);

            // The DP fan run button is shown only when DO6 is set to dp_fan.
            if (bValue == 1)
                ShowControl(btnSetupDPFanRun, true);
            else
                ShowControl(btnSetupDPFanRun, false);

            bValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            if (bValue == 0)
                retStr = Res2Str("stop");
            else if (bValue == 1)
                retStr = Res2Str("run");
            else
                retStr = "unknown";
            UpdateTextBlock(txtSetupDPFanRun, retStr);

            // Read as signed and shown with the localized count unit.
            retValue = Util.CalAddress.mGetConverterAddrToInt16(data, 280);
            UpdateTextBlock(txtSetupDefrostScheduleCount, string.Format("{0}{1}", retValue, Res2Str("count")));

            // Runs only while the schedule dialog is open. It sends the low bytes of addresses 246
            // and 247 as the current time, then nine schedule slots. Each slot is an hour and
            // minute pair, starting at 281 and 282, sent with the address 228 value.
            if (defrostScheduleWnd != null)
            {
                defrostScheduleWnd.scheduleChart.SetCurrentTime(Util.CalAddress.mGetConverterAddrToLowByte(data, 246), Util.CalAddress.mGetConverterAddrToLowByte(data, 247));
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, Util.CalAddress.mGetConverterAddrToLowByte(data, 281), Util.CalAddress.mGetConverterAddrToLowByte(data, 282), (byte)defrostCycle);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, Util.CalAddress.mGetConverterAddrToLowByte(data, 283), Util.CalAddress.mGetConverterAddrToLowByte(data, 284), (byte)defrostCycle);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, Util.CalAddress.mGetConverterAddrToLowByte(data, 285), Util.CalAddress.mGetConverterAddrToLowByte(data, 286), (byte)defrostCycle);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, Util.CalAddress.mGetConverterAddrToLowByte(data, 287), Util.CalAddress.mGetConverterAddrToLowByte(data, 288), (byte)defrostCycle);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, Util.CalAddress.mGetConverterAddrToLowByte(data, 289), Util.CalAddress.mGetConverterAddrToLowByte(data, 290), (byte)defrostCycle);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, Util.CalAddress.mGetConverterAddrToLowByte(data, 291), Util.CalAddress.mGetConverterAddrToLowByte(data, 292), (byte)defrostCycle);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, Util.CalAddress.mGetConverterAddrToLowByte(data, 293), Util.CalAddress.mGetConverterAddrToLowByte(data, 294), (byte)defrostCycle);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, Util.CalAddress.mGetConverterAddrToLowByte(data, 295), Util.CalAddress.mGetConverterAddrToLowByte(data, 296), (byte)defrostCycle);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, Util.CalAddress.mGetConverterAddrToLowByte(data, 297), Util.CalAddress.mGetConverterAddrToLowByte(data, 298), (byte)defrostCycle);
            }

            // Queues the inner temperature for the graph; because of BeginInvoke, the point is
            // added after UpdateUI returns.
            UpdateRealtimeGraph(dTemp);
        }
        /// <summary>
        /// Always posts the row-height change to the dispatcher of rdefKeyValue2, so UpdateUI can
        /// call this from any thread.
        /// </summary>
        private void ValuesVisibilityControl_CurValuesPanel(bool bShowDefrostTemper)
        {
            rdefKeyValue2.Dispatcher.BeginInvoke(new DefrostTemperInCurValuesPanelDelegate(ShowDefrostTemperInCurValuesPanel), bShowDefrostTemper);
        }
        /// <summary>
        /// A row height of 45 shows the defrost temperature row in the current-values panel; 0
        /// collapses it.
        /// </summary>
        private void ShowDefrostTemperInCurValuesPanel(bool bShowMaterialTemper)
        {
            // 재상온도표시
            if (bShowMaterialTemper)
                rdefKeyValue2.Height = new GridLength(45);
            else
                rdefKeyValue2.Height = new GridLength(0);
        }
        delegate void UpdateRealtimGraphDelegate(double value1);
        /// <summary>
        /// Marshals the value to the plotter's thread, because the collection is bound to the
        /// plotter and WPF-bound collections are changed on their UI thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);

        }
        /// <summary>
        /// Runs on the plotter's dispatcher. It first drops points from the front while they are
        /// older than the graph width, then appends a point stamped now unless the newest point is
        /// not older than now. Any exception is logged and not thrown.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {

            DateTime day = DateTime.Now;
            try
            {
                RealtimeGraphItem item;

                //x축 표시 범위를 넘어간 데이터 삭제 
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];
                        // RealtimeGraphWidth is multiplied by 60 and compared with seconds, so it
                        // counts minutes; with a width of 10, points older than 600 s are removed.
                        // Points are appended in time order, so the loop can stop at the first one
                        // still in range.
                        if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                //가장 최근 데이터 확인
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Skips the value when the clock has not moved past the last point, which
                    // keeps dates strictly increasing along the X axis.
                    if (day <= item.Date)
                        return;
                }

                //새로 추가 
                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = day,
                    Rate = value1
                });
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_UC1CycleSepV330::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        #region imgPower_MouseUp
        /// <summary>
        /// Toggles power through the base class, using the current address 244 value and selector
        /// 1, the same selector UpdateUI passes to SetImagePowerButton. Without a controller it
        /// shows an error box and sends nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            

            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }
        #endregion
        #region imgForcedDefrost_MouseUp
        /// <summary>
        /// Works like the power handler but uses selector 2, the defrost flag of address 244.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            

            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 2);
        }
        #endregion				
        #region btnSetupTemper_Click
        /// <summary>
        /// The set temperature is sent with scale 10 because UpdateUI shows address 200 in tenths.
        /// When the outside control sensor (index 72, address 272) is on, the range comes from its
        /// stored lower and upper limits; otherwise it is -50.0 to 150.0℃. For example, stored
        /// limits of -300 and 500 give "-30.0~50.0℃".
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {

            if (controller.recent_data[72] > 0)
            {
                Int32 iMin = controller.recent_data[74];
                Int32 iMax = controller.recent_data[75];
                string strMsg = string.Format("{0} : {1:F1}~{2:F1}℃", Res2Str("range"), iMin * 0.1, iMax * 0.1);

                SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, strMsg, iMin * 0.1, iMax * 0.1);
            }
            else
                SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, "-50.0~150.0℃", -50, 150);
        }
        #endregion
        #region btnSetupCoolingTolerance_Click
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            
            // Scale 10 and the range 0.1 to 9.9℃ match the tenths display of address 201.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, "0.1~9.9℃", 0.1, 9.9);
        }
        #endregion
        #region btnSetupHeatingTolerance_Click
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            
            // Passes 0 with the unused label and whether the stored value is already 0, matching
            // UpdateUI, which shows 0 at address 202 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10, "범위:0.1~9.9℃", 0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }
        #endregion
        #region btnSetupAirBlowType_Click
        /// <summary>
        /// Offers only manual and auto; btnSetupAirBlowType_Click_1 writes the same address with
        /// mixing added.
        /// </summary>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5],205, true, items);
        }
        #endregion
        #region btnSetupPumpDown_Click
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(-1, "LP");
            // The two special values, 0 for unused and -1 for LP, are passed as a list next to the
            // 1 to 250 second range; these are the same codes UpdateUI decodes for address 210.
            SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 210, 1, "1~250초", 1, 250, true, items, controller.recent_data[10]);
        }
        #endregion
        #region btnSetupPowerReturn_Click
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            
            // The seconds handlers that follow share one call shape: title, current text, unit,
            // address, scale 1, range text, bounds, then 0 with the unused label and a flag set
            // when the stored value is 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 203, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[3] == 0);
        }
        #endregion
        #region btnSetupStopWait_Click
        private void btnSetupStopWait_Click(object sender, RoutedEventArgs e)
        {
            
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopWait.Text, Res2Str("sec"), 204, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[4] == 0);
        }
        #endregion
        #region btnSetupAirBlowType_Click
        private void btnSetupAirBlowType_Click_1(object sender, RoutedEventArgs e)
        {
            
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            items.Add(2, Res2Str("mixing"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5],205, true, items);
        }
        #endregion
        #region btnSetupCoolingWait_Click
        private void btnSetupCoolingWait_Click(object sender, RoutedEventArgs e)
        {
            
            // The cooling wait allows up to 900 seconds.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingWait.Text, Res2Str("sec"), 208, 1, "범위:1~900초", 1, 900, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }
        #endregion
        #region btnSetupDefrostCycle_Click
        /// <summary>
        /// Writes address 227 through ParameterSetupControllerValue, with the localized hours unit.
        /// </summary>
        private void btnSetupDefrostCycle_Click_1(object sender, RoutedEventArgs e)
        {
            
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1, "1~24시간", 0, 24);
        }
        #endregion				
        #region btnSetupCompWait_Click
        private void btnSetupCompWait_Click(object sender, RoutedEventArgs e)
        {
            
            // Compressor wait at address 262: 1 to 250 seconds, or unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompWait.Text, Res2Str("sec"), 262, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[62] == 0);
        }
        #endregion
        #region btnSetupAgitationRun_Click
        private void btnSetupAgitationRun_Click(object sender, RoutedEventArgs e)
        {
            
            // Agitation run and stop times are in minutes: 1 to 60, or unused.
            SetupControllerValue_SingleMatchedValue("교반운전", txtSetupAgitationRun.Text, Res2Str("minute"), 263, 1, "범위:1~60분", 1, 60, true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }
        #endregion
        #region btnSetupAgitationStop_Click
        private void btnSetupAgitationStop_Click(object sender, RoutedEventArgs e)
        {
            
            SetupControllerValue_SingleMatchedValue("교반정지", txtSetupAgitationStop.Text, Res2Str("minute"), 264, 1, "범위:1~60분", 1, 60, true, 0, Res2Str("unused"), controller.recent_data[64] == 0);
        }
        #endregion
        #region btnSetupAlarmRun_Click
        private void btnSetupAlarmRun_Click(object sender, RoutedEventArgs e)
        {
            
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop_whole_system"));
            items.Add(1, Res2Str("indivisual_stop"));
            SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[65],265, true, items);
        }
        #endregion
        #region btnSetupDI5_Click
        /// <summary>
        /// When defrost start (address 225) is code 4, the input option, DI5 can only be set to
        /// defrost; otherwise OP is offered too. btnSetupDefrostRun_Click enforces the other side
        /// of this pairing.
        /// </summary>
        private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
        {
            
            ListValueItems items;
            if (controller.recent_data[25] == 4) // input
            {
                items = new ListValueItems();
                items.Add(0, Res2Str("defrost"));
                SetupControllerListValue("DI5설정", controller.recent_data[11], 211, true, items);
            }
            else
            {
                items = new ListValueItems();
                items.Add(0, Res2Str("defrost"));
                items.Add(1, "OP");
                SetupControllerListValue("DI5설정", controller.recent_data[11], 211, true, items);
            }
        }
        #endregion
        #region btnSetupDI6_Click
        /// <summary>
        /// The DI6 choices use the same codes UpdateUI decodes for address 212.
        /// </summary>
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("rp"));
            items.Add(1, Res2Str("supercooling"));
            SetupControllerListValue("DI6설정", controller.recent_data[12], 212, true, items);
        }
        #endregion
        #region btnSetupDI7_Click
        /// <summary>
        /// The DI7 choices 0 to 2 match UpdateUI's decoding of address 213.
        /// </summary>
        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            
            ListValueItems items = new ListValueItems();
            items.Add(0, "INT");
            items.Add(1, Res2Str("door"));
            items.Add(2, Res2Str("dp_fan"));
            SetupControllerListValue("DI7설정", controller.recent_data[13], 213, true, items);
        }
        #endregion
        #region btnSetupAirBlowTime_Click
        private void btnSetupAirBlowTime_Click(object sender, RoutedEventArgs e)
        {
            
            // Per-input alarm delay times: low pressure allows up to 600 seconds, and the others
            // allow up to 250.
            SetupControllerValue_SingleMatchedValue("송풍경보시간", txtSetupAirBlowTime.Text, Res2Str("sec"), 216, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[16] == 0);
        }
        #endregion
        #region btnSetupCompTime_Click
        private void btnSetupCompTime_Click(object sender, RoutedEventArgs e)
        {
            
            SetupControllerValue_SingleMatchedValue("콤프경보시간", txtSetupCompTime.Text, Res2Str("sec"), 217, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[17] == 0);
        }
        #endregion
        #region btnSetupLowPressureTime_Click
        private void btnSetupLowPressureTime_Click(object sender, RoutedEventArgs e)
        {
            
            SetupControllerValue_SingleMatchedValue("저압경보시간", txtSetupLowPressureTime.Text, Res2Str("sec"), 218, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), controller.recent_data[18] == 0);
        }
        #endregion
        #region btnSetupHiPressureTime_Click
        private void btnSetupHiPressureTime_Click(object sender, RoutedEventArgs e)
        {
            
            SetupControllerValue_SingleMatchedValue("고압경보시간", txtSetupHiPressureTime.Text, Res2Str("sec"), 219, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }
        #endregion
        #region btnSetupDefrostOrOPTime_Click
        /// <summary>
        /// The dialog title follows the current DI5 function: 0 for defrost, 1 for OP. Any other
        /// value leaves the title empty, and the handler shows an error box instead of opening the
        /// dialog.
        /// </summary>
        private void btnSetupDefrostOrOPTime_Click(object sender, RoutedEventArgs e)
        {
            
            int iType = controller.recent_data[11];
            string strMsg = string.Empty;

            if (iType == 0)				// 제상 경보 시간
                strMsg = "제상 경보 시간";
            else if (iType == 1)	// OP 경보 시간
                strMsg = "OP 경보 시간";

            if (strMsg.Length > 0)
                SetupControllerValue_SingleMatchedValue(strMsg, txtSetupDefrostOrOPTime.Text, Res2Str("sec"), 220, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[20] == 0);
            else
                System.Windows.MessageBox.Show("DI5 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }
        #endregion
        #region btnSetupReverseOrOverCooling_Click
        /// <summary>
        /// The same title selection for DI6, with codes 0 and 1.
        /// </summary>
        private void btnSetupReverseOrOverCooling_Click(object sender, RoutedEventArgs e)
        {
            
            int iType = controller.recent_data[12];
            string strMsg = string.Empty;

            if (iType == 0)				// 역상 경보 시간
                strMsg = "역상 경보 시간";
            else if (iType == 1)	// 과냉 경보 시간
                strMsg = "과냉 경보 시간";

            if (strMsg.Length > 0)
                SetupControllerValue_SingleMatchedValue(strMsg, txtSetupReverseOrOverCooling.Text, Res2Str("sec"), 221, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[21] == 0);
            else
                System.Windows.MessageBox.Show("DI6 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }
        #endregion
        #region btnSetupINTOrDoor_Click
        /// <summary>
        /// The same for DI7. Only codes 0 and 1 produce a title, so any other code, including 2,
        /// shows the error box.
        /// </summary>
        private void btnSetupINTOrDoor_Click(object sender, RoutedEventArgs e)
        {
            
            int iType = controller.recent_data[13];
            string strMsg = string.Empty;

            if (iType == 0)				// INT 경보 시간
                strMsg = "INT 경보 시간";
            else if (iType == 1)	// 도어 경보 시간
                strMsg = "도어 경보 시간";

            if (strMsg.Length > 0)
                SetupControllerValue_SingleMatchedValue(strMsg, txtSetupINTOrDoor.Text, Res2Str("sec"), 222, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
            else
                System.Windows.MessageBox.Show("DI7 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }
        #endregion
        #region btnSetupRemoteTime_Click
        private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteTime.Text, Res2Str("sec"), 223, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }
        #endregion
        #region btnSetupDefrostType_Click
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            
            // Defrost type choices 0 to 3, in the order UpdateUI decodes address 224.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("natural"));
            items.Add(3, Res2Str("hotgas"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[24],224, true, items);
        }
        #endregion
        #region btnSetupDefrostRun_Click
        /// <summary>
        /// Option 4, input, is listed only while DI5 is set to defrost (code 0). With any other DI5
        /// code the list goes from 3 to 5, so every option keeps its number.
        /// </summary>
        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            
            ListValueItems items;
            int iType = controller.recent_data[11]; // DI5설정

            if (iType == 0)
            {
                items = new ListValueItems();
                items.Add(0, Res2Str("cycle"));
                items.Add(1, Res2Str("temper"));
                items.Add(2, Res2Str("cycle_temp"));
                items.Add(3, Res2Str("comp_run_time"));
                items.Add(4, Res2Str("input"));
                items.Add(5, Res2Str("time"));
                items.Add(6, Res2Str("time_temp"));
                SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, items);
            }
            else
            {
                items = new ListValueItems();
                items.Add(0, Res2Str("cycle"));
                items.Add(1, Res2Str("temper"));
                items.Add(2, Res2Str("cycle_temp"));
                items.Add(3, Res2Str("comp_run_time"));
                items.Add(5, Res2Str("time"));
                items.Add(6, Res2Str("time_temp"));
                SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, items);
            }
        }
        #endregion
        #region btnSetupDefrostStop_Click
        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {
            
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("time"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("time_temp"));
            items.Add(3, Res2Str("input"));
            // Passes sender in the place where other handlers pass a title string.
            SetupControllerListValue(sender, controller.recent_data[26], 226, true, items);
        }
        #endregion
        #region btnSetupDefrostCycle_Click
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            
            // Defrost cycle: 1 to 24 hours.
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1, "1~24시간", 1, 24);
        }
        #endregion
        #region btnSetupDefrostTime_Click
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            
            // Defrost duration: 1 to 60 minutes. UpdateUI passes this address's value to the
            // schedule chart with every slot.
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 228, 1, "1~60분", 1, 60);
        }
        #endregion
        #region btnSetupDefrostSensor_Click
        private void btnSetupDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // UpdateUI counts only code 1 as used and shows or hides the defrost temperature row
            // to match.
            SetupControllerListValue(sender, controller.recent_data[29], 229, true, items);
        }
        #endregion
        #region btnSetupDefrostStartTemper_Click
        private void btnSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            
            // Start and end temperatures use scale 10, to match the tenths display.
            ParameterSetupControllerValue(sender, "℃", 230, 10, "-50.0~150.0℃", -50, 150);
        }
        #endregion
        #region btnSetupDefrostEndTemper_Click
        private void btnSetupDefrostEndTemper_Click(object sender, RoutedEventArgs e)
        {
            
            ParameterSetupControllerValue(sender, "℃", 231, 10, "-50.0~150.0℃", -50, 150);
        }
        #endregion
        #region btnSetupDefrostAfterAirblow_Click
        private void btnSetupDefrostAfterAirblow_Click(object sender, RoutedEventArgs e)
        {
            
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostAfterAirblow.Text, Res2Str("sec"), 232, 1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), controller.recent_data[32] == 0);
        }
        #endregion
        #region btnSetupDefrostAfterCooling_Click
        private void btnSetupDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
        {
            
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostAfterCooling.Text, Res2Str("sec"), 233, 1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), controller.recent_data[33] == 0);
        }
        #endregion
        #region btnSetupDefrostAfterHiTemper_Click
        private void btnSetupDefrostAfterHiTemper_Click(object sender, RoutedEventArgs e)
        {
            
            // Minutes, 1 to 240.
            ParameterSetupControllerValue(sender, Res2Str("minute"), 234, 1, "1~240분", 1, 240);
        }
        #endregion
        #region btnSetupInteriorCal_Click
        private void btnSetupInteriorCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets from -9.9 to 9.9℃ with scale 10, matching the signed tenths that
            // UpdateUI reads for addresses 235 and 236.
            ParameterSetupControllerValue(sender, "℃", 235, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }
        #endregion
        #region btnSetupDefrostCal_Click		
        private void btnSetupDefrostCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 236, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }
        #endregion
        #region btnSetupSensorSensitivity_Click
        private void btnSetupSensorSensitivity_Click(object sender, RoutedEventArgs e)
        {
            
            ListValueItems items = new ListValueItems();
            items.Add(0, string.Format("32{0}", Res2Str("count")));
            items.Add(1, string.Format("64{0}", Res2Str("count")));
            items.Add(2, string.Format("128{0}", Res2Str("count")));
            // Sensitivity codes 0 to 2 for 32, 64 and 128 counts.
            SetupControllerListValue(sender, controller.recent_data[66],266, true, items);
        }
        #endregion
        #region btnSetupLowTemperWarn_Click
        private void btnSetupLowTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            
            // -51 is the unused value, matching UpdateUI's decoding of address 237; the range
            // itself is whole degrees with scale 1.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemperWarn.Text, "℃", 237, 1, "범위:-50~150℃", -50, 150, true, -51, Res2Str("unused"), controller.recent_data[37] == -51);
        }
        #endregion
        #region btnSetupHiTemperWarn_Click
        private void btnSetupHiTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHiTemperWarn.Text, "℃", 238, 1, "범위:-50~150℃", -50, 150, true, -51, Res2Str("unused"), controller.recent_data[38] == -51);
        }
        #endregion
        #region btnSetupLPInstability_Click
        private void btnSetupLPInstability_Click(object sender, RoutedEventArgs e)
        {
            
            // Instability count per hour: 1 to 20, or unused.
            SetupControllerValue_SingleMatchedValue(sender, "회/H", 239, 1, "범위:1~20회/H", 1, 20, true, 0, Res2Str("unused"), controller.recent_data[39] == 0);
        }
        #endregion
        #region btnSetupHeatingStep_Click
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            
            // The range text is built from localized words, for a range of 1 to 2 steps.
            string strMsg = string.Format("{0} : 1~2{1}", Res2Str("range"), Res2Str("step"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_step"), txtSetupHeatingStep.Text, Res2Str("step"), 269, 1, strMsg, 1, 2, true, 0, Res2Str("unused"), controller.recent_data[69] == 0);
        }
        #endregion
        #region btnSetupHeatingShift_Click
        private void btnSetupHeatingShift_Click(object sender, RoutedEventArgs e)
        {
            
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[70],270, true, items);
        }
        #endregion
        #region btnSetupHeatingDelay_Click
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            
            string strMsg = string.Format("{0} : 1~255{1}", Res2Str("range"), Res2Str("sec"));
            // Heating delay of up to 255 seconds, or unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 271, 1, strMsg, 1, 255, true, 0, Res2Str("unused"), controller.recent_data[71] == 0);
        }
        #endregion
        #region btnSetupOutsideControlSensor_Click
        private void btnSetupOutsideControlSensor_Click(object sender, RoutedEventArgs e)
        {
            
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Turning this on changes the range that btnSetupTemper_Click offers for the set
            // temperature.
            SetupControllerListValue(Res2Str("outside_control_sensor"), controller.recent_data[72],272, true, items);
        }
        #endregion
        #region btnSetupOutsideControlSensorLower_Click
        /// <summary>
        /// The lower limit may not exceed the stored upper limit (index 75) minus one raw step;
        /// with an upper limit of 250, the maximum is 24.9℃. The minimum is fixed at -80.0℃.
        /// </summary>
        private void btnSetupOutsideControlSensorLower_Click(object sender, RoutedEventArgs e)
        {
            
            int iTemp = controller.recent_data[75];
            string strMsg = string.Format("{0} : -80.0~{1:F1}℃", Res2Str("range"), (iTemp - 1) * 0.1);

            ParameterSetupControllerValue(Res2Str("outside_control_sensor_lower"), txtSetupOutsideControlSensorLower.Text, "℃", 274, 10, strMsg, -80, (iTemp - 1) * 0.1);
        }
        #endregion
        #region btnSetupOutsideControlSensorUpper_Click
        /// <summary>
        /// The upper limit must be at least the stored lower limit (index 74) plus one raw step; a
        /// lower limit of -300 gives a minimum of -29.9℃. The maximum is fixed at 100.0℃.
        /// </summary>
        private void btnSetupOutsideControlSensorUpper_Click(object sender, RoutedEventArgs e)
        {
            
            int iTemp = controller.recent_data[74];
            string strMsg = string.Format("{0} : {1:F1}~100.0℃", Res2Str("range"), (iTemp + 1) * 0.1);

            ParameterSetupControllerValue(Res2Str("outside_control_sensor_upper"), txtSetupOutsideControlSensorUpper.Text, "℃", 275, 10, strMsg, (iTemp + 1) * 0.1, 100);
        }
        #endregion
        #region btnSetupOutsideDefrostSensor_Click
        private void btnSetupOutsideDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("outside_defrost_sensor"), controller.recent_data[73], 273, true, items);
        }
        #endregion
        #region btnSetupOutsideDefrostSensorLower_Click
        /// <summary>
        /// The same limit pairing for the outside defrost sensor, using the stored upper limit at
        /// index 77.
        /// </summary>
        private void btnSetupOutsideDefrostSensorLower_Click(object sender, RoutedEventArgs e)
        {
            
            Int32 iTemp = controller.recent_data[77];
            string strMsg = string.Format("{0} : -80.0~{1:F1}℃", Res2Str("range"), (iTemp - 1) * 0.1);

            ParameterSetupControllerValue(Res2Str("outside_defrost_sensor_lower"), txtSetupOutsideDefrostSensorLower.Text, "℃", 276, 10, strMsg, -80, (iTemp - 1) * 0.1);
        }
        #endregion
        #region btnSetupOutsideDefrostSensorUpper_Click
        /// <summary>
        /// The upper defrost sensor limit starts one raw step above the stored lower limit at index
        /// 76.
        /// </summary>
        private void btnSetupOutsideDefrostSensorUpper_Click(object sender, RoutedEventArgs e)
        {
            
            Int32 iTemp = controller.recent_data[76];
            string strMsg = string.Format("{0} : {1:F1}~100.0℃", Res2Str("range"), (iTemp + 1) * 0.1);

            ParameterSetupControllerValue(Res2Str("outside_defrost_sensor_upper"), txtSetupOutsideDefrostSensorUpper.Text, "℃", 277, 10, strMsg, (iTemp + 1) * 0.1, 100);
        }
        #endregion
        #region btnSetupDO6_Click
        private void btnSetupDO6_Click(object sender, RoutedEventArgs e)
        {
            
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("door"));
            items.Add(1, Res2Str("dp_fan"));
            // Choosing dp_fan here makes UpdateUI show the DP fan run button.
            SetupControllerListValue(sender, controller.recent_data[78],278, true, items);
        }
        #endregion
        #region btnSetupDPFanRun_Click
        private void btnSetupDPFanRun_Click(object sender, RoutedEventArgs e)
        {
            
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop"));
            items.Add(1, Res2Str("run"));
            // Run or stop for the DP fan, at address 279.
            SetupControllerListValue(sender, controller.recent_data[79],279, true, items);
        }
        #endregion
        #region btnSetupDefrostScheduleCount_Click
        private void btnSetupDefrostScheduleCount_Click(object sender, RoutedEventArgs e)
        {
            
            // Number of scheduled defrosts, 1 to 9, matching the nine slots the schedule dialog
            // can write.
            ParameterSetupControllerValue(sender, Res2Str("count"), 280, 1, Range2Str("1~9", Res2Str("count")), 1, 9);
        }
        #endregion
        #region imgSetupDefrostSchedule_MouseUp
        /// <summary>
        /// Opens the defrost schedule as a modal dialog. While ShowDialog blocks,
        /// defrostScheduleWnd lets UpdateUI feed the chart live values, and the subscribed
        /// ChangeDefrostTime sends edited slots.
        /// </summary>
        private void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);

           
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Subscribed before ShowDialog so that edits made in the dialog reach
            // ChangeDefrostTime.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.ShowDialog();
            // Reached only after the dialog closes; clearing the field stops UpdateUI from pushing
            // values to the closed chart.
            defrostScheduleWnd = null;
        }
        #endregion
        /// <summary>
        /// Unpacks the chart's byte buffer. Bytes 0 and 1 are the converter ID, read by
        /// BitConverter in the machine's byte order; bytes 2 to 6 are the controller ID, equipment
        /// number, slot count, hour and minute. The buffer must hold at least 7 bytes.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 converter_id = 0;
            byte controller_id = 0;
            byte eqpno = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpno = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];
            
            SetDefrostTimeForDWController(converter_id, controller_id, eqpno, count, hour, minute);
        }
        /// <summary>
        /// Writes one schedule slot as two controller values, hour then minute, with the same
        /// confirmation text for both. Slot n maps to address 281 + 2(n-1); slot 4 gives 287 for
        /// the hour and 288 for the minute, the same pairs UpdateUI reads back for the chart.
        /// Without a controller nothing is sent, and exceptions are logged.
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    ushort position = 0;

                    // Counts outside 1 to 9 match no case and leave position at 0.
                    switch (count)
                    {
                        case 1:
                            position = 281;
                            break;
                        case 2:
                            position = 283;
                            break;
                        case 3:
                            position = 285;
                            break;
                        case 4:
                            position = 287;
                            break;
                        case 5:
                            position = 289;
                            break;
                        case 6:
                            position = 291;
                            break;
                        case 7:
                            position = 293;
                            break;
                        case 8:
                            position = 295;
                            break;
                        case 9:
                            position = 297;
                            break;
                    }

                    // D2 pads to two digits, so hour 7 and minute 5 print as 07시05분.
                    string strMsg = string.Format("{0}회 제상시간을 {1:D2}시{2:D2}분으로 변경했습니다.", count, hour, minute);

                    SetValueForController(position, hour, strMsg);
                    SetValueForController((ushort)(position + 1), minute, strMsg);
                }
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_UC1CycleSepV330::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the view to a blank state: it stops the animation, gives the power and defrost
        /// buttons and each listed LED 0, and clears the current values, the countdown and the
        /// setup texts.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);
            SetLEDForSystem(0, 0, imgOutputAirblow);
            SetLEDForSystem(0, 0, imgOutputMagnet);
            SetLEDForSystem(0, 0, imgOutputComp);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputDoor);
            SetLEDForSystem(0, 0, imgOutputDefrost);
            SetLEDForSystem(0, 0, imgOutputAlarm);

            // Warning LEDs are reset through SetLEDForSystem with zero data and a zero mask, the
            // same as the output LEDs.
            SetLEDForSystem(0, 0, imgWarnAirblow);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnDefrost);
            SetLEDForSystem(0, 0, imgWarnDefrostTemper);
            SetLEDForSystem(0, 0, imgWarnHiTemper);
            SetLEDForSystem(0, 0, imgWarnHP);
            SetLEDForSystem(0, 0, imgWarnInnerTemper);
            SetLEDForSystem(0, 0, imgWarnINT);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnLPInstability);
            SetLEDForSystem(0, 0, imgWarnOP);
            SetLEDForSystem(0, 0, imgWarnOverCooling);
            SetLEDForSystem(0, 0, imgWarnReverse);
            
            // warn : textblock 초기화
            UpdateTextBlock(txtDefrostingTime, "");
            
            // curvalue : textblock 초기화
            UpdateTextBlock(curInnerTemper, "");
            UpdateTextBlock(curDefrostTemper, "");
            
            // setup text block
            UpdateTextBlock(txtSetupAgitationRun, "");
            UpdateTextBlock(txtSetupAgitationStop, "");
            UpdateTextBlock(txtSetupAirBlowTime, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupAlarmRun, "");
            UpdateTextBlock(txtSetupCompTime, "");
            UpdateTextBlock(txtSetupCompWait, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupCoolingWait, "");
            UpdateTextBlock(txtSetupDefrostAfterAirblow, "");
            UpdateTextBlock(txtSetupDefrostAfterCooling, "");
            UpdateTextBlock(txtSetupDefrostAfterHiTemper, "");
            UpdateTextBlock(txtSetupDefrostCal, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostEndTemper, "");
            UpdateTextBlock(txtSetupDefrostOrOPTime, "");
            UpdateTextBlock(txtSetupDefrostRun, "");
            UpdateTextBlock(txtSetupDefrostSensor, "");
            UpdateTextBlock(txtSetupDefrostStartTemper, "");
            UpdateTextBlock(txtSetupDefrostStop, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupDI5, "");
            UpdateTextBlock(txtSetupDI6, "");
            UpdateTextBlock(txtSetupDI7, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupHiPressureTime, "");
            UpdateTextBlock(txtSetupHiTemperWarn, "");
            UpdateTextBlock(txtSetupInteriorCal, "");
            UpdateTextBlock(txtSetupINTOrDoor, "");
            UpdateTextBlock(txtSetupLowPressureTime, "");
            UpdateTextBlock(txtSetupLowTemperWarn, "");
            UpdateTextBlock(txtSetupLPInstability, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupRemoteTime, "");
            UpdateTextBlock(txtSetupReverseOrOverCooling, "");
            UpdateTextBlock(txtSetupSensorSensitivity, "");
            UpdateTextBlock(txtSetupStopWait, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTitleDefrostOrOPTime, "");
            UpdateTextBlock(txtSetupTitleINTOrDoor, "");
            UpdateTextBlock(txtSetupTitleReverseOrOverCooling, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHeatingShift, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupOutsideControlSensor, "");
            UpdateTextBlock(txtSetupOutsideDefrostSensor, "");
            UpdateTextBlock(txtSetupOutsideControlSensorLower, "");
            UpdateTextBlock(txtSetupOutsideControlSensorUpper, "");
            UpdateTextBlock(txtSetupOutsideDefrostSensorLower, "");
            UpdateTextBlock(txtSetupOutsideDefrostSensorUpper, "");
            UpdateTextBlock(txtSetupDefrostScheduleCount, "");
        }
    }
}
