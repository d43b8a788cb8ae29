using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Util;

//20210622 : DV_Chiller1CycleV41 항온조 기본 윈도우 추가, Chiller2CycleV24 참고.

//20210625 : UpdateRealtimeGraph 추가

//20210629 ~ 20210630 : 셋업창 업데이트.

namespace XProtocol.DetailView
{
    //해당 운전장치정보 View
    public partial class DV_Chiller1CycleV41 : BaseDetailView
    {     
        //항온조 운전장치설정 User Control 독립 Thread에서 데이터 갱신시 Exception 처리.
        private delegate void UpdateRealtimGraphDelegate(double value1);

        ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        //항온조 운전장치설정 User Control 생성자.
        public DV_Chiller1CycleV41()
        {
            //안쪽에 Set... 형태의 함수는 해당 클래스 member 함수를 호출.
            //uri 주어진 Xaml 파일을 로드.
            InitializeComponent();

            Color[] gcolor = { Color.FromRgb(255, 161, 0) };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // Both constructors build the same single orange series. Any change to the graph setup
            // must be made in both.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), gcolor[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// 항온조 운전장치정보 User Control 생성자.
        /// 현재 파일은 UserControl 이다. 
        /// </summary>
        /// <param name="ctrl"> 현재 항온조 1 Controller  </param>
        /// <param name="controllerName">항온조1의 이름 확인 </param>
        public DV_Chiller1CycleV41(Common.Controller ctrl, string controllerName) 
        {
            InitializeComponent();
            controller = ctrl;
            // The controller is stored before any click handler can run, because the handlers read
            // controller.recent_data.
            UpdateTextBlock(txtDetailController, controllerName);

            Color[] gcolor = { Color.FromRgb(255, 161, 0) };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), gcolor[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        //RealtimeGraphItem Collection DataSource 생성
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // The source wraps the collection itself, so adding and removing items in
            // UpdateRealtimeGraphCall is what moves the line.
            var graphDataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // The date is converted through the axis so the x values share the scale of the
            // horizontal date-time axis.
            graphDataSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            graphDataSource.SetYMapping(ci => ci.Rate);

            return graphDataSource;
        }
        
        //항온조1 패킷 갱신
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            short stemp1 = 0;
            ushort utemp1 = 0;
            double dtemp1 = 0;
            string text = "";

            // The packet stores multi-byte values high byte first, so each pair is copied into
            // this buffer in reverse order before BitConverter reads it on the little-endian
            // platform. Only the null and empty checks above guard the packet, so it must reach
            // byte 42 and the alarm bytes at addr + 1, or indexing throws.
            byte[] fourBytes = new byte[2];

            //byte[3],byte[4], signed integer2byte 
            fourBytes[0] = data[4];
            fourBytes[1] = data[3];
            // For example, data[3] = 0x00 and data[4] = 0xFA give 250, shown as 25.0℃. Data[3] =
            // 0xFF and data[4] = 0xA2 give -94, shown as -9.4℃.
            stemp1 = BitConverter.ToInt16(fourBytes, 0);
            // Temperatures are sent in tenths of a degree. The setup buttons pass a factor of 10
            // for the same fields, which is the inverse of this 0.1 scale.
            dtemp1 = stemp1 * 0.1; 
            text = dtemp1.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, text);

            //byte[6], unsigned integer 1byte
            dtemp1 = data[6] * 0.1;
            text = dtemp1.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTemper, text);

