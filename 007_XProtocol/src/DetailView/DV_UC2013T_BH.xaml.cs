/*
 * Shows one controller's live state as text, LED images, equipment animations and a three-line
 * chart, and opens dialogs that write its settings back. UpdateUI decodes a byte frame in which
 * most fields are two bytes, high byte first, at frame bytes 3+2k and 4+2k; the setup handlers
 * write field k under identifier 200+k and read its current value from controller.recent_data[k].
 * The three graph collections are filled only through UpdateRealtimeGraph, which queues the work
 * on the plotter's dispatcher. InitializeUI blanks everything UpdateUI fills, so the view can be
 * reset before new data arrives.
 */
using Common;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using XProtocol.SetupWindows;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_UC2013T_BH.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_UC2013T_BH : BaseDetailView
	{
		/// <summary>
		/// One chart series per collection, filled in step: indoor temperature, indoor humidity and
		/// brine temperature, in the order Init adds the lines.
		/// </summary>
		ObservableCollection<RealtimeGraphItem> rtgraph_col1;
		ObservableCollection<RealtimeGraphItem> rtgraph_col2;
		ObservableCollection<RealtimeGraphItem> rtgraph_col3;

		/// <summary>
		/// Leaves controller unset; the power and defrost image handlers report an error instead of
		/// writing while it is null.
		/// </summary>
		public DV_UC2013T_BH()
		{
			InitializeComponent();
			Init();
		}

		public DV_UC2013T_BH(Controller ctrl, string controllerName)
		{
			InitializeComponent();
			UpdateTextBlock(this.txtDetailController, controllerName);
			controller = ctrl;
			Init();
		}

		/// <summary>
		/// Creates the three collections and adds one chart line for each before any frame can
		/// reach UpdateRealtimeGraph, since that method dereferences all three.
		/// </summary>
		private void Init()
		{
			Color[] rateColors = new Color[3];
			rateColors[0] = Color.FromRgb(255, 161, 0);
			rateColors[1] = Color.FromRgb(75, 250, 6);
			rateColors[2] = Color.FromRgb(255, 3, 199);

			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
			this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rateColors[0], 2, "실내온도");
			this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rateColors[1], 2, "실내습도");
			this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rateColors[2], 2, "브라인온도");
			this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
		}

		/// <summary>
		/// X comes from the same dateAxis the chart uses, so each item's Date lands at its place on
		/// the time axis; Y is the item's Rate as given.
		/// </summary>
		protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
		{
			EnumerableDataSource<RealtimeGraphItem> graphSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
			graphSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
			graphSource.SetYMapping(ci => ci.Rate);

			return graphSource;
		}

		/// <summary>
		/// A null or empty frame is ignored. Any other frame is indexed up to byte 116, so it must
		/// be at least 117 bytes long.
		/// </summary>
		public override void UpdateUI(Byte[] data)
		{
			if (data == null)
				return;

			if (data.Length == 0)
				return;

			// The frame holds the high byte first, but BitConverter reads in the host's byte
			// order, which is little-endian on usual Windows machines. The pair is therefore
			// copied in swapped order. For example, data[3]=0x00 and data[4]=0xFA give 250, shown
			// as 25.0℃, and 0xFF,0x38 gives -200, shown as -20.0℃.
			byte[] bytes = new byte[2];
			Int16 usv;
			UInt16 uv;
			double dv;
			string temp;

			bytes[0] = data[4];
			bytes[1] = data[3];
			usv = BitConverter.ToInt16(bytes, 0);
			dv = (double)usv * 0.1;
			temp = dv.ToString() + "℃";
			UpdateTextBlock(txtSetupTemper, temp);

			bytes[0] = data[6];
			bytes[1] = data[5];
			usv = BitConverter.ToInt16(bytes, 0);
			dv = (double)usv * 0.1;
			temp = dv.ToString() + "%";
			UpdateTextBlock(txtSetupHumidity, temp);

			// Only one byte is read, so the raw value is 0–255, that is 0.0–25.5 after scaling;
			// the setup dialog allows at most 9.9.
			dv = (double)data[8] * 0.1;
			temp = dv.ToString() + "℃";
			UpdateTextBlock(txtSetupCoolingTolerance, temp);

			dv = (double)data[10] * 0.1;
			temp = dv.ToString() + "℃";
			UpdateTextBlock(txtSetupHeatingTolerance, temp);

			dv = (double)data[12] * 0.1;
			temp = dv.ToString() + "%";
			UpdateTextBlock(txtSetupHumidDeviation, temp);

			// A cycle of 0 is shown as "no defrost" rather than as 0 hours, matching the 0
			// fallback the defrost-cycle setup handler passes.
			if (data[14] == 0)
				temp = "제상없음";
			else
				temp = data[14].ToString() + Res2Str("hours");
			UpdateTextBlock(txtSetupDefrostCycle, temp);

			UpdateTextBlock(txtSetupDefrostTime, data[16].ToString() + "분");

			bytes[0] = data[18];
			bytes[1] = data[17];
			usv = BitConverter.ToInt16(bytes, 0);
			dv = (double)usv * 0.1;
			temp = dv.ToString() + "℃";
			UpdateTextBlock(txtSetupBrineTemper, temp);

			dv = (double)data[20] * 0.1;
			temp = dv.ToString() + "℃";
			UpdateTextBlock(txtSetupBrineTemperDeviation, temp);

			if (data[22] == 0)
				temp = Res2Str("unused");
			else
				temp = data[22].ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupAirBlowDelayAfterDefrost, temp);

			if(data[24] == 0)
				temp = Res2Str("unused");
			else
				temp = data[24].ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupPumpDelayAfterDefrosting, temp);

			// Read unsigned, so this limit cannot show below zero. Rounding to one decimal keeps
			// the text to tenths. A raw 0 shows "unused", matching the setup handler's 0 fallback.
			bytes[0] = data[26];
			bytes[1] = data[25];
			uv = BitConverter.ToUInt16(bytes, 0);
			dv = (double)uv * 0.1;
			dv = Math.Round(dv, 1);
			if (dv == 0)
				temp = Res2Str("unused");
			else
				temp = dv.ToString() + "℃";
			UpdateTextBlock(txtSetupLowTemper, temp);

			bytes[0] = data[28];
			bytes[1] = data[27];
			uv = BitConverter.ToUInt16(bytes, 0);
			dv = (double)uv * 0.1;
			dv = Math.Round(dv, 1);
			if (dv == 0)
				temp = Res2Str("unused");
			else
				temp = dv.ToString() + "℃";
			UpdateTextBlock(txtSetupHighTemper, temp);

			UpdateTextBlock(txtSetupDefrostType, data[30] == 0 ? Res2Str("natural") : Res2Str("hotgas"));
			UpdateTextBlock(txtSetupAirBlowType, data[32] == 0 ? Res2Str("manual") : Res2Str("auto"));

			// A pump-down of 0 is shown as "LP"; any other value is a count of seconds.
			if (data[34] == 0)
				temp = "LP";
			else
				temp = data[34].ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupPumpDown, temp);

			// Calibration offsets are single signed bytes. The cast to sbyte makes 0xF6 read as
			// -10, which is -1.0, not 246.
			usv = (sbyte)data[36];
			dv = (double)usv * 0.1;
			temp = dv.ToString() + "℃";
			UpdateTextBlock(txtSetupCalTemper, temp);

			usv = (sbyte)data[38];
			dv = (double)usv * 0.1;
			temp = dv.ToString() + "%";
			UpdateTextBlock(txtSetupCalHumid, temp);

			usv = (sbyte)data[40];
			dv = (double)usv * 0.1;
			temp = dv.ToString() + "℃";
			UpdateTextBlock(txtSetupCalBrineTemper, temp);

			// Read unsigned with no scaling, so this is a whole number of seconds, 0–65535.
			bytes[0] = data[42];
			bytes[1] = data[41];
			uv = BitConverter.ToUInt16(bytes, 0);
			temp = uv.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupBrinePumpPreRun, temp);

			bytes[0] = data[44];
			bytes[1] = data[43];
			uv = BitConverter.ToUInt16(bytes, 0);
			// Here 0 means the pump runs continuously ("상시") rather than stopping after a delay.
			if (uv == 0)
				temp = "상시";
			else
				temp = uv.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupBrinePumpStopDelay, temp);

			UpdateTextBlock(txtSetupCompDelay, data[48].ToString() + Res2Str("used"));
			// Each of these bytes picks one of two display strings: 0 gives "a_cp" and any
			// non-zero value gives "b_cp".
			UpdateTextBlock(txtCPFan, data[50] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));
			UpdateTextBlock(txtCPComp, data[52] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));
			UpdateTextBlock(txtCPLP, data[54] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));
			UpdateTextBlock(txtCPHP, data[56] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));
			UpdateTextBlock(txtCPWF, data[58] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));
			UpdateTextBlock(txtCPBPump, data[60] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));
			UpdateTextBlock(txtCPCPump, data[62] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));
			UpdateTextBlock(txtCPRemote, data[64] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));

			UpdateTextBlock(txtSetupFanWarningTime, data[66].ToString() + Res2Str("used"));
			UpdateTextBlock(txtSetupCompWarningTime, data[68].ToString() + Res2Str("used"));
			UpdateTextBlock(txtSetupLPWarningTime, data[70].ToString() + Res2Str("used"));
			UpdateTextBlock(txtSetupHPWarningTime, data[72].ToString() + Res2Str("used"));
			UpdateTextBlock(txtSetupWFWarningTime, data[74].ToString() + Res2Str("used"));
			UpdateTextBlock(txtSetupBPumpWarningTime, data[76].ToString() + Res2Str("used"));
			UpdateTextBlock(txtSetupCPumpWarningTime, data[78].ToString() + Res2Str("used"));
			UpdateTextBlock(txtSetupRemoteWarningTime, data[80].ToString() + Res2Str("used"));

			// Byte 86 is a bit-flag status byte: bit 0x01 drives the power button and 0x02 drives
			// both the forced-defrost button and the system defrost LED. The same 0x02 bit later
			// chooses which defrost countdown is shown.
			SetImagePowerButton(imgPower, data[86], 0x01);
			SetImageDefrostButton(imgForcedDefrosting, data[86], 0x02);

			SetLEDForSystem(data[86], 0x02, imgSystemDefrost);
			SetLEDForSystem(data[86], 0x04, imgSystemFan);
			SetLEDForSystem(data[86], 0x08, imgSystemCPump);
			SetLEDForSystem(data[86], 0x10, imgSystemHeatSV);
			SetLEDForSystem(data[86], 0x20, imgSystemBPump);
			SetLEDForSystem(data[86], 0x40, imgSystemHumi);
			SetLEDForSystem(data[86], 0x80, imgSystemDefrostHotGas);
			// Warning flags span two bytes: byte 88 holds eight warnings and byte 87 holds six
			// more in its low bits.
			SetLEDForWarning(data[88], 0x01, imgWarnFan);
			SetLEDForWarning(data[88], 0x02, imgWarnComp);
			SetLEDForWarning(data[88], 0x04, imgWarnLP);
			SetLEDForWarning(data[88], 0x08, imgWarnHP);
			SetLEDForWarning(data[88], 0x10, imgWarnWaterCirculation);
			SetLEDForWarning(data[88], 0x20, imgWarnBrinePump);
			SetLEDForWarning(data[88], 0x40, imgWarnCirculationPump);
			SetLEDForWarning(data[88], 0x80, imgWarnLowTemper);
			SetLEDForWarning(data[87], 0x01, imgWarnHighTemper);
			SetLEDForWarning(data[87], 0x02, imgWarnLPUnstable);
			SetLEDForWarning(data[87], 0x04, imgWarnIndoorTHSensor);
			SetLEDForWarning(data[87], 0x08, imgWarnBrineSensor);
			SetLEDForWarning(data[87], 0x10, imgWarnIndoorTemperSensor);
			SetLEDForWarning(data[87], 0x20, imgWarnIndoorHumiSensor);

			// Byte 102 holds the output flags. Bits 0x02 to 0x40 also drive the animation further
			// down, while 0x01 (fan) and 0x80 (humidifier) only light LEDs.
			SetLEDForSystem(data[102], 0x01, imgOutputFan);
			SetLEDForSystem(data[102], 0x02, imgOutputSV);
			SetLEDForSystem(data[102], 0x04, imgOutputCoolingSV);
			SetLEDForSystem(data[102], 0x08, imgOutputHeatingSV);
			SetLEDForSystem(data[102], 0x10, imgOutputComp);
			SetLEDForSystem(data[102], 0x20, imgOutputBPump);
			SetLEDForSystem(data[102], 0x40, imgOutputCPump);
			SetLEDForSystem(data[102], 0x80, imgOutputHumi);

			// The remote-stop LED gets both a status bit (0x80 of byte 104) and bit 0x01 of byte
			// 64, the same byte that picks the remote A/B text above.
			SetLEDForRemoteStop4(data[104], 0x80, data[64], 0x01, imgSystemRemoteStop);

			// The current readings are kept as doubles for the chart after being shown.
			// Temperatures are signed, so they can go below zero, while humidity at 107–108 is
			// unsigned.
			bytes[0] = data[106];
			bytes[1] = data[105];
			usv = BitConverter.ToInt16(bytes, 0);
			dv = (double)usv * 0.1;
			double curTemperValue = dv;
			temp = dv.ToString() + "℃";
			UpdateTextBlock(curTemper, temp);

			bytes[0] = data[108];
			bytes[1] = data[107];
			uv = BitConverter.ToUInt16(bytes, 0);
			dv = (double)uv * 0.1;
			double curHumidValue = dv;
			temp = dv.ToString() + "%";
			UpdateTextBlock(curHumid, temp);

			bytes[0] = data[110];
			bytes[1] = data[109];
			usv = BitConverter.ToInt16(bytes, 0);
			dv = (double)usv * 0.1;
			double curBrineTemperValue = dv;
			temp = dv.ToString() + "℃";
			UpdateTextBlock(curBrineTemper, temp);

			// During defrost the remaining minutes come from byte 116. Otherwise the time until
			// the next defrost is built from hours in byte 112 and minutes in byte 114, with
			// minutes padded to two digits, so 1 and 5 give "1시간 05분".
			if ((data[86] & 0x02) > 0)
			{
				UpdateTextBlock(this.txtDefrostTime, string.Format("{0}분 후 제상 종료", data[116]));
			}
			else
			{
				UpdateTextBlock(this.txtDefrostTime, string.Format("{0}시간 {1:D2}분 후 제상 시작", data[112], data[114]));
			}

			// Each output bit switches one named element of the animation on or off; every frame
			// sets all six, so an element turns off as soon as its bit clears.
			if ((data[102] & 0x02) > 0)
				UpdateAnimation(this.ani, "SV3", true);
			else
				UpdateAnimation(this.ani, "SV3", false);

			if ((data[102] & 0x04) > 0)
				UpdateAnimation(this.ani, "SV1", true);
			else
				UpdateAnimation(this.ani, "SV1", false);

			if ((data[102] & 0x08) > 0)
				UpdateAnimation(this.ani, "SV4", true);
			else
				UpdateAnimation(this.ani, "SV4", false);

			if ((data[102] & 0x10) > 0)
				UpdateAnimation(this.ani, "Comp", true);
			else
				UpdateAnimation(this.ani, "Comp", false);

			if ((data[102] & 0x20) > 0)
				UpdateAnimation(this.ani, "Pump2", true);
			else
				UpdateAnimation(this.ani, "Pump2", false);

			if ((data[102] & 0x40) > 0)
				UpdateAnimation(this.ani, "Pump1", true);
			else
				UpdateAnimation(this.ani, "Pump1", false);

			// Runs last, after all controls are updated, and only queues the chart update rather
			// than waiting for it.
			UpdateRealtimeGraph(curTemperValue, curHumidValue, curBrineTemperValue);
		}

		/// <summary>
		/// BeginInvoke with arguments needs a concrete delegate type, so this one matches the
		/// three-value signature of UpdateRealtimeGraphCall.
		/// </summary>
		private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3);

		/// <summary>
		/// BeginInvoke queues the append on the plotter's dispatcher and returns at once, so the
		/// collections bound to the chart change only on that dispatcher's thread, whatever thread
		/// calls this.
		/// </summary>
		private void UpdateRealtimeGraph(double value1, double value2, double value3)
		{
			this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3);
		}

		/// <summary>
		/// First drops points older than the window from the front of each series, then appends one
		/// point to each series under the same timestamp. Exceptions are logged and not rethrown,
		/// so one bad update does not stop later frames.
		/// </summary>
		private void UpdateRealtimeGraphCall(double value1, double value2, double value3)
		{
			DateTime now = System.DateTime.Now;

			try
			{
				// Trimming assumes items are in time order: it stops at the first item still
				// inside the window. With RealtimeGraphWidth at 10, the limit is 600 seconds, so
				// an item 601 seconds old is removed and one 599 seconds old ends the loop.
				while (true)
				{
					if (rtgraph_col1.Count > 0)
					{
						RealtimeGraphItem item = rtgraph_col1[0];
						if ((System.DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
							rtgraph_col1.RemoveAt(0);
						else
							break;
					}
					else
						break;
				}

				while (true)
				{
					if (rtgraph_col2.Count > 0)
					{
						RealtimeGraphItem item = rtgraph_col2[0];
						if ((System.DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
						if ((System.DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
							rtgraph_col3.RemoveAt(0);
						else
							break;
					}
					else
						break;
				}

				// A new point is added only if its time is later than the newest one in series 1.
				// This skips the update when the clock stands still or goes back, and keeps all
				// three series the same length, since they are appended together.
				if (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
					if (now <= item.Date)
						return;
				}

				rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
				rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = value2 });
				rtgraph_col3.Add(new RealtimeGraphItem { Date = now, Rate = value3 });
			}
			catch(Exception ex)
			{
				Util.Logging.PrintLog("DV_UC2013T_BH::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Warning-time handlers use field identifiers 231–238 (fields 31–38, frame bytes 65–80),
		/// scale 1 and a range of 1–240 seconds; the WF identifier 235 matches the byte-74 field
		/// even though its handler is listed later.
		/// </summary>
		private void btnSetupFanWarningTime_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("FAN 경보시간", this.txtSetupFanWarningTime.Text, Res2Str("sec"), 231, 1, "범위:1~240초", 1, 240);
		}

		private void btnSetupCompWarningTime_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("COMP 경보시간", this.txtSetupCompWarningTime.Text, Res2Str("sec"), 232, 1, "범위:1~240초", 1, 240);
		}

		private void btnSetupLPWarningTime_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("LP 경보시간", this.txtSetupLPWarningTime.Text, Res2Str("sec"), 233, 1, "범위:1~240초", 1, 240);
		}

		private void btnSetupHPWarningTime_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("HP 경보시간", this.txtSetupHPWarningTime.Text, Res2Str("sec"), 234, 1, "범위:1~240초", 1, 240);
		}

		private void btnSetupBPumpWarningTime_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("B-Pump 경보시간", this.txtSetupBPumpWarningTime.Text, Res2Str("sec"), 236, 1, "범위:1~240초", 1, 240);
		}

		private void btnSetupCPumpWarningTime_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("C-Pump 경보시간", this.txtSetupCPumpWarningTime.Text, Res2Str("sec"), 237, 1, "범위:1~240초", 1, 240);
		}

		private void btnSetupWFWarningTime_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("WF 경보시간", this.txtSetupWFWarningTime.Text, Res2Str("sec"), 235, 1, "범위:1~240초", 1, 240);
		}

		private void btnSetupRemoteWarningTime_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("remote_alarm"), this.txtSetupRemoteWarningTime.Text, Res2Str("sec"), 238, 1, "범위:1~240초", 1, 240);
		}

		/// <summary>
		/// Scale 10 matches the 0.1 factor UpdateUI applies to this field. Identifier 200 is field
		/// 0, which UpdateUI reads from bytes 3–4.
		/// </summary>
		private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", 200, 10, "범위:-20.0~80.0℃", -20, 80);
		}

		private void btnSetupHumidity_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("set_humi"), this.txtSetupHumidity.Text, "%", 201, 10, "범위:5.0~90.0%", 5, 90);
		}

		private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("cooling_dev"), this.txtSetupCoolingTolerance.Text, "℃", 202, 10, "범위:0.2~9.9℃", 0.2, 9.9);
		}

		private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("heating_dev"), this.txtSetupHeatingTolerance.Text, "℃", 203, 10, "범위:0.2~9.9℃", 0.2, 9.9);
		}

		private void btnSetupHumidDeviation_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("humidifi_dev"), this.txtSetupHumidDeviation.Text, "%", 204, 10, "범위:0.2~9.9%", 0.2, 9.9);
		}

		private void btnSetupBrineTemper_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue("브라인설정온도", this.txtSetupBrineTemper.Text, "℃", 207, 10, "범위:-20.0~20.0℃", -20, 20);
		}

		/// <summary>
		/// This handler also passes the special text shown for 0 and whether the stored value is
		/// currently 0. recent_data[5] is field 5, the byte UpdateUI reads at data[14], so
		/// identifier 205 = 200 + 5.
		/// </summary>
		private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), this.txtSetupDefrostCycle.Text,
				Res2Str("hours"), 205, 1, "범위:1~24시간", 1, 24, false, 0, "제상없음", controller.recent_data[5] == 0);
		}

		private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("defrost_time"), this.txtSetupDefrostTime.Text, Res2Str("minute"), 206, 1,
				"범위:1~59분", 1, 59);
		}

		private void btnSetupBrineTemperDeviation_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue("브라인온도편차", this.txtSetupBrineTemperDeviation.Text, "℃", 208, 10, "범위:0.2~9.9℃", 0.2, 9.9);
		}

		private void btnSetupAirBlowDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), this.txtSetupAirBlowDelayAfterDefrost.Text,
				Res2Str("sec"), 209, 1, "범위:1~250초", 1, 250, false, 0, Res2Str("unused"), controller.recent_data[9] == 0);
		}

		private void btnSetupPumpDelayAfterDefrosting_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("제상후 펌프지연", this.txtSetupPumpDelayAfterDefrosting.Text, Res2Str("sec"), 210, 1,
				"범위:1~250초", 1, 250, false, 0, Res2Str("unused"), controller.recent_data[10] == 0);
		}

		/// <summary>
		/// Unlike the delay handlers above, this one passes true for the flag before the 0
		/// fallback, as do the high-limit, pump-down and pump-stop handlers.
		/// </summary>
		private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), this.txtSetupLowTemper.Text, "℃", 211, 10,
				"범위:0.1~80.0℃", 0.1, 80, true, 0, Res2Str("unused"), controller.recent_data[11] == 0);
		}

		private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), this.txtSetupHighTemper.Text, "℃", 212, 10, 
				"범위:0.1~80.0℃", 0.1, 80, true, 0, Res2Str("unused"), controller.recent_data[12] == 0);
		}

		/// <summary>
		/// The defrost type is picked from a fixed list: 0 natural, 1 hot gas. This matches how
		/// UpdateUI shows byte 30, which is field 13 and identifier 213.
		/// </summary>
		private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("natural"));
			items.Add(1, Res2Str("hotgas"));
			SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[13], 213, true, items);
		}

		private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("manual"));
			items.Add(1, Res2Str("auto"));
			SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[14], 214, true, items);
		}

		private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), this.txtSetupPumpDown.Text, Res2Str("sec"), 215, 1,
				"범위:1~250초", 1, 250, true, 0, "LP", controller.recent_data[15] == 0);
		}

		/// <summary>
		/// Calibration uses a signed range of -9.9 to 9.9 at scale 10, matching the sbyte decode of
		/// bytes 36, 38 and 40 (fields 16–18).
		/// </summary>
		private void btnSetupCalTemper_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("실내온도보정", this.txtSetupCalTemper.Text, "℃", 216, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
		}

		private void btnSetupCalHumid_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("실내습도보정", this.txtSetupCalHumid.Text, "%", 217, 10, "범위:-9.9~9.9%", -9.9, 9.9);
		}

		private void btnSetupCalBrineTemper_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("브라인온도보정", this.txtSetupCalBrineTemper.Text, "℃", 218, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
		}

		private void btnSetupBrinePumpPreRun_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("브라인펌프 선행운전", this.txtSetupBrinePumpPreRun.Text, Res2Str("sec"), 219, 1, "범위:0~300초", 0, 300);
		}

		private void btnSetupBrinePumpStopDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("브라인펌프 정지지연", this.txtSetupBrinePumpStopDelay.Text, Res2Str("sec"), 220, 1,
				"범위:1~300초", 1, 300, true, 0, "상시", controller.recent_data[20] == 0);
		}

		private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("comp_delay"), this.txtSetupCompDelay.Text, Res2Str("sec"), 222, 1, "범위:0~250초", 0, 250);
		}

		/// <summary>
		/// Power writes identifier 241 (field 41, frame bytes 85–86) with the current status word
		/// and mask 0x01, so the helper has the present value of that bit to work from.
		/// </summary>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			SetupChangePowerValue(241, (ushort)controller.recent_data[41], 1);
		}

		private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			// Forced defrost uses the same identifier and status word as power but mask 0x02, the
			// defrost bit UpdateUI reads from byte 86.
			SetupChangeDefrostValue(241, (ushort)controller.recent_data[41], 0x02);
		}

		/// <summary>
		/// Stops the animation and sets every button and LED to its zero state, then blanks the
		/// text blocks UpdateUI fills. The chart collections are left as they are.
		/// </summary>
		public override void InitializeUI()
		{
			RunAnimation(this.ani, false);

			SetImagePowerButton(imgPower, 0, 0);
			SetImageDefrostButton(imgForcedDefrosting, 0, 0);

			SetLEDForSystem(0, 0, this.imgSystemDefrost);
			SetLEDForSystem(0, 0, this.imgSystemFan);
			SetLEDForSystem(0, 0, this.imgSystemCPump);
			SetLEDForSystem(0, 0, this.imgSystemHeatSV);
			SetLEDForSystem(0, 0, this.imgSystemBPump);
			SetLEDForSystem(0, 0, this.imgSystemHumi);
			SetLEDForSystem(0, 0, this.imgSystemDefrostHotGas);
			SetLEDForWarning(0, 0, imgWarnFan);
			SetLEDForWarning(0, 0, imgWarnComp);
			SetLEDForWarning(0, 0, imgWarnLP);
			SetLEDForWarning(0, 0, imgWarnHP);
			SetLEDForWarning(0, 0, imgWarnWaterCirculation);
			SetLEDForWarning(0, 0, imgWarnBrinePump);
			SetLEDForWarning(0, 0, imgWarnCirculationPump);
			SetLEDForWarning(0, 0, imgWarnLowTemper);
			SetLEDForWarning(0, 0, imgWarnHighTemper);
			SetLEDForWarning(0, 0, imgWarnLPUnstable);
			SetLEDForWarning(0, 0, imgWarnIndoorTHSensor);
			SetLEDForWarning(0, 0, imgWarnBrineSensor);
			SetLEDForSystem(0, 0, this.imgOutputFan);
			SetLEDForSystem(0, 0, this.imgOutputSV);
			SetLEDForSystem(0, 0, this.imgOutputCoolingSV);
			SetLEDForSystem(0, 0, this.imgOutputHeatingSV);
			SetLEDForSystem(0, 0, this.imgOutputComp);
			SetLEDForSystem(0, 0, this.imgOutputBPump);
			SetLEDForSystem(0, 0, this.imgOutputCPump);
			SetLEDForSystem(0, 0, this.imgOutputHumi);
			SetLEDForSystem(0, 0, this.imgSystemRemoteStop);

			UpdateTextBlock(curTemper, "");
			UpdateTextBlock(curHumid, "");
			UpdateTextBlock(curBrineTemper, "");

			UpdateTextBlock(txtSetupTemper, "");
			UpdateTextBlock(txtSetupHumidity, "");
			UpdateTextBlock(txtSetupCoolingTolerance, "");
			UpdateTextBlock(txtSetupHeatingTolerance, "");
			UpdateTextBlock(txtSetupDefrostCycle, "");
			UpdateTextBlock(txtSetupDefrostTime, "");
			UpdateTextBlock(txtSetupBrineTemper, "");
			UpdateTextBlock(txtSetupBrineTemperDeviation, "");
			UpdateTextBlock(txtSetupAirBlowDelayAfterDefrost, "");
			UpdateTextBlock(txtSetupPumpDelayAfterDefrosting, "");
			UpdateTextBlock(txtSetupLowTemper, "");
			UpdateTextBlock(txtSetupHighTemper, "");
			UpdateTextBlock(txtSetupDefrostType, "");
			UpdateTextBlock(txtSetupAirBlowType, "");
			UpdateTextBlock(txtSetupPumpDown, "");
			UpdateTextBlock(txtSetupCalTemper, "");
			UpdateTextBlock(txtSetupCalHumid, "");
			UpdateTextBlock(txtSetupCalBrineTemper, "");
			UpdateTextBlock(txtSetupBrinePumpPreRun, "");
			UpdateTextBlock(txtSetupBrinePumpStopDelay, "");
			UpdateTextBlock(txtSetupPumpDown, "");

			UpdateTextBlock(txtCPFan, "");
			UpdateTextBlock(txtCPComp, "");
			UpdateTextBlock(txtCPLP, "");
			UpdateTextBlock(txtCPHP, "");
			UpdateTextBlock(txtCPWF, "");
			UpdateTextBlock(txtCPBPump, "");
			UpdateTextBlock(txtCPCPump, "");
			UpdateTextBlock(txtCPRemote, "");

			UpdateTextBlock(txtSetupFanWarningTime, "");
			UpdateTextBlock(txtSetupCompWarningTime, "");
			UpdateTextBlock(txtSetupLPWarningTime, "");
			UpdateTextBlock(txtSetupHPWarningTime, "");
			UpdateTextBlock(txtSetupWFWarningTime, "");
			UpdateTextBlock(txtSetupBPumpWarningTime, "");
			UpdateTextBlock(txtSetupCPumpWarningTime, "");
			UpdateTextBlock(txtSetupRemoteWarningTime, "");
			UpdateTextBlock(txtSetupRemoteWarningTime, "");
		}
	}
}
