using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    // DV_IXLETROMushroomStorageV100.xaml에 대한 상호 작용 논리
    public partial class DV_IXLETROMushroomStorageV100 : BaseDetailView
    {
        DV_IXLETROMushroomStorageV100Model model;

        private System.Windows.Media.Color[] rt_colors = null;
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        ObservableCollection<RealtimeGraphItem> rtgraph_col6;



        delegate void UpdateRealtimGraphDelegate();

        public DV_IXLETROMushroomStorageV100()
        {
            InitializeComponent();

            Init();
        }

        public DV_IXLETROMushroomStorageV100(Controller ctrl)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, ctrl.Name);

            controller = ctrl;

            Init();
        }

        private void Init()
        {
            model = this.Resources["model"] as DV_IXLETROMushroomStorageV100Model;
            if (controller != null)
                model.ControllerName = controller.Name;

            //////////////////////Initialize realtime graph
            rt_colors = new System.Windows.Media.Color[6];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 0, 0);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(75, 95, 95);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(42, 0, 255);
            rt_colors[3] = System.Windows.Media.Color.FromRgb(167, 150, 255);
            rt_colors[4] = System.Windows.Media.Color.FromRgb(0, 255, 54);
            rt_colors[5] = System.Windows.Media.Color.FromRgb(255, 255, 0);


            //Realtime Graph
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humidify"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("oa_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("defrost_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "CO₂");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("illumination"));

        }


        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> rataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);

            rataSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            rataSource.SetYMapping(ri => ri.Rate);

            return rataSource;
        }
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return; if (data.Length == 0) return; if (controller == null) return;

            model.Update(data);
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
        }

        private void UpdateRealtimeGraph()
        {
            DateTime now = DateTime.Now;

#if !_FOR_TEST_
            try
            {
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem graph = rtgraph_col1[0];

                    //if time length is larger than defined in the app, remove
                    if ((DateTime.Now - graph.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem graph = rtgraph_col2[0];

                    //if time length is larger than defined in the app, remove
                    if ((DateTime.Now - graph.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem graph = rtgraph_col3[0];

                    //if time length is larger than defined in the app, remove
                    if ((DateTime.Now - graph.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem graph = rtgraph_col4[0];

                    //if time length is larger than defined in the app, remove
                    if ((DateTime.Now - graph.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col5.Count > 0)
                {
                    RealtimeGraphItem graph = rtgraph_col5[0];

                    //if time length is larger than defined in the app, remove
                    if ((DateTime.Now - graph.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col6.Count > 0)
                {
                    RealtimeGraphItem graph = rtgraph_col6[0];

                    //if time length is larger than defined in the app, remove
                    if ((DateTime.Now - graph.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col6.RemoveAt(0);
                    else
                        break;
                }

                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem graph = rtgraph_col1[rtgraph_col1.Count - 1];

                    //if time is not later than the last item, skip it
                    if (now <= graph.Date)
                        return;

                }

                if (model.SensorStatus_Temp)
                    rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = Convert.ToDouble(System.Text.RegularExpressions.Regex.Replace(model.Temp, @"[^0-9.\-]", "")) });
                if (model.SensorStatus_Humi)
                    rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = Convert.ToDouble(System.Text.RegularExpressions.Regex.Replace(model.Humi, @"[^0-9.\-]", "")) });
                if (model.SensorStatus_OA_Temp)
                    rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = Convert.ToDouble(System.Text.RegularExpressions.Regex.Replace(model.OATemp, @"[^0-9.\-]", "")) });
                if (model.SensorStatus_Defrost_Temp)
                    rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = Convert.ToDouble(System.Text.RegularExpressions.Regex.Replace(model.DefrostTemp, @"[^0-9.\-]", "")) });
                if (model.SensorStatus_Co2)
                    rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = Convert.ToInt32(System.Text.RegularExpressions.Regex.Replace(model.Co2, @"[^0-9]", "")) });
                if (model.SensorStatus_Ill)
                    rtgraph_col6.Add(new RealtimeGraphItem() { Date = now, Rate = Convert.ToInt32(System.Text.RegularExpressions.Regex.Replace(model.Illumination, @"[^0-9]", "")) });

            }
            catch (Exception)
            {
            }
#endif
        }



        public override void InitializeUI()
        {
            model.Init();
        }

        protected void SetupChangeDefrostValuecus(ushort address, ushort value, ushort mask, ushort realmask)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            bool res = ((value & mask) > 0);
            MessageBoxResult mBoxRes;
            if (res == true)
            {
                mBoxRes = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            }
            else
            {
                mBoxRes = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            }
            if (mBoxRes == MessageBoxResult.No)
                return;

            ushort bit = (ushort)(value | realmask);
            Console.WriteLine(value);
            string name = string.Format("{0} : {1}", Res2Str("defrost"), res ? Res2Str("run") : Res2Str("stop"));

            if (SetValueForController(address, bit, name, 2, res ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangeDefrostValuecus(246, (ushort)controller.recent_data[46], 0b1000000, 0b1000000000000);

        }
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangePowerValue(246, (ushort)controller.recent_data[46], 2, 1);

        }
        private void SetTemp_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, "℃", 249, 10d, Range2Str("-20.0~80.0", "℃"), lowerRange: -20, upperRange: 80); }
        private void SetHumi_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, "%", 250, 10d, Range2Str("0.0~100.0", "%"), lowerRange: 0, upperRange: 100); }
        private void SetCo2_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, "ppm", 251, 1d, Range2Str("0~5000", "ppm"), lowerRange: 0, upperRange: 5000); }
        private void SetIll_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, "lux", 252, 1d, Range2Str("0~10000", "lux"), lowerRange: 0, upperRange: 10000); }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, "℃", 253, 10d, Range2Str("0.1~9.9", "℃"), lowerRange: 0.1, upperRange: 9.9); }
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, "℃", 254, 10d, Range2Str("0.1~9.9", "℃"), lowerRange: 0.1, upperRange: 9.9); }
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, "%", 255, 10d, Range2Str("0.1~9.9", "%"), lowerRange: 0.1, upperRange: 9.9); }
        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, "%", 256, 10d, Range2Str("0.1~9.9", "%"), lowerRange: 0.1, upperRange: 9.9); }
        private void btnSetupCo2Deviation_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, "ppm", 257, 1d, Range2Str("-500~500", "ppm"), lowerRange: -500, upperRange: 500); }
        private void btnSetupIllDeviation_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, "lux", 258, 1d, Range2Str("1~100", "lux"), lowerRange: 1, upperRange: 100); }
        private void SetOATempDev_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, "℃", 259, 10d, Range2Str("0.1~10.0", "℃"), lowerRange: 0.1, upperRange: 10); }
        private void btnSetupAirBlowRuntype_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("always"));
            items.Add(1, Res2Str("interlock2"));
            items.Add(2, Res2Str("mixing"));
            SetupControllerListValue(sender, controller.recent_data[60], 260, false, items);
        }
        private void btnSetupAirBlowRuntime_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, Res2Str("minute"), 261, 1d, Range2Str("1~360", Res2Str("minute")), lowerRange: 1, upperRange: 360); }
        private void btnSetupAirBlowStoptime_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, Res2Str("minute"), 262, 1d, Range2Str("1~360", Res2Str("minute")), lowerRange: 1, upperRange: 360); }
        private void btnSetupDehumiRuntype_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));
            items.Add(3, Res2Str("indoor_temp"));
            items.Add(4, Res2Str("oa_temper"));
            SetupControllerListValue(sender, controller.recent_data[63], 263, false, items);
        }
        private void btnSetupDehumiStopTemp_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, "℃", 264, 10d, Range2Str("0.1~30.0", "℃"), lowerRange: 0.1, upperRange: 30, false, 0, Res2Str("unused"), controller.recent_data[64] == 0); }
        private void btnTimerManualExhaustOn_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, Res2Str("minute"), 265, 1d, Range2Str("1~360", Res2Str("minute")), lowerRange: 1, upperRange: 360); }
        private void btnTimerManualExhaustOff_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, Res2Str("minute"), 266, 1d, Range2Str("0~360", Res2Str("minute")), lowerRange: 0, upperRange: 360); }
        private void btnTimerManualHumiOn_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, Res2Str("minute"), 267, 1d, Range2Str("1~360", Res2Str("minute")), lowerRange: 1, upperRange: 360); }
        private void btnTimerManualHumiOff_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, Res2Str("minute"), 268, 1d, Range2Str("0~360", Res2Str("minute")), lowerRange: 0, upperRange: 360); }
        private void btnTimerManualWerHumiOn_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, Res2Str("minute"), 269, 1d, Range2Str("1~360", Res2Str("minute")), lowerRange: 1, upperRange: 360); }
        private void btnTimerManualWetHumiOff_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, Res2Str("minute"), 270, 1d, Range2Str("0~360", Res2Str("minute")), lowerRange: 0, upperRange: 360); }
        private void btnTimerManualLampOn_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, Res2Str("minute"), 271, 1d, Range2Str("1~360", Res2Str("minute")), lowerRange: 1, upperRange: 360); }
        private void btnTimerManualLampOff_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, Res2Str("minute"), 272, 1d, Range2Str("0~360", Res2Str("minute")), lowerRange: 0, upperRange: 360); }


        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, "%", 281, 1d, Range2Str("0~100", "%"), lowerRange: 0, upperRange: 100); }
        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, "%", 282, 1d, Range2Str("0~100", "%"), lowerRange: 0, upperRange: 100); }
        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, "%", 283, 1d, Range2Str("0~100", "%"), lowerRange: 0, upperRange: 100); }
        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, "%", 284, 1d, Range2Str("0~100", "%"), lowerRange: 0, upperRange: 100); }
        private void btnSetupMixDamper_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, "%", 285, 1d, Range2Str("0~100", "%"), lowerRange: 0, upperRange: 100); }
        private void btnSetupFanDamper_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, "%", 286, 1d, Range2Str("0~100", "%"), lowerRange: 0, upperRange: 100); }
        private void btnSetupCo2Damper_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, "%", 287, 1d, Range2Str("0~100", "%"), lowerRange: 0, upperRange: 100); }
        private void btnSetupIllDamper_Click(object sender, RoutedEventArgs e) { SetupControllerValue(sender, "%", 288, 1d, Range2Str("0~100", "%"), lowerRange: 0, upperRange: 100); }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 322, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[122] == 0); }
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 323, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[123] == 0); }
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 324, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[124] == 0); }
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 325, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[125] == 0); }
        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 326, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[126] == 0); }
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 327, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[127] == 0); }
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 328, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[128] == 0); }
        private void btnSetupRADelay_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 329, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[129] == 0); }
        private void btnSetupDamperDelay_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 330, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[130] == 0); }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            SetupControllerListValue(sender, controller.recent_data[131], 331, true, items);
        }
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            SetupControllerListValue(sender, controller.recent_data[132], 332, true, items);
        }
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            SetupControllerListValue(sender, controller.recent_data[133], 333, true, items);
        }

        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[134], 334, true, items);
        }
        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[135], 335, true, items);
        }
        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[136], 336, true, items);
        }
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[137], 337, true, items);
        }
        private void btnSetupSensortype_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "FS-600R");
            items.Add(1, "STH-CR5N");
            items.Add(2, "AI");
            SetupControllerListValue(sender, controller.recent_data[138], 338, true, items);
        }
        private void btnSetupIllControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("sensor"));
            items.Add(2, Res2Str("schedule"));
            SetupControllerListValue(sender, controller.recent_data[105], 305, true, items);
        }


        private void btnSetupDefrostRunType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("natural"));
            items.Add(2, Res2Str("output"));
            SetupControllerListValue(sender, controller.recent_data[139], 339, true, items);
        }
        private void btnSetupDefrostStartCondition_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("cycle_temp"));
            SetupControllerListValue(sender, controller.recent_data[140], 340, true, items);
        }
        private void btnSetupDefrostStopCondition_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("time"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("time_temp"));
            SetupControllerListValue(sender, controller.recent_data[141], 341, true, items);
        }
        private void btnSetupDefrostStartCycle_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, Res2Str("hours"), 342, 1d, Range2Str("1~24", Res2Str("hours")), lowerRange: 1, upperRange: 24); }
        private void btnSetupDefrostRuntime_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, Res2Str("minute"), 343, 1d, Range2Str("1~200", Res2Str("minute")), lowerRange: 1, upperRange: 200); }
        private void btnSetupDefrostStarttemp_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 344, 10d, Range2Str("-20.0~50.0", "℃"), lowerRange: -20, upperRange: 50); }
        private void btnSetupDefrostEndtemp_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 345, 10d, Range2Str("-20.0~50.0", "℃"), lowerRange: -20, upperRange: 50); }
        private void btnSetupAirblowAfterDefrost_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 346, 1d, Range2Str("1~360", Res2Str("sec")), lowerRange: 1, upperRange: 360, true, 0, Res2Str("unused"), controller.recent_data[146] == 0); }
        private void btnSetupCoolingAfterDefrost_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 347, 1d, Range2Str("1~360", Res2Str("sec")), lowerRange: 1, upperRange: 360, true, 0, Res2Str("unused"), controller.recent_data[147] == 0); }
        private void btnSetupHighTempAfterDefrost_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 348, 1d, Range2Str("1~240", Res2Str("minute")), lowerRange: 1, upperRange: 240, true, 0, Res2Str("unused"), controller.recent_data[148] == 0); }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 351, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[151] == 0); }
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 352, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[152] == 0); }
        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 353, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[153] == 0); }
        private void btnSetupEFAlarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 354, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[154] == 0); }
        private void btnSetupComp1Alarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 355, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[155] == 0); }
        private void btnSetupLP1Alarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 356, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[156] == 0); }
        private void btnSetupHP1Alarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 357, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[157] == 0); }
        private void btnSetupComp2Alarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 358, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[158] == 0); }
        private void btnSetupLP2Alarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 359, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[159] == 0); }
        private void btnSetupHP2Alarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 360, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[160] == 0); }
        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 361, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[161] == 0); }
        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 362, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[162] == 0); }
        private void btnSetupRAManualAlarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 363, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[163] == 0); }
        private void btnSetupWethumiManualAlarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 364, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[164] == 0); }
        private void btnSetupHumiManualAlarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 365, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[165] == 0); }
        private void btnSetupLampManualAlarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 366, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[166] == 0); }
        private void btnSetupDehumiManualAlarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 367, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[167] == 0); }
        private void btnSetupFDManualAlarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 368, 1d, Range2Str("1~250", Res2Str("sec")), lowerRange: 1, upperRange: 250, true, 0, Res2Str("unused"), controller.recent_data[168] == 0); }
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, "℃", 369, 10d, Range2Str("-20.0~80.0", "℃"), lowerRange: -20, upperRange: 80, true, -201, Res2Str("unused"), controller.recent_data[169] == -201); }
        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, "℃", 370, 10d, Range2Str("-20.0~80.0", "℃"), lowerRange: -20, upperRange: 80, true, -201, Res2Str("unused"), controller.recent_data[170] == -201); }
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, "%", 371, 10d, Range2Str("0.0~100.0", "%"), lowerRange: 0, upperRange: 100, true, 0, Res2Str("unused"), controller.recent_data[171] == 0); }
        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, "%", 372, 10d, Range2Str("0.0~100.0", "%"), lowerRange: 0, upperRange: 100, true, 0, Res2Str("unused"), controller.recent_data[172] == 0); }
        private void btnSetupLPUnstableAlarm_Click(object sender, RoutedEventArgs e) { SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 373, 1d, Range2Str("1~10", Res2Str("count")), lowerRange: 1, upperRange: 10, true, 0, Res2Str("unused"), controller.recent_data[173] == 0); }

        private void btnCPRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 349; ushort mask = 0b1; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnCPSF_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 349; ushort mask = 0b10; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnCPRF_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 349; ushort mask = 0b100; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnCPEF_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 349; ushort mask = 0b1000; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnCPComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 349; ushort mask = 0b10000; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnCPLP1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 349; ushort mask = 0b100000; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnCPHP1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 349; ushort mask = 0b1000000; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnCPComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 349; ushort mask = 0b10000000; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnCPLP2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 349; ushort mask = 0b100000000; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnCPHP2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 349; ushort mask = 0b1000000000; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnCPHeater_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 349; ushort mask = 0b10000000000; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnCPHumi_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 349; ushort mask = 0b100000000000; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnCPRAManual_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 349; ushort mask = 0b1000000000000; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnCPWetHumiManual_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 349; ushort mask = 0b10000000000000; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnCPHumiManual_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 349; ushort mask = 0b100000000000000; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnCPLampManual_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 349; ushort mask = 0b1000000000000000; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnCPDehumiStop_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 350; ushort mask = 0b1; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnCPFD_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 350; ushort mask = 0b10; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "N.C", "N.O");
        }
        private void btnSetupTempMin_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 293, 10d, Range2Str("-20.0~80.0", "℃"), lowerRange: -20, upperRange: 80); }
        private void btnSetupTempMax_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 294, 10d, Range2Str("-20.0~80.0", "℃"), lowerRange: -20, upperRange: 80); }
        private void btnSetupHumiMin_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "%", 295, 10d, Range2Str("-0.0~100.0", "%"), lowerRange: 0, upperRange: 100); }
        private void btnSetupHumiMax_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "%", 296, 10d, Range2Str("-0.0~100.0", "%"), lowerRange: 0, upperRange: 100); }
        private void btnSetupOATempMin_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 297, 10d, Range2Str("-30.0~60.0", "℃"), lowerRange: -30, upperRange: 60); }
        private void btnSetupOATempMax_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 298, 10d, Range2Str("-30.0~60.0", "℃"), lowerRange: -30, upperRange: 60); }
        private void btnSetupDefrostTempMin_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 299, 10d, Range2Str("-20.0~50.0", "℃"), lowerRange: -20, upperRange: 50); }
        private void btnSetupDefrostTempMax_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 300, 10d, Range2Str("-20.0~50.0", "℃"), lowerRange: -20, upperRange: 50); }
        private void btnSetupCo2Min_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "ppm", 301, 1d, Range2Str("0~5000", "ppm"), lowerRange: 0, upperRange: 5000); }
        private void btnSetupCo2Max_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "ppm", 302, 1d, Range2Str("0~5000", "ppm"), lowerRange: 0, upperRange: 5000); }
        private void btnSetupIllMin_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "lux", 303, 1d, Range2Str("0~10000", "lux"), lowerRange: 0, upperRange: 10000); }
        private void btnSetupIllMax_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "lux", 304, 1d, Range2Str("0~10000", "lux"), lowerRange: 0, upperRange: 10000); }

        private void btnSetupAI1Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("indoor_temp"));
            items.Add(2, Res2Str("indoor_humi"));
            items.Add(3, Res2Str("oa_temper"));
            items.Add(4, Res2Str("defrost_temper"));
            items.Add(5, "CO₂");
            items.Add(6, Res2Str("illumination"));
            SetupControllerListValue(sender, controller.recent_data[89], 289, true, items);
        }
        private void btnSetupAI2Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("indoor_temp"));
            items.Add(2, Res2Str("indoor_humi"));
            items.Add(3, Res2Str("oa_temper"));
            items.Add(4, Res2Str("defrost_temper"));
            items.Add(5, "CO₂");
            items.Add(6, Res2Str("illumination"));
            SetupControllerListValue(sender, controller.recent_data[90], 290, true, items);
        }
        private void btnSetupAI3Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("indoor_temp"));
            items.Add(2, Res2Str("indoor_humi"));
            items.Add(3, Res2Str("oa_temper"));
            items.Add(4, Res2Str("defrost_temper"));
            items.Add(5, "CO₂");
            items.Add(6, Res2Str("illumination"));
            SetupControllerListValue(sender, controller.recent_data[91], 291, true, items);
        }
        private void btnSetupAI4Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("indoor_temp"));
            items.Add(2, Res2Str("indoor_humi"));
            items.Add(3, Res2Str("oa_temper"));
            items.Add(4, Res2Str("defrost_temper"));
            items.Add(5, "CO₂");
            items.Add(6, Res2Str("illumination"));
            SetupControllerListValue(sender, controller.recent_data[92], 292, true, items);

        }

        private void btnSetupAI1Input_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 402; ushort mask = 0b1; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "NTC", "4~20mA");
        }
        private void btnSetupAI2Input_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 402; ushort mask = 0b10; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "NTC", "4~20mA");
        }
        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 402; ushort mask = 0b100; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "NTC", "4~20mA");
        }
        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 402; ushort mask = 0b1000; if (controller.IsRunning)
            { MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error); return; }
            SettingBitValue3(sender, addr, mask, mask, "NTC", "4~20mA");
        }
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));
            items.Add(3, Res2Str("humidify"));
            items.Add(4, Res2Str("temper_record"));
            items.Add(5, Res2Str("humi_record"));
            items.Add(6, Res2Str("oa_damper"));
            items.Add(7, Res2Str("ea_damper"));
            items.Add(8, Res2Str("ra_damper"));
            items.Add(9, Res2Str("sa_damper"));
            items.Add(10, "Mix");
            items.Add(11, "Fan");
            items.Add(12, Res2Str("ventilation"));
            items.Add(13, Res2Str("illumination"));
            SetupControllerListValue(sender, controller.recent_data[73], 273, true, items);
        }
        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));
            items.Add(3, Res2Str("humidify"));
            items.Add(4, Res2Str("temper_record"));
            items.Add(5, Res2Str("humi_record"));
            items.Add(6, Res2Str("oa_damper"));
            items.Add(7, Res2Str("ea_damper"));
            items.Add(8, Res2Str("ra_damper"));
            items.Add(9, Res2Str("sa_damper"));
            items.Add(10, "Mix");
            items.Add(11, "Fan");
            items.Add(12, Res2Str("ventilation"));
            items.Add(13, Res2Str("illumination"));
            SetupControllerListValue(sender, controller.recent_data[74], 274, true, items);
        }
        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));
            items.Add(3, Res2Str("humidify"));
            items.Add(4, Res2Str("temper_record"));
            items.Add(5, Res2Str("humi_record"));
            items.Add(6, Res2Str("oa_damper"));
            items.Add(7, Res2Str("ea_damper"));
            items.Add(8, Res2Str("ra_damper"));
            items.Add(9, Res2Str("sa_damper"));
            items.Add(10, "Mix");
            items.Add(11, "Fan");
            items.Add(12, Res2Str("ventilation"));
            items.Add(13, Res2Str("illumination"));
            SetupControllerListValue(sender, controller.recent_data[75], 275, true, items);
        }
        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling"));
            items.Add(2, Res2Str("heating"));
            items.Add(3, Res2Str("humidify"));
            items.Add(4, Res2Str("temper_record"));
            items.Add(5, Res2Str("humi_record"));
            items.Add(6, Res2Str("oa_damper"));
            items.Add(7, Res2Str("ea_damper"));
            items.Add(8, Res2Str("ra_damper"));
            items.Add(9, Res2Str("sa_damper"));
            items.Add(10, "Mix");
            items.Add(11, "Fan");
            items.Add(12, Res2Str("ventilation"));
            items.Add(13, Res2Str("illumination"));
            SetupControllerListValue(sender, controller.recent_data[76], 276, true, items);
        }
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "%", 277, 1d, Range2Str("-20~20", "%"), lowerRange: -20, upperRange: 20); }
        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "%", 278, 1d, Range2Str("-20~20", "%"), lowerRange: -20, upperRange: 20); }
        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "%", 279, 1d, Range2Str("-20~20", "%"), lowerRange: -20, upperRange: 20); }
        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "%", 280, 1d, Range2Str("-20~20", "%"), lowerRange: -20, upperRange: 20); }
        private void btnSetupTempCal_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 374, 10d, Range2Str("-9.9~9.9", "℃"), lowerRange: -9.9, upperRange: 9.9); }
        private void btnSetupHumidCal_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "%", 375, 10d, Range2Str("-9.9~9.9", "%"), lowerRange: -9.9, upperRange: 9.9); }
        private void btnSetupCo2Cal_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "ppm", 376, 1d, Range2Str("-99~99", "ppm"), lowerRange: -99, upperRange: 99); }
        private void btnSetupIllCal_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "lux", 377, 1d, Range2Str("-99~99", "lux"), lowerRange: -99, upperRange: 99); }
        private void btnSetupOATempCal_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 378, 10d, Range2Str("-9.9~9.9", "℃"), lowerRange: -9.9, upperRange: 9.9); }
        private void btnSetupDefrostTempCal_Click(object sender, RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 379, 10d, Range2Str("-9.9~9.9", "℃"), lowerRange: -9.9, upperRange: 9.9); }


        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForIXLETROMushroom schdlWnd = new ScheduleWndForIXLETROMushroom();
            if (model.Schedule_Use_Sunday)
                schdlWnd.chkSundayUse.IsChecked = true;
            schdlWnd.cmbSundayStartHour.SelectedIndex = model.Schedule_Start_Sunday_H;
            schdlWnd.cmbSundayStartMinute.SelectedIndex = model.Schedule_Start_Sunday_M;
            schdlWnd.cmbSundayEndHour.SelectedIndex = model.Schedule_Finish_Sunday_H;
            schdlWnd.cmbSundayEndMinute.SelectedIndex = model.Schedule_Finish_Sunday_M;

            if (model.Schedule_Use_Monday)
                schdlWnd.chkMondayUse.IsChecked = true;
            schdlWnd.cmbMondayStartHour.SelectedIndex = model.Schedule_Start_Monday_H;
            schdlWnd.cmbMondayStartMinute.SelectedIndex = model.Schedule_Start_Monday_M;
            schdlWnd.cmbMondayEndHour.SelectedIndex = model.Schedule_Finish_Monday_H;
            schdlWnd.cmbMondayEndMinute.SelectedIndex = model.Schedule_Finish_Monday_M;

            if (model.Schedule_Use_Tuesday)
                schdlWnd.chkTuesdayUse.IsChecked = true;
            schdlWnd.cmbTuesdayStartHour.SelectedIndex = model.Schedule_Start_Tuesday_H;
            schdlWnd.cmbTuesdayStartMinute.SelectedIndex = model.Schedule_Start_Tuesday_M;
            schdlWnd.cmbTuesdayEndHour.SelectedIndex = model.Schedule_Finish_Tuesday_H;
            schdlWnd.cmbTuesdayEndMinute.SelectedIndex = model.Schedule_Finish_Tuesday_M;

            if (model.Schedule_Use_Wednesday)
                schdlWnd.chkWednsdayUse.IsChecked = true;
            schdlWnd.cmbWednsdayStartHour.SelectedIndex = model.Schedule_Start_Wednesday_H;
            schdlWnd.cmbWednsdayStartMinute.SelectedIndex = model.Schedule_Start_Wednesday_M;
            schdlWnd.cmbWednsdayEndHour.SelectedIndex = model.Schedule_Finish_Wednesday_H;
            schdlWnd.cmbWednsdayEndMinute.SelectedIndex = model.Schedule_Finish_Wednesday_M;

            if (model.Schedule_Use_Thursday)
                schdlWnd.chkThursdayUse.IsChecked = true;
            schdlWnd.cmbThursdayStartHour.SelectedIndex = model.Schedule_Start_Thursday_H;
            schdlWnd.cmbThursdayStartMinute.SelectedIndex = model.Schedule_Start_Thursday_M;
            schdlWnd.cmbThursdayEndHour.SelectedIndex = model.Schedule_Finish_Thursday_H;
            schdlWnd.cmbThursdayEndMinute.SelectedIndex = model.Schedule_Finish_Thursday_M;

            if (model.Schedule_Use_Friday)
                schdlWnd.chkFridayUse.IsChecked = true;
            schdlWnd.cmbFridayStartHour.SelectedIndex = model.Schedule_Start_Friday_H;
            schdlWnd.cmbFridayStartMinute.SelectedIndex = model.Schedule_Start_Friday_M;
            schdlWnd.cmbFridayEndHour.SelectedIndex = model.Schedule_Finish_Friday_H;
            schdlWnd.cmbFridayEndMinute.SelectedIndex = model.Schedule_Finish_Friday_M;

            if (model.Schedule_Use_Saturday)
                schdlWnd.chkSaturdayUse.IsChecked = true;
            schdlWnd.cmbSaturdayStartHour.SelectedIndex = model.Schedule_Start_Saturday_H;
            schdlWnd.cmbSaturdayStartMinute.SelectedIndex = model.Schedule_Start_Saturday_M;
            schdlWnd.cmbSaturdayEndHour.SelectedIndex = model.Schedule_Finish_Saturday_H;
            schdlWnd.cmbSaturdayEndMinute.SelectedIndex = model.Schedule_Finish_Saturday_M;
            
            if (schdlWnd.ShowDialog().Value)
            {
                ushort value = 0;
                bool ok = true;
                byte[] bytes = new byte[2];

                bytes[1] = (byte)schdlWnd.cmbSundayStartHour.SelectedIndex;
                bytes[0] = (byte)schdlWnd.cmbSundayStartMinute.SelectedIndex;
                value = BitConverter.ToUInt16(bytes, 0);
                ok &= SetValueForController(307, (double)value);

                bytes[1] = (byte)schdlWnd.cmbMondayStartHour.SelectedIndex;
                bytes[0] = (byte)schdlWnd.cmbMondayStartMinute.SelectedIndex;
                value = BitConverter.ToUInt16(bytes, 0);
                ok &= SetValueForController(308, (double)value);

                bytes[1] = (byte)schdlWnd.cmbTuesdayStartHour.SelectedIndex;
                bytes[0] = (byte)schdlWnd.cmbTuesdayStartMinute.SelectedIndex;
                value = BitConverter.ToUInt16(bytes, 0);
                ok &= SetValueForController(309, (double)value);

                bytes[1] = (byte)schdlWnd.cmbWednsdayStartHour.SelectedIndex;
                bytes[0] = (byte)schdlWnd.cmbWednsdayStartMinute.SelectedIndex;
                value = BitConverter.ToUInt16(bytes, 0);
                ok &= SetValueForController(310, (double)value);

                bytes[1] = (byte)schdlWnd.cmbThursdayStartHour.SelectedIndex;
                bytes[0] = (byte)schdlWnd.cmbThursdayStartMinute.SelectedIndex;
                value = BitConverter.ToUInt16(bytes, 0);
                ok &= SetValueForController(311, (double)value);

                bytes[1] = (byte)schdlWnd.cmbFridayStartHour.SelectedIndex;
                bytes[0] = (byte)schdlWnd.cmbFridayStartMinute.SelectedIndex;
                value = BitConverter.ToUInt16(bytes, 0);
                ok &= SetValueForController(312, (double)value);

                bytes[1] = (byte)schdlWnd.cmbSaturdayStartHour.SelectedIndex;
                bytes[0] = (byte)schdlWnd.cmbSaturdayStartMinute.SelectedIndex;
                value = BitConverter.ToUInt16(bytes, 0);
                ok &= SetValueForController(313, (double)value);

                bytes[1] = (byte)schdlWnd.cmbSundayEndHour.SelectedIndex;
                bytes[0] = (byte)schdlWnd.cmbSundayEndMinute.SelectedIndex;
                value = BitConverter.ToUInt16(bytes, 0);
                ok &= SetValueForController(314, (double)value);

                bytes[1] = (byte)schdlWnd.cmbMondayEndHour.SelectedIndex;
                bytes[0] = (byte)schdlWnd.cmbMondayEndMinute.SelectedIndex;
                value = BitConverter.ToUInt16(bytes, 0);
                ok &= SetValueForController(315, (double)value);

                bytes[1] = (byte)schdlWnd.cmbTuesdayEndHour.SelectedIndex;
                bytes[0] = (byte)schdlWnd.cmbTuesdayEndMinute.SelectedIndex;
                value = BitConverter.ToUInt16(bytes, 0);
                ok &= SetValueForController(316, (double)value);

                bytes[1] = (byte)schdlWnd.cmbWednsdayEndHour.SelectedIndex;
                bytes[0] = (byte)schdlWnd.cmbWednsdayEndMinute.SelectedIndex;
                value = BitConverter.ToUInt16(bytes, 0);
                ok &= SetValueForController(317, (double)value);

                bytes[1] = (byte)schdlWnd.cmbThursdayEndHour.SelectedIndex;
                bytes[0] = (byte)schdlWnd.cmbThursdayEndMinute.SelectedIndex;
                value = BitConverter.ToUInt16(bytes, 0);
                ok &= SetValueForController(318, (double)value);

                bytes[1] = (byte)schdlWnd.cmbFridayEndHour.SelectedIndex;
                bytes[0] = (byte)schdlWnd.cmbFridayEndMinute.SelectedIndex;
                value = BitConverter.ToUInt16(bytes, 0);
                ok &= SetValueForController(319, (double)value);

                bytes[1] = (byte)schdlWnd.cmbSaturdayEndHour.SelectedIndex;
                bytes[0] = (byte)schdlWnd.cmbSaturdayEndMinute.SelectedIndex;
                value = BitConverter.ToUInt16(bytes, 0);
                ok &= SetValueForController(320, (double)value);

                value = 0;
                if (schdlWnd.chkSundayUse.IsChecked.Value) value |= 1;
                if (schdlWnd.chkMondayUse.IsChecked.Value) value |= 2;
                if (schdlWnd.chkTuesdayUse.IsChecked.Value) value |= 4;
                if (schdlWnd.chkWednsdayUse.IsChecked.Value)  value |= 8;
                if (schdlWnd.chkThursdayUse.IsChecked.Value) value |= 16;
                if (schdlWnd.chkFridayUse.IsChecked.Value) value |=32;
                if (schdlWnd.chkSaturdayUse.IsChecked.Value) value |= 64;
                ok &= SetValueForController(306, (double)value, Res2Str("changed_schedule"));

                if (ok)
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                else
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