            //byte[8], unsigned integer 1byte
            if (data[8] == 0)
                text = Res2Str("unused");
            else
                text = data[8].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupLPWarning, text);

            //byte[10], unsigned integer 1byte
            if (data[10] == 0)
                text = Res2Str("unused");
            else
                text = data[10].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, text);

            //byte[12], unsigned integer 1byte
            if (data[12] == 0)
                text = "LP";
            else
                text = data[12].ToString() + Res2Str("sec");
            // For pump down, zero is shown as "LP" rather than as a time. The setup dialog uses
            // the same label for its matched value.
            UpdateTextBlock(txtSetupPumpDownTime, text);

            //byte[14], unsigned integer 1byte
            dtemp1 = data[14] * 0.1;
            text = dtemp1.ToString() + "℃";
            UpdateTextBlock(txtSetupSensorDeviation, text);

            //byte[16], unsigned integer 1byte
            text = data[16].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturnTime, text);

            //byte[18], unsigned integer 1byte
            text = data[18].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelayTime, text);

            //byte[19], byte[20], unsigned integer 2byte
            fourBytes[0] = data[20];
            fourBytes[1] = data[19];
            utemp1 = BitConverter.ToUInt16(fourBytes, 0);
            // Raw values 0 to 19 mean the low-temperature alarm is off. The first real value, 20,
            // shows as 2.0℃. This matches the 2.0 minimum and the matched value 19 given to the
            // setup dialog for address 208.
            if (utemp1 <= 19)
                text = Res2Str("unused");
            else
            {
                dtemp1 = utemp1 * 0.1;
                text = (utemp1 * 0.1).ToString() + "℃";
            }
            UpdateTextBlock(txtSetupLowTemperUrgent, text);

            //byte[21], byte[22], signed integer2byte
            fourBytes[0] = data[22];
            fourBytes[1] = data[21];
            stemp1 = BitConverter.ToInt16(fourBytes, 0);
            dtemp1 = stemp1 * 0.1;
            text = dtemp1.ToString() + "℃";
            UpdateTextBlock(txtSetupFreezingProtection, text);

            //byte[24], unsigned integer 1byte
            if (data[24] == 0)
                UpdateTextBlock(txtSetupFreezingProtectionWarmup, Res2Str("warmingup"));
            else
                UpdateTextBlock(txtSetupFreezingProtectionWarmup, Res2Str("freeze_protection"));

            // The button title is switched on the same mode byte as the mode text, so the
            // temperature label always names the mode that is active.
            if (data[24] == 0)
                UpdateTextBlock(txtSetupFreezingProtectionTitle, Res2Str("warmingup_temper"));
            else
                UpdateTextBlock(txtSetupFreezingProtectionTitle, Res2Str("freeze_protection_temper"));

            //byte[26], unsigned integer 1byte
            SetImagePowerButton(imgPower, data[26], 1);
            SetLEDForSystem(data[26], 0x0002, imgSystemPump);
            SetLEDForSystem(data[26], 0x0004, imgSystemComp);
            SetLEDForSystem(data[26], 0x0008, imgSystemSol);
            SetLEDForSystem(data[26], 0x0010, imgSystemWaterSupply);
            SetLEDForSystem(data[26], 0x0020, imgSystemHeater);
            SetLEDForSystem(data[26], 0x0040, imgSystemManualPump);

            /////////운전장치 외부이미지 갱신
            //BIT1 : 냉각수 펌프의 상태값으로 (1) 항온조 ON 상태에서 냉각수 펌프 운전시 순환펌프 애니메이션 구동.
            if ((data[26] & 0x0002) > 0)
                UpdateAnimation(ani, "CirculatingPump", true);
            else
                UpdateAnimation(ani, "CirculatingPump", false);

            //BIT2 : 압축기 전원 상태값으로 (1) 항온조 ON 상태에서 압축기 전원+밸브가 열렸을 때 압축기 운전시 압축기 애니메이션 구동.
            if ((data[26] & 0x0004) > 0)
                UpdateAnimation(ani, "Compressor", true);
            else
                UpdateAnimation(ani, "Compressor", false);

            //BIT3 : 솔밸브 전원 상태값으로 (1) PMV (2) 항온조 ON 상태에서 PMV + 압축기 운전시 냉매물 흐름 애니메이션 구동.
            if ((data[26] & 0x0008) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            //BIT4 : 냉각수 밸브 전원 상태값으로 IPM의 무부하 상태를 알수가 없어 (1) 압축기 운전시 + 전원 공급 (2) 압축기는 전원 Off이지만 
            //BIT3과 BIT4둘다 On인 상태에서 항온조는 ON된 상태에서 냉매물 흐름 파이프 애니메이션 구동.
            if ((data[26] & 0x0004) > 0 || (data[26] & 0x0008) > 0)
                UpdateAnimation(ani, "CoolingWaterPipe", true);
            else
                UpdateAnimation(ani, "CoolingWaterPipe", false);

            //BIT5 : 배관 내 기준압력 미만 감지 신호로 (1) 배관 내 압력으로 (2) 항온조 ON 상태에서 압축기 ON,순환펌프 ON 일때 순환수 애니메이션 구동.
            if ((data[26] & 0x0002) > 0) //BIT5 순환물 Off 애니메이션.
                UpdateAnimation(ani, "RefrigerantPipe", true);
            else
                UpdateAnimation(ani, "RefrigerantPipe", false);

            //BIT6 : 직수 밸브 전원 상태값으로 (1) 압축기, 용매밸브 Off인 상태에서 항온조가 ON됨 (2) 순환물이 차있음.
            //BIT3과 BIT6둘다 On인 상태에서 항온조는 ON된 상태에서 물 파이프 애니메이션 구동.
            if ((data[26] & 0x0008) > 0 && (data[26] & 0x0010) > 0)
                UpdateAnimation(ani, "Water", true);
            else
                UpdateAnimation(ani, "Water", false);

            //BIT7 : 냉매물 유로로 배관 물 순환 애니메이션 상태값으로 (1) 항온조 ON 상태에서 순환물을 냉각할 필요가 있을 때 (2) 항온도 온도값에 따라서 발열기를 ON/OFF시 순환수 애니메이션 구동.
            if ((data[26] & 0x0020) > 0)
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);

            /////////운전장치 경보 이미지 갱신
            double dtemp2;
            // The alarm bytes are not at a fixed index. Their position comes from the address
            // mapping for 212. Byte addr + 1 carries eight alarm bits, and byte addr + 0 carries
            // three more.
            int addr = Util.CalAddress.mGetConverterAddressPos(212);

            //BIT1 : 저압경보
            SetLEDForWarning(data[addr + 1], 0x0001, imgWarnLP);

            //BIT2 : 펌프과전류
            SetLEDForWarning(data[addr + 1], 0x0002, imgWarnPumpOverCurrent);

            //BIT3 : 압축기카전류
            SetLEDForWarning(data[addr + 1], 0x0004, imgWarnCompOverCurrent);

            //BIT4 : 과냉경보
            SetLEDForWarning(data[addr + 1], 0x0008, imgWarnOverCooling);

            //BIT5 : 수류스위치 경보
            SetLEDForWarning(data[addr + 1], 0x0010, imgWarnWaterCircular);

            //BIT6 : 센서 경보
            SetLEDForWarning(data[addr + 1], 0x0020, imgWarnSensor);

            //BIT7 : 저수위 경보
            SetLEDForWarning(data[addr + 1], 0x0040, imgWarnLowWater);

            //BIT8 : 역운전 경보
            SetLEDForWarning(data[addr + 1], 0x0080, imgWarnReverse);

            //BIT1 : 저압경보 패킷 상태
            SetLEDForWarning(data[addr + 0], 0x0001, imgWarnLPUnstable);

            //BIT2 : 저수위 경보 패킷 상태
            SetLEDForWarning(data[addr + 0], 0x0002, imgWarnWL);

            //BIT3 : 과냉경보 패킷 상태
            SetLEDForWarning(data[addr + 0], 0x0004, imgWarnOverCool);

            //byte[29], byte[30], signed integer2byte
            fourBytes[0] = data[30];
            fourBytes[1] = data[29];
            stemp1 = BitConverter.ToInt16(fourBytes, 0);
            // The current temperature is kept in its own variable because the same reading is the
            // last step below, feeding the graph.
            dtemp2 = stemp1 * 0.1;
            text = String.Format("{0:F1}℃", dtemp2);
            UpdateTextBlock(curTemper, text);

            //byte[32], unsigned integer 1byte
            if (data[32] == 0)
                text = Res2Str("unused");
            else
                text = data[32].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompWarning, text);

            //byte[34], unsigned integer 1byte
            text = data[34].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, text);

            //byte[37], byte[38], unsigned integer2byte
            fourBytes[0] = data[38];
            fourBytes[1] = data[37];
            utemp1 = BitConverter.ToUInt16(fourBytes, 0);
            text = utemp1.ToString() + Res2Str("hours");
            UpdateTextBlock(txtPumpRunTime, text);

            //byte[39], byte[40], unsigned integer2byte
            fourBytes[0] = data[40];
            fourBytes[1] = data[39];
            utemp1 = BitConverter.ToUInt16(fourBytes, 0);
            text = utemp1.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCompRunTime, text);

            //byte[41], byte[42], unsigned integer2byte
            fourBytes[0] = data[42];
            fourBytes[1] = data[41];
            utemp1 = BitConverter.ToUInt16(fourBytes, 0);
            text = utemp1.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeaterRunTime, text);

            // This call comes last, so the graph point uses the temperature that was just shown in
            // the Current box.
            UpdateRealtimeGraph(dtemp2);
        }
        
        //항온조1 실시간 그래프 값 설정
        private void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke queues the update on the plotter's dispatcher. This lets UpdateUI run on
            // a non-UI thread without touching the collection the chart is bound to. The call
            // returns before the point is added.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        //항온조1 실시간 그래프 값 갱신
        private void UpdateRealtimeGraphCall(double value1)
        {
            // One timestamp is taken up front so the ordering check and the new point use the same
            // instant.
            DateTime now = DateTime.Now;
            try
            {
                // Points older than the graph width are removed from the front until one falls
                // inside the window. The width is given in minutes, so a width of 5 keeps 300
                // seconds of data. The loop relies on the points being in time order.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];

                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    // A reading whose timestamp is not later than the last point is dropped. This
                    // keeps the x values strictly increasing when two updates land in the same
                    // clock tick.
                    if (now <= item.Date)
                        return;
                }

                RealtimeGraphItem newItem = new RealtimeGraphItem()
                {
                    Date = now,
                    Rate = value1,
                };

                rtgraph_col1.Add(newItem);
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a failed update leaves the graph as it was and never
                // reaches the dispatcher.
                Logging.PrintLog("DV_Chiller2CycleV24::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 셋업 버튼 항목 설정
        /// </summary>
        #region Setup Items

        //설정온도 설정정보 버튼 항목
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string text = string.Format("{0} : -35.0~75.0℃", Res2Str("range"));
            // Setpoints are written to addresses 200 to 215. The readings in recent_data are
            // indexed by address minus 200, as the flags below show: index 2 for address 202, 10
            // for 210, and 11 for 211.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, text, -35, 75);
        }

        //냉각온도편차 설정정보 버튼 항목
        private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            string text = string.Format("{0} : 0.2~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTemper.Text, "℃", 201, 10, text, 0.2, 5.0);
        }
        
        //저압경보설정 설정정보 버튼 항목
        private void btnSetupLPWarning_Click(object sender, RoutedEventArgs e)
        {
            string text = string.Format("1~60{0}", Res2Str("minute"));
            // The last argument tells the dialog that the stored value is currently 0, the matched
            // "unused" value. With that flag set, the dialog can open showing that state instead
            // of a number.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm2"), txtSetupLPWarning.Text, Res2Str("minute"), 202, 1, text, 1, 60, true, 0, Res2Str("unused"), controller.recent_data[2] == 0 );
        }

        //압축기딜레이 설정정보 버튼 항목
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string text = string.Format("1~240{0}", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 203, 1, text, 1, 240, true, 0, Res2Str("unused"), controller.recent_data[3] == 0 );
        }

        //펌프다운 설정정보 버튼 항목
        private void btnSetupPumpDownTime_Click(object sender, RoutedEventArgs e)
        {
            string text = string.Format("1~240{0}", Res2Str("sec"));
            // Zero is matched to "LP" here, in line with how UpdateUI displays byte 12.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDownTime.Text, Res2Str("sec"), 204, 1, text, 1, 240, true, 0, "LP", controller.recent_data[4] == 0 );
        }

        //센서편차 설정정보 버튼 항목
        private void btnSetupSensorDeviation_Click(object sender, RoutedEventArgs e)
        {
            string text = string.Format("{0} : 0~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("sensor_dev"), txtSetupSensorDeviation.Text, "℃", 205, 10, text, 0, 9.9);
        }

        //정전자동복귀 설정정보 버튼 항목
        private void btnSetupPowerCutReturnTime_Click(object sender, RoutedEventArgs e)
        {
            {
                //1~240sec 
                string text = string.Format("1~240{0}", Res2Str("sec"));
                ParameterSetupControllerValue(Res2Str("outage_recovery"), txtSetupPowerCutReturnTime.Text, Res2Str("sec"), 206, 1, text, 1, 240);
            }
        }

        //정지딜레이 설정정보 버튼 항목
        private void btnSetupStopDelayTime_Click(object sender, RoutedEventArgs e)
        {
            {
                //1~240(sec)
                string text = string.Format("1~240{0}", Res2Str("sec"));
                ParameterSetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelayTime.Text, Res2Str("sec"), 207, 1, text, 1, 240);
            }
        }

        //저온긴급경보 설정정보 버튼 항목
        private void btnSetupLowTemperUrgent_Click(object sender, RoutedEventArgs e)
        {
            //범위(?~?℃), ?=범위 최소값, ?=범위 최대값 로 텍스트 구간 수정.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemperUrgent.Text, "℃", 208, 10, "2.0~80.0℃", 2, 80, true, 19, Res2Str("unused"), controller.recent_data[8] <= 19 );
        }

        //동결 보호/ 예열온도 설정정보 버튼 항목
        private void btnSetupFreezingProtection_Click(object sender, RoutedEventArgs e)
        {
            string text = string.Format("{0} : -36.0~75.0℃", Res2Str("range"));
            // The dialog title follows the current mode at address 210, so it matches the label
            // shown on the button.
            ParameterSetupControllerValue(controller.recent_data[10] == 0 ? Res2Str("warmingup_temper") : Res2Str("freeze_protection_temper"), txtSetupFreezingProtection.Text, "℃", 209, 10, text, -36, 75);
        }

        //예열 /동결 보호 설정정보 버튼 항목
        private void btnSetupFreezingProtectionWarmup_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("warmingup"));
            items.Add(1, Res2Str("freeze_protection"));
            // The list is limited to the two modes, 0 and 1, which are the same values UpdateUI
            // tests on byte 24.
            SetupControllerListValue(Res2Str("warmingup_freeze_protect"), controller.recent_data[10], 210, true, items);
        }

        //압축기경고 설정정보 버튼 항목
        private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
        {
            //범위 (?~?sec), ?=범위 최소값, ?=범위 최대값 로 텍스트 구간 수정.
            string text = string.Format("1~250{0}", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupCompWarning.Text, Res2Str("sec"), 214, 1, text, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[14] == 0);
        }

        //냉각시간 설정정보 버튼 항목
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string text = string.Format("{0} : 1~60{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 215, 1, text, 1, 60);
        }
        #endregion

        //전원 ON/OFF 명령 설정
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                // The current power value from address 211 is passed in so the command can switch
                // the unit to the opposite state.
                SetupChangePowerValue(211, (UInt16)controller.recent_data[11], 1);
            }
        }

        //설정 UI 버튼  항목 초기화 설정
        public override void InitializeUI() 
        {
            // This returns the view to a blank, stopped state before any packet arrives: the
            // animation is halted, the lights are cleared and the text is emptied.
            RunAnimation(ani, false);

            SetLEDForSystem(0x0000, 0, imgSystemPump);
            SetLEDForSystem(0x0000, 0, imgSystemComp);
            SetLEDForSystem(0x0000, 0, imgSystemSol);
            SetLEDForSystem(0x0000, 0, imgSystemWaterSupply);
            SetLEDForSystem(0x0000, 0, imgSystemHeater);
            SetLEDForSystem(0x0000, 0, imgSystemManualPump);

            // The alarm lights are cleared with the system-light helper, using a zero value and a
            // zero mask.
            SetLEDForSystem(0x0000, 0, imgWarnLP);
            SetLEDForSystem(0x0000, 0, imgWarnPumpOverCurrent);
            SetLEDForSystem(0x0000, 0, imgWarnCompOverCurrent);
            SetLEDForSystem(0x0000, 0, imgWarnOverCooling);
            SetLEDForSystem(0x0000, 0, imgWarnWaterCircular);
            SetLEDForSystem(0x0000, 0, imgWarnSensor);
            SetLEDForSystem(0x0000, 0, imgWarnLowWater);
            SetLEDForSystem(0x0000, 0, imgWarnReverse);


            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTemper, "");
            UpdateTextBlock(txtSetupLPWarning, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupPumpDownTime, "");
            UpdateTextBlock(txtSetupSensorDeviation, "");
            UpdateTextBlock(txtSetupPowerCutReturnTime, "");
            UpdateTextBlock(txtSetupStopDelayTime, "");
            UpdateTextBlock(txtSetupLowTemperUrgent, "");
            UpdateTextBlock(txtSetupFreezingProtection, "");
            UpdateTextBlock(txtSetupFreezingProtectionWarmup, "");
            UpdateTextBlock(txtSetupCompWarning, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");

            UpdateTextBlock(txtPumpRunTime, "");
            UpdateTextBlock(txtCompRunTime, "");
            UpdateTextBlock(txtHeaterRunTime, "");

            // A power value of 0 with mask 0 shows the power button in its off state.
            SetImagePowerButton(imgPower, 0, 0);
        }
    }
}
