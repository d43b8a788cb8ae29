/*
 * Shows one controller's detail panel. UpdateUI decodes a received byte frame into setting texts,
 * power and LED images, and the current temperature. It then passes that temperature to a realtime
 * line graph that keeps a sliding time window. Init binds rtgraph_col1 to the plotter.
 * UpdateRealtimeGraphCall trims and appends to that same collection on the plotter's dispatcher.
 * The click handlers open setup dialogs, each with a setting number, scale, range text and bounds,
 * and InitializeUI blanks every indicator and text.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCDWSS3301LV20.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDWSS3301LV20 : BaseDetailView
    {
        /// <summary>
        /// Points of the single temperature line, kept in ascending time order because new points
        /// are only appended with a later timestamp.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Unlike the other constructor, this one does not assign controller or the controller name
        /// text.
        /// </summary>
        public DV_UCDWSS3301LV20()
        {
            InitializeComponent();
            Init();
        }

        public DV_UCDWSS3301LV20(Controller ctrl, String controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);

            controller = ctrl;
            Init();
        }

        void Init()
        {
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // Adds one orange line of width 2, labelled from the resources; indexing the
            // one-element array just yields that color.
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), new System.Windows.Media.Color[] { System.Windows.Media.Color.FromRgb(255, 161, 0) }[0], 2, Res2Str("temper"));

            this.realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X goes through dateAxis so each point's timestamp lands on the date axis; Y is the
            // stored temperature.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        public override void UpdateUI(byte[] data)
        {
            // Null or empty frames are ignored, but any other frame must hold at least 21 bytes
            // because index 20 is read.
            if (null == data) return;
            if (0 == data.Length) return;

            // Two-byte fields arrive high byte first; they are swapped into buffer for
            // BitConverter, which reads in machine order (little-endian on common PCs). For
            // example, data[3]=0x00 and data[4]=0xFA give 250, shown as 25.0℃; 0xFF38 gives -200,
            // shown as -20.0℃.
            byte[] buffer = new byte[2];

            //설정온도
            buffer[0] = data[4];
            buffer[1] = data[3];
            Int16 lVal = BitConverter.ToInt16(buffer, 0);
            double step = (lVal) * 0.1;
            UpdateTextBlock(txtSetupTemper, String.Format("{0:F1}℃", step));

            //가열편차
            buffer[0] = data[6];
            buffer[1] = data[5];
            lVal = BitConverter.ToInt16(buffer, 0);
            step = (lVal) * 0.1;
            UpdateTextBlock(txtSetupHeatingTolerance, String.Format("{0:F1}℃", step));

            //물흐름이상
            buffer[0] = data[8];
            buffer[1] = data[7];
            // Read unsigned and shown as whole seconds, with no scaling.
            ushort sVal = BitConverter.ToUInt16(buffer, 0);
            UpdateTextBlock(txtSetupWaterFlowError, String.Format("{0}초", sVal));

            //펌프기동입력
            if (data[10] == 0) UpdateTextBlock(txtSetupPumpRunInput, Res2Str("a_cp"));
            else UpdateTextBlock(txtSetupPumpRunInput, Res2Str("b_cp"));

            //온도보정
            sbyte sint = (sbyte)data[12];
            // One signed byte in tenths: 0xF6 is -10, shown as -1.0℃.
            UpdateTextBlock(txtSetupTemperCal, String.Format("{0:F1}℃", sint * 0.1));

            //스텝지연
            UpdateTextBlock(txtSetupStepDelay, String.Format("{0}초", data[14]));

            //전원
            SetImagePowerButton(imgPower, data[16], 1 << 0);

            //시스템 동작
            //펌프
            SetLEDForSystem(data[16], 1 << 1, imgSystemPump);
            //LGroup 히터
            SetLEDForSystem(data[16], 1 << 2, imgSystemHeater1);
            //RGroup 히터1
            SetLEDForSystem(data[16], 1 << 3, imgSystemHeater2);
            //RGroup 히터2
            SetLEDForSystem(data[16], 1 << 4, imgSystemHeater3);

            //경고 동작
            //펌프에러
            SetLEDForWarning(data[18], 1 << 0, imgWarnPump);
            //콤프레서 경고
            SetLEDForWarning(data[18], 1 << 1, imgWarnComp);
            //물흐름이상
            SetLEDForWarning(data[18], 1 << 2, imgWarnWaterFlow);
            //센서이상 경고
            SetLEDForWarning(data[18], 1 << 3, imgWarnSensor);

            //현재온도
            buffer[0] = data[20];
            buffer[1] = data[19];
            lVal = BitConverter.ToInt16(buffer, 0);
            // Same big-endian tenths decoding; this value is both displayed and plotted.
            double curTemperVal = (lVal) * 0.1;
            UpdateTextBlock(curTemper, String.Format("{0:F1}℃", curTemperVal));

            //RealtimeGraph
            UpdateRealtimeGraph(curTemperVal);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1);
        void UpdateRealtimeGraph(double value1)
        {
            // Queues the append on the plotter's dispatcher, so the collection bound to the graph
            // is changed on that thread; this call returns without waiting.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }
        void UpdateRealtimeGraphCall(double value1)
        {
            DateTime now = DateTime.Now;
            try
            {
                // Drops points from the front while they are older than RealtimeGraphWidth minutes
                // (width 5 means 300 s); the ordering means the first young point ends the scan.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col1.RemoveAt(0);
                    else break;
                }
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Skips a sample whose time is not after the last point's, so X values stay
                    // strictly increasing.
                    if (now <= item.Date) return;
                }
                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, so a failing sample is simply lost.
                Logging.PrintLog("DV_UCDWSS3301LV20::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        //1. 설정온도
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The scale 10 here mirrors the 0.1 factor used when decoding, and the last two
            // arguments repeat the range in the text.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, "범위:-20.0~80.0℃", -20.0, 80.0);
        }

        //2. 가열편차
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 201, 10, "범위:0.2~9.9℃", 0.2, 9.9);
        }

        //3. 물흐름이상
        private void btnSetupWaterFlowError_Click(object sender, RoutedEventArgs e)
        {
            // Second-valued settings use scale 1, matching their unscaled decoding in UpdateUI.
            ParameterSetupControllerValue("물흐름이상", txtSetupWaterFlowError.Text, Res2Str("sec"), 202, 1, "범위:1~360초", 1, 360);
        }

        //4. 펌프기동입력
        private void btnSetupPumpRunInput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("a_cp"));
            items.Add(1, Res2Str("b_cp"));

            // The choices 0 and 1 use the same labels UpdateUI shows for data[10]; the current
            // value comes from controller.recent_data[3].
            SetupControllerListValue("펌프기동입력", controller.recent_data[3], 203, true, items);
        }

        //5. 온도보정
        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            // Takes a signed tenths value, like the single-byte calibration field decoded in
            // UpdateUI.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCal.Text, "℃", 204, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        //6. 스텝지연
        private void btnSetupStepDelay_Click(object sender, RoutedEventArgs e)
        {
            // Step delay is a whole number of seconds, bounded 1 to 240.
            ParameterSetupControllerValue("스텝지연", txtSetupStepDelay.Text, Res2Str("sec"), 205, 1, "범위:1~240초", 1, 240);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read, so an error box is shown
            // instead.
            if (null == controller)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Mask 0x01 matches bit 0 of data[16], which UpdateUI uses for the power image; the
            // current word is taken from recent_data[6].
            SetupChangePowerValue(206, (ushort)controller.recent_data[6], 0x01);
        }

        /// <summary>
        /// Resets the display to a blank state with zero values and masks; the warning images are
        /// reset through SetLEDForSystem as well.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);

            SetLEDForSystem(0, 0, imgSystemPump);
            SetLEDForSystem(0, 0, imgSystemHeater1);
            SetLEDForSystem(0, 0, imgSystemHeater2);
            SetLEDForSystem(0, 0, imgSystemHeater3);

            SetLEDForSystem(0, 0, imgWarnPump);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnWaterFlow);
            SetLEDForSystem(0, 0, imgWarnSensor);

            UpdateTextBlock(curTemper, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupWaterFlowError, "");
            UpdateTextBlock(txtSetupPumpRunInput, "");
            UpdateTextBlock(txtSetupTemperCal, "");
            UpdateTextBlock(txtSetupStepDelay, "");
        }
    }
}
