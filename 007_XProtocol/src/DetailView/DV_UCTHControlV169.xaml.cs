/*
 * Shows the detail view of one temperature and humidity controller. UpdateUI takes a raw status
 * frame and decodes its 16-bit setpoints, status bits, alarm bits and current readings into text
 * blocks, LEDs and a plant animation, then passes four readings to a rolling real-time chart. The
 * chart uses four observable collections, created in Init and wired to the plotter through
 * CreateRealtimeGraphDataSource. UpdateRealtimeGraph queues each sample on the plotter's
 * dispatcher, where expired points are trimmed and new ones appended. The click handlers open
 * setup dialogs whose write codes and scales mirror the frame layout that UpdateUI decodes, and
 * they take current values from the controller's recent_data. InitializeUI blanks every display
 * back to an idle state.
 */
using Common;
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using XProtocol.SetupWindows;
using static Util.Logging;


namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_UCTHControlV169.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_UCTHControlV169 : BaseDetailView
	{
		#region variables

		/// <summary>
		/// Same signature as UpdateRealtimeGraphCall, so BeginInvoke can pass the four readings
		/// through to it as arguments.
		/// </summary>
		private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4);

		/// <summary>
		/// Chart series for current temperature, humidity, material temperature and discharge gas
		/// temperature, in that order. They are changed only inside UpdateRealtimeGraphCall, and
		/// all four get one shared timestamp per sample.
		/// </summary>
		private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
		#endregion

		#region property

		#endregion

		#region 생성자

		public DV_UCTHControlV169()
		{
			InitializeComponent();
			Init();
		}

		public DV_UCTHControlV169(Controller ctrl, string controllerName)
		{
			InitializeComponent();
			UpdateTextBlock(txtDetailController, controllerName);
			// Assigned before Init runs, so the protocol-key check in Init can see this controller
			// and show the low temperature alarm button.
			controller = ctrl;

			Init();
		}

		#endregion

		#region method

		private void Init()
		{
			// Colour order matches the series order used in the AddLineGraph calls below.
			Color[] graphColors = { Color.FromRgb(255, 161, 0), Color.FromRgb(75, 250, 6), Color.FromRgb(255, 3, 199), Color.FromRgb(3, 15, 255) };

			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

			rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

			rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

			rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

			// Each series becomes a line of thickness 2 on the plotter, with its legend text.
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), graphColors[0], 2, Res2Str("temper"));
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), graphColors[1], 2, Res2Str("humi"));
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), graphColors[2], 2, "품온온도");
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), graphColors[3], 2, "토출가스온도");

			realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

			// Only this protocol key shows the low temperature alarm setup. UpdateUI decodes that
			// setting from bytes 65-66 under the same key.
			if (controller != null && controller.ProtocolKey == "UCDDC201THC1SV200001")
				ShowControl(btnSetupLowTemper, true);
		}

		/// <summary>
		/// 컬렉션을 이용하여 실시간 그래프 데이터 소스 생성하기
		/// </summary>
		/// <param name="rates"></param>
		/// <returns></returns>
		protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
		{
			EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
			// X goes through dateAxis.ConvertToDouble so the points line up with the date axis. Y
			// is the stored reading.
			ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
			ds.SetYMapping(ci => ci.Rate);

			return ds;
		}

		/// <summary>
		/// Each setting for write code c sits big-endian at bytes 3+2(c-200) and 4+2(c-200). For
		/// example, code 206 (high alarm) is at bytes 15-16 and code 215 (status) is at bytes
		/// 33-34. Fixed offsets up to 64 are always read, and 66 only under the low-alarm protocol
		/// key. A shorter non-empty frame therefore throws IndexOutOfRangeException.
		/// </summary>
		public override void UpdateUI(byte[] data)
		{
			if (data == null)
				return;

			if (data.Length == 0)
				return;

			// Two-byte buffer reused for every word. The byte at the higher index goes into slot
			// 0, so BitConverter, which follows host byte order, reads the frame's high-byte-first
			// word on a little-endian host. For example, bytes 0x00,0xFA give 250, which is 25.0℃.
			byte[] tempValues = new byte[2];

			Int16 temper;
			UInt16 humid;
			double value;
			string str;
			double tempvalue;
			double humidvalue;
			// Stays 0.0 when the material sensor is unused, so the chart then draws 0 for that
			// series.
			double materialvalue = 0.0;

			#region 설정 값들
			// 설정온도
			tempValues[0] = data[4];
			tempValues[1] = data[3];
			// Read signed because the set temperature can be negative (dialog range -45~45). For
			// example, 0xFF,0x9C gives -100, which is -10℃.
			Int16 tempTempter = BitConverter.ToInt16(tempValues, 0);
			value = (double)tempTempter * 0.1;
			str = value.ToString() + "℃";
			UpdateTextBlock(txtSetupTemper, str) ;
			// 냉동 편차
			tempValues[0] = data[6];
			tempValues[1] = data[5];
			// Read unsigned; the 0.1 factor turns raw 15 into 1.5℃.
			humid = BitConverter.ToUInt16(tempValues, 0);
			value = (double)humid * 0.1;
			str = value.ToString() + "℃";
			UpdateTextBlock(txtSetupCoolingTolerance, str);
			// 제상주기
			tempValues[0] = data[8];
			tempValues[1] = data[7];
			humid = BitConverter.ToUInt16(tempValues, 0);
			// No scaling here: the raw word is whole hours, matching the scale 1 used by the
			// defrost-cycle dialog.
			str = humid.ToString() + Res2Str("hours");
			UpdateTextBlock(txtSetupDefrostCycle, str);
			// 제상종료온도 또는 제상지속시간
			tempValues[0] = data[10];
			tempValues[1] = data[9];
			humid = BitConverter.ToUInt16(tempValues, 0);
			str = humid.ToString() + Res2Str("minute");
			UpdateTextBlock(txtSetupDefrostTime, str);


			// 하한알람시간
			tempValues[0] = data[14];
			tempValues[1] = data[13];
			humid = BitConverter.ToUInt16(tempValues, 0);
			str = humid.ToString() + Res2Str("minute");
			UpdateTextBlock(txtSetupLowLimitAlarmTime, str);

			// 고온경보온도
			tempValues[0] = data[16];
			tempValues[1] = data[15];
			humid = BitConverter.ToUInt16(tempValues, 0);
			value = (double)humid * 0.1;
			// Raw 19 times 0.1 is 1.9000000000000001 in double, which would fail the <= 1.9 test.
			// Rounding to 3 places yields 1.9, so "OFF" shows. Raw 20 shows "2℃".
			value = Math.Round(value, 3); // 붙동성 문제 해결
			if (value <= 1.9)
				str = "OFF";
			else
				str = value.ToString() + "℃";
			UpdateTextBlock(txtSetupHiTemper, str);

			// 설정습도
			tempValues[0] = data[18];
			tempValues[1] = data[17];
			humid = BitConverter.ToUInt16(tempValues, 0);
			value = (double)humid * 0.1;
			str = value.ToString() + "%";
			UpdateTextBlock(txtSetupHumidity, str);

			// 제상방식
			tempValues[0] = data[20];
			tempValues[1] = data[19];
			humid = BitConverter.ToUInt16(tempValues, 0);
			// 0 means natural defrost; any other value is shown as heater, matching the two-item
			// list in btnSetupDefrostType_Click.
			if (humid == 0)
				str = Res2Str("natural");
			else
				str = Res2Str("heater");
			UpdateTextBlock(txtSetupDefrostType, str);

			// 제상후 송풍지연
			tempValues[0] = data[24];
			tempValues[1] = data[23];
			humid = BitConverter.ToUInt16(tempValues, 0);
			if (humid == 0)
				str = "OFF";
			else
				str = humid.ToString() + Res2Str("minute");
			UpdateTextBlock(txtSetupAirBlowDelayAfterDefrost, str);

			// 냉동시 송풍제어
			tempValues[0] = data[26];
			tempValues[1] = data[25];
			humid = BitConverter.ToUInt16(tempValues, 0);
			// 0 is shown as always-on and any other value as interlocked, matching the list in
			// btnSetupAirBlowControlWhenCooling_Click.
			UpdateTextBlock(txtSetupAirBlowControlWhenCooling, humid == 0 ? "항상ON" : Res2Str("interlock2"));

			// 펌프다운
			tempValues[0] = data[28];
			tempValues[1] = data[27];
			humid = BitConverter.ToUInt16(tempValues, 0);
			// 0 is shown as "LP" rather than a time; the pump-down dialog uses 0 as its "LP" value
			// too.
			if( humid == 0 )
				str = "LP";
			else
				str = humid.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupPumpDown, str);

			// 제상후 전자변 지연
			tempValues[0] = data[30];
			tempValues[1] = data[29];
			humid = BitConverter.ToUInt16(tempValues, 0);
			if(humid == 0)
				str = "OFF";
			else
				str = humid.ToString() + Res2Str("minute");
			UpdateTextBlock(txtSetupSolenoidDelayAfterDefrosting, str);

			// 난방 편차
			tempValues[0] = data[32];
			tempValues[1] = data[31];
			humid = BitConverter.ToUInt16(tempValues, 0);
			value = (double)humid * 0.1;
			str = value.ToString() + "℃";
			UpdateTextBlock(txtSetupHeatingTolerance, str);

			#endregion

			#region 운전상태

			// 장비 On/Off 상태
			SetImagePowerButton(imgPower, data[34], 0x01);

			// 강제제상
			SetImageDefrostButton(imgForcedDefrosting, data[34], 0x02);

			// Defrost
			SetLEDForSystem(data[34], 0x02, imgSystemDefrost);

			// Sol1
			SetLEDForSystem(data[34], 0x04, imgSystemSol1);

			// COMP1
			SetLEDForSystem(data[34], 0x08, imgSystemComp1);

			// FAN
			SetLEDForSystem(data[34], 0x40, imgSystemFan);

			// Defrost heater
			SetLEDForSystem(data[34], 0x80, imgSystemDefrostHeater);

			// Heater
			SetLEDForSystem(data[33], 0x01, imgSystemHeater);

			// De-humidifier output
			SetLEDForSystem(data[33], 0x20, imgSystemDeHumidOutput);

			// Remote stop
			SetLEDForRemoteStop(data[44], 0x80, imgSystemRemoteStop);

			#endregion

			#region 경보UI 관련

			// FAN
			SetLEDForWarning(data[36], 0x02, imgWarnFan);

			// COMP1
			SetLEDForWarning(data[36], 0x04, imgWarnComp1);

			// LOWPR1
			SetLEDForWarning(data[36], 0x10, imgWarnLP1);

			// DEHUMIDIFIER
			SetLEDForWarning(data[36], 0x20, imgWarnDeHumid);

			// HI_TEMPER
			SetLEDForWarning(data[36], 0x40, imgWarnHiTemper);

			// LOW_TEMPER
			SetLEDForWarning(data[36], 0x80, imgWarnLowTemper);

			// THSENSOR
			SetLEDForWarning(data[35], 0x01, imgWarnTHSensor);

			// Bits 0x02, 0x04 and 0x08 of byte 35 drive the material temperature, discharge
			// temperature and second low-temperature warning LEDs.
			SetLEDForWarning(data[35], 0x02, imgWarnMaterialTemper);

			SetLEDForWarning(data[35], 0x04, imgWarnDischargeTemper);

			SetLEDForWarning(data[35], 0x08, imgWarnLowTemper2);
			#endregion

			#region 현재 상태


			// 현재 온도값
			tempValues[0] = data[38];
			tempValues[1] = data[37];
			// Signed, so sub-zero room temperatures decode correctly. The value is kept in
			// tempvalue for the chart.
			temper = BitConverter.ToInt16(tempValues, 0);
			value = (double)temper * 0.1;
			tempvalue = value;

			// F1 always shows one decimal, unlike the setpoints, which use plain ToString (2.0
			// prints as "2").
			str = string.Format("{0:F1}℃", value);
			UpdateTextBlock(curTemper, str);

			// 현재 습도값
			tempValues[0] = data[40];
			tempValues[1] = data[39];
			humid = BitConverter.ToUInt16(tempValues, 0);
			value = (double)humid * 0.1;
			humidvalue = value;

			str = string.Format("{0:F1}%", value);
			UpdateTextBlock(curHumid, str);

			// 습도대오차
			tempValues[0] = data[46];
			tempValues[1] = data[45];
			humid = BitConverter.ToUInt16(tempValues, 0);
			value = (double)humid * 0.1;
			str = value.ToString() + "%";
			UpdateTextBlock(txtSetupDehumidDeviation, str);

			// 제습후 송풍지연
			tempValues[0] = data[48];
			tempValues[1] = data[47];
			humid = BitConverter.ToUInt16(tempValues, 0);
			str = humid.ToString() + Res2Str("minute");
			UpdateTextBlock(txtSetupAirBlowDelayAfterDehumid, str);

			// 품온값
			if (data[58] > 0)
			{
				// Reached only when the low byte of the material use flag (bytes 57-58) is
				// non-zero. Otherwise the text reads unused and materialvalue stays 0.0.
				tempValues[0] = data[50];
				tempValues[1] = data[49];
				temper = BitConverter.ToInt16(tempValues, 0);
				value = (double)temper * 0.1;
				materialvalue = value;
				str = string.Format("{0:F1}℃", value);
				UpdateTextBlock(curMaterialTemper, str);
			}
			else
			{
				UpdateTextBlock(curMaterialTemper, Res2Str("unused"));
			}

			// Fan사용유무
			tempValues[0] = data[52];
			tempValues[1] = data[51];
			humid = BitConverter.ToUInt16(tempValues, 0);
			// Use flags are shown as unused only for 0; any non-zero word counts as in use.
			if (humid == 0)
				str = Res2Str("unused");
			else
				str = "사용";
			UpdateTextBlock(txtSetupUseFan, str);

			// 가습사용유무
			tempValues[0] = data[54];
			tempValues[1] = data[53];
			humid = BitConverter.ToUInt16(tempValues, 0);
			if (humid == 0)
				str = Res2Str("unused");
			else
				str = "사용";
			UpdateTextBlock(txtSetupUseHumidity, str);

			// 제습사용유무
			tempValues[0] = data[56];
			tempValues[1] = data[55];
			humid = BitConverter.ToUInt16(tempValues, 0);
			if (humid == 0)
				str = Res2Str("unused");
			else
				str = "사용";
			UpdateTextBlock(txtSetupUseDehumid, str);

			// 품온사용유무
			tempValues[0] = data[58];
			tempValues[1] = data[57];
			humid = BitConverter.ToUInt16(tempValues, 0);
			if (humid == 0)
				str = Res2Str("unused");
			else
				str = "사용";
			UpdateTextBlock(txtSetupUseMaterialTemper, str);


			// 토출가스온도사용유무
			tempValues[0] = data[60];
			tempValues[1] = data[59];
			humid = BitConverter.ToUInt16(tempValues, 0);
			if (humid == 0)
				str = Res2Str("unused");
			else
				str = "사용";
			UpdateTextBlock(txtSetupUseDischargeGasTemper, str);

			// 토출가스 온도
			double types = 0.0;
			if (data[60] > 0)
			{
				// Reached only when the low byte of the discharge-gas use flag (bytes 59-60) is
				// non-zero. types carries the reading to the chart and stays 0.0 otherwise.
				tempValues[0] = data[62];
				tempValues[1] = data[61];
				temper = BitConverter.ToInt16(tempValues, 0);
				value = (double)temper * 0.1;
				types = value;
				str = string.Format("{0:F1}℃", value);
				UpdateTextBlock(curDischargeTemper, str);
			}
			else
			{
				UpdateTextBlock(curDischargeTemper, Res2Str("unused"));
			}

			// 토출가스 온도보정
			tempValues[0] = data[64];
			tempValues[1] = data[63];
			// Signed, so a calibration offset of -9.9 to 9.9℃ decodes from raw -99 to 99.
			temper = BitConverter.ToInt16(tempValues, 0);
			value = (double)temper * 0.1;
			str = value.ToString() + "℃";
			UpdateTextBlock(txtSetupCalDischargeGasTemper, str);

			// Only this protocol key sends bytes 65-66. The same OFF rule as the high alarm
			// applies: raw 19 or less shows "OFF".
			if (controller.ProtocolKey == "UCDDC201THC1SV200001")
			{
				// 저온경보온도
				tempValues[0] = data[66];
				tempValues[1] = data[65];
				humid = BitConverter.ToUInt16(tempValues, 0);
				value = (double)humid * 0.1;
				value = Math.Round(value, 3); // 붙동성 문제 해결
				if (value <= 1.9)
					str = "OFF";
				else
					str = value.ToString() + "℃";
				UpdateTextBlock(txtSetupLowTemper, str);
			}


			#endregion

			// 장비 좌측의 애니메이션 처리
			if ((data[34] & 0x02) > 0 || (data[34] & 0x80) > 0 || (data[33] & 0x01) > 0)
				UpdateAnimation(ani, "Defrost", true);
			else
				UpdateAnimation(ani, "Defrost", false);

			// Animation parts follow the same status bits as the LEDs. The defrost check above
			// lights on forced defrost 0x02, defrost heater 0x80 or heater (byte 33, 0x01). The
			// solenoid valve follows 0x04.
			if ((data[34] & 0x04) > 0)
				UpdateAnimation(ani, "SolenoidValve", true);
			else
				UpdateAnimation(ani, "SolenoidValve", false);

			// Compressor and condenser share compressor bit 0x08 and always switch together.
			if ((data[34] & 0x08) > 0)
			{
				UpdateAnimation(ani, "Compressor", true);
				UpdateAnimation(ani, "Condensor", true);
			}
			else
			{
				UpdateAnimation(ani, "Compressor", false);
				UpdateAnimation(ani, "Condensor", false);
			}


			// The evaporator animation follows fan bit 0x40.
			if ((data[34] & 0x40) > 0)
				UpdateAnimation(ani, "Evaporator", true);
			else
				UpdateAnimation(ani, "Evaporator", false);


			// Refrigerant pipe flow shows while either the solenoid valve (0x04) or the compressor
			// (0x08) is on.
			if ((data[34] & 0x04) > 0 || (data[34] & 0x08) > 0)
				UpdateAnimation(ani, "Pipe", true);
			else
				UpdateAnimation(ani, "Pipe", false);

			// Order must match the series order: temperature, humidity, material temperature (0 if
			// unused), discharge temperature (0 if unused).
			UpdateRealtimeGraph(tempvalue, humidvalue, materialvalue, types);
		}

		/// <summary>
		/// 기존에 배정되어 있던 일정 길이 밖의 데이터는 모두 제거 후 추가
		/// </summary>
		private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4)
		{
			// BeginInvoke queues the work on the plotter's dispatcher and returns without waiting.
			// The bound collections are therefore changed only on that thread, even when UpdateUI
			// is called from elsewhere.
			realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4);
		}

		private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4)
		{
			// One timestamp is taken up front and used for all four series, so their points share
			// X values.
			DateTime curdate = DateTime.Now;

			try
			{
				// 그래프 데이터는 그래프에 표시되는 시간이 지난 항목은 삭제해준다
				while (true)
				{
					// Trimming from the front works because points are appended in time order, so
					// the oldest is always first. For example, a RealtimeGraphWidth of 10 gives a
					// 600 second window, and a point 601 seconds old is removed. The loop stops at
					// the first point still inside the window.
					if (rtgraph_col1.Count > 0)
					{
						RealtimeGraphItem item = rtgraph_col1[0];
						if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
							rtgraph_col1.RemoveAt(0);
						else
							break;
					}
					else
						break;
				}

				// Same trimming for each remaining series, each measured against its own
				// DateTime.Now.
				while (true)
				{
					if (rtgraph_col2.Count > 0)
					{
						RealtimeGraphItem item = rtgraph_col2[0];
						if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
							rtgraph_col2.RemoveAt(0);
						else
							break;
					}
					else
						break;
				}

				while (true)
				{
					if (rtgraph_col3.Count > 0)
					{
						RealtimeGraphItem item = rtgraph_col3[0];
						if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
							rtgraph_col3.RemoveAt(0);
						else
							break;
					}
					else
						break;
				}

				while (true)
				{
					if (rtgraph_col4.Count > 0)
					{
						RealtimeGraphItem item = rtgraph_col4[0];
						if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
							rtgraph_col4.RemoveAt(0);
						else
							break;
					}
					else
						break;
				}

				// Skips the sample when the clock has not moved past the newest point, for example
				// two frames in one clock tick. This keeps X strictly increasing. Checking series
				// 1 is enough because all four receive the same timestamps.
				if (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
					if (curdate <= item.Date)
						return;
				}

				if (rtgraph_col1.Count == 0)
				{
					rtgraph_col1.Add(new RealtimeGraphItem { Date = curdate, Rate = value1 });
				}
				else
				{
					rtgraph_col1.Add(new RealtimeGraphItem { Date = curdate, Rate = value1 });
				}
				// The other series get the same curdate, keeping their points aligned with series
				// 1.
				rtgraph_col2.Add(new RealtimeGraphItem { Date = curdate, Rate = value2 });
				rtgraph_col3.Add(new RealtimeGraphItem { Date = curdate, Rate = value3 });
				rtgraph_col4.Add(new RealtimeGraphItem { Date = curdate, Rate = value4 });
			}
			catch (Exception ex)
			{
				// Any exception is logged and swallowed, so the chart keeps whatever changes were
				// made before the failure.
				PrintLog($"DV_UCTHControlV169::UpdateRealtimeGraphCall() : {ex.Message}\n{ex.StackTrace}");
			}
		}

		#endregion

		#region event handler

		private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			// Scale 10.0 mirrors the 0.1 factor UpdateUI applies to this word (bytes 3-4). Write
			// code 200 follows the code-to-offset rule noted on UpdateUI.
			SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10.0, "범위:-45~45℃", -45, 45);
		}

		private void btnSetupHumidity_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("set_humi"), txtSetupHumidity.Text, "%", 207, 10.0, "범위:0~99.9%", 0.0, 99.9);
		}

		private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10.0, "범위:0.2~5℃", 0.2, 5.0);
		}

		private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 214, 10.0, "범위:0.1~9.9℃", 0.1, 9.9);
		}

		private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
		{
			// Scale 1 because the defrost cycle is stored as whole hours.
			SetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 202, 1, "범위:0~24시간", 0, 24);
		}

		private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 203, 1, "범위:1~59분", 1, 59);
		}

		private void btnSetupLowLimitAlarmTime_Click(object sender, RoutedEventArgs e)
		{
			// Low-limit alarm time (code 205, bytes 13-14) goes through
			// ParameterSetupControllerValue instead of SetupControllerValue.
			ParameterSetupControllerValue("하한알람시간", txtSetupLowLimitAlarmTime.Text, Res2Str("minute"), 205, 1, "범위:0~90분", 0, 90);
		}

		private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
		{
			// Raw 19 is the "OFF" value. The last argument is true when recent_data[6], the word
			// for code 206, currently holds 19, matching UpdateUI's OFF display.
			SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHiTemper.Text, "℃", 206, 10.0, "범위:2.0~80.0℃", 2.0, 80,
				true, 19, "OFF", controller.recent_data[6] == 19);
		}

		private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
		{
			// recent_data[31] is the word for code 231, the same low-alarm value UpdateUI reads
			// from bytes 65-66.
			SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", 231, 10.0, "범위:2.0~80.0℃", 2.0, 80,
				true, 19, "OFF", controller.recent_data[31] == 19);
		}

		private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();

			items.Add(0, Res2Str("natural"));
			items.Add(1, Res2Str("heater"));

			// The current selection comes from recent_data[8], the word for code 208, the same
			// index-equals-code-minus-200 pairing as the other handlers.
			SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[8], 208, true, items);
		}

		private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
		{
			// 0 stands for "LP" here, and the last argument is true when the pump-down word
			// currently holds 0.
			SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 212, 1.0, "범위:1~250초",
				1, 250, true, 0, "LP", controller.recent_data[12] == 0);
		}

		private void btnSetupAirBlowDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupAirBlowDelayAfterDefrost.Text, Res2Str("minute"), 210, 1.0,
				"범위:1~30분", 1, 30, false, 0, "OFF", controller.recent_data[10] == 0);
		}

		private void btnSetupSolenoidDelayAfterDefrosting_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("제상후 전자변지연", txtSetupSolenoidDelayAfterDefrosting.Text, Res2Str("minute"), 213, 1, "범위:1~30분", 1, 30,
				false, 0, "OFF", controller.recent_data[13] == 0);
		}

		private void btnSetupDehumidDeviation_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidDeviation.Text, "%", 221, 10.0, "범위:0.1~9.9%", 0.1, 9.9);
		}

		private void btnSetupAirBlowDelayAfterDehumid_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue("제습후 송풍지연", txtSetupAirBlowDelayAfterDehumid.Text, Res2Str("minute"), 222, 1, "범위:1~60분", 1, 60);
		}

		private void btnSetupUseFan_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();

			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));

			// Each use-flag dialog offers 0 unused and 1 used, with the current value from
			// recent_data at its code minus 200.
			SetupControllerListValue("휀 사용유무", controller.recent_data[24], 224, true, items);
		}

		private void btnSetupUseHumidity_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();

			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));

			SetupControllerListValue("가습 사용유무", controller.recent_data[25], 225, true, items);
		}

		private void btnSetupUseDehumid_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();

			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));

			SetupControllerListValue("제습 사용유무", controller.recent_data[26], 226, true, items);
		}

		private void btnSetupUseMaterialTemper_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();

			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));

			SetupControllerListValue("품온온도 사용유무", controller.recent_data[27], 227, true, items);
		}

		private void btnSetupUseDischargeGasTemper_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();

			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));

			SetupControllerListValue("토출가스온도 사용유무", controller.recent_data[28], 228, true, items);
		}

		private void btnSetupCalDischargeGasTemper_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("토출가스온도보정", txtSetupCalDischargeGasTemper.Text, "℃", 230, 10.0, "범위:-9.9 ~ 9.9℃", -9.9, 9.9);
		}

		private void btnSetupAirBlowControlWhenCooling_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();

			items.Add(0, "항상ON");
			items.Add(1, Res2Str("interlock2"));

			// Order of items matches UpdateUI: 0 always-on, 1 interlocked.
			SetupControllerListValue("냉동시 송풍제어", controller.recent_data[11], 211, true, items);
		}

		private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}
			// Code 215 is the status word whose byte 34 carries power bit 0x01. The current word
			// is passed with mask 1 so only that bit's setting is requested.
			SetupChangePowerValue(215, (ushort)controller.recent_data[15], 1);
		}

		private void imgForcedDefrosting_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			// Same status word 215 as the power button, with mask 2, the forced-defrost bit 0x02
			// that UpdateUI reads from byte 34.
			SetupChangeDefrostValue(215, (ushort)controller.recent_data[15], 2);
		}

		#endregion

		public override void InitializeUI()
		{
			// Stops the plant animation. The LED calls below pass value and mask 0 so every
			// indicator is drawn off. The warning LEDs are also reset through SetLEDForSystem.
			RunAnimation(ani, false);

			SetImagePowerButton(imgPower, 0, 0);
			SetImageDefrostButton(imgForcedDefrosting, 0, 0);

			SetLEDForSystem(0, 0, imgSystemDefrost);
			SetLEDForSystem(0, 0, imgSystemSol1);
			SetLEDForSystem(0, 0, imgSystemComp1);
			SetLEDForSystem(0, 0, imgSystemDefrostHeater);
			SetLEDForSystem(0, 0, imgSystemHeater);
			SetLEDForSystem(0, 0, imgSystemFan);
			SetLEDForSystem(0, 0, imgSystemDeHumidOutput);
			SetLEDForSystem(0, 0, imgSystemRemoteStop);

			SetLEDForSystem(0, 0, imgWarnTHSensor);
			SetLEDForSystem(0, 0, imgWarnFan);
			SetLEDForSystem(0, 0, imgWarnComp1);
			SetLEDForSystem(0, 0, imgWarnLP1);
			SetLEDForSystem(0, 0, imgWarnDeHumid);
			SetLEDForSystem(0, 0, imgWarnHiTemper);
			SetLEDForSystem(0, 0, imgWarnLowTemper);
			SetLEDForSystem(0, 0, imgWarnMaterialTemper);
			SetLEDForSystem(0, 0, imgWarnDischargeTemper);

			// Empty strings clear the readings until the next UpdateUI call fills them in again.
			UpdateTextBlock(curTemper, "");
			UpdateTextBlock(curHumid, "");
			UpdateTextBlock(curDischargeTemper, "");
			UpdateTextBlock(curMaterialTemper, "");

			UpdateTextBlock(txtSetupTemper, "");
			UpdateTextBlock(txtSetupCoolingTolerance, "");
			UpdateTextBlock(txtSetupDefrostCycle, "");
			UpdateTextBlock(txtSetupDefrostTime, "");
			UpdateTextBlock(txtSetupLowLimitAlarmTime, "");
			UpdateTextBlock(txtSetupHiTemper, "");
			UpdateTextBlock(txtSetupHumidity, "");
			UpdateTextBlock(txtSetupDefrostType, "");
			UpdateTextBlock(txtSetupAirBlowDelayAfterDefrost, "");
			UpdateTextBlock(txtSetupAirBlowControlWhenCooling, "");
			UpdateTextBlock(txtSetupPumpDown, "");
			UpdateTextBlock(txtSetupSolenoidDelayAfterDefrosting, "");
			UpdateTextBlock(txtSetupHeatingTolerance, "");
			UpdateTextBlock(txtSetupDehumidDeviation, "");
			UpdateTextBlock(txtSetupAirBlowDelayAfterDehumid, "");
			UpdateTextBlock(txtSetupUseFan, "");
			UpdateTextBlock(txtSetupUseHumidity, "");
			UpdateTextBlock(txtSetupUseDehumid, "");
			UpdateTextBlock(txtSetupUseMaterialTemper, "");
			UpdateTextBlock(txtSetupUseDischargeGasTemper, "");
			UpdateTextBlock(txtSetupCalDischargeGasTemper, "");
			UpdateTextBlock(txtSetupLowTemper, "");
		}
	}
}
