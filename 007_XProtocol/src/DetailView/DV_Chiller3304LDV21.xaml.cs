/*
 * Shows one chiller controller's detail view: UpdateUI decodes a raw register frame into setpoint
 * text, status images, animations and two temperature readings, then queues those readings onto a
 * rolling real-time chart. Registers 200 to 212 hold setpoints, 213 run-state bits, 214 alarm
 * bits, 215 and 216 current temperatures, and 217 input bits. Click handlers open editors for the
 * same registers, passing each a scale, a range note and limits, and the two image handlers change
 * bits of register 213. InitializeUI blanks every field and image. The chart keeps two parallel
 * collections that share timestamps and are trimmed to a time window set in XProtocolManager.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Chiller3304LDV21.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_Chiller3304LDV21 : BaseDetailView
    {
        /// <summary>
        /// The parameterless constructor does not assign controller, so the mouse handlers below
        /// check it for null before using it.
        /// </summary>
        public DV_Chiller3304LDV21()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller before Init so the view is bound to it, and shows the given name
        /// in the header text block.
        /// </summary>
        public DV_Chiller3304LDV21(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// Chart points for the operating temperature (register 215) and, in rtgraph_col2, the room
        /// temperature (register 216); both get one point per accepted frame with the same
        /// timestamp.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Builds the two chart lines, orange for the first collection and pink for the second,
        /// each 2 pixels wide, and moves the legend to the right.
        /// </summary>
        private void Init()
        {
            
            Color[] line_colors = { Color.FromRgb(0xFF, 0xA1, 0x00), Color.FromRgb(0xFF, 0x00, 0xA1) };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), line_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), line_colors[1], 2, "실온온도");
            this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// X comes from each item's Date through dateAxis.ConvertToDouble, so points sit on the
        /// plotter's time axis; Y is the item's Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var graphDataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            graphDataSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            graphDataSource.SetYMapping(ci => ci.Rate);
            return graphDataSource;
        }

        /// <summary>
        /// Matches UpdateRealtimeGraphCall so it can be queued through Dispatcher.BeginInvoke.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        public override void UpdateUI(byte[] data)
        {
            // Empty or missing frames leave every control showing its previous value.
            if (data == null) return;
            if (data.Length == 0) return;

            double curTemperValue, curRoomTemperValue;
            int value; 
            
            #region 설정 파라메터 값 업데이트
            // 기기 지번
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            // Register 200 is shown as a plain integer followed by 번.
            UpdateTextBlock(txtSetupEquipment, string.Format("{0}번", value));

            // 설정온도(운전온도)
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            // Temperature registers are read as signed 16-bit values in tenths of a degree, e.g.
            // raw 125 shows "12.5℃" and raw -50 shows "-5.0℃".
            UpdateTextBlock(txtSetupTempChiller, string.Format("{0:F1}℃", value * 0.1));

            // 실내온도(실온온도)
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 202);
            UpdateTextBlock(txtRoomtemper, string.Format("{0:F1}℃", value * 0.1));
            
            // 온도올림폭(여유온도)
            value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 203);
            UpdateTextBlock(txtDevtemp, string.Format("{0:F1}℃", value * 0.1));

            // 온도센서설정(과압보호온도)
            value = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 204);
            UpdateTextBlock(txtSettempsensor, string.Format("{0:F1}℃", value * 0.1));

            // 고온온도(증기압보호온도)
            value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 205);
            // A raw 0 shows the "사용안함" text instead of 0.0℃; btnHightemp_Click offers the same 0
            // choice with the "unused" label.
            if (value == 0)
            {
                UpdateTextBlock(txtHightemp, "사용안함");
            }
            else
                UpdateTextBlock(txtHightemp, string.Format("{0:F1}℃", value * 0.1));

            // 난방설정온도(히팅온도)
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 206);
            UpdateTextBlock(txtHeatset, string.Format("{0:F1}℃", value * 0.1)); //히팅온도

            // 전자집냉기싸이클(펌프다운)
            value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 207);
            // The three time registers 207 to 209 are whole seconds with no scaling, shown with
            // the localized "sec" suffix.
            UpdateTextBlock(txtPumpDown, string.Format("{0}{1}", value, Res2Str("sec"))); //펌프다운

            // 전자집냉시간(리런시간)
            value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 208);
            UpdateTextBlock(txtReRun, string.Format("{0}{1}", value, Res2Str("sec"))); //리런시간

            // 강제냉각시간(냉각시간)
            value = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 209);
            UpdateTextBlock(txtCoolingDelay, string.Format("{0}{1}", value, Res2Str("sec"))); //냉각시간

            // 압축기 경보 지연 시간
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            // Codes 2 to 13 map to fixed delay labels; any other code matches no case and leaves
            // the previous text in place. The table must stay in step with the list in
            // btnCompAlarmDelay_Click.
            switch (value)
            {
                case 2:
                    UpdateTextBlock(txtCompAlarmDelay, "30초");
                    break;
                case 3:
                    UpdateTextBlock(txtCompAlarmDelay, "40초");
                    break;
                case 4:
                    UpdateTextBlock(txtCompAlarmDelay, "50초");
                    break;
                case 5:
                    UpdateTextBlock(txtCompAlarmDelay, "60초");
                    break;
                case 6:
                    UpdateTextBlock(txtCompAlarmDelay, "90초");
                    break;
                case 7:
                    UpdateTextBlock(txtCompAlarmDelay, "120초");
                    break;
                case 8:
                    UpdateTextBlock(txtCompAlarmDelay, "150초");
                    break;
                case 9:
                    UpdateTextBlock(txtCompAlarmDelay, "180초");
                    break;
                case 10:
                    UpdateTextBlock(txtCompAlarmDelay, "210초");
                    break;
                case 11:
                    UpdateTextBlock(txtCompAlarmDelay, "240초");
                    break;
                case 12:
                    UpdateTextBlock(txtCompAlarmDelay, "270초");
                    break;
                case 13:
                    UpdateTextBlock(txtCompAlarmDelay, "300초");
                    break;
            }

            // 실내온도 센서 보정
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
            UpdateTextBlock(txtRoomtemperSensorCorrection, string.Format("{0:F1}℃", value * 0.1));
            #endregion

            #region 구동상태
            // The run-state flags are tested in the byte at index + 1 of register 213's position,
            // and the same byte drives the power and defrost images, the system LEDs and the
            // animations.
            int index = Util.CalAddress.mGetConverterAddressPos(213);

            // 전원
            SetImagePowerButton(imgPower, data[index + 1], 1);

            // 제상/강제냉각/강제반전
            SetImageDefrostButton(imgDefrost, data[index + 1], 2);

            // 냉각수펌프, 압축기, 전자집냉, 히터
            SetLEDForSystem(data[index + 1], 0x4, imgSystemPump);
            SetLEDForSystem(data[index + 1], 0x8, imgSystemComp);
            SetLEDForSystem(data[index + 1], 0x10, imgSystemSol);
            SetLEDForSystem(data[index + 1], 0x20, imgSystemHeater);

            // 아이콘 애니메이션
            if ((data[index + 1] & 0x4) > 0) UpdateAnimation(ani, "CirculatingPump", true);
            else UpdateAnimation(ani, "CirculatingPump", false);

            if ((data[index + 1] & 0x8) > 0) UpdateAnimation(ani, "Compressor", true);
            else UpdateAnimation(ani, "Compressor", false);

            if ((data[index + 1] & 0x10) > 0) UpdateAnimation(ani, "SolenoidValve", true);
            else UpdateAnimation(ani, "SolenoidValve", false);

            // The cooling-water pipe shares bit 0x4 with the circulating pump, so both animate
            // together.
            if ((data[index + 1] & 0x4) > 0) UpdateAnimation(ani, "CoolingWaterPipe", true);
            else UpdateAnimation(ani, "CoolingWaterPipe", false);

            // The refrigerant pipe shares bit 0x8 with the compressor, so both animate together.
            if ((data[index + 1] & 0x8) > 0) UpdateAnimation(ani, "RefrigerantPipe", true);
            else UpdateAnimation(ani, "RefrigerantPipe", false);

            if ((data[index + 1] & 0x20) > 0) UpdateAnimation(ani, "Heater", true);
            else UpdateAnimation(ani, "Heater", false);
            #endregion

            #region 경보상태
            // Register 214 carries seven alarm flags in bits 0x1 through 0x40 of the byte at index
            // + 1.
            index = Util.CalAddress.mGetConverterAddressPos(214);

            // 냉각수펌프 경보, 압축기 경보, 냉각수흐름 경보, 센서 1 경보, 센서 2 경보, 고온경보, 강제반전경보
            SetLEDForWarning(data[index + 1], 0x1, imgWarnPump);
            SetLEDForWarning(data[index + 1], 0x2, imgWarnComp);
            SetLEDForWarning(data[index + 1], 0x4, imgWarnWaterFlow);
            SetLEDForWarning(data[index + 1], 0x8, imgWarnSensor1);
            SetLEDForWarning(data[index + 1], 0x10, imgWarnSensor2);
            SetLEDForWarning(data[index + 1], 0x20, imgHighTemp);
            SetLEDForWarning(data[index + 1], 0x40, imgReverseimage);
            #endregion

            #region 온도치 
            // 운전온도

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
            // Kept in a double as well as shown, so the same scaled value feeds the chart at the
            // end.
            curTemperValue = value * 0.1;
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", curTemperValue));

            // 실내온도
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
            curRoomTemperValue = value * 0.1;
            UpdateTextBlock(curRoomTemper, string.Format("{0:F1}℃", curRoomTemperValue));
            #endregion

            #region 입력상태
            // Register 217 carries four input flags in bits 0x1 through 0x8 of the byte at index +
            // 1.
            index = Util.CalAddress.mGetConverterAddressPos(217);
            // 냉각수신호, 압축기신호, 펌프신호, 강제반전신호
            SetLEDForSystem(data[index + 1], 0x1, imgInputWaterFlow);
            SetLEDForSystem(data[index + 1], 0x2, imgInputComp);
            SetLEDForSystem(data[index + 1], 0x4, imgInputPump);
            SetLEDForSystem(data[index + 1], 0x8, imgInputReverseimage);
            #endregion

            // Runs after every text and image update; the chart work itself is queued for later on
            // the plotter's dispatcher.
            UpdateRealtimeGraph(curTemperValue, curRoomTemperValue);
        }

        private void UpdateRealtimeGraph(double value1, double value2)
        {
            // BeginInvoke queues the call on the plotter's dispatcher thread and returns at once,
            // so the chart collections are changed only on that thread, as WPF requires for
            // collections bound to controls.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new Object[] { value1, value2 });
        }

        /// <summary>
        /// Drops points from the front while the oldest one is older than the window. This relies
        /// on items being in time order, which UpdateRealtimeGraphCall keeps by only appending
        /// newer timestamps.
        /// </summary>
        private void RemoveExpiredDataInChart(ObservableCollection<RealtimeGraphItem> col)
        {
            while (true)
            {
                if (col.Count > 0)
                {
                    RealtimeGraphItem item = col[0];
                    // RealtimeGraphWidth is in minutes, so a width of 5 keeps the last 300 seconds
                    // of points.
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        col.RemoveAt(0);
                    else
                        break;
                }
                else break;
            }
        }

        /// <summary>
        /// Reads the clock once so both collections get the same timestamp and are trimmed the same
        /// way, which keeps them equal in length.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime curTime = DateTime.Now;
            try
            {
                RemoveExpiredDataInChart(rtgraph_col1);
                RemoveExpiredDataInChart(rtgraph_col2);

                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Only the first collection's last point is checked; if the clock has not
                    // moved past it, both adds are skipped, so timestamps stay strictly increasing
                    // and the two lines keep matching points.
                    if (curTime <= rgi.Date) return;                    
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = curTime, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = curTime, Rate = value2 });
            }
            catch (Exception e)
            {
                // Errors are logged with message and stack trace and not rethrown; that point is
                // lost but later updates still run.
                Util.Logging.PrintLog("DV_Chiller3304LDV21::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        private void btnSetupEquipment_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0} : 1~240번", Res2Str("range"));
            // Register 200 is written unscaled with limits 1 to 240, the same range as the note.
            SetupControllerValue(sender, "℃", (ushort)200, 1.0, note, 1.0, 240.0);
        }

        private void btnSetupTempChiller_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0} : -30.0~70.0℃", Res2Str("range"));
            // The scale is 10.0, and the limits are given in ℃ like the note. For example, an
            // entry of 12.5 is written as 125.
            SetupControllerValue(sender, "℃", (ushort)201, 10.0, note, -30.0, 70.0);
            
        }

        private void btnRoomtemper_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0} : -15.0~15.0℃", Res2Str("range"));
            // Same 10.0 scale as the other temperature editors, limited to -15.0 to 15.0.
            SetupControllerValue(sender, "℃", (ushort)202, 10.0, note, -15.0, 15.0);
        }

        private void btnDevtemp_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0} : 0.3~9.9℃", Res2Str("range"));
            // The limits 0.3..9.9 match the 0.3~9.9℃ range in the note.
            SetupControllerValue(sender, "℃", (ushort)203, 10.0, note, 0.3, 9.9);
        }

        private void btnSettempsensor_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0} : -10.0~10.0℃", Res2Str("range"));
            // Writes register 204 scaled by 10.0 within -10.0 to 10.0.
            SetupControllerValue(sender, "℃", (ushort)204, 10.0, note, -10.0, 10.0);
        }

        private void btnHightemp_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0} : 0.1~50.0℃", Res2Str("range"));
            // The lower limit is 0.0 while the note starts at 0.1; the extra arguments offer 0.0
            // as a single matched choice labelled "unused", and whether it is preselected comes
            // from recent_data[5], read alongside register 205 the same way index 10 goes with 210
            // and 13 with 213.
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)205, 10.0, note, 0.0, 50.0, true, 0.0, Res2Str("unused"), (controller.recent_data[5] == 0));
        }

        private void btnHeatset_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0} : -30.0~70.0℃", Res2Str("range"));
            // Register 206 takes the same -30.0 to 70.0 range and 10.0 scale as register 201.
            SetupControllerValue(sender, "℃", (ushort)206, 10.0, note, -30.0, 70.0);
        }

        private void btnPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0} : 0~240{1}", Res2Str("range"), Res2Str("sec"));
            // The time parameters 207 to 209 use ParameterSetupControllerValue with scale 1.0 and
            // limits 0 to 240 seconds.
            ParameterSetupControllerValue(sender, Res2Str("sec"), (ushort)207, 1.0, note, 0.0, 240.0);
        }

        private void btnReRun_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0} : 0~240{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), (ushort)208, 1.0, note, 0.0, 240.0);

        }

        private void btnCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0} : 0~240{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(sender, Res2Str("sec"), (ushort)209, 1.0, note, 0.0, 240.0);

        }

        private void btnCompAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            // Codes 2 to 13 and their labels mirror the switch in UpdateUI, so an edited code
            // displays the same text when read back; the current code comes from recent_data[10].
            ListValueItems items = new ListValueItems();
            items.Add(2, "30초");
            items.Add(3, "40초");
            items.Add(4, "50초");
            items.Add(5, "60초");
            items.Add(6, "90초");
            items.Add(7, "120초");
            items.Add(8, "150초");
            items.Add(9, "180초");
            items.Add(10, "210초");
            items.Add(11, "240초");
            items.Add(12, "270초");
            items.Add(13, "300초");
            SetupControllerListValue(sender, controller.recent_data[10], (ushort)210, true, items);
        }

        private void btnRoomtemperCorrenction_Click(object sender, RoutedEventArgs e)
        {
            string note = string.Format("{0} : -10.0~10.0℃", Res2Str("range"));
            // Register 212 is the room sensor correction, edited in tenths within -10.0 to 10.0.
            SetupControllerValue(sender, "℃", (ushort)212, 10.0, note, -10.0, 10.0);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Passes register 213, its last value from recent_data[13] and 1, the same number
            // UpdateUI gives SetImagePowerButton for that register.
            SetupChangePowerValue((ushort)213, (ushort)controller.recent_data[13], (ushort)1);
        }

        private void imgFreezing_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Same register and current value as the power toggle, but with 2, the number UpdateUI
            // passes to SetImageDefrostButton.
            SetupChangeFreezingprevention((ushort)213, (ushort)controller.recent_data[13], 2);
        }

        /// <summary>
        /// Stops the animation and passes zero data and a zero mask to every image and button that
        /// UpdateUI drives with live bits, then empties every reading and setpoint text block so
        /// nothing from an earlier frame remains.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgDefrost, 0, 0);

            SetLEDForSystem(0, 0, imgSystemPump);
            SetLEDForSystem(0, 0, imgSystemComp);
            SetLEDForSystem(0, 0, imgSystemSol);
            SetLEDForSystem(0, 0, imgSystemHeater);

            SetLEDForSystem(0, 0, imgWarnPump);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnWaterFlow);
            SetLEDForSystem(0, 0, imgWarnSensor1);
            SetLEDForSystem(0, 0, imgWarnSensor2);
            SetLEDForSystem(0, 0, imgHighTemp);
            SetLEDForSystem(0, 0, imgReverseimage);

            SetLEDForSystem(0, 0, imgInputWaterFlow);
            SetLEDForSystem(0, 0, imgInputComp);
            SetLEDForSystem(0, 0, imgInputPump);
            SetLEDForSystem(0, 0, imgInputReverseimage);

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curRoomTemper, "");

            UpdateTextBlock(txtSetupEquipment, "");
            UpdateTextBlock(txtSetupTempChiller, "");
            UpdateTextBlock(txtRoomtemper, "");
            UpdateTextBlock(txtDevtemp, "");
            UpdateTextBlock(txtSettempsensor, "");
            UpdateTextBlock(txtHightemp, "");
            UpdateTextBlock(txtHeatset, "");
            UpdateTextBlock(txtPumpDown, "");
            UpdateTextBlock(txtReRun, "");
            UpdateTextBlock(txtCoolingDelay, "");
            UpdateTextBlock(txtCompAlarmDelay, "");
            UpdateTextBlock(txtRoomtemperSensorCorrection, "");
        }
    }
}
