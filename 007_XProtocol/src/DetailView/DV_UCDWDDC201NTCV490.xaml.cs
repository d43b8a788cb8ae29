/*
 * Shows and edits the live state of one temperature controller with defrost in a WPF detail view.
 * UpdateUI takes the controller's raw byte block and reads 16-bit words at fixed offsets, high
 * byte first. It turns them into scaled text, LED states and animation flags. While the defrost
 * schedule dialog is open, it also passes the clock and fifteen schedule slots to that dialog's
 * chart. Each setup button opens an editor through the base view, with the field's column address,
 * a scale, a range and the stored value from controller.recent_data. The schedule dialog calls
 * back through ChangeDefrostTime, which packs hour and minute into one word and writes it to the
 * step's column.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using Util;
using Common;

using XControls;

namespace XProtocol.DetailView
{ 
	/// <summary>
	/// Interaction logic for DV_UCDWDDC201NTCV490.xaml
	/// </summary>
	/// 
	public partial class DV_UCDWDDC201NTCV490 : BaseDetailView
	{
		#region ## 변수 및 상수 ##

		/// <summary>
		/// Holds the schedule dialog opened by imgSetupDefrostSchedule_MouseUp. It is non-null only
		/// while ShowDialog is running, and that is the only time UpdateUI feeds the dialog's
		/// chart.
		/// </summary>
		SetupWindows.ScheduleChart15stepWnd	defrostScheduleWnd = null;

		#endregion

		#region ## 창 생성자 ##
		// DWDDC201NTC
		public DV_UCDWDDC201NTCV490()
		{
			// Leaves controller unassigned. The power and defrost click handlers check for null
			// before use, but the setup handlers read controller.recent_data directly.
			InitializeComponent();
			
			Init();
		}

		/// <summary>
		/// This constructor binds the view to a controller, which every setup handler and the
		/// schedule dialog read. The controller name is shown in the header text block.
		/// </summary>
		public DV_UCDWDDC201NTCV490(Controller ctrl, string controllerName)
		{
			InitializeComponent();

			controller = ctrl;
			UpdateTextBlock(txtDetailController, controllerName);	// 20160116 최종 변수명 표기로 변경

			Init();
		}

		private void Init()
		{

		}
		#endregion

		#region ## 창 업데이트 ##
		#region // 680 통신 프로토콜 데이터 관련 - 0번지부터

		/// <summary>
		/// UpdateUI - 상속받은 베이스 창의 abstract 함수, 창 업데이트를 위한 데이터처리
		/// </summary>
		/// <param name="data"></param>
		public override void UpdateUI(byte[] data)
		{
			// A null or empty block leaves every control unchanged. A non-empty block must still
			// reach index 96 and the schedule offsets, or the indexing below throws
			// IndexOutOfRangeException.
			if (data == null)			return;
			if (data.Length == 0)		return;

			// Two-byte scratch buffer reused for every word. The high byte data[n] goes into
			// btemp[1] and the low byte data[n+1] into btemp[0], so on a little-endian host
			// BitConverter reads each pair as big-endian.
			byte[]		btemp = new byte[2];
			Int16		nTemp;
			UInt16		unTemp;
			string		str;
			sbyte		sbTemp;

			#region ## 1. 설정/정보 구역 ## 

			// [6] ~ [7] 설정온도
			btemp[0] = data[4];
			btemp[1] = data[3];
			// Signed tenths of a degree: bytes 0xFF,0x38 at data[3],data[4] give -200, shown as
			// -20.0℃. The same string fills both the large display and the setup field.
			nTemp = BitConverter.ToInt16(btemp, 0);
			str = string.Format("{0:F1}℃", nTemp * 0.1);
			UpdateTextBlock(setupTemper, str);
			UpdateTextBlock(txtSetupTemper, str);

			// [8] ~ [9]			냉각 온도차
			btemp[0] = data[6];
			btemp[1] = data[5];
			// Unsigned tenths: bytes 0x00,0x19 give 25, shown as 2.5℃.
			unTemp = BitConverter.ToUInt16(btemp, 0);
			str = string.Format("{0:F1}℃", unTemp * 0.1);
			UpdateTextBlock(txtSetupCoolingTolerance, str);

			// [10] ~ [11]			가열 온도차
			btemp[0] = data[8];
			btemp[1] = data[7];
			unTemp = BitConverter.ToUInt16(btemp, 0);
			str = string.Format("{0:F1}℃", unTemp * 0.1);
			UpdateTextBlock(txtSetupHeatingTolerance, str);

			// [12] ~ [13]			싸이클 제상 횟수
			btemp[0] = data[10];
			btemp[1] = data[9];
			unTemp = BitConverter.ToUInt16(btemp, 0);
			// A plain count with the localized unit suffix and no scaling. The editor caps it at
			// 15, the number of schedule steps.
			str = string.Format("{0}{1}", unTemp, Res2Str("count"));
			UpdateTextBlock(txtSetupDefrostCount, str);

			// [14] ~ [15]			가열 시간
			btemp[0] = data[12];
			btemp[1] = data[11];
			unTemp = BitConverter.ToUInt16(btemp, 0);
			str = string.Format("{0}{1}", unTemp, Res2Str("minute"));
			UpdateTextBlock(txtSetupDefrostTime, str);

			// [16] ~ [17]			에어블로 지연시간
			btemp[0] = data[14];
			btemp[1] = data[13];
			unTemp = BitConverter.ToUInt16(btemp, 0);
			// Zero means the delay is off, so it shows the unused label instead of 0 seconds.
			if (unTemp == 0)			str = Res2Str("unused");
			else						str = string.Format("{0}{1}", unTemp, Res2Str("sec"));
			UpdateTextBlock(txtSetupAirBlowDelay, str);

			// [18] ~ [19]			냉각 지연시간
			btemp[0] = data[16];
			btemp[1] = data[15];
			unTemp = BitConverter.ToUInt16(btemp, 0);
			if (unTemp == 0)			str = Res2Str("unused");
			else						str = string.Format("{0}{1}", unTemp, Res2Str("sec"));
			UpdateTextBlock(txtSetupCoolingDelay, str);

			// [20] ~ [21]			저온도 알람 설정값
			btemp[0] = data[18];
			btemp[1] = data[17];
			unTemp = BitConverter.ToUInt16(btemp, 0);
			// unTemp is unsigned, so this test only catches 0, which shows the unused label. Other
			// values are tenths as above, so 350 shows 35.0℃.
			if (unTemp <= 0)			str = Res2Str("unused");
			else						str = string.Format("{0:F1}℃", unTemp * 0.1);
			UpdateTextBlock(txtSetupLowTemper, str);

			// [22] ~ [23]			고온도 알람 설정값
			btemp[0] = data[20];
			btemp[1] = data[19];
			unTemp = BitConverter.ToUInt16(btemp, 0);
			if (unTemp <= 0)			str = Res2Str("unused");
			else						str = string.Format("{0:F1}℃", unTemp * 0.1);
			UpdateTextBlock(txtSetupHiTemper, str);

			// [24] ~ [25]			제상형태
			btemp[0] = data[22];
			btemp[1] = data[21];
			unTemp = BitConverter.ToUInt16(btemp, 0);
			// Codes 0, 1 and 2 name the defrost method, and anything else prints Unknown.
			// btnSetupDefrostType_Click offers the same three codes, and the animation block below
			// reads the low byte data[22] of this word.
			switch (unTemp)
			{
				case 0:			str = Res2Str("natural");					break;
				case 1:			str = Res2Str("heater");					break;
				case 2:			str = Res2Str("water_defrosting");			break;
				default:		str = "Unknown";
					break;
			}
			UpdateTextBlock(txtSetupDefrostType, str);

			// [26] ~ [27]			에어블로 모드		수동 0, 자동 1
			btemp[0] = data[24];
			btemp[1] = data[23];
			unTemp = BitConverter.ToUInt16(btemp, 0);
			// Any nonzero value is shown as auto, not only 1.
			UpdateTextBlock(txtSetupAirBlowType, unTemp == 0 ? Res2Str("manual") : Res2Str("auto"));

			// [28] ~ [29]			펌프 다운
			btemp[0] = data[26];
			btemp[1] = data[25];
			unTemp = BitConverter.ToUInt16(btemp, 0);
			// One word carries two units. 1–59 are seconds, and 60 and above are minutes counted
			// from 60, so 60 shows 1 minute and 119 shows 60 minutes. This matches the list built
			// in btnSetupPumpDown_Click.
			if (unTemp >= 60)
			{
				unTemp = System.Convert.ToUInt16(unTemp - 59);
				str = string.Format("{0}{1}", unTemp, Res2Str("minute"));
			}
			else if (unTemp >= 1)
				str = string.Format("{0}{1}", unTemp, Res2Str("sec"));
			else
			{
				// For 0, the label depends on data[30], the low byte of the low-pressure hold word
				// read next. Zero there shows unused, otherwise LP.
				if (data[30] == 0)	str = Res2Str("unused");
				else				str = "LP";
			}
			UpdateTextBlock(txtSetupPumpDown, str);

			// [30] ~ [31]			내부 온도센서 보정치
			btemp[0] = data[28];
			btemp[1] = data[27];
			// Only the low byte is used, read as a signed byte in tenths: 0xF6 is -10, shown as
			// -1.0℃. The high byte data[27] plays no part in the result.
			sbTemp = (sbyte)data[28];
			str = string.Format("{0:F1}℃", sbTemp * 0.1);
			UpdateTextBlock(txtSetupInnerSensorTemperCal, str);

			// [32] ~ [33]			저압 유지시간
			btemp[0] = data[30];
			btemp[1] = data[29];
			unTemp = BitConverter.ToUInt16(btemp, 0);
			// Same seconds/minutes split as pump down, but 60 is the boundary: 59 shows 59 seconds
			// and 61 shows 2 minutes.
			if (unTemp <= 59)	str = string.Format("{0}{1}", unTemp, Res2Str("sec"));
			else				str = string.Format("{0}{1}", unTemp - 59, Res2Str("minute"));
			UpdateTextBlock(txtSetupLP, str);

			// [34] ~ [35]			펌프 지연시간
			btemp[0] = data[32];
			btemp[1] = data[31];
			unTemp = BitConverter.ToUInt16(btemp, 0);
			str = string.Format("{0}{1}", unTemp, Res2Str("sec"));
			UpdateTextBlock(txtSetupPumpDelay, str);

			// [36] ~ [37]			퍼지 지연시간
			btemp[0] = data[34];
			btemp[1] = data[33];
			unTemp = BitConverter.ToUInt16(btemp, 0);
			if (unTemp == 0)			str = Res2Str("unused");
			else						str = string.Format("{0}{1}", unTemp, Res2Str("sec"));
			UpdateTextBlock(txtSetupFuzzyDelay, str);

			// [38] ~ [39]			제상 종료 사용유무
			btemp[0] = data[36];
			btemp[1] = data[35];
			unTemp = BitConverter.ToUInt16(btemp, 0);
			UpdateTextBlock(txtSetupDefrostEndingRun, unTemp == 0 ? Res2Str("unused") : Res2Str("used"));
			// A nonzero defrost-end flag shows the two defrost-end grid rows and their edit
			// buttons, and zero collapses them. ShowMainValuePanel handles the thread hop when
			// UpdateUI runs off the UI thread.
			if (unTemp > 0)
			{
				ShowMainValuePanel(true);
				ShowControl(btnSetupDefrostSensorTemperCal, true);
				ShowControl(btnSetupDefrostEndingTemper, true);
			}
			else
			{
				ShowMainValuePanel(false);
				ShowControl(btnSetupDefrostSensorTemperCal, false);
				ShowControl(btnSetupDefrostEndingTemper, false);
			}

			// [40] ~ [41]			제상 종료 설정온도
			btemp[0] = data[38];
			btemp[1] = data[37];
			// Signed tenths again, shown in both the setup field and the main display next to the
			// measured defrost sensor value.
			nTemp = BitConverter.ToInt16(btemp, 0);
			str = string.Format("{0:F1}℃", nTemp * 0.1);
			UpdateTextBlock(txtSetupDefrostEndingTemper, str);
			UpdateTextBlock(setupDefrostEndingTemper, str);

			// [42] ~ [43]			제상 종료온도 보정치
			btemp[0] = data[40];
			btemp[1] = data[39];
			// Same low-byte signed calibration as the inner sensor: 0x05 shows 0.5℃, 0xFB shows
			// -0.5℃.
			sbTemp = (sbyte)data[40];
			str = string.Format("{0:F1}℃", sbTemp * 0.1);
			UpdateTextBlock(txtSetupDefrostSensorTemperCal, str);

			#endregion

			#region ## 2. 운전&경고 상태 표시 ## - 운전 상태 & 이상 상태 LED 구간

			///  온도기 Power 아이콘과 제상 아이콘을 제어함.
			SetImagePowerButton(imgPower, data[42], 1);
			// data[42] is the low byte of the run-status word at data[41..42]. The power and
			// defrost icons get 1 and 2 as their last argument, the same values imgPower_MouseUp
			// and imgDefrost_MouseUp send with the operation command.
			SetImageDefrostButton(imgDefrost, data[42], 2);

			/// 운전/이상/경고 상태 

			// [44] ~ [45]			운전 상태 LED
			SetLEDForSystem(data[42], 0x02,		imgSystemDefrost);
			// Each bit of data[42] from 0x02 to 0x80 drives one status LED.
			SetLEDForSystem(data[42], 0x04,		imgSystemFan);
			SetLEDForSystem(data[42], 0x08,		imgSystemSol);
			SetLEDForSystem(data[42], 0x10,		imgSystemComp1);
			SetLEDForSystem(data[42], 0x20,		imgSystemComp2);
			SetLEDForSystem(data[42], 0x40,		imgSystemDH);
			SetLEDForSystem(data[42], 0x80,		imgSystemDefrostWaterPump);
			// Bit 0x01 of the high byte data[41] drives heater 1. The remote-stop LED below
			// combines bit 0x20 of data[52] with bit 0x20 of data[58].
			SetLEDForSystem(data[41], 0x01,		imgSystemHeater1);
			// 원격 정지
			SetLEDForRemoteStop4(data[52], 0x20,	data[58], 0x20, imgSystemRemoteStop);

			// 제상 중 - 제상 형태에 따른 애니메이션
			if ((data[42] & 0x0002) > 0)
			{
				// Bit 0x02 of data[42] means defrost is running. data[22] is the low byte of the
				// defrost-type word, so heater type (1) animates DH, water type (2) animates
				// Defrost, and natural type (0) animates neither.
				if (data[22] == 1)
					UpdateAnimation(ani, "DH", true);
				else if (data[22] == 2)
					UpdateAnimation(ani, "Defrost", true);
				else
				{
					UpdateAnimation(ani, "DH", false);
					UpdateAnimation(ani, "Defrost", false);
				}
			}
			else
			{
				// Both defrost animations are switched off whenever the defrost bit is clear, so
				// they stop on the first update after defrost ends.
				UpdateAnimation(ani, "DH", false);
				UpdateAnimation(ani, "Defrost", false);
			}

			// FAN
			if ((data[42] & 0x04) > 0)
				UpdateAnimation(ani, "Evaporator", true);
			else 
				UpdateAnimation(ani, "Evaporator", false);

			// SOL
			if ((data[42] & 0x08) > 0)
				UpdateAnimation(ani, "SolenoidValve", true);
			else
				UpdateAnimation(ani, "SolenoidValve", false);

			// COMP1, COMP2
			if ((data[42] & 0x10) > 0 ||
				(data[42] & 0x20) > 0)
			{
				// Either compressor bit (0x10 or 0x20) runs both the compressor and condenser
				// animations. The pipe animation below runs when the solenoid bit or either
				// compressor bit is set.
				UpdateAnimation(ani, "Compressor", true);
				UpdateAnimation(ani, "Condensor", true);
			}
			else
			{
				UpdateAnimation(ani, "Compressor", false);
				UpdateAnimation(ani, "Condensor", false);
			}

			// SOL, COMP1, COMP2
			if ((data[42] & 0x08) > 0 ||
				(data[42] & 0x10) > 0 ||
				(data[42] & 0x20) > 0)
				UpdateAnimation(ani, "Pipe", true);
			else
				UpdateAnimation(ani, "Pipe", false);

			// [46] ~ [47]			경고 상태 LED, 

			SetLEDForWarning(data[44], 0x01,	imgWarnTemperSensor);
			// Warning bits come from the word at data[43..44]. The low byte data[44] drives eight
			// LEDs here, and bits 0x01–0x08 of the high byte data[43] drive four more below.
			SetLEDForWarning(data[44], 0x02,	imgWarnFan);
			SetLEDForWarning(data[44], 0x04,	imgWarnComp);
			SetLEDForWarning(data[44], 0x08,	imgWarnReverse);				
			SetLEDForWarning(data[44], 0x10,	imgWarnDefrostWaterPump);
			SetLEDForWarning(data[44], 0x20,	imgWarnLP);
			SetLEDForWarning(data[44], 0x40,	imgWarnLowTemper);
			SetLEDForWarning(data[44], 0x80,	imgWarnHiTemper);

			SetLEDForWarning(data[43], 0x01,	imgWarnDefrostSensor);
			SetLEDForWarning(data[43], 0x02,	imgWarnLPUnstabled);
			SetLEDForWarning(data[43], 0x04,	imgWarnHP);
			SetLEDForWarning(data[43], 0x08,	imgWarnINT);

			/// 믹스류 데이터
			// [50] ~ [51]			현재 설정값 - 설정온도
			btemp[0] = data[46];
			btemp[1] = data[45];
			// Signed tenths shown in curTemper. Together with the next word it feeds the main
			// display, not the setup fields.
			nTemp = BitConverter.ToInt16(btemp, 0);

			double dCurTemp;
			double dDefrostTemp;

			dCurTemp = nTemp * 0.1;
			str = String.Format("{0:F1}℃", dCurTemp);
			UpdateTextBlock(curTemper, str);

			// [54] ~ [55]			현재 설정값 제상종료 온도
			btemp[0] = data[48];
			btemp[1] = data[47];
			nTemp = BitConverter.ToInt16(btemp, 0);

			dDefrostTemp = nTemp * 0.1;
			str = String.Format("{0:F1}℃", dDefrostTemp);
			UpdateTextBlock(curDefrostSensorTemper, str);

			// 압축기 알람 시간
			btemp[0] = data[50];
			btemp[1] = data[49];
			// Zero shows unused, the same case btnSetupComp_Click flags when recent_data[23] is 0.
			unTemp = BitConverter.ToUInt16(btemp, 0);
			if (unTemp == 0)			str = Res2Str("unused");
			else						str = string.Format("{0}{1}", unTemp, Res2Str("sec"));
			UpdateTextBlock(txtSetupComp, str);

			// Scratch array reused twice: first for the remaining hours and minutes, then for the
			// six clock fields.
			ushort[]		usDATETIME = new ushort[6];

			// 제상 시작까지 남은 시간 (시, 분)
			btemp[0] = data[54];
			btemp[1] = data[53];
			usDATETIME[0] = BitConverter.ToUInt16(btemp, 0);
			btemp[0] = data[56];
			btemp[1] = data[55];
			usDATETIME[1] = BitConverter.ToUInt16(btemp, 0);
			// Minutes are padded to two digits, so 2 hours and 5 minutes print as 2, the hours
			// unit, then 05 and the minute unit. While bit 0x02 of data[42] is set, the countdown
			// is replaced by the defrosting label.
			str = string.Format("{0} : {1}{2}{3:D2}{4}", Res2Str("remain_time_start_to_defrost"), usDATETIME[0], Res2Str("hours"), usDATETIME[1], Res2Str("minute"));
			if ((data[42] & 0x0002) > 0)
				str = Res2Str("defrosting");
			UpdateTextBlock(txtDefrostStatus, str);

			// [64] ~ [65] ~ [78]	RTC #0 - yyyy/mm/dd hh:mm:ss 

			// [64] ~ [65]			RTC #0 
			btemp[0] = data[60];
			btemp[1] = data[59];
			unTemp = BitConverter.ToUInt16(btemp, 0);
			// The year word is an offset from 2000, so 24 becomes 2024. Convert.ToUInt16 throws
			// OverflowException if the sum exceeds 65535, which needs a raw value above 63535.
			usDATETIME[0] = System.Convert.ToUInt16(unTemp + 2000);

			// [66] ~ [67]			RTC #1 
			btemp[0] = data[62];
			btemp[1] = data[61];
			unTemp = BitConverter.ToUInt16(btemp, 0);
			// The remaining clock words are kept raw, in the order of the yyyy/mm/dd hh:mm:ss
			// format assembled after the schedule block.
			usDATETIME[1] = unTemp;

			// [68] ~ [69]			RTC #2 
			btemp[0] = data[64];
			btemp[1] = data[63];
			unTemp = BitConverter.ToUInt16(btemp, 0);
			usDATETIME[2] = unTemp;

			// [70] ~ [71]			RTC #3 
			btemp[0] = data[66];
			btemp[1] = data[65];
			unTemp = BitConverter.ToUInt16(btemp, 0);
			usDATETIME[3] = unTemp;

			// [72] ~ [73]			RTC #4 
			btemp[0] = data[68];
			btemp[1] = data[67];
			unTemp = BitConverter.ToUInt16(btemp, 0);
			usDATETIME[4] = unTemp;

			// [74] ~ [75]			RTC #5 
			btemp[0] = data[70];
			btemp[1] = data[69];
			unTemp = BitConverter.ToUInt16(btemp, 0);
			usDATETIME[5] = unTemp;

			// [76] ~ [77]			DO1 누적구동 시간(Fan)
			btemp[0] = data[72];
			btemp[1] = data[71];
			// Run-hour counters are whole hours with no scaling, up to 65535.
			unTemp = System.BitConverter.ToUInt16(btemp, 0);
			str = String.Format("{0}{1}", unTemp, Res2Str("hours"));
			UpdateTextBlock(FanTime, str);

			// [78] ~ [79]			DO3 누적구동 시간(COMP1)
			btemp[0] = data[74];
			btemp[1] = data[73];
			unTemp = System.BitConverter.ToUInt16(btemp, 0);
			str = String.Format("{0}{1}", unTemp, Res2Str("hours"));
			UpdateTextBlock(Comp1Time, str);

			// [80] ~ [81]			DO4 누적구동 시간(COMP2)
			btemp[0] = data[76];
			btemp[1] = data[75];
			unTemp = System.BitConverter.ToUInt16(btemp, 0);
			str = String.Format("{0}{1}", unTemp, Res2Str("hours"));
			UpdateTextBlock(Comp2Time, str);

			// [82] ~ [83]			DO12 누적구동 시간(warter defrost pump)
			btemp[0] = data[78];
			btemp[1] = data[77];
			unTemp = System.BitConverter.ToUInt16(btemp, 0);
			str = String.Format("{0}{1}", unTemp, Res2Str("hours"));
			UpdateTextBlock(DefrostwaterpumpTime, str);

			//// 장비 제상 타이밍 

			if (defrostScheduleWnd != null)
			{
				// 제상 진행 시각 설정 정보
				// DO 1,2의 '00:00' ~ '23:59' 사이의 값 (기본값 : [0x00][0x00]) 2bytes * (계절당 15회 회수)
				/// RTC : 현재 시간 정보
				defrostScheduleWnd.scheduleChart.SetCurrentTime(data[0x42], data[0x44]);

				/// 제상 타이밍 1 ~ 15 설정
				int iIndex = CalAddress.mGetConverterAddressPos((UInt16)ACol.COL249_COMMAND_01_STEP);

				// This runs only while the schedule dialog is open. SetCurrentTime receives
				// data[0x42] and data[0x44], the low bytes of the fourth and fifth clock words,
				// which the date string prints as hh and mm. The fifteen steps are consecutive
				// byte pairs from the converter position of step 1, so step n reads iIndex +
				// 2(n-1) and the byte after it. Every step also receives data[12], the low byte of
				// the defrost-time word.
				defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[iIndex + 0x00], data[iIndex + 0x01], (UInt16)data[12]);	// _1_37_1 
				defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[iIndex + 0x02], data[iIndex + 0x03], (UInt16)data[12]);	// _1_37_2 
				defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[iIndex + 0x04], data[iIndex + 0x05], (UInt16)data[12]);	// _1_37_3 
				defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[iIndex + 0x06], data[iIndex + 0x07], (UInt16)data[12]);	// _1_37_4 
				defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[iIndex + 0x08], data[iIndex + 0x09], (UInt16)data[12]);	// _1_37_5 
				defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[iIndex + 0x0A], data[iIndex + 0x0B], (UInt16)data[12]);	// _1_37_6 
				defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[iIndex + 0x0C], data[iIndex + 0x0D], (UInt16)data[12]);	// _1_37_7 
				defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[iIndex + 0x0E], data[iIndex + 0x0F], (UInt16)data[12]);	// _1_37_8 
				defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[iIndex + 0x10], data[iIndex + 0x11], (UInt16)data[12]);	// _1_37_9 
				defrostScheduleWnd.scheduleChart.SetDefrostTime(10, data[iIndex + 0x12], data[iIndex + 0x13], (UInt16)data[12]);	// _1_37_10 
				defrostScheduleWnd.scheduleChart.SetDefrostTime(11, data[iIndex + 0x14], data[iIndex + 0x15], (UInt16)data[12]);	// _1_37_11 
				defrostScheduleWnd.scheduleChart.SetDefrostTime(12, data[iIndex + 0x16], data[iIndex + 0x17], (UInt16)data[12]);	// _1_37_12 
				defrostScheduleWnd.scheduleChart.SetDefrostTime(13, data[iIndex + 0x18], data[iIndex + 0x19], (UInt16)data[12]);	// _1_37_13 
				defrostScheduleWnd.scheduleChart.SetDefrostTime(14, data[iIndex + 0x1A], data[iIndex + 0x1B], (UInt16)data[12]);	// _1_37_14 
				defrostScheduleWnd.scheduleChart.SetDefrostTime(15, data[iIndex + 0x1C], data[iIndex + 0x1D], (UInt16)data[12]);	// _1_37_15 
			}

			//// RTC 시간
			str = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}", usDATETIME[0], usDATETIME[1], usDATETIME[2]
																		   , usDATETIME[3], usDATETIME[4], usDATETIME[5]);

			#endregion

			#region ## 3. 장비 설정 정보 ## - 장비 A01,A02 2구간/DI1 2구간

			// [86] ~ [87]			A01		장비의 설치를 기반으로 사용자가 판단하여 설정해 주는 값임.
			// [0x00][0x00] : 냉각 PROP       - 비례_약냉,  압축기 ON               [0x00][0x01] : 가열 PROP       - 비례_약난, 압축기 OFF
			// [0x00][0x02] : 제어온도 기록   - 제어온도                            [0x00][0x03] : 제상온도 기록   - 제상온도
			btemp[0] = data[90];		btemp[1] = data[89];
			// Output modes 0–3. Any other value matches no case and leaves the previous text in
			// place.
			unTemp = System.BitConverter.ToUInt16(btemp, 0);
			switch (unTemp)
			{
				case 0x00:		UpdateTextBlock(txtSetupA01Output, Res2Str("cooling_prop"));				break;
				case 0x01:		UpdateTextBlock(txtSetupA01Output, Res2Str("heating_prop"));				break;
				case 0x02:		UpdateTextBlock(txtSetupA01Output, Res2Str("control_temper_record"));		break;
				case 0x03:		UpdateTextBlock(txtSetupA01Output, Res2Str("defrost_temper_record"));		break;
			}

			// [88] ~ [89]			A02
			btemp[0] = data[92];		btemp[1] = data[91];
			// Same four codes as A01, read from data[91..92], with the same no-default behaviour.
			unTemp = System.BitConverter.ToUInt16(btemp, 0);
			switch (unTemp)
			{
				case 0x00:		UpdateTextBlock(txtSetupA02Output, Res2Str("cooling_prop"));				break;
				case 0x01:		UpdateTextBlock(txtSetupA02Output, Res2Str("heating_prop"));				break;
				case 0x02:		UpdateTextBlock(txtSetupA02Output, Res2Str("control_temper_record"));		break;
				case 0x03:		UpdateTextBlock(txtSetupA02Output, Res2Str("defrost_temper_record"));		break;
			}

			// [90] ~ [91]			기록 저장온도 하한
			btemp[0] = data[94];		btemp[1] = data[93];
			// Record limits are whole degrees, not tenths, and the matching editors pass scale 1.
			nTemp = BitConverter.ToInt16(btemp, 0);
			str = string.Format("{0}℃", nTemp);
			UpdateTextBlock(txtSetupTemperRecordLower, str);

			// [92] ~ [93]			기록 저장온도 상한
			btemp[0] = data[96];		btemp[1] = data[95];
			nTemp = BitConverter.ToInt16(btemp, 0);
			str = string.Format("{0}℃", nTemp);
			UpdateTextBlock(txtSetupTemperRecordUpper, str);
			
			// Read by column through CalAddress rather than by a fixed offset. The mode also
			// relabels txtWarnReverse so the warning caption follows the input's role, and an
			// unknown code prints unknown in both places.
			unTemp = CalAddress.mGetConverterAddrToUInt16(data, (UInt16)ACol.COL247_SETUP_5DI_INTERLOCK_MODE);
			switch (unTemp)
			{
				case 0:			UpdateTextBlock(txtSetupDI5, Res2Str("rp"));				UpdateTextBlock(txtWarnReverse, Res2Str("alarm_rp"));			break;
				case 1:			UpdateTextBlock(txtSetupDI5, "OP");							UpdateTextBlock(txtWarnReverse, Res2Str("op_alarm"));			break;
				default:		UpdateTextBlock(txtSetupDI5, "unknown");					UpdateTextBlock(txtWarnReverse, "unknown");						break;
			}


			// Same pattern for DI8, relabelling txtWarnINT: 0 shows INT and 1 shows defrost.
			unTemp = CalAddress.mGetConverterAddrToUInt16(data, (UInt16)ACol.COL248_SETUP_8DI_INTERLOCK_MODE);
			switch (unTemp)
			{
				case 0:			UpdateTextBlock(txtSetupDI8, "INT");						UpdateTextBlock(txtWarnINT, Res2Str("int_alarm"));				break;
				case 1:			UpdateTextBlock(txtSetupDI8, Res2Str("defrost"));			UpdateTextBlock(txtWarnINT, Res2Str("defrost_alarm"));			break;
				default:		UpdateTextBlock(txtSetupDI8, "unknown");					UpdateTextBlock(txtWarnINT, "unknown");							break;
			}

			#endregion
		}
		#endregion


		/// <summary>
		///  SubData 구역에 대한 처리 작업 진행- 20160804 설정구역에 대한 스레드 처리 추가
		/// </summary>
		/// <param name="bShow"></param>

		// 추가된 delegate
		private delegate void ResizeMainValuePanelDelegate(bool bShow);
		private delegate void ShowDefrostEndingSetupTemperDelegate(bool bShow);
		private delegate void ShowDefrostSensorTemperDelegate(bool bShow);


		private void ShowMainValuePanel(bool bShow)
		{
			// CheckAccess is false off the UI thread, so each row height is either set directly or
			// queued with BeginInvoke. A queued change runs asynchronously, after this method
			// returns.
			if (DefrostEndingSetupTemper.CheckAccess())
			{
				this.ShowDefrostEndingSetupTemperCall(bShow);
			}
			else
			{
				DefrostEndingSetupTemper.Dispatcher.BeginInvoke(new ShowDefrostEndingSetupTemperDelegate(ShowDefrostEndingSetupTemperCall), bShow);
			}

			if (DefrostSensorTemper.CheckAccess())
			{
				this.ShowDefrostSensorTemperCall(bShow);
			}
			else
			{
				DefrostSensorTemper.Dispatcher.BeginInvoke(new ShowDefrostSensorTemperDelegate(ShowDefrostSensorTemperCall), bShow);
			}
		}

		private void ShowDefrostEndingSetupTemperCall(bool bShow)
		{
			// A height of 45 shows the row, and 0 hides it without removing its contents.
			if (bShow) DefrostEndingSetupTemper.Height = new GridLength(45);
			else DefrostEndingSetupTemper.Height = new GridLength(0);
		}

		private void ShowDefrostSensorTemperCall(bool bShow)
		{
			if (bShow) DefrostSensorTemper.Height = new GridLength(45);
			else DefrostSensorTemper.Height = new GridLength(0);
		}
		#endregion

		#region 버튼 클릭 이벤트 처리부분

		/// 장비 설정 정보 
		private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			string range;

			range = string.Format("{0}:-45.0~150.0℃", Res2Str("range"));
			// The scale of 10 and the range of -45.0–150.0 fit the signed tenths-of-a-degree
			// encoding that UpdateUI decodes for this word.
			this.SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃"
				, (UInt16)WKC200_HEATER_GR.COL200_SETUP_TEMP, 10, range, -45.0, 150.0);
		}

		private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
		{
			string range;

			range = string.Format("{0}:0.1~9.9℃", Res2Str("range"));
			// Tenths with a lower bound of 0.1, so the cooling difference can never be set to
			// zero.
			this.SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃"
				, (UInt16)WKC200_HEATER_GR.COL201_SETUP_COOL_DIFF_VALUE, 10, range, 0.1, 9.9);
		}

		private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
		{
			string range;

			range = string.Format("{0}:0~9.9℃", Res2Str("range"));
			// Unlike cooling, the heating difference may be set to 0.
			this.SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃"
				, (UInt16)WKC200_HEATER_GR.COL202_SETUP_HEAT_DIFF_VALUE, 10, range, 0, 9.9);
		}

		private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
		{
			string range;

			range = string.Format("{0}:0~15{1}", Res2Str("range"), Res2Str("count"));
			// Counts use scale 1, and the upper bound 15 equals the number of schedule steps.
			this.SetupControllerValue(Res2Str("defrost_times"), txtSetupDefrostCount.Text, Res2Str("count")
				, (UInt16)WKC200_HEATER_GR.COL203_SETUP_DEFROST_COUNT_VALUE, 1, range, 0, 15);
		}

		private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
		{
			string range;

			range = string.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("minute"));
			// Defrost time is whole minutes, 1–59, with scale 1.
			this.SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute")
				, (UInt16)WKC200_HEATER_GR.COL204_SETUP_DEFROST_TIME_VALUE, 1, range, 1, 59);
		}

		private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
		{
			string range;

			range = string.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec"));
			// Besides the 1–999 range, the call passes the value 0 with the unused label and a
			// flag that is true when recent_data[5] is 0. That is the same case UpdateUI prints as
			// unused.
			this.SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay"), txtSetupAirBlowDelay.Text, Res2Str("sec")
				, (UInt16)WKC200_HEATER_GR.COL205_SETUP_AIR_BLOW_DELAY_TIME_VALUE, 1, range, 1, 999, false, 0, Res2Str("unused"), this.controller.recent_data[5] == 0);
		}

		private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
		{
			string range;

			range = string.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec"));
			// Same zero/unused pairing as the air-blow delay, with its flag taken from
			// recent_data[6].
			this.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec")
				, (UInt16)WKC200_HEATER_GR.COL206_SETUP_COLD_DELAY_TIME_VALUE, 1, range, 1, 999, false, 0, Res2Str("unused"), this.controller.recent_data[6] == 0);
		}

		private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
		{
			string range;

			range = string.Format("{0}:0.1~120.0℃", Res2Str("range"));
			// Temperature alarms use scale 10 and the same zero/unused pairing, with
			// recent_data[7] as the stored word for this column.
			this.SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃"
				, (UInt16)WKC200_HEATER_GR.COL207_SETUP_TEMP_LIMIT_LOW_VALUE, 10, range, 0.1, 120.0, true, 0, Res2Str("unused"), this.controller.recent_data[7] == 0);
		}

		private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
		{
			string range;

			range = string.Format("{0}:2.0~120.0℃", Res2Str("range"));
			// The high alarm passes the same numeric bounds as the low alarm, and its flag is
			// taken from recent_data[8].
			this.SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHiTemper.Text, "℃"
				, (UInt16)WKC200_HEATER_GR.COL208_SETUP_TEMP_LIMIT_HIGH_VALUE, 10, range, 0.1, 120.0, true, 0, Res2Str("unused"), this.controller.recent_data[8] == 0);
		}

		private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems itemList = new SetupWindows.ListValueItems();

			itemList.Add(0, Res2Str("natural"));
			itemList.Add(1, Res2Str("heater"));
			itemList.Add(2, Res2Str("water_defrosting"));

			// Codes 0–2 and their labels are the same ones UpdateUI uses when displaying this
			// word.
			SetupControllerListValue(Res2Str("defrost_type"), this.controller.recent_data[9]
				, (UInt16)WKC200_HEATER_GR.COL209_SETUP_DEFROST_TYPE_VALUE, true/*write*/, itemList);
		}

		private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems itemList = new SetupWindows.ListValueItems();

			itemList.Add(0, Res2Str("manual"));
			itemList.Add(1, Res2Str("auto"));

			SetupControllerListValue(Res2Str("airblow_type")
									 , this.controller.recent_data[10]
									 , (UInt16)WKC200_HEATER_GR.COL210_SETUP_AIR_BLOW_TYPE_VALUE
									 , true/*write*/
									 , itemList);
		}

		private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems itemList = new SetupWindows.ListValueItems();
			int i;

			// Entry 0 is labelled from recent_data[13], the low-pressure word, just as UpdateUI
			// labels a zero pump-down: unused when that word is 0, otherwise LP.
			if (this.controller.recent_data[13] == 0)
				itemList.Add(0, Res2Str("unused"));
			else
				itemList.Add(0, "LP");

			// Entries 60–119 stand for 1–60 minutes (60 is 1 minute, 119 is 60 minutes), and the
			// numeric 1–59 range covers seconds. This gives the same split UpdateUI decodes.
			for (i = 0; i < 60; i++)
			{
				itemList.Add(i + 60, string.Format("{0}{1}", i + 1, Res2Str("minute")));
			}

			string range;

			range = string.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("sec"));
			this.SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec")
				, (UInt16)WKC200_HEATER_GR.COL211_SETUP_PUMP_DOWN_TIME_VALUE, 1, range, 1, 59, true, itemList, this.controller.recent_data[11]);
		}

		private void btnSetupInnerSensorTemperCal_Click(object sender, RoutedEventArgs e)
		{
			string range;

			range = string.Format("{0}:-5.0~5.0℃", Res2Str("range"));
			// Calibration uses scale 10 and ±5.0℃. UpdateUI shows this value from its low byte
			// only, as signed tenths.
			this.ParameterSetupControllerValue(Res2Str("sensor_dev"), txtSetupInnerSensorTemperCal.Text, "℃"
				, (UInt16)WKC200_HEATER_GR.COL212_SETUP_SENSOR_DEV_VALUE, 10, range, -5.0, 5.0);
		}

		private void btnSetupLP_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems itemList = new SetupWindows.ListValueItems();

			// Same list shape as pump down, except that entry 0 is always labelled unused here.
			itemList.Add(0, Res2Str("unused"));
			for (int i = 0; i < 60; i++)
			{
				itemList.Add(i + 60, string.Format("{0}{1}", i + 1, Res2Str("minute")));
			}

			string range;

			range = string.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("sec"));
			this.SetupControllerValue_MultiMatchedValue(Res2Str("lp_alarm"), txtSetupLP.Text, Res2Str("sec")
				, (UInt16)WKC200_HEATER_GR.COL213_SETUP_LP_TIME_VALUE, 1, range, 1, 59, true, itemList, this.controller.recent_data[13]);
		}

		private void btnSetupPumpDelay_Click(object sender, RoutedEventArgs e)
		{
			string range;

			range = string.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec"));
			// Pump delay has no unused entry, matching UpdateUI, which always prints seconds for
			// it.
			this.SetupControllerValue(Res2Str("pump_delay"), txtSetupPumpDelay.Text, Res2Str("sec")
				, (UInt16)WKC200_HEATER_GR.COL214_SETUP_PUMP_DELAY_TIME_VALUE, 1, range, 1, 999);
		}

		private void btnSetupFuzzyDelay_Click(object sender, RoutedEventArgs e)
		{
			string range;

			range = string.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec"));
			// The zero/unused pairing again, with its flag taken from recent_data[15].
			this.SetupControllerValue_SingleMatchedValue(Res2Str("fuzzy_delay"), txtSetupFuzzyDelay.Text, Res2Str("sec")
				, (UInt16)WKC200_HEATER_GR.COL215_SETUP_FUZZY_DELAY_TIME_VALUE, 1, range, 1, 999, false, 0, Res2Str("unused"), this.controller.recent_data[15] == 0);
		}

		private void btnSetupDefrostEndingRun_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems itemList = new SetupWindows.ListValueItems();

			itemList.Add(0, Res2Str("unused"));
			itemList.Add(1, Res2Str("used"));

			// Changing this flag is what shows or collapses the defrost-end rows on the next
			// UpdateUI.
			SetupControllerListValue(Res2Str("defrost_fin_run")
									 , this.controller.recent_data[16]
									 , (UInt16)WKC200_HEATER_GR.COL216_SETUP_DEFROST_FIN_RUN_VALUE, true/*write*/, itemList);
		}

		private void btnSetupDefrostEndingTemper_Click(object sender, RoutedEventArgs e)
		{
			string range;

			range = string.Format("{0}:-45.0~150.0℃", Res2Str("range"));
			// Same scale and range as the main set temperature.
			this.ParameterSetupControllerValue(Res2Str("defrost_end_temper"), txtSetupDefrostEndingTemper.Text, "℃"
				, (UInt16)WKC200_HEATER_GR.COL217_SETUP_DEFROST_END_TEMP_VALUE, 10, range, -45.0, 150.0);
		}

		private void btnSetupDefrostSensorTemperCal_Click(object sender, RoutedEventArgs e)
		{
			string range;

			range = string.Format("{0}:-9.9~9.9℃", Res2Str("range"));
			// A wider ±9.9℃ range than the inner sensor calibration, still in tenths.
			this.ParameterSetupControllerValue(Res2Str("defrost_temper_cal"), txtSetupDefrostSensorTemperCal.Text, "℃"
				, (UInt16)WKC200_HEATER_GR.COL218_SETUP_DEFROST_ERR_VALUE, 10, range, -9.9, 9.9);
		}

		private void btnSetupComp_Click(object sender, RoutedEventArgs e)
		{
			string range;

			range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
			// Range 1–250 seconds plus the zero/unused pairing, with its flag taken from
			// recent_data[23].
			this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupComp.Text, Res2Str("sec")
				, (UInt16)WKC200_HEATER_GR.COL223_SETUP_COMPRESSOR_ALARM_TIME_VALUE, 1, range, 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[23] == 0);
		}

		private void btnSetupA01Output_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems itemList = new SetupWindows.ListValueItems();

			itemList.Add(0x00, Res2Str("cooling_prop"));
			itemList.Add(0x01, Res2Str("heating_prop"));
			itemList.Add(0x02, Res2Str("control_temper_record"));
			itemList.Add(0x03, Res2Str("defrost_temper_record"));

			// The current value comes from recent_data[43], and the four codes mirror the A01
			// switch in UpdateUI.
			SetupControllerListValue(Res2Str("ao1_output"), this.controller.recent_data[43]
				, (UInt16)WKC200_HEATER_GR.COL243_SETUP_AO1_OUT_MODE_VALUE, true/*write*/, itemList);
		}

		private void btnSetupA02Output_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems itemList = new SetupWindows.ListValueItems();

			itemList.Add(0x00, Res2Str("cooling_prop"));
			itemList.Add(0x01, Res2Str("heating_prop"));
			itemList.Add(0x02, Res2Str("control_temper_record"));
			itemList.Add(0x03, Res2Str("defrost_temper_record"));

			SetupControllerListValue(Res2Str("ao2_output"), this.controller.recent_data[44]
				, (UInt16)WKC200_HEATER_GR.COL244_SETUP_AO2_OUT_MODE_VALUE, true/*write*/, itemList);
		}

		private void btnSetupTemperRecordLower_Click(object sender, RoutedEventArgs e)
		{
			string range;

			range = string.Format("{0}:-45~150℃", Res2Str("range"));
			// Scale 1 because these limits are stored as whole degrees.
			this.ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), txtSetupTemperRecordLower.Text, "℃"
				, (UInt16)WKC200_HEATER_GR.COL245_SETUP_LOG_TEMP_LOW_LIMIT, 1, range, -45.0, 150.0);
		}

		private void btnSetupTemperRecordUpper_Click(object sender, RoutedEventArgs e)
		{
			string range;

			range = string.Format("{0}:-45~150℃", Res2Str("range"));
			this.ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"), txtSetupTemperRecordUpper.Text, "℃"
				, (UInt16)WKC200_HEATER_GR.COL246_SETUP_LOG_TEMP_UP_LIMIT, 1, range, -45.0, 150.0);
		}

		private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems itemList = new SetupWindows.ListValueItems();

			itemList.Add(0, Res2Str("rp"));
			itemList.Add(1, "OP");

			// The DI5 and DI8 codes match the switches that also relabel the warning captions in
			// UpdateUI.
			SetupControllerListValue("DI5", this.controller.recent_data[47],
									 (UInt16)WKC200_HEATER_GR.COL247_SETUP_5DI_INTERLOCK_MODE, true/*write*/, itemList);
		}

		private void btnSetupDI8_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems itemList = new SetupWindows.ListValueItems();

			itemList.Add(0, "INT");
			itemList.Add(1, Res2Str("defrost"));

			SetupControllerListValue("DI8", this.controller.recent_data[48],
									 (UInt16)WKC200_HEATER_GR.COL248_SETUP_8DI_INTERLOCK_MODE, true/*write*/, itemList);
		}
		#endregion

		#region 온도기 제상 스케줄 변경과 온도기 전원 및 제상 버튼
		private void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// A new dialog is built on every click and bound to this controller's converter ID,
			// controller ID and name, with equipment number 0.
			defrostScheduleWnd = new SetupWindows.ScheduleChart15stepWnd();
			defrostScheduleWnd.scheduleChart.eqpNo = 0;
			defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
			defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
			defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
			defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;

			// 제상 시간 변경 핸들러 등록
			defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl15step.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
			// ShowDialog blocks until the dialog closes, and each edited step reaches
			// ChangeDefrostTime through the handler registered above. Clearing the field
			// afterwards stops UpdateUI from pushing data to a closed chart.
			defrostScheduleWnd.ShowDialog();
			defrostScheduleWnd = null;
		}

		/// 온도기 제상 시간표 등록 함수
		private void ChangeDefrostTime(byte[] buffer)
		{
			UInt16 converter_id;
			byte controller_id;
			byte eqpNo;
			byte count;
			byte hour;
			byte minute;

			// Buffer layout: bytes 0–1 are the converter ID in host byte order, 2 the controller
			// ID, 3 the equipment number, 4 the step, 5 the hour and 6 the minute. A buffer
			// shorter than 7 bytes throws. Only the step, hour and minute decide what is written.
			converter_id = BitConverter.ToUInt16(buffer, 0);
			controller_id = buffer[2];
			eqpNo = buffer[3];
			count = buffer[4];
			hour = buffer[5];
			minute = buffer[6];

			SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
		}

		/// <summary>
		/// DW.DDC 신규 모델의 제상 타이밍(1 ~ 15)을 저장한다. 
		/// </summary>
		/// <param name="converter_id"></param>
		/// <param name="controller_id"></param>
		/// <param name="eqpNo"></param>
		/// <param name="count"></param>
		/// <param name="hour"></param>
		/// <param name="minute"></param>
		public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
		{
			try
			{
				// With no controller bound, nothing is sent and nothing is logged.
				if (controller != null)
				{
					UInt16 addr = 0;
					// Steps 1–15 map to consecutive command columns. Any count outside 1–15
					// matches no case and leaves addr at 0.
					switch (count)
					{
						case 1: addr = (UInt16)ACol.COL249_COMMAND_01_STEP; break; 
						case 2: addr = (UInt16)ACol.COL250_COMMAND_02_STEP; break; 
						case 3: addr = (UInt16)ACol.COL251_COMMAND_03_STEP; break; 
						case 4: addr = (UInt16)ACol.COL252_COMMAND_04_STEP; break; 
						case 5: addr = (UInt16)ACol.COL253_COMMAND_05_STEP; break; 
						case 6: addr = (UInt16)ACol.COL254_COMMAND_06_STEP; break; 
						case 7: addr = (UInt16)ACol.COL255_COMMAND_07_STEP; break; 
						case 8: addr = (UInt16)ACol.COL256_COMMAND_08_STEP; break; 
						case 9: addr = (UInt16)ACol.COL257_COMMAND_09_STEP; break; 
						case 10: addr = (UInt16)ACol.COL258_COMMAND_10_STEP; break; 
						case 11: addr = (UInt16)ACol.COL259_COMMAND_11_STEP; break; 
						case 12: addr = (UInt16)ACol.COL260_COMMAND_12_STEP; break; 
						case 13: addr = (UInt16)ACol.COL261_COMMAND_13_STEP; break; 
						case 14: addr = (UInt16)ACol.COL262_COMMAND_14_STEP; break; 
						case 15: addr = (UInt16)ACol.COL263_COMMAND_15_STEP; break; 
					}

					byte[] bValue = new byte[sizeof(UInt16)];
					UInt16 wValue;
					// Hour goes into the high byte and minute into the low byte, so on a
					// little-endian host 06:30 becomes 0x061E = 1566, which is passed on as a
					// double.
					bValue[1] = hour;
					bValue[0] = minute;
					wValue = BitConverter.ToUInt16(bValue, 0);

					// The localized log template receives the step, hour and minute in that order.
					string log = string.Format(Res2Str("change_defrost_time"), count, hour, minute);

					SetValueForController(addr, (double)wValue, log);
				}
			}
			catch (System.Exception ex)
			{
				// Any exception from the write is logged with its stack trace and not rethrown.
				Util.Logging.PrintLog("DV_UCDWDDC201V310::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
			}
		}

		/// 나타난 매핑 주소값 정보를 가지고 특정한 위치에 데이터를 전송하면 된다. 
		/// 긴급 데이터 처리 방식이다. 
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// A missing controller shows an error box instead of sending a command.
			if (this.controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
			}
			else
			{
				// Power and defrost both target the operation command column and pass its stored
				// value recent_data[19]. The last argument, 1 for power and 2 for defrost, tells
				// them apart.
				SetupChangePowerValue((ushort)(ACol.COL219_COMMAND_OPERATION), (UInt16)this.controller.recent_data[19], 1);
			}
		}

		private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (this.controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
			}
			else
			{
				SetupChangeDefrostValue((ushort)(ACol.COL219_COMMAND_OPERATION), (UInt16)this.controller.recent_data[19], 2);
			}
		}
		#endregion

		#region ## 창 초기화 ##

		/// <summary>
		/// 각 창 비주얼 요소들 초기화
		/// </summary>
		public override void InitializeUI()
		{
			// Returns the view to an idle look before data arrives, with animations stopped and
			// the power icon, the defrost icon and every LED off.
			RunAnimation(ani, false);

			SetImagePowerButton(imgPower, 0, 0);
			SetImageDefrostButton(imgDefrost, 0, 0);

			SetLEDForSystem(0, 0, imgSystemDefrost);
			SetLEDForSystem(0, 0, imgSystemFan);
			SetLEDForSystem(0, 0, imgSystemSol);
			SetLEDForSystem(0, 0, imgSystemComp1);
			SetLEDForSystem(0, 0, imgSystemComp2);
			SetLEDForSystem(0, 0, imgSystemDH);
			SetLEDForSystem(0, 0, imgSystemDefrostWaterPump);
			SetLEDForSystem(0, 0, imgSystemHeater1);
			SetLEDForSystem(0, 0, imgSystemRemoteStop);

			// Warning LEDs are cleared with SetLEDForSystem and a zero mask, the same reset used
			// for the status LEDs above.
			SetLEDForSystem(0, 0, imgWarnTemperSensor);
			SetLEDForSystem(0, 0, imgWarnFan);
			SetLEDForSystem(0, 0, imgWarnComp);
			SetLEDForSystem(0, 0, imgWarnReverse);
			SetLEDForSystem(0, 0, imgWarnDefrostWaterPump);
			SetLEDForSystem(0, 0, imgWarnLP);
			SetLEDForSystem(0, 0, imgWarnLowTemper);
			SetLEDForSystem(0, 0, imgWarnHiTemper);
			SetLEDForSystem(0, 0, imgWarnDefrostSensor);
			SetLEDForSystem(0, 0, imgWarnLPUnstabled);
			SetLEDForSystem(0, 0, imgWarnHP);
			SetLEDForSystem(0, 0, imgWarnINT);

			// Clears the main displays and the setup fields down to the defrost sensor
			// calibration. The A01, A02, record-limit, DI, compressor-alarm and run-hour fields
			// keep their text until UpdateUI writes them.
			UpdateTextBlock(txtDefrostStatus, "");

			UpdateTextBlock(setupTemper, "");
			UpdateTextBlock(curTemper, "");


			UpdateTextBlock(setupDefrostEndingTemper, "");
			UpdateTextBlock(curDefrostSensorTemper, "");

			UpdateTextBlock(txtSetupTemper, "");
			UpdateTextBlock(txtSetupCoolingTolerance, "");
			UpdateTextBlock(txtSetupHeatingTolerance, "");
			UpdateTextBlock(txtSetupDefrostCount, "");
			UpdateTextBlock(txtSetupDefrostTime, "");
			UpdateTextBlock(txtSetupAirBlowDelay, "");
			UpdateTextBlock(txtSetupCoolingDelay, "");
			UpdateTextBlock(txtSetupLowTemper, "");
			UpdateTextBlock(txtSetupHiTemper, "");
			UpdateTextBlock(txtSetupDefrostType, "");
			UpdateTextBlock(txtSetupAirBlowType, "");
			UpdateTextBlock(txtSetupPumpDown, "");
			UpdateTextBlock(txtSetupInnerSensorTemperCal, "");
			UpdateTextBlock(txtSetupLP, "");
			UpdateTextBlock(txtSetupPumpDelay, "");
			UpdateTextBlock(txtSetupFuzzyDelay, "");
			UpdateTextBlock(txtSetupDefrostEndingRun, "");
			UpdateTextBlock(txtSetupDefrostEndingTemper, "");
			UpdateTextBlock(txtSetupDefrostSensorTemperCal, "");
		}
		#endregion
	}
}
