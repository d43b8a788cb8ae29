/*
 * Shows one refrigeration controller's state and lets the user edit its settings. UpdateUI takes a
 * raw byte frame and decodes 16-bit words, sent high byte first, and status bit fields into text
 * blocks, LEDs and part animations, then queues the current temperature to the realtime graph on
 * the plotter's dispatcher. The setup buttons open value or list editors that write to numbered
 * controller addresses from 200 up, taking current settings from controller.recent_data. Init must
 * run after the controller is assigned, because it shows or hides buttons by protocol key. While
 * the defrost schedule dialog is open, UpdateUI pushes the ten schedule slots into its chart, and
 * edits made in the chart return through ChangeDefrostTime to SetDefrostTimeForDWController.
 */
using Facilities;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

// extend library
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System.Windows.Threading;
using Util;
using Common;
using System.Windows.Media;
using System.Windows.Input;
using System.Diagnostics;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_GARTEVEX3301LINVERTERLG_COOLMAX_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_GARTEVEX3301LINVERTERLG_COOLMAX_V100 : BaseDetailView
    {
        // For realtime graph
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Blinks txtRemoteStop once per second. UpdateUI enables it only for two protocol keys,
        /// and only while their remote-stop bit is clear. The Unloaded handler set up in Init stops
        /// it.
        /// </summary>
        private DispatcherTimer tFlickerRemoteStop = null;
        /// <summary>
        /// Non-null only while the defrost schedule dialog is showing. UpdateUI checks it to decide
        /// whether to push the schedule slot times into the dialog's chart.
        /// </summary>
        private XProtocol.SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

        public DV_GARTEVEX3301LINVERTERLG_COOLMAX_V100()
        {
            InitializeComponent();

            this.Init();
        }

        public DV_GARTEVEX3301LINVERTERLG_COOLMAX_V100(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            this.UpdateTextBlock(txtDetailController, controllerName);

            // The controller must be set before Init runs, since Init reads controller.ProtocolKey
            // on every branch to choose which buttons and warnings to show.
            this.controller = ctrl;
            this.Init();
        }

        private void Init()
        {
            // 리모트스탑 깜밖임 타이머
            this.tFlickerRemoteStop = new DispatcherTimer();
            // With a one-second interval the text changes visibility once per second, so a full
            // on-off blink takes two seconds.
            this.tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            this.tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stopping the timer on Unloaded keeps it from toggling a control on a view that has
            // left the visual tree.
            this.Unloaded += (s, e) => this.tFlickerRemoteStop.Stop();

            // OK69 그래프 컬러 셋업
            Color[] colors = { Color.FromRgb(0xFF, 0xA1, 0x00) };

            // Holds the temperature samples the plotter draws. UpdateRealtimeGraphCall appends to
            // it and trims the old entries from the front.
            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

            // Each collection here becomes one line series and takes its color from colors at the
            // same index. Adding a series needs a matching color entry, or the loop reads past the
            // end of colors.
            System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>[] realtime_datas =
            {
                                    this.rtgraph_col1
            };

            // OK103ag CreateRealtimeGraphDataSource
            for (int i_graph = 0; i_graph < realtime_datas.Length; i_graph++)
            {
                // Each series is drawn 2 pixels wide and labelled in the legend with the localized
                // "temper" string.
                this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(realtime_datas[i_graph]), colors[i_graph], 2, this.Res2Str("temper"));
            }
            this.realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            //instance of PRSRE1000 has another LP button to unstable
            if (this.controller.ProtocolKey == "UCSS3301LPTINTV250001")
            {
                // For these two keys the cooling air-blow control button and the unstable-LP
                // warning LED with its label are hidden. The rest of the panel keeps its XAML
                // visibility.
                this.btnSetupAirBlowControl_Cooling.Visibility = Visibility.Hidden;
                this.imgWarnLPUnstabled.Visibility = Visibility.Hidden;
                this.txtLPUnstabled.Visibility = Visibility.Hidden;
            }
            //instance of PRSRE1800 has another LP button to unstable
            else if (this.controller.ProtocolKey == "UCSS3301LPTINTV260001")
            {
                this.btnSetupAirBlowControl_Cooling.Visibility = Visibility.Hidden;
                this.imgWarnLPUnstabled.Visibility = Visibility.Hidden;
                this.txtLPUnstabled.Visibility = Visibility.Hidden;
            }
            //instance of EE21VS|ITGU Cooler has another LP button to unstable
            else if (this.controller.ProtocolKey == "UCSS3301LZALLENIXRMV200001")
            {
                // This key hides both LP warnings, the unstable one and the ordinary LP LED with
                // its label.
                this.imgWarnLPUnstabled.Visibility = Visibility.Hidden;
                this.txtLPUnstabled.Visibility = Visibility.Hidden;
                //instance of EE21VS|ITGU Cooler was different definition of LP error.
                this.imgWarnLP.Visibility = Visibility.Hidden;
                this.txtLP.Visibility = Visibility.Hidden;
            }
            else if (this.controller.ProtocolKey == "UCSS3301DEFROSTV301001") 
            {
                // This defrost key hides only the unstable-LP warning; the ordinary LP warning
                // stays visible.
                this.imgWarnLPUnstabled.Visibility = Visibility.Hidden;
                this.txtLPUnstabled.Visibility = Visibility.Hidden;
            }
            else if 
                (this.controller.ProtocolKey == "UCSS3301LINTV492001" ||
                 this.controller.ProtocolKey == "UCSS3301LINTV493001" ||
                 this.controller.ProtocolKey == "UCSS3301LINTV495002" ||
                 this.controller.ProtocolKey == "UCSS3301LINTV495001" ||
                 this.controller.ProtocolKey == "UCSS3301LINTV498001" ||
                 this.controller.ProtocolKey == "UCSS3301LINTV499001" ||
                 this.controller.ProtocolKey == "UCSS3301LINTV500001")
            {
                // The second pump-down button is shown for seven LINTV keys. The checks below are
                // separate ifs, not else-ifs, so one key can gain several groups of buttons.
                this.btnSetupPumpDown2.Visibility = Visibility.Visible;
            }

            // The groups nest by key. 495001 gets the defrost step, start condition and schedule
            // buttons. 495002, 498001, 499001 and 500001 also get the temperature limit buttons.
            // Only 500001 adds the defrost delay unit and cooling-delay buttons.
            if (this.controller.ProtocolKey == "UCSS3301LINTV495001"||
                 this.controller.ProtocolKey == "UCSS3301LINTV495002" ||
                 this.controller.ProtocolKey == "UCSS3301LINTV498001" ||
                this.controller.ProtocolKey == "UCSS3301LINTV499001" ||
                 this.controller.ProtocolKey == "UCSS3301LINTV500001")
            {
                this.btnSetupDefrostStep.Visibility = Visibility.Visible;
                this.btnSetupStartCondition.Visibility = Visibility.Visible;
                this.btnSetupDefrostSchedule.Visibility = Visibility.Visible;
            }
            if (this.controller.ProtocolKey == "UCSS3301LINTV495002" ||
                this.controller.ProtocolKey == "UCSS3301LINTV498001" ||
                this.controller.ProtocolKey == "UCSS3301LINTV499001" ||
                this.controller.ProtocolKey == "UCSS3301LINTV500001")
            {
                this.btnSetupTempUpperLimit.Visibility = Visibility.Visible;
                this.btnSetupTempLowerLimit.Visibility = Visibility.Visible;
            }

            if (this.controller.ProtocolKey == "UCSS3301LINTV500001")
            {
                this.btnSetupDefrostDelayTimeSettingUnit.Visibility = Visibility.Visible;
                this.btnSetupStartCoolingDelayAfterDefrost.Visibility = Visibility.Visible;
            }

        }

        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            // Flips the current visibility on each tick, so the text keeps blinking for as long as
            // the timer is enabled.
            if(this.txtRemoteStop.Visibility == Visibility.Visible)
                this.ShowControl(this.txtRemoteStop, false);
            else
                this.ShowControl(this.txtRemoteStop, true);
        }

        /// <summary>
        /// Builds a plot data source over the live collection. X is the sample time converted
        /// through dateAxis, and Y is the sample value.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Decodes one controller frame. Most fields are two bytes, high byte first. The pair is
        /// swapped into tmpByte before BitConverter reads it, which on a little-endian machine
        /// gives the big-endian value. Example: data[3]=0x00 and data[4]=0xFA give tmpByte
        /// {0xFA,0x00}, which reads as 250 and shows as 25℃.
        /// </summary>
        public override void UpdateUI(Byte[] data)
        {
            // 입력 자료 검사
            if (data == null) return;
            // A null or empty frame, or a missing controller, leaves the display as it is. Past
            // these checks there is no length check, so the frame must reach every index read
            // below.
            if (data.Length == 0) return;
            if (this.controller == null) return;

            // A two-byte scratch buffer, reused for the byte swap of each field.
            Byte[] tmpByte = new byte[2];
            Int16 parsedInt16;
            UInt16 parsedUInt16;

            ///////////////////////////////////////////////////////////////////////////////////////////
            // 브라인 온도 표시
            ///////////////////////////////////////////////////////////////////////////////////////////
            tmpByte[0] = data[4];
            tmpByte[1] = data[3];
            // The setup temperature is signed. The bytes 0xFF,0x9C read as -100 and show as -10℃.
            // The same string fills both the main panel and the setup panel.
            parsedInt16 = BitConverter.ToInt16(tmpByte, 0);
            double value = parsedInt16 * 0.1;
            // Uses the double's default ToString, so whole values drop the decimal: 250 shows as
            // "25℃", not "25.0℃".
            string cell_value = value.ToString() + "℃";
            this.UpdateTextBlock(txtSetupTemperMainPanel, cell_value);
            this.UpdateTextBlock(txtSetupTemper, cell_value);

            tmpByte[0] = data[6];
            tmpByte[1] = data[5];
            // The temperature deviation is also a signed word in tenths of a degree: 15 shows as
            // 1.5℃.
            parsedInt16 = BitConverter.ToInt16(tmpByte, 0);
            value = parsedInt16 * 0.1;
            cell_value = value.ToString() + "℃";
            this.UpdateTextBlock(txtSetupToleranceTemper, cell_value);

            tmpByte[0] = data[8];
            tmpByte[1] = data[7];
            // Defrost cycle in hours. A value of 0 shows the "unused" text instead of a number; 6
            // shows as 6 followed by the hours label.
            parsedUInt16 = BitConverter.ToUInt16(tmpByte, 0);
            if (parsedUInt16 == 0) cell_value = Res2Str("unused");
            else cell_value = string.Format("{0}{1}", parsedUInt16, Res2Str("hours"));

            this.UpdateTextBlock(txtSetupDefrostCycle, cell_value);

            tmpByte[0] = data[10];
            tmpByte[1] = data[9];
            // Defrost time in whole minutes, shown as the raw word followed by the minute label.
            parsedUInt16 = BitConverter.ToUInt16(tmpByte, 0);
            cell_value = parsedUInt16.ToString() + Res2Str("minute");

            this.UpdateTextBlock(txtSetupDefrostTime, cell_value);

            tmpByte[0] = data[12];
            tmpByte[1] = data[11];
            // The sensor deviation comes from the low byte alone, read as a signed byte. 0xFB is
            // -5 and shows as -0.5℃, so the value can span -12.8 to 12.7℃.
            sbyte sbParsedInt16 = (sbyte)data[12];
            value = sbParsedInt16 * 0.1;
            cell_value = value.ToString() + "℃";
            this.UpdateTextBlock(txtSetupSensorTolerance, cell_value);

            tmpByte[0] = data[14];
            tmpByte[1] = data[13];
            parsedUInt16 = BitConverter.ToUInt16(tmpByte, 0);
            value = parsedUInt16 * 0.1;
            cell_value = value.ToString() + "℃";
            cell_value = this.Res2Str("unused");
            this.UpdateTextBlock(txtSetupLowTemper, cell_value);

            tmpByte[0] = data[16];
            tmpByte[1] = data[15];
            parsedUInt16 = BitConverter.ToUInt16(tmpByte, 0);
            value = parsedUInt16 * 0.1;
            cell_value = value.ToString() + "℃";
            cell_value = this.Res2Str("unused");
            this.UpdateTextBlock(txtSetupHiTemper, cell_value);

            // The defrost start temperature at address 207 is read through CalAddress instead of
            // by indexing data directly. It is shown with exactly one decimal.
            parsedUInt16 = CalAddress.mGetConverterAddrToUInt16(data, 207);
            this.UpdateTextBlock(txtSetupHeating, string.Format("{0:F1}℃", parsedUInt16 * 0.1));

            tmpByte[0] = data[20];
            tmpByte[1] = data[19];
            parsedUInt16 = BitConverter.ToUInt16(tmpByte, 0);
            // Defrost end type: 0 is unused, 1 is natural, and any other value is heater. The keys
            // match the list offered in btnSetupDefrostType_Click.
            if (parsedUInt16 == 0) cell_value = Res2Str("unused");
            else if (parsedUInt16 == 1) cell_value = Res2Str("natural");
            else cell_value = Res2Str("heater");
            this.UpdateTextBlock(txtSetupDefrostType, cell_value);

            tmpByte[0] = data[22];
            tmpByte[1] = data[21];
            parsedUInt16 = BitConverter.ToUInt16(tmpByte, 0);
            // The defrost delay unit at address 209: 0 shows seconds, and any other value shows
            // minutes.
            if (parsedUInt16 == 0) cell_value = Res2Str("sec");
            else cell_value = Res2Str("minute");
            this.UpdateTextBlock(txtSetupDefrostDelayTimeSettingUnit, cell_value);

            tmpByte[0] = data[24];
            tmpByte[1] = data[23];
            parsedUInt16 = BitConverter.ToUInt16(tmpByte, 0);
            // recent_data[9] holds the unit chosen at address 209. The stored word stays in
            // seconds in both modes and is only divided for display.
            if (this.controller.recent_data[9] == 0)//제상 송풍 설정 단위, 0 : 초단위, 1 : 분단위
            {
                cell_value = parsedUInt16.ToString() + Res2Str("sec");

            }
            else
            {
                // Minute mode divides the stored seconds by 60 and drops the fraction: 150 shows
                // as 2 minutes, and 59 as 0 minutes.
                cell_value = Math.Truncate((double)parsedUInt16/60) .ToString() + Res2Str("minute");
            }
            this.UpdateTextBlock(txtetupAirBlowAfterDefrosting, cell_value);

            tmpByte[0] = data[26];
            tmpByte[1] = data[25];
            parsedUInt16 = BitConverter.ToUInt16(tmpByte, 0);
            // Cooling air-blow control: 0 is manual, and any other value is auto.
            if (parsedUInt16 == 0) cell_value = Res2Str("manual");
            else cell_value = Res2Str("auto");
            this.UpdateTextBlock(txtSetupAirBlowControl_Cooling, cell_value);

            tmpByte[0] = data[28];
            tmpByte[1] = data[27];
            // The pump-down word is signed. 0 means LP hold mode and shows "LP". Any other value,
            // negatives included, shows as seconds.
            parsedInt16 = BitConverter.ToInt16(tmpByte, 0);
            if (parsedInt16 == 0) //LP정치 모드 일때 값이 0
            {
                cell_value = "LP";
            }
            else
            {
                cell_value = parsedInt16.ToString() + Res2Str("sec");
            }
            this.UpdateTextBlock(txtSetupPumpDown, cell_value);

            tmpByte[0] = data[30];
            tmpByte[1] = data[29];
            parsedUInt16 = BitConverter.ToUInt16(tmpByte, 0);
            // The cooling delay after defrost follows the same unit switch as the air-blow delay,
            // so both change together when address 209 changes.
            if (this.controller.recent_data[9] == 0)//냉각 송풍 설정 단위, 0 : 초단위, 1 : 분단위
            {
                cell_value = parsedUInt16.ToString() + Res2Str("sec");

            }
            else
            {
                // As above, 3600 stored seconds show as 60 minutes.
                cell_value = Math.Truncate((double)parsedUInt16 / 60).ToString() + Res2Str("minute");
            }
            this.UpdateTextBlock(txtSetupCoolingDelayAfterDefrost, cell_value);

            ///////////////////////////////////////////////////////////////////////////////////////////
            // 2-1. 전원 표시 (BIT 0x0001)
            this.SetImagePowerButton(this.imgPower, data[34], 1);

            // 강제제상 버튼 (BIT 0x002)
            this.SetImageDefrostButton(this.imgForcedDefrost, data[34], 2);

            // 2-3. 시스템상태 - 강제제상
            this.SetLEDForSystem(data[34], 0x02, this.imgSystemDefrost);

            // 2-4. 시스템상태 - Sol
            this.SetLEDForSystem(data[34], 0x04, this.imgSystemSol);

            // 2-5. 시스템상태 - Comp
            this.SetLEDForSystem(data[34], 0x08, this.imgSystemComp);

            // 2-6. 시스템상태 - Fan
            this.SetLEDForSystem(data[34], 0x10, this.imgSystemFan);

            // 2-7. 시스템상태 - 자연제상히터
            this.SetLEDForSystem(data[34], 0x20, this.imgSystemDefrostHeater);

            // 2-8. 시스템상태 - 급랭모드
            this.SetLEDForSystem(data[34], 0x80, this.imgSystemFastMode);

            // 3-1. 경보상태 - 센서
            this.SetLEDForWarning(data[36], 0x01, this.imgWarnSensor);

            // 3-2. 경보상태 - 저온
            this.SetLEDForWarning(data[36], 0x10, this.imgWarnLowTemper);

            // 3-3. 경보상태 - 고온
            this.SetLEDForWarning(data[36], 0x20, this.imgWarnHiTemper);

            // 3-4. 경보상태 - Comp
            this.SetLEDForWarning(data[36], 0x40, this.imgWarnComp);

            // 3-5. 경보상태 - Fan
            this.SetLEDForWarning(data[36], 0x80, this.imgWarnFan);

            // 3-6. 경보상태 - LP
            this.SetLEDForWarning(data[35], 0x10, this.imgWarnLP);

            // 3-7. 경보상태 - LP
            this.SetLEDForWarning(data[35], 0x80, this.imgWarnLPUnstabled);


            ///////////////////////////////////////////////////////////////////////////////////////////
            // 냉동기  온도 표시
            ///////////////////////////////////////////////////////////////////////////////////////////
            tmpByte[0] = data[38];
            tmpByte[1] = data[37];
            // The current temperature is a signed word in tenths of a degree, like the setup
            // temperature.
            parsedInt16 = BitConverter.ToInt16(tmpByte, 0);
            value = parsedInt16 * 0.1;
            // Formatted with one fixed decimal, unlike the setup values above, so 250 shows as
            // "25.0℃" here.
            cell_value = string.Format("{0:F1}℃", value);
            this.UpdateTextBlock(txtCurTemperMainPanel, cell_value);

            // OK69c 애니매이션 부품별 셋업
            // OK69d 제상하고 있는 부품에 대한 셋업
            if ( 
                (data[34] & 0x02) > 0 ||
                (data[34] & 0x20) > 0 ||
                (data[34] & 0x80) > 0
                )
                this.UpdateAnimation(this.ani, "Defrost", true);
            else
                this.UpdateAnimation(this.ani, "Defrost", false);

            // OK69e SOL이 열려 있는 부품에 대한 셋업
            if ((data[34] & 0x04) > 0)
                this.UpdateAnimation(this.ani, "SolenoidValve", true);
            else
                this.UpdateAnimation(this.ani, "SolenoidValve", false);

            // OK69f 압축기가 동작중인 부품에 대한 셋업
            if ((data[34] & 0x08) > 0 )
            {
                // The compressor bit 0x08 animates the compressor and the condenser together. Both
                // are switched off together when the bit clears.
                this.UpdateAnimation(this.ani, "Compressor", true);
                this.UpdateAnimation(this.ani, "Condensor", true);
            }
            else
            {
                this.UpdateAnimation(this.ani, "Compressor", false);
                this.UpdateAnimation(this.ani, "Condensor", false);
            }

            // OK69h
            if ((data[34] & 0x10) > 0)
                this.UpdateAnimation(this.ani, "Evaporator", true);
            else
                this.UpdateAnimation(this.ani, "Evaporator", false);

            // OK69i
            if ((data[34] & 0x04) > 0 || (data[34] & 0x08) > 0)
                this.UpdateAnimation(this.ani, "Pipe", true);
            else
                this.UpdateAnimation(this.ani, "Pipe", false);

            // OK69j RemoteStop 플리커 on/off
            
            if (this.controller.ProtocolKey == "UCSS3301ARREMOTEV324001")
            {
                // For this key the remote-stop signal is bit 0x04 of data[44]. While it is clear
                // the text blinks; when it is set, the timer stops and the text is hidden.
                if ((data[44] & 0x04) == 0)
                {
                    if (this.tFlickerRemoteStop.IsEnabled == false)
                        this.tFlickerRemoteStop.IsEnabled = true;
                }
                else
                {
                    // Hiding the text after stopping the timer leaves it off, instead of in
                    // whatever state the last tick left it.
                    this.tFlickerRemoteStop.IsEnabled = false;
                    this.ShowControl(this.txtRemoteStop, false);
                }
            }
                   

            
            // INSTANCE OF EE21VS or ITGU coolers
            else if (this.controller.ProtocolKey == "UCSS3301LZALLENIXRMV200001") 
            {
                
                // This key uses bit 0x01 of data[44] instead. For all other keys UpdateUI never
                // starts the timer.
                if ((data[44] & 0x01) == 0)
                {
                    if (this.tFlickerRemoteStop.IsEnabled == false)
                        this.tFlickerRemoteStop.IsEnabled = true;
                }
                else
                {
                    this.tFlickerRemoteStop.IsEnabled = false;
                    this.ShowControl(this.txtRemoteStop, false);
                }
            }
            
            // Pump-down mode at address 221: 0 shows normal, and any other value shows continuity.
            parsedUInt16 = CalAddress.mGetConverterAddrToUInt16(data, 221);
            if (parsedUInt16 == 0) cell_value = Res2Str("normal");
            else cell_value = Res2Str("continuity");

            this.UpdateTextBlock(txtSetupPumpDown2, cell_value);

            // Start condition at address 223: 0 shows cycle, and 1 shows time.
            parsedUInt16 = CalAddress.mGetConverterAddrToUInt16(data, 223);
            if (parsedUInt16 == 0) cell_value = Res2Str("cycle");
            else if (parsedUInt16 == 1) cell_value = Res2Str("time");

            this.UpdateTextBlock(txtSetupStartCondition, cell_value);

            // The defrost step count at address 222, where 0 shows the "unused" text. The same
            // value is also passed to every schedule slot below.
            parsedUInt16 = CalAddress.mGetConverterAddrToUInt16(data, 222);

            if (parsedUInt16 == 0) cell_value = Res2Str("unused");
            else cell_value = string.Format("{0}{1}", parsedUInt16, Res2Str("step_2"));

            this.UpdateTextBlock(txtSetupDefrostStep, cell_value);

            int convAddrPos;
            // 제상 스케줄 설정창이 열려 있다면....
            if (this.defrostScheduleWnd != null)
            {
                // 제어기 어드레스가 낮은순서 기준으로 차트 설정
                convAddrPos = CalAddress.mGetConverterAddressPos(224);
                // Slots 1 to 10 come from addresses 224 to 233 in order. Each call passes the
                // field's two bytes in frame order together with the step count read above.
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[convAddrPos], data[convAddrPos + 1], parsedUInt16);
                convAddrPos = CalAddress.mGetConverterAddressPos(225);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[convAddrPos], data[convAddrPos + 1], parsedUInt16);
                convAddrPos = CalAddress.mGetConverterAddressPos(226);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[convAddrPos], data[convAddrPos + 1], parsedUInt16);
                convAddrPos = CalAddress.mGetConverterAddressPos(227);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[convAddrPos], data[convAddrPos + 1], parsedUInt16);
                convAddrPos = CalAddress.mGetConverterAddressPos(228);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[convAddrPos], data[convAddrPos + 1], parsedUInt16);
                convAddrPos = CalAddress.mGetConverterAddressPos(229);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[convAddrPos], data[convAddrPos + 1], parsedUInt16);
                convAddrPos = CalAddress.mGetConverterAddressPos(230);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[convAddrPos], data[convAddrPos + 1], parsedUInt16);
                convAddrPos = CalAddress.mGetConverterAddressPos(231);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[convAddrPos], data[convAddrPos + 1], parsedUInt16);
                convAddrPos = CalAddress.mGetConverterAddressPos(232);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[convAddrPos], data[convAddrPos + 1], parsedUInt16);
                convAddrPos = CalAddress.mGetConverterAddressPos(233);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(10, data[convAddrPos], data[convAddrPos + 1], parsedUInt16);
            }

            // The lower and upper temperature limits at addresses 234 and 235 are signed tenths of
            // a degree, so a stored -200 shows as -20.0℃.
            parsedInt16 = CalAddress.mGetConverterAddrToInt16(data, 234);
            this.UpdateTextBlock(txtSetupTempLowerLimit, string.Format("{0:F1}℃", parsedInt16 * 0.1));

            parsedInt16 = CalAddress.mGetConverterAddrToInt16(data, 235);
            this.UpdateTextBlock(txtSetupTempUpperLimit, string.Format("{0:F1}℃", parsedInt16 * 0.1));

            // OK21 실시간 그래프 그림
            this.UpdateRealtimeGraph(value);
        }


        private delegate void UpdateRealtimGraphDelegate(double value1);


        private void UpdateRealtimeGraph(double value1)
        {
            // The collection bound to the plotter is changed only through the plotter's
            // dispatcher. BeginInvoke queues the call and returns at once, without waiting for the
            // sample to be added.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }


        // OK36 실시간 그래프 그림
        private void UpdateRealtimeGraphCall(double value1)
        {
            // The timestamp is taken when the queued call runs, not when the frame arrived.
            DateTime now = DateTime.Now;

            // OK36a 그래프 폭보다 오래된 실시간 자료 제거 후 새로운 실시간 자료 입력
            try
            {
                // Samples are appended in time order, so the oldest is at index 0. The loop drops
                // entries from the front until it meets one inside the window. With a
                // RealtimeGraphWidth of 10, the window is 600 seconds.
                while (this.rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastOne = this.rtgraph_col1[0];

                    if ((DateTime.Now - lastOne.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        this.rtgraph_col1.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }


                if (this.rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastOne = this.rtgraph_col1[this.rtgraph_col1.Count - 1];
                    // A sample whose time is not later than the last one is discarded, so the
                    // series keeps strictly increasing X values.
                    if (now <= lastOne.Date)
                        return;
                }
                this.rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });


            }
            catch (Exception ex)
            {
                // On failure the message and stack trace are logged and the sample is lost. The
                // exception does not propagate to the dispatcher.
                Util.Logging.PrintLog("DV_GARTEVEX3301LINVERTERLG_COOLMAX_V100::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #region UI Initialize, Setup

        // OK12 필드 제어 버튼 인터페이스
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Writes the setup temperature to address 200, limited to -45 to 45℃. The 10.0 factor
            // matches the tenths-of-a-degree encoding that UpdateUI reads back.
            this.SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃",
                200, 10.0, string.Format("{0}:-45~45{1}", Res2Str("range"), "℃"), -45, 45);
        }

        // OK12 필드 제어 버튼 인터페이스
        private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
        {
            // Writes the temperature deviation to address 201, limited to 0.1 to 5.0℃, using the
            // same tenths factor.
            this.SetupControllerValue(Res2Str("temper_dev"), this.txtSetupToleranceTemper.Text, "℃",
                201, 10.0, string.Format("{0}:0.1~5.0{1}", Res2Str("range"), "℃"), 0.1, 5);
        }

        // OK13 필드 제어 버튼 인터페이스
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Writes the defrost cycle to address 202, from 1 to 24 hours with factor 1. Note that
            // UpdateUI shows a stored 0 as unused, but this editor's range starts at 1.
            this.SetupControllerValue(Res2Str("defrost_cycle"), this.txtSetupDefrostCycle.Text, Res2Str("hours"),
                202, 1.0, string.Format("{0}:1~24{1}", Res2Str("range"), Res2Str("hours")), 1, 24);
        }

        // OK14 필드 제어 버튼 인터페이스
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            // Writes the defrost time to address 203, from 1 to 59 minutes with factor 1.
            this.SetupControllerValue(Res2Str("defrost_time"), this.txtSetupDefrostTime.Text, Res2Str("minute"),
                203, 1.0, string.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("minute")), 1, 59);
        }

        // OK15 필드 제어 버튼 인터페이스
        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The sensor deviation goes through ParameterSetupControllerValue instead of
            // SetupControllerValue. It writes address 204 with a range of -5 to 5℃ and the tenths
            // factor.
            this.ParameterSetupControllerValue(Res2Str("sensor_dev"), this.txtSetupSensorTolerance.Text, "℃",
                204, 10.0, string.Format("{0}:-5~5{1}", Res2Str("range"), "℃"), -5, 5);
        }

        // OK16 필드 제어 버튼 인터페이스
        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // Writes the low-temperature alarm to address 205, from 0.5 to 30℃. The extra
            // arguments pass true, 4.0 with the "unused" label, and whether recent_data[5]
            // currently equals 4.
            this.SetupControllerValue_SingleMatchedValue(  Res2Str("set_low_temper"), this.txtSetupLowTemper.Text, "℃",
                 205, 10.0, string.Format("{0}:0.5~30.0{1}", Res2Str("range"), "℃"), 0.5, 30,
                true, 4.0, Res2Str("unused"),
                this.controller.recent_data[5] == 4
                );
        }

        // OK17 필드 제어 버튼 인터페이스
        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            // Same form as the low-temperature alarm, for address 206, checking recent_data[6]
            // against 4.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), this.txtSetupHiTemper.Text, "℃",
                206, 10.0, string.Format("{0}:0.5~30.0{1}", Res2Str("range"), "℃"), 0.5, 30,
                true, 4.0, Res2Str("unused"),
                this.controller.recent_data[6] == 4
                );
        }

        // OK17aa 제상개시온도
        private void btnSetupheating_Click(object sender, RoutedEventArgs e)
        {
            // Writes the defrost start temperature to address 207, from 0.5 to 25℃, checking
            // recent_data[7] against 4.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("heating_set"), this.txtSetupHeating.Text, "℃",
                207, 10.0, string.Format("{0}:0.5~25.0{1}", Res2Str("range"), "℃"), 0.5, 25,
                true, 4.0, Res2Str("unused"),
                this.controller.recent_data[7] == 4
                );
        }

        // OK17a 제상종료방식
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("natural"));
            items.Add(2, Res2Str("heater"));

            // Preselects from recent_data[8]. In every list editor here the recent_data index is
            // the address minus 200: 208→8, 209→9, 211→11, 221→21 and 223→23.
            this.SetupControllerListValue(Res2Str("defrost_type"), this.controller.recent_data[8], 208, true, items);
        }

        // OK17a 제상시간설정단위
        private void btnSetupDefrostDelayTimeSettingUnit_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sec"));
            items.Add(1, Res2Str("minute"));

            // Changing this unit at address 209 changes how UpdateUI shows addresses 210 and 213,
            // and which range their editors open with.
            this.SetupControllerListValue(Res2Str("defrost_delay_time_setting_unit"), this.controller.recent_data[9], 209, true, items);
        }

        // OK17 필드 제어 버튼 인터페이스 OK17a
        private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            string param2;
            double doubleValue;

            // Seconds mode opens 1 to 21600 with factor 1, and minutes mode opens 1 to 360 with
            // factor 60.0. Both cover the same stored range: 360 minutes × 60 = 21600 seconds.
            if (this.controller.recent_data[9] == 0)
            {
                param2 = Res2Str("sec");
                doubleValue = 1.0;
                this.SetupControllerValue(Res2Str("airblow_delay_after_defrost"), this.txtetupAirBlowAfterDefrosting.Text, param2,
                210, doubleValue, string.Format("{0}:1~21600{1}", Res2Str("range"), param2), 1, 21600);
            }
            else
            {
                param2 = Res2Str("minute");
                doubleValue = 60.0;
                this.SetupControllerValue(Res2Str("airblow_delay_after_defrost"), this.txtetupAirBlowAfterDefrosting.Text, param2,
                210, doubleValue, string.Format("{0}:1~360{1}", Res2Str("range"), param2), 1, 360);
            }

        }

        // OK17b 제상 후 냉각 지연 시간
        private void btnSetupStartCoolingDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            string param2;
            double doubleValue;

            // Address 213 uses the same unit switch and ranges as address 210, so 5 minutes and
            // 300 seconds describe the same stored value.
            if (this.controller.recent_data[9] == 0)
            {
                param2 = Res2Str("sec");
                doubleValue = 1.0;
                this.SetupControllerValue(Res2Str("cooling_delay_after_defrost"), this.txtSetupCoolingDelayAfterDefrost.Text, param2,
                213, doubleValue, string.Format("{0}:1~21600{1}", Res2Str("range"), param2), 1, 21600);
            }
            else
            {
                param2 = Res2Str("minute");
                doubleValue = 60.0;
                this.SetupControllerValue(Res2Str("cooling_delay_after_defrost"), this.txtSetupCoolingDelayAfterDefrost.Text, param2,
                213, doubleValue, string.Format("{0}:1~360{1}", Res2Str("range"), param2), 1, 360);
            }

        }

        // OK17b 냉동시 송풍제어
        private void btnSetupAirBlowControl_Cooling_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            // Writes address 211, preselected from recent_data[11]. The title is a literal string
            // rather than a Res2Str resource.
            this.SetupControllerListValue("냉동시 송풍제어", this.controller.recent_data[11], 211, true, items);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Writes pump-down to address 212, from 1 to 250 seconds. The 0.0 value with the "LP"
            // label and the recent_data[12]==0 check go with the LP mode that UpdateUI shows for a
            // stored 0.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), this.txtSetupPumpDown.Text, Res2Str("sec"),
            212, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
            true, 0.0, "LP", this.controller.recent_data[12] == 0
            );
        }

        // OK18 ON/OFF 버튼 인터페이스
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Without a controller, no write is attempted and an error message box is shown
            // instead.
            if (this.controller == null)
            {
                // OK90
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Power and forced defrost both write address 215, starting from its current value in
            // recent_data[15]. Power passes mask 1 and defrost passes 0x02, matching bits 0x01 and
            // 0x02 of data[34] read in UpdateUI.
            this.SetupChangePowerValue(215, (ushort)this.controller.recent_data[15], 1);

        }

        // OK19 강제제상 버튼 인터페이스
        private void imgForcedDefrost_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                // OK93
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Uses the same address and stored value as the power button; only the mask 0x02 and
            // the defrost-specific setter differ.
            this.SetupChangeDefrostValue(215, (ushort)this.controller.recent_data[15], 0x02);
        }


        private void btnSetupPumpDown2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("normal"));
            items.Add(1, Res2Str("continuity"));

            // Passes the sender instead of a title string. It writes address 221, preselected from
            // recent_data[21], with the same normal and continuity keys that UpdateUI decodes.
            this.SetupControllerListValue(sender, this.controller.recent_data[21], 221, true, items);
        }

        // OK50 초기 UI 설정
        public override void InitializeUI()
        {
            // 팬 동작
            this.RunAnimation(this.ani, false);

            // 상태표시
            this.SetImagePowerButton(this.imgPower, 0, 0);

            // Each LED is set with value 0 and mask 0. The warning LEDs are also reset through
            // SetLEDForSystem rather than SetLEDForWarning.
            this.SetLEDForSystem(0, 0, this.imgSystemDefrost);
            this.SetLEDForSystem(0, 0, this.imgSystemSol);
            this.SetLEDForSystem(0, 0, this.imgSystemComp);
            this.SetLEDForSystem(0, 0, this.imgSystemFan);

            this.SetLEDForSystem(0, 0, this.imgSystemDefrostHeater);
            this.SetLEDForSystem(0, 0, this.imgSystemFastMode);

            this.SetLEDForSystem(0, 0, this.imgWarnSensor);
            this.SetLEDForSystem(0, 0, this.imgWarnLowTemper);
            this.SetLEDForSystem(0, 0, this.imgWarnHiTemper);
            this.SetLEDForSystem(0, 0, this.imgWarnComp);
            this.SetLEDForSystem(0, 0, this.imgWarnFan);
            this.SetLEDForSystem(0, 0, this.imgWarnLP);
            this.SetLEDForSystem(0, 0, this.imgWarnLPUnstabled);

            // Text blocks are emptied, so no reading appears until the next UpdateUI call fills
            // them.
            this.UpdateTextBlock(txtSetupTemperMainPanel, "");
            this.UpdateTextBlock(txtCurTemperMainPanel, "");
            this.UpdateTextBlock(txtSetupTemper, "");
            this.UpdateTextBlock(txtSetupToleranceTemper, "");
            this.UpdateTextBlock(txtSetupDefrostCycle, "");
            this.UpdateTextBlock(txtSetupDefrostTime, "");
            
            this.UpdateTextBlock(txtSetupSensorTolerance, "");
            this.UpdateTextBlock(txtSetupLowTemper, "");
            this.UpdateTextBlock(txtSetupHiTemper, "");
            this.UpdateTextBlock(txtSetupDefrostType, "");
            this.UpdateTextBlock(txtetupAirBlowAfterDefrosting, "");
            this.UpdateTextBlock(txtSetupAirBlowControl_Cooling, "");
            this.UpdateTextBlock(txtSetupPumpDown, "");
        }
        #endregion

        // 제상시간 변경
        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 Address = 0;
            Byte BD_ID = 0;
            Byte EQP_NO = 0;
            Byte DEFROST_NUM = 0;
            Byte DEFROST_HOUR = 0; // 제상 시작 시간
            Byte DEFROST_MINUTE = 0; // 제상 시작 시간

            // Buffer layout from the schedule chart: bytes 0–1 are an address read in machine byte
            // order, 2 is the board id, 3 the equipment number, 4 the slot number, 5 the hour and
            // 6 the minute.
            Address = BitConverter.ToUInt16(buffer, 0);
            BD_ID = buffer[2];
            EQP_NO = buffer[3];
            DEFROST_NUM = buffer[4];
            DEFROST_HOUR = buffer[5];
            DEFROST_MINUTE = buffer[6];

            // Only the slot, hour and minute change what is written. The address, board and
            // equipment values are passed through as parameters.
            this.SetDefrostTimeForDWController(Address, BD_ID, EQP_NO, DEFROST_NUM, DEFROST_HOUR, DEFROST_MINUTE);
        }

        // DW Controll 스케줄에서 제상시간 제어
        public void SetDefrostTimeForDWController(UInt16 converter_id, Byte controller_id, Byte eqpNo, Byte count, Byte hour, Byte minute)
        {
            try
            {
                if (this.controller != null)
                {
                    // 컨버터 어드레스 설정
                    UInt16 convAddress = 0;
                    // Slot numbers 1 to 10 map to addresses 224 to 233, the same addresses
                    // UpdateUI reads to fill the schedule chart.
                    switch (count)
                    {
                        case 1: convAddress = 224; break;
                        case 2: convAddress = 225; break;
                        case 3: convAddress = 226; break;
                        case 4: convAddress = 227; break;
                        case 5: convAddress = 228; break;
                        case 6: convAddress = 229; break;
                        case 7: convAddress = 230; break;
                        case 8: convAddress = 231; break;
                        case 9: convAddress = 232; break;
                        case 10: convAddress = 233; break;
                    }

                    // 캐스팅
                    byte[] bytes = new byte[2];
                    // The hour becomes the high byte and the minute the low byte. On a
                    // little-endian machine, 06:30 packs to 6 × 256 + 30 = 1566.
                    bytes[1] = hour;
                    bytes[0] = minute;
                    UInt16 parsedValue = BitConverter.ToUInt16(bytes, 0);

                    // 메시지 셋팅
                    string msg_range = string.Format(Res2Str("defrost_time_range_format"), count, hour, minute);
                    // The packed word is sent as a double along with the target address and the
                    // message.
                    this.SetValueForController(convAddress, (double)parsedValue, msg_range);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged with its stack trace and not rethrown, so the schedule
                // chart sees no failure.
                Util.Logging.PrintLog("DV_UC1SycleAverageControl::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }



        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            // Creates a new window on each click. Its chart is set for ten schedule slots,
            // equipment 0, and this controller's converter id, controller id and name.
            this.defrostScheduleWnd = new SetupWindows.ScheduleChartWnd();
            this.defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            this.defrostScheduleWnd.scheduleChart.eqpNo = 0;
            this.defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
            this.defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;
            this.defrostScheduleWnd.scheduleChart.SetControllerName(this.controller.Name);
            this.defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;

            // 스케줄 차트에서 제상시간 설정 이벤트 핸들러 셋업
            this.defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler +=
                new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);

            // ShowDialog returns only when the window closes. Until then defrostScheduleWnd is
            // non-null, and UpdateUI pushes slot times into its chart.
            this.defrostScheduleWnd.ShowDialog();

            // Clearing the field stops UpdateUI from writing to the closed window's chart.
            this.defrostScheduleWnd = null;
        }

        private void btnSetupDefrostStep_Click(object sender, RoutedEventArgs e)
        {
            string param2 = Res2Str("step_2");
            string msg_range = string.Format("{0}:1~10{1}", Res2Str("range"), param2);

            // Writes the defrost step count to address 222, from 1 to 10 steps. The false and 0.0
            // arguments, with the recent_data[22]==0 check, go with the "unused" text that
            // UpdateUI shows for 0.
            this.SetupControllerValue_SingleMatchedValue(sender, param2,
                222, 1, msg_range, 1, 10,
                false, 0.0, Res2Str("unused"),
                this.controller.recent_data[22] == 0
                );

        }

        private void btnSetupStartCondition_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("time"));

            // Writes the start condition to address 223, preselected from recent_data[23]. It
            // passes false where the other list editors pass true.
            this.SetupControllerListValue(sender, this.controller.recent_data[23], 223, false, items);
        }
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            if (this.controller.recent_data == null)
                return;

            Int16 parsedInt16 = 0;

            // The current lower limit is read from byte_recent_data at address 234 to set this
            // editor's minimum.
            parsedInt16 = CalAddress.mGetConverterAddrToInt16(this.controller.byte_recent_data, 234);

            double lowerTemperLimit = parsedInt16 * 0.1;
            
            // The upper limit's range starts at the current lower limit. A stored -200 at address
            // 234 gives a range of -20.0 to 45.0℃, with the tenths factor 10.
            this.ParameterSetupControllerValue(Res2Str("temper_max"), this.txtSetupTempUpperLimit.Text, "℃",
                235, 10,
                string.Format("{0}:{1:F1}~45.0℃", Res2Str("range"), lowerTemperLimit), lowerTemperLimit, 45.0);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            if (this.controller.recent_data == null)
                return;

            Int16 parsedInt16 = 0;

            // The current upper limit is read from byte_recent_data at address 235 to set this
            // editor's maximum.
            parsedInt16 = CalAddress.mGetConverterAddrToInt16(this.controller.byte_recent_data, 235);

            double upperTemperLimit = parsedInt16 * 0.1;

            // The lower limit's range ends at the current upper limit. A stored 50 at address 235
            // gives a range of -45.0 to 5.0℃.
            this.ParameterSetupControllerValue(Res2Str("temper_min"), this.txtSetupTempLowerLimit.Text, "℃",
                234, 10,
                string.Format("{0}:-45.0~{1:F1}℃", Res2Str("range"), upperTemperLimit), -45.0, upperTemperLimit);
        }



    }
}
