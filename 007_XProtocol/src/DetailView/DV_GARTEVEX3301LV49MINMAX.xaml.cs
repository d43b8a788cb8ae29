/*
 * Shows the live state of one refrigeration controller and lets the user change its settings.
 * UpdateUI decodes a received byte array into text, indicator lamps, animations and a temperature
 * point for the realtime chart. Most fields are two bytes, with the lower index as the high byte.
 * Temperatures are tenths of a degree, and bytes 34 to 36 hold on/off bits. Chart points go
 * through the plotter's dispatcher into rtgraph_col1, which Init binds to the chart. The click
 * handlers pass codes 200 to 215 and the matching controller.recent_data entries to setup dialogs.
 * InitializeUI blanks every value and lamp.
 */
using System;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Facilities;
using Common;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    //ITG UC3301 LV49 MIN-MAX 제어기의 DetailView를 구현하는 부분

    /// <summary>
    /// DV_GARTEVEX3301LV49MINMAX.xaml에 대한 상호 작용 논리
    /// </summary>
	public partial class DV_GARTEVEX3301LV49MINMAX : BaseDetailView
	{
        /// <summary>
        /// Backing list for the one chart line, kept oldest first: UpdateRealtimeGraphCall trims
        /// from index 0 and appends at the end.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// 기본 생성자
        /// </summary>
        public DV_GARTEVEX3301LV49MINMAX()
		{
			// InitializeComponent must run before Init, because Init uses realtimePlotter, which
			// the XAML creates. This constructor leaves controller null, so UpdateUI returns at
			// once until a controller is set.
			this.InitializeComponent();
            Init();
        }

        public DV_GARTEVEX3301LV49MINMAX(Controller ctrl, string controllerName)
        {
            // Must come first, because txtDetailController below is created by the XAML.
            this.InitializeComponent();

            //Controller Name을 화면에 출력
            UpdateTextBlock(this.txtDetailController, controllerName); 

            //각 제어기 클래스 인스턴스와 연결
            this.controller = ctrl;

            // Init doesn't use the controller, so its place after the assignment is not required.
            Init();
        }

        private void Init()
        {
            //그래프 준비
            Color[] color = { Color.FromRgb(255, 161, 0) };
            // Created once, then appended to and trimmed in place. The data source made on the
            // next line holds this same instance, so the list must not be replaced.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // One line of width 2 in the single colour above, labelled with the "temper" resource
            // text.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), color[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Builds the chart source over the given list. Each item's Date goes through dateAxis so x
        /// values match the date axis scale, and Rate becomes y.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> eds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            //x축 값(DateTime) 매핑
            eds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            //y축 값 매핑
            eds.SetYMapping(ci => ci.Rate);
            return eds;
        }

        /// <summary>
        /// Callers must pass at least 39 bytes, because data[38] is the highest index read. Only
        /// null and empty arrays and a missing controller are turned away here.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;
            if (this.controller == null) return;

            // Shared two-byte buffer. Both bytes are rewritten for each field before BitConverter
            // reads it.
            byte[] b = { 0, 0 };
            short sval;                     //부호 있는 값
            ushort uval;                    //부호 없는 값
            double dval;
            string txt;

            //Main Page            
            //설정온도
            b[0] = data[4];
            b[1] = data[3];
            // BitConverter reads b in machine order, so on a little-endian host data[3] is the
            // high byte. Example: data[3]=0xFF and data[4]=0x38 give b={0x38,0xFF}, which is -200,
            // shown as -20℃.
            sval = BitConverter.ToInt16(b, 0);
            // The raw value is in tenths: 235 becomes 23.5℃.
            dval = (double)(sval * 0.1);    // 10*val
            txt = dval.ToString() + "℃";
            UpdateTextBlock(this.txtSetupTemperMainPanel, txt);
            UpdateTextBlock(this.txtSetupTemper, txt);

            //허용온도편차
            b[0] = data[6];
            b[1] = data[5];
            sval = BitConverter.ToInt16(b, 0);
            dval = (double)(sval * 0.1);    // 10*val
            txt = dval.ToString() + "℃";            
            UpdateTextBlock(this.txtSetupToleranceTemper, txt);

            //제상주기 (시간)
            b[0] = data[8];
            b[1] = data[7];
            uval = BitConverter.ToUInt16(b, 0);
            // 0 means the cycle is switched off. Any other value is a count of hours.
            if (uval == 0)
                txt = Res2Str("unused");
            else
                txt = string.Format("{0}{1}", uval, Res2Str("hours"));            
            UpdateTextBlock(this.txtSetupDefrostCycle, txt);

            //제상시간
            b[0] = data[10];
            b[1] = data[9];
            uval = BitConverter.ToUInt16(b, 0);
            // Shown as plain minutes, with no special case for zero.
            txt = uval.ToString() + Res2Str("minute");            
            UpdateTextBlock(this.txtSetupDefrostTime, txt);

            //감지온도보정
            b[0] = data[12];
            b[1] = data[11];
            sbyte val_temp;
            // Only the single byte data[12] is read, as a signed value. For example 0xFB is -5,
            // shown as -0.5℃.
            val_temp = (sbyte)data[12];
            dval = (double)(val_temp * 0.1);    // 10*val
            txt = dval.ToString() + "℃";
            UpdateTextBlock(this.txtSetupSensorTolerance, txt);

            //저온보호
            b[0] = data[14];
            b[1] = data[13];
            uval = BitConverter.ToUInt16(b, 0);
            // Unsigned, with 0 meaning unused. For example 50 is shown as 5.0℃, so a negative
            // limit can't appear here.
            if (uval > 0)
            {
                dval = (double)(uval * 0.1);    // 10*val
                txt = dval.ToString() + "℃";
            }
            else
                txt = Res2Str("unused");            
            UpdateTextBlock(this.txtSetupLowTemper, txt);

            //고온보호
            b[0] = data[16];
            b[1] = data[15];
            uval = BitConverter.ToUInt16(b, 0);
            if (uval > 0)
            {
                dval = (double)(uval * 0.1);    // 10*val
                txt = dval.ToString() + "℃";
            }
            else
                txt = Res2Str("unused");            
            UpdateTextBlock(this.txtSetupHiTemper, txt);

            //제상종류
            b[0] = data[20];
            b[1] = data[19];
            uval = BitConverter.ToUInt16(b, 0);
            // Only 0 is natural. Any non-zero value is shown as heater, which matches the 0/1 list
            // in btnSetupDefrostType_Click.
            if (uval == 0)
                txt = Res2Str("natural");
            else
                txt = Res2Str("heater");
            UpdateTextBlock(this.txtSetupDefrostType, txt);

            //제상후 송풍
            b[0] = data[24];
            b[1] = data[23];
            uval = BitConverter.ToUInt16(b, 0);
            if (uval == 0)
                txt = Res2Str("unused");
            else
                txt = uval.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtetupAirBlowAfterDefrosting, txt);

            //냉각송풍 (송풍제어)
            b[0] = data[26];
            b[1] = data[25];
            uval = BitConverter.ToUInt16(b, 0);
            // 0 is manual and any other value is auto, the same keys as the list in
            // btnSetupAirBlowControl_Cooling_Click.
            if (uval == 0)
                txt = Res2Str("manual");
            else
                txt = Res2Str("auto");
            UpdateTextBlock(this.txtSetupAirBlowControl_Cooling, txt);

            //펌프다운
            b[0] = data[28];
            b[1] = data[27];
            // Signed and shown as seconds, with no unused case here, although the setup dialog
            // labels 0 as "LP".
            sval = BitConverter.ToInt16(b, 0);
            txt = sval.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupPumpDown, txt);

            //가열허용치
            b[0] = data[32];
            b[1] = data[31];
            uval = BitConverter.ToUInt16(b, 0); ;
            // Here 1, not 0, marks unused, the same matched value btnSetupHeatingTolerance_Click
            // passes. A raw 0 is shown as 0℃.
            if (uval == 1)
                txt = Res2Str("unused");
            else
            {
                dval = (double)(uval * 0.1);    // 10*val
                txt = dval.ToString() + "℃";
            }
            UpdateTextBlock(this.txtSetupHeatingTolerance, txt);

            //전원버튼
            SetImagePowerButton(imgPower, data[34], 1);

            //강제제상버튼
            SetImageDefrostButton(imgForcedDefrost, data[34], 2);

            //동작표시등{
            //제상
            SetLEDForSystem(data[34], 2, imgSystemDefrost);

            //SOL
            SetLEDForSystem(data[34], 4, imgSystemSol);

            //압축기
            SetLEDForSystem(data[34], 8, imgSystemComp);

            //송풍팬
            SetLEDForSystem(data[34], 16, imgSystemFan);

            //제상히터
            SetLEDForSystem(data[34], 32, imgSystemDefrostHeater);

            //실내히터
            SetLEDForSystem(data[34], 64, imgSystemRoomHeater);

            //경고표시등
            //센서고장
            SetLEDForWarning(data[36], 1, imgWarnSensor);
            //저온경고
            SetLEDForWarning(data[36], 16, imgWarnLowTemper);
            //고온경고
            SetLEDForWarning(data[36], 32, imgWarnHiTemper);
            //압축기과전류
            SetLEDForWarning(data[36], 64, imgWarnComp);
            //팬과전류
            SetLEDForWarning(data[36], 128, imgWarnFan);            
            //저압정지경고
            SetLEDForWarning(data[35], 16, imgWarnLP);
            //저압불안정경고
            SetLEDForWarning(data[35], 128, imgWarnLPUnstabled);
            //}

            //메인패널 표시 온도

            //현재온도
            b[0] = data[38];
            // Bytes 35 and 36 (above) hold the warning bits, and bytes 37 and 38 hold the current
            // temperature. This must be the last value stored in dval, because the graph update at
            // the end of the method plots dval.
            b[1] = data[37];
            sval = BitConverter.ToInt16(b, 0);
            dval = (double)(sval * 0.1);    // 10*val
            txt = String.Format("{0:F1}℃", dval);
            UpdateTextBlock(this.txtCurTemperMainPanel, txt);

            //동작표시등에 따른 화면 표시 변화
            if ((data[34] & 2) > 0 || (data[34] & 32) > 0 || (data[34] & 64) > 0)
            {
                //제상/제상히터/실내히터
                UpdateAnimation(this.ani, "Defrost", true);
            }
            else
                UpdateAnimation(this.ani, "Defrost", false);

            // Bit 4 of data[34] is the solenoid. The defrost animation above turns on for bit 2,
            // 32 or 64.
            if ((data[34] & 4) > 0)
            {
                //Sol_V
                UpdateAnimation(this.ani, "SolenoidValve", true);
            }
            else
                UpdateAnimation(this.ani, "SolenoidValve", false);

            // The compressor bit (8) drives both the compressor and the condenser animations
            // together.
            if ((data[34] & 8) > 0)
            {
                //압축기
                UpdateAnimation(this.ani, "Compressor", true);
                UpdateAnimation(this.ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(this.ani, "Compressor", false);
                UpdateAnimation(this.ani, "Condensor", false);
            }

            // The fan bit (16) drives the evaporator animation.
            if ((data[34] & 16) > 0)
            {
                //송풍팬
                UpdateAnimation(this.ani, "Evaporator", true);
            }
            else
                UpdateAnimation(this.ani, "Evaporator", false);

            // The pipe is drawn when the solenoid or the compressor is on. For example,
            // data[34]=0x04 shows the pipe with the compressor stopped.
            if ((data[34] & 4) > 0 || (data[34] & 8) > 0)
            {
                //적어도 한쪽이라도 켜져 있으면 배관을 그려준다 (최소한 냉매가 있을텐데 안 그려주면 이상)
                UpdateAnimation(this.ani, "Pipe", true);
            }
            else
                UpdateAnimation(this.ani, "Pipe", false);

            //실시간 그래프 갱신
            UpdateRealtimeGraph(dval);
        }

        delegate void UpdateRealtimGraphDelegate(double value1);
        private void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke queues the call on the plotter's dispatcher and returns without waiting,
            // so the chart's list is changed only on that dispatcher's thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        /// <summary>
        /// Drops points older than the chart width, then appends one point stamped with the time
        /// this call runs, not the time the data arrived.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            //화면 갱신으로 인한 시간 차이가 발생하는 현상을 억제하기 위해
            //현재 처리 시각만을 기본으로 시간을 조절한다.
            DateTime dt = DateTime.Now;

            try
            {
                //그래프 설정 시간(분) 을 벗어난 아이템은 목록에서 제거
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        // RealtimeGraphWidth is in minutes, so a width of 10 keeps 600 seconds.
                        // Removal stops at the first point still in range, which is correct only
                        // because points are appended in rising time order.
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            //현재 처리 시각이 첫 아이템의 시각을 벗어나면, 그 아이템을 목록에서 제거
                            rtgraph_col1.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }

                //목록의 맨 마지막 요소와 현재 처리 시각 차이만큼 새 아이템의 시간랑 조절
                if (rtgraph_col1.Count > 0)
                {
                    // The newest point is the last one, because appends happen only at the end.
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];

                    //맨 마지막 요소에 비해, 조정 시각선 처리 시각 크지 않으면 넘어감
                    //시간이 흐르지 않아 복수개의 아이템이 발생해도 그리지 않는다
                    if (dt <= item.Date) return;
                }

                //현재 처리 시각, 온도로 아이템을 만들어 목록에 추가
                RealtimeGraphItem newitem = new RealtimeGraphItem { Date = dt, Rate = value1 };
                // The new point goes at the end of the list, keeping the oldest-first order the
                // trimming loop needs.
                rtgraph_col1.Add(newitem);
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so that update's point is lost but later
                // updates carry on.
                Logging.PrintLog("DV_GARTEVEX3301LV49MINMAX::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

       
        /// <summary>
        /// [설정온도] 버튼 클릭
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Code 200 pairs with scale 10, the tenths used for this field in UpdateUI, and limits
            // -45 to 45.
            string range_msg = string.Format("{0}:-45.0~45.0{1}", Res2Str("range"), "℃");
            SetupControllerValue(sender, "℃", 200, 10, range_msg, -45, 45);
        }

        /// <summary>
        /// [허용온도편차] 버튼 클릭
        /// </summary>
        private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
        {
            string range_msg = string.Format("{0}:0.1~9.9{1}", Res2Str("range"), "℃");
            // Tenths scale, limits 0.1 to 9.9.
            SetupControllerValue(sender, "℃", 201, 10, range_msg, 0.1, 9.9);
        }

        /// <summary>
        /// [제상주기] 버튼 클릭
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            string range_msg = string.Format("{0}:1~24{1}", Res2Str("range"), Res2Str("hours"));
            // The recent_data index equals the code minus 200. The last argument is true when the
            // stored value is 0, the matched value that the dialog labels unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("hours"), 202, 1, range_msg, 0, 24, true, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }

        /// <summary>
        /// [제상시간] 버튼 클릭
        /// </summary>
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            string range_msg = string.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("minute"));
            // Whole minutes from 1 to 59, with no unused option.
            SetupControllerValue(sender, Res2Str("minute"), 203, 1, range_msg, 1, 59);
        }

        /// <summary>
        /// [감지온도보정] 버튼 클릭
        /// </summary>
        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
        {
            //음수 가능
            string range_msg = string.Format("{0}:-5.0~5.0{1}", Res2Str("range"), "℃");
            // Negative values are allowed, so this goes through ParameterSetupControllerValue
            // instead of SetupControllerValue, with limits -5 to 5 in tenths.
            ParameterSetupControllerValue(sender, "℃", 204, 10, range_msg, -5, 5);
        }

        /// <summary>
        /// [저온보호] 버튼 클릭
        /// </summary>
        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string range_msg = string.Format("{0}:-1.0~30.0{1}", Res2Str("range"), "℃");
            // The minimum passed is 0.1, and 0 is offered only as the matched value labelled
            // unused.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 205, 10, range_msg, 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[5] == 0);
        }

        /// <summary>
        /// [고온보호] 버튼 클릭
        /// </summary>
        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            string range_msg = string.Format("{0}:-1.0~30.0{1}", Res2Str("range"), "℃");
            // Same limits and unused handling as low protection, for code 206 and recent_data[6].
            SetupControllerValue_SingleMatchedValue(sender, "℃", 206, 10, range_msg, 0.1, 30, true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        /// <summary>
        /// [제상종류]를 팝업하여 선택
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            //리스트 목록
            ListValueItems items = new ListValueItems();
            // Key 0 is natural and key 1 is heater, the same meanings UpdateUI uses when it
            // decodes this field.
            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));

            // Code 208 with recent_data[8] as the currently selected key.
            SetupControllerListValue(sender, controller.recent_data[8], 208, true, items);
        }

        /// <summary>
        /// [제상후 송풍] 버튼 클릭
        /// </summary>
        private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            string range_msg = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 210, 1, range_msg, 1, 250, false, 0, Res2Str("unused"), controller.recent_data[10] == 0);
        }

        /// <summary>
        /// [냉각송풍] 버튼 클릭
        /// [송풍제어]를 팝업하여 선택
        /// </summary>
        private void btnSetupAirBlowControl_Cooling_Click(object sender, RoutedEventArgs e)
        {
            //리스트 목록
            ListValueItems items = new ListValueItems();
            // Key 0 is manual and key 1 is auto, as decoded in UpdateUI.
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));            

            // Code 211 with recent_data[11] as the current selection.
            SetupControllerListValue(sender, controller.recent_data[11], 211, true, items);
        }

        /// <summary>
        /// [펌프다운] 버튼 클릭
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string range_msg = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Here the matched value 0 is labelled "LP" instead of unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 212, 1, range_msg, 1, 250, false, 0, "LP", controller.recent_data[12] == 0);
        }

        /// <summary>
        /// [가열허용온도] 버튼 클릭
        /// </summary>
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string range_msg = string.Format("{0}:0.2~9.9{1}", Res2Str("range"), "℃");
            // The matched value is 1, not 0, and the condition checks recent_data[14] against 1 to
            // match.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 214, 10, range_msg, 0.2, 9.9, false, 1, Res2Str("unused"), (controller.recent_data[14] == 1));
        }

        /// <summary>
        /// [전원버튼] 클릭
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                // Without a controller there is no recent_data to read, so the user gets an error
                // box instead.
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), 
                    MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                // Power and forced defrost share code 215 and recent_data[15]. The final argument,
                // 1 here and 2 for defrost, matches the bits of data[34] used for the two button
                // images.
                SetupChangePowerValue(215, (ushort)controller.recent_data[15], 1);
            }   
        }

        /// <summary>
        /// [강제제상버튼] 클릭
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                // Same code and value as the power button, with bit 2 selecting defrost.
                SetupChangeDefrostValue(215, (ushort)controller.recent_data[15], 2);
            }    
        }

        /// <summary>
        /// [제상후 송풍] 버튼 클릭
        /// </summary>
        private void btnSetupAirBlowingOnDefrost_Click(object sender, RoutedEventArgs e)
        {
            string txt = Res2Str("sec");
            string range_msg = string.Format("{0}:1~250{1}", Res2Str("range"), txt);
            // Same code, limits and unused label as btnSetupAirBlowAfterDefrosting_Click, except
            // that the eighth argument is true here.
            SetupControllerValue_SingleMatchedValue(sender, txt, 210, 1, range_msg, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[10] == 0);
        }

        ///<summary>
        ///[InitializeView] 시에 추가로 호출되는 UI 초기화
        ///</summary>
        public override void InitializeUI()
        {
            //동작 이미지 초기화
            RunAnimation(ani, false);

            //전원버튼
            SetImagePowerButton(imgPower, 0, 0);

            //동작표시등
            SetLEDForSystem(0, 0, this.imgSystemDefrost);
            // Each system lamp is reset with value and mask 0, the same call UpdateUI makes with
            // real bits.
            SetLEDForSystem(0, 0, this.imgSystemSol);
            SetLEDForSystem(0, 0, this.imgSystemComp);
            SetLEDForSystem(0, 0, this.imgSystemFan);
            SetLEDForSystem(0, 0, this.imgSystemDefrostHeater);
            SetLEDForSystem(0, 0, this.imgSystemRoomHeater);

            //경고표시등
            SetLEDForSystem(0, 0, this.imgWarnSensor);
            // The warning lamps are reset through SetLEDForSystem, even though UpdateUI sets them
            // with SetLEDForWarning.
            SetLEDForSystem(0, 0, this.imgWarnLowTemper);
            SetLEDForSystem(0, 0, this.imgWarnHiTemper);
            SetLEDForSystem(0, 0, this.imgWarnComp);
            SetLEDForSystem(0, 0, this.imgWarnFan);            
            SetLEDForSystem(0, 0, this.imgWarnLP);
            SetLEDForSystem(0, 0, this.imgWarnLPUnstabled);

            //화면 표시
            UpdateTextBlock(this.txtSetupTemperMainPanel, "");
            // Empty strings blank every value until the next UpdateUI fills them in. The chart
            // points in rtgraph_col1 are left as they are.
            UpdateTextBlock(this.txtCurTemperMainPanel, "");
            UpdateTextBlock(this.txtSetupTemper, "");
            UpdateTextBlock(this.txtSetupToleranceTemper, "");
            UpdateTextBlock(this.txtSetupDefrostCycle, "");
            UpdateTextBlock(this.txtSetupDefrostTime, "");
            UpdateTextBlock(this.txtSetupSensorTolerance, "");
            UpdateTextBlock(this.txtSetupLowTemper, "");
            UpdateTextBlock(this.txtSetupHiTemper, "");
            UpdateTextBlock(this.txtSetupDefrostType, "");
            UpdateTextBlock(this.txtetupAirBlowAfterDefrosting, "");
            UpdateTextBlock(this.txtSetupAirBlowControl_Cooling, "");
            UpdateTextBlock(this.txtSetupPumpDown, "");
            UpdateTextBlock(this.txtSetupHeatingTolerance, "");
        }
    }
}
