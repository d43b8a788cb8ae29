/*
 * Shows and edits the settings and live state of one refrigeration controller. UpdateUI takes each
 * received frame apart: it reads two-byte big-endian fields from data[3] onward into the setup
 * texts, reads the status bits in data[34..36] to drive the LEDs, buttons and animation, and adds
 * the current temperature to a time-windowed graph. The click handlers send new values back by
 * register number (200–215), and their current values come from controller.recent_data.
 * InitializeUI blanks everything again, and Init builds the graph series and the blink timer that
 * both constructors need.
 */
using Facilities;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
	public partial class DV_GARTEVEX3301_INVERTERLG_V100 : DetailView.BaseDetailView
	{
		/// <summary>
		/// Marshals a graph update onto the plotter's dispatcher thread; the second value is
		/// carried but never read by UpdateRealtimeGraphCall.
		/// </summary>
		private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
		/// <summary>
		/// Points for the single graph series, kept oldest first; UpdateRealtimeGraphCall relies on
		/// that order for both pruning and its duplicate-time check.
		/// </summary>
		private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
		private Color[] rt_colors = null;
		private Microsoft.Research.DynamicDataDisplay.LineGraph[] gragh = new Microsoft.Research.DynamicDataDisplay.LineGraph[1];
		/// <summary>
		/// Each tick flips the remote-stop text between shown and hidden, so with the 1 s interval
		/// it blinks on a 2 s cycle.
		/// </summary>
		private DispatcherTimer tFlickerRemoteStop;
		/// <summary>
		/// Leaves controller unset, so UpdateUI returns at once until one is assigned.
		/// </summary>
		public DV_GARTEVEX3301_INVERTERLG_V100()
		{
			this.InitializeComponent();

			Init();
		}
		public DV_GARTEVEX3301_INVERTERLG_V100(Common.Controller ctrl, string controllerName)
		{
			this.InitializeComponent();
			this.UpdateTextBlock(this.txtDetailController, controllerName);
			// Set before Init so the view is fully bound once construction ends.
			controller = ctrl;

			Init();
		}

		void Init()
		{
			this.tFlickerRemoteStop = new DispatcherTimer();
			this.tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
			this.tFlickerRemoteStop.Tick += tFlickerRemoteStop_Tick;


			rt_colors = new Color[1];
			rt_colors[0] = Color.FromRgb(255, 0, 0);

			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

			// Binds the one red temperature series to rtgraph_col1 through the date-mapped data
			// source, so later additions to that collection are what the plot shows.
			this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, this.Res2Str("temper"));

			this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
		}

		void tFlickerRemoteStop_Tick(object sender, EventArgs e)
		{
			if (this.txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
				this.ShowControl(this.txtRemoteStop, false);
			else
				this.ShowControl(this.txtRemoteStop, true);
		}

		protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
		{
			EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
			// X is the sample time turned into the date axis's numeric scale; Y is the stored
			// value.
			ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
			ds.SetYMapping(ci => ci.Rate);

			return ds;
		}

		public override void UpdateUI(byte[] data)
		{
			// Empty or missing frames and a view without a controller leave the display unchanged;
			// a shorter non-empty frame is not checked and fails on the first index past its end.
			if (data == null) return;
			if (data.Length == 0) return;
			if (controller == null) return;

			// Each 16-bit field arrives high byte first (data[3] then data[4] for register 200,
			// and so on two bytes per register), so the bytes are swapped into this buffer for
			// BitConverter on a little-endian machine. Example: data[3]=0xFF, data[4]=0x9C gives
			// 0xFF9C = -100, shown as -10℃.
			byte[] byte_convert = new byte[2];
			byte_convert[0] = data[4];
			byte_convert[1] = data[3];
			Int16 i16_data = BitConverter.ToInt16(byte_convert, 0);
			UInt16 u16_data;

			// Temperatures travel as tenths of a degree; the setup dialogs below use a factor of
			// 10 to match.
			double temp = i16_data * 0.1;
			String str_data = temp.ToString() + "℃";
			this.UpdateTextBlock(this.txtSetupTemperMainPanel, str_data);
			//메인판넬 >> 설정
			this.UpdateTextBlock(this.txtSetupTemper, str_data);

			byte_convert[0] = data[6];
			byte_convert[1] = data[5];
			i16_data = BitConverter.ToInt16(byte_convert, 0);
			temp = i16_data * 0.1;
			str_data = temp.ToString() + "℃";
			this.UpdateTextBlock(this.txtSetupToleranceTemper, str_data);

			byte_convert[0] = data[8];
			byte_convert[1] = data[7];
			u16_data = BitConverter.ToUInt16(byte_convert, 0);
			// A raw 0 defrost cycle means the cycle is off; any other value is shown in hours.
			if (u16_data == 0)
				str_data = this.Res2Str("unused");
			else
				str_data = String.Format("{0}{1}", u16_data, this.Res2Str("hours"));
			this.UpdateTextBlock(this.txtSetupDefrostCycle, str_data);
			// 해동주기

			byte_convert[0] = data[10];
			byte_convert[1] = data[9];
			u16_data = BitConverter.ToUInt16(byte_convert, 0);
			str_data = u16_data.ToString() + this.Res2Str("minute");
			this.UpdateTextBlock(this.txtSetupDefrostTime, str_data);

			byte_convert[0] = data[12];
			byte_convert[1] = data[11];
			// Only data[12] is read, as a signed byte, so 0xFB gives -5 and shows -0.5℃.
			sbyte sbyte_data = (sbyte)data[12];
			temp = sbyte_data * 0.1;
			str_data = temp.ToString() + "℃";
			this.UpdateTextBlock(this.txtSetupSensorTolerance, str_data);

			// 설정>>저온경보
			byte_convert[0] = data[14];
			byte_convert[1] = data[13];
			u16_data = BitConverter.ToUInt16(byte_convert, 0);

			// Raw values up to 4 are shown as unused, and anything above is tenths of a degree, so
			// the smallest shown value is 5 → 0.5℃, the lower range limit in the matching dialog.
			// The high-temperature and heater fields below use the same rule.
			if (u16_data > 4)
			{
				temp = u16_data * 0.1;
				str_data = temp.ToString() + "℃";
			}
			else
				str_data = this.Res2Str("unused");
			this.UpdateTextBlock(this.txtSetupLowTemper, str_data);

			// 설정>>고온경보
			byte_convert[0] = data[16];
			byte_convert[1] = data[15];
			u16_data = BitConverter.ToUInt16(byte_convert, 0);

			if (u16_data > 4)
			{
				temp = u16_data * 0.1;
				str_data = temp.ToString() + "℃";
			}
			else
				str_data = this.Res2Str("unused");
			this.UpdateTextBlock(this.txtSetupHiTemper, str_data);

			//'히터설정온도
			byte_convert[0] = data[18];
			byte_convert[1] = data[17];
			u16_data = BitConverter.ToUInt16(byte_convert, 0);

			if (u16_data > 4)
			{
				temp = u16_data * 0.1;
				str_data = temp.ToString() + "℃";
			}
			else
				str_data = this.Res2Str("unused");
			this.UpdateTextBlock(this.txtSetupHeater, str_data);

			// 기타>>해동방식
			byte_convert[0] = data[20];
			byte_convert[1] = data[19];
			u16_data = BitConverter.ToUInt16(byte_convert, 0);

			// 0 means natural defrost; every nonzero value shows as heater, the same two choices
			// the defrost-type list offers.
			if (u16_data == 0)
				str_data = this.Res2Str("natural");
			else
				str_data = this.Res2Str("heater");
			this.UpdateTextBlock(this.txtSetupDefrostType, str_data);

			// 기타>>해동시 송풍
			byte_convert[0] = data[22];
			byte_convert[1] = data[21];
			u16_data = BitConverter.ToUInt16(byte_convert, 0);

			if (u16_data == 0)
				str_data = "OFF";
			else
				str_data = "ON";
			this.UpdateTextBlock(this.txtSetupAirBlowingOnDefrost, str_data);

			// 기타>>해동후 송풍지연
			byte_convert[0] = data[24];
			byte_convert[1] = data[23];
			u16_data = BitConverter.ToUInt16(byte_convert, 0);

			if (u16_data == 0)
				str_data = this.Res2Str("unused");
			else
				str_data = u16_data.ToString() + this.Res2Str("sec");
			this.UpdateTextBlock(this.txtetupAirBlowAfterDefrosting, str_data);

			// 기타>> 청관시 송풍
			byte_convert[0] = data[26];
			byte_convert[1] = data[25];
			u16_data = BitConverter.ToUInt16(byte_convert, 0);

			if (u16_data == 0)
				str_data = this.Res2Str("continued");
			else
				str_data = this.Res2Str("interlock2");

			this.UpdateTextBlock(this.txtSetupAirBlowControl_Cooling, str_data);


			// 기타>> PUMP DOWN
			byte_convert[0] = data[28];
			byte_convert[1] = data[27];
			i16_data = BitConverter.ToInt16(byte_convert, 0);

			// 0 is shown as LP; any other value is a time in seconds.
			if (i16_data == 0)
			{
				str_data = "LP";
			}
			else
			{
				str_data = i16_data.ToString() + this.Res2Str("sec");
			}
			this.UpdateTextBlock(this.txtSetupPumpDown, str_data);


			// 기타>> LP경보
			byte_convert[0] = data[30];
			byte_convert[1] = data[29];
			i16_data = BitConverter.ToInt16(byte_convert, 0);

			if (i16_data == 0)
			{
				str_data = "OFF";
			}
			else
			{
				str_data = i16_data.ToString() + this.Res2Str("minute");
			}
			this.UpdateTextBlock(this.txtSetupLPAlarm, str_data);

			//'Power
			SetImagePowerButton(this.imgPower, data[34], 0x01);
			//'Emergency Defrosting
			SetImageDefrostButton(this.imgForcedDefrost, data[34], 0x02);

			//'Operating Lamp
			SetLEDForSystem(data[34], 0x02, this.imgSystemDefrost);
			// Bit masks in the status byte data[34]: 0x02 defrost, 0x04 solenoid, 0x08 compressor,
			// 0x10 fan, 0x20 defrost heater, 0x80 fast mode; 0x01 drives the power button above.
			SetLEDForSystem(data[34], 0x04, this.imgSystemSol);
			SetLEDForSystem(data[34], 0x08, this.imgSystemComp);
			SetLEDForSystem(data[34], 0x10, this.imgSystemFan);
			SetLEDForSystem(data[34], 0x20, this.imgSystemDefrostHeater);
			SetLEDForSystem(data[34], 0x80, this.imgSystemFastMode);

			//'Warning Lamp
			SetLEDForWarning(data[36], 0x1, this.imgWarnSensor);
			// Warnings come from two bytes: data[36] holds the sensor, temperature, compressor and
			// fan bits, and data[35] holds LP (0x10) and lock (0x20).
			SetLEDForWarning(data[36], 0x2, this.imgWarnSensor2);
			SetLEDForWarning(data[36], 0x10, this.imgWarnLowTemper);
			SetLEDForWarning(data[36], 0x20, this.imgWarnHiTemper);
			SetLEDForWarning(data[36], 0x40, this.imgWarnComp);
			SetLEDForWarning(data[36], 0x80, this.imgWarnFan);
			SetLEDForWarning(data[35], 0x10, this.imgWarnLP);
			SetLEDForWarning(data[35], 0x20, this.imgWarnLock);

			//'Product Information
			byte_convert[0] = data[38];
			byte_convert[1] = data[37];
			i16_data = BitConverter.ToInt16(byte_convert, 0);
			temp = i16_data * 0.1;
			// Kept apart from temp so the graph gets the same current temperature as the main
			// panel text.
			double dTemper = temp;
			// Always one decimal place, so a raw 235 shows as 23.5℃.
			str_data = string.Format("{0:F1}℃", dTemper);
			this.UpdateTextBlock(this.txtCurTemperMainPanel, str_data);
			// 설정>> 온도


			//Product Animation
			if ((data[34] & 0x02) > 0 || (data[34] & 0x20) > 0 || (data[34] & 0x40) > 0)
				this.UpdateAnimation(this.ani, "Defrost", true);
			else
				this.UpdateAnimation(this.ani, "Defrost", false);

			// Each animation part follows its own status bits; defrost above lights for any of
			// 0x02, 0x20 or 0x40, and the pipe below for either solenoid (0x04) or compressor
			// (0x08).
			if ((data[34] & 0x4) > 0)
				this.UpdateAnimation(this.ani, "SolenoidValve", true);
			else
				this.UpdateAnimation(this.ani, "SolenoidValve", false);

			if ((data[34] & 0x8) > 0)
			{
				this.UpdateAnimation(this.ani, "Compressor", true);
				this.UpdateAnimation(this.ani, "Condensor", true);
			}
			else
			{
				this.UpdateAnimation(this.ani, "Compressor", false);
				this.UpdateAnimation(this.ani, "Condensor", false);
			}

			if ((data[34] & 0x10) > 0)
				this.UpdateAnimation(this.ani, "Evaporator", true);
			else
				this.UpdateAnimation(this.ani, "Evaporator", false);


			if ((data[34] & 0x4) > 0 || (data[34] & 0x8) > 0)
				this.UpdateAnimation(this.ani, "Pipe", true);
			else
				this.UpdateAnimation(this.ani, "Pipe", false);

			// 실시간 그라프
			this.UpdateRealtimeGraph(dTemper);
		}

		private void UpdateRealtimeGraph(double value1)
		{
			// BeginInvoke queues the change on the plotter's thread and returns without waiting,
			// since the collection bound to the plot must be changed on that thread.
			this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, 0.0);
		}

		private void UpdateRealtimeGraphCall(double value1, double value2)
		{
			// The timestamp is taken once so the duplicate check and the new point use the same
			// time.
			var now = System.DateTime.Now;
			try
			{
				while (true)
				{
					if (this.rtgraph_col1.Count > 0)
					{
						var first = rtgraph_col1[0];
						// RealtimeGraphWidth is multiplied by 60 to compare in seconds; with a
						// width of 10, points older than 600 s are dropped. Because the list is
						// oldest first, the loop stops at the first point still inside the window.
						if ((System.DateTime.Now - first.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						{
							rtgraph_col1.RemoveAt(0);
						}
						else
						{
							break;
						}
					}
					else
					{
						break;
					}
				}

				if (rtgraph_col1.Count > 0)
				{
					var last = rtgraph_col1[rtgraph_col1.Count - 1];
					// A sample stamped no later than the last point is skipped, so X values stay
					// strictly increasing.
					if (now <= last.Date) return;
				}

				this.rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
			}
			catch (Exception e)
			{
				// Any failure while updating the graph is logged, and the sample is lost rather
				// than stopping UpdateUI.
				Util.Logging.PrintLog("DV_GARTEVEX3301_INVERTERLG_V100::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
			}
		}


		#region 제어 체인지 함수

		//설정
		private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			// The arguments are title, current text, unit, register 200, scale 10 for tenths,
			// range label, and the limits -45 to 45.
			this.SetupControllerValue(this.Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", 200, 10, String.Format("{0}:-45~45{1}", this.Res2Str("range"), "℃"), -45, 45);
		}

		private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue(this.Res2Str("temper_dev"), this.txtSetupToleranceTemper.Text, "℃", 201, 10, String.Format("{0}:0.1~5.0{1}", this.Res2Str("range"), "℃"), 0.1, 5.0);
		}

		private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue(this.Res2Str("defrost_cycle"), this.txtSetupDefrostCycle.Text, this.Res2Str("hours"), 202, 1, String.Format("{0}:1~24{1}", this.Res2Str("range"), this.Res2Str("hours")), 1, 24);
		}

		private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue(this.Res2Str("defrost_time"), this.txtSetupDefrostTime.Text, this.Res2Str("minute"), 203, 1, String.Format("{0}:1~59{1}", this.Res2Str("range"), this.Res2Str("minute")), 1, 59);
		}

		private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
		{
			// This is register 204, the same one UpdateUI reads from data[12]; the 10.0 scale
			// again stands for tenths.
			this.ParameterSetupControllerValue(this.Res2Str("sensor_dev"), this.txtSetupSensorTolerance.Text, "℃", 204, 10.0, String.Format("{0}:-5~5{1}", this.Res2Str("range"), "℃"), -5, 5);
		}

		private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
		{
			// Besides the 0.5–30.0 range, this also offers the single raw value 4 labelled unused,
			// the value UpdateUI shows as unused. The last argument says whether that value is
			// current; in every handler here the recent_data index is the register number minus
			// 200.
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("set_low_temper"), this.txtSetupLowTemper.Text, "℃", 205, 10, String.Format("{0}:0.5~30.0{1}", this.Res2Str("range"), "℃"), 0.5, 30, true, 4, this.Res2Str("unused"), (controller.recent_data[5] == 4));
		}

		private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("set_high_temper"), this.txtSetupHiTemper.Text, "℃", 206, 10, String.Format("{0}:0.5~30.0{1}", this.Res2Str("range"), "℃"), 0.5, 30, true, 4, this.Res2Str("unused"), (controller.recent_data[6] == 4));
		}

		private void btnSetupheating_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("heating_set"), this.txtSetupHeater.Text, "℃", 207, 10, String.Format("{0}:0.5~25.0{1}", this.Res2Str("range"), "℃"), 0.5, 25.0, true, 4, this.Res2Str("unused"), (controller.recent_data[7] == 4));
		}

		private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
		{
			// Items are listed in the same raw order UpdateUI decodes: 0 natural, 1 heater.
			XProtocol.SetupWindows.ListValueItems t = new SetupWindows.ListValueItems();
			t.Add(0, this.Res2Str("natural"));
			t.Add(1, this.Res2Str("heater"));

			this.SetupControllerListValue(this.Res2Str("defrost_type"), controller.recent_data[8], 208, true, t);
		}

		private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e)
		{
			this.ParameterSetupControllerValue(this.Res2Str("airblow_delay_after_defrost"), this.txtetupAirBlowAfterDefrosting.Text, this.Res2Str("sec"), 210, 1, String.Format("{0}:1-240{1}", this.Res2Str("range"), this.Res2Str("sec")), 1, 240);
		}

		private void btnSetupAirBlowControl_Cooling_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems t = new SetupWindows.ListValueItems();
			t.Add(0, this.Res2Str("continued"));
			t.Add(1, this.Res2Str("interlock2"));


			this.SetupControllerListValue(sender, controller.recent_data[11], 211, true, t);
		}

		private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
		{
			// Here raw 0 is the special value, labelled LP as in UpdateUI; the LP alarm below does
			// the same with OFF.
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("pump_down"), this.txtSetupPumpDown.Text, this.Res2Str("sec"), 212, 1, String.Format("{0}:1~300{1}", this.Res2Str("range"), this.Res2Str("sec")), 1, 300, true, 0, "LP", (controller.recent_data[12] == 0));
		}

		private void btnSetupLPAlarm_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue_SingleMatchedValue(this.Res2Str("lp_alarm1"), this.txtSetupLPAlarm.Text, this.Res2Str("minute"), 213, 1, String.Format("{0}:1~60{1}", this.Res2Str("range"), this.Res2Str("minute")), 1, 60, true, 0, "OFF", (controller.recent_data[13] == 0));
		}

		private void btnSetupAirBlowingOnDefrost_Click(object sender, RoutedEventArgs e)
		{
			XProtocol.SetupWindows.ListValueItems t = new SetupWindows.ListValueItems();
			t.Add(0, "OFF");
			t.Add(1, "ON");

			this.SetupControllerListValue(sender, controller.recent_data[9], 209, true, t);
		}

		#endregion

		#region 이벤트 핸트링

		private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				// 프로파일정보가없음
				MessageBox.Show(this.Res2Str("control_invalid_controller"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			// Register 215 is written from the latest value of that register with mask 0x01 for
			// power; the forced-defrost button below uses the same register with mask 0x02.
			SetupChangePowerValue(215, (ushort)controller.recent_data[15], 0x01);
		}

		//'Emergency Defrosting
		private void imgForcedDefrost_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Without a controller there is no recent_data to read, so the user is told and
			// nothing is sent.
			if (controller == null)
			{
				// 프로파일정보가없음
				MessageBox.Show(this.Res2Str("control_invalid_controller"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}
			SetupChangeDefrostValue(215, (ushort)controller.recent_data[15], 0x02);
		}

		#endregion

		public override void InitializeUI()
		{
			// Returns the view to a no-data state, for example before the first frame arrives.
			RunAnimation(this.ani, false);

			// A zero status byte and zero mask give every button and LED its off state.
			SetImagePowerButton(this.imgPower, 0x00, 0x00);

			SetLEDForSystem(0x00, 0x00, this.imgSystemDefrost);
			SetLEDForSystem(0x00, 0x00, this.imgSystemSol);
			SetLEDForSystem(0x00, 0x00, this.imgSystemComp);
			SetLEDForSystem(0x00, 0x00, this.imgSystemFan);
			SetLEDForSystem(0x00, 0x00, this.imgSystemDefrostHeater);
			SetLEDForSystem(0x00, 0x00, this.imgSystemFastMode);

			// The warning images are reset through the same system-LED call, with zero status and
			// mask.
			SetLEDForSystem(0x00, 0x00, this.imgWarnSensor);
			SetLEDForSystem(0x00, 0x00, this.imgWarnSensor2);
			SetLEDForSystem(0x00, 0x00, this.imgWarnLowTemper);
			SetLEDForSystem(0x00, 0x00, this.imgWarnHiTemper);
			SetLEDForSystem(0x00, 0x00, this.imgWarnComp);
			SetLEDForSystem(0x00, 0x00, this.imgWarnFan);
			SetLEDForSystem(0x00, 0x00, this.imgWarnLP);
			SetLEDForSystem(0x00, 0x00, this.imgWarnLock);


			// Empty strings clear every field UpdateUI fills, so no stale values remain shown.
			UpdateTextBlock(this.txtSetupTemperMainPanel, "");
			UpdateTextBlock(this.txtCurTemperMainPanel, "");

			//설정하는 온도
			UpdateTextBlock(this.txtSetupTemper, "");
			//허오차
			UpdateTextBlock(this.txtSetupToleranceTemper, "");
			UpdateTextBlock(this.txtSetupDefrostCycle, "");
			UpdateTextBlock(this.txtSetupDefrostTime, "");
			UpdateTextBlock(this.txtSetupSensorTolerance, "");
			UpdateTextBlock(this.txtSetupLowTemper, "");
			UpdateTextBlock(this.txtSetupHiTemper, "");
			UpdateTextBlock(this.txtSetupHeater, "");
			UpdateTextBlock(this.txtSetupDefrostType, "");
			UpdateTextBlock(this.txtetupAirBlowAfterDefrosting, "");
			UpdateTextBlock(this.txtSetupAirBlowControl_Cooling, "");
			UpdateTextBlock(this.txtSetupPumpDown, "");
			UpdateTextBlock(this.txtSetupLPAlarm, "");
		}
	}
}
