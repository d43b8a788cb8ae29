/*
 * Shows one controller's live state and setup values in a detail view, decoding each received
 * frame in UpdateUI into text fields, indicator images, diagram animations and a rolling
 * temperature graph. Most readings are 2-byte words stored high byte first, turned into numbers
 * and often scaled by 0.1 into degrees. UpdateUI hands the current temperature to
 * UpdateRealtimeGraph, which queues UpdateRealtimeGraphCall on the plotter's dispatcher to drop
 * expired points from rtgraph_col1 and append the new one. The click handlers open setup prompts
 * with per-field ranges and scale factors, and InitializeUI blanks every field and indicator.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Common;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows;
using Util;
using XProtocol.SetupWindows;
using Facilities;

namespace XProtocol.DetailView
{
	public partial class DV_UC2CycleSepV22 : BaseDetailView
	{
		/// <summary>
		/// Points of the single temperature line. Init creates it and binds it to the chart, so
		/// adding or removing items here changes what is drawn. It is only edited inside
		/// UpdateRealtimeGraphCall, which runs on the plotter's dispatcher.
		/// </summary>
		ObservableCollection<RealtimeGraphItem> rtgraph_col1;

		public DV_UC2CycleSepV22()
		{
			InitializeComponent();

			Init();
		}

		/// <summary>
		/// The label is set before Init. UpdateUI and the setup handlers read controller and its
		/// recent_data, so the view only shows data once controller is assigned here.
		/// </summary>
		public DV_UC2CycleSepV22(Controller ctrl, string controllerName)
		{
			InitializeComponent();

			UpdateTextBlock(txtDetailController, controllerName);
			controller = ctrl;
			Init();
		}

		private void Init()
		{
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

            // This series is built over rtgraph_col1, so Init must run before the first
            // UpdateRealtimeGraphCall touches the collection.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1),
                Color.FromRgb(0xFF, 0xA1, 0x00),
				2,
                Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
		}
        #region RealtimeGraphDataSource
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var x = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X goes through dateAxis so each item's Date lands on the time axis; Y is the stored
            // temperature as-is.
            x.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));

            x.SetYMapping(ci => ci.Rate);
            return x;
        }
        #endregion
        /// <summary>
        /// Decodes one frame by fixed byte offsets. Setup values come first, then status bits at
        /// data[41..42], warning bits at data[43..44], then live readings. The frame must reach
        /// data[56], and data[58] when the protocol key does not match below, or indexing throws.
        /// </summary>
        public override void UpdateUI(byte[] data)
		{
			if (data == null) return;
			if (data.Length == 0) return;
			if (controller == null) return;

			byte[] arrHex = new byte[2];
			short intTemper;
			ushort intRPM;
			double dblTemper;
			string strTemper;

			// Swapping the pair makes the first wire byte the high byte on a little-endian
			// machine. For example, data[3]=0xFF and data[4]=0x38 give arrHex {0x38,0xFF}, which
			// is 0xFF38 = -200 and is shown as -20℃.
			arrHex[0] = data[4];
			arrHex[1] = data[3];
			intTemper = BitConverter.ToInt16(arrHex, 0);
			// Signed tenths of a degree. The same swap-and-scale pattern repeats for each
			// temperature word below, while the ushort words are shown as whole units.
			dblTemper = intTemper * 0.1;
			strTemper = dblTemper.ToString() + "℃";
			UpdateTextBlock(setupTemper, strTemper);
			UpdateTextBlock(txtSetupTemper, strTemper);

			arrHex[0] = data[6];
			arrHex[1] = data[5];
			intTemper = BitConverter.ToInt16(arrHex, 0);
			dblTemper = intTemper * 0.1;
			strTemper = dblTemper.ToString() + "℃";
			UpdateTextBlock(txtSetupCoolingTolerance, strTemper);

			arrHex[0] = data[8];
			arrHex[1] = data[7];
			intTemper = BitConverter.ToInt16(arrHex, 0);
			dblTemper = intTemper * 0.1;
			strTemper = dblTemper.ToString() + "℃";
			UpdateTextBlock(txtSetupHeatingTolerance, strTemper);

			arrHex[0] = data[10];
			arrHex[1] = data[9];
			intRPM = BitConverter.ToUInt16(arrHex, 0);
			strTemper = intRPM.ToString() + Res2Str("hours");
			UpdateTextBlock(txtSetupDefrostCycle, strTemper);

			arrHex[0] = data[12];
			arrHex[1] = data[11];
			intRPM = BitConverter.ToUInt16(arrHex, 0);
			strTemper = intRPM.ToString() + Res2Str("minute");
			UpdateTextBlock(txtSetupDefrostTime, strTemper);

			arrHex[0] = data[14];
			arrHex[1] = data[13];
			intRPM = BitConverter.ToUInt16(arrHex, 0);
			strTemper = intRPM.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupAirBlowDelay, strTemper);

			arrHex[0] = data[16];
			arrHex[1] = data[15];
			intRPM = BitConverter.ToUInt16(arrHex, 0);
			strTemper = intRPM.ToString() + Res2Str("sec");
			// A zero delay is shown as the "unused" text instead of "0" plus the unit. The
			// cooling-delay setup handler checks the same zero case.
			if (intRPM == 0)
				UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
			else
				UpdateTextBlock(txtSetupCoolingDelay, strTemper);

			arrHex[0] = data[18];
			arrHex[1] = data[17];
			intRPM = BitConverter.ToUInt16(arrHex, 0);
			// Read unsigned, so these limits are never negative. A raw 0 means "unused", and for
			// example a raw 55 shows 5.5℃.
			dblTemper = intRPM * 0.1;
			if (dblTemper == 0)
				strTemper = Res2Str("unused");
			else
				strTemper = dblTemper.ToString() + "℃";
			UpdateTextBlock(txtSetupLowTemper, strTemper);

			arrHex[0] = data[20];
			arrHex[1] = data[19];
			intRPM = BitConverter.ToUInt16(arrHex, 0);
			dblTemper = intRPM * 0.1;
			if (dblTemper == 0)
				strTemper = Res2Str("unused");
			else
				strTemper = dblTemper.ToString() + "℃";
			UpdateTextBlock(txtSetupHiTemper, strTemper);

			arrHex[0] = data[22];
			arrHex[1] = data[21];
			intRPM = BitConverter.ToUInt16(arrHex, 0);
			// Any nonzero word counts as the second choice, not only 1.
			UpdateTextBlock(txtSetupDefrostType, (intRPM == 0 ? Res2Str("natural") : Res2Str("heater")));

			arrHex[0] = data[24];
			arrHex[1] = data[23];
			intRPM = BitConverter.ToUInt16(arrHex, 0);
			UpdateTextBlock(txtSetupAirBlowType, (intRPM == 0 ? Res2Str("manual") : Res2Str("auto")));

			arrHex[0] = data[26];
			arrHex[1] = data[25];
			intRPM = BitConverter.ToUInt16(arrHex, 0);
			// Zero selects the LP mode label; any other value is a pump-down time in seconds.
			UpdateTextBlock(txtSetupPumpDown, (intRPM == 0 ? "LP" : intRPM.ToString() + Res2Str("sec")));

			sbyte intTemper2;
			// The calibration is a single signed byte, with data[27] not read. For example, 0xF6
			// casts to -10 and shows -1℃.
			intTemper2 = (sbyte)data[28];
			dblTemper = intTemper2 * 0.1;
			strTemper = dblTemper.ToString() + "℃";
			UpdateTextBlock(txtSetupInnerSensorTemperCal, strTemper);

			arrHex[0] = data[30];
			arrHex[1] = data[29];
			intRPM = BitConverter.ToUInt16(arrHex, 0);
			strTemper = intRPM.ToString() + Res2Str("minute");
			UpdateTextBlock(txtSetupLP, strTemper);

			arrHex[0] = data[32];
			arrHex[1] = data[31];
			intRPM = BitConverter.ToUInt16(arrHex, 0);
			UpdateTextBlock(txtSetupNo1Run, (intRPM == 0 ? Res2Str("stop") : Res2Str("run")));

			arrHex[0] = data[34];
			arrHex[1] = data[33];
			intRPM = BitConverter.ToUInt16(arrHex, 0);
			UpdateTextBlock(txtSetupNo2Run, (intRPM == 0 ? Res2Str("stop") : Res2Str("run")));

			arrHex[0] = data[36];
			arrHex[1] = data[35];
			intRPM = BitConverter.ToUInt16(arrHex, 0);
			UpdateTextBlock(txtSetupDefrostEndingRun, (intRPM == 0 ? "사용안함" : Res2Str("used")));

			arrHex[0] = data[38];
			arrHex[1] = data[37];
			intTemper = BitConverter.ToInt16(arrHex, 0);
			dblTemper = intTemper * 0.1;
			strTemper = dblTemper.ToString() + "℃";
			UpdateTextBlock(txtSetupDefrostEndingTemper, strTemper);

			intTemper2 = (sbyte)data[40];
			dblTemper = intTemper2 * 0.1;
			strTemper = dblTemper.ToString() + "℃";
			UpdateTextBlock(txtSetupDefrostSensorTemperCal, strTemper);

			// -- 여기까지 제어 정보
			SetImagePowerButton(imgPower, data[42], 1);			// 운전상태
			SetImageDefrostButton(imgForcedDefrosting, data[42], 2);	// 강제 제상

			// -- 여기까지 표시 정보
			SetLEDForSystem(data[42], 2, imgSystemDefrost);		// 제상
			SetLEDForSystem(data[42], 4, imgSystemSol1);		// 전자밸브1
			SetLEDForSystem(data[42], 8, imgSystemComp1);		// 압축기1
			SetLEDForSystem(data[42], 16, imgSystemSol2);		// 전자밸브2
			SetLEDForSystem(data[42], 32, imgSystemComp2);		// 압축기2
			SetLEDForSystem(data[42], 64, imgSystemFan);		// FAN
			SetLEDForSystem(data[42], 128, imgSystemDefrostHeater);	// 제상히터
			SetLEDForSystem(data[41], 1, imgSystemHeater);		// 송풍히터
			SetLEDForSystem(data[41], 2, imgSystemHeater2);		// 히터

			// The defrost animation runs if any defrost-related bit is set: defrost (0x02) or
			// defrost heater (0x80) in data[42], or either heater bit in data[41].
			if (((data[42] & 0x02) > 0) || ((data[42] & 0x080) > 0) || ((data[41] & 0x01) > 0) || ((data[41] & 0x02) > 0))
				UpdateAnimation(ani, "Defrost", true);
			else
				UpdateAnimation(ani, "Defrost", false);

			if ((data[42] & 0x04) > 0)
				UpdateAnimation(ani, "SolenoidValve1", true);
			else
				UpdateAnimation(ani, "SolenoidValve1", false);

			if ((data[42] & 0x10) > 0)
				UpdateAnimation(ani, "SolenoidValve2", true);
			else
				UpdateAnimation(ani, "SolenoidValve2", false);

			// Each compressor bit drives its own compressor and condenser animations together.
			if ((data[42] & 0x08) > 0)
			{
				UpdateAnimation(ani, "Compressor1", true);
				UpdateAnimation(ani, "Condensor1", true);
			}
			else
			{
				UpdateAnimation(ani, "Compressor1", false);
				UpdateAnimation(ani, "Condensor1", false);
			}

			if ((data[42] & 0x20) > 0)
			{
				UpdateAnimation(ani, "Compressor2", true);
				UpdateAnimation(ani, "Condensor2", true);
			}
			else
			{
				UpdateAnimation(ani, "Compressor2", false);
				UpdateAnimation(ani, "Condensor2", false);
			}

			// A pipe animates when either its solenoid valve or its compressor is on. Pipe1
			// follows bits 0x04/0x08 and Pipe2 follows bits 0x10/0x20.
			if (((data[42] & 0x04) > 0) || ((data[42] & 0x08) > 0))
				UpdateAnimation(ani, "Pipe1", true);
			else
				UpdateAnimation(ani, "Pipe1", false);

			if (((data[42] & 0x10) > 0) || ((data[42] & 0x20) > 0))
				UpdateAnimation(ani, "Pipe2", true);
			else
				UpdateAnimation(ani, "Pipe2", false);

			if ((data[42] & 0x40) > 0)
				UpdateAnimation(ani, "Evaporator", true);
			else
				UpdateAnimation(ani, "Evaporator", false);

			// data[44] is the low byte of the warning word and data[43] the high byte. Bits 16 and
			// 32 of data[43] are handled only in the key-dependent branch below.
			SetLEDForWarning(data[44], 1, imgWarnTemperSensor);	// 온도이상
			SetLEDForWarning(data[44], 2, imgWarnFan);		// FAN고장
			SetLEDForWarning(data[44], 4, imgWarnComp1);		// 압축기1고장
			SetLEDForWarning(data[44], 8, imgWarnComp2);		// 압축기2고장
			SetLEDForWarning(data[44], 16, imgWarnLP1);		// LOW_Pressure1
			SetLEDForWarning(data[44], 32, imgWarnLP2);		// LOW_Pressure2
			SetLEDForWarning(data[44], 64, imgWarnDefrostHeater);	// 제상히터
			SetLEDForWarning(data[44], 128, imgWarnLowTemper);	// 저온
			SetLEDForWarning(data[43], 1, imgWarnHiTemper);		// 고온
			SetLEDForWarning(data[43], 4, imgWarnReverse);		// 역전 정보
			SetLEDForWarning(data[43], 8, imgWarnDefrostSensor);	// 제상온도

			arrHex[0] = data[46];
			arrHex[1] = data[45];
			intTemper = BitConverter.ToInt16(arrHex, 0);
			dblTemper = intTemper * 0.1;
			// Kept aside because dblTemper is reused below, and the graph must receive the current
			// temperature, not the defrost sensor value.
			double valueForGraph = dblTemper;
			// F1 always shows one decimal, unlike the ToString fields. For example, a raw 250
			// shows "25.0℃" here.
			strTemper = string.Format("{0:F1}℃", dblTemper);
			UpdateTextBlock(curTemper, strTemper);

			arrHex[0] = data[48];
			arrHex[1] = data[47];
			intTemper = BitConverter.ToInt16(arrHex, 0);
			dblTemper = intTemper * 0.1;
			strTemper = dblTemper.ToString() + "℃";
			UpdateTextBlock(txtDefrostSensorTemper, strTemper);

			arrHex[0] = data[50];
			arrHex[1] = data[49];
			intRPM = BitConverter.ToUInt16(arrHex, 0);
			strTemper = intRPM.ToString() + Res2Str("sec");
			UpdateTextBlock(txtCompWarning, strTemper);

			// Only data[52] of bytes 51–52 is used, for its bit 128 in the remote-stop branch
			// below.
			arrHex[0] = data[54];
			arrHex[1] = data[53];
			ushort intExtraMinute = BitConverter.ToUInt16(arrHex, 0);

			arrHex[0] = data[56];
			arrHex[1] = data[55];
			intRPM = BitConverter.ToUInt16(arrHex, 0);

			// Two words are joined with the second padded to two digits. For example, 5 and 7 show
			// "5:07".
			strTemper = string.Format("{0}:{1:D2}", intExtraMinute, intRPM);
			UpdateTextBlock(txtDefrostExtraTime, strTemper);
			// -- 펌웨어 v2.3 기능
			if (controller.ProtocolKey == "UCDDC2012SV220001")
			{
				ShowControl(imgWarnV23toV25LP1Unstable, false);
				ShowControl(imgWarnV23toV25LP2Unstable, false);
				ShowControl(txtWarnV23toV25LP1Unstable, false);
				ShowControl(txtWarnV23toV25LP2Unstable, false);

				SetLEDForRemoteStop(data[52], 128, imgSystemRemoteStop); // 원격정지
			}
			else
			{
				ShowControl(imgWarnV23toV25LP1Unstable, true);
				ShowControl(imgWarnV23toV25LP2Unstable, true);
				ShowControl(txtWarnV23toV25LP1Unstable, true);
				ShowControl(txtWarnV23toV25LP2Unstable, true);

				SetLEDForWarning(data[43], 16, imgWarnV23toV25LP1Unstable);	// LP 불안정
				SetLEDForWarning(data[43], 32, imgWarnV23toV25LP2Unstable);	// LP 불안정

				// Bit 0x80 of data[58] selects which remote-stop setter interprets the same bit
				// 128 of data[52].
				bool isRemoteStop3 = ((data[58] & 0x80) > 0);
				if (isRemoteStop3)
					SetLEDForRemoteStop3(data[52], 128, imgSystemRemoteStop); // 원격정지3 - 리프트타임일때
				else 
					SetLEDForRemoteStop(data[52], 128, imgSystemRemoteStop); // 원격정지
			}
			// 기타 (온도)
			UpdateRealtimeGraph(valueForGraph);
		}
		#region ShowRealtimeGraph
		private delegate void UpdateRealtimGraphDelegate(double value1);
		private void UpdateRealtimeGraph(double value1)
		{
			// BeginInvoke queues the call and returns at once, so UpdateUI never blocks on the UI
			// thread. The collection is then only changed on the plotter's dispatcher.
			realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
		}
		private void UpdateRealtimeGraphCall(double value1)
		{
			// The timestamp is taken when the queued call runs, not when the frame arrived.
			DateTime dt = DateTime.Now;
			try
			{
				// Removes points from the front while the oldest is older than RealtimeGraphWidth
				// minutes. For example, a width of 5 keeps the last 300 seconds. Items are added
				// in time order, so the first recent one ends the loop.
				while (true)
				{
					if (rtgraph_col1.Count > 0)
					{
						RealtimeGraphItem axisgi = rtgraph_col1[0];
						if ((DateTime.Now - axisgi.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
							rtgraph_col1.RemoveAt(0);
						else
							break;
					}
					else
						break;
				}
				if (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem axisgi = rtgraph_col1[(rtgraph_col1.Count - 1)];
					// A point whose time is not after the last one is dropped, keeping the X
					// values strictly increasing.
					if (dt <= axisgi.Date)
						return;
				}
				rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
			}
			catch (Exception ex)
			{
				// Any failure while trimming or adding is logged and the point is skipped, so a
				// bad update never escapes into the dispatcher.
				Util.Logging.PrintLog("DV_UC2CycleSepV22::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
			}
		}
		#endregion
		private void btnSetupTemper_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Each setup handler passes a title, the current display text, a unit, its own number
			// from 200 to 218, a scale and a range with its text. The 10.0 scale appears exactly
			// where UpdateUI decodes the field in tenths.
			SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10.0, "범위:-45~80℃", -45.0, 80.0);
		}

		private void btnSetupCoolingTolerance_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10.0, "범위:0.2~9.9℃", 0.2, 9.9);
		}

		private void btnSetupHeatingTolerance_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 202, 10.0, "범위:0.2~9.9℃", 0.2, 9.9);
		}

		private void btnSetupDefrostCycle_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 203, 1.0, "범위:0~24시간", 0, 24);
		}

		private void btnSetupDefrostTime_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 204, 1.0, "범위:0~99분", 0, 99);
		}

		private void btnSetupAirBlowDelay_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("airblow_delay"), txtSetupAirBlowDelay.Text, Res2Str("sec"), 205, 1.0, "범위:0~240초", 0, 240);
		}

		private void btnSetupCoolingDelay_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// The last argument tests recent_data[6] for zero. The recent_data indices here line
			// up with UpdateUI's word order, index k against data[3+2k], so index 6 matches the
			// cooling-delay word at data[15..16]. A zero there matches the "unused" display.
			SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 206, 1.0, "범위:1~360초", 1, 360, false, 0, Res2Str("unused"), (controller.recent_data[6] == 0));
		}

		private void btnSetupLowTemper_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", 207, 10.0, "범위:0.1~30.0℃", 0.1, 30.0, true, 0, Res2Str("unused"), (controller.recent_data[7] == 0));
		}

		private void btnSetupHiTemper_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHiTemper.Text, "℃", 208, 10.0, "범위:0.1~30.0℃", 0.1, 30.0, true, 0, Res2Str("unused"), (controller.recent_data[8] == 0));
		}

		private void btnSetupDefrostType_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ListValueItems listItem = new ListValueItems();
			listItem.Add(0, Res2Str("natural"));
			listItem.Add(1, Res2Str("heater"));

			// List fields pass the raw recent_data entry instead of the shown text. The items map
			// 0 and 1 to the same labels UpdateUI shows.
			SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[9], 209, true, listItem);
		}

		private void btnSetupAirBlowType_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ListValueItems listItem = new ListValueItems();
			listItem.Add(0, Res2Str("manual"));
			listItem.Add(1, Res2Str("auto"));

			SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[10], 210, true, listItem);
		}

		private void btnSetupPumpDown_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 211, 1.0, "범위:1~250초", 1, 250, true, 0, "LP", (controller.recent_data[11] == 0));
		}

		private void btnSetupInnerSensorTemperCal_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("indoor_temp_cal"), txtSetupInnerSensorTemperCal.Text, "℃", 212, 10.0, "범위:-50~50℃", -50.0, 50);
		}

		private void btnSetupLP_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("lp_alarm"), txtSetupLP.Text, Res2Str("minute"), 213, 1.0, "범위:0~60분", 0, 60);
		}

		private void btnSetupNo1Run_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ListValueItems listItem = new ListValueItems();
			listItem.Add(0, Res2Str("stop"));
			listItem.Add(1, Res2Str("run"));

			SetupControllerListValue("1호기 운전설정", controller.recent_data[14], 214, true, listItem);
		}

		private void btnSetupNo2Run_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ListValueItems listItem = new ListValueItems();
			listItem.Add(0, Res2Str("stop"));
			listItem.Add(1, Res2Str("run"));

			SetupControllerListValue("2호기 운전설정", controller.recent_data[15], 215, true, listItem);
		}

		private void btnSetupDefrostEndingRun_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ListValueItems listItem = new ListValueItems();
			listItem.Add(0, Res2Str("unused"));
			listItem.Add(1, Res2Str("used"));

			SetupControllerListValue("제상마감온도 사용", controller.recent_data[16], 216, true, listItem);
		}

		private void btnSetupDefrostEndingTemper_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("defrost_end_temper"), txtSetupDefrostEndingTemper.Text, "℃", 217, 10.0, "범위:-45~70℃", -45, 70);
		}

		private void btnSetupDefrostSensorTemperCal_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("defrost_temper_cal"), txtSetupDefrostSensorTemperCal.Text, "℃", 218, 10.0, "범위:-50~50℃", -50.0, 50);
		}
		private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
			// Returns before any recent_data access when no controller is set. Number 219 and
			// index 19 correspond to the status word at data[41..42], whose bit 1 UpdateUI uses
			// for this button.
			SetupChangePowerValue(219, (ushort)controller.recent_data[19], 1);
		}
		private void imgForcedDefrosting_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
			// Uses the same 219 and recent_data[19] as the power button, but bit 2, matching the
			// forced-defrost bit UpdateUI reads from data[42].
			SetupChangeDefrostValue(219, (ushort)controller.recent_data[19], 2);
		}
		public override void InitializeUI()
		{
			// Stops the diagram animations and turns every indicator off by passing 0 as both
			// value and mask.
			RunAnimation(ani, false);

			SetLEDForSystem(0, 0, imgSystemDefrost);		// 제상
			SetLEDForSystem(0, 0, imgSystemSol1);			// 전자밸브1
			SetLEDForSystem(0, 0, imgSystemComp1);			// 압축기1
			SetLEDForSystem(0, 0, imgSystemSol2);			// 전자밸브2
			SetLEDForSystem(0, 0, imgSystemComp2);			// 압축기2
			SetLEDForSystem(0, 0, imgSystemFan);			// FAN
			SetLEDForSystem(0, 0, imgSystemDefrostHeater);	// 제상히터
			SetLEDForSystem(0, 0, imgSystemHeater);			// 송풍히터
			SetLEDForSystem(0, 0, imgSystemHeater2);		// 히터
			SetLEDForSystem(0, 0, imgSystemRemoteStop);		// 원격정지

			SetLEDForSystem(0, 0, imgWarnTemperSensor);		// 온도이상
			SetLEDForSystem(0, 0, imgWarnFan);				// FAN고장
			SetLEDForSystem(0, 0, imgWarnComp1);			// 압축기1고장
			SetLEDForSystem(0, 0, imgWarnComp2);			// 압축기2고장
			SetLEDForSystem(0, 0, imgWarnLP1);				// LOW_Pressure1
			SetLEDForSystem(0, 0, imgWarnLP2);				// LOW_Pressure2
			SetLEDForSystem(0, 0, imgWarnDefrostHeater);	// 제상히터
			SetLEDForSystem(0, 0, imgWarnLowTemper);		// 저온
			SetLEDForSystem(0, 0, imgWarnHiTemper);			// 고온
			SetLEDForSystem(0, 0, imgWarnReverse);			// 역전 정보
			SetLEDForSystem(0, 0, imgWarnDefrostSensor);	// 제상 온도

			// -- 펌웨어 v2.3 기능
			SetLEDForSystem(0, 0, imgWarnV23toV25LP1Unstable);		// LP 불안정
			SetLEDForSystem(0, 0, imgWarnV23toV25LP2Unstable);		// LP 불안정

			// Every text field UpdateUI writes is blanked, so no value from an earlier frame stays
			// on screen.
			UpdateTextBlock(txtDefrostSensorTemper, "");
			UpdateTextBlock(txtCompWarning, "");
			UpdateTextBlock(txtDefrostExtraTime, "");

			UpdateTextBlock(setupTemper, "");
			UpdateTextBlock(curTemper, "");
			UpdateTextBlock(txtSetupTemper, "");
			UpdateTextBlock(txtSetupCoolingTolerance, "");
			UpdateTextBlock(txtSetupHeatingTolerance, "");
			UpdateTextBlock(txtSetupDefrostCycle, "");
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
			UpdateTextBlock(txtSetupNo1Run, "");
			UpdateTextBlock(txtSetupNo2Run, "");
			UpdateTextBlock(txtSetupDefrostEndingRun, "");
			UpdateTextBlock(txtSetupDefrostEndingTemper, "");
			UpdateTextBlock(txtSetupDefrostSensorTemperCal, "");

			// Value 0 with mask 0 leaves both buttons in their off image.
			SetImagePowerButton(imgPower, 0, 0);
			SetImageDefrostButton(imgForcedDefrosting, 0, 0);
		}
	}
}
