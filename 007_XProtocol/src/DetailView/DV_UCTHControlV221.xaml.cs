/*
 * Shows and edits the state of one temperature and humidity controller. UpdateUI decodes a raw
 * register frame into text blocks, status LEDs, row visibility, equipment animations and four live
 * chart series, and the click handlers send single register writes back through the base class.
 * Both directions share one layout: register n (address 200 + n) sits at data[3+2n] and
 * data[4+2n], and the handlers read its current value from controller.recent_data[n]. Chart
 * samples go from UpdateUI through UpdateRealtimeGraph onto the plotter's dispatcher, where
 * UpdateRealtimeGraphCall trims old points and appends new ones to the collections that Init bound
 * to the plotter. Init must run after InitializeComponent because it uses the XAML-created plotter
 * and date axis.
 */
using Common;
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCTHControlV221.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCTHControlV221 : BaseDetailView
    {
        /// <summary>
        /// Sample series for the four chart lines, in the order Init adds them: current
        /// temperature, humidity, material temperature and discharge temperature. Each one is bound
        /// to the plotter and is changed only on the plotter's dispatcher. Items are appended with
        /// increasing Date, and the trimming in UpdateRealtimeGraphCall depends on that order.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;

        public DV_UCTHControlV221()
		{
            // Builds the XAML tree and the chart series but assigns no controller and no
            // controller name.
            this.InitializeComponent();

            Init();
		}

		/// <summary>
		/// Binds the view to a controller. The name goes straight into txtDetailController, and the
		/// controller reference is what the setup handlers read recent_data from and write through.
		/// </summary>
		public DV_UCTHControlV221(Controller ctrl, string controllerName)
		{
			this.InitializeComponent();
			UpdateTextBlock(this.txtDetailController, controllerName);
			this.controller = ctrl;
			Init();
		}

		/// <summary>
		/// Creates the four empty series and registers each one as a line graph with a width of 2,
		/// its colour and its legend label, so later appends to the collections reach the chart
		/// without touching the plotter again. Entry i of colors, series i+1 and the i-th label
		/// must stay aligned.
		/// </summary>
		private void Init()
        {
            var colors = new Color[4];
            colors[0] = Color.FromRgb(255, 161, 0);    // 오렌지 - 품온
            colors[1] = Color.FromRgb(75, 250, 6);     // 그린 - 습도
            colors[2] = Color.FromRgb(255, 3, 199);    // 핑크 - 품온온도
            colors[3] = Color.FromRgb(3, 15, 255);    // 블루 - 토출가스온도

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1),
                                                colors[0],
                                                2,
                                                Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2),
                                                colors[1],
                                                2,
                                                Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3),
                                                colors[2],
                                                2,
                                                "품온온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4),
                                                colors[3],
                                                2,
                                                "토출가스온도");
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// X is the item's Date converted by the same dateAxis that the plotter displays, so points
        /// line up with the time ticks. Y is Rate as is.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Delegate type used to queue ShowRowDefinitionCall through Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void ShowRowDefinitionDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Can be called from any thread. On the row's own dispatcher thread it applies the change
        /// at once; otherwise it queues ShowRowDefinitionCall asynchronously, so the height change
        /// may land after UpdateUI has returned.
        /// </summary>
        private void ShowRowDefinition(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowRowDefinitionCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowRowDefinitionDelegate(ShowRowDefinitionCall), rdef, bShow);
        }
        /// <summary>
        /// Any positive height counts as shown. If the row already matches the request it returns
        /// early, so repeated frames don't reassign Height. A shown row gets a fixed height of 45
        /// and a hidden row 0. For example, bShow=true on a 0-height row sets 45, while bShow=true
        /// on a 30-height row leaves it at 30.
        /// </summary>
        private void ShowRowDefinitionCall(RowDefinition rdef, bool bShow)
        {
            GridLength gl = rdef.Height;
            if (bShow == (gl.Value > 0))
                return;

            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }
        /// <summary>
        /// Decodes one frame in place. data must hold at least 83 bytes, because index 82 is read
        /// without a length check. Two-byte fields take data[3+2n] as the high byte and data[4+2n]
        /// as the low byte; packByte is filled low byte first, which matches BitConverter on a
        /// little-endian host. One-byte fields read only the low byte data[4+2n]. All text and LED
        /// updates are issued before the chart sample.
        /// </summary>
        public override void UpdateUI(byte[] data)
		{
			// A null or empty frame is ignored, and the values already on screen stay as they are.
			if (data == null) return;
			if (data.Length == 0) return;

			// packByte is reused for every two-byte field, and both slots are overwritten before
			// each conversion.
			byte[] packByte = new byte[2];

			short shortVal = 0;
			ushort ushortVal;

			string str;
            double val1 = 0;
            double val2 = 0;
            double val3 = 0;
            double val4 = 0;
            // Graph mask: current temperature and humidity are always plotted. The material and
            // discharge bits are OR-ed in below only when the frame marks those sensors as used.
            byte bShowGraph = (byte)(RealtimeGraphType.PRODUCT_TEMP | RealtimeGraphType.HUMID);
			// 설정 온도(℃)
			packByte[0] = data[4];
			packByte[1] = data[3];
			// Register 0 is signed and scaled by 0.1. Bytes 0xFF, 0x9C in data[3], data[4] give
			// -100 and display -10.0℃; bytes 0x00, 0xFA give 250 and display 25.0℃.
			shortVal = BitConverter.ToInt16(packByte, 0);
			str = string.Format("{0:F1}℃", shortVal * 0.1);
			UpdateTextBlock(this.txtSetupTemper, str);

			// 냉각편차(±℃)
			packByte[0] = data[6];
			packByte[1] = data[5];
			// Read unsigned, so this tolerance never displays as negative; raw 50 shows 5.0℃.
			ushortVal = BitConverter.ToUInt16(packByte, 0);
			str = string.Format("{0:F1}℃", ushortVal * 0.1);
			UpdateTextBlock(this.txtSetupCoolingTolerance, str);

			// 제상주기(Hr)
			packByte[0] = data[8];
			packByte[1] = data[7];
			ushortVal = BitConverter.ToUInt16(packByte, 0);
			// This field and the next are whole hours or minutes and are shown without scaling.
			str = string.Format("{0}시간", ushortVal);
			UpdateTextBlock(this.txtSetupDefrostCycle, str);

			// 제상시간(분)
			packByte[0] = data[10];
			packByte[1] = data[9];
			ushortVal = BitConverter.ToUInt16(packByte, 0);
			str = string.Format("{0}분", ushortVal);
			UpdateTextBlock(this.txtSetupDefrostTime, str);

			// 온도센서 편차
			sbyte tempsbyte = (sbyte)data[12];
            str = string.Format("{0:F1}℃", tempsbyte * 0.1);
            UpdateTextBlock(this.txtSetupCalTemper, str);

            // 습도센서 편차
            tempsbyte = (sbyte)data[14];
            str = string.Format("{0:F1}%", tempsbyte * 0.1);
            UpdateTextBlock(this.txtSetupCalHumi, str);

            // 설정 습도(%)
            packByte[0] = data[18];
			packByte[1] = data[17];
			ushortVal = BitConverter.ToUInt16(packByte, 0);
			str = string.Format("{0:F1}%", ushortVal * 0.1);
			UpdateTextBlock(this.txtSetupHumidity, str);

			// 제습편차(%)
			str = string.Format("{0:F1}%", data[20] * 0.1);
			UpdateTextBlock(this.txtSetupDehumidDeviation, str);

			// 제상후 가습편차(%)
			str = string.Format("{0:F1}%", data[22] * 0.1);
			UpdateTextBlock(this.txtSetupHumiDeviationAfterDehumid, str);

            // 하한알람(분)
            packByte[0] = data[24];
            packByte[1] = data[23];
            ushortVal = BitConverter.ToUInt16(packByte, 0);
            str = string.Format("{0}분", ushortVal);
            UpdateTextBlock(this.txtSetupLowLimitAlarm, str);

            // 고온차단온도
            packByte[0] = data[26];
			packByte[1] = data[25];
			ushortVal = BitConverter.ToUInt16(packByte, 0);
			// Raw values up to 19 display OFF, so the lowest cutoff shown as a temperature is raw
			// 20, which is 2.0℃. The same 19 is what btnSetupHighTemper_Click passes as its OFF
			// value.
			if (ushortVal <= 19)
			{
				str = "OFF";
			}
			else
			{
				str = string.Format("{0:F1}℃", ushortVal * 0.1);
			}
			UpdateTextBlock(this.txtSetupHighTemper, str);

			// 제상타입
			if (data[28] == 0)
			{
				str = Res2Str("natural");
			}
			else if (data[28] == 1)
			{
				str = Res2Str("heater");
			}
			else
				str = "Unknown";
			// Any code other than 0 or 1 falls through to Unknown instead of failing.
			UpdateTextBlock(this.txtSetupDefrostType, str);

			// 제상후 송풍지연
			if (data[32] == 0)
			{
				// 0 shows OFF; any other byte is a count of minutes, so 5 shows 5분.
				str = "OFF";
			}
			else
				str = string.Format("{0}분", data[32]);
			UpdateTextBlock(this.txtSetupAirBlowDelayAfterDefrost, str);

			// 송풍타입
			if (data[34] == 0)
			{
				str = Res2Str("manual");
			}
			else if (data[34] == 1)
			{
				str = Res2Str("auto");
			}
			else
				str = "Unknown";
			UpdateTextBlock(this.txtSetupAirBlowType, str);

			// pump down
			if (data[36] == 0)
			{
				// 0 shows LP; any other byte is a number of seconds.
				str = "LP";
			}
			else
			{
				str = string.Format("{0}초", data[36]);
			}
			UpdateTextBlock(this.txtSetupPumpDown, str);

			// 제상후 전자변지연
			if (data[38] == 0)
			{
				str = "OFF";
			}
			else
				str = string.Format("{0}분", data[38]);
			UpdateTextBlock(this.txtSetupSVDelayAfterDefrost, str);

			// 가열편차
			str = string.Format("{0:F1}℃", data[42] * 0.1);
			UpdateTextBlock(this.txtSetupHeatingTolerance, str);

			// 제습후 송풍지연
			str = string.Format("{0}분", data[46]);
			UpdateTextBlock(this.txtSetupAirBlowDelayAfterDehumid, str);

			// 품온온도편차
			tempsbyte = (sbyte)data[48];
            str = string.Format("{0:F1}℃", tempsbyte * 0.1);
            UpdateTextBlock(this.txtSetupMaterialTemperDeviation, str);

            // 품온온도 사용유무
            if (data[50] == 0)
			{
				// The material sensor flag controls three things: its text, the visibility of
				// rdefKeyValue3, and whether series 3 gets samples. While the flag is off,
				// rtgraph_col3 receives no new points and its old points age out through the trim
				// in UpdateRealtimeGraphCall.
				UpdateTextBlock(this.txtSetupUseMaterialTemper, Res2Str("unused"));
				ShowRowDefinition(this.rdefKeyValue3, false);
			}
			else
			{
				UpdateTextBlock(this.txtSetupUseMaterialTemper, Res2Str("used"));
				ShowRowDefinition(this.rdefKeyValue3, true);
				bShowGraph = (byte)(bShowGraph | (byte)RealtimeGraphType.MATERIAL_TEMP);
			}

			// 토출온도 사용유무
			if (data[52] == 0)
			{
				// The discharge sensor uses the same pattern, with rdefKeyValue4 and series 4.
				UpdateTextBlock(this.txtSetupUseDischargeTemper, Res2Str("unused"));
				ShowRowDefinition(this.rdefKeyValue4, false);
			}
			else
			{
				UpdateTextBlock(this.txtSetupUseDischargeTemper, Res2Str("used"));
                ShowRowDefinition(this.rdefKeyValue4, true);
				bShowGraph = (byte)(bShowGraph | (byte)RealtimeGraphType.DISCHARGE_TEMP);
			}

			// 토출온도편차
			tempsbyte = (sbyte)data[54];
            str = string.Format("{0:F1}℃", tempsbyte * 0.1);
            UpdateTextBlock(this.txtSetupDischargeTemperDeviation, str);

            // 리모트 시 펌프다운
            if (data[56] == 0)
				str = Res2Str("unused");
			else
				str = Res2Str("used");
			UpdateTextBlock(this.txtSetupPumpDownOnRemote, str);

			// 저온차단(℃)
			packByte[0] = data[58];
			packByte[1] = data[57];
			ushortVal = BitConverter.ToUInt16(packByte, 0);
			// Same OFF threshold as the high-temperature cutoff: raw 19 or less shows OFF, and raw
			// 20 shows 2.0℃.
			if (ushortVal <= 19)
			{
				str = "OFF";
			}
			else
			{
				str = string.Format("{0:F1}℃", ushortVal * 0.1);
			}
			UpdateTextBlock(this.txtSetupLowTemper, str);

			// 제습 기종
			if (data[60] == 0)
			{
				str = Res2Str("cooling");
			}
			else if (data[60] == 1)
			{
				str = Res2Str("dehumi");
			}
			else if (data[60] == 2)
			{
				str = "동시출력";
			}
			else
			{
				str = "Unknown";
			}
			// There are three modes, codes 0 to 2, and btnSetupDehumiOutAfterDehumid_Click offers
			// the same three codes.
			UpdateTextBlock(this.txtSetupDehumiOutAfterDehumid, str);

			// 출력사용유무
			if ((data[62] & 1) > 0)     // 팬출력
				UpdateTextBlock(this.txtSetupUseFanOut, Res2Str("used"));
			else
				UpdateTextBlock(this.txtSetupUseFanOut, Res2Str("unused"));

			// The low byte of register 29 is a bit set: bit 0 is read for the fan text, bit 1 for
			// the humidifier text and bit 2 for the dehumidifier text. These are the same bits the
			// three output toggle handlers flip.
			if ((data[62] & 2) > 0)     // 가습출력
                UpdateTextBlock(this.txtSetupUseHumiOut, Res2Str("used"));
			else
				UpdateTextBlock(this.txtSetupUseHumiOut, Res2Str("unused"));

			if ((data[62] & 4) > 0)     // 제습출력
                UpdateTextBlock(this.txtSetupUseDehumiOut, Res2Str("used"));
			else
				UpdateTextBlock(this.txtSetupUseDehumiOut, Res2Str("unused"));

			// LP알람
			if (data[64] <= 59)
			{
				// One byte holds two units. Values 0 to 59 are seconds; values from 60 up are
				// minutes counted from 60, so 60 shows 1분 and 119 shows 60분. btnSetupLPAlarm_Click
				// builds its list from the same mapping.
				str = string.Format("{0}초", data[64]);
			}
			else
			{
				str = string.Format("{0}분", data[64] - 59);
			}
			UpdateTextBlock(this.txtSetupLPAlarm, str);

			// 콤프알람
			str = string.Format("{0}초", data[68]);
			UpdateTextBlock(this.txtSetupCompAlarm, str);

            // LP불안정
            if (data[70] == 0)
            {
				str = Res2Str("unused");
			}
            else
            {
                // 0 shows unused; otherwise the byte is a count, so 3 shows 3회.
                str = string.Format("{0}회", data[70]);
            }
            UpdateTextBlock(this.txtSetupLPUnstable, str);

            // 전원 상태
            SetImagePowerButton(this.imgPower, data[72], AboveImageType.POWER);

			// 제상 상태
			SetImageDefrostButton(this.imgForcedDefrosting, data[72], AboveImageType.FORCED_DEFROSTING);

			// 작동 상태 표시
			SetLEDForSystem(data[72], (byte)SystemStatus1.W_OUT, this.imgSystemSV);
			// The low byte data[72] of register 34 feeds the power button, the defrost button and
			// these LEDs. The power and forced-defrost clicks write back to address 234, which is
			// this same register.
			SetLEDForSystem(data[72], (byte)SystemStatus1.COMP_OUT, this.imgSystemComp);
			SetLEDForSystem(data[72], (byte)SystemStatus1.HUMI_OUT, this.imgSystemHumi);
			SetLEDForSystem(data[72], (byte)SystemStatus1.FAN_OUT, this.imgSystemFan);
			SetLEDForSystem(data[72], (byte)SystemStatus1.DEFROST_HEATER_OUT, this.imgSystemDefrostHeater);

			// The high byte data[71] of register 34 holds the SystemStatus2 bits.
			SetLEDForSystem(data[71], (byte)SystemStatus2.THERMAL_HEATER_OUT, this.imgSystemThermalHeater);
            SetLEDForSystem(data[71], (byte)SystemStatus2.DEHUMI_OUT, this.imgSystemDehumi);

			// 경고 상태 표시
			SetLEDForWarning(data[74], (byte)WarningStatus1.FAN_OVERLOAD, this.imgWarnFan);
			// Register 35: WarningStatus1 bits come from its low byte data[74], and WarningStatus2
			// bits come from its high byte data[73] below.
			SetLEDForWarning(data[74], (byte)WarningStatus1.COMP_OVERLOAD, this.imgWarnComp);
			SetLEDForWarning(data[74], (byte)WarningStatus1.LP_WARNING_1, this.imgWarnLP1);
			SetLEDForWarning(data[74], (byte)WarningStatus1.HIGH_TEMP_WARNING, this.imgWarnHighTemper);
			SetLEDForWarning(data[74], (byte)WarningStatus1.LOW_TEMP_WARNING, this.imgWarnLowTemper);

			SetLEDForWarning(data[73], (byte)WarningStatus2.TH_SENSOR_WARNING, this.imgWarnTHSensor);
			SetLEDForWarning(data[73], (byte)WarningStatus2.MATERIAL_TEMP_SENSOR_WARNING, this.imgWarnMaterialTemper);
			SetLEDForWarning(data[73], (byte)WarningStatus2.DISCHARGE_TEMP_SENSOR_WARNING, this.imgWarnDischargeTemper);
			SetLEDForWarning(data[73], (byte)WarningStatus2.LOW_TEMP_LIMIT, this.imgWarnLowerLimitTemper);

			// 현재 온도
			packByte[0] = data[76];
			packByte[1] = data[75];
			// The live readings in registers 36 to 39 are signed temperatures and an unsigned
			// humidity, all scaled by 0.1. These four doubles are what the chart receives; raw
			// 0x00E1 gives val1 = 22.5.
			shortVal = BitConverter.ToInt16(packByte, 0);
			val1 = shortVal * 0.1;
			str = string.Format("{0:F1}℃", val1);
			UpdateTextBlock(this.curTemper, str);

			// 현재 품온 온도
			packByte[0] = data[78];
			packByte[1] = data[77];
			shortVal = BitConverter.ToInt16(packByte, 0);
			// Computed even when the material sensor is unused; the mask decides whether the chart
			// stores the value.
			val3 = shortVal * 0.1;
			str = string.Format("{0:F1}℃", val3);
			UpdateTextBlock(this.curMaterialTemper, str);

			// 현재 토출온도
			packByte[0] = data[80];
			packByte[1] = data[79];
			shortVal = BitConverter.ToInt16(packByte, 0);
			val4 = shortVal * 0.1;
			str = string.Format("{0:F1}℃", val4);
			UpdateTextBlock(this.curDischargeTemper, str);

			// 현재 습도
			packByte[0] = data[82];
			packByte[1] = data[81];
			ushortVal = BitConverter.ToUInt16(packByte, 0);
			val2 = ushortVal * 0.1;
			str = string.Format("{0:F1}%", val2);
			UpdateTextBlock(this.curHumid, str);

			// Animation
			// 제상
			if ((data[72] & (byte)SystemStatus1.DEFROST_OUT) > 0 ||
				(data[72] & (byte)SystemStatus1.DEFROST_HEATER_OUT) > 0 ||
				(data[71] & (byte)SystemStatus2.THERMAL_HEATER_OUT) > 0)
			{
				// The defrost animation runs while any of three outputs is on: DEFROST_OUT or
				// DEFROST_HEATER_OUT in status 1, or THERMAL_HEATER_OUT in status 2.
				UpdateAnimation(ani, "Defrost", true);
			}
			else
			{
				UpdateAnimation(ani, "Defrost", false);
			}

			// 솔레노이드 밸브
			if ((data[72] & (byte)SystemStatus1.W_OUT) > 0)
			{
				UpdateAnimation(ani, "SolenoidValve", true);
			}
			else
			{
				UpdateAnimation(ani, "SolenoidValve", false);
			}

			// 압축기/콘덴서
			if ((data[72] & (byte)SystemStatus1.COMP_OUT) > 0)
			{
				// The compressor and condenser animate together from the single COMP_OUT bit.
				UpdateAnimation(ani, "Compressor", true);
				UpdateAnimation(ani, "Condensor", true);
			}
			else
			{
				UpdateAnimation(ani, "Compressor", false);
				UpdateAnimation(ani, "Condensor", false);
			}

			// 증발기
			if ((data[72] & (byte)SystemStatus1.FAN_OUT) > 0)
			{
				UpdateAnimation(ani, "Evaporator", true);
			}
			else
			{
				UpdateAnimation(ani, "Evaporator", false);
			}

			// 배관
			if ((data[72] & (byte)SystemStatus1.W_OUT) > 0 || (data[72] & (byte)SystemStatus1.COMP_OUT) > 0)
			{
				// The pipe animates when either W_OUT or COMP_OUT is on.
				UpdateAnimation(ani, "Pipe", true);
			}
			else
			{
				UpdateAnimation(ani, "Pipe", false);
			}

            // Queued last, after every text and LED update for this frame has been issued.
            UpdateRealtimeGraph(val1, val2, val3, val4, bShowGraph);
        }
        
        /// <summary>
        /// Returns at once. The sample is queued on the plotter's dispatcher with BeginInvoke, so
        /// the series collections are touched only on that thread and a caller on another thread
        /// doesn't wait for the chart.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, byte bShowGraph)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, bShowGraph);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, byte bShowGraph);
        /// <summary>
        /// Runs on the plotter's thread. It first drops points older than the configured window,
        /// then appends one point for each series that applies, all stamped with the single time
        /// captured on entry.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, byte bShowGraph)
        {
            DateTime now = DateTime.Now;
            RealtimeGraphItem item;

            try
            {
                // Because each series is in time order, trimming stops at the first point still
                // inside the window. The window is RealtimeGraphWidth × 60 seconds, so a width of
                // 10 keeps the last 600 seconds.
                while (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                    {
                        rtgraph_col1.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }

                while (rtgraph_col2.Count > 0)
                {
                    item = rtgraph_col2[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                    {
                        rtgraph_col2.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }

                // Series 3 and 4 are trimmed even while their sensors are unused, so their old
                // points leave the chart once they fall outside the window.
                while (rtgraph_col3.Count > 0)
                {
                    item = rtgraph_col3[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                    {
                        rtgraph_col3.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }

                while (rtgraph_col4.Count > 0)
                {
                    item = rtgraph_col4[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                    {
                        rtgraph_col4.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }

                // Only series 1 is checked. If its newest point is not older than now, for example
                // two samples in the same clock tick or a clock stepped back, the whole sample is
                // dropped for all four series. This keeps series 1 strictly increasing in time.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date) return;
                }
                // Temperature and humidity are appended on every accepted sample, whatever the
                // mask holds.
                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = now,
                    Rate = value1
                });
                rtgraph_col2.Add(new RealtimeGraphItem()
                {
                    Date = now,
                    Rate = value2
                });
                // Material and discharge points are added only when UpdateUI set their bit; while
                // a bit is unset, that line ends at its last point.
                if ((bShowGraph & (byte)RealtimeGraphType.MATERIAL_TEMP) > 0)
                {
                    rtgraph_col3.Add(new RealtimeGraphItem()
                    {
                        Date = now,
                        Rate = value3
                    });
                }
                if ((bShowGraph & (byte)RealtimeGraphType.DISCHARGE_TEMP) > 0)
                {
                    rtgraph_col4.Add(new RealtimeGraphItem()
                    {
                        Date = now,
                        Rate = value4
                    });
                }

            }
            catch (Exception e)
            {
                // An exception during trimming or appending is logged with its stack trace and not
                // rethrown, and the sample in progress is lost.
                Logging.PrintLog("DV_UCTHControlV221::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			// Setpoint edits go through the base class with address 200 + n for register n. In
			// every handler here, a 10 in the fifth argument pairs with a register that UpdateUI
			// displays scaled by 0.1, and a 1 pairs with a register shown unscaled.
			this.SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", 200, 10, "범위:-45.0~80.0℃", -45, 80);
		}

		private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue(Res2Str("cooling_dev"), this.txtSetupCoolingTolerance.Text, "℃", 201, 10, "범위:0.1~9.9℃", 0.1, 9.9);
		}

		private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue(Res2Str("defrost_cycle"), this.txtSetupDefrostCycle.Text, Res2Str("hours"), 202, 1, "범위:0~24시간", 0, 24);
		}

		private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue(Res2Str("defrost_time"), this.txtSetupDefrostTime.Text, Res2Str("minute"), 203, 1, "범위:1~59분", 1, 59);
		}

		private void btnSetupCalTemper_Click(object sender, RoutedEventArgs e)
		{
			// ParameterSetupControllerValue is used here, and for registers 205, 210, 222, 225 and
			// 232, in place of SetupControllerValue.
			this.ParameterSetupControllerValue("온도편차", this.txtSetupCalTemper.Text, "℃", 204, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
		}

		private void btnSetupCalHumi_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(Res2Str("humi_dev"), this.txtSetupCalHumi.Text, "%", 205, 10, "범위:-9.9~9.9%", -9.9, 9.9);
		}

		private void btnSetupHumidity_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue(Res2Str("set_humi"), this.txtSetupHumidity.Text, "%", 207, 10, "범위:0.0~99.9%", 0, 99.9);
		}

		private void btnSetupDehumidDeviation_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue(Res2Str("dehumidifi_dev"), this.txtSetupDehumidDeviation.Text, "%", 208, 10, "범위:0.1~9.9%", 0.1, 9.9);
		}

		private void btnSetupHumiDeviationAfterDehumid_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue("제습후 가습편차", this.txtSetupHumiDeviationAfterDehumid.Text, "%", 209, 10, "범위:0.1~9.9%", 0.1, 9.9);
		}

		private void btnSetupLowLimitAlarm_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue("하한알람", this.txtSetupLowLimitAlarm.Text, Res2Str("minute"), 210, 1, "범위:0~90분", 0, 90);
		}

		private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
		{
			// The extra arguments describe one special raw value. Raw 19 is labelled OFF, matching
			// UpdateUI's OFF threshold, and the last argument is true only when raw register 11 is
			// exactly 19.
			this.SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), this.txtSetupHighTemper.Text, "℃", 211, 10, "범위:2.0~80.0℃", 2.0, 80.0, true, 19, "OFF", this.controller.recent_data[11] == 19);
		}

		private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems values = new ListValueItems();
			values.Add(0, Res2Str("natural"));
			values.Add(1, Res2Str("heater"));

			// List edits pass the current raw register value and the code-to-label pairs. Codes 0
			// and 1 are the same ones UpdateUI decodes for register 12.
			this.SetupControllerListValue(Res2Str("defrost_type"), this.controller.recent_data[12], 212, true, values);
		}

		private void btnSetupAirBlowDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
		{
			// Same special-value form: raw 0 is the OFF entry of register 14.
			this.SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), this.txtSetupAirBlowDelayAfterDefrost.Text, Res2Str("minute"), 214, 1, "범위:1~30분", 1, 30, false, 0, "OFF", this.controller.recent_data[14] == 0);
		}

		private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems values = new ListValueItems();
			values.Add(0, Res2Str("manual"));
			values.Add(1, Res2Str("auto"));

			this.SetupControllerListValue(Res2Str("airblow_type"), this.controller.recent_data[15], 215, true, values);
		}

		private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
		{
			// Raw 0 is the LP entry of register 16, matching how UpdateUI shows it.
			this.SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), this.txtSetupPumpDown.Text,  Res2Str("sec"), 216, 1, "범위:1~250초", 1, 250, true, 0, "LP", this.controller.recent_data[16] == 0);
		}

		private void btnSetupSVDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue_SingleMatchedValue("제상후 전자변지연", this.txtSetupSVDelayAfterDefrost.Text, Res2Str("minute"), 217, 1, "범위:1~30분", 1, 30, false, 0, "OFF", this.controller.recent_data[17] == 0);
		}

		private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue(Res2Str("heating_dev"), this.txtSetupHeatingTolerance.Text, "℃", 219, 10, "범위:0.1~9.9℃", 0.1, 9.9);
		}

		private void btnSetupAirBlowDelayAfterDehumid_Click(object sender, RoutedEventArgs e)
		{
            this.SetupControllerValue("제습후 송풍지연", this.txtSetupAirBlowDelayAfterDehumid.Text, Res2Str("minute"), 221, 1, "범위:0~60분", 0, 60);
        }

        private void btnSetupMaterialTemperDeviation_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue("품온온도 편차", this.txtSetupMaterialTemperDeviation.Text, "℃", 222, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
		}

		private void btnSetupUseMaterialTemper_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems values = new ListValueItems();
			values.Add(0, Res2Str("unused"));
			values.Add(1, Res2Str("used"));

			this.SetupControllerListValue("품온온도 사용유무", this.controller.recent_data[23], 223, true, values);
		}

		private void btnSetupUseDischargeTemper_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems values = new ListValueItems();
			values.Add(0, Res2Str("unused"));
			values.Add(1, Res2Str("used"));

            this.SetupControllerListValue("토출온도 사용유무", this.controller.recent_data[24], 224, true, values);
        }

		private void btnSetupDischargeTemperDeviation_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue("토출온도 편차", this.txtSetupDischargeTemperDeviation.Text, "℃", 225, 10, "범위:-9.9~9.9℃", -9.9, 9.9);

		}

		private void btnSetupPumpDownOnRemote_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems values = new ListValueItems();
			values.Add(0, Res2Str("unused"));
			values.Add(1, Res2Str("used"));

			this.SetupControllerListValue("리모트시 펌프다운", this.controller.recent_data[26], 226, true, values);
		}

		private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), this.txtSetupLowTemper.Text, "℃", 227, 10, "범위:2.0~80.0℃", 2.0, 80.0, true, 19, "OFF", this.controller.recent_data[27] == 19);
		}

		private void btnSetupDehumiOutAfterDehumid_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems values = new ListValueItems();
			values.Add(0, Res2Str("cooling"));
			values.Add(1, Res2Str("dehumi"));
			values.Add(2, "동시출력");

			// Offers the three codes 0 to 2 that UpdateUI decodes for register 28.
			this.SetupControllerListValue(Res2Str("dehumi_output"), this.controller.recent_data[28], 228, false, values);
		}

		private void btnSetupUseFanOut_Click(object sender, RoutedEventArgs e)
		{
			// The output toggles refuse to act when there is no controller or while it is running.
			// They then confirm the change with a Yes/No prompt worded from the current state of
			// the bit.
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			if (controller.IsRunning)
			{
				MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			bool bOn = (controller.recent_data[29] & 1) > 0;

			MessageBoxResult result;
			if (bOn)
				result = MessageBox.Show("팬출력을 사용하지 않겠습니까?", "팬출력", MessageBoxButton.YesNo, MessageBoxImage.Question);
			else
				result = MessageBox.Show("팬출력을 사용하시겠습니까?", "팬출력", MessageBoxButton.YesNo, MessageBoxImage.Question);
			if (result == MessageBoxResult.No)
				return;

			bOn = !bOn;
			// Only bit 0 of register 29 changes; the other bits are kept from recent_data and the
			// whole value is written to address 229. For example, a current value of 5 (bits 0 and
			// 2) toggled off gives 5 & ~1 = 4.
			ushort value = (ushort)(controller.recent_data[29] & ~(ushort)1);
			if (bOn) value |= 1;
			string displayValue = string.Format("팬출력 {0}", bOn ? "사용함" : Res2Str("unused"));

			// On failure, the manager's DisplayErrMsg is shown as the error text.
			if (SetValueForController((ushort)229, (double)value, displayValue))
			{
				MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
			else
			{
				MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}

		private void btnSetupUseHumiOut_Click(object sender, RoutedEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			if (controller.IsRunning)
			{
				MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			bool bOn = (controller.recent_data[29] & 2) > 0;

			MessageBoxResult result;
			if (bOn)
				result = MessageBox.Show("가습출력을 사용하지 않겠습니까?", "가습출력", MessageBoxButton.YesNo, MessageBoxImage.Question);
			else
				result = MessageBox.Show("가습출력을 사용하시겠습니까?", "가습출력", MessageBoxButton.YesNo, MessageBoxImage.Question);
			if (result == MessageBoxResult.No)
				return;

			bOn = !bOn;
			// Clears bit 1 and sets it again only when turning on. From 5, turning it on gives (5
			// & ~2) | 2 = 7.
			ushort value = (ushort)(controller.recent_data[29] & ~(ushort)2);
			if (bOn) value |= 2;
			string displayValue = string.Format("가습출력 {0}", bOn ? "사용함" : Res2Str("unused"));

			if (SetValueForController((ushort)229, (double)value, displayValue))
			{
				MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}
			else
			{
				MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}

		private void btnSetupUseDehumiOut_Click(object sender, RoutedEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			if (controller.IsRunning)
			{
				MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			bool bOn = (controller.recent_data[29] & 4) > 0;

			MessageBoxResult result;
			if (bOn)
				result = MessageBox.Show("제습출력을 사용하지 않겠습니까?", "제습출력", MessageBoxButton.YesNo, MessageBoxImage.Question);
			else
				result = MessageBox.Show("제습출력을 사용하시겠습니까?", "제습출력", MessageBoxButton.YesNo, MessageBoxImage.Question);
			if (result == MessageBoxResult.No)
				return;

			bOn = !bOn;
			// Changes bit 2 only. From 7, turning it off gives 7 & ~4 = 3.
			ushort value = (ushort)(controller.recent_data[29] & ~(ushort)4);
			if (bOn) value |= 4;
			string displayValue = string.Format("제습출력 {0}", bOn ? "사용함" : Res2Str("unused"));

			if (SetValueForController((ushort)229, (double)value, displayValue))
			{
				MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}
			else
			{
				MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
			}
		}

		private void btnSetupLPAlarm_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems values = new ListValueItems();
			// Builds the minute entries: codes 60 to 119 map to 1분 to 60분, the same encoding
			// UpdateUI decodes. Codes 1 to 59 are entered as seconds.
			for (int index = 0; index < 60; index++)
			{
				values.Add(index + 60, string.Format("{0}분", index + 1));
			}

			this.SetupControllerValue_MultiMatchedValue("LP알람", this.txtSetupLPAlarm.Text, Res2Str("sec"), 230, 1, "범위:1~59초", 1, 59, true, values, this.controller.recent_data[30]);
		}

		private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue("콤프알람", this.txtSetupCompAlarm.Text, Res2Str("sec"), 232, 1, "범위:1~250초", 0, 250);
		}

		private void btnSetupLPUnstable_Click(object sender, RoutedEventArgs e)
		{
			// Raw 0 is the unused entry of register 33.
			this.SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable"), this.txtSetupLPUnstable.Text, "회", 233, 1, "범위:1~20회", 1, 20, true, 0, Res2Str("unused"), this.controller.recent_data[33] == 0);
		}

		private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			// The power and forced-defrost clicks both target address 234 with the current raw
			// register 34 value. They differ only in which base method is called and which image
			// type is passed.
			SetupChangePowerValue(234, (ushort)controller.recent_data[34], (ushort)AboveImageType.POWER);
		}

		private void imgForcedDefrosting_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			SetupChangeDefrostValue(234, (ushort)controller.recent_data[34], (byte)AboveImageType.FORCED_DEFROSTING);
		}

		public override void InitializeUI()
		{
			// Puts the view into a blank state. The animation stops, both buttons show NONE, every
			// LED and warning image goes through SetLEDForSystem with a zero status and mask, and
			// every value text is cleared.
			RunAnimation(ani, false);

			SetImagePowerButton(this.imgPower, 0, AboveImageType.NONE);
			SetImageDefrostButton(this.imgForcedDefrosting, 0, AboveImageType.NONE);

			SetLEDForSystem(0, 0, this.imgSystemSV);
			SetLEDForSystem(0, 0, this.imgSystemComp);
			SetLEDForSystem(0, 0, this.imgSystemHumi);
			SetLEDForSystem(0, 0, this.imgSystemFan);
			SetLEDForSystem(0, 0, this.imgSystemDefrostHeater);

			SetLEDForSystem(0, 0, this.imgSystemThermalHeater);
			SetLEDForSystem(0, 0, this.imgSystemDehumi);

			SetLEDForSystem(0, 0, this.imgWarnTHSensor);
			SetLEDForSystem(0, 0, this.imgWarnMaterialTemper);
			SetLEDForSystem(0, 0, this.imgWarnDischargeTemper);
			SetLEDForSystem(0, 0, this.imgWarnFan);
			SetLEDForSystem(0, 0, this.imgWarnComp);
			SetLEDForSystem(0, 0, this.imgWarnLP1);
			SetLEDForSystem(0, 0, this.imgWarnHighTemper);
			SetLEDForSystem(0, 0, this.imgWarnLowTemper);
			SetLEDForSystem(0, 0, this.imgWarnLowerLimitTemper);

			UpdateTextBlock(this.curTemper, "");
			UpdateTextBlock(this.curHumid, "");
			UpdateTextBlock(this.curDischargeTemper, "");
			UpdateTextBlock(this.curMaterialTemper, "");
			UpdateTextBlock(this.txtSetupTemper, "");
			UpdateTextBlock(this.txtSetupHumidity, "");
			UpdateTextBlock(this.txtSetupCoolingTolerance, "");
			UpdateTextBlock(this.txtSetupHeatingTolerance, "");
			UpdateTextBlock(this.txtSetupDefrostCycle, "");
			UpdateTextBlock(this.txtSetupDefrostTime, "");

			UpdateTextBlock(this.txtSetupAirBlowDelayAfterDefrost, "");
			UpdateTextBlock(this.txtSetupSVDelayAfterDefrost, "");

			UpdateTextBlock(this.txtSetupDehumidDeviation, "");
			UpdateTextBlock(this.txtSetupAirBlowDelayAfterDehumid, "");
			UpdateTextBlock(this.txtSetupHumiDeviationAfterDehumid, "");
			UpdateTextBlock(this.txtSetupDehumiOutAfterDehumid, "");

			UpdateTextBlock(this.txtSetupCalTemper, "");
			UpdateTextBlock(this.txtSetupCalHumi, "");
			UpdateTextBlock(this.txtSetupHighTemper, "");
			UpdateTextBlock(this.txtSetupLowTemper, "");

			UpdateTextBlock(this.txtSetupUseMaterialTemper, "");
			UpdateTextBlock(this.txtSetupMaterialTemperDeviation, "");

			UpdateTextBlock(this.txtSetupUseDischargeTemper, "");
			UpdateTextBlock(this.txtSetupDischargeTemperDeviation, "");

			UpdateTextBlock(this.txtSetupDefrostType, "");
			UpdateTextBlock(this.txtSetupAirBlowType, "");
			UpdateTextBlock(this.txtSetupPumpDown, "");
			UpdateTextBlock(this.txtSetupPumpDownOnRemote, "");

			UpdateTextBlock(this.txtSetupUseFanOut, "");
			UpdateTextBlock(this.txtSetupUseHumiOut, "");
			UpdateTextBlock(this.txtSetupUseDehumiOut, "");

			UpdateTextBlock(this.txtSetupLowLimitAlarm, "");
			UpdateTextBlock(this.txtSetupLPAlarm, "");
			UpdateTextBlock(this.txtSetupCompAlarm, "");
			UpdateTextBlock(this.txtSetupLPUnstable, "");
		}
	}
}
