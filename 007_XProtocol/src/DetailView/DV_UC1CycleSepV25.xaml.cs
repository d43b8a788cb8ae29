/*
 * Shows live status and setup values for one refrigeration controller, and sends setting changes
 * back to it. UpdateUI decodes each status frame into the setup text blocks, the system and
 * warning LEDs, the unit animation and the countdown text. It then queues the inner temperature
 * onto the real-time graph through the plotter's dispatcher. Each setup button opens an edit
 * dialog with a setup code from 200 up, a scale factor, a range and the controller's current raw
 * value. InitializeUI blanks the LEDs, animation and text blocks when communication fails.
 */
using Common;
using Facilities;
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
	/// DV_UC1CycleSepV25.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_UC1CycleSepV25 : BaseDetailView
	{
		/// <summary>
		/// Builds the view and the temperature graph without assigning a controller or a controller
		/// label, so the handlers that read controller.recent_data depend on whatever the base
		/// class leaves in that field.
		/// </summary>
		public DV_UC1CycleSepV25()
		{
			this.InitializeComponent();

			Init();
		}

		/// <summary>
		/// InitializeComponent has to run first, because the named text blocks and rows it creates
		/// are used right after it. The controller has to be assigned before the protocol key check
		/// below.
		/// </summary>
		public DV_UC1CycleSepV25(Controller ctrl, String controllerName)
		{
			this.InitializeComponent();
			UpdateTextBlock(this.txtDetailController, controllerName);
			this.controller = ctrl;

			Init();

			// For this protocol variant the RP alarm is relabelled as an overcurrent alarm, and
			// the SC alarm label and the overcooling warning LED are hidden.
			if(this.controller.ProtocolKey == "UCDDC2011SV110001KITECDI6")
			{
				UpdateTextBlock(this.txtAlarmRP, this.Res2Str("overcurrent_alarm"));
				this.ShowControl(this.txtAlarmSC, false);
				this.ShowControl(this.imgWarnOverCooling, false);

				// A zero-pixel height collapses the whole row, so its hidden controls also give up
				// their space.
				this.SetRowDefinitionHeight(this.rowOC, 0, GridUnitType.Pixel);
			}
		}

		/// <summary>
		/// Sets up one orange line series labelled with the "temper" resource. The collection must
		/// exist before CreateRealtimeGraphDataSource wraps it, since the series keeps that same
		/// instance and later points are added to it.
		/// </summary>
		private void Init()
		{
			// Real-time Graph 초기화
			Color[] cols = 
			{ 
				Color.FromRgb(255, 161, 0),  // Orange
			};

			// Only UpdateRealtimeGraphCall adds to or removes from this collection after this
			// point.
			this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

			this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col1), cols[0], 2, this.Res2Str("temper"));
			this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
		}

		/// <summary>
		/// 상단 Real-time Graph의 소스 설정
		/// </summary>
		/// <param name="rates"></param>
		/// <returns></returns>
		protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
		{
			// Wraps the collection without copying it, so the plotted series follows what is added
			// to and removed from it later.
			EnumerableDataSource<RealtimeGraphItem> graphSource = new EnumerableDataSource<RealtimeGraphItem>(rates);

			// X comes from the item's timestamp, converted through the date axis so points line up
			// with its time scale. Y is the temperature stored in Rate.
			graphSource.SetXMapping((RealtimeGraphItem ci) => dateAxis.ConvertToDouble(ci.Date));
			graphSource.SetYMapping((RealtimeGraphItem ci) => ci.Rate);

			return graphSource;
		}

		/// <summary>
		/// Graph points in time order, oldest first. The trim loop in UpdateRealtimeGraphCall
		/// relies on this order.
		/// </summary>
		private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

		/// <summary>
		/// 모니터링 데이터를 갱신한다.
		/// 부모쪽에서 데이터가 갱신될때 마다 호출된다.
		/// </summary>
		/// <param name="data"></param>
		public override void UpdateUI(byte[] data)
		{
			// Only null and empty frames are rejected. Every other frame must hold at least 57
			// bytes, since the highest index read is data[56].
			if (data == null) return;
			if (data.Length == 0) return;

			// Each 16-bit value arrives high byte first. Setup code 200+k sits at data[3+2k]
			// (high) and data[4+2k] (low), and the two bytes are swapped into bArr for the
			// little-endian BitConverter. Example: data[3]=0x00 and data[4]=0xFA give 250.
			byte[] bArr = new byte[2];
			bArr[0] = data[4];
			bArr[1] = data[3];
			short sTmp = BitConverter.ToInt16(bArr, 0);
			// Temperatures are signed tenths of a degree. 250 shows as 25℃, and bytes 0xFF, 0x38
			// give -200, shown as -20℃.
			double dTmp = ((double)sTmp) * 0.1;
			string strTmp = dTmp.ToString() + "℃";
			UpdateTextBlock(this.txtSetupTemper, strTmp);

			bArr[0] = data[6];
			bArr[1] = data[5];
			sTmp = BitConverter.ToInt16(bArr, 0);
			dTmp = ((double)sTmp) * 0.1;
			strTmp = dTmp.ToString() + "℃";
			UpdateTextBlock(this.txtSetupCoolingTolerance, strTmp);

			bArr[0] = data[8];
			bArr[1] = data[7];
			sTmp = BitConverter.ToInt16(bArr, 0);
			dTmp = ((double)sTmp) * 0.1;
			strTmp = dTmp.ToString() + "℃";
			UpdateTextBlock(this.txtSetupHeatingTolerance, strTmp);

			UInt16 usTmp;
			bArr[0] = data[10];
			bArr[1] = data[9];
			usTmp = BitConverter.ToUInt16(bArr, 0);
			// A raw value of 0 means the defrost cycle is switched off, so the "unused" text
			// replaces the hour count.
			if(usTmp == 0) strTmp = this.Res2Str("unused");
			else			strTmp = usTmp.ToString() + this.Res2Str("hours");
			UpdateTextBlock(this.txtSetupDefrostCycle, strTmp);

			bArr[0] = data[12];
			bArr[1] = data[11];
			usTmp = BitConverter.ToUInt16(bArr, 0);
			strTmp = usTmp.ToString() + this.Res2Str("minute");
			UpdateTextBlock(this.txtSetupDefrostTime, strTmp);

			bArr[0] = data[14];
			bArr[1] = data[13];
			usTmp = BitConverter.ToUInt16(bArr, 0);
			strTmp = usTmp.ToString() + this.Res2Str("sec");
			// Zero shows as "unused" here too. The seconds string is built anyway but only used
			// when the value is nonzero.
			if(usTmp == 0) UpdateTextBlock(this.txtSetupAirBlowDelay, this.Res2Str("unused"));
			else			UpdateTextBlock(this.txtSetupAirBlowDelay, strTmp);

			bArr[0] = data[16];
			bArr[1] = data[15];
			usTmp = BitConverter.ToUInt16(bArr, 0);
			strTmp = usTmp.ToString() + this.Res2Str("sec");
			if(usTmp == 0) UpdateTextBlock(this.txtSetupCoolingDelay, this.Res2Str("unused"));
			else			UpdateTextBlock(this.txtSetupCoolingDelay, strTmp);

			// For this protocol, raw values up to 19 mean "unused". Math.Round is needed because
			// 19 * 0.1 in double is slightly above 1.9, so without rounding raw 19 would show as
			// 1.9℃. Raw 20 shows as 2℃.
			if(controller.ProtocolKey == "UCDDC2011SV250001")
			{
				bArr[0] = data[18];
				bArr[1] = data[17];
				usTmp = BitConverter.ToUInt16(bArr, 0);
				dTmp = ((double)usTmp) * 0.1;
				dTmp = Math.Round(dTmp, 2);

				if(dTmp <= 1.9)	strTmp = this.Res2Str("unused");
				else          	strTmp = dTmp.ToString() + "℃";
			}
			else
			{
				// For other protocols only a raw 0 shows "unused", and raw 1 already shows as
				// 0.1℃.
				bArr[0] = data[18];
				bArr[1] = data[17];
				usTmp = BitConverter.ToUInt16(bArr, 0);
				dTmp = ((double)usTmp) * 0.1;
				dTmp = Math.Round(dTmp, 2);

				if (dTmp <= 0.0) strTmp = this.Res2Str("unused");
				else          	strTmp = dTmp.ToString() + "℃";
			}
			UpdateTextBlock(this.txtSetupLowTemper, strTmp);

			// Same rule as the low alarm above, applied to the high alarm bytes data[19..20].
			if(controller.ProtocolKey == "UCDDC2011SV250001")
			{
				bArr[0] = data[20];
				bArr[1] = data[19];
				usTmp = BitConverter.ToUInt16(bArr, 0);
				dTmp = ((double)usTmp) * 0.1;
				dTmp = Math.Round(dTmp, 2);

				if(dTmp <= 1.9)	strTmp = this.Res2Str("unused");
				else          	strTmp = dTmp.ToString() + "℃";
			}
			else
			{
				bArr[0] = data[20];
				bArr[1] = data[19];
				usTmp = BitConverter.ToUInt16(bArr, 0);
				dTmp = ((double)usTmp) * 0.1;
				dTmp = Math.Round(dTmp, 2);

				if (dTmp <= 0) strTmp = this.Res2Str("unused");
				else          	strTmp = dTmp.ToString() + "℃";
			}
			UpdateTextBlock(this.txtSetupHighTemper, strTmp);

			bArr[0] = data[22];
			bArr[1] = data[21];
			usTmp = BitConverter.ToUInt16(bArr, 0);
			// Only raw 0, 1 and 2 have labels. Any other value leaves the previous text in place.
			if(usTmp == 0) UpdateTextBlock(this.txtSetupDefrostType, this.Res2Str("natural"));
			else if(usTmp == 1) UpdateTextBlock(this.txtSetupDefrostType, this.Res2Str("heater"));
			else if(usTmp == 2) UpdateTextBlock(this.txtSetupDefrostType, this.Res2Str("comp_run_time"));

			// Only this protocol has a third "mixing" mode and an "Unknown" label. Other protocols
			// show any nonzero value as auto.
			if(controller.ProtocolKey == "UCDDC2011SPTV110001")
			{
				if(data[24] == 0) UpdateTextBlock(this.txtSetupAirBlowType, this.Res2Str("manual"));
				else if(data[24] == 1) UpdateTextBlock(this.txtSetupAirBlowType, this.Res2Str("auto"));
				else if(data[24] == 2) UpdateTextBlock(this.txtSetupAirBlowType, this.Res2Str("mixing"));
				else UpdateTextBlock(this.txtSetupAirBlowType, "Unknown");
			}
			else
			{
				if(data[24] == 0) UpdateTextBlock(this.txtSetupAirBlowType, this.Res2Str("manual"));
				else           UpdateTextBlock(this.txtSetupAirBlowType, this.Res2Str("auto"));
			}

			bArr[0] = data[26];
			bArr[1] = data[25];
			usTmp = BitConverter.ToUInt16(bArr, 0);
			// Raw 0 means pump-down ends on the LP switch instead of after a timed number of
			// seconds.
			if(usTmp == 0) UpdateTextBlock(this.txtSetupPumpDown, "LP");
			else			UpdateTextBlock(this.txtSetupPumpDown, usTmp.ToString() + this.Res2Str("sec"));

			// The calibration is a single signed byte in tenths of a degree. 0xF6 reads as -10 and
			// shows as -1℃.
			sbyte sb = (sbyte)data[28];
			dTmp = ((double)sb) * 0.1;
			strTmp = dTmp.ToString() + "℃";
			UpdateTextBlock(this.txtSetupInnerSensorTemperCal, strTmp);

			bArr[0] = data[30];
			bArr[1] = data[29];
			usTmp = BitConverter.ToUInt16(bArr, 0);
			if(usTmp == 0) strTmp = this.Res2Str("unused");
			else strTmp = usTmp.ToString() + this.Res2Str("sec");
			UpdateTextBlock(this.txtSetupCompWarning, strTmp);

			bArr[0] = data[32];
			bArr[1] = data[31];
			usTmp = BitConverter.ToUInt16(bArr, 0);
			// One field holds both units. Raw 1..59 are seconds, and raw 60 and up are minutes
			// counted from 60. So 45 shows 45 seconds, 60 shows 1 minute and 119 shows 60 minutes.
			if(usTmp == 0) strTmp = this.Res2Str("unused");
			else
			{
				if(usTmp <= 59) strTmp = usTmp.ToString() + this.Res2Str("sec");
				else strTmp = (usTmp - 59).ToString() + this.Res2Str("minute");
			}
			UpdateTextBlock(this.txtSetupLP, strTmp);

			bArr[0] = data[34];
			bArr[1] = data[33];
			usTmp = BitConverter.ToUInt16(bArr, 0);
			// Zero shows a fixed Korean "not used" string; any other value shows the "used"
			// resource.
			UpdateTextBlock(this.txtSetupDefrostEndingUse, (usTmp == 0) ? "사용안함" : this.Res2Str("used"));

			bArr[0] = data[36];
			bArr[1] = data[35];
			sTmp = BitConverter.ToInt16(bArr, 0);
			dTmp = ((double)sTmp) * 0.1;
			strTmp = dTmp.ToString() + "℃";
			UpdateTextBlock(this.txtSetupDefrostEndingTemper, strTmp);

			sb = (sbyte)data[38];
			dTmp = ((double)sb) * 0.1;
			strTmp = dTmp.ToString() + "℃";
			UpdateTextBlock(this.txtSetupDefrostSensorTemperCal, strTmp);

			// Control
			this.SetImagePowerButton(this.imgPower, data[40], 1);
			// data[40] is the running-state byte. The power and forced-defrost buttons and the
			// system LEDs below each test their own bit of it.
			this.SetImageDefrostButton(this.imgForcedDefrost, data[40], 2);

			// System
			SetLEDForSystem(data[40], 0x02, this.imgSystemDefrost);
			// Bits 0x02 to 0x40 of data[40] each drive one system LED. Bit 0x01 drives no LED
			// here.
			SetLEDForSystem(data[40], 0x04, this.imgSystemSol);
			SetLEDForSystem(data[40], 0x08, this.imgSystemComp);
			SetLEDForSystem(data[40], 0x10, this.imgSystemFan);
			SetLEDForSystem(data[40], 0x20, this.imgSystemDefrostHeater);
			SetLEDForSystem(data[40], 0x40, this.imgSystemRoomHeater);

			// Protocol SV270001 reports remote stop as bit 0x02 of data[54]. Other protocols pass
			// the whole byte to SetLEDRemoteStop2.
			if(controller.ProtocolKey == "UCDDC2011SV270001")
				SetLEDForSystem(data[54], 0x02, this.imgSystemRemoteStop);
			else
				SetLEDRemoteStop2(data[54], this.imgSystemRemoteStop);
			// The defrost animation runs for any of defrost (0x02), defrost heater (0x20) or room
			// heater (0x40). Example: data[40]=0x48 runs it through the room heater bit and also
			// runs the compressor.
			if(((data[40] & 0x02) > 0) || ((data[40] & 0x20) > 0) || ((data[40] & 0x40) > 0)) UpdateAnimation(this.ani, "Defrost", true);
			else UpdateAnimation(this.ani, "Defrost", false);

			if((data[40] & 0x04) > 0) UpdateAnimation(this.ani, "SolenoidValve", true);
			else UpdateAnimation(this.ani, "SolenoidValve", false);

			// Compressor and condenser always animate together, both driven by bit 0x08.
			if((data[40] & 0x08) > 0)
			{
				UpdateAnimation(this.ani, "Compressor", true);
				UpdateAnimation(this.ani, "Condensor", true);
			}
			else
			{
				UpdateAnimation(this.ani, "Compressor", false);
				UpdateAnimation(this.ani, "Condensor", false);
			}

			// The pipe animates while either the solenoid valve (0x04) or the compressor (0x08) is
			// on.
			if(((data[40] & 0x04) > 0) || ((data[40] & 0x08) > 0)) UpdateAnimation(this.ani, "Pipe", true);
			else UpdateAnimation(this.ani, "Pipe", false);

			if((data[40] & 0x10) > 0) UpdateAnimation(this.ani, "Evaporator", true);
			else UpdateAnimation(this.ani, "Evaporator", false);

			// Warning
			SetLEDForWarning(data[42], 0x01, this.imgWarnInnerSensor);
			// All eight bits of data[42] are warnings. Only bits 0x01 to 0x20 of data[41] are used
			// below.
			SetLEDForWarning(data[42], 0x02, this.imgWarnFan);
			SetLEDForWarning(data[42], 0x04, this.imgWarnComp);
			SetLEDForWarning(data[42], 0x08, this.imgWarnReverse);
			SetLEDForWarning(data[42], 0x10, this.imgWarnDefrostHeater);
			SetLEDForWarning(data[42], 0x20, this.imgWarnLP);
			SetLEDForWarning(data[42], 0x40, this.imgWarnLowTemper);
			SetLEDForWarning(data[42], 0x80, this.imgWarnHighTemper);

			SetLEDForWarning(data[41], 0x01, this.imgWarnDefrostSensor);
			SetLEDForWarning(data[41], 0x02, this.imgWarnLPUnstable);
			SetLEDForWarning(data[41], 0x04, this.imgWarnHP);
			SetLEDForWarning(data[41], 0x08, this.imgWarnOP);
			SetLEDForWarning(data[41], 0x10, this.imgWarnOverCooling);
			SetLEDForWarning(data[41], 0x20, this.imgWarnINT);

			// The door-open state is passed to SetLEDDoorOpen as the whole data[56] byte rather
			// than a masked bit.
			SetLEDDoorOpen(data[56], this.imgWarnDoorOpen);

			// Current Temper
			double rate;
			// The inner temperature is kept in rate for the graph. It uses "F1" formatting, so 25
			// shows as "25.0℃", while setup values use ToString and show "25℃".
			bArr[0] = data[44];
			bArr[1] = data[43];
			sTmp = BitConverter.ToInt16(bArr, 0);
			dTmp = ((double)sTmp) * 0.1;
			rate = dTmp;
			strTmp = string.Format("{0:F1}℃", dTmp);
			UpdateTextBlock(this.curInnerTemper, strTmp);

			bArr[0] = data[46];
			bArr[1] = data[45];
			sTmp = BitConverter.ToInt16(bArr, 0);
			dTmp = ((double)sTmp) * 0.1;
			strTmp = string.Format("{0:F1}℃", dTmp);
			UpdateTextBlock(this.curDefrostTemper, strTmp);

			// While defrosting (bit 0x02), the text shows minutes until defrost ends from
			// data[52]. Otherwise it shows hours (data[48]) and minutes (data[50]) until the next
			// defrost starts.
			if((data[40] & 0x02) > 0)
			{
				string strTime = string.Format("제상종료까지 {0}분 남음", data[52]);
				UpdateTextBlock(this.txtDefrostingTime, strTime);
			}
			else
			{
				// 제상시작까지 시간.
				string strTime = string.Format("제상시작까지 {0}시간 {1}분 남음", data[48], data[50]);
				UpdateTextBlock(this.txtDefrostingTime, strTime);
			}

			// The graph update is queued last, after all the text and LEDs for this frame have
			// been set.
			this.UpdateRealtimeGraph(rate);
		}

		/// <summary>
		/// Lets BeginInvoke call UpdateRealtimeGraphCall with the temperature as its only argument.
		/// </summary>
		delegate void UpdateRealtimGraphDelegate(double value1);

		/// <summary>
		/// Paint Graph
		/// </summary>
		/// <param name="value1"></param>
		private void UpdateRealtimeGraph(double value1)
		{
			// BeginInvoke queues the call on the plotter's dispatcher and returns at once. The
			// bound collection is therefore changed only on the thread that owns the plotter.
			this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
		}

		private void UpdateRealtimeGraphCall(double value1)
		{
			// The timestamp is taken once, so the duplicate check and the new point use the same
			// instant.
			DateTime now = DateTime.Now;

			try
			{
				// Drops points from the front while they are older than the graph width. The
				// points are in time order, so the first point that is young enough ends the loop.
				while (true)
				{
					if (rtgraph_col1.Count > 0)
					{
						RealtimeGraphItem item = rtgraph_col1[0];
						// The width is multiplied by 60 and compared in seconds. A width of 10
						// keeps about the last 600 seconds of points.
						if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
							rtgraph_col1.RemoveAt(0);
						else
							break;
					}
					else
						break;
				}

				if (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
					// A point is skipped when its time is not later than the last point's. This
					// keeps X values strictly rising if two updates share a timestamp or the clock
					// goes back.
					if (now <= item.Date) return;
				}

				rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
			}
			catch (Exception ee)
			{
				// Failures are only logged, so a bad update drops that one point and the view
				// keeps running.
				Util.Logging.PrintLog("DV_UC1CycleSepV25::UpdateRealtimeGraphCall() : " + ee.Message + "\n" + ee.StackTrace);
			}
		}

		/// <summary>
		/// 기준 온도 설정 클릭
		/// 
		/// set the ref tmp of controller
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			// The factor 1/0.1 = 10 turns the entered value into raw tenths: 25.0℃ is sent as 250
			// under code 200. The -45 and 80 limits match the range text.
			this.SetupControllerValue(this.Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", 200, (1.0F / 0.1F), "범위:-45~80℃", -45.0, 80.0);
		}

		/// <summary>
		/// 냉각범위 설정 클릭
		/// 
		/// set the cooling band of controller
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue(this.Res2Str("cooling_dev"), this.txtSetupCoolingTolerance.Text, "℃", 201, (1.0F / 0.1F), "범위:0.2~9.9℃", 0.2, 9.9);
		}

		/// <summary>
		/// 가열범위 설정 클릭
		/// 
		/// set the heating band of controller
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue(this.Res2Str("heating_dev"), this.txtSetupHeatingTolerance.Text, "℃", 202, (1.0F / 0.1F), "범위:0.2~9.9℃", 0.2, 9.9);
		}

		/// <summary>
		/// 제상주기 설정 클릭
		/// 
		/// set the defrost cycle of controller
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
		{
			// Code 203 pairs with recent_data[3]. The last argument says whether the raw value is
			// currently 0, the special "unused" value passed just before it.
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("defrost_cycle"), this.txtSetupDefrostCycle.Text, this.Res2Str("hours"), 203, 1F, "범위:1~24시간", 1.0, 24.0, false, 0, this.Res2Str("unused"), this.controller.recent_data[3]==0);
		}

		/// <summary>
		/// 제상시간 설정 클릭
		/// 
		/// set the defrost time of controller
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
		{
			// Defrost time has no special zero value, so the plain dialog with range 1 to 59
			// minutes is used.
			this.SetupControllerValue(this.Res2Str("defrost_time"), this.txtSetupDefrostTime.Text, this.Res2Str("minute"), 204, (1.0F / 1.0F), "범위:1~59분", 1.0, 59.0);
		}

		/// <summary>
		/// 공기블로우딜레임 설정 클릭
		/// 
		/// set the air blow delay after defrosting of controller
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("airblow_delay_after_defrost"), this.txtSetupAirBlowDelay.Text, this.Res2Str("sec"), 205, (1.0F / 1.0F), "범위:1~240초", 1.0, 240.0, false, 0, this.Res2Str("unused"), this.controller.recent_data[5] == 0);
		}

		/// <summary>
		/// 냉각딜레이 설정 클릭
		/// 
		/// set the cooling delay after defrosting of controller
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("cooling_delay_after_defrost"), this.txtSetupCoolingDelay.Text, this.Res2Str("sec"), 206, (1.0F / 1.0F), "범위:1~360초", 1.0, 360.0, false, 0, this.Res2Str("unused"), this.controller.recent_data[6] == 0);
		}

		/// <summary>
		/// 저온경보온도 설정 클릭
		/// 
		/// set the low alarm of controller
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
		{
			// The "unused" raw value differs by protocol. SV250001 uses 19 (shown as 1.9℃ and
			// below), with a minimum of 2.0℃. Other protocols use 0, with a minimum of 0.1℃.
			if(this.controller.ProtocolKey == "UCDDC2011SV250001")
				this.SetupControllerValue_SingleMatchedValue(this.Res2Str("set_low_temper"), this.txtSetupLowTemper.Text, "℃", 207, (1.0F / 0.1F), "범위:2.0~80.0℃", 2.0, 80.0, true, 19, this.Res2Str("unused"), this.controller.recent_data[7] == 19);
			else
				this.SetupControllerValue_SingleMatchedValue(this.Res2Str("set_low_temper"), this.txtSetupLowTemper.Text, "℃", 207, (1.0F / 0.1F), "범위:0.1~80.0℃", 0.1, 80.0, true, 0, this.Res2Str("unused"), this.controller.recent_data[7] == 0);
		}

		/// <summary>
		/// 고온경보온도 설정 클릭
		/// 
		/// set the high alarm of controller
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
		{
			// Mirrors the low alarm handler with code 208 and recent_data[8], including the
			// protocol-dependent "unused" value 19 or 0.
			if(this.controller.ProtocolKey == "UCDDC2011SV250001")
				this.SetupControllerValue_SingleMatchedValue(this.Res2Str("set_high_temper"), this.txtSetupHighTemper.Text, "℃", 208, (1.0F / 0.1F), "범위:2.0~80.0℃", 2.0, 80.0, true, 19, this.Res2Str("unused"), this.controller.recent_data[8] == 19);
			else
				this.SetupControllerValue_SingleMatchedValue(this.Res2Str("set_high_temper"), this.txtSetupHighTemper.Text, "℃", 208, (1.0F / 0.1F), "범위:0.1~80.0℃", 0.1, 80.0, true, 0, this.Res2Str("unused"), this.controller.recent_data[8] == 0);
		}

		/// <summary>
		/// 제상방식 설정 클릭
		/// 
		/// set the defrost method of controller
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
		{
			// The list keys are the raw values that UpdateUI labels for the defrost type, so a
			// selection is sent as 0, 1 or 2.
			ListValueItems list = new ListValueItems();
			list.Add(0, this.Res2Str("natural"));
			list.Add(1, this.Res2Str("heater"));
			list.Add(2, this.Res2Str("comp_run_time"));
			this.SetupControllerListValue(this.Res2Str("defrost_type"), this.controller.recent_data[9], 209, true, list);
		}

		/// <summary>
		/// 공기블로우 설정 클릭
		/// 
		/// set the airblow mode of controller
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
		{
			// Offers the "mixing" option only for the protocol whose display decodes raw 2 as
			// mixing.
			if (this.controller.ProtocolKey =="UCDDC2011SPTV110001")
			{
				ListValueItems list = new ListValueItems();
				list.Add(0, this.Res2Str("manual"));
				list.Add(1, this.Res2Str("auto"));
				list.Add(2, this.Res2Str("mixing"));
				this.SetupControllerListValue(this.Res2Str("airblow_type"), this.controller.recent_data[10], 210, true, list);
			}
			else
			{
				ListValueItems list = new ListValueItems();
				list.Add(0, this.Res2Str("manual"));
				list.Add(1, this.Res2Str("auto"));
				this.SetupControllerListValue(this.Res2Str("airblow_type"), this.controller.recent_data[10], 210, true, list);
			}
		}

		/// <summary>
		/// 펌프다운 설정 클릭
		/// 
		/// set the pump down of controller
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
		{
			// Raw 0 is labelled "LP" to match UpdateUI, and any other value is seconds from 1 to
			// 250.
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("pump_down"), this.txtSetupPumpDown.Text, this.Res2Str("sec"), 211, (1.0F / 1.0F), "범위:1~250초", 1.0, 250.0, true, 0, "LP", this.controller.recent_data[11] == 0);
		}

		/// <summary>
		/// 온도보정 설정 클릭
		/// 
		/// set the temperature calibration of controller
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupInnerSensorTemperCal_Click(object sender, RoutedEventArgs e)
		{
			// Calibration goes through ParameterSetupControllerValue, with range ±9.9℃ in tenths,
			// so -1.0 is entered as -10.
			this.ParameterSetupControllerValue(this.Res2Str("sensor_cal"), this.txtSetupInnerSensorTemperCal.Text, "℃", 212, (1.0F / 0.1F), "범위:-9.9~9.9℃", -9.9, 9.9);
		}

		/// <summary>
		/// 압축기경보시간 설정 클릭
		/// 
		/// set the comp warning of controller
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_comp"), this.txtSetupCompWarning.Text, this.Res2Str("sec"), 213, (1.0F / 1.0F), "범위:1~250초", 1.0, 250.0, true, 0, this.Res2Str("unused"), this.controller.recent_data[13] == 0);
		}

		/// <summary>
		/// 저압스위치 작동시간 설정 클릭
		/// 
		/// set the lp alarm of controller
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupLP_Click(object sender, RoutedEventArgs e)
		{
			// Matches the LP encoding in UpdateUI. Raw 0 is "unused", and raw 60+i is (i+1)
			// minutes, so 60 maps to 1분 and 119 to 60분. Seconds 1..59 are entered through the
			// numeric range.
			ListValueItems list = new ListValueItems();
			list.Add(0, this.Res2Str("unused"));
			for (int i = 0; i < 60; i++)
			{
				list.Add(60 + i, string.Format("{0}분", i + 1));
			}
			this.SetupControllerValue_MultiMatchedValue(this.Res2Str("lp_alarm"), this.txtSetupLP.Text, this.Res2Str("sec"), 214, (1.0F / 1.0F), "범위:1~59초", 1.0, 59.0, true, list, this.controller.recent_data[14]);
		}

		private void btnSetupDefrostEndingUse_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems list = new ListValueItems();
			list.Add(0, this.Res2Str("unused"));
			list.Add(1, this.Res2Str("used"));
			// A two-entry list keyed 0 and 1, sent under code 215 with the current raw value from
			// recent_data[15].
			this.SetupControllerListValue("제상마감온도사용", this.controller.recent_data[15], 215, true,list);
		}

		/// <summary>
		/// 제상종료온도 설정 클릭
		/// 
		/// set the temperature of defrost to end
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupDefrostEndingTemper_Click(object sender, RoutedEventArgs e)
		{
			// Uses the same -45 to 80℃ range and ×10 scaling as the set temperature, under code
			// 216.
			this.ParameterSetupControllerValue(this.Res2Str("defrost_end_temper"), this.txtSetupDefrostEndingTemper.Text, "℃", 216, (1.0F / 0.1F), "범위:-45~80℃", -45.0, 80.0);
		}

		/// <summary>
		/// 온도보정 설정 클릭
		/// 
		/// set the defrost sensor temperature calibration
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupDefrostSensorTemperCal_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(this.Res2Str("defrost_temper_cal"), this.txtSetupDefrostSensorTemperCal.Text, "℃", 217, (1.0F / 0.1F), "범위:-9.9~9.9℃", -9.9, 9.9);
		}

		/// <summary>
		/// Power Button MouseUp EventHandler
		/// 
		/// power button event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// Without a controller there is no current control word to change, so an error box is
			// shown instead.
			if (this.controller == null)
			{
				MessageBox.Show(this.Res2Str("control_invalid_controller"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			// Sends code 218 with the current control word from recent_data[18] and the power bit
			// 0x0001. Those bit positions are the ones UpdateUI reads from data[40].
			this.SetupChangePowerValue(218, (UInt16)this.controller.recent_data[18], (UInt16)0x0001);
		}

		private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (this.controller == null)
			{
				MessageBox.Show(this.Res2Str("control_invalid_controller"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			// Shares code 218 and the same control word with the power button, but with bit 0x02,
			// the bit UpdateUI shows as defrosting.
			this.SetupChangeDefrostValue(218, (UInt16)this.controller.recent_data[18], (byte)0x02);
		}

		/// <summary>
		/// 모니터링 화면에서 데이터를 초기화 시킨다.
		/// 통신 Fail 시 호출된다.
		/// </summary>
		public override void InitializeUI()
		{
			// Animation
			this.RunAnimation(this.ani, false);

			// Control
			this.SetImagePowerButton(this.imgPower, 0, 0);
			// Value 0 with mask 0 resets each button and LED to its off image, whatever state it
			// showed before.
			this.SetImageDefrostButton(this.imgForcedDefrost, 0, 0);

			// System
			this.SetLEDForSystem(0, 0, this.imgSystemDefrost);
			this.SetLEDForSystem(0, 0, this.imgSystemSol);
			this.SetLEDForSystem(0, 0, this.imgSystemComp);
			this.SetLEDForSystem(0, 0, this.imgSystemFan);
			this.SetLEDForSystem(0, 0, this.imgSystemDefrostHeater);
			this.SetLEDForSystem(0, 0, this.imgSystemRoomHeater);
			this.SetLEDForSystem(0, 0, this.imgSystemRemoteStop);
			// Warning
			this.SetLEDForSystem(0, 0, this.imgWarnInnerSensor);
			// The warning LEDs are also reset through SetLEDForSystem with mask 0, not through
			// SetLEDForWarning.
			this.SetLEDForSystem(0, 0, this.imgWarnFan);
			this.SetLEDForSystem(0, 0, this.imgWarnComp);
			this.SetLEDForSystem(0, 0, this.imgWarnReverse);
			this.SetLEDForSystem(0, 0, this.imgWarnDefrostHeater);
			this.SetLEDForSystem(0, 0, this.imgWarnLP);
			this.SetLEDForSystem(0, 0, this.imgWarnLowTemper);
			this.SetLEDForSystem(0, 0, this.imgWarnHighTemper);
			this.SetLEDForSystem(0, 0, this.imgWarnDefrostSensor);
			this.SetLEDForSystem(0, 0, this.imgWarnLPUnstable);
			this.SetLEDForSystem(0, 0, this.imgWarnHP);
			this.SetLEDForSystem(0, 0, this.imgWarnOP);
			this.SetLEDForSystem(0, 0, this.imgWarnOverCooling);
			this.SetLEDForSystem(0, 0, this.imgWarnINT);
			this.SetLEDForSystem(0, 0, this.imgWarnDoorOpen);

			// Detail
			UpdateTextBlock(this.txtDefrostingTime, "");
			// Only text blocks are blanked. Points already in rtgraph_col1 stay on the graph until
			// they age out in UpdateRealtimeGraphCall.
			UpdateTextBlock(this.curInnerTemper, "");
			UpdateTextBlock(this.curDefrostTemper, "");

			// Setup
			UpdateTextBlock(this.txtSetupTemper, "");
			// Every setup text block that UpdateUI fills is blanked, so no stale setting stays on
			// screen after a communication failure.
			UpdateTextBlock(this.txtSetupCoolingTolerance, "");
			UpdateTextBlock(this.txtSetupHeatingTolerance, "");
			UpdateTextBlock(this.txtSetupDefrostCycle, "");
			UpdateTextBlock(this.txtSetupDefrostTime, "");
			UpdateTextBlock(this.txtSetupAirBlowDelay, "");
			UpdateTextBlock(this.txtSetupCoolingDelay, "");
			UpdateTextBlock(this.txtSetupLowTemper, "");
			UpdateTextBlock(this.txtSetupHighTemper, "");
			UpdateTextBlock(this.txtSetupDefrostType, "");
			UpdateTextBlock(this.txtSetupAirBlowType, "");
			UpdateTextBlock(this.txtSetupPumpDown, "");
			UpdateTextBlock(this.txtSetupInnerSensorTemperCal, "");
			UpdateTextBlock(this.txtSetupCompWarning, "");
			UpdateTextBlock(this.txtSetupLP, "");
			UpdateTextBlock(this.txtSetupDefrostEndingUse, "");
			UpdateTextBlock(this.txtSetupDefrostEndingTemper, "");
			UpdateTextBlock(this.txtSetupDefrostSensorTemperCal, "");
		}
	}
}
