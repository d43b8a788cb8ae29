/*
 * Shows one controller's live state and pushes setpoint changes back to it. UpdateUI takes a raw
 * data buffer and decodes fixed addresses 200–215 into temperatures, delays, a run mode, a power
 * state, warning LEDs and an hour timer, then hands the current temperature to the realtime graph.
 * The graph samples sit in an ObservableCollection that feeds the plotter, and they are trimmed
 * and appended only through the plotter's dispatcher. Each setup button passes the same address
 * that UpdateUI reads, with a matching scale, to the base-class editors, and InitializeUI blanks
 * everything again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Common;
using Util;
using XProtocol.SetupWindows;
using System.Collections.ObjectModel;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ITGUCEVRETROPIGSTYV210.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ITGUCEVRETROPIGSTYV210 : BaseDetailView
    {
        /// <summary>
        /// Graph samples in time order, oldest first. The collection is bound to the plotter in
        /// Init and changed only in UpdateRealtimeGraphCall.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// This constructor leaves controller unset, so UpdateUI returns at once and a power click
        /// only shows the invalid-controller message.
        /// </summary>
        public DV_ITGUCEVRETROPIGSTYV210()
        {
            InitializeComponent();
            Init();
        }

        public DV_ITGUCEVRETROPIGSTYV210(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            // The controller name is shown before Init builds the graph, and controller is set so
            // that UpdateUI and the click handlers can run.
            UpdateTextBlock(txtDetailController, controllerName);
            this.controller = ctrl;
            Init();
        }

        private void Init()
        {
            Color[] colors = {
                                Color.FromRgb(255,161,0)
                             };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // The graph series draws rtgraph_col1 in the first color at line width 2, with a
            // legend label taken from the "temper" resource. The legend is then moved to the
            // right.
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> gs = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X comes from the sample time converted through dateAxis, so points land on the
            // plotter's date axis, and Y is the stored temperature.
            gs.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            gs.SetYMapping(ci => ci.Rate);
            return gs;
        }

        public override void UpdateUI(byte[] data)
        {
            // Without data or a controller nothing is decoded, and the labels keep their last
            // values.
            if (data == null) return;
            if (data.Length == 0) return;
            if (controller == null) return;

            //tempset
            byte[] returnData = new byte[2];
            double  maintemper;
            short d;
            ushort u;

            // The signed 16-bit value is in tenths of a degree, so a raw -35 shows as "-3.5℃". The
            // same scaled value is later passed to the graph.
            d = CalAddress.mGetConverterAddrToInt16(data, 213);
            maintemper = d * 0.1;
            UpdateTextBlock(txtCurTemperMainPanel, string.Format("{0:F1}℃", maintemper));

            //power and rtc
            string rtcString;
            u = CalAddress.mGetConverterAddrToUInt16(data, 215);                        
            // One protocol key takes 0–100 hours as valid and every other key takes 0–300. A value
            // outside the range shows the "Unkown" text instead of hours.
            if(this.controller.ProtocolKey == "UCSS3301XEVRETROPIGSTYV210001")
            {
                //100시간 기준.
                if (u >= 0 && u <= 100)
                {
                    rtcString = string.Format("{0}{1}", u, Res2Str("hours"));
                }
                else
                    rtcString = "Unkown";
            }
            else
            {
                //300시간 기준.
                if (u >= 0 && u <= 300)
                {
                    rtcString = string.Format("{0}{1}", u, Res2Str("hours"));
                }
                else
                    rtcString = "Unkown";                
            }
            UpdateTextBlock(this.txtTimer, rtcString);

            //pwer
            u = CalAddress.mGetConverterAddrToUInt16(data, 211);
            // The cast keeps only the low byte, so a raw 0x0101 is passed as 0x01.
            SetImagePowerButton(imgPower, (Byte)u, 1);

            //warning
            u = CalAddress.mGetConverterAddrToUInt16(data, 212);
            // The same low byte is tested against a different single-bit mask for each warning
            // image, from 2 up to 64. Mask 1 is not checked here.
            SetLEDForWarning((Byte)u, 2, imgWarnSensorOpen);
            SetLEDForWarning((Byte)u, 4, imgWarnSensorShort);
            SetLEDForWarning((Byte)u, 8, imgWarnComp);
            SetLEDForWarning((Byte)u, 16, imgWarnLPHP);
            SetLEDForWarning((Byte)u, 32, imgWarnHighTemper);
            SetLEDForWarning((Byte)u, 64, imgWarnFilterCleaningAlarm);
            
            //setup            
            d = CalAddress.mGetConverterAddrToInt16(data, 200);
            // The setpoint goes to both the main panel and the setup panel, so the two always show
            // the same string.
            string sTempValue = string.Format("{0:F1}℃", d * 0.1);
            UpdateTextBlock(txtSetupTemperMainPanel, sTempValue);
            UpdateTextBlock(txtSetupTemper,sTempValue);

            d = CalAddress.mGetConverterAddrToInt16(data, 201);
            UpdateTextBlock(txtSetupDevTemp, string.Format("{0:F1}℃", d * 0.1));

            d = CalAddress.mGetConverterAddrToInt16(data, 202);
            UpdateTextBlock(txtSetupSensorDev, string.Format("{0:F1}℃", d * 0.1));

            u = CalAddress.mGetConverterAddrToUInt16(data, 203);
            // The codes 0, 1 and 2 map to the same labels that btnSetupRunType_Click offers, and
            // any other code shows "Unkown".
            if (u == 0) sTempValue = Res2Str("auto");
            else if (u == 1) sTempValue = Res2Str("cooling");
            else if (u == 2) sTempValue = Res2Str("air_blow");
            else sTempValue = "Unkown";
            UpdateTextBlock(txtSetupRunType, sTempValue);
            
            d = CalAddress.mGetConverterAddrToInt16(data, 204);
            // The delay values at addresses 204, 205, 206 and 208 are shown unscaled in seconds.
            // Only address 207 is a temperature in tenths.
            UpdateTextBlock(txtSetupCompDelay, string.Format("{0}{1}", d, Res2Str("sec")));
            d = CalAddress.mGetConverterAddrToInt16(data, 205);
            UpdateTextBlock(txtSetupCompDelayAfterFanOn, string.Format("{0}{1}", d, Res2Str("sec")));
            d = CalAddress.mGetConverterAddrToInt16(data, 206);
            UpdateTextBlock(txtSetupCompAlarmDealy, string.Format("{0}{1}", d, Res2Str("sec")));
            d = CalAddress.mGetConverterAddrToInt16(data, 207);
            UpdateTextBlock(txtSetupHighTempAlarm, string.Format("{0:F1}℃", d * 0.1));
            d = CalAddress.mGetConverterAddrToInt16(data, 208);
            UpdateTextBlock(txtSetupFanOffDelay, string.Format("{0}{1}", d, Res2Str("sec")));

            //graph
            UpdateRealtimeGraph(maintemper);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1);
        private void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke queues the update on the plotter's dispatcher and returns without
            // waiting, so the collection is only changed on that thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new Object[] { value1 });
        }

        /// <summary>
        /// Old samples are dropped from the front, and then the new sample is appended only if it
        /// is newer than the last one. This keeps the collection in time order, which the
        /// front-trimming loop relies on.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            DateTime current = DateTime.Now;

            //화면에 일정기간의 데이터만 업데이트
            //data queue 최대크기를 일정크기로 제한           
            try
            {
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];                        
                        // The window is RealtimeGraphWidth minutes. With a width of 10, samples
                        // more than 600 seconds old are removed, and the loop stops at the first
                        // sample that is recent enough.
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else                    
                        break;                    
                }                
                
                //pc의 시간이 문제가 발생하여 그래프를 잘못 그릴경우 제거한다.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    // If the PC clock has moved back, or two calls share the same timestamp, the
                    // sample is skipped rather than drawn out of order.
                    if (current <= item.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = current, Rate = value1 });
            }
            catch(Exception ex)
            {
                Logging.PrintLog("DV_ITGUCEVRETROPIGSTYV30::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // A scale of 10 matches the tenths used when address 200 is read, so 25.0℃ corresponds
            // to a raw 250. The -25 and 80 bounds match the range text shown to the user.
            SetupControllerValue(sender, "℃", 200, 10, string.Format("{0}:-25.0~80.0℃", Res2Str("range")), -25, 80);
        }

        private void btnSetupDevTemp_Click(object sender, RoutedEventArgs e)
        {
            // This handler and the sensor-deviation handler below share the 0–9.9℃ range with the
            // same tenths scale, and they write to addresses 201 and 202.
            SetupControllerValue(sender, "℃", 201, 10, string.Format("{0}:0~9.9℃", Res2Str("range")), 0, 9.9);
        }

        private void btnSetupSensorDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 202, 10, string.Format("{0}:0~9.9℃", Res2Str("range")), 0, 9.9);
        }

        private void btnSetupRunType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("auto"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("air_blow"));

            // The recent_data index is the address minus 200, in the same pattern as index 11 for
            // address 211 in imgPower_MouseUp. It supplies the current run-mode value. The list
            // values 0–2 match the codes decoded in UpdateUI.
            SetupControllerListValue(sender, controller.recent_data[3], 203, false, items);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            // The second-based settings use a scale of 1 because UpdateUI shows their raw values
            // unscaled. All four of them share the 0–250 second range.
            SetupControllerValue(sender, Res2Str("sec"), 204, 1, string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec")), 0, 250);
        }

        private void btnSetupCompDelayAfterFanOn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("sec"), 205, 1, string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec")), 0, 250);
        }

        private void btnSetupCompAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("sec"), 206, 1, string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec")), 0, 250);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The high-temperature alarm is stored in tenths like the setpoint, so its range of
            // 0–99.9 uses a scale of 10.
            SetupControllerValue(sender, "℃", 207, 10, string.Format("{0}:0~99.9℃", Res2Str("range")), 0, 99.9);
        }

        private void btnSetupFanOffDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("sec"), 208, 1, string.Format("{0}:0~250{1}", Res2Str("range"), Res2Str("sec")), 0, 250);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            else
            {
                // The current power value at address 211 comes from recent_data, and the change is
                // sent to the same address that UpdateUI reads for the power image.
                SetupChangePowerValue((ushort)211, (ushort)controller.recent_data[11], 1);
            }
        }

        /// <summary>
        /// Every LED and the power image are reset with zero values, and every text block that
        /// UpdateUI fills is cleared, including the hour timer. The graph samples are left as they
        /// are.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0x00, 0x00);
            
            //warning
            SetLEDForSystem(0x00, 0x00, imgWarnComp);
            SetLEDForSystem(0x00, 0x00, imgWarnHighTemper);            
            SetLEDForSystem(0x00, 0x00, imgWarnFilterCleaningAlarm);
            SetLEDForSystem(0x00, 0x00, imgWarnLPHP);
            SetLEDForSystem(0x00, 0x00, imgWarnSensorOpen);
            SetLEDForSystem(0x00, 0x00, imgWarnSensorShort);
            
            //setup            
            UpdateTextBlock(txtCurTemperMainPanel, "");
            UpdateTextBlock(txtSetupTemperMainPanel, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupRunType, "");
            UpdateTextBlock(txtSetupDevTemp, "");            
            UpdateTextBlock(txtSetupSensorDev, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCompDelayAfterFanOn, "");
            UpdateTextBlock(txtSetupCompAlarmDealy, "");
            UpdateTextBlock(txtSetupHighTempAlarm, "");
            UpdateTextBlock(txtSetupFanOffDelay, "");
            UpdateTextBlock(txtTimer, "");
        }
    }
}
