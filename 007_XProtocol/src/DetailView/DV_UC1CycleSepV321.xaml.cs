/*
 * Shows a cooling controller's settings, outputs, alarms and inner temperature from a raw register
 * byte array, and opens edit dialogs that write single settings back. UpdateUI decodes each
 * address through CalAddress, formats the values into text blocks, and sets LED images and
 * animation parts. It then starts or stops a background thread that blinks the remote-stop label,
 * and last queues the inner temperature onto a time-windowed realtime graph. The click handlers
 * read current values from controller.recent_data and pass a title, address, scale factor and
 * allowed range to base-class setup dialogs. InitializeUI blanks the same controls.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_UC1CycleSepV321.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_UC1CycleSepV321 : BaseDetailView
	{
		/// <summary>
		/// Points of the inner-temperature line, each pairing a timestamp with a value. Items are
		/// appended at the end and removed from the front, so index 0 holds the oldest point and
		/// the last index holds the newest.
		/// </summary>
		private ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;

        /// <summary>
        /// Parameterless constructor: builds the graph but sets neither the controller name label
        /// nor the inherited controller field.
        /// </summary>
        public DV_UC1CycleSepV321()
		{
			InitializeComponent();
			Init();
		}

		/// <summary>
		/// Shows the controller name and keeps ctrl in the inherited controller field. The click
		/// handlers read recent_data from that field, and the power and defrost handlers null-check
		/// it.
		/// </summary>
		public DV_UC1CycleSepV321(Controller ctrl, string controllerName)
		{
			InitializeComponent();

			UpdateTextBlock(txtDetailController, controllerName);
			controller = ctrl;

			// Init must run after InitializeComponent because it uses realtimePlotter and
			// dateAxis, which the XAML creates.
			Init();
		}

		private void Init()
		{
			// A new collection on each Init. The data source built next wraps this exact instance,
			// so UpdateRealtimeGraphCall must keep adding to and removing from the same field for
			// the plot to follow.
			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
			// Registers the single plotted line: 2.0 thick, with its legend text taken from the
			// "temper" resource.
			realtimePlotter.AddLineGraph(
				CreateRealtimeGraphDataSource(rtgraph_col1),
				Color.FromRgb(0xFF, 0xA1, 0x00),
				2.0,
				Res2Str("temper")
			);

			// Moves the legend to the right edge of the plotter.
			realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
		}

		/// <summary>
		/// Builds the plotter's data source over a point collection. X comes from each item's Date
		/// mapped through dateAxis, so the horizontal axis shows time. Y is the raw Rate, so a Rate
		/// of 23.5 plots at 23.5.
		/// </summary>
		protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>
			CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
		{
			var d1 = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);

			d1.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
			d1.SetYMapping(ci => ci.Rate);

			return d1;
		}

		/* 원격접점출력 비활성화 처리 */
		delegate void UPdateRemoteVisibility(bool bVal);
		/// <summary>
		/// Shows or hides txtRemoteStop. A caller without dispatcher access, such as the flicker
		/// thread, has the call re-posted with the same argument via BeginInvoke and returns at
		/// once, and the change lands later on the UI thread. Hidden keeps the label's layout
		/// space, unlike Collapsed.
		/// </summary>
		public void RemoteVisibility(bool bVal)
		{
			if (txtRemoteStop.CheckAccess())
				if(bVal)
					txtRemoteStop.Visibility = Visibility.Visible;
				else
					txtRemoteStop.Visibility = Visibility.Hidden;
			else
				txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), new object[] { bVal });
		}

		/// <summary>
		/// The state the flicker loop shows next: true means the next pass makes the label visible.
		/// </summary>
		private bool bFlicker = false;
		/// <summary>
		/// The background thread running RemoteFlicker. UpdateUI replaces it only when it is null
		/// or no longer alive.
		/// </summary>
		private Thread thFlicker = null;
		/// <summary>
		/// Loop condition for RemoteFlicker. Clearing it ends the loop once the current sleep
		/// finishes, so shutdown can take up to 1.5 s.
		/// </summary>
		private bool bthFlicker = false;
		/// <summary>
		/// Flicker thread body. It alternates the label visible for 1500 ms and hidden for 500 ms,
		/// a 2-second cycle, until bthFlicker is cleared. Each visibility call is queued onto the
		/// dispatcher because this runs off the UI thread.
		/// </summary>
		public void RemoteFlicker()
		{
			while (bthFlicker)
            {
				if (bFlicker)
				{
					RemoteVisibility(true);
					bFlicker = false;
					// Long visible phase followed by a short hidden phase, so the label reads as
					// mostly on.
					Thread.Sleep(1500);
				}
				else
				{
					RemoteVisibility(false);
					bFlicker = true;
					Thread.Sleep(500);
				}
			}
		}

        /// <summary>
        /// Decodes one register snapshot into the screen. It returns without touching anything on
        /// null or empty data. Most positions come from CalAddress helpers keyed by address, while
        /// the animation and defrost timer read a few raw byte indices directly. The realtime graph
        /// is updated last, with the inner temperature decoded along the way.
        /// </summary>
        public override void UpdateUI(byte[] data)
		{
			if (data == null) return;
			if (data.Length == 0) return;

			#region 설정값 출력

			// Scratch variables reused for every address below: sTmp for signed values, usTmp for
			// unsigned, sTmp2 for labels shared by several text blocks.
			short sTmp;
			ushort usTmp;
			string sTmp2 = string.Empty;

			//0040 목표온도룰 표현
			sTmp = CalAddress.mGetConverterAddrToInt16(data, 200);
			// Signed value in tenths of a degree. For example, -125 shows as "-12.5℃" and 250 as
			// "25.0℃". The set-temperature dialog uses scale 10.0 to match.
			UpdateTextBlock(txtSetupTemper, String.Format("{0:F1}℃", (double)(sTmp * 0.1)));

			//0041
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 201);
			// Unsigned tenths, so the value is never negative: 15 shows as "1.5℃".
			UpdateTextBlock(txtSetupCoolingTolerance, String.Format("{0:F1}℃", (double)(usTmp * 0.1)));

			//0042
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 202);
			// Zero means the setting is off and shows the "unused" resource instead of "0.0℃".
			// Most duration fields below follow the same zero-means-unused rule.
			if (usTmp == 0)
				UpdateTextBlock(txtSetupHeatingTolerance, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupHeatingTolerance, String.Format("{0:F1}℃", (double)(usTmp * 0.1)));

			//0043
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 203);
			// Non-zero values are whole seconds with a Korean unit suffix, so 30 shows as "30초".
			if (usTmp == 0)
				UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupPowerReturn, String.Format("{0}초", usTmp));

			//0044
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 204);
			if (usTmp == 0)
				UpdateTextBlock(txtSetupStopWait, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupStopWait, String.Format("{0}초", usTmp));

			//0045
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 205);
			// Codes 0, 1 and 2 map to the manual, auto and mixing resources. Any other code shows
			// the literal "unknown" rather than a resource string.
			if (usTmp == 0)
				UpdateTextBlock(txtSetupAirBlowType, Res2Str("manual"));
			else if (usTmp == 1)
				UpdateTextBlock(txtSetupAirBlowType, Res2Str("auto"));
			else if (usTmp == 2)
				UpdateTextBlock(txtSetupAirBlowType, Res2Str("mixing"));
			else
				UpdateTextBlock(txtSetupAirBlowType, "unknown");

			//0046 미사용
			//0047 미사용
			//0048
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 208);
			// Cooling wait in seconds, with zero shown as unused.
			if (usTmp == 0)
				UpdateTextBlock(txtSetupCoolingWait, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupCoolingWait, String.Format("{0}초", usTmp));

			//0065 (210) PUMP DOWN 값
			sTmp = CalAddress.mGetConverterAddrToInt16(data, 210);
			// Read as signed so that -1 stays -1 rather than 65535. -1 is shown as "LP", 0 as
			// unused, and positive values as seconds. The pump-down dialog accepts the same two
			// special values.
			if (sTmp == -1)
				UpdateTextBlock(txtSetupPumpDown, "LP");
			else if (sTmp == 0)
				UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupPumpDown, String.Format("{0}초", sTmp));

			//0066 (211) DI5
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 211);
			// The DI5 meaning (defrost, OP or Unknown) is computed once into sTmp2 and written to
			// three blocks, so the setting title, setting value and contact-point title always
			// agree.
			if (usTmp == 0)
				sTmp2 = Res2Str("defrost");
			else if (usTmp == 1)
				sTmp2 = "OP";
			else
				sTmp2 = "Unknown";
			UpdateTextBlock(txtSetupTitleDefrostOrOPTime, sTmp2);
			UpdateTextBlock(txtSetupDI5, sTmp2);
			UpdateTextBlock(txtCPDI5Title, sTmp2);

			//0067 (212) DI6
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 212);
			// DI6 uses Korean literal labels here, while its edit dialog uses the "rp" and
			// "supercooling" resources.
			if (usTmp == 0)
				sTmp2 = "역상";
			else if (usTmp == 1)
				sTmp2 = "과냉";
			else
				sTmp2 = "Unknown";
			UpdateTextBlock(txtSetupTitleReverseOrOverCooling, sTmp2);
			UpdateTextBlock(txtSetupDI6, sTmp2);
			UpdateTextBlock(txtCPDI6Title, sTmp2);

			//0068 (213) DI7
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 213);
			// DI7 is either INT or the door label, written to the same three kinds of block as
			// DI5.
			if (usTmp == 0)
				sTmp2 = "INT";
			else if (usTmp == 1)
				sTmp2 = "도어";
			else
				sTmp2 = "Unknown";
			UpdateTextBlock(txtSetupTitleINTOrDoor, sTmp2);
			UpdateTextBlock(txtSetupDI7, sTmp2);
			UpdateTextBlock(txtCPDI7Title, sTmp2);

			//0069 (214) 미사용 값
			//0070 (215) 접점 상태 값
			var uTmp = CalAddress.mGetConverterAddressPos(215);
			// The contact flags for address 215 sit in the byte after CalAddress's position, one
			// bit per input from 0x01 (air blow) to 0x80 (remote). A set bit shows N.C. and a
			// clear bit N.O. For example, 0x05 marks air blow and LP as N.C. and the rest as N.O.
			UpdateTextBlock(txtCPAirblow, (data[uTmp + 1] & 1) > 0 ? "N.C." : "N.O.");
			UpdateTextBlock(txtCPComp, (data[uTmp + 1] & 2) > 0 ? "N.C." : "N.O.");
			UpdateTextBlock(txtCPLP, (data[uTmp + 1] & 4) > 0 ? "N.C." : "N.O.");
			UpdateTextBlock(txtCPHP, (data[uTmp + 1] & 8) > 0 ? "N.C." : "N.O.");
			UpdateTextBlock(txtCPDI5, (data[uTmp + 1] & 16) > 0 ? "N.C." : "N.O.");
			UpdateTextBlock(txtCPDI6, (data[uTmp + 1] & 32) > 0 ? "N.C." : "N.O.");
			UpdateTextBlock(txtCPDI7, (data[uTmp + 1] & 64) > 0 ? "N.C." : "N.O.");
			UpdateTextBlock(txtCPRemote, (data[uTmp + 1] & 128) > 0 ? "N.C." : "N.O.");

			//0071 (216) 송풍경보
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 216);
			// The alarm delays for addresses 216–223 all use the zero-means-unused,
			// otherwise-seconds pattern.
			if (usTmp == 0)
				UpdateTextBlock(txtSetupAirBlowTime, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupAirBlowTime, String.Format("{0}초", usTmp));

			//0072 (217) 콤프경보
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 217);
			if (usTmp == 0)
				UpdateTextBlock(txtSetupCompTime, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupCompTime, String.Format("{0}초", usTmp));

			//0073 (218) 저압경보
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 218);
			if (usTmp == 0)
				UpdateTextBlock(txtSetupLowPressureTime, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupLowPressureTime, String.Format("{0}초", usTmp));

			//0074 (219) 고압경보
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 219);
			if (usTmp == 0)
				UpdateTextBlock(txtSetupHiPressureTime, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupHiPressureTime, String.Format("{0}초", usTmp));

			//0075 (220) DI5 설정값
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 220);
			// The DI5 alarm delay value. Its title block was already set above from address 211.
			if (usTmp == 0)
				UpdateTextBlock(txtSetupDefrostOrOPTime, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupDefrostOrOPTime, String.Format("{0}초", usTmp));

			//0076 (221) DI6 설정값
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 221);
			if (usTmp == 0)
				UpdateTextBlock(txtSetupReverseOrOverCooling, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupReverseOrOverCooling, String.Format("{0}초", usTmp));

			//0077 (222) DI7 설정값
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 222);
			if (usTmp == 0)
				UpdateTextBlock(txtSetupINTOrDoor, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupINTOrDoor, String.Format("{0}초", usTmp));

			//0078 (223) 원격경보
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 223);
			if (usTmp == 0)
				UpdateTextBlock(txtSetupRemoteTime, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupRemoteTime, String.Format("{0}초", usTmp));

			//0079 (224) 제상종류
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 224);
			// Defrost type codes 0–3 follow the same order as the list offered by
			// btnSetupDefrostType_Click.
			if (usTmp == 0)
				UpdateTextBlock(txtSetupDefrostType, Res2Str("unused"));
			else if (usTmp == 1)
				UpdateTextBlock(txtSetupDefrostType, Res2Str("heater"));
			else if (usTmp == 2)
				UpdateTextBlock(txtSetupDefrostType, Res2Str("natural"));
			else if (usTmp == 3)
				UpdateTextBlock(txtSetupDefrostType, Res2Str("hotgas"));
			else
				UpdateTextBlock(txtSetupDefrostType, "unknown");

			//0080 (225) 제상 개시
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 225);
			// Code 4 (input) is the option that btnSetupDI5_Click and btnSetupDefrostRun_Click
			// treat specially.
			if (usTmp == 0)
				UpdateTextBlock(txtSetupDefrostRun, Res2Str("cycle"));
			else if (usTmp == 1)
				UpdateTextBlock(txtSetupDefrostRun, Res2Str("temper"));
			else if (usTmp == 2)
				UpdateTextBlock(txtSetupDefrostRun, "주기온도");
			else if (usTmp == 3)
				UpdateTextBlock(txtSetupDefrostRun, Res2Str("comp_run_time"));
			else if (usTmp == 4)
				UpdateTextBlock(txtSetupDefrostRun, "입력");
			else
				UpdateTextBlock(txtSetupDefrostRun, "unknown");

			//0081 (226) 제상 정지
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 226);
			// Defrost stop codes 0–2 follow the same order as btnSetupDefrostStop_Click's list.
			if (usTmp == 0)
				UpdateTextBlock(txtSetupDefrostStop, "시간");
			else if (usTmp == 1)
				UpdateTextBlock(txtSetupDefrostStop, Res2Str("temper"));
			else if (usTmp == 2)
				UpdateTextBlock(txtSetupDefrostStop, "시간온도");
			else
				UpdateTextBlock(txtSetupDefrostStop, "unknown");

			//0082 (227) 제상 주기
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 227);
			// No zero special case here: 0 shows as "0" followed by the hours resource.
			UpdateTextBlock(txtSetupDefrostCycle, String.Format("{0}{1}", usTmp, Res2Str("hours")));

			//0083 (228) 제상 시간
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 228);
			UpdateTextBlock(txtSetupDefrostTime, String.Format("{0}{1}", usTmp, Res2Str("minute")));

			//0084 (229) 제상 센서
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 229);
			// Only value 1 counts as used, and it also shows the defrost-temperature row in the
			// current-values panel. Any other value hides that row and shows unused.
			if (usTmp == 1)
			{
				ValuesVisibilityControl_CurValuesPanel(true);
				UpdateTextBlock(txtSetupDefrostSensor, Res2Str("used"));
			}else
			{
				ValuesVisibilityControl_CurValuesPanel(false);
				UpdateTextBlock(txtSetupDefrostSensor, Res2Str("unused"));
			}

			//0085 (230) 제상 시작 온도
			sTmp = CalAddress.mGetConverterAddrToInt16(data, 230);
			// Defrost start and end temperatures are signed tenths, like address 200.
			UpdateTextBlock(txtSetupDefrostStartTemper, String.Format("{0:F1}℃", (double)(sTmp * 0.1)));

			//0086 (231) 제상 마감 온도
			sTmp = CalAddress.mGetConverterAddrToInt16(data, 231);
			UpdateTextBlock(txtSetupDefrostEndTemper, String.Format("{0:F1}℃", (double)(sTmp * 0.1)));

			//0087 (232) 제상 후 송풍 지연
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 232);
			if (usTmp == 0)
				UpdateTextBlock(txtSetupDefrostAfterAirblow, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupDefrostAfterAirblow, String.Format("{0}초", usTmp));

			//0088 (233) 제상 후 냉각 지연
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 233);
			if (usTmp == 0)
				UpdateTextBlock(txtSetupDefrostAfterCooling, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupDefrostAfterCooling, String.Format("{0}초", usTmp));

			//0089 (234) 제상 후 고온경보 지연
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 234);
			// Minutes, with no unused case, so 0 shows as "0" plus the minute resource.
			UpdateTextBlock(txtSetupDefrostAfterHiTemper, String.Format("{0}{1}", usTmp, Res2Str("minute"))); //단위 분

			//0090 (235) 실내 온도 보정
			sbyte sbtmp = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 235);
			// The helper returns an sbyte, so only -128..127 reach here and the display spans
			// -12.8..12.7℃. For example, -5 shows as "-0.5℃".
			UpdateTextBlock(txtSetupInteriorCal, String.Format("{0:F1}℃", (double)(sbtmp * 0.1)));

			//0091 (236) 제상 온도 보정
			sbtmp = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 236);
			UpdateTextBlock(txtSetupDefrostCal, String.Format("{0:F1}℃", (double)(sbtmp * 0.1)));

			//0092 (237) 저온경보
			sTmp = CalAddress.mGetConverterAddrToInt16(data, 237);
			// These alarm limits are whole degrees, not tenths, so 5 shows as "5℃".
			if (sTmp == -51) //context : 저온경보 off 값 : -51
				UpdateTextBlock(txtSetupLowTemperWarn, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupLowTemperWarn, String.Format("{0}℃", sTmp));

			//0093 (238) 고온경보
			sTmp = CalAddress.mGetConverterAddrToInt16(data, 238);
			if (sTmp == -51) //context : 고온경보 off 값 : -51
				UpdateTextBlock(txtSetupHiTemperWarn, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupHiTemperWarn, String.Format("{0}℃", sTmp));

			//0094 (239) LP 알림
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 239);
			// Count per hour, for example "3회/H". Zero means unused.
			if (usTmp == 0)
				UpdateTextBlock(txtSetupLPInstability, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupLPInstability, String.Format("{0}회/H", usTmp));

			//0095 (240) 송풍 구동 시간
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 240);
			// Accumulated running hours for air blow, compressor and defrost, shown as raw counts
			// with no unused case.
			UpdateTextBlock(txtAirblowAccumTime, String.Format("{0}{1}", usTmp, Res2Str("hours")));

			//0096 (241) 압축기 구동 시간
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 241);
			UpdateTextBlock(txtCompAccumTime, String.Format("{0}{1}", usTmp, Res2Str("hours")));

			//0097 (242) 제상 구동 시간
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 242);
			UpdateTextBlock(txtDefrostAccumTime, String.Format("{0}{1}", usTmp, Res2Str("hours")));

			//출력 절대주소 244 LedPannel-1
			uTmp = CalAddress.mGetConverterAddressPos(244);
			// Bit 0x01 of the byte after address 244's position drives the power image and bit
			// 0x02 the forced-defrost image. The click handlers send the same masks back.
			SetImagePowerButton(imgPower, data[uTmp + 1], 1);
			SetImageDefrostButton(imgForcedDefrost, data[uTmp + 1], 2); //context : 강제제상 적용

			//출력 절대주소 245 LedPannel-2
			uTmp = CalAddress.mGetConverterAddressPos(245);
			// Address 245 uses both bytes. Eight warnings come from bits 0x01–0x80 of the byte
			// after the position, and six more from bits 0x01–0x20 of the byte at the position.
			this.SetLEDForWarning(data[uTmp + 1], 0x01, imgWarnAirblow);
			this.SetLEDForWarning(data[uTmp + 1], 0x02, imgWarnComp);
			this.SetLEDForWarning(data[uTmp + 1], 0x04, imgWarnLP);
			this.SetLEDForWarning(data[uTmp + 1], 0x08, imgWarnHP);
			this.SetLEDForWarning(data[uTmp + 1], 0x10, imgWarnOP);
			this.SetLEDForWarning(data[uTmp + 1], 0x20, imgWarnReverse);
			this.SetLEDForWarning(data[uTmp + 1], 0x40, imgWarnOverCooling);
			this.SetLEDForWarning(data[uTmp + 1], 0x80, imgWarnINT);
			// From here on the LED bits come from the byte at the position itself, not the byte
			// after it.
			this.SetLEDForWarning(data[uTmp], 0x01, imgWarnDefrost);
			this.SetLEDForWarning(data[uTmp], 0x02, imgWarnInnerTemper);
			this.SetLEDForWarning(data[uTmp], 0x04, imgWarnDefrostTemper);
			this.SetLEDForWarning(data[uTmp], 0x08, imgWarnHiTemper);
			this.SetLEDForWarning(data[uTmp], 0x10, imgWarnLowTemper);
			this.SetLEDForWarning(data[uTmp], 0x20, imgWarnLPInstability);

			//절대주소 255 실내온도
			sTmp = CalAddress.mGetConverterAddrToInt16(data, 255);
			// Kept as a double because it is both displayed and passed to UpdateRealtimeGraph at
			// the end of this method.
			double realTemper = (double)(sTmp * 0.1);
			UpdateTextBlock(curInnerTemper, String.Format("{0:F1}℃", realTemper));

			//절대주소 256 제상온도
			sTmp = CalAddress.mGetConverterAddrToInt16(data, 256);
			UpdateTextBlock(curDefrostTemper, String.Format("{0:F1}℃", (double)(sTmp * 0.1)));

			//12280
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 261);
			// Value 0 stops the blinking. It hides the label, clears both flags, and waits up to
			// 500 ms for a live thread to finish, so one snapshot can block its caller for at most
			// that long. Values other than 0 and 1 leave any blinker as it is.
			if (usTmp == 0)
			{
				RemoteVisibility(false);
				bFlicker = false;
				bthFlicker = false;
				// The null check covers snapshots before any blinker was ever started.
				if(thFlicker!=null)
                {
					if(thFlicker.IsAlive)
                    {
						thFlicker.Join(500);
                    }
                }
				
			}
			else if (usTmp == 1)
			{
				//원격스위치가 설정되어 있을 경우 원격정지 표시 깜빡이기
				if(thFlicker==null)
                {
					// Value 1 starts a blinker only when none exists or the previous one has
					// ended, so repeated snapshots of 1 do not stack up threads.
					bFlicker = true;
					bthFlicker = true;
					thFlicker = new Thread(RemoteFlicker);
					// As a background thread it does not keep the process alive on exit.
					thFlicker.IsBackground = true;
					thFlicker.Start();
                }else if (!thFlicker.IsAlive)
				{
					bFlicker = true;
					bthFlicker = true;
					thFlicker = new Thread(RemoteFlicker);
					thFlicker.IsBackground = true;
					thFlicker.Start();
				}
			}

			//12281 컴프대기
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 262);
			// Compressor wait, agitation run and agitation stop use the zero-means-unused rule, in
			// seconds, minutes and minutes respectively.
			if (usTmp == 0)
				UpdateTextBlock(txtSetupCompWait, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupCompWait, String.Format("{0}초", usTmp));

			//12282 교반운전
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 263);
			if (usTmp == 0)
				UpdateTextBlock(txtSetupAgitationRun, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupAgitationRun, String.Format("{0}{1}", usTmp, Res2Str("minute")));

			//12284 교반정지
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 264);
			if (usTmp == 0)
				UpdateTextBlock(txtSetupAgitationStop, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupAgitationStop, String.Format("{0}{1}", usTmp, Res2Str("minute")));

			//12285 알람동작
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 265);
			// Alarm action codes 0 and 1 match the alarm action dialog's list. Other codes show
			// "unknown".
			if (usTmp == 0)
				UpdateTextBlock(txtSetupAlarmRun, Res2Str("stop_whole_system"));
			else if (usTmp == 1)
				UpdateTextBlock(txtSetupAlarmRun, Res2Str("indivisual_stop"));
			else
				UpdateTextBlock(txtSetupAlarmRun, "unknown");

			//12286 센서감도
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 266);
			// Sensitivity codes 0, 1 and 2 stand for 32, 64 and 128 counts, the same labels the
			// dialog offers.
			if (usTmp == 0)
				UpdateTextBlock(txtSetupSensorSensitivity, "32회");
			else if (usTmp == 1)
				UpdateTextBlock(txtSetupSensorSensitivity, "64회");
			else if (usTmp == 2)
				UpdateTextBlock(txtSetupSensorSensitivity, "128회");
			else
				UpdateTextBlock(txtSetupSensorSensitivity, "unknown");

			// The byte after address 253's position carries one bit per output, 0x01 (air blow)
			// through 0x80 (alarm). The same byte drives the animation parts further down.
			uTmp = CalAddress.mGetConverterAddressPos(253);
			this.SetLEDForSystem(data[uTmp + 1], 0x01, imgOutputAirblow);
			this.SetLEDForSystem(data[uTmp + 1], 0x02, imgOutputMagnet);
			this.SetLEDForSystem(data[uTmp + 1], 0x04, imgOutputComp);
			this.SetLEDForSystem(data[uTmp + 1], 0x08, imgOutputHeater1);
			this.SetLEDForSystem(data[uTmp + 1], 0x10, imgOutputHeater2);
			this.SetLEDForSystem(data[uTmp + 1], 0x20, imgOutputDoor);
			this.SetLEDForSystem(data[uTmp + 1], 0x40, imgOutputDefrost);
			this.SetLEDForSystem(data[uTmp + 1], 0x80, imgOutputAlarm);

			// 재기동 시 상태 확인
			if ((data[110] & 0x40) > 0 || (data[92] & 0x02) > 0 || (data[110] & 0x20) > 0)
				//700 제상
				UpdateAnimation(ani, "Defrost", true);
			else
				UpdateAnimation(ani, "Defrost", false);

			// The defrost animation just above tests raw bytes 110 and 92 directly, not CalAddress
			// positions. Here the 253 output byte is read again for the other parts.
			uTmp = CalAddress.mGetConverterAddressPos(253);
			// Bit 0x02, the same bit as the magnet output LED, runs the solenoid valve animation.
			if ((data[uTmp + 1] & 0x02) > 0)
				//솔밸보
				UpdateAnimation(ani, "SolenoidValve", true);
			else
				UpdateAnimation(ani, "SolenoidValve", false);

			// Bit 0x04, the compressor output, animates the compressor, the condenser and (below)
			// the pipe together.
			if ((data[uTmp + 1] & 0x04) > 0)
			{
				//압축기 / 응축기
				UpdateAnimation(ani, "Compressor", true);
				UpdateAnimation(ani, "Condensor", true);
			}
			else
			{
				UpdateAnimation(ani, "Compressor", false);
				UpdateAnimation(ani, "Condensor", false);
			}

			if ((data[uTmp + 1] & 0x04) > 0)
				//압축기
				UpdateAnimation(ani, "Pipe", true);
			else
				UpdateAnimation(ani, "Pipe", false);

			// Door animation follows bit 0x20 and evaporator follows bit 0x01, matching the door
			// and air blow output LEDs.
			if ((data[uTmp + 1] & 0x20) > 0) //도어
				UpdateAnimation(ani, "Door", true);
			else
				UpdateAnimation(ani, "Door", false);

			if ((data[uTmp + 1] & 0x01) > 0)
				UpdateAnimation(ani, "Evaporator", true);
			else
				UpdateAnimation(ani, "Evaporator", false);

			// 제상 타이머
			uTmp = CalAddress.mGetConverterAddressPos(244);
			// When bit 0x02 after address 244 (the forced-defrost bit) is set, it shows minutes
			// and seconds left until defrost ends from raw bytes 118 and 120. Otherwise it shows
			// hours and minutes until defrost starts from bytes 122 and 124. For example, 118=3
			// and 120=15 give "…3분 15초 남음".
			if ((data[uTmp + 1] & 0x02) > 0) //제상
				UpdateTextBlock(txtDefrostingTime, String.Format("제상종료까지 {0}분 {1}초 남음", (int)data[118], (int)data[120]));
			else
				UpdateTextBlock(txtDefrostingTime, String.Format("제상시작까지 {0}시간 {1}분 남음", (int)data[122], (int)data[124]));

			//0098 (267) 히터1 조작 누적
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 267);
			// Heater 1 and 2 accumulated hours, shown as raw counts.
			UpdateTextBlock(txtHeater1AccumTime, String.Format("{0}{1}", usTmp, Res2Str("hours")));

			//0099 (268) 히터2 조작 누적
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 268);
			UpdateTextBlock(txtHeater2AccumTime, String.Format("{0}{1}", usTmp, Res2Str("hours")));

			//0100 (269) 히터 제어
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 269);
			// Heating step: zero shows unused, otherwise the count followed by the step resource,
			// for example "2" plus "step".
			if (usTmp == 0)
				sTmp2 = Res2Str("unused");
			else
				sTmp2 = String.Format("{0}{1}", usTmp, Res2Str("step"));
			UpdateTextBlock(txtSetupHeatingStep, sTmp2);

			//(270) 히터 전환 방식
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 270);
			// Heater shift codes 0 and 1 match btnSetupHeatingShift_Click's list.
			if (usTmp == 0)
				sTmp2 = Res2Str("sequencial_switching");
			else if (usTmp == 1)
				sTmp2 = Res2Str("integral_shift");
			else
				sTmp2 = "unknown";
			UpdateTextBlock(txtSetupHeatingShift, sTmp2);

			//(271) 히터 지연
			usTmp = CalAddress.mGetConverterAddrToUInt16(data, 271);
			if (usTmp == 0)
				UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupHeatingDelay, String.Format("{0}초", usTmp));

			//0110 (272) 외기 온도 제어 사용
			usTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 272);
			// The IgnoreHighBit variant is used here, and any non-zero result counts as used.
			if (usTmp > 0)
				UpdateTextBlock(txtSetupOutsideControlSensor, Res2Str("used"));
			else
				UpdateTextBlock(txtSetupOutsideControlSensor, Res2Str("unused"));

			//0111 (273) 외기 온도 제상 사용
			usTmp = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
			if (usTmp > 0)
				UpdateTextBlock(txtSetupOutsideDefrostSensor, Res2Str("used"));
			else
				UpdateTextBlock(txtSetupOutsideDefrostSensor, Res2Str("unused"));

			//0112 (274) 외기 온도 제어 하한
			sTmp = CalAddress.mGetConverterAddrToInt16(data, 274);
			// The outside-temperature control and defrost limits (addresses 274–277) are signed
			// tenths. Their dialogs keep each lower limit 0.1 below its upper limit.
			UpdateTextBlock(txtSetupOutsideControlSensorLower, String.Format("{0:F1}℃", (double)(sTmp * 0.1)));

			//0113 (275) 외기 온도 제어 상한
			sTmp = CalAddress.mGetConverterAddrToInt16(data, 275);
			UpdateTextBlock(txtSetupOutsideControlSensorUpper, String.Format("{0:F1}℃", (double)(sTmp * 0.1)));

			//0114 (276) 외기 온도 제상 하한
			sTmp = CalAddress.mGetConverterAddrToInt16(data, 276);
			UpdateTextBlock(txtSetupOutsideDefrostSensorLower, String.Format("{0:F1}℃", (double)(sTmp * 0.1)));

			//0115 (277) 외기 온도 제상 상한
			sTmp = CalAddress.mGetConverterAddrToInt16(data, 277);
			UpdateTextBlock(txtSetupOutsideDefrostSensorUpper, String.Format("{0:F1}℃", (double)(sTmp * 0.1)));
			#endregion

			// Queued on the plotter's dispatcher, so UpdateUI itself may run on a non-UI thread.
			UpdateRealtimeGraph(realTemper);
		}

		#region 설정값 제어 처리 함수들

		private delegate void DefrostTemperInCurValuesPanelDelegate(bool bShowDefrostTemper);

		/// <summary>
		/// Always posts through BeginInvoke, even when already on the UI thread, so the row height
		/// changes only after the current call returns.
		/// </summary>
		private void ValuesVisibilityControl_CurValuesPanel(bool bShowDefrostTemper)
        {
			rdefKeyValue2.Dispatcher.BeginInvoke(new DefrostTemperInCurValuesPanelDelegate(ShowDefrostTemperInCurValuesPanel), new object[] { bShowDefrostTemper });
        }

		private void ShowDefrostTemperInCurValuesPanel(bool bShowMaterialTemper)
        {
			// Height 45 shows the row. Height 0 collapses it while keeping its children in the
			// tree, so later text updates still apply.
			if (bShowMaterialTemper)
				rdefKeyValue2.Height = new GridLength(45);
			else
				rdefKeyValue2.Height = new GridLength(0);
		}
		#endregion


		#region 그래프 처리

		private delegate void UpdateRealtimGraphDelegate(double value1);

		/// <summary>
		/// Returns before the point is added. The trimming and adding happen on realtimePlotter's
		/// thread, so rtgraph_col1 is only touched there.
		/// </summary>
		private void UpdateRealtimeGraph(double value1)
		{
			realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1 });
		}

		/// <summary>
		/// Trims old points, then appends one. First it drops points from the front that are older
		/// than RealtimeGraphWidth minutes; with a width of 10, anything over 600 s old goes. Then
		/// it adds the new point only if its time is later than the last point's, keeping times
		/// strictly increasing. Exceptions are logged, not rethrown.
		/// </summary>
		private void UpdateRealtimeGraphCall(double value1)
		{
			try
			{
				// The timestamp is fixed before trimming, so the new point carries the time this
				// queued call started running, not when UpdateUI read the data.
				var dt = DateTime.Now;
				// Only the front item is checked on each pass. Because items are in time order,
				// the loop stops at the first point that is young enough.
				while (true)
				{
					if (rtgraph_col1.Count > 0)
					{
						var tmpValue = rtgraph_col1[0];

						if ((DateTime.Now - tmpValue.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
							rtgraph_col1.RemoveAt(0);

						else
							break;
					}
					else
						break;
				}

				if (rtgraph_col1.Count > 0)
				{
					var tmpValue = rtgraph_col1[rtgraph_col1.Count - 1];

					// A timestamp equal to or earlier than the newest point drops this sample, for
					// example two calls within the same clock tick.
					if (dt <= tmpValue.Date)
						return;
				}

				rtgraph_col1.Add(new RealtimeGraphItem()
				{
					Date = dt,
					Rate = value1
				});
			}
			catch (Exception err)
			{
				// Logs the method name, the message and the stack trace, then carries on so the
				// next sample can still plot.
				Logging.PrintLog("DV_UC1CycleSepV321::UpdateRealtimeGraphCall() : " + err.Message + "\n" + err.StackTrace);
			}
		}
		#endregion

		#region 우클릭 처리

		//전원버튼
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// Without a controller there is no recent_data to read the current panel word from, so
			// an error box shows and nothing is sent.
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"),
								Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			// Sends a change to address 244 based on its current value recent_data[44] and mask
			// 0x1, the same bit that lights imgPower in UpdateUI.
			SetupChangePowerValue(244, (ushort)controller.recent_data[44], 0x1);
		}

		//강제제상
		private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"),
								Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}
			// Mask 0x02 is the bit that UpdateUI uses both for imgForcedDefrost and for choosing
			// the defrost timer text.
			SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 0x02);
		}
		#endregion

		/// <summary>
		/// Set-temperature editor. In these handlers address N's current value is recent_data[N -
		/// 200]. When [72] (address 272, the outside control sensor) is positive, the limits are
		/// [74] and [75] in tenths: -100 and 300 give "-10.0~30.0℃". Otherwise the range is fixed
		/// at -50.0~150.0℃. Scale 10.0 matches the tenths shown for address 200.
		/// </summary>
		private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			//0x1044
			if (controller.recent_data[72] > 0) //context : ??온도범위설정
			{
				int min = controller.recent_data[74]; //context : 범위최소..
				int max = controller.recent_data[75]; //context : 범위최대..
				string RtandEn = String.Format("{0} : {1:F1}~{2:F1}℃", Res2Str("range"), min * 0.1, max * 0.1);
				SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10.0, RtandEn, min * 0.1, max * 0.1);
			}
			else
				SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10.0, "-50.0~150.0℃", -50.0, 150.0);
		}

		/// <summary>
		/// Cooling tolerance in tenths, allowed 0.1~9.9℃.
		/// </summary>
		private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
		{
			//0x1525
			SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10.0, "0.1~9.9℃", 0.1, 9.9);
		}

		/// <summary>
		/// The single-matched variant adds one special value, here 0 shown as unused. Its last
		/// argument says whether the current value, recent_data[2] for address 202, already equals
		/// that special value.
		/// </summary>
		private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
		{
			//0x1528
			SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10.0, "범위:0.1~9.9℃",
				0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[2] == 0);
		}

		/// <summary>
		/// Offers only manual and auto for address 205. btnSetupAirBlowType_Click_1 writes the same
		/// address and also offers mixing.
		/// </summary>
		private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
		{
			//0x152C!
			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("manual"));
			list.Add(1, Res2Str("auto"));
			SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, list);
		}

		/// <summary>
		/// Regular range 1..250 s, plus the special values 0 (unused) and -1 (LP), matching how
		/// UpdateUI shows address 210. The current value is recent_data[10].
		/// </summary>
		private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems spec_list = new ListValueItems();
			spec_list.Add(0, Res2Str("unused"));
			spec_list.Add(-1, "LP");

			SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 210, 1.0, "1~250초",
				1, 250, true, spec_list, controller.recent_data[10]);
		}

		/// <summary>
		/// Power-return delay, 1..250 s, with 0 meaning unused. The current value is
		/// recent_data[3].
		/// </summary>
		private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
		{
			//0x1522 : 정전복귀지연 1초 단위
			SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 203, 1.0,
				"범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[3] == 0);
		}

		private void btnSetupStopWait_Click(object sender, RoutedEventArgs e)
		{
			//0x1523 : 정지딜레이  1~250초
			SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopWait.Text, Res2Str("sec"), 204, 1.0,
				"범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[4] == 0);
		}


		/// <summary>
		/// Three-choice air blow type for address 205: manual, auto and mixing, the same codes
		/// UpdateUI decodes.
		/// </summary>
		private void btnSetupAirBlowType_Click_1(object sender, RoutedEventArgs e)
		{
			//0x152B
			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("manual"));
			list.Add(1, Res2Str("auto"));
			list.Add(2, Res2Str("mixing"));
			SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, list);
		}

		/// <summary>
		/// Cooling wait allows up to 900 s, more than the other 250 s delays.
		/// </summary>
		private void btnSetupCoolingWait_Click(object sender, RoutedEventArgs e)
		{
			//0x1530
			SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingWait.Text, Res2Str("sec"), 208, 1.0, "범위:1~900초",
				1, 900, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
		}
		/// <summary>
		/// Edits address 227 in hours through ParameterSetupControllerValue, with numeric limits
		/// 0..24.
		/// </summary>
		private void btnSetupDefrostCycle_Click_1(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1.0, "1~24시간", 0, 24);
		}
		/// <summary>
		/// Compressor wait for address 262, whose current value is recent_data[62].
		/// </summary>
		private void btnSetupCompWait_Click(object sender, RoutedEventArgs e)
		{
			//0x157F
			SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompWait.Text, Res2Str("sec"), 262, 1.0, "범위:1~250초",
				1, 250, true, 0, Res2Str("unused"), controller.recent_data[62] == 0);
		}

		/// <summary>
		/// Agitation run and stop are minutes, 1..60, with 0 meaning unused.
		/// </summary>
		private void btnSetupAgitationRun_Click(object sender, RoutedEventArgs e)
		{
			//0x1580
			SetupControllerValue_SingleMatchedValue("교반운전", txtSetupAgitationRun.Text, Res2Str("minute"), 263, 1.0, "범위:1~60분",
				1, 60, true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
		}

		private void btnSetupAgitationStop_Click(object sender, RoutedEventArgs e)
		{
			//0x1581
			SetupControllerValue_SingleMatchedValue("교반정지", txtSetupAgitationStop.Text, Res2Str("minute"), 264, 1.0,
				"범위:1~60분", 1, 60, true, 0, Res2Str("unused"), controller.recent_data[64] == 0);
		}

		/// <summary>
		/// Alarm action choice: whole-system stop (0) or individual stop (1).
		/// </summary>
		private void btnSetupAlarmRun_Click(object sender, RoutedEventArgs e)
		{
			//0x1582
			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("stop_whole_system"));
			list.Add(1, Res2Str("indivisual_stop"));
			SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[65], 265, true, list);
		}

		/// <summary>
		/// When defrost start (recent_data[25], address 225) is 4, the input option, DI5 may only
		/// be defrost, so OP is not offered. Otherwise both choices are listed.
		/// </summary>
		private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
		{
			//0x1533
			if (controller.recent_data[25] == 4) //context : 제상개시에서 입력이 선택되었을 경우
			{
				ListValueItems list = new ListValueItems();
				list.Add(0, Res2Str("defrost"));
				SetupControllerListValue("DI5설정", controller.recent_data[11], 211, true, list);
			}
			else
			{
				ListValueItems list = new ListValueItems();
				list.Add(0, Res2Str("defrost"));
				list.Add(1, "OP");
				SetupControllerListValue("DI5설정", controller.recent_data[11], 211, true, list);
			}
		}

		/// <summary>
		/// DI6 choice between reverse phase (0) and supercooling (1), the same codes UpdateUI
		/// shows.
		/// </summary>
		private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
		{
			//0x1534
			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("rp"));
			list.Add(1, Res2Str("supercooling"));
			SetupControllerListValue("DI6설정", controller.recent_data[12], 212, true, list);
		}

		/// <summary>
		/// DI7 choice between INT (0) and door (1).
		/// </summary>
		private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
		{
			//0x1535
			ListValueItems list = new ListValueItems();
			list.Add(0, "INT");
			list.Add(1, Res2Str("door"));
			SetupControllerListValue("DI7설정", controller.recent_data[13], 213, true, list);
		}

		/// <summary>
		/// The alarm delays for addresses 216–219 share the 1..N seconds with 0-as-unused form;
		/// only the low-pressure delay allows 600 s.
		/// </summary>
		private void btnSetupAirBlowTime_Click(object sender, RoutedEventArgs e)
		{
			//0x1538
			SetupControllerValue_SingleMatchedValue("송풍경보시간", txtSetupAirBlowTime.Text, Res2Str("sec"), 216, 1.0, "범위:1~250초",
				1, 250, true, 0, Res2Str("unused"), controller.recent_data[16] == 0);
		}

		private void btnSetupCompTime_Click(object sender, RoutedEventArgs e)
		{
			//0x1539
			SetupControllerValue_SingleMatchedValue("콤프경보시간", txtSetupCompTime.Text, Res2Str("sec"), 217, 1.0, "범위:1~250초",
				1, 250, true, 0, Res2Str("unused"), controller.recent_data[17] == 0);
		}

		private void btnSetupLowPressureTime_Click(object sender, RoutedEventArgs e)
		{
			//0x153A
			SetupControllerValue_SingleMatchedValue("저압경보시간", txtSetupLowPressureTime.Text, Res2Str("sec"), 218, 1.0, "범위:1~600초",
				1, 600, true, 0, Res2Str("unused"), controller.recent_data[18] == 0);
		}

		private void btnSetupHiPressureTime_Click(object sender, RoutedEventArgs e)
		{
			//0x153B
			SetupControllerValue_SingleMatchedValue("고압경보시간", txtSetupHiPressureTime.Text, Res2Str("sec"), 219, 1.0, "범위:1~250초",
				1, 250, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
		}

		/// <summary>
		/// The title depends on the current DI5 mode in recent_data[11]: 0 gives the defrost alarm
		/// title and 1 the OP alarm title. Any other mode shows a warning box and no dialog opens.
		/// </summary>
		private void btnSetupDefrostOrOPTime_Click(object sender, RoutedEventArgs e)
		{
			//0x153C
			int DI5 = controller.recent_data[11];

			string title = string.Empty;
			if (DI5 == 0)
			{
				title = "제상 경보 시간";
			}	
			else if (DI5 == 1)
			{
				title = "OP 경보 시간";
			}
			if (title.Length > 0)
				SetupControllerValue_SingleMatchedValue(title, txtSetupDefrostOrOPTime.Text, Res2Str("sec"), 220, 1.0, "범위:1~250초",
				1, 250, true, 0, Res2Str("unused"), controller.recent_data[20] == 0);
			else
				MessageBox.Show("DI5 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
		}

		/// <summary>
		/// Same title selection for DI6 from recent_data[12]: reverse phase or supercooling.
		/// </summary>
		private void btnSetupReverseOrOverCooling_Click(object sender, RoutedEventArgs e)
		{
			//0x153D
			int DI6 = controller.recent_data[12];
			string title = string.Empty;
			if (DI6 == 0)
				title = "역상 경보 시간";
			else if (DI6 == 1)
				title = "과냉 경보 시간";
			if (title.Length > 0)
				SetupControllerValue_SingleMatchedValue(title, txtSetupReverseOrOverCooling.Text, Res2Str("sec"), 221, 1.0,
				"범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[21] == 0);
			else
				MessageBox.Show("DI6 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
		}

		/// <summary>
		/// Same title selection for DI7 from recent_data[13]: INT or door.
		/// </summary>
		private void btnSetupINTOrDoor_Click(object sender, RoutedEventArgs e)
		{
			//0x153E
			int DI7 = controller.recent_data[13];
			string title = string.Empty;
			if (DI7 == 0)
				title = "INT 경보 시간";
			else if (DI7 == 1)
				title = "도어 경보 시간";
			if (title.Length > 0)
				SetupControllerValue_SingleMatchedValue(title, txtSetupINTOrDoor.Text, Res2Str("sec"), 222, 1.0, "범위:1~250초",
				1, 250, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
			else
				MessageBox.Show("DI7 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
		}

		private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
		{
			//0x153F
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteTime.Text, Res2Str("sec"), 223, 1.0, "범위:1~250초",
				1, 250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
		}

		/// <summary>
		/// Defrost type codes 0–3, unused through hot gas, the same order that UpdateUI decodes.
		/// </summary>
		private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
		{
			//0x1540
			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("unused"));
			list.Add(1, Res2Str("heater"));
			list.Add(2, Res2Str("natural"));
			list.Add(3, Res2Str("hotgas"));
			SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[24], 224, true, list);
		}

		/// <summary>
		/// Option 4 (input) is offered only when DI5 (recent_data[11]) is 0, meaning defrost. This
		/// pairs with btnSetupDI5_Click, which withholds OP while address 225 is 4.
		/// </summary>
		private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
		{
			//0x1541
			int selected_index = controller.recent_data[11];
			if (selected_index == 0)
			{
				ListValueItems list = new ListValueItems();
				list.Add(0, Res2Str("cycle"));
				list.Add(1, Res2Str("temper"));
				list.Add(2, "주기온도");
				list.Add(3, Res2Str("comp_run_time")); //context : 압축기 구동시
				list.Add(4, "입력");
				SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, list);
			}
			else
			{
				ListValueItems list = new ListValueItems();
				list.Add(0, Res2Str("cycle"));
				list.Add(1, Res2Str("temper"));
				list.Add(2, "주기온도");
				list.Add(3, Res2Str("comp_run_time")); //context : 압축기 구동시
				SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, list);
			}
		}

		/// <summary>
		/// Defrost stop by time (0), temperature (1) or time and temperature (2).
		/// </summary>
		private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
		{
			//0x1542
			ListValueItems list = new ListValueItems();
			list.Add(0, "시간");
			list.Add(1, Res2Str("temper"));
			list.Add(2, "시간온도");
			SetupControllerListValue("제상정지", controller.recent_data[26], 226, true, list);
		}

		/// <summary>
		/// Defrost cycle for address 227, limited to 1..24 hours.
		/// </summary>
		private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
		{
			//0x1543
			ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1.0, "1~24시간", 1, 24);
		}

		/// <summary>
		/// Defrost duration, 1..60 minutes.
		/// </summary>
		private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
		{
			//0x1544
			ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 228, 1.0, "1~60분", 1, 60);
		}

		/// <summary>
		/// Choosing 1 makes the next UpdateUI show the defrost-temperature row.
		/// </summary>
		private void btnSetupDefrostSensor_Click(object sender, RoutedEventArgs e)
		{
			//0x1545
			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("unused"));
			list.Add(1, Res2Str("used"));
			SetupControllerListValue("제상센서", controller.recent_data[29], 229, true, list);
		}

		/// <summary>
		/// Defrost start and end temperatures are edited in tenths (scale 10.0) within -50..150℃.
		/// </summary>
		private void btnSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
		{
			//0x1546
			ParameterSetupControllerValue("제상시작온도", txtSetupDefrostStartTemper.Text, "℃", 230, 10.0, "-50.0~150.0℃", -50, 150);
		}

		private void btnSetupDefrostEndTemper_Click(object sender, RoutedEventArgs e)
		{
			//0x1547
			ParameterSetupControllerValue("제상마감온도", txtSetupDefrostEndTemper.Text, "℃", 231, 10.0, "-50.0~150.0℃", -50, 150);
		}

		/// <summary>
		/// The post-defrost air blow and cooling delays allow 1..360 s, with 0 meaning unused.
		/// </summary>
		private void btnSetupDefrostAfterAirblow_Click(object sender, RoutedEventArgs e)
		{
			//0x1548
			SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostAfterAirblow.Text, Res2Str("sec"), 232, 1.0, "범위:1~360초",
				1, 360, true, 0, Res2Str("unused"), controller.recent_data[32] == 0);
		}

		private void btnSetupDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
		{
			//0x1549
			SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostAfterCooling.Text, Res2Str("sec"), 233, 1.0, "범위:1~360초",
				1, 360, true, 0, Res2Str("unused"), controller.recent_data[33] == 0);
		}

		/// <summary>
		/// Post-defrost high-temperature alarm delay, 1..240 minutes, with no unused value.
		/// </summary>
		private void btnSetupDefrostAfterHiTemper_Click(object sender, RoutedEventArgs e)
		{
			//0x154A
			ParameterSetupControllerValue("제상후 고온경보지연", txtSetupDefrostAfterHiTemper.Text, Res2Str("minute"), 234, 1.0, "1~240분", 1, 240);
		}

		/// <summary>
		/// Calibration of ±9.9℃ in tenths, which fits inside the sbyte range UpdateUI decodes.
		/// </summary>
		private void btnSetupInteriorCal_Click(object sender, RoutedEventArgs e)
		{
			//0x154B
			ParameterSetupControllerValue("실내보정", txtSetupInteriorCal.Text, "℃", 235, 10.0, "-9.9 ~ 9.9℃", -9.9, 9.9);
		}

		private void btnSetupDefrostCal_Click(object sender, RoutedEventArgs e)
		{
			//0x154C
			ParameterSetupControllerValue("제상보정", txtSetupDefrostCal.Text, "℃", 236, 10.0, "-9.9 ~ 9.9℃", -9.9, 9.9);
		}

		/// <summary>
		/// Sensitivity codes 0–2 for 32, 64 and 128 counts.
		/// </summary>
		private void btnSetupSensorSensitivity_Click(object sender, RoutedEventArgs e)
		{
			//0x1585
			ListValueItems list = new ListValueItems();
			list.Add(0, "32회");
			list.Add(1, "64회");
			list.Add(2, "128회");
			SetupControllerListValue("센서감도", controller.recent_data[66], 266, true, list);
		}

		/// <summary>
		/// Whole degrees (scale 1.0) within -50..150℃, with -51 as the special unused value. That
		/// matches UpdateUI's check on address 237 and the current value in recent_data[37].
		/// </summary>
		private void btnSetupLowTemperWarn_Click(object sender, RoutedEventArgs e)
		{
			//0x154D
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemperWarn.Text,
				"℃", 237, 1.0, "범위:-50~150℃", -50, 150, true, -51, Res2Str("unused"), controller.recent_data[37] == -51);
		}

		private void btnSetupHiTemperWarn_Click(object sender, RoutedEventArgs e)
		{
			//0x154E
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHiTemperWarn.Text, "℃", 238, 1.0,
				"범위:-50~150℃", -50, 150, true, -51, Res2Str("unused"), controller.recent_data[38] == -51);
		}

		/// <summary>
		/// LP instability count, 1..20 per hour, with 0 meaning unused.
		/// </summary>
		private void btnSetupLPInstability_Click(object sender, RoutedEventArgs e)
		{
			//0x154F
			SetupControllerValue_SingleMatchedValue("LP불안정횟수", txtSetupLPInstability.Text, "회/H", 239, 1.0, "범위:1~20회/H",
				1, 20, true, 0, Res2Str("unused"), controller.recent_data[39] == 0);
		}

		/// <summary>
		/// Heating step, limited to 1 or 2 steps, with 0 meaning unused.
		/// </summary>
		private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
		{
			//0x1585 (15237)
			string spec_info = String.Format("{0} : 1~2{1}", Res2Str("range"), Res2Str("step"));
			SetupControllerValue_SingleMatchedValue(Res2Str("heating_step"), txtSetupHeatingStep.Text, Res2Str("step"), 269, 1.0, spec_info,
				1, 2.0, true, 0, Res2Str("unused"), controller.recent_data[69] == 0);
		}

		/// <summary>
		/// Heater switching: sequential (0) or integral shift (1).
		/// </summary>
		private void btnSetupHeatingShift_Click(object sender, RoutedEventArgs e)
		{
			//0x1585 (15238)
			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("sequencial_switching"));
			list.Add(1, Res2Str("integral_shift"));
			SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[70], 270, true, list);
		}

		/// <summary>
		/// Heater delay, 1..255 s, with 0 meaning unused.
		/// </summary>
		private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
		{
			//0x1585 (15239)
			string spec_info = String.Format("{0} : 1~255{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 271, 1.0, spec_info,
				1, 255, true, 0, Res2Str("unused"), controller.recent_data[71] == 0);
		}

		/// <summary>
		/// Turning this on also makes btnSetupTemper_Click take its limits from addresses 274 and
		/// 275.
		/// </summary>
		private void btnSetupOutsideControlSensor_Click(object sender, RoutedEventArgs e)
		{
			//0x1585 (15240)
			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("unused"));
			list.Add(1, Res2Str("used"));
			SetupControllerListValue(Res2Str("outside_control_sensor"), controller.recent_data[72], 272, true, list);
		}

		/// <summary>
		/// The top of the allowed range sits 0.1 below the current upper limit recent_data[75]. For
		/// example, 300 gives "-80.0~29.9℃", which keeps lower below upper.
		/// </summary>
		private void btnSetupOutsideControlSensorLower_Click(object sender, RoutedEventArgs e)
		{
			//0x1585 (15241)
			int setting_degree = (int)controller.recent_data[75];
			string spec_info = String.Format("{0} : -80.0~{1:F1}℃", Res2Str("range"), (setting_degree - 1) * 0.1);
			ParameterSetupControllerValue(Res2Str("outside_control_sensor_lower"), txtSetupOutsideControlSensorLower.Text, "℃", 274, 10.0,
				spec_info, -80, (setting_degree - 1) * 0.1);
		}

		/// <summary>
		/// The bottom of the allowed range sits 0.1 above the current lower limit recent_data[74].
		/// For example, -100 gives "-9.9~100.0℃".
		/// </summary>
		private void btnSetupOutsideControlSensorUpper_Click(object sender, RoutedEventArgs e)
		{
			//0x1585 (15242)
			int setting_degree = (int)controller.recent_data[74];
			string spec_info = String.Format("{0} : {1:F1}~100.0℃", Res2Str("range"), (setting_degree + 1) * 0.1);
			ParameterSetupControllerValue(Res2Str("outside_control_sensor_upper"), txtSetupOutsideControlSensorUpper.Text, "℃", 275, 10.0,
				spec_info, (setting_degree + 1) * 0.1, 100);
		}

		private void btnSetupOutsideDefrostSensor_Click(object sender, RoutedEventArgs e)
		{
			//0x1585 (15243)
			ListValueItems list = new ListValueItems();
			list.Add(0, Res2Str("unused"));
			list.Add(1, Res2Str("used"));
			SetupControllerListValue(Res2Str("outside_defrost_sensor"), controller.recent_data[73], 273, true, list);
		}

		/// <summary>
		/// Same rule for the defrost sensor: the lower limit stays 0.1 below the current upper
		/// limit recent_data[77].
		/// </summary>
		private void btnSetupOutsideDefrostSensorLower_Click(object sender, RoutedEventArgs e)
		{
			//0x1585 (15244)
			int setting_degree = (int)controller.recent_data[77];
			string spec_info = String.Format("{0} : -80.0~{1:F1}℃", Res2Str("range"), (setting_degree - 1) * 0.1);
			ParameterSetupControllerValue(Res2Str("outside_defrost_sensor_lower"), txtSetupOutsideDefrostSensorLower.Text, "℃", 276, 10.0,
				spec_info, -80, (setting_degree - 1) * 0.1);
		}

		/// <summary>
		/// The upper limit stays 0.1 above the current lower limit recent_data[76].
		/// </summary>
		private void btnSetupOutsideDefrostSensorUpper_Click(object sender, RoutedEventArgs e)
		{
			//0x1585 (15245)
			int setting_degree = (int)controller.recent_data[76];
			string spec_info = String.Format("{0} : {1:F1}~100.0℃", Res2Str("range"), (setting_degree + 1) * 0.1);
			ParameterSetupControllerValue(Res2Str("outside_defrost_sensor_upper"), txtSetupOutsideDefrostSensorUpper.Text, "℃", 277, 10.0,
				spec_info, (setting_degree + 1) * 0.1, 100);
		}
		#region 초기화 처리

		/// <summary>
		/// Resets the view to blank. It stops the animation, sets the power and defrost images and
		/// every LED with value and mask 0, and empties the text blocks so no stale values show
		/// before the next UpdateUI. Graph points and the blink thread are not touched here.
		/// </summary>
		public override void InitializeUI()
		{
			//애니메이션
			RunAnimation(ani, false);

			//LED 패널
			SetImagePowerButton(imgPower, 0, 0);
			SetImageDefrostButton(imgForcedDefrost, 0, 0);
			SetLEDForSystem(0, 0, imgOutputAirblow);
			SetLEDForSystem(0, 0, imgOutputMagnet);
			SetLEDForSystem(0, 0, imgOutputComp);
			SetLEDForSystem(0, 0, imgOutputHeater1);
			SetLEDForSystem(0, 0, imgOutputHeater2);
			SetLEDForSystem(0, 0, imgOutputDoor);
			SetLEDForSystem(0, 0, imgOutputDefrost);
			SetLEDForSystem(0, 0, imgOutputAlarm);

			// The warning LEDs are also reset through SetLEDForSystem with mask 0, not through
			// SetLEDForWarning.
			SetLEDForSystem(0, 0, imgWarnAirblow);
			SetLEDForSystem(0, 0, imgWarnComp);
			SetLEDForSystem(0, 0, imgWarnDefrost);
			SetLEDForSystem(0, 0, imgWarnDefrostTemper);
			SetLEDForSystem(0, 0, imgWarnHiTemper);
			SetLEDForSystem(0, 0, imgWarnHP);
			SetLEDForSystem(0, 0, imgWarnInnerTemper);
			SetLEDForSystem(0, 0, imgWarnINT);
			SetLEDForSystem(0, 0, imgWarnLowTemper);
			SetLEDForSystem(0, 0, imgWarnLP);
			SetLEDForSystem(0, 0, imgWarnLPInstability);
			SetLEDForSystem(0, 0, imgWarnOP);
			SetLEDForSystem(0, 0, imgWarnOverCooling);
			SetLEDForSystem(0, 0, imgWarnReverse);

			//ScreenLabel
			UpdateTextBlock(txtDefrostingTime, "");
			UpdateTextBlock(curInnerTemper, "");
			UpdateTextBlock(curDefrostTemper, "");

            // Every setup value and DI title is blanked, in the same fields that UpdateUI fills.
            UpdateTextBlock(txtSetupAgitationRun, "");
            UpdateTextBlock(txtSetupAgitationStop, "");
            UpdateTextBlock(txtSetupAirBlowTime, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupAlarmRun, "");
            UpdateTextBlock(txtSetupCompTime, "");
            UpdateTextBlock(txtSetupCompWait, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupCoolingWait, "");
            UpdateTextBlock(txtSetupDefrostAfterAirblow, "");
            UpdateTextBlock(txtSetupDefrostAfterCooling, "");
            UpdateTextBlock(txtSetupDefrostAfterHiTemper, "");
            UpdateTextBlock(txtSetupDefrostCal, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostEndTemper, "");
            UpdateTextBlock(txtSetupDefrostOrOPTime, "");
            UpdateTextBlock(txtSetupDefrostRun, "");
            UpdateTextBlock(txtSetupDefrostSensor, "");
            UpdateTextBlock(txtSetupDefrostStartTemper, "");
            UpdateTextBlock(txtSetupDefrostStop, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupDI5, "");
            UpdateTextBlock(txtSetupDI6, "");
            UpdateTextBlock(txtSetupDI7, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupHiPressureTime, "");
            UpdateTextBlock(txtSetupHiTemperWarn, "");
            UpdateTextBlock(txtSetupInteriorCal, "");
            UpdateTextBlock(txtSetupINTOrDoor, "");
            UpdateTextBlock(txtSetupLowPressureTime, "");
            UpdateTextBlock(txtSetupLowTemperWarn, "");
            UpdateTextBlock(txtSetupLPInstability, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupRemoteTime, "");
            UpdateTextBlock(txtSetupReverseOrOverCooling, "");
            UpdateTextBlock(txtSetupSensorSensitivity, "");
            UpdateTextBlock(txtSetupStopWait, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTitleDefrostOrOPTime, "");
            UpdateTextBlock(txtSetupTitleINTOrDoor, "");
            UpdateTextBlock(txtSetupTitleReverseOrOverCooling, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHeatingShift, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupOutsideControlSensor, "");
            UpdateTextBlock(txtSetupOutsideDefrostSensor, "");
            UpdateTextBlock(txtSetupOutsideControlSensorLower, "");
            UpdateTextBlock(txtSetupOutsideControlSensorUpper, "");
            UpdateTextBlock(txtSetupOutsideDefrostSensorLower, "");
            UpdateTextBlock(txtSetupOutsideDefrostSensorUpper, "");
        }
        #endregion

    }
}
