/*
 * Shows one chiller controller's live state and lets the user change its settings in a WPF detail
 * view. UpdateUI takes the controller's data buffer and reads one value per address from 200 to
 * 225. It scales temperatures and delays into text, turns flag bits into LEDs and animations, and
 * feeds the current temperature to a real-time line graph. The Setup click handlers pass an
 * address, a scale and limits to base-class setup helpers, and the current values come from
 * controller.recent_data. Init must run after InitializeComponent, because it binds rtgraph_col1
 * to realtimePlotter. After that, UpdateRealtimeGraphCall trims and appends points to that
 * collection on the plotter's dispatcher, and InitializeUI blanks the display.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Common;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
    public partial class DV_Chiller3304LV502 : BaseDetailView
    {
        #region 그래프를 실시간을 업데이트하는 델리게이트
        /// <summary>
        /// Lets UpdateRealtimeGraph pass the temperature through Dispatcher.BeginInvoke, which
        /// needs a delegate instance and not a method group.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);
        #endregion

        /// <summary>
        /// Sets no controller and no controller name, so only the graph and the XAML controls are
        /// prepared.
        /// </summary>
        public DV_Chiller3304LV502()
        {
            InitializeComponent();
            Init();
        }
        public DV_Chiller3304LV502(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            // The click handlers read controller.recent_data and the power handler checks
            // controller, so a view built this way can change settings.
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }
        private void Init()
        {
            // There is one colour for the single temperature line and it is used at index 0.
            Color[] colors = new Color[]
            {
                Color.FromRgb(0xFF,0xA1,0x00),
            };
            // The collection is created before the data source wraps it, and the same instance is
            // later trimmed and appended to. Points added to or removed from it are what the graph
            // draws.
            rtgraph_col1 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();

            // The line is drawn 2 units thick, and its legend label is the "temper" resource text.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Each item becomes a point whose X is its Date converted through dateAxis and whose Y is
        /// its Rate. This makes the horizontal axis a time axis.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rates)
        {

            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);


            return ds;
        }
        public override void UpdateUI(byte[] data)
        {
            // A null or empty buffer leaves every control unchanged. The later reads assume the
            // buffer covers every address up to 225.
            if (data == null) return;
            if (data.Length == 0) return;
            byte[] recent_byte = new byte[2];
            double temper;
            int value;
            string str = string.Empty;
            
            // Temperatures are stored in tenths of a degree, so a raw 235 displays as "23.5℃" and
            // a raw -50 as "-5.0℃".
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", value*0.1));
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            UpdateTextBlock(txtSetupTemperDev, string.Format("{0:F1}℃", value * 0.1));
            value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 202);
            // The delay addresses treat 0 as "unused". Any other value is shown with the seconds
            // suffix, so a raw 30 shows as "30" followed by the "sec" text.
            if (value == 0)
                UpdateTextBlock(txtSetupCompDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompDelay, string.Format("{0}{1}", value,Res2Str("sec")));
            value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 203);
            if (value == 0)
                UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPumpDown, string.Format("{0}{1}", value, Res2Str("sec")));
            // The sensor offset is read as a signed byte and scaled like the other temperatures,
            // so a returned -5 shows as "-0.5℃".
            value = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 204);
            UpdateTextBlock(txtSetupSensorDev, string.Format("{0:F1}℃", value * 0.1));
            value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 205);
            if (value == 0)
                UpdateTextBlock(txtSetupOutageRecovery, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupOutageRecovery, string.Format("{0}{1}", value, Res2Str("sec")));
            value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 206);
            if (value == 0)
                UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", value, Res2Str("sec")));
            value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 207);
            if (value == 0)
                UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", value, Res2Str("sec")));

            // The four flags are taken from the byte one past the position the helper returns for
            // address 208. Bits 0x01 to 0x08 each map to one ON/OFF text.
            int pos = Util.CalAddress.mGetConverterAddressPos(208) + 1;
            UpdateTextBlock(txtCPWaterCirculation, (data[pos] & 0x01) > 0 ? "ON" : "OFF");
            UpdateTextBlock(txtCPComp, (data[pos] & 0x02) > 0 ? "ON" : "OFF");
            UpdateTextBlock(txtCPPump, (data[pos] & 0x04) > 0 ? "ON" : "OFF");
            UpdateTextBlock(txtCPRM, (data[pos] & 0x08) > 0 ? "ON" : "OFF");
            
            value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 209);
            // Only 0 and 1 have labels. Any other value leaves the text block showing what it
            // showed before.
            if (value == 0)
            {
                UpdateTextBlock(txtSetupFreezeWarmupSelection, "운전");
            }
            else if (value == 1)
            {
                UpdateTextBlock(txtSetupFreezeWarmupSelection, "상시");
            }
            // Zero shows "사용안함" and every non-zero value shows "사용함".
            value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 210);
            if (value == 0)
            {
                UpdateTextBlock(txtSetupFreezePrevention, "사용안함");
            }
            else
            {
                UpdateTextBlock(txtSetupFreezePrevention, "사용함");
            }
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 211);
            UpdateTextBlock(txtSetupFreezeRuning, string.Format("{0:F1}℃", value * 0.1));
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
            UpdateTextBlock(txtSetupFreezeStop, string.Format("{0:F1}℃", value * 0.1));
            // One flag byte at address 214 drives the power image, six system LEDs and the
            // animations below. 0x02, 0x04, 0x08, 0x10, 0x40 and 0x80 each light one LED.
            pos = Util.CalAddress.mGetConverterAddressPos(214);
            SetImagePowerButton(imgPower, data[pos + 1], 1);
            SetLEDForSystem(data[pos + 1], 0x02, imgSystemPump);
            SetLEDForSystem(data[pos + 1], 0x04, imgSystemComp);
            SetLEDForSystem(data[pos + 1], 0x08, imgSystemSol);
            SetLEDForSystem(data[pos + 1], 0x10, imgSystemHeater);
            SetLEDForSystem(data[pos + 1], 0x40, imgSystemFreezePump);
            SetLEDForSystem(data[pos + 1], 0x80, imgSystemRemoteStop);
            if ((data[pos + 1] & 0x02) > 0)
                UpdateAnimation(ani, "CirculatingPump", true);
            else
                UpdateAnimation(ani, "CirculatingPump", false);
            if ((data[pos + 1] & 0x04) > 0)
                UpdateAnimation(ani, "Compressor", true);
            else
                UpdateAnimation(ani, "Compressor", false);
            if ((data[pos + 1] & 0x08) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);
            // The pipe and water animations follow the same bits as the pump, compressor and valve
            // animations (0x02, 0x04 and 0x08). Each pipe therefore runs together with its
            // matching machine.
            if ((data[pos + 1] & 0x02) > 0)
                UpdateAnimation(ani, "CoolingWaterPipe", true);
            else
                UpdateAnimation(ani, "CoolingWaterPipe", false);
            if ((data[pos + 1] & 0x04) > 0)
                UpdateAnimation(ani, "RefrigerantPipe", true);
            else
                UpdateAnimation(ani, "RefrigerantPipe", false);
            if ((data[pos + 1] & 0x08) > 0)
                UpdateAnimation(ani, "Water", true);
            else
                UpdateAnimation(ani, "Water", false);
            if ((data[pos + 1] & 0x10) > 0)
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);

            // The warning LEDs come from the byte at address 215 with bits 0x01 to 0x08, and use
            // the warning LED style instead of the system style.
            pos = Util.CalAddress.mGetConverterAddressPos(215);
            SetLEDForWarning(data[pos + 1], 0x01, imgWarnPump);
            SetLEDForWarning(data[pos + 1], 0x02, imgWarnComp);
            SetLEDForWarning(data[pos + 1], 0x04, imgWarnWaterFlow);
            SetLEDForWarning(data[pos + 1], 0x08, imgWarnSensor);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
            // The current temperature is kept in a variable as well as shown, because the graph is
            // fed this same value at the end of the method.
            temper = value*0.1;
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", temper));
            pos = Util.CalAddress.mGetConverterAddressPos(217);
            SetLEDForSystem(data[pos + 1], 0x01, imgInputWaterFlow);   //1:순환펌프
            SetLEDForSystem(data[pos + 1], 0x02, imgInputComp);    //2:압축기
            SetLEDForSystem(data[pos + 1], 0x04, imgInputPump);    //4:냉수펌프
            SetLEDForSystem(data[pos + 1], 0x08, imgInputRemote);    //8:원격

            // This delay uses the same 0-means-"unused" display as the delays at 202 to 207.
            value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 225);
            if (value == 0)
                UpdateTextBlock(txtCompAlarmDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtCompAlarmDelay, string.Format("{0}{1}", value, Res2Str("sec")));
            // Every call adds at most one graph point. A call that arrives at a time not later
            // than the last point adds nothing.
            UpdateRealtimeGraph( temper);
        }
        private void UpdateRealtimeGraph(double value1)
        {
            // Queues the update on the plotter's dispatcher, so the bound collection changes on
            // the thread that owns the plotter. The call returns before the point is added.
            realtimePlotter.Dispatcher.BeginInvoke(
                new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }
        /// <summary>
        /// Keeps the points in time order with the oldest first. Only a strictly later point is
        /// appended, which is why the trimming loop can stop at the first point still inside the
        /// window.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            DateTime dData = DateTime.Now;

            try
            {
                // Removes points from the front while they are older than RealtimeGraphWidth
                // minutes. With a width of 5, anything more than 300 seconds old is dropped.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocol.XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
 
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Skips the new point if the clock has not moved past the last point's time,
                    // for example on two quick calls or a clock set back. This keeps X values
                    // rising.
                    if (dData <= item.Date)
                        return;
                }
                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = dData,
                    Rate = value1
                });
            }
            catch (Exception ex)
            {
                // Errors are logged with their stack trace and not rethrown, so a failed graph
                // update leaves the rest of the view running.
                Util.Logging.PrintLog("DV_Chiller3301LV33::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -50.0~75.0℃", Res2Str("range"));
            // The factor 10 matches the 0.1 scaling UpdateUI applies to address 200, and the
            // limits of -50 to 75 are given in degrees.
            SetupControllerValue(sender, "℃", 200, 10, strRange, -50, 75);
        }
        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.2~9.9℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 201, 10, strRange, 0.2, 9.9);
        }
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            // controller.recent_data is indexed by address minus 200 throughout this class, so
            // index 2 is address 202. The last argument reports whether that value is 0, and the 0
            // and "unused" arguments pair that value with the label UpdateUI shows for it.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 202, 1, strRange, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }
        private void btnSetupPumpDown_Click_1(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 203, 1, strRange, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[3] == 0);
        }
        private void btnSetupSensorDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            // The limits are given in ℃: -9.9 to 9.9℃ is raw tenths -99 to 99.
            ParameterSetupControllerValue(sender, "℃", 204, 10, strRange, -9.9, 9.9);
        }
        /// <summary>
        /// Address 205 follows the same pattern, with recent_data[5] holding its current value.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 205, 1, strRange, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[5] == 0);
        }
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 206, 1, strRange, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 207, 1, strRange, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[7] == 0);
        }
        private void btnSetupFreezeMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listAirMode = new XProtocol.SetupWindows.ListValueItems();
            listAirMode.Add(0, "운전");
            listAirMode.Add(1, "상시");
            // The list values 0 and 1 carry the same labels UpdateUI shows for address 209.
            // recent_data[9] supplies the current selection.
            SetupControllerListValue(sender, controller.recent_data[9], 209, true, listAirMode);
        }
        private void btnSetupFreezePrevention_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listAirMode = new XProtocol.SetupWindows.ListValueItems();
            listAirMode.Add(0, "사용안함");
            listAirMode.Add(1, "사용함");
            // Address 210 gets the two labels UpdateUI uses for it. This call passes false where
            // the address 209 handler passes true.
            SetupControllerListValue(sender, controller.recent_data[10], 210, false, listAirMode);
        }
        private void btnFreezeRun_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            // The scale of 10 turns the typed degrees into tenths; the limits are in degrees.
            SetupControllerValue(sender, "℃", 211, 10, strRange, -20, 20);
        }
        private void btnFreezeStop_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~50.0℃", Res2Str("range"));
            // The scale of 10 turns the typed degrees into tenths; the limits are in degrees.
            SetupControllerValue(sender, "℃", 212, 10, strRange, 0, 50);
        }
        private void btnCompAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            // This delay accepts 1 to 250 seconds, wider than the 1 to 240 used for the delays at
            // 202 to 207.
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 225, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[25] == 0);
        }
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // This is the only handler here that shows an error dialog when there is no
            // controller, instead of sending a value.
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
            else
                SetupChangePowerValue(214, (ushort)controller.recent_data[14], 1);
        }
        /// <summary>
        /// Returns the view to a blank state. It stops the animation, sets the power image and
        /// every LED with a zero byte and zero mask, and empties every text block that UpdateUI
        /// fills. The graph's points are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            SetImagePowerButton(imgPower, 0, 0);
            SetLEDForSystem(0, 0, imgSystemPump);
            SetLEDForSystem(0, 0, imgSystemComp);
            SetLEDForSystem(0, 0, imgSystemSol);
            SetLEDForSystem(0, 0, imgSystemHeater);
            SetLEDForSystem(0, 0, imgSystemFreezePump);
            SetLEDForSystem(0, 0, imgSystemRemoteStop);
            SetLEDForSystem(0, 0, imgWarnPump);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnWaterFlow);
            SetLEDForSystem(0, 0, imgWarnSensor);
            SetLEDForSystem(0, 0, imgInputWaterFlow);
            SetLEDForSystem(0, 0, imgInputComp);
            SetLEDForSystem(0, 0, imgInputPump);
            SetLEDForSystem(0, 0, imgInputRemote);
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperDev, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupSensorDev, "");
            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtCompAlarmDelay, "");
            UpdateTextBlock(txtSetupFreezeWarmupSelection, "");
            UpdateTextBlock(txtSetupFreezePrevention, "");
            UpdateTextBlock(txtSetupFreezeRuning, "");
            UpdateTextBlock(txtSetupFreezeStop, "");
            UpdateTextBlock(txtCPWaterCirculation, "");
            UpdateTextBlock(txtCPComp, "");
            UpdateTextBlock(txtCPPump, "");
            UpdateTextBlock(txtCPRM, "");
        }
        /// <summary>
        /// This collection is shared by Init, which binds it to the plotter, and
        /// UpdateRealtimeGraphCall, which trims it and appends to it on the plotter's dispatcher.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rtgraph_col1;
    }
}
