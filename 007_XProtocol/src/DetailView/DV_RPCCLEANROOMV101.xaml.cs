using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using XProtocol;
using Common;
using Util;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Collections.ObjectModel;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_RPCCLEANROOMV101.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_RPCCLEANROOMV101 : BaseDetailView
    {
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;

        private string[] DPunit = { "mmAq", "Pa" };
        private double[] DPmulti = { 0.01, 0.1 };
        private UInt16 DPLevel = 0;
        private bool bRemoteStop = false;
        System.Windows.Threading.DispatcherTimer tFlickerRemoteStop;

        public DV_RPCCLEANROOMV101()
        {
            InitializeComponent();

            Init();
        }
        public DV_RPCCLEANROOMV101(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            Init();
        }
        private void Init()
        {
            tFlickerRemoteStop = new System.Windows.Threading.DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(this.tFlickerRemoteStop_Tick);
            tFlickerRemoteStop.Start();
            Loaded += (s, e) => tFlickerRemoteStop.Start();
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            Color[] colorList = new Color[5];
            colorList[0] = Color.FromRgb(0xFF, 0xA1, 0x00);
            colorList[1] = Color.FromRgb(0x4B, 0xFA, 0x06);
            colorList[2] = Color.FromRgb(0xFF, 0x03, 0xC7);
            colorList[3] = Color.FromRgb(0xA7, 0x96, 0xFF);
            colorList[4] = Color.FromRgb(0x4B, 0x5F, 0x5F);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col1), colorList[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col2), colorList[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col3), colorList[2], 2, Res2Str("dp1"));
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col4), colorList[3], 2, Res2Str("dp2"));
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col5), colorList[4], 2, Res2Str("dp3"));

            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }
        void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = Visibility.Hidden;
            }
        }
        private delegate void ResizeCurValuesPanelDelegate(RowDefinition rdf, bool bShow);
        void ShowSensorRowDefinition(RowDefinition rdf, bool bShow)
        {
            if (rdf.CheckAccess())
                ShowSensorRowDefinitionCall(rdf, bShow);
            else
                rdf.Dispatcher.BeginInvoke(new ResizeCurValuesPanelDelegate(this.ShowSensorRowDefinitionCall), rdf, bShow);
        }
        void ShowSensorRowDefinitionCall(RowDefinition rdf, bool bShow)
        {
            if (bShow)
                rdf.Height = new GridLength(45);
            else
                rdf.Height = new GridLength(0);
        }
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            string text1 = "";

            Int16 valI16;
            UInt16 valU16;
            int tempI32;
            string strText;
            double DP1 = 0;
            double DP2 = 0;
            double CUR1 = 0;
            double CUR2 = 0;
            double CUR3 = 0;
            byte bUseRealtimeGraphValue = 0;

            DPLevel = CalAddress.mGetConverterAddrToUInt16(data, 311);
            if (DPLevel == 0)
                strText = "{0:F2}{1}";
            else
                strText = "{0:F1}{1}";

            UpdateTextBlock(txtSetupUnit, DPunit[DPLevel]);

            // CH1~7
            tempI32 = CalAddress.mGetConverterAddressPos(207);
            tempI32++; //207.H
            SetLEDForSystem(data[tempI32], 1, imgOutputBFU1High);
            SetLEDForSystem(data[tempI32], 2, imgOutputBFU1MiD);
            SetLEDForSystem(data[tempI32], 4, imgOutputBFU1Low);
            SetLEDForSystem(data[tempI32], 8, imgOutputCAVS);
            SetLEDForSystem(data[tempI32], 16, imgOutputCASR);
            SetLEDForSystem(data[tempI32], 32, imgOutputCAVE);
            SetLEDForSystem(data[tempI32], 64, imgOutputExFan);
            tempI32 = CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[tempI32], 1, imgOutputCooling);		//207.L
            SetLEDForSystem(data[tempI32], 2, imgOutputHeating);
            SetLEDForSystem(data[tempI32], 4, imgOutputSterllzeEx);
            SetLEDForSystem(data[tempI32], 8, imgOutputUVLamp);
            SetLEDForSystem(data[tempI32], 16, imgOutputBFU2High);
            SetLEDForSystem(data[tempI32], 32, imgOutputBFU2MiD);
            SetLEDForSystem(data[tempI32], 64, imgOutputBFU2Low);

            // 현재온도.
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 209);
            CUR1 = valI16 * 0.1;
            UpdateTextBlock(txtCurTemper, string.Format("{0:F1}℃", valI16 * 0.1));

            // 현재습도
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 210);
            CUR2 = valI16 * 0.1;
            UpdateTextBlock(txtCurHumi, string.Format("{0:F1}%", valI16 * 0.1));

            // 현재압력
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 211);
            CUR3 = valI16 * DPmulti[DPLevel];
            UpdateTextBlock(txtCurDP1, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 212);
            DP1 = valI16 * DPmulti[DPLevel];
            UpdateTextBlock(txtCurDP2, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 213);
            DP2 = valI16 * DPmulti[DPLevel];
            UpdateTextBlock(txtCurDP3, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));

            // AO #1~#4
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 215);
            UpdateTextBlock(txtCurAO1, string.Format("{0}%", valI16));

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 216);
            UpdateTextBlock(txtCurAO2, string.Format("{0}%", valI16));

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 217);
            UpdateTextBlock(txtCurAO3, string.Format("{0}%", valI16));

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 218);
            UpdateTextBlock(txtCurAO4, string.Format("{0}%", valI16));

            // Alarm
            tempI32 = CalAddress.mGetConverterAddressPos(237);
            tempI32++; //237.H
            SetLEDForWarning(data[tempI32], 1, imgWarnBFU1);
            SetLEDForWarning(data[tempI32], 2, imgWarnBUF2);
            SetLEDForWarning(data[tempI32], 4, imgWarnCooling);
            SetLEDForWarning(data[tempI32], 8, imgWarnHeating);
            SetLEDForWarning(data[tempI32], 16, imgWarnFilter);
            SetLEDForWarning(data[tempI32], 32, imgWarnWaterLeak);
            SetLEDForWarning(data[tempI32], 64, imgWarnExFan);
            tempI32 = CalAddress.mGetConverterAddressPos(237);
            SetLEDForWarning(data[tempI32], 32, imgWarnLowTemper);
            SetLEDForWarning(data[tempI32], 64, imgWarnHighTemper);
            SetLEDForWarning(data[tempI32], 128, imgWarnLowDP1);
            tempI32 = CalAddress.mGetConverterAddressPos(238);
            tempI32++; //238.H
            SetLEDForWarning(data[tempI32], 1, imgWarnLowDP2);
            SetLEDForWarning(data[tempI32], 2, imgWarnLowDP3);
            SetLEDForWarning(data[tempI32], 4, imgWarnHighDP1);
            SetLEDForWarning(data[tempI32], 8, imgWarnHighDP2);
            SetLEDForWarning(data[tempI32], 16, imgWarnHighDP3);
            SetLEDForWarning(data[tempI32], 32, imgWarnTHSensor);
            SetLEDForWarning(data[tempI32], 64, imgWarnDP1);
            SetLEDForWarning(data[tempI32], 128, imgWarnDP2);
            tempI32 = CalAddress.mGetConverterAddressPos(238);
            SetLEDForWarning(data[tempI32], 1, imgWarnDP3);
            SetLEDForWarning(data[tempI32], 2, imgWarnLowHumi);
            SetLEDForWarning(data[tempI32], 4, imgWarnHighHumi);

            // Power
            tempI32 = CalAddress.mGetConverterAddressPos(239);
            tempI32++; //239.H
            SetImagePowerButton(imgPower, data[tempI32], 1);

            // 살균운전상태 -> 스위치 모양이 bit가 켜져 있어도 장비가 멈추는 경우가 있음 {운전 명령}과는 다르니 주의해서 표시 할 것.
            if ((data[tempI32] & 0x10) > 0)
            {
                if ((data[tempI32] & 0x20) > 0)
                {
                    UpdateTextBlock(txtSterilizationExtraTimeTitle, Res2Str("sterilize_exhaust"));
                    UpdateTextBlock(txtSetupSterilizeControl, Res2Str("sterilize_exhaust"));
                    valU16 = CalAddress.mGetConverterAddrToUInt16(data, 222);
                    UpdateTextBlock(txtSterilizationExtraTime, string.Format("{0:D2}:{1:D2}", valU16 / 60, valU16 % 60));
                }
                else
                {
                    UpdateTextBlock(txtSterilizationExtraTimeTitle, Res2Str("sterilize_op"));
                    UpdateTextBlock(txtSetupSterilizeControl, Res2Str("sterilize_op"));
                    valU16 = CalAddress.mGetConverterAddrToUInt16(data, 221);
                    UpdateTextBlock(txtSterilizationExtraTime, string.Format("{0:D2}:{1:D2}", valU16 / 60, valU16 % 60));
                }
            }
            else
            {
                UpdateTextBlock(txtSterilizationExtraTimeTitle, Res2Str("sterilize_op"));
                UpdateTextBlock(txtSterilizationExtraTime, "OFF");

                UpdateTextBlock(txtSetupSterilizeControl, "OFF");
            }

            // 배기팬운전상태
            if ((data[tempI32] & 0x40) > 0)
            {
                UpdateTextBlock(txtSetupSterilizeExFanControl, Res2Str("ea_op"));
                valU16 = CalAddress.mGetConverterAddrToUInt16(data, 223);
                UpdateTextBlock(txtExhaustExtraTime, string.Format("{0:D2}:{1:D2}", valU16 / 60, valU16 % 60));
            }
            else
            {
                UpdateTextBlock(txtExhaustExtraTime, "OFF");

                UpdateTextBlock(txtSetupSterilizeExFanControl, "OFF");
            }

            // 운전모드
            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 240);
            if (valU16 == 0)
                UpdateTextBlock(txtSetupMode, Res2Str("positive_press"));
            else
                UpdateTextBlock(txtSetupMode, Res2Str("negative_press"));

            if (valU16 == 0)
                UpdateTextBlock(txtSetupModeMain, Res2Str("positive_press"));
            else
                UpdateTextBlock(txtSetupModeMain, Res2Str("negative_press"));

            // SM value 대기-순환
            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 241);
            if (valU16 == 0)
                UpdateTextBlock(txtSetupRCHU, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupRCHU, Res2Str("used"));

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 245);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", valI16 * 0.1));

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 246);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", valI16 * 0.1));

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 247);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", valI16 * 0.1));

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 248);
            UpdateTextBlock(txtSetupHumi, string.Format("{0:F1}%", valI16 * 0.1));

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 249);
            UpdateTextBlock(txtSetupDehumi, string.Format("{0:F1}%", valI16 * 0.1));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (valU16 == 0)
                UpdateTextBlock(txtSetupBFU1Speed, "OFF");
            else if (valU16 == 1)
                UpdateTextBlock(txtSetupBFU1Speed, Res2Str("high_speed"));
            else if (valU16 == 2)
                UpdateTextBlock(txtSetupBFU1Speed, Res2Str("mid_speed"));
            else
                UpdateTextBlock(txtSetupBFU1Speed, Res2Str("low_speed"));

            if (valU16 == 0)
                UpdateTextBlock(txtSetupBFU1SpeedMain, "OFF");
            else if (valU16 == 1)
                UpdateTextBlock(txtSetupBFU1SpeedMain, Res2Str("high_speed"));
            else if (valU16 == 2)
                UpdateTextBlock(txtSetupBFU1SpeedMain, Res2Str("mid_speed"));
            else
                UpdateTextBlock(txtSetupBFU1SpeedMain, Res2Str("low_speed"));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 251);
            if (valU16 == 0)
                UpdateTextBlock(txtSetupBFU2Speed, "OFF");
            else if (valU16 == 1)
                UpdateTextBlock(txtSetupBFU2Speed, Res2Str("high_speed"));
            else if (valU16 == 2)
                UpdateTextBlock(txtSetupBFU2Speed, Res2Str("mid_speed"));
            else
                UpdateTextBlock(txtSetupBFU2Speed, Res2Str("low_speed"));

            if (valU16 == 0)
                UpdateTextBlock(txtSetupBFU2SpeedMain, "OFF");
            else if (valU16 == 1)
                UpdateTextBlock(txtSetupBFU2SpeedMain, Res2Str("high_speed"));
            else if (valU16 == 2)
                UpdateTextBlock(txtSetupBFU2SpeedMain, Res2Str("mid_speed"));
            else
                UpdateTextBlock(txtSetupBFU2SpeedMain, Res2Str("low_speed"));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 252);
            if (valU16 == 0)
                UpdateTextBlock(txtSetupUVLamp, "OFF");
            else
                UpdateTextBlock(txtSetupUVLamp, "ON");

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 253);
            UpdateTextBlock(txtSetupDamper1, string.Format("{0}%", valI16));

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 254);
            UpdateTextBlock(txtSetupDamper2, string.Format("{0}%", valI16));

            // 양압(설정)
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 255);
            UpdateTextBlock(txtSetupPosPress1, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));

            // 양압(편차)
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 256);
            UpdateTextBlock(txtSetupPosPress1Dev, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));
            // 음압(설정)
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 257);
            UpdateTextBlock(txtSetupNegPress1, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));

            // 음압(편차)
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 258);
            UpdateTextBlock(txtSetupNegPress1Dev, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 259);
            if (valU16 == 0)
                UpdateTextBlock(txtSetupSterilizeOPTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupSterilizeOPTime, string.Format("{0}{1}", valU16, Res2Str("minute")));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 260);
            if (valU16 == 0)
                UpdateTextBlock(txtSetupSterilizeExhaustPeriod, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupSterilizeExhaustPeriod, string.Format("{0}{1}", valU16, Res2Str("minute")));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 261);
            if (valU16 == 0)
                UpdateTextBlock(txtSetupSterilizeExTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupSterilizeExTime, string.Format("{0}{1}", valU16, Res2Str("minute")));

            // 양압(설정) #2
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 358);
            UpdateTextBlock(txtSetupPosPress2, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));

            // 양압(편차)	#2
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 359);
            UpdateTextBlock(txtSetupPosPress2Dev, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));

            // 음압(설정) #2
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 360);
            UpdateTextBlock(txtSetupNegPress2, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));

            // 음압(편차) #2
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 361);
            UpdateTextBlock(txtSetupNegPress2Dev, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));

            // 양압(설정) #3
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 362);
            UpdateTextBlock(txtSetupPosPress3, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));

            // 양압(편차) #3
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 363);
            UpdateTextBlock(txtSetupPosPress3Dev, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));

            // 음압(설정) #3
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 364);
            UpdateTextBlock(txtSetupNegPress3, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));

            // 음압(편차) #3
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(txtSetupNegPress3Dev, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));

            // Parameter Area
            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 263);					//243
            if (valU16 == 0) UpdateTextBlock(txtSetupReturnPowerCut, Res2Str("unused"));
            else UpdateTextBlock(txtSetupReturnPowerCut, string.Format("{0}{1}", valU16, Res2Str("sec")));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 264);					//244
            if (valU16 == 0) UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", valU16, Res2Str("sec")));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 265);					//245
            if (valU16 == 0) UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", valU16, Res2Str("sec")));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 266);					//246
            if (valU16 == 0) UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}{1}", valU16, Res2Str("sec")));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 267);					//247
            if (valU16 == 0) UpdateTextBlock(txtSetupFanDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupFanDelay, string.Format("{0}{1}", valU16, Res2Str("sec")));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 268);					//248
            if (valU16 == 0) UpdateTextBlock(txtSetupUVLampMode, Res2Str("manual"));
            else UpdateTextBlock(txtSetupUVLampMode, Res2Str("auto"));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 269);					//249
            if (valU16 == 0) UpdateTextBlock(txtSetupExFan, Res2Str("manual"));
            else UpdateTextBlock(txtSetupExFan, Res2Str("auto"));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 270);					//250
            if (valU16 == 0) UpdateTextBlock(txtSetupEAInterLock, Res2Str("unused"));
            else UpdateTextBlock(txtSetupEAInterLock, Res2Str("used"));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 271);					//251
            if (valU16 == 0) UpdateTextBlock(txtSetupSterilizeInterLock, Res2Str("unused"));
            else UpdateTextBlock(txtSetupSterilizeInterLock, Res2Str("used"));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 272);					//252
            UpdateTextBlock(txtSetupBFU1HighSpeed, string.Format("{0}%", valU16));									//BFU#1 H 운전주파수
            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 273);					//253
            UpdateTextBlock(txtSetupBFU1MIDSpeed, string.Format("{0}%", valU16));									//BFU#1 M 운전주파수
            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 274);					//254
            UpdateTextBlock(txtSetupBFU1LowSpeed, string.Format("{0}%", valU16));					//BFU#1 L 운전주파수

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 275);					//255
            UpdateTextBlock(txtSetupBFU2HighSpeed, string.Format("{0}%", valU16));					//BFU#2 H 운전주파수
            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 276);					//256
            UpdateTextBlock(txtSetupBFU2MIDSpeed, string.Format("{0}%", valU16));					//BFU#2 M 운전주파수
            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 277);					//257
            UpdateTextBlock(txtSetupBFU2LowSpeed, string.Format("{0}%", valU16));					//BFU#2 L 운전주파수

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 278);					//258
            if (valU16 == 0) text1 = Res2Str("unused");
            else if (valU16 == 1) text1 = "BUF1";
            else if (valU16 == 2) text1 = "BUF2";
            else if (valU16 == 3) text1 = Res2Str("damper1");
            else if (valU16 == 4) text1 = Res2Str("damper2");
            else if (valU16 == 5) text1 = "VAV1";
            else if (valU16 == 6) text1 = "VAV2";
            else if (valU16 == 7) text1 = "VAV3";
            else if (valU16 == 8) text1 = Res2Str("cooling");
            else if (valU16 == 9) text1 = Res2Str("heating");
            UpdateTextBlock(txtSetupAO1, text1);

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 279);					//259
            if (valU16 == 0) text1 = Res2Str("unused");
            else if (valU16 == 1) text1 = "BUF1";
            else if (valU16 == 2) text1 = "BUF2";
            else if (valU16 == 3) text1 = Res2Str("damper1");
            else if (valU16 == 4) text1 = Res2Str("damper2");
            else if (valU16 == 5) text1 = "VAV1";
            else if (valU16 == 6) text1 = "VAV2";
            else if (valU16 == 7) text1 = "VAV3";
            else if (valU16 == 8) text1 = Res2Str("cooling");
            else if (valU16 == 9) text1 = Res2Str("heating");
            UpdateTextBlock(txtSetupAO2, text1);

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 280);					//260
            if (valU16 == 0) text1 = Res2Str("unused");
            else if (valU16 == 1) text1 = "BUF1";
            else if (valU16 == 2) text1 = "BUF2";
            else if (valU16 == 3) text1 = Res2Str("damper1");
            else if (valU16 == 4) text1 = Res2Str("damper2");
            else if (valU16 == 5) text1 = "VAV1";
            else if (valU16 == 6) text1 = "VAV2";
            else if (valU16 == 7) text1 = "VAV3";
            else if (valU16 == 8) text1 = Res2Str("cooling");
            else if (valU16 == 9) text1 = Res2Str("heating");
            UpdateTextBlock(txtSetupAO3, text1);

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 281);					//261
            if (valU16 == 0) text1 = Res2Str("unused");
            else if (valU16 == 1) text1 = "BUF1";
            else if (valU16 == 2) text1 = "BUF2";
            else if (valU16 == 3) text1 = Res2Str("damper1");
            else if (valU16 == 4) text1 = Res2Str("damper2");
            else if (valU16 == 5) text1 = "VAV1";
            else if (valU16 == 6) text1 = "VAV2";
            else if (valU16 == 7) text1 = "VAV3";
            else if (valU16 == 8) text1 = Res2Str("cooling");
            else if (valU16 == 9) text1 = Res2Str("heating");
            UpdateTextBlock(txtSetupAO4, text1);

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 282);					//262
            UpdateTextBlock(txtSetupAO1Lower, string.Format("{0}%", valU16));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 283);					//263
            UpdateTextBlock(txtSetupAO2Lower, string.Format("{0}%", valU16));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 284);					//264
            UpdateTextBlock(txtSetupAO3Lower, string.Format("{0}%", valU16));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 285);					//265
            UpdateTextBlock(txtSetupAO4Lower, string.Format("{0}%", valU16));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 286);					//266
            UpdateTextBlock(txtSetupAO1Upper, string.Format("{0}%", valU16));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 287);					//267
            UpdateTextBlock(txtSetupAO2Upper, string.Format("{0}%", valU16));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 288);					//268
            UpdateTextBlock(txtSetupAO3Upper, string.Format("{0}%", valU16));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 289);					//269
            UpdateTextBlock(txtSetupAO4Upper, string.Format("{0}%", valU16));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 290);					//270#1
            if ((valU16 & 0x01) == 0) text1 = Res2Str("direct_prop");
            else text1 = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupAO1Direction, text1);
            if ((valU16 & 0x02) == 0) text1 = Res2Str("direct_prop");
            else text1 = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupAO2Direction, text1);
            if ((valU16 & 0x04) == 0) text1 = Res2Str("direct_prop");
            else text1 = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupAO3Direction, text1);
            if ((valU16 & 0x08) == 0) text1 = Res2Str("direct_prop");
            else text1 = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupAO4Direction, text1);

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 291);					//271
            UpdateTextBlock(txtSetupAO1Delay, string.Format("{0:F1}{1}", valI16 * 0.1, Res2Str("sec")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 292);					//272
            UpdateTextBlock(txtSetupAO2Delay, string.Format("{0:F1}{1}", valI16 * 0.1, Res2Str("sec")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 293);					//293
            UpdateTextBlock(txtSetupAO3Delay, string.Format("{0:F1}{1}", valI16 * 0.1, Res2Str("sec")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 294);					//294
            UpdateTextBlock(txtSetupAO4Delay, string.Format("{0:F1}{1}", valI16 * 0.1, Res2Str("sec")));

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 295);					//295
            UpdateTextBlock(txtSetupAO1Speed, string.Format("{0:F1}{1}", valI16 * 0.1, Res2Str("sec")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 296);					//296
            UpdateTextBlock(txtSetupAO2Speed, string.Format("{0:F1}{1}", valI16 * 0.1, Res2Str("sec")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 297);					//297
            UpdateTextBlock(txtSetupAO3Speed, string.Format("{0:F1}{1}", valI16 * 0.1, Res2Str("sec")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 298);					//298
            UpdateTextBlock(txtSetupAO4Speed, string.Format("{0:F1}{1}", valI16 * 0.1, Res2Str("sec")));

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 299);					//299
            UpdateTextBlock(txtSetupAO1Cal, string.Format("{0}", valI16));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 300);					//300
            UpdateTextBlock(txtSetupAO2Cal, string.Format("{0}", valI16));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 301);					//301
            UpdateTextBlock(txtSetupAO3Cal, string.Format("{0}", valI16));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 302);					//302
            UpdateTextBlock(txtSetupAO4Cal, string.Format("{0}", valI16));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 303);                   //303
            if ((valU16 & 0x01) == 0) text1 = "0V(0mA)";
            else text1 = "1V(4mA)";
            UpdateTextBlock(txtSetupAO1Base, text1);
            if ((valU16 & 0x02) == 0) text1 = "0V(0mA)";
            else text1 = "1V(4mA)";
            UpdateTextBlock(txtSetupAO2Base, text1);
            if ((valU16 & 0x04) == 0) text1 = "0V(0mA)";
            else text1 = "1V(4mA)";
            UpdateTextBlock(txtSetupAO3Base, text1);
            if ((valU16 & 0x08) == 0) text1 = "0V(0mA)";
            else text1 = "1V(4mA)";
            UpdateTextBlock(txtSetupAO4Base, text1);


            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 304);					//304
            if ((valU16 & 0x01) == 0)
            {
                UpdateTextBlock(txtSetupDP1, Res2Str("unused"));      //304.U  	
                ShowKeyValue(rdfDP1, false);
            }
            else
            {
                UpdateTextBlock(txtSetupDP1, Res2Str("used"));
                ShowKeyValue(rdfDP1, true);
                bUseRealtimeGraphValue |= 0x04;
            }

            if ((valU16 & 0x02) == 0)
            {
                UpdateTextBlock(txtSetupDP2, Res2Str("unused"));      //304.U  	
                ShowKeyValue(rdfDP2, false);
            }
            else
            {
                UpdateTextBlock(txtSetupDP2, Res2Str("used"));
                ShowKeyValue(rdfDP2, true);
                bUseRealtimeGraphValue |= 0x08;
            }

            if ((valU16 & 0x04) == 0)
            {
                UpdateTextBlock(txtSetupDP3, Res2Str("unused"));      //304.UU  
                ShowKeyValue(rdfDP3, false);
            }
            else
            {
                UpdateTextBlock(txtSetupDP3, Res2Str("used"));
                ShowKeyValue(rdfDP3, true);
                bUseRealtimeGraphValue |= 0x10;
            }

            if ((valU16 & 0x10) == 0)
            {
                UpdateTextBlock(txtSetupTHSensor, Res2Str("unused"));
                ShowKeyValue(rdfTemp, false);
                ShowKeyValue(rdfHumi, false);
            }
            else
            {
                UpdateTextBlock(txtSetupTHSensor, Res2Str("used"));
                ShowKeyValue(rdfTemp, true);
                ShowKeyValue(rdfHumi, true);
                bUseRealtimeGraphValue |= 0x01;
                bUseRealtimeGraphValue |= 0x02;
            }

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 305);					//305
            UpdateTextBlock(txtSetupTemperCal, string.Format("{0:F1}℃", valI16 * 0.1));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 306);					//306
            UpdateTextBlock(txtSetupHumiCal, string.Format("{0:F1}%", valI16 * 0.1));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 307);					//307					//307
            UpdateTextBlock(txtSetupDP1Cal, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 308);					//308
            UpdateTextBlock(txtSetupDP2Cal, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 309);					//309
            UpdateTextBlock(txtSetupDP3Cal, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));

            //원격 정지?
            if (((CalAddress.mGetConverterAddrToUInt16(data, 208) >> 7) & (Int16)1) > 0 == ((CalAddress.mGetConverterAddrToUInt16(data, 312) >> 7) & (Int16)1) > 0)
                bRemoteStop = true;
            else
                bRemoteStop = false;

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 313);
            if (valI16 == 0)
                UpdateTextBlock(txtSetupInputSensingTimeBFU1, Res2Str("unused"));    //313
            else
                UpdateTextBlock(txtSetupInputSensingTimeBFU1, string.Format("{0}{1}", valI16, Res2Str("sec")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 314);
            if (valI16 == 0)
                UpdateTextBlock(txtSetupInputSensingTimeBFU2, Res2Str("unused"));    //314
            else
                UpdateTextBlock(txtSetupInputSensingTimeBFU2, string.Format("{0}{1}", valI16, Res2Str("sec")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 315);
            if (valI16 == 0)
                UpdateTextBlock(txtSetupInputSensingTimeCooling, Res2Str("unused"));    //315
            else
                UpdateTextBlock(txtSetupInputSensingTimeCooling, string.Format("{0}{1}", valI16, Res2Str("sec")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 316);
            if (valI16 == 0)
                UpdateTextBlock(txtSetupInputSensingTimeOverHeat, Res2Str("unused"));    //316
            else
                UpdateTextBlock(txtSetupInputSensingTimeOverHeat, string.Format("{0}{1}", valI16, Res2Str("sec")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 317);
            if (valI16 == 0)
                UpdateTextBlock(txtSetupInputSensingTimeFilter, Res2Str("unused"));    //317
            else
                UpdateTextBlock(txtSetupInputSensingTimeFilter, string.Format("{0}{1}", valI16, Res2Str("sec")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 318);
            if (valI16 == 0)
                UpdateTextBlock(txtSetupInputSensingTimeWaterLeak, Res2Str("unused"));    //318
            else
                UpdateTextBlock(txtSetupInputSensingTimeWaterLeak, string.Format("{0}{1}", valI16, Res2Str("sec")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 319);
            if (valI16 == 0)
                UpdateTextBlock(txtSetupInputSensingTimeEaFan, Res2Str("unused"));    //319
            else
                UpdateTextBlock(txtSetupInputSensingTimeEaFan, string.Format("{0}{1}", valI16, Res2Str("sec")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 320);
            if (valI16 == 0)
                UpdateTextBlock(txtSetupInputSensingTimeRemote, Res2Str("unused"));    //320 
            else
                UpdateTextBlock(txtSetupInputSensingTimeRemote, string.Format("{0}{1}", valI16, Res2Str("sec")));

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 326);					//326
            if (valI16 == -251)
                UpdateTextBlock(txtSetupLowTemperUrgent, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowTemperUrgent, string.Format("{0:F1}℃", valI16 * 0.1));

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 327);					//327
            if (valI16 == -251)
                UpdateTextBlock(txtSetupHighTemperUrgent, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighTemperUrgent, string.Format("{0:F1}℃", valI16 * 0.1));

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 328);					//328
            if (valI16 == -1)
                UpdateTextBlock(txtSetupLowHumiUrgent, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowHumiUrgent, string.Format("{0:F1}%", valI16 * 0.1));

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 329);					//329
            if (valI16 == -1)
                UpdateTextBlock(txtSetupHighHumiUrgent, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighHumiUrgent, string.Format("{0:F1}%", valI16 * 0.1));

            valI16 = CalAddress.mGetConverterAddrToInt16(data, 330);					//330
            if (valI16 == -501)
                UpdateTextBlock(txtSetupLowDP1, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowDP1, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 331);					//331
            if (valI16 == -501)
                UpdateTextBlock(txtSetupLowDP2, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowDP2, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 332);					//332
            if (valI16 == -501)
                UpdateTextBlock(txtSetupLowDP3, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowDP3, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 333);					//333
            if (valI16 == -501)
                UpdateTextBlock(txtSetupHighDP1, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighDP1, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 334);					//334
            if (valI16 == -501)
                UpdateTextBlock(txtSetupHighDP2, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighDP2, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 335);					//335
            if (valI16 == -501)
                UpdateTextBlock(txtSetupHighDP3, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighDP3, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 336);					//336
            if (valI16 == 0)
                UpdateTextBlock(txtSetupDP1AlramDelay, Res2Str("unused"));    //336
            else
                UpdateTextBlock(txtSetupDP1AlramDelay, string.Format("{0}{1}", valI16, Res2Str("sec")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 337);
            if (valI16 == 0)
                UpdateTextBlock(txtSetupDP2AlramDelay, Res2Str("unused"));    //337
            else
                UpdateTextBlock(txtSetupDP2AlramDelay, string.Format("{0}{1}", valI16, Res2Str("sec")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 338);
            if (valI16 == 0)
                UpdateTextBlock(txtSetupDP3AlramDelay, Res2Str("unused"));    //338
            else
                UpdateTextBlock(txtSetupDP3AlramDelay, string.Format("{0}{1}", valI16, Res2Str("sec")));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 339);                                   //339
            if ((valU16 & 1) == 0)
                UpdateTextBlock(txtSetupAlarmRecoverBFU1, Res2Str("manual"));
            else
                UpdateTextBlock(txtSetupAlarmRecoverBFU1, Res2Str("auto"));
            if ((valU16 & 2) == 0)
                UpdateTextBlock(txtSetupAlarmRecoverBFU2, Res2Str("manual"));
            else
                UpdateTextBlock(txtSetupAlarmRecoverBFU2, Res2Str("auto"));
            if ((valU16 & 4) == 0)
                UpdateTextBlock(txtSetupAlarmRecoverCooling, Res2Str("manual"));
            else
                UpdateTextBlock(txtSetupAlarmRecoverCooling, Res2Str("auto"));
            if ((valU16 & 8) == 0)
                UpdateTextBlock(txtSetupAlarmRecoverOverHeat, Res2Str("manual"));
            else
                UpdateTextBlock(txtSetupAlarmRecoverOverHeat, Res2Str("auto"));
            if ((valU16 & 16) == 0)
                UpdateTextBlock(txtSetupAlarmRecoverFilter, Res2Str("manual"));
            else
                UpdateTextBlock(txtSetupAlarmRecoverFilter, Res2Str("auto"));
            if ((valU16 & 32) == 0)
                UpdateTextBlock(txtSetupAlarmRecoverWaterLeak, Res2Str("manual"));
            else
                UpdateTextBlock(txtSetupAlarmRecoverWaterLeak, Res2Str("auto"));
            if ((valU16 & 64) == 0)
                UpdateTextBlock(txtSetupAlarmRecoverEaFan, Res2Str("manual"));
            else
                UpdateTextBlock(txtSetupAlarmRecoverEaFan, Res2Str("auto"));


            // Accum Time                                                                        
            // 1CH                                                      
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 341);					//341                                                     
            UpdateTextBlock(txtAccumTimeBFU1High, string.Format("{0}{1}", valI16, Res2Str("hours")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 342);					//342
            UpdateTextBlock(txtAccumTimeBFU1MID, string.Format("{0}{1}", valI16, Res2Str("hours")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 343);					//343                                                     
            UpdateTextBlock(txtAccumTimeBFU1Low, string.Format("{0}{1}", valI16, Res2Str("hours")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 344);					//344
            UpdateTextBlock(txtAccumTimeCAVS, string.Format("{0}{1}", valI16, Res2Str("hours")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 345);					//345
            UpdateTextBlock(txtAccumTimeCAVR, string.Format("{0}{1}", valI16, Res2Str("hours")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 346);					//346
            UpdateTextBlock(txtAccumTimeCAVE, string.Format("{0}{1}", valI16, Res2Str("hours")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 347);					//347
            UpdateTextBlock(txtAccumTimeExFan, string.Format("{0}{1}", valI16, Res2Str("hours")));
            // 348
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 349);					//349
            UpdateTextBlock(txtAccumTimeCooling, string.Format("{0}{1}", valI16, Res2Str("hours")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 350);					//350
            UpdateTextBlock(txtAccumTimeHeating, string.Format("{0}{1}", valI16, Res2Str("hours")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 351);					//351
            UpdateTextBlock(txtAccumTimeSterilizeEx, string.Format("{0}{1}", valI16, Res2Str("hours")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 352);					//352
            UpdateTextBlock(txtAccumTimeUVLamp, string.Format("{0}{1}", valI16, Res2Str("hours")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 353);					//353
            UpdateTextBlock(txtAccumTimeBFU2High, string.Format("{0}{1}", valI16, Res2Str("hours")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 354);					//354
            UpdateTextBlock(txtAccumTimeBFU2MID, string.Format("{0}{1}", valI16, Res2Str("hours")));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 355);					//355                                                     
            UpdateTextBlock(txtAccumTimeBFU2Low, string.Format("{0}{1}", valI16, Res2Str("hours")));

            // 366
            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 366);					//366
            if (valU16 == 0) UpdateTextBlock(txtSetupDO12, Res2Str("uv_lamp"));
            else UpdateTextBlock(txtSetupDO12, Res2Str("sterilize_op"));

            // min, max
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 367);					//367
            UpdateTextBlock(txtSetupDPMin, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));
            valI16 = CalAddress.mGetConverterAddrToInt16(data, 368);					//368
            UpdateTextBlock(txtSetupDPMax, string.Format(strText, valI16 * DPmulti[DPLevel], DPunit[DPLevel]));

            // compare DP#5
            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 369);					//369
            if (valU16 == 0) UpdateTextBlock(txtSetupDO5, "CSV-R");
            else UpdateTextBlock(txtSetupDO5, Res2Str("negative_press"));

            valU16 = CalAddress.mGetConverterAddrToUInt16(data, 370);					//370 //살균 중 배기 VAV 사용여부
            if (valU16 == 0) UpdateTextBlock(txtSetupSterilizeExhaustVAV, Res2Str("unused"));
            else UpdateTextBlock(txtSetupSterilizeExhaustVAV, Res2Str("used"));

            // 그래프 인터페이스 갱신
            UpdateRealtimeGraph(CUR1, CUR2, CUR3, DP1, DP2, bUseRealtimeGraphValue);
        }
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, byte bUseGraph);
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, byte bUseGraph)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(this.UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, bUseGraph);
        }
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, byte bUseGraph)
        {
            DateTime now = DateTime.Now;
#if !FAKE_REALTIME_GRAPH
            try
            {
                RealtimeGraphItem oldestItem;

                TrimRealtimeGraph(rtgraph_col1);
                TrimRealtimeGraph(rtgraph_col2);
                TrimRealtimeGraph(rtgraph_col3);
                TrimRealtimeGraph(rtgraph_col4);
                TrimRealtimeGraph(rtgraph_col5);

                if (rtgraph_col1.Count > 0)
                {
                    var latestItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= latestItem.Date)
                        return;
                }
                
                if ((bUseGraph & 0x01) > 0)
                {
                    rtgraph_col1.Add(new RealtimeGraphItem()
                    {
                        Date = now,
                        Rate = value1
                    });
                }
                if ((bUseGraph & 0x02) > 0)
                {
                    rtgraph_col2.Add(new RealtimeGraphItem()
                    {
                        Date = now,
                        Rate = value2
                    });
                }
                if ((bUseGraph & 0x04) > 0)
                {
                    rtgraph_col3.Add(new RealtimeGraphItem()
                    {
                        Date = now,
                        Rate = value3
                    });
                }
                if ((bUseGraph & 0x08) > 0)
                {
                    rtgraph_col4.Add(new RealtimeGraphItem()
                    {
                        Date = now,
                        Rate = value4
                    });
                }
                if ((bUseGraph & 0x10) > 0)
                {
                    rtgraph_col5.Add(new RealtimeGraphItem()
                    {
                        Date = now,
                        Rate = value5
                    });
                }
            }
            catch (Exception err)
            {
                Logging.PrintLog("UpdateRealtimeGraph::UpdateRealtimeGraphCall() : " + err.Message + "\n" + err.StackTrace);
            }
#endif
        }
        private void TrimRealtimeGraph(ObservableCollection<RealtimeGraphItem> col)
        {
            while (col != null && col.Count > 0 && (DateTime.Now - col[0].Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                col.RemoveAt(0);
        }
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        void ShowKeyValue(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowKeyValueCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(this.ShowKeyValueCall), rdef, bShow);
        }
        void ShowKeyValueCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }
        public override void InitializeUI()
        {
        }
        #region Event Handler
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(239, (UInt16)controller.recent_data[39], 0x01);  //239.H
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 245;
            double min = -25;
            double max = 75;
            double mult = 0.1;
            string unit = "℃";

            SetupControllerValue(sender, unit, addr, 10, RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 248;
            double min = 0;
            double max = 95;
            double mult = 0.1;
            string unit = "%";

            SetupControllerValue(sender, unit, addr, 10, RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 246;
            double min = 0;
            double max = 20;
            double mult = 0.1;
            string unit = "℃";

            SetupControllerValue(sender, unit, addr, 10, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 247;
            double min = 0;
            double max = 20;
            double mult = 0.1;
            string unit = "℃";

            SetupControllerValue(sender, unit, addr, 10, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupDehumi_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 249;
            double min = 0;
            double max = 20;
            double mult = 0.1;
            string unit = "%";

            SetupControllerValue(sender, unit, addr, 10, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupBFU1Speed_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 250;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "OFF");
            items.Add(1, Res2Str("high_speed"));
            items.Add(2, Res2Str("mid_speed"));
            items.Add(3, Res2Str("low_speed"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, false, items);
        }

        private void btnSetupBFU2Speed_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 251;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "OFF");
            items.Add(1, Res2Str("high_speed"));
            items.Add(2, Res2Str("mid_speed"));
            items.Add(3, Res2Str("low_speed"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, false, items);
        }

        private void btnSetupUVLamp_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 252;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "OFF");
            items.Add(1, "ON");

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, false, items);
        }

        private void btnSetupDamper1_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 253;
            double min = 0;
            double max = 100;
            double mult = 1;
            string unit = "%";

            SetupControllerValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupDamper2_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 254;
            double min = 0;
            double max = 100;
            double mult = 1;
            string unit = "%";

            SetupControllerValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupPosPress1_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 255;
            double min = 0;
            double max = 500 * DPmulti[DPLevel];
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            SetupControllerValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupPosPress1Dev_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 256;
            double min = 1 * DPmulti[DPLevel];
            double max = 300 * DPmulti[DPLevel];
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            SetupControllerValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupNegPress1_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 257;
            double min = -500 * DPmulti[DPLevel];
            double max = 0;
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            SetupControllerValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupNegPress1Dev_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 258;
            double min = 1 * DPmulti[DPLevel];
            double max = 300 * DPmulti[DPLevel];
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            SetupControllerValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupSterilizeOPTime_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 259;
            double min = 0;
            double max = 300;
            double mult = 1;
            string unit = Res2Str("minute");
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max, false, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupSterilizeExhaustPeriod_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 260;
            double min = 0;
            double max = 300;
            double mult = 1;
            string unit = Res2Str("minute");
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max, false, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupExTime_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 261;
            double min = 0;
            double max = 300;
            double mult = 1;
            string unit = Res2Str("minute");
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max, false, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupReturnPowerCut_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 263;
            double min = 0;
            double max = 999;
            double mult = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 264;
            double min = 0;
            double max = 999;
            double mult = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 265;
            double min = 0;
            double max = 999;
            double mult = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 266;
            double min = 0;
            double max = 999;
            double mult = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupFanDelay_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 267;
            double min = 0;
            double max = 999;
            double mult = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupUVLampMode_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 268;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        private void btnSetupExFan_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 269;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        private void btnSetupEAInterLock_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 270;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        private void btnSetupSterilizeInterLock_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 271;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        private void btnSetupBFU1HighSpeed_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 272;
            double min = 0;
            double max = 100;
            double mult = 1;
            string unit = "%";

            ParameterSetupControllerValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupBFU1MIDSpeed_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 273;
            double min = 0;
            double max = 100;
            double mult = 1;
            string unit = "%";

            ParameterSetupControllerValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupBFU1LowSpeed_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 274;
            double min = 0;
            double max = 100;
            double mult = 1;
            string unit = "%";

            ParameterSetupControllerValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupBFU2HighSpeed_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 275;
            double min = 0;
            double max = 100;
            double mult = 1;
            string unit = "%";

            ParameterSetupControllerValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupBFU2MIDSpeed_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 276;
            double min = 0;
            double max = 100;
            double mult = 1;
            string unit = "%";

            ParameterSetupControllerValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupBFU2LowSpeed_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 277;
            double min = 0;
            double max = 100;
            double mult = 1;
            string unit = "%";

            ParameterSetupControllerValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 278;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "BUF1");
            items.Add(2, "BUF2");
            items.Add(3, Res2Str("damper1"));
            items.Add(4, Res2Str("damper2"));
            items.Add(5, "VAV1");
            items.Add(6, "VAV2");
            items.Add(7, "VAV3");
            items.Add(8, Res2Str("cooling"));
            items.Add(9, Res2Str("heating"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 279;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "BUF1");
            items.Add(2, "BUF2");
            items.Add(3, Res2Str("damper1"));
            items.Add(4, Res2Str("damper2"));
            items.Add(5, "VAV1");
            items.Add(6, "VAV2");
            items.Add(7, "VAV3");
            items.Add(8, Res2Str("cooling"));
            items.Add(9, Res2Str("heating"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        private void btnSetupAO3_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 280;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "BUF1");
            items.Add(2, "BUF2");
            items.Add(3, Res2Str("damper1"));
            items.Add(4, Res2Str("damper2"));
            items.Add(5, "VAV1");
            items.Add(6, "VAV2");
            items.Add(7, "VAV3");
            items.Add(8, Res2Str("cooling"));
            items.Add(9, Res2Str("heating"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        private void btnSetupAO4_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 281;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "BUF1");
            items.Add(2, "BUF2");
            items.Add(3, Res2Str("damper1"));
            items.Add(4, Res2Str("damper2"));
            items.Add(5, "VAV1");
            items.Add(6, "VAV2");
            items.Add(7, "VAV3");
            items.Add(8, Res2Str("cooling"));
            items.Add(9, Res2Str("heating"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        private void btnSetupAO1Lower_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 282;
            double min = 0;
            double max = controller.recent_data[86];
            double mult = 1;
            string unit = "%";

            ParameterSetupControllerValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupAO2Lower_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 283;
            double min = 0;
            double max = controller.recent_data[87];
            double mult = 1;
            string unit = "%";

            ParameterSetupControllerValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupAO3Lower_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 284;
            double min = 0;
            double max = controller.recent_data[88];
            double mult = 1;
            string unit = "%";

            ParameterSetupControllerValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupAO4Lower_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 285;
            double min = 0;
            double max = controller.recent_data[89];
            double mult = 1;
            string unit = "%";

            ParameterSetupControllerValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupAO1Upper_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 286;
            double min = controller.recent_data[82];
            double max = 100;
            double mult = 1;
            string unit = "%";

            ParameterSetupControllerValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupAO2Upper_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 287;
            double min = controller.recent_data[83];
            double max = 100;
            double mult = 1;
            string unit = "%";

            ParameterSetupControllerValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupAO3Upper_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 288;
            double min = controller.recent_data[84];
            double max = 100;
            double mult = 1;
            string unit = "%";

            ParameterSetupControllerValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupAO4Upper_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 289;
            double min = controller.recent_data[85];
            double max = 100;
            double mult = 1;
            string unit = "%";

            ParameterSetupControllerValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupAO1Direction_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 290;
            UInt16 b = 1;

            SettingBitValue2(sender, addr, b, b, Res2Str("inverse_prop"), Res2Str("direct_prop"));
        }

        private void btnSetupAO2Direction_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 290;
            UInt16 b = 2;

            SettingBitValue2(sender, addr, b, b, Res2Str("inverse_prop"), Res2Str("direct_prop"));
        }


        private void btnSetupAO3Direction_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 290;
            UInt16 b = 4;

            SettingBitValue2(sender, addr, b, b, Res2Str("inverse_prop"), Res2Str("direct_prop"));
        }

        private void btnSetupAO4Direction_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 290;
            UInt16 b = 8;

            SettingBitValue2(sender, addr, b, b, Res2Str("inverse_prop"), Res2Str("direct_prop"));
        }
        private void btnSetupAO1Speed_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 295;
            double min = 0;
            double max = 9.9;
            double mult = 0.1;
            string unit = Res2Str("sec");

            ParameterSetupControllerValue(sender, unit, addr, 10, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupAO2Speed_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 296;
            double min = 0;
            double max = 9.9;
            double mult = 0.1;
            string unit = Res2Str("sec");

            ParameterSetupControllerValue(sender, unit, addr, 10, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupAO3Speed_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 297;
            double min = 0;
            double max = 9.9;
            double mult = 0.1;
            string unit = Res2Str("sec");

            ParameterSetupControllerValue(sender, unit, addr, 10, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupAO4Speed_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 298;
            double min = 0;
            double max = 9.9;
            double mult = 0.1;
            string unit = Res2Str("sec");

            ParameterSetupControllerValue(sender, unit, addr, 10, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 299;
            double min = -200;
            double max = 200;
            double mult = 1;
            string unit = "";

            ParameterSetupControllerValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 300;
            double min = -200;
            double max = 200;
            double mult = 1;
            string unit = "";

            ParameterSetupControllerValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 301;
            double min = -200;
            double max = 200;
            double mult = 1;
            string unit = "";

            ParameterSetupControllerValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 302;
            double min = -200;
            double max = 200;
            double mult = 1;
            string unit = "";

            ParameterSetupControllerValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupAO1Base_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 303;
            UInt16 b = 1;

            SettingBitValue(sender, addr, b, b, "1V(4mA)", "0V(0mA)");
        }

        private void btnSetupAO2Base_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 303;
            UInt16 b = 2;

            SettingBitValue(sender, addr, b, b, "1V(4mA)", "0V(0mA)");
        }

        private void btnSetupAO3Base_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 303;
            UInt16 b = 4;

            SettingBitValue(sender, addr, b, b, "1V(4mA)", "0V(0mA)");
        }

        private void btnSetupAO4Base_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 303;
            UInt16 b = 8;

            SettingBitValue(sender, addr, b, b, "1V(4mA)", "0V(0mA)");
        }

        private void btnSetupTHSensor_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 304;
            UInt16 b = 0x10;

            SettingBitValue2(sender, addr, b, b, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupDP1_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 304;
            UInt16 b = 0x01;

            SettingBitValue2(sender, addr, b, b, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupDP2_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 304;
            UInt16 b = 0x02;

            SettingBitValue2(sender, addr, b, b, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupDP3_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 304;
            UInt16 b = 0x04;

            SettingBitValue2(sender, addr, b, b, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 305;
            double min = -20;
            double max = 20;
            double mult = 0.1;
            string unit = "℃";

            ParameterSetupControllerValue(sender, unit, addr, 10, this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 306;
            double min = -20;
            double max = 20;
            double mult = 0.1;
            string unit = "%";

            ParameterSetupControllerValue(sender, unit, addr, 10, this.RangeCreater(min, max, unit, mult), min, max);
        }
        private void btnSetupDP1Cal_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 307;
            double min = -200 * DPmulti[DPLevel];
            double max = 200 * DPmulti[DPLevel];
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            ParameterSetupControllerValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupDP2Cal_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 308;
            double min = -200 * DPmulti[DPLevel];
            double max = 200 * DPmulti[DPLevel];
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            ParameterSetupControllerValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupDP3Cal_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 309;
            double min = -200 * DPmulti[DPLevel];
            double max = 200 * DPmulti[DPLevel];
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            ParameterSetupControllerValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupUnit_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 311;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, DPunit[0]);
            items.Add(1, DPunit[1]);

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        private void btnSetupInputSensingTimeBFU1_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 313;
            double min = 0;
            double max = 250;
            double mult = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupInputSensingTimeBFU2_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 314;
            double min = 0;
            double max = 250;
            double mult = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupInputSensingTimeCooling_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 315;
            double min = 0;
            double max = 250;
            double mult = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupInputSensingTimeOverHeat_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 316;
            double min = 0;
            double max = 250;
            double mult = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupInputSensingTimeFilter_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 317;
            double min = 0;
            double max = 250;
            double mult = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupInputSensingTimeWaterLeak_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 318;
            double min = 0;
            double max = 250;
            double mult = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupInputSensingTimeEaFan_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 319;
            double min = 0;
            double max = 250;
            double mult = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupInputSensingTimeRemote_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 320;
            double min = 0;
            double max = 250;
            double mult = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupLowTemperUrgent_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 326;
            double min = -25;
            double max = 75;
            double mult = 0.1;
            string unit = "℃";

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, this.RangeCreater(min, max, unit, mult), min, max, true, -251, Res2Str("unused"), (controller.recent_data[addr - 200] == -251));
        }

        private void btnSetupHighTemperUrgent_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 327;
            double min = -25;
            double max = 75;
            double mult = 0.1;
            string unit = "℃";

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, this.RangeCreater(min, max, unit, mult), min, max, true, -251, Res2Str("unused"), (controller.recent_data[addr - 200] == -251));
        }

        private void btnSetupLowHumiUrgent_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 328;
            double min = 0;
            double max = 100;
            double mult = 0.1;
            string unit = "%";

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, this.RangeCreater(min, max, unit, mult), min, max, true, -1, Res2Str("unused"), (controller.recent_data[addr - 200] == -1));
        }

        private void btnSetupHighHumiUrgent_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 329;
            double min = 0;
            double max = 100;
            double mult = 0.1;
            string unit = "%";

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, this.RangeCreater(min, max, unit, mult), min, max, true, -1, Res2Str("unused"), (controller.recent_data[addr - 200] == -1));
        }

        private void btnSetupLowDP1_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 330;
            double min = -500 * DPmulti[DPLevel];
            double max = 500 * DPmulti[DPLevel];
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max, true, -501, Res2Str("unused"), (controller.recent_data[addr - 200] == -501));
        }

        private void btnSetupLowDP2_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 331;
            double min = -500 * DPmulti[DPLevel];
            double max = 500 * DPmulti[DPLevel];
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max, true, -501, Res2Str("unused"), (controller.recent_data[addr - 200] == -501));
        }

        private void btnSetupLowDP3_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 332;
            double min = -500 * DPmulti[DPLevel];
            double max = 500 * DPmulti[DPLevel];
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max, true, -501, Res2Str("unused"), (controller.recent_data[addr - 200] == -501));
        }

        private void btnSetupHighDP1_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 333;
            double min = -500 * DPmulti[DPLevel];
            double max = 500 * DPmulti[DPLevel];
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max, true, -501, Res2Str("unused"), (controller.recent_data[addr - 200] == -501));
        }

        private void btnSetupHighDP2_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 334;
            double min = -500 * DPmulti[DPLevel];
            double max = 500 * DPmulti[DPLevel];
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max, true, -501, Res2Str("unused"), (controller.recent_data[addr - 200] == -501));
        }

        private void btnSetupHighDP3_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 335;
            double min = -500 * DPmulti[DPLevel];
            double max = 500 * DPmulti[DPLevel];
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max, true, -501, Res2Str("unused"), (controller.recent_data[addr - 200] == -501));
        }

        private void btnSetupDP1AlramDelay_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 336;
            double min = 0;
            double max = 999;
            double mult = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupDP2AlramDelay_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 337;
            double min = 0;
            double max = 999;
            double mult = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupDP3AlramDelay_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 338;
            double min = 0;
            double max = 999;
            double mult = 1;
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, this.RangeCreater(min, max, unit, mult), min, max, true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupAlarmRecoverBFU1_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 339;
            UInt16 b = 1;

            SettingBitValue2(sender, addr, b, b, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnSetupAlarmRecoverBFU2_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 339;
            UInt16 b = 2;

            SettingBitValue2(sender, addr, b, b, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnSetupAlarmRecoverCooling_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 339;
            UInt16 b = 4;

            SettingBitValue2(sender, addr, b, b, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnSetupAlarmRecoverOverHeat_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 339;
            UInt16 b = 8;

            SettingBitValue2(sender, addr, b, b, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnSetupAlarmRecoverFilter_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 339;
            UInt16 b = 16;

            SettingBitValue2(sender, addr, b, b, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnSetupAlarmRecoverWaterLeak_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 339;
            UInt16 b = 32;

            SettingBitValue2(sender, addr, b, b, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnSetupAlarmRecoverEaFan_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 339;
            UInt16 b = 64;

            SettingBitValue2(sender, addr, b, b, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnSetupPosPress2_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 358;
            double min = 0;
            double max = 500 * DPmulti[DPLevel];
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            SetupControllerValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupPosPress2Dev_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 359;
            double min = 1 * DPmulti[DPLevel];
            double max = 300 * DPmulti[DPLevel];
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            SetupControllerValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupNegPress2_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 360;
            double min = -500 * DPmulti[DPLevel];
            double max = 0;
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            SetupControllerValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupNegPress2Dev_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 361;
            double min = 1 * DPmulti[DPLevel];
            double max = 300 * DPmulti[DPLevel];
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            SetupControllerValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupPosPress3_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 362;
            double min = 0;
            double max = 500 * DPmulti[DPLevel];
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            SetupControllerValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupPosPress3Dev_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 363;
            double min = 1 * DPmulti[DPLevel];
            double max = 300 * DPmulti[DPLevel];
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            SetupControllerValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupNegPress3_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 364;
            double min = -500 * DPmulti[DPLevel];
            double max = 0;
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            SetupControllerValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupNegPress3Dev_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 365;
            double min = 1 * DPmulti[DPLevel];
            double max = 300 * DPmulti[DPLevel];
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            SetupControllerValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max);
        }

        // Additional Parameter
        // DO#12
        private void btnSetupDO12_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 366;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("uv_lamp"));
            items.Add(1, Res2Str("sterilize_op"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        // Pressure range
        private void btnSetupDPMin_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 367;
            double min = -500 * DPmulti[DPLevel];
            double max = 500 * DPmulti[DPLevel];
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            SetupControllerValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max);
        }

        private void btnSetupDPMax_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 368;
            double min = -500 * DPmulti[DPLevel];// SETUP 설정 범위는 조절하지 않는다.
            double max = 500 * DPmulti[DPLevel];
            double mult = DPmulti[DPLevel];
            string unit = DPunit[DPLevel];

            SetupControllerValue(sender, unit, addr, ConvertMulty(mult), this.RangeCreater(min, max, unit, mult), min, max);
        }

        // DO#5
        private void btnSetupDO5_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 369;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "CSV-R");
            items.Add(1, Res2Str("negative_press"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        // Sterilize exhaust VAV
        private void btnSetupSterilizeExhaustVAV_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 370;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        
        private void btnSetupRCHU_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 241;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        private void btnSetupMode_Click(object sender, RoutedEventArgs e)
        {
            UInt16 addr = 240;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("positive_press"));
            items.Add(1, Res2Str("negative_press"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }
        #endregion

        #region Helper
        string RangeCreater(double min, double max, string unit, double multy)
        {
            if (multy == 1)
            {
                return string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, unit);
            }
            else if (multy == 0.1 || multy == 10)
            {
                return string.Format("{0} : {1:f1} ~ {2:f1}{3}", Res2Str("range"), min, max, unit);
            }
            else if (multy == 0.01 || multy == 100)
            {
                return string.Format("{0} : {1:f2} ~ {2:f2}{3}", Res2Str("range"), min, max, unit);
            }

            return "";
        }
        double ConvertMulty(double multy)
        {
            if (multy == 1)
                return 1;
            else if (multy == 0.1 || multy == 10)
                return 10;
            else if (multy == 0.01 || multy == 100)
                return 100;

            throw new Exception("ConvertMulty 변환실패");  //0.001은 컨버팅이 안될텐데..
        }
        #endregion

        #region sterilize op/ex Control.

        private void btnSterilizationExtraTime_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 239;
            ushort bit = 0x10;

            if ((controller.recent_data[39] & 0x10) == 0)  // bit check
            {
                SettingBitValueCustom(Res2Str("sterilize_op"), addr, bit, bit, Res2Str("run"), Res2Str("stop2"));
            }
            else
            {
                if ((controller.recent_data[39] & 0x20) == 0)
                {
                    bit = 0x20;
                    SettingBitValueCustom(Res2Str("sterilize_exhaust"), addr, bit, bit, Res2Str("run"), Res2Str("stop2"));
                }
                else
                {
                    bit = 0x30;
                    SettingBitValueCustom(Res2Str("sterilize_exhaust"), addr, bit, bit, Res2Str("run"), Res2Str("stop2"));
                }
            }
        }

        private void btnExhaustExtraTime_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 239;
            ushort bit = 0x40;

            SettingBitValueCustom(Res2Str("ea_op"), addr, bit, bit, Res2Str("run"), Res2Str("stop2"));
        }

        private void SettingBitValueCustom(string itemName, ushort address, ushort bit, ushort mask_bit, string on_value, string off_value)
        {
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                System.Windows.MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            int idx = address - 200;
            bool on = (controller.recent_data[idx] & bit) > 0 ? true : false;

            MessageBoxResult result;

            if (on)
                result = MessageBox.Show(string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), off_value), itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), on_value), itemName, MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.No)
                return;

            on = !on;
            UInt16 value = (UInt16)(controller.recent_data[idx] & (0xffff - mask_bit));

            if (on)
                value |= bit;

            string actionInfo = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), on ? on_value : off_value);
            if (SetValueForController(address, (double)value, actionInfo))
            {
                System.Windows.MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
                System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
        }
        #endregion
    }
}
