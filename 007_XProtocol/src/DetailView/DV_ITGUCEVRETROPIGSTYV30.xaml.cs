/*
 * Shows live readings for one controller unit in a WPF detail view and lets the user change its
 * settings. Each UpdateUI call reads 16-bit words by address from the data buffer, scales
 * temperatures by 0.1, and sets text and indicator images from bitmasks. It then queues the
 * current temperature onto a realtime line graph through the plotter's dispatcher. Both
 * constructors call Init after InitializeComponent; Init creates the graph's collection, which the
 * graph code relies on. The button handlers pass addresses 208 and 211 to 216, with current values
 * from controller.recent_data, to the base-class setup helpers, and InitializeUI blanks the view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using System.Collections.ObjectModel;
using Common;
using XProtocol.SetupWindows;

// UCSS3301XEVRETROPIGSTYV300001 - Pig sty unit

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ITGUCEVRETROPIGSTYV30.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ITGUCEVRETROPIGSTYV30 : BaseDetailView
    {
        public DV_ITGUCEVRETROPIGSTYV30()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Sets controller before Init; the parameterless constructor leaves it unset, and UpdateUI
        /// returns early while it is null.
        /// </summary>
        public DV_ITGUCEVRETROPIGSTYV30(Controller ctrl, String controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Detail View에서 사용할 변수, 함수 등을 초기화 하기 위해 사용됨
        /// </summary>
        private void Init()
        {
            // Picks the single orange line color out of a one-element array.
            Color graphcolor = new Color[] { Color.FromRgb(0xFF, 0xA1, 0x00) }[0];

            // Must exist before AddLineGraph, because the data source wraps this same collection,
            // and points added to it later are what the graph plots.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), graphcolor, 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is each item's Date converted through the date axis to a double, and Y is the
            // stored Rate.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// 1초 마다 갱신되는 화면 Display 부분
        /// </summary>
        /// <param name="data">운전 정보(MCU 데이터)</param>
        public override void UpdateUI(byte[] data)
        {
            // An empty buffer or a missing controller leaves the view unchanged and adds no graph
            // point.
            if (data == null || data.Length <= 0 || controller == null)
                return;

            Byte[] btData = new Byte[2];
            Int16 iData;
            UInt16 uiData;
            String str;
            double curTemper = 0;

            // Display value for Control page
            iData = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            // The raw word is in tenths of a degree, so 253 becomes 25.3℃; this same value is
            // later plotted.
            curTemper = iData * 0.1;
            UpdateTextBlock(txtCurTemperMainPanel, String.Format("{0:F1}℃", curTemper));

            uiData = Util.CalAddress.mGetConverterAddrToUInt16(data, 201);
            UpdateTextBlock(txtTimer, String.Format("{0}{1}", uiData, Res2Str("minute")));

            // Each bit of byte 8 drives one output indicator, for example 0x05 lights the indoor
            // fan and outdoor fan.
            SetLEDForSystem(data[8], 0x01, imgOutputIndoorFan);
            SetLEDForSystem(data[8], 0x02, imgOutputComp);
            SetLEDForSystem(data[8], 0x04, imgOutputOutdoorFan);
            SetLEDForSystem(data[8], 0x08, imgOutputHeater);
            SetLEDForSystem(data[8], 0x20, imgOutputWarning);

            // Power state comes from bit 0 of byte 20.
            SetImagePowerButton(imgPower, data[20], 0x01);

            // Byte 22 is a warning bitmask with one indicator per bit from 0x01 to 0x40.
            SetLEDForWarning(data[22], 0x01, imgWarnHeater);
            SetLEDForWarning(data[22], 0x02, imgWarnSensorShort);
            SetLEDForWarning(data[22], 0x04, imgWarnSensorOpen);
            SetLEDForWarning(data[22], 0x08, imgWarnComp);
            SetLEDForWarning(data[22], 0x10, imgWarnLPHP);
            SetLEDForWarning(data[22], 0x20, imgWarnHighTemper);
            SetLEDForWarning(data[22], 0x40, imgWarnIndoorFanRunningTime);

            // Display value for Setup page
            iData                   = Util.CalAddress.mGetConverterAddrToInt16(data, 211);
            // One formatted setpoint string feeds both the main panel and the setup page.
            str                     = String.Format("{0:F1}℃", iData * 0.1);
            UpdateTextBlock(txtSetupTemperMainPanel, str);
            UpdateTextBlock(txtSetupTemper, str);

            // Mode 0, 1 and 2 map to cooling, air blow and heating; str is written to
            // txtSetupRunType further down.
            uiData = Util.CalAddress.mGetConverterAddrToUInt16(data, 212);
            if (uiData == 0)
                str = Res2Str("cooling");
            else if (uiData == 1)
                str = Res2Str("air_blow");
            else if (uiData == 2)
                str = Res2Str("heating");

            // In air-blow mode (1) the temperature setup button is hidden, and any other mode
            // value shows it.
            if (uiData == 1)
                ShowControl(btnSetupTemper, false);
            else
                ShowControl(btnSetupTemper, true);

            UpdateTextBlock(txtSetupRunType, str);

            // Run time is shown unscaled, in hours.
            uiData = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            UpdateTextBlock(txtSetupRunTime, String.Format("{0}{1}", uiData, Res2Str("hours")));

            uiData = Util.CalAddress.mGetConverterAddrToUInt16(data, 214);
            if (uiData == 0)
                str = Res2Str("unused");
            else if (uiData == 1)
                str = Res2Str("used");
            UpdateTextBlock(txtSetupHeatingRun, str);

            uiData = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            if (uiData == 0)
                str = Res2Str("unused");
            else if (uiData == 1)
                str = Res2Str("used");
            UpdateTextBlock(txtSetupIndoorFanStopMode, str);

            // Read as signed and scaled by 0.1 like the other temperatures.
            iData = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
            UpdateTextBlock(txtSetupIndoorFanDev, String.Format("{0:F1}℃", iData * 0.1));

            // Graph
            UpdateRealtimeGraph(curTemper);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1);

        private void UpdateRealtimeGraph(double value1)
        {
            // Queues the graph update onto the plotter's dispatcher so the collection is changed
            // on the UI thread; BeginInvoke returns without waiting.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        private void UpdateRealtimeGraphCall(double value1)
        {
            // Captured once so the ordering check and the new item use the same timestamp.
            DateTime now = DateTime.Now;
            // Drops points from the front while they are older than RealtimeGraphWidth minutes,
            // for example older than 600 seconds when the width is 10; this only works because
            // appends keep the list in time order.
            try
            {
                // delete old item
                while (rtgraph_col1.Count > 0 && (DateTime.Now - rtgraph_col1[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                {
                    rtgraph_col1.RemoveAt(0);
                }

                // add item
                if (rtgraph_col1.Count > 0 && now <= rtgraph_col1[rtgraph_col1.Count - 1].Date)
                    return;

                // Reached only when now is later than the last item's Date, so dates stay strictly
                // increasing and a call with the same or an earlier time adds nothing.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed so a failed update does not escape the
                // dispatcher callback.
                Util.Logging.PrintLog("DV_ITGUCEVRETROPIGSTYV30::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }


        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The 10.0 factor mirrors the 0.1 scaling UpdateUI applies when reading address 211,
            // with limits 15 to 30.
            SetupControllerValue(sender, "℃", 211, 10.0, String.Format("{0}:15.0~30.0℃", Res2Str("range")), 15, 30);
        }

        private void btnSetupRunType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();

            list.Add(0, Res2Str("cooling"));
            list.Add(1, Res2Str("air_blow"));
            // Heating is offered only when recent_data[14], the value used as the heating-run
            // setting for address 214, is non-zero.
            if(controller.recent_data[14] !=0)
                list.Add(2, Res2Str("heating"));

            // Each handler reads recent_data at its address minus 200: 212 uses 12, 214 uses 14,
            // 215 uses 15 and 208 uses 8.
            SetupControllerListValue(sender, controller.recent_data[12], 212, false, list);
        }

        private void btnSetupRunTime_Click(object sender, RoutedEventArgs e)
        {
            // A factor of 1 means the hours value is not scaled; the limits are 0 to 300.
            SetupControllerValue(sender, Res2Str("hours"), 213, 1, String.Format("{0}:0~300{1}", Res2Str("range"), Res2Str("hours")), 0, 300);
        }

        private void btnSetupHeatingRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();

            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[14], 214, true, list);
        }

        private void btnSetupIndoorFanStopMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();

            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[15], 215, true, list);
        }

        private void btnSetupIndoorFanDev_Click(object sender, RoutedEventArgs e)
        {
            // Only the exact protocol key gets a 5.0 minimum, and every other key allows 0.0 to
            // 10.0; both go through the parameter setup helper.
            if (controller.ProtocolKey == "UCSS3301XEVRETROPIGSTYV300001")
                ParameterSetupControllerValue(sender, "℃", 216, 10.0, String.Format("{0}:5.0~10.0℃", Res2Str("range")), 5, 10);
            else 
                ParameterSetupControllerValue(sender, "℃", 216, 10.0, String.Format("{0}:0.0~10.0℃", Res2Str("range")), 0, 10);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                // Without a controller there is no current power value to read, so the user gets
                // an error box and nothing is sent.
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Passes address 208, the current value from recent_data[8] and mask 0x0001, which is
            // the same bit that UpdateUI uses for the power image.
            SetupChangePowerValue(208, (UInt16)controller.recent_data[8], 0x0001);
        }

        /// <summary>
        /// 통신 연결이 해지 되었을 경우 또는 화면 초기화가 필요한 경우 호출됨
        /// </summary>
        public override void InitializeUI()
        {
            // With value and mask both 0, no bit can match, so each image is set as for a cleared
            // bit.
            SetImagePowerButton(imgPower, 0, 0);

            SetLEDForSystem(0, 0, imgOutputComp);
            SetLEDForSystem(0, 0, imgOutputHeater);
            SetLEDForSystem(0, 0, imgOutputIndoorFan);
            SetLEDForSystem(0, 0, imgOutputOutdoorFan);
            SetLEDForSystem(0, 0, imgOutputWarning);

            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnHeater);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnIndoorFanRunningTime);
            SetLEDForSystem(0, 0, imgWarnLPHP);
            SetLEDForSystem(0, 0, imgWarnSensorOpen);
            SetLEDForSystem(0, 0, imgWarnSensorShort);

            // Empty strings blank every value that UpdateUI fills in until new data arrives.
            UpdateTextBlock(txtCurTemperMainPanel, "");
            UpdateTextBlock(txtSetupHeatingRun, "");
            UpdateTextBlock(txtSetupIndoorFanDev, "");
            UpdateTextBlock(txtSetupIndoorFanStopMode, "");
            UpdateTextBlock(txtSetupRunTime, "");
            UpdateTextBlock(txtSetupRunType, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperMainPanel, "");
            UpdateTextBlock(txtTimer, "");
        }
    }
}
