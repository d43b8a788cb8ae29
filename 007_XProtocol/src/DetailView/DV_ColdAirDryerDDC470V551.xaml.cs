/*
 * Shows one controller's live and configured state in a WPF detail view, and lets the user edit
 * its settings. UpdateUI decodes a received byte packet into text blocks, output and warning LEDs,
 * equipment animations, border styles and two real-time graph series. InitializeUI blanks the same
 * elements. Most fields are 16-bit words stored high byte first, scaled by 0.1 where a decimal
 * unit is shown, and sentinel raw values (0, -1 or -201) are shown as the "unused" label. The
 * Click handlers open base-class editors for a register address; where a handler reads the current
 * raw value, it reads it from controller.recent_data at that address minus 200. A one-second
 * DispatcherTimer blinks the pause panel while the packet's pause bit is set, and graph points are
 * queued onto the plotter's dispatcher.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

using Common;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_ColdAirDryerDDC470V551.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_ColdAirDryerDDC470V551 : BaseDetailView
	{
		/// <summary>
		/// Temperature series behind the first plotted line. UpdateRealtimeGraphCall appends to it
		/// with increasing timestamps and removes entries from the front once they leave the graph
		/// width, so index 0 holds the oldest point.
		/// </summary>
		private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
		/// <summary>
		/// Humidity series. It is trimmed and appended together with rtgraph_col1. Only col1's
		/// newest date is checked before adding, so the two lists stay aligned only because they
		/// are always added to as a pair.
		/// </summary>
		private ObservableCollection<RealtimeGraphItem> rtgraph_col2;

		/// <summary>
		/// Drives the one-second blink of stkPause. UpdateUI enables it while bit 0x80 of byte 92
		/// is set and disables it otherwise, and the Unloaded handler stops it.
		/// </summary>
		private System.Windows.Threading.DispatcherTimer tFlickerPause;

		/// <summary>
		/// Style for bdCooling and bdHeating, read from the StateON and StateOFF resources in Init.
		/// The "as" cast leaves null if a key is missing or holds something other than a Style.
		/// </summary>
		private Style statusOnStyle = null;
		private Style statusOffStyle = null;

		/// <summary>
		/// Leaves controller unset. The setup handlers that index controller.recent_data expect it
		/// to be assigned before use; imgPower_MouseUp and ChangeClock are the ones that test it
		/// for null.
		/// </summary>
		public DV_ColdAirDryerDDC470V551()
		{
			InitializeComponent();
			Init();
		}
		/// <summary>
		/// InitializeComponent must come first, because UpdateTextBlock and Init both use elements
		/// it creates, such as txtDetailController, realtimePlotter and dateAxis.
		/// </summary>
		public DV_ColdAirDryerDDC470V551(Controller ctrl, string controllerName)
		{
			InitializeComponent();
			UpdateTextBlock(txtDetailController, controllerName);
			this.controller = ctrl;
			Init();
		}

		/// <summary>
		/// Builds the blink timer, the two graph lines and the state styles. It uses named elements
		/// and view resources, so it must run after InitializeComponent.
		/// </summary>
		private void Init()
		{
			tFlickerPause = new System.Windows.Threading.DispatcherTimer();
			// A one-second period gives a blink of one second visible and one second hidden, since
			// each tick only flips visibility.
			tFlickerPause.Interval = new TimeSpan(0, 0, 1);
			tFlickerPause.Tick += new EventHandler(tFlickerPause_Tick);
			// Stopping on Unloaded ends the ticks for a view that is no longer shown. A later
			// UpdateUI call that sees the pause bit can enable the timer again.
			Unloaded += (s, e) => tFlickerPause.Stop();

			// Index 0 (orange) colours the temperature line and index 1 (green) the humidity line;
			// both lines are added below with thickness 2.
			System.Windows.Media.Color[] clr = new System.Windows.Media.Color[2];
			clr[0] = System.Windows.Media.Color.FromRgb(255, 161, 0);
			clr[1] = System.Windows.Media.Color.FromRgb(75, 250, 6);

			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

			// Each series gets its own data source built over its collection. From here on the
			// graph changes only through UpdateRealtimeGraphCall adding to and removing from these
			// collections.
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), clr[0], 2, Res2Str("temper"));
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), clr[1], 2, Res2Str("humi"));

			// Moves the plotter's legend, which carries the two resource labels, to the right
			// edge.
			realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

			statusOnStyle = this.Resources["StateON"] as Style;
			statusOffStyle = this.Resources["StateOFF"] as Style;

			// Both state borders start visible. Their look then switches between the two styles
			// through SetState.
			ShowControl(bdCooling, true);
			ShowControl(bdHeating, true);
		}

		/// <summary>
		/// Wraps a series collection as a DynamicDataDisplay data source. X is the item's Date
		/// converted through dateAxis, so points line up with the time axis, and Y is Rate.
		/// </summary>
		protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> 
			CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
		{
			Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> dataSource =
								new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);

			// The conversion goes through dateAxis rather than raw ticks, so the axis and the
			// plotted points use the same numeric scale.
			dataSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
			dataSource.SetYMapping(ci => ci.Rate);

			return dataSource;
		}
		#region Window Flicker Timer
		private void tFlickerPause_Tick(object sender, EventArgs e)
		{
			// Each tick flips stkPause between shown and hidden. UpdateUI forces it hidden when
			// the pause bit clears, so a tick that left it visible is reset.
			if (stkPause.Visibility == Visibility.Visible)
				ShowControl(stkPause, false);
			else
				ShowControl(stkPause, true);
		}
		#endregion

		#region Set State On / Off
		/// <summary>
		/// Applies the on or off style to a border from any thread. On the border's own thread it
		/// runs at once; elsewhere it is queued with BeginInvoke and takes effect after SetState
		/// returns.
		/// </summary>
		private void SetState(Border bd, bool bState)
		{
			if (bd.CheckAccess())
			{
				SetStateCall(bd, bState);
			}
			else
			{
				// Queued calls are not awaited, so rapid successive calls are applied in
				// dispatcher order, and the last one queued decides the final style.
				bd.Dispatcher.BeginInvoke(new Action<Border, bool>(SetStateCall), bd, bState);
			}
		}

		private void SetStateCall(Border bd, bool bState)
		{
			// True selects statusOnStyle and false selects statusOffStyle. This must run on the
			// border's dispatcher thread, which SetState arranges.
			if (bState)
				bd.Style = statusOnStyle;
			else
				bd.Style = statusOffStyle;
		}
		#endregion

		/// <summary>
		/// ServerHost로부터 수신된 패킷을 처리한다
		/// </summary>
		/// <param name="data"></param>
		public override void UpdateUI(byte[] data)
		{
			// Decodes the whole packet in one pass. A null or empty array returns at once and
			// leaves every element showing its previous values. Otherwise the fixed offsets read
			// below reach byte 498, so the method expects a packet of at least 499 bytes.
			if (data == null)
				return;
			if (data.Length == 0)
				return;

			// tmp is reused for every 16-bit field: the byte at the higher index goes into tmp[0]
			// and the lower index into tmp[1]. On a little-endian host, BitConverter then yields
			// data[n]*256 + data[n+1]. For example, data[99]=0x01 and data[100]=0x2C give 300
			// seconds.
			byte[] tmp = new byte[2];
			byte[] tDword = new byte[4];
			// i holds signed words for values that can go negative, such as temperatures, offsets
			// and sentinels. j holds unsigned words for counts, durations and codes.
			Int16 i;
			UInt16 j;
			double dbl;
			string s;
			// Drive Run Mode
			s = (data[118] == 0) ? Res2Str("dry") : Res2Str("refrigeration");
			UpdateTextBlock(txtSetupDriveMode, s);
			// Refrigeration shows the cooling setup group and hides the six drying-only labels and
			// values. Any nonzero byte 118 counts as refrigeration; this byte is the low half of
			// the word that btn_Setup_DriveMode_Click edits at address 257.
			if (s == Res2Str("refrigeration"))
			{
				// The two setup groups are mutually exclusive: each branch shows one and hides the
				// other, so only the group for the current mode is visible.
				ShowControl(bdSetupCoolingMode, true);
				ShowControl(bdSetupDryMode, false);

				ShowControl(txtDryingRunExtraTimeTitle, false);
				ShowControl(txtDryingStopExtraTimeTitle, false);
				ShowControl(txtCurrentDryingStepTitle, false);
				ShowControl(txtDryingRunExtraTime, false);
				ShowControl(txtDryingStopExtraTime, false);
				ShowControl(txtCurrentDryingStep, false);
			}
			else
			{
				ShowControl(bdSetupCoolingMode, false);
				ShowControl(bdSetupDryMode, true);

				ShowControl(txtDryingRunExtraTimeTitle, true);
				ShowControl(txtDryingStopExtraTimeTitle, true);
				ShowControl(txtCurrentDryingStepTitle, true);
				ShowControl(txtDryingRunExtraTime, true);
				ShowControl(txtDryingStopExtraTime, true);
				ShowControl(txtCurrentDryingStep, true);

			}

			// Power Recovery Mode
			tmp[0] = data[100];
			tmp[1] = data[99];
			// Word pairs here sit at bytes 2k+3 and 2k+4 for word k. This word, at bytes 99–100,
			// is the one btnSetupPowerCutRestore_Click writes at 248 and checks as
			// recent_data[48]. A raw zero reads as "unused", matching the editor's zero option.
			j = BitConverter.ToUInt16(tmp, 0);
			s = (j == 0) ? Res2Str("unused") : j.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupPowerCutRestore, s);
			// 정지 지연
			tmp[0] = data[102];
			tmp[1] = data[101];
			// Stop delay follows the same rule: whole seconds, unscaled, with zero as "unused". It
			// is word 49, edited at address 249.
			j = BitConverter.ToUInt16(tmp, 0);
			s = (j == 0) ? Res2Str("unused") : j.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupStopDelay, s);
			// 냉동 지연
			tmp[0] = data[104];
			tmp[1] = data[103];
			// Cooling delay, word 50 (address 250); same seconds and zero-means-unused rule as the
			// delays around it.
			j = BitConverter.ToUInt16(tmp, 0);
			s = (j == 0) ? Res2Str("unused") : j.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupCoolingDelay, s);
			// 압축기 지연
			tmp[0] = data[106];
			tmp[1] = data[105];
			// Compressor delay, word 51 (address 251), decoded the same way.
			j = BitConverter.ToUInt16(tmp, 0);
			s = (j == 0) ? Res2Str("unused") : j.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupCompDelay, s);
			// 펌프하향 지연
			tmp[0] = data[108];
			tmp[1] = data[107];
			// Pump-down delay, word 52 (address 252), decoded the same way. The next three
			// single-byte fields are read only from the low byte of their words.
			j = BitConverter.ToUInt16(tmp, 0);
			s = (j == 0) ? Res2Str("unused") : j.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupPumpDown, s);

			// 송풍모드
			UpdateTextBlock(txtSetupAirBlowType, (data[110] == 0) ? Res2Str("manual") : Res2Str("auto"));

			// 압축기 Step 운전
			UpdateTextBlock(txtSetupCompStep, (data[112] == 0x01) ? Res2Str("comp_step1") : ((data[112] == 0x02) ? Res2Str("comp_step2") : "unknown"));
			
			// 알람 시 운전
			UpdateTextBlock(txtSetupAlramRun, (data[114] == 0) ? Res2Str("stop_whole_system") : ((data[114] == 1) ? Res2Str("indivisual_stop") : "unknown"));

			// 연속/자동운전
			UpdateTextBlock(txtSetupDryRun, (data[120] == 0) ? Res2Str("step_run") :
												((data[120] == 1) ? Res2Str("repeat_run") :
												((data[120] == 2) ? Res2Str("dry_refrigeration") :
												((data[120] == 3) ? Res2Str("dry_start") : "unknown"))));

			// Dry Step 운전
			tmp[0] = data[122];
			tmp[1] = data[121];
			// Dry step count in whole steps, from bytes 121–122 (word 59).
			// btnSetupReturnStep_Click uses the same word, recent_data[59], as the upper bound of
			// the return step.
			j = BitConverter.ToUInt16(tmp, 0);
			UpdateTextBlock(txtSetupDryStep, j.ToString() + Res2Str("step"));
			// 설정온도
			tmp[0] = data[226];
			tmp[1] = data[225];
			// Signed word scaled by 0.1. For example, 0xFF,0x38 is -200 and gives -20.0, the lower
			// bound of the set-temperature editor. dbl.ToString applies no fixed format, so a raw
			// 250 shows as 25℃, not 25.0℃.
			i = BitConverter.ToInt16(tmp, 0);
			dbl = i * 0.1;
			s = dbl.ToString() + "℃";
			UpdateTextBlock(txtSetupTemper, s);

			// 설정습도
			tmp[0] = data[230];
			tmp[1] = data[229];
			// Set humidity uses the same ×0.1 scale. btnSetupHumid_Click writes it at address 313
			// with scale 10.
			i = BitConverter.ToInt16(tmp, 0);
			dbl = i * 0.1;
			s = dbl.ToString() + "%";
			UpdateTextBlock(txtSetupHumid, s);

			// 냉각편차
			tmp[0] = data[232];
			tmp[1] = data[231];
			// Zero means "unused" here, so a real cooling tolerance is raw 1–100, which is
			// 0.1–10.0℃ after scaling. Its editor writes address 314 and offers 0 as the unused
			// value.
			i = BitConverter.ToInt16(tmp, 0);
			if (i == 0)
				s = Res2Str("unused");
			else
			{
				dbl = i * 0.1;
				s = dbl.ToString() + "℃";
			}
			UpdateTextBlock(txtSetupCoolingTolerance, s);

			// 가열편차
			tmp[0] = data[234];
			tmp[1] = data[233];
			// Heating tolerance, word 115 (address 315); the same zero-means-unused rule with ×0.1
			// degrees.
			i = BitConverter.ToInt16(tmp, 0);
			dbl = i * 0.1;
			s = dbl.ToString() + "℃";
			if (i == 0)
				s = Res2Str("unused");
			else
			{
				dbl = i * 0.1;
				s = dbl.ToString() + "℃";
			}
			UpdateTextBlock(txtSetupHeatingTolerance, s);

			// 냉각 제습편차
			tmp[0] = data[238];
			tmp[1] = data[237];
			// Cooling dehumidifying deviation in percent, word 117 (address 317). Zero reads as
			// "unused".
			i = BitConverter.ToInt16(tmp, 0);
			if (i == 0)
				s = Res2Str("unused");
			else
			{
				dbl = i * 0.1;
				s = dbl.ToString() + "%";
			}
			UpdateTextBlock(txtSetupCoolingDevHumid, s);

			// 습도 Device
			tmp[0] = data[242];
			tmp[1] = data[241];
			// Shown in txtSetupDevDefrost, whose editor writes address 319 with a 0.1–20.0% range.
			// Zero reads as "unused".
			i = BitConverter.ToInt16(tmp, 0);
			dbl = i * 0.1;
			s = dbl.ToString() + "%";
			if (i == 0)
				s = Res2Str("unused");
			else
			{
				dbl = i * 0.1;
				s = dbl.ToString() + "%";
			}
			UpdateTextBlock(txtSetupDevDefrost, s);

			// 온도 Device
			tmp[0] = data[244];
			tmp[1] = data[243];
			// Constant-temperature deviation, word 120 (address 320); ×0.1 degrees with zero as
			// "unused".
			i = BitConverter.ToInt16(tmp, 0);
			if (i == 0)
				s = Res2Str("unused");
			else
			{
				dbl = i * 0.1;
				s = dbl.ToString() + "℃";
			}
			UpdateTextBlock(txtSetupUnTemperDev, s);

			// 냉방/난방 전환시간
			tmp[0] = data[246];
			tmp[1] = data[245];
			// Changeover time in whole seconds, unscaled. Zero reads as "unused", and the editor
			// allows 1–60.
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("unused");
			else
			{
				s = j.ToString() + Res2Str("sec");
			}
			UpdateTextBlock(txtSetupChangeTime, s);

			// Sub 히터 운전편차
			tmp[0] = data[248];
			tmp[1] = data[247];
			// Sub heater start deviation, word 122 (address 322), ×0.1℃. Zero reads as "unused".
			i = BitConverter.ToInt16(tmp, 0);
			if (i == 0)
				s = Res2Str("unused");
			else
			{
				dbl = i * 0.1;
				s = dbl.ToString() + "℃";
			}
			UpdateTextBlock(txtSetupSubHeaterRunDev, s);

			// Sub 히터 정지편차
			tmp[0] = data[250];
			tmp[1] = data[249];
			// Sub heater stop deviation, word 123 (address 323), decoded like the start deviation
			// above.
			i = BitConverter.ToInt16(tmp, 0);
			if (i == 0)
				s = Res2Str("unused");
			else
			{
				dbl = i * 0.1;
				s = dbl.ToString() + "℃";
			}
			UpdateTextBlock(txtSetupSubHeaterStopDev, s);

			// Sub Fan 온도
			tmp[0] = data[252];
			tmp[1] = data[251];
			// Sub fan set temperature has no unused value. It is signed ×0.1, and its editor
			// allows -20.0 to 80.0℃.
			i = BitConverter.ToInt16(tmp, 0);
			dbl = i * 0.1;
			s = dbl.ToString() + "℃";
			UpdateTextBlock(txtSetupSubFanTemper, s);

			// Sub Fan 온도편차
			tmp[0] = data[254];
			tmp[1] = data[253];
			// Sub fan temperature deviation, word 125 (address 325), ×0.1℃ with zero as "unused".
			i = BitConverter.ToInt16(tmp, 0);
			if (i == 0)
				s = Res2Str("unused");
			else
			{
				dbl = i * 0.1;
				s = dbl.ToString() + "℃";
			}
			UpdateTextBlock(txtSetupSubFanTemperDev, s);

			// Sub Fan 운전설정
			tmp[0] = data[256];
			tmp[1] = data[255];
			// Only 0 maps to the upper-limit label; any other word shows lower limit. This matches
			// the 0/1 list in btnSetupSubFanRunType_Click.
			i = BitConverter.ToInt16(tmp, 0);
			if (i == 0)
				s = Res2Str("upper_limit");
			else
			{
				s = Res2Str("lower_limit");
			}
			UpdateTextBlock(txtSetupSubFanRunType, s);

			// 밸브정지 대기시간
			tmp[0] = data[258];
			tmp[1] = data[257];
			// Valve stop wait in whole seconds with zero as "unused". Its editor allows up to 360
			// rather than the 250 used by most delays.
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("unused");
			else
			{
				s = j.ToString() + Res2Str("sec");
			}
			UpdateTextBlock(txtSetupValveStopWait, s);

			// Damper 석출 제어
			tmp[0] = data[260];
			tmp[1] = data[259];
			// Damper humidity setpoint, ×0.1%, with no unused value. Its editor allows 0–100.
			i = BitConverter.ToInt16(tmp, 0);
			dbl = i * 0.1;
			s = dbl.ToString() + "%";
			UpdateTextBlock(txtSetupDamperHumid, s);

			// Damper 석출 편차
			tmp[0] = data[262];
			tmp[1] = data[261];
			i = BitConverter.ToInt16(tmp, 0);
			// Damper deviation, word 129 (address 329), ×0.1% with zero as "unused".
			if (i == 0)
				s = Res2Str("unused");
			else
			{
				dbl = i * 0.1;
				s = dbl.ToString() + "%";
			}
			UpdateTextBlock(txtSetupDamperDev, s);

			// 제상 운전방식
			UpdateTextBlock(txtSetupDefrostOutType, (data[264] == 0) ? Res2Str("natural") : Res2Str("heater"));

			// 제상 운전주기
			tmp[0] = data[266];
			tmp[1] = data[265];
			// Defrost cycle in whole hours, with no unused value. Its editor allows 1–24.
			j = BitConverter.ToUInt16(tmp, 0);
			s = j.ToString() + Res2Str("hours");
			UpdateTextBlock(txtSetupDefrostCycle, s);

			// 제상 운전시간 
			tmp[0] = data[268];
			tmp[1] = data[267];
			// Defrost run time in whole minutes, with no unused value. Its editor allows 1–60.
			j = BitConverter.ToUInt16(tmp, 0);
			s = j.ToString() + Res2Str("minute");
			UpdateTextBlock(txtSetupDefrostRunTime, s);

			// DA 송풍지연 
			tmp[0] = data[270];
			tmp[1] = data[269];
			// Air-blow delay, word 133 (address 333), in seconds with zero as "unused".
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("unused");
			else
			{
				s = j.ToString() + Res2Str("sec");
			}
			UpdateTextBlock(txtSetupAirblowDelay, s);

			// DA 냉각지연
			tmp[0] = data[272];
			tmp[1] = data[271];
			// Cooling delay for the same group, word 134 (address 334), decoded like the air-blow
			// delay.
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("unused");
			else
			{
				s = j.ToString() + Res2Str("sec");
			}
			UpdateTextBlock(txtSetupDACoolingDelay, s);

			// DA 고온경보
			tmp[0] = data[274];
			tmp[1] = data[273];
			// This alarm delay is counted in minutes rather than seconds. Zero still reads as
			// "unused".
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("unused");
			else
			{
				s = j.ToString() + Res2Str("minute");
			}
			UpdateTextBlock(txtSetupHighTemperAlram, s);


			// 송풍팬경보 
			tmp[0] = data[280];
			tmp[1] = data[279];
			// Alarm delays from bytes 279 onward are whole seconds, with zero as "unused". Several
			// of them (compressor, LP, HP, inverter, oil pressure, EOCR) are edited through two
			// addresses at once.
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("unused");
			else
			{
				s = j.ToString() + Res2Str("sec");
			}
			UpdateTextBlock(txtSetupWarnAirBlow, s);

			// 압축기 과부하 
			tmp[0] = data[282];
			tmp[1] = data[281];
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("unused");
			else
			{
				s = j.ToString() + Res2Str("sec");
			}
			UpdateTextBlock(txtSetupWarnComp, s);

			// 저압 
			tmp[0] = data[284];
			tmp[1] = data[283];
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("unused");
			else
			{
				s = j.ToString() + Res2Str("sec");
			}
			UpdateTextBlock(txtSetupWarnLP, s);

			// 고압 
			tmp[0] = data[286];
			tmp[1] = data[285];
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("unused");
			else
			{
				s = j.ToString() + Res2Str("sec");
			}
			UpdateTextBlock(txtSetupWarnHP, s);

			// 인버터 과부하 
			tmp[0] = data[288];
			tmp[1] = data[287];
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("unused");
			else
			{
				s = j.ToString() + Res2Str("sec");
			}
			UpdateTextBlock(txtSetupWarnInt, s);

			// 유압 트립 
			tmp[0] = data[290];
			tmp[1] = data[289];
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("unused");
			else
			{
				s = j.ToString() + Res2Str("sec");
			}
			UpdateTextBlock(txtSetupWarnOP, s);

			// 팬 EOCR
			tmp[0] = data[292];
			tmp[1] = data[291];
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("unused");
			else
			{
				s = j.ToString() + Res2Str("sec");
			}
			UpdateTextBlock(txtSetupWarnEOCR, s);

			// 히터 Overload
			tmp[0] = data[294];
			tmp[1] = data[293];
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("unused");
			else
			{
				s = j.ToString() + Res2Str("sec");
			}
			UpdateTextBlock(txtSetupWarnHeater, s);

			// Remote 
			tmp[0] = data[314];
			tmp[1] = data[313];
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("unused");
			else
			{
				s = j.ToString() + Res2Str("sec");
			}
			UpdateTextBlock(txtSetupWarnRemote, s);

			// 송풍팬 누적시간(시간단위. 최대65535시간)
			tmp[0] = data[316];
			tmp[1] = data[315];
			// Running-hour counters are unsigned words, so they top out at 65535 hours. They have
			// no unused value and no setup handler in this view.
			j = BitConverter.ToUInt16(tmp, 0);
			s = j.ToString() + Res2Str("hours");
			UpdateTextBlock(txtAirblowAccumTime, s);

			// 압축기1 누적시간(시간단위. 최대65535시간)
			tmp[0] = data[318];
			tmp[1] = data[317];
			j = BitConverter.ToUInt16(tmp, 0);
			s = j.ToString() + Res2Str("hours");
			UpdateTextBlock(txtComp1AccumTime, s);

			// 압축기2 누적시간(시간단위. 최대65535시간)
			tmp[0] = data[320];
			tmp[1] = data[319];
			j = BitConverter.ToUInt16(tmp, 0);
			s = j.ToString() + Res2Str("hours");
			UpdateTextBlock(txtComp2AccumTime, s);

			// 온도센서 Calibration
			tmp[0] = data[322];
			tmp[1] = data[321];
			// Calibration offset is signed ×0.1, so it can be negative. The editor's ±9.9℃ is raw
			// -99..99.
			i = BitConverter.ToInt16(tmp, 0);
			dbl = i * 0.1;
			s = dbl.ToString() + "℃";
			UpdateTextBlock(txtSetupCalTemperSensor, s);

			// 습도센서 Calibration
			tmp[0] = data[324];
			tmp[1] = data[323];
			// Humidity calibration is signed ×0.1%. Its editor allows -20.0 to 20.0%.
			i = BitConverter.ToInt16(tmp, 0);
			dbl = i * 0.1;
			s = dbl.ToString() + "%";
			UpdateTextBlock(txtSetupCalHumidSensor, s);

			//***DETAIL-K2-501 1) 추가 (AO Type VIEW)
			// AO1 Type
			tmp[0] = data[326];
			tmp[1] = data[325];
			// Codes 0–5 map to the same six labels, in the same order, that the btnSetupAO
			// handlers offer as list keys.
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("air_blow");
			else if (j == 1)
				s = Res2Str("damper");
			else if (j == 2)
				s = Res2Str("temper");
			else if (j == 3)
				s = Res2Str("humi");
			else if (j == 4)
				s = Res2Str("cooling");
			else if (j == 5)
				s = Res2Str("heating");

			// The type label is written both as the title beside AO1's live value and as the setup
			// text, so changing the type renames the live readout too.
			UpdateTextBlock(txtAO1Title, s);
			UpdateTextBlock(txtSetupAO1, s);

			// AO2 Type
			tmp[0] = data[328];
			tmp[1] = data[327];
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("air_blow");
			else if (j == 1)
				s = Res2Str("damper");
			else if (j == 2)
				s = Res2Str("temper");
			else if (j == 3)
				s = Res2Str("humi");
			else if (j == 4)
				s = Res2Str("cooling");
			else if (j == 5)
				s = Res2Str("heating");

			UpdateTextBlock(txtAO2Title, s);
			UpdateTextBlock(txtSetupAO2, s);

			// AO3 Type
			tmp[0] = data[330];
			tmp[1] = data[329];
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("air_blow");
			else if (j == 1)
				s = Res2Str("damper");
			else if (j == 2)
				s = Res2Str("temper");
			else if (j == 3)
				s = Res2Str("humi");
			else if (j == 4)
				s = Res2Str("cooling");
			else if (j == 5)
				s = Res2Str("heating");

			UpdateTextBlock(txtAO3Title, s);
			UpdateTextBlock(txtSetupAO3, s);

			// AO4 Type
			tmp[0] = data[332];
			tmp[1] = data[331];
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("air_blow");
			else if (j == 1)
				s = Res2Str("damper");
			else if (j == 2)
				s = Res2Str("temper");
			else if (j == 3)
				s = Res2Str("humi");
			else if (j == 4)
				s = Res2Str("cooling");
			else if (j == 5)
				s = Res2Str("heating");

			UpdateTextBlock(txtAO4Title, s);
			UpdateTextBlock(txtSetupAO4, s);

			// AO1 보정
			tmp[0] = data[334];
			tmp[1] = data[333];
			// AO correction is a signed whole percent with no scaling. Its editor allows -50 to
			// 50.
			i = BitConverter.ToInt16(tmp, 0);
			s = i.ToString() + "%";
			UpdateTextBlock(txtSetupCalAO1, s);

			// AO2 보정
			tmp[0] = data[336];
			tmp[1] = data[335];
			i = BitConverter.ToInt16(tmp, 0);
			s = i.ToString() + "%";
			UpdateTextBlock(txtSetupCalAO2, s);

			// AO3 보정
			tmp[0] = data[338];
			tmp[1] = data[337];
			i = BitConverter.ToInt16(tmp, 0);
			s = i.ToString() + "%";
			UpdateTextBlock(txtSetupCalAO3, s);

			// AO4 보정
			tmp[0] = data[340];
			tmp[1] = data[339];
			i = BitConverter.ToInt16(tmp, 0);
			s = i.ToString() + "%";
			UpdateTextBlock(txtSetupCalAO4, s);

			// Max패턴 하한온도
			tmp[0] = data[346];
			tmp[1] = data[345];
			// Lower and upper limits are signed ×0.1℃. Both editors allow -50.0 to 100.0℃.
			i = BitConverter.ToInt16(tmp, 0);
			dbl = i * 0.1;
			s = dbl.ToString() + "℃";
			UpdateTextBlock(txtSetupTemperLowerLimit, s);

			// Max패턴 상한온도
			tmp[0] = data[348];
			tmp[1] = data[347];
			i = BitConverter.ToInt16(tmp, 0);
			dbl = i * 0.1;
			s = dbl.ToString() + "℃";
			UpdateTextBlock(txtSetupTemperUpperLimit, s);

			// 제상운전
			tmp[0] = data[354];
			tmp[1] = data[353];
			// Any nonzero word reads as "used"; the editor only writes 0 or 1.
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("unused");
			else
				s = Res2Str("used");

			UpdateTextBlock(txtSetupDefrostRun, s);

			// 냉각제상운전
			tmp[0] = data[356];
			tmp[1] = data[355];
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("unused");
			else
				s = Res2Str("used");

			UpdateTextBlock(txtSetupCoolingDefrostRun, s);

			// 저온경보 
			tmp[0] = data[358];
			tmp[1] = data[357];
			// -201 is the "unused" sentinel. It sits just below raw -200, the -20.0℃ lower bound
			// of the alarm editor, so it cannot clash with a settable temperature.
			i = BitConverter.ToInt16(tmp, 0);
			if (i == -201)
				s = Res2Str("unused");
			else
			{
				dbl = i * 0.1;
				s = dbl.ToString() + "℃";
			}
			UpdateTextBlock(txtSetupWarnLowTemper, s);

			// 고온경보
			tmp[0] = data[360];
			tmp[1] = data[359];
			i = BitConverter.ToInt16(tmp, 0);
			if (i == -201)
				s = Res2Str("unused");
			else
			{
				dbl = i * 0.1;
				s = dbl.ToString() + "℃";
			}
			UpdateTextBlock(txtSetupWarnHighTemper, s);

			// 저습경보
			tmp[0] = data[362];
			tmp[1] = data[361];
			// Humidity alarms have no sentinel and are always shown as a ×0.1 percentage.
			i = BitConverter.ToInt16(tmp, 0);
			dbl = i * 0.1;
			s = dbl.ToString() + "%";
			UpdateTextBlock(txtSetupWarnLowHumid, s);

			// 고습경보
			tmp[0] = data[364];
			tmp[1] = data[363];
			i = BitConverter.ToInt16(tmp, 0);
			dbl = i * 0.1;
			s = dbl.ToString() + "%";
			UpdateTextBlock(txtSetupWarnHighHumid, s);

			// 고압SW 불안정 경보
			tmp[0] = data[366];
			tmp[1] = data[365];
			// Count per hour, unscaled. Zero reads as "unused", and the editor allows 1–20.
			j = BitConverter.ToUInt16(tmp, 0);
			if (j == 0)
				s = Res2Str("unused");
			else
				s = j.ToString() + Res2Str("count_per_hour");
			UpdateTextBlock(txtSetupWarnLPInSecurity, s);

			// 히트펌프 정지온도
			tmp[0] = data[408];
			tmp[1] = data[407];
			i = BitConverter.ToInt16(tmp, 0);
			// -1 is the "unused" sentinel here. It lies outside the editor's 0.0–80.0℃ range (raw
			// 0–800), and btnSetupHeatingCompStopTemper_Click offers -1 as its unused value.
			if (i == -1)
				s = Res2Str("unused");
			else
			{
				dbl = i * 0.1;
				s = dbl.ToString() + "℃";
			}
			UpdateTextBlock(txtSetupHeatingCompStopTemper, s);

			// 히트펌프 복귀 편차
			tmp[0] = data[410];
			tmp[1] = data[409];
			i = BitConverter.ToInt16(tmp, 0);
			dbl = i * 0.1;
			s = dbl.ToString() + "℃";
			UpdateTextBlock(txtSetupHeatingCompReturnDev, s);


			// 복귀 STEP
			tmp[0] = data[498];
			tmp[1] = data[497];
			// -1 and 0 are special codes with their own labels, matching the two fixed entries in
			// btnSetupReturnStep_Click. Positive values are step numbers.
			i = BitConverter.ToInt16(tmp, 0);
			if (i == -1)
				s = Res2Str("suspend_time");
			else if (i == 0)
				s = Res2Str("stop_step");
			else
				s = i.ToString() + Res2Str("step");
			UpdateTextBlock(txtSetupReturnStep, s);

			// PLC Watch
			string sfm = "{0}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}";
			// Clock fields are single bytes, each the low half of a word: year offset from 2000 at
			// 14, month 12, day 10, hour 4, minute 6, second 8. ChangeClock reads the same six
			// words from recent_data indexes 5 down to 0.
			s = string.Format(sfm, data[14] + 2000, data[12], data[10], data[4], data[6], data[8]);
			UpdateTextBlock(txtSetupWatch, s);

			//=================================================================
			// DI Bit[7:0] => 90 address
			//=================================================================
			// Remote Run/Stop
			if (data[90] > 0)
				ShowControl(txtStateRemoteStop, true);
			else
				ShowControl(txtStateRemoteStop, false);

			//=================================================================
			// DO Bit[7:0] => 91 address
			//=================================================================
			// Cooling Output
			SetState(bdCooling, ((data[91] & 0x2) > 0));

			// Heating Output
			SetState(bdHeating, ((data[91] & 0x4) > 0));

			//=================================================================
			// DO Bit[7:0] => 92 address
			//=================================================================
			// Power Button
			SetImagePowerButton(imgPower, data[92], 1);

			// Pause Run Mode
			if ((data[92] & 0x80) > 0)
			{
				// Starts the blink when the pause bit appears. Later packets with the bit still
				// set leave the running timer as it is.
				if (tFlickerPause.IsEnabled == false)
					tFlickerPause.IsEnabled = true;
			}
			else
			{
				// Clearing the bit stops the blink and forces the panel hidden, whatever state the
				// last tick left it in.
				tFlickerPause.IsEnabled = false;
				ShowControl(stkPause, false);
			}

			//=================================================================
			// DO Bit[7:0] => 93, 94, 96 address
			//=================================================================
			// Air Blow Warn
			SetLEDForWarning(data[94], 0x01, imgWarnAirBlow);
			// Compressor 1 Warn
			SetLEDForWarning(data[94], 0x02, imgWarnComp1);
			// Compressor 2 Warn
			SetLEDForWarning(data[94], 0x04, imgWarnComp2);
			// LP 1 Warn
			SetLEDForWarning(data[94], 0x08, imgWarnLP1);
			// LP 2 Warn
			SetLEDForWarning(data[94], 0x10, imgWarnLP2);
			// HP 1 Warn
			SetLEDForWarning(data[94], 0x20, imgWarnHP1);
			// HP 2 Warn
			SetLEDForWarning(data[94], 0x40, imgWarnHP2);
			// OP 1 Warn
			SetLEDForWarning(data[94], 0x80, imgWarnOP1);
			// INT 1 Warn
			SetLEDForWarning(data[93], 0x01, imgWarnINT1);
			// INT 2 Warn
			SetLEDForWarning(data[93], 0x02, imgWarnINT2);
			// Heater Warn
			SetLEDForWarning(data[93], 0x04, imgWarnHeater);
			// Low Temperature Warn
			SetLEDForWarning(data[93], 0x08, imgWarnLowTemper);
			// High Temperature Warn
			SetLEDForWarning(data[93], 0x10, imgWarnHighTemper);
			// Low Humidity Warn
			SetLEDForWarning(data[93], 0x20, imgWarnLowHumid);
			// High Humidity Warn
			SetLEDForWarning(data[93], 0x40, imgWarnHighHumid);
			// Temperature Sensor Warn
			SetLEDForWarning(data[93], 0x80, imgWarnTemperSensor);
			// Humidity Sensor Warn
			SetLEDForWarning(data[96], 0x01, imgWarnHumidSensor);
			// LP 1 In Security Warn
			SetLEDForWarning(data[96], 0x02, imgWarnLP1InSecurity);
			// LP 2 In Security Warn
			SetLEDForWarning(data[96], 0x04, imgWarnLP2InSecurity);
			// OP 2 Warn
			SetLEDForWarning(data[96], 0x08, imgWarnOP2);
			// EOCR 1 Warn
			SetLEDForWarning(data[96], 0x10, imgWarnEOCR1);
			// EOCR 2 Warn
			SetLEDForWarning(data[96], 0x20, imgWarnEOCR2);

			//=================================================================
			// DO Bit[7:0] => 18, 20, 22 address
			//=================================================================
			// Air Blow Output
			SetLEDForSystem(data[18], 0x01, imgOutputAirBlow);
			// SV1 Output
			SetLEDForSystem(data[18], 0x02, imgOutputSV1);
			// Compressor 1 Output
			SetLEDForSystem(data[18], 0x04, imgOutputComp1);
			// Cooling SV Output
			SetLEDForSystem(data[18], 0x08, imgOutputCoolingSV);
			// Heading SV Output
			SetLEDForSystem(data[18], 0x10, imgOutputHeatingSV);
			// Sub Heater Output
			SetLEDForSystem(data[18], 0x20, imgOutputSubHeater);
			// Defrost Heater Output
			SetLEDForSystem(data[18], 0x40, imgOutputDefrostHeater);
			// Sub Fan Output
			SetLEDForSystem(data[20], 0x01, imgOutputSubFan);
			// Humid Output
			SetLEDForSystem(data[20], 0x02, imgOutputHumid);
			// Defrost Output
			SetLEDForSystem(data[20], 0x04, imgOutputDefrost);
			// SV2 Output
			SetLEDForSystem(data[20], 0x08, imgOutputSV2);
			// Compressor 2 Output
			SetLEDForSystem(data[20], 0x10, imgOutputComp2);
			// Dry 1 Step Output
			SetLEDForSystem(data[20], 0x20, imgOutputDry1Step);
			// Dry 2 Step Output
			SetLEDForSystem(data[20], 0x40, imgOutputDry2Step);
			// Dry 3 Step Output
			SetLEDForSystem(data[20], 0x80, imgOutputDry3Step);
			// Dry 4 Step Output
			SetLEDForSystem(data[22], 0x01, imgOutputDry4Step);
			// Dry 5 Step Output
			SetLEDForSystem(data[22], 0x02, imgOutputDry5Step);
			// Dry 6 Step Output
			SetLEDForSystem(data[22], 0x04, imgOutputDry6Step);
			// Venti Output
			SetLEDForSystem(data[22], 0x08, imgOutputVenti);
			
			// 제상기 애니메이션 처리
			if ((data[18] & 0x20) > 0 || (data[18] & 0x40) > 0)
				UpdateAnimation(this.ani, "Defrost", true);
			else
				UpdateAnimation(this.ani, "Defrost", false);

			// Valve 동영상 애니메이션 처리
			if((data[18] & 0x02) > 0 || (data[18] & 0x08) > 0 || (data[18] & 0x10) > 0 || (data[20] & 0x08) > 0)
			{
				// Any of the four solenoid-valve output bits (SV1, cooling SV and heating SV on
				// byte 18, SV2 on byte 20) runs both valve animations together.
				UpdateAnimation(this.ani, "SolenoidValve1", true);
				UpdateAnimation(this.ani, "SolenoidValve2", true);
			}
			else
			{
				UpdateAnimation(this.ani, "SolenoidValve1", false);
				UpdateAnimation(this.ani, "SolenoidValve2", false);
			}

			// Compressor 동영상 애니메이션 처리
			if ((data[18] & 0x04) > 0)
			{
				// Compressor 1's output bit (0x04 of byte 18) drives its compressor and condenser
				// animations here and Pipe1 below.
				UpdateAnimation(this.ani, "Compressor1", true);
				UpdateAnimation(this.ani, "Condensor1", true);
			}
			else
			{
				UpdateAnimation(this.ani, "Compressor1", false);
				UpdateAnimation(this.ani, "Condensor1", false);
			}
			if ((data[20] & 0x10) > 0)
			{
				// Compressor 2 uses bit 0x10 of byte 20 for the same three animations, ending with
				// Pipe2.
				UpdateAnimation(this.ani, "Compressor2", true);
				UpdateAnimation(this.ani, "Condensor2", true);
			}
			else
			{
				UpdateAnimation(this.ani, "Compressor2", false);
				UpdateAnimation(this.ani, "Condensor2", false);
			}

			// cooling pipe animation
			if ((data[18] & 0x04) > 0)
				UpdateAnimation(this.ani, "Pipe1", true);
			else
				UpdateAnimation(this.ani, "Pipe1", false);

			// The pipes follow the compressor bits, and the evaporator below follows the air-blow
			// output bit 0x01 of byte 18.
			if ((data[20] & 0x10) > 0)
				UpdateAnimation(this.ani, "Pipe2", true);
			else
				UpdateAnimation(this.ani, "Pipe2", false);

			// evaporator animation 
			if ((data[18] & 0x01) > 0)
				UpdateAnimation(this.ani, "Evaporator", true);
			else
				UpdateAnimation(this.ani, "Evaporator", false);

			//=================================================================
			// Holding Register Word (Sign INT) => 29(Word) address
			//=================================================================
			// Temperature Sensor Data
			tmp[0] = data[30];
			tmp[1] = data[29];
			// Signed, so a raw 0xFF9C (-100) shows -10.0℃. F1 keeps one decimal, unlike the setup
			// values above, and the unrounded value is kept in temper for the graph.
			i = BitConverter.ToInt16(tmp, 0);
			dbl = i * 0.1;
			double temper = dbl;
			s = string.Format("{0:F1}℃", dbl);
			UpdateTextBlock(curTemper, s);

			//=================================================================
			// Holding Register Word (Sign INT) => 31(Word) address
			//=================================================================
			// Humidity Sensor Data
			tmp[0] = data[32];
			tmp[1] = data[31];
			// Humidity is read unsigned, unlike the temperature above, and likewise formatted with
			// one decimal. The result is also kept for the graph.
			j = BitConverter.ToUInt16(tmp, 0);
			dbl = j * 0.1;
			double humidity = dbl;
			s = string.Format("{0:F1}%", dbl);
			UpdateTextBlock(curHumid, s);

			//=================================================================
			// Input Register 
			//=================================================================
			// AO1 Real Value
			j = CalAddress.mGetConverterAddrToUInt16(data, 215);  //215
			s = string.Format("{0}%", j);
			UpdateTextBlock(txtAO1, s);
			// AO2 Real Value
			j = CalAddress.mGetConverterAddrToUInt16(data, 216);  //216
			s = string.Format("{0}%", j);
			UpdateTextBlock(txtAO2, s);
			// AO3 Real Value
			j = CalAddress.mGetConverterAddrToUInt16(data, 217);  //217
			s = string.Format("{0}%", j);
			UpdateTextBlock(txtAO3, s);
			// AO4 Real Value
			j = CalAddress.mGetConverterAddrToUInt16(data, 218);  //218
			s = string.Format("{0}%", j);
			UpdateTextBlock(txtAO4, s);

			// 제상 추가시간
			string sfm1 = "{0}{1} {2}{3}";
			// Two words combine into one text, minutes then seconds. For 3 and 20 the result is
			// "3", the minute label, a space, "20", then the second label.
			s = string.Format(sfm1, 
			                  CalAddress.mGetConverterAddrToUInt16(data, 232),
							  Res2Str("minute"),
			                  CalAddress.mGetConverterAddrToUInt16(data, 233),
							  Res2Str("sec"));
			UpdateTextBlock(txtDefrostingExtraTime, s);
			// 제상 주기 추가시간
			string sfm2 = "{0}{1} {2}{3}";
			// Same pattern for the defrost-cycle extra time, with hours first and minutes second.
			s = string.Format(sfm2,
			                  CalAddress.mGetConverterAddrToUInt16(data, 230),
							  Res2Str("hours"),
			                  CalAddress.mGetConverterAddrToUInt16(data, 231),
							  Res2Str("minute"));
			UpdateTextBlock(txtDefrostCycleExtraTime, s);

			// Drying Run Ex. Time
			string sfm3 = "{0:D2}{1} {2:D2}{3} {4:D2}{5}";
			// D2 pads each part to two digits, so 1, 5 and 9 become 01, 05 and 09 before their
			// unit labels. These texts are hidden in refrigeration mode by the block near the top.
			s = string.Format(sfm3,
			                  CalAddress.mGetConverterAddrToUInt16(data, 227),
							  Res2Str("hours"),
			                  CalAddress.mGetConverterAddrToUInt16(data, 228),
							  Res2Str("minute"),
			                  CalAddress.mGetConverterAddrToUInt16(data, 229),
							  Res2Str("sec"));
			UpdateTextBlock(txtDryingRunExtraTime, s);

			// Drying Stop Ex. Time
			string sfm4 = "{0:D2}{1} {2:D2}{3} {4:D2}{5}";
			s = string.Format(sfm4,
			                  CalAddress.mGetConverterAddrToUInt16(data, 234),
							  Res2Str("hours"),
			                  CalAddress.mGetConverterAddrToUInt16(data, 235),
							  Res2Str("minute"),
			                  CalAddress.mGetConverterAddrToUInt16(data, 236),
							  Res2Str("sec"));
			UpdateTextBlock(txtDryingStopExtraTime, s);

			// 송풍팬 출력현황
			tmp[0] = data[88];
			tmp[1] = data[87];
			// Fan output ratio is unsigned ×0.1, so raw 755 gives 75.5%.
			j = BitConverter.ToUInt16(tmp, 0);
			dbl = j * 0.1;
			s = dbl.ToString() + "%";
			UpdateTextBlock(txtFanRatioOutput, s);

			// Damper 출력현황
			tmp[0] = data[86];
			tmp[1] = data[85];
			j = BitConverter.ToUInt16(tmp, 0);
			dbl = j * 0.1;
			s = dbl.ToString() + "%";
			UpdateTextBlock(txtDamperRadioOutput, s);

			// 현재 Dry 스텝
			s = string.Format("{0}{1}", data[414] + 1, Res2Str("step"));
			UpdateTextBlock(txtCurrentDryingStep, s);

			//---------------------------------------------
			// 알람 시 운전 => 24 word(448)
			//---------------------------------------------
			int nPos = CalAddress.mGetConverterAddressPos(449);
			UpdateTextBlock(txtAlarmrecoveryfan, ((data[nPos + 1] & 0x01) > 0) ? Res2Str("auto") : Res2Str("manual"));
			UpdateTextBlock(txtAlarmrecoverycomp, ((data[nPos + 1] & 0x02) > 0) ? Res2Str("auto") : Res2Str("manual"));
			UpdateTextBlock(txtAlarmrecoverylp, ((data[nPos + 1] & 0x04) > 0) ? Res2Str("auto") : Res2Str("manual"));
			UpdateTextBlock(txtAlarmrecoveryhp, ((data[nPos + 1] & 0x08) > 0) ? Res2Str("auto") : Res2Str("manual"));
			UpdateTextBlock(txtAlarmrecoveryint, ((data[nPos + 1] & 0x010) > 0) ? Res2Str("auto") : Res2Str("manual"));
			UpdateTextBlock(txtAlarmrecoveryop, ((data[nPos + 1] & 0x20) > 0) ? Res2Str("auto") : Res2Str("manual"));
			UpdateTextBlock(txtAlarmrecoveryeocr, ((data[nPos + 1] & 0x40) > 0) ? Res2Str("auto") : Res2Str("manual"));
			UpdateTextBlock(txtAlarmrecoveryheater, ((data[nPos + 1] & 0x80) > 0) ? Res2Str("auto") : Res2Str("manual"));

			// 실시간 그래프 처리
			UpdateRealtimeGraph(temper, humidity);
		}

		/// <summary>
		/// Signature used to queue UpdateRealtimeGraphCall through BeginInvoke with the two
		/// readings.
		/// </summary>
		private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
		private void UpdateRealtimeGraph(double value1, double value2)
		{
			// Always queued to the plotter's dispatcher, even on the UI thread, so the point is
			// added after UpdateUI returns.
			realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
		}
		private void UpdateRealtimeGraphCall(double value1, double value2)
		{
			// One timestamp is taken before trimming and used for both series, so each new pair of
			// points shares the same X value.
			DateTime now = DateTime.Now;
			try
			{
				RealtimeGraphItem item;
				while (rtgraph_col1.Count > 0)
				{
					item = rtgraph_col1[0];
					// Removes the oldest points while they are more than RealtimeGraphWidth
					// minutes old; with a width of 10, anything older than 600 seconds goes. The
					// loop stops at the first point still inside the window, relying on
					// oldest-first order.
					if ((DateTime.Now - item.Date).TotalSeconds <= (XProtocolManager.Instance().RealtimeGraphWidth * 60))
						break;

					rtgraph_col1.RemoveAt(0);
				}
				while (rtgraph_col2.Count > 0)
				{
					item = rtgraph_col2[0];
					if ((DateTime.Now - item.Date).TotalSeconds <= (XProtocolManager.Instance().RealtimeGraphWidth * 60))
						break;

					rtgraph_col2.RemoveAt(0);
				}

				// Only col1's newest date is compared. If now is not later than that date (for
				// example, after the system clock moved back), both series skip this sample, which
				// keeps dates strictly increasing.
				if (rtgraph_col1.Count > 0)
				{
					item = rtgraph_col1[rtgraph_col1.Count - 1];
					if (now <= item.Date) // 과거값은 스킵
						return;
				}

				rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
				rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
			}
			catch (Exception fex)
			{
				// Any exception from the trims or adds is logged with its stack trace, and the
				// sample is dropped.
				Util.Logging.PrintLog("DV_ColdAirDryerDDC470V522::UpdateRealtimeGraphCall() : " + fex.Message + "\n" + fex.StackTrace);
			}
		}

		/// <summary>
		/// PV 화면을 초기화 한다
		/// </summary>
		public override void InitializeUI()
		{
			//=================================================================
			// DO Bit[7:0] => 93, 94, 96 address
			//=================================================================
			// Air Blow Warn
			SetLEDForSystem(0, 0x00, imgWarnAirBlow);
			// Compressor 1 Warn
			SetLEDForSystem(0, 0x00, imgWarnComp1);
			// Compressor 2 Warn
			SetLEDForSystem(0, 0x00, imgWarnComp2);
			// EOCR 1 Warn
			SetLEDForSystem(0, 0x00, imgWarnEOCR1);
			// EOCR 2 Warn
			SetLEDForSystem(0, 0x00, imgWarnEOCR2);
			// Heater Warn
			SetLEDForSystem(0, 0x00, imgWarnHeater);
			// High Humidity Warn
			SetLEDForSystem(0, 0x00, imgWarnHighHumid);
			// High Temperature Warn
			SetLEDForSystem(0, 0x00, imgWarnHighTemper);
			// HP 1 Warn
			SetLEDForSystem(0, 0x00, imgWarnHP1);
			// HP 2 Warn
			SetLEDForSystem(0, 0x00, imgWarnHP2);
			// Humidity Sensor Warn
			SetLEDForSystem(0, 0x00, imgWarnHumidSensor);
			// INT 1 Warn
			SetLEDForSystem(0, 0x00, imgWarnINT1);
			// INT 2 Warn
			SetLEDForSystem(0, 0x00, imgWarnINT2);
			// Temperature Sensor Warn
			SetLEDForSystem(0, 0x00, imgWarnTemperSensor);
			// Low Humidity Warn
			SetLEDForSystem(0, 0x00, imgWarnLowHumid);
			// Low Temperature Warn
			SetLEDForSystem(0, 0x00, imgWarnLowTemper);
			// LP 1 Warn
			SetLEDForSystem(0, 0x00, imgWarnLP1);
			// LP 1 In Security Warn
			SetLEDForSystem(0, 0x00, imgWarnLP1InSecurity);
			// LP 2 Warn
			SetLEDForSystem(0, 0x00, imgWarnLP2);
			// LP 2 In Security Warn
			SetLEDForSystem(0, 0x00, imgWarnLP2InSecurity);
			// OP 1 Warn
			SetLEDForSystem(0, 0x00, imgWarnOP1);
			// OP 2 Warn
			SetLEDForSystem(0, 0x00, imgWarnOP2);
			//=================================================================
			// DO Bit[7:0] => 18, 20, 22 address
			//=================================================================
			// Air Blow Output
			SetLEDForSystem(0, 0x00, imgOutputAirBlow);
			// Compressor 1 Output
			SetLEDForSystem(0, 0x00, imgOutputComp1);
			// Compressor 2 Output
			SetLEDForSystem(0, 0x00, imgOutputComp2);
			// Cooling SV Output
			SetLEDForSystem(0, 0x00, imgOutputCoolingSV);
			// Defrost Output
			SetLEDForSystem(0, 0x00, imgOutputDefrost);
			// Defrost Heater Output
			SetLEDForSystem(0, 0x00, imgOutputDefrostHeater);
			// Dry 1 Step Output
			SetLEDForSystem(0, 0x00, imgOutputDry1Step);
			// Dry 2 Step Output
			SetLEDForSystem(0, 0x00, imgOutputDry2Step);
			// Dry 3 Step Output
			SetLEDForSystem(0, 0x00, imgOutputDry3Step);
			// Dry 4 Step Output
			SetLEDForSystem(0, 0x00, imgOutputDry4Step);
			// Dry 5 Step Output
			SetLEDForSystem(0, 0x00, imgOutputDry5Step);
			// Dry 6 Step Output
			SetLEDForSystem(0, 0x00, imgOutputDry6Step);
			// Venti Output
			SetLEDForSystem(0, 0x00, imgOutputVenti);
			// Heading SV Output
			SetLEDForSystem(0, 0x00, imgOutputHeatingSV);
			// Humid Output
			SetLEDForSystem(0, 0x00, imgOutputHumid);
			// Sub Fan Output
			SetLEDForSystem(0, 0x00, imgOutputSubFan);
			// Sub Heater Output
			SetLEDForSystem(0, 0x00, imgOutputSubHeater);
			// SV1 Output
			SetLEDForSystem(0, 0x00, imgOutputSV1);
			// SV2 Output
			SetLEDForSystem(0, 0x00, imgOutputSV2);

			// 제상추가 시간 (44 word 후미2Byte)
			UpdateTextBlock(txtDefrostingExtraTime, "");
			// 제상주기 추가시간 (44 word 전미2Byte)
			UpdateTextBlock(txtDefrostCycleExtraTime, "");

			// Drying Run Ex. Time
			UpdateTextBlock(txtDryingRunExtraTime, "");

			// Drying Stop Ex. Time
			UpdateTextBlock(txtDryingStopExtraTime, "");

			// 송풍팬 출력현황
			UpdateTextBlock(txtFanRatioOutput, "");

			// Damper 출력현황
			UpdateTextBlock(txtDamperRadioOutput, "");

			// 현재 Dry 스텝
			UpdateTextBlock(txtCurrentDryingStep, "");

			// 온도
			UpdateTextBlock(curTemper, "");
			// 습도
			UpdateTextBlock(curHumid, "");


			// 송풍팬경보
			UpdateTextBlock(txtSetupWarnAirBlow, "");
			// DA 송풍지연
			UpdateTextBlock(txtSetupAirblowDelay, "");
			// 송풍모드
			UpdateTextBlock(txtSetupAirBlowType, "");
			// 알람 시 운전
			UpdateTextBlock(txtSetupAlramRun, "");
			// AO1
			UpdateTextBlock(txtSetupAO1, "");
			// AO2
			UpdateTextBlock(txtSetupAO2, "");
			// AO3
			UpdateTextBlock(txtSetupAO3, "");
			// AO4
			UpdateTextBlock(txtSetupAO4, "");
			// AO1 보정
			UpdateTextBlock(txtSetupCalAO1, "");
			// AO2 보정 
			UpdateTextBlock(txtSetupCalAO2, "");
			// AO3 보정
			UpdateTextBlock(txtSetupCalAO3, "");
			// AO4 보정 
			UpdateTextBlock(txtSetupCalAO4, "");
			// 습도센서 Calibration
			UpdateTextBlock(txtSetupCalHumidSensor, "");
			// 온도센서 Calibration
			UpdateTextBlock(txtSetupCalTemperSensor, "");
			// 냉방/난방 전환시간
			UpdateTextBlock(txtSetupChangeTime, "");
			// 압축기 지연  
			UpdateTextBlock(txtSetupCompDelay, "");
			// 압축기 Step 운전
			UpdateTextBlock(txtSetupCompStep, "");
			// 제상시운전
			UpdateTextBlock(txtSetupCoolingDefrostRun, "");
			// 냉각지연
			UpdateTextBlock(txtSetupCoolingDelay, "");
			// 냉각편차
			UpdateTextBlock(txtSetupCoolingTolerance, "");
			// DA 냉각지연
			UpdateTextBlock(txtSetupDACoolingDelay, "");
			// Damper 석출 편차
			UpdateTextBlock(txtSetupDamperDev, "");
			// Damper 석출 제어
			UpdateTextBlock(txtSetupDamperHumid, "");
			// 제상운전주기 
			UpdateTextBlock(txtSetupDefrostCycle, "");
			// 제상 운전방식 
			UpdateTextBlock(txtSetupDefrostOutType, "");
			// 제상운전 
			UpdateTextBlock(txtSetupDefrostRun, "");
			// 제상 운전시간 
			UpdateTextBlock(txtSetupDefrostRunTime, "");
			// 냉각 제습편차
			UpdateTextBlock(txtSetupCoolingDevHumid, "");
			// 습도 Device
			UpdateTextBlock(txtSetupDevDefrost, "");
			// 운전 모드
			UpdateTextBlock(txtSetupDriveMode, "");
			// 연속운전/자동운전
			UpdateTextBlock(txtSetupDryRun, "");
			// Dry Step 운전
			UpdateTextBlock(txtSetupDryStep, "");
			// 히트펌프 정지온도
			UpdateTextBlock(txtSetupHeatingCompStopTemper, "");
			// 히트펌프 복귀 편차
			UpdateTextBlock(txtSetupHeatingCompReturnDev, "");
			// 가열편차
			UpdateTextBlock(txtSetupHeatingTolerance, "");
			// DA 고온경보 
			UpdateTextBlock(txtSetupHighTemperAlram, "");
			// 설정습도
			UpdateTextBlock(txtSetupHumid, "");
			// Power Recovery Mode
			UpdateTextBlock(txtSetupPowerCutRestore, "");
			// 펌프하향 지연
			UpdateTextBlock(txtSetupPumpDown, "");
			// 복귀 STEP
			UpdateTextBlock(txtSetupReturnStep, "");
			// 정지 지연해제
			UpdateTextBlock(txtSetupStopDelay, "");
			// Sub Fan 운전설정
			UpdateTextBlock(txtSetupSubFanRunType, "");
			// Sub Fan 온도
			UpdateTextBlock(txtSetupSubFanTemper, "");
			// Sub Fan 온도편차
			UpdateTextBlock(txtSetupSubFanTemperDev, "");
			// Sub 히터 운전편차
			UpdateTextBlock(txtSetupSubHeaterRunDev, "");
			// Sub 히터 정지편차
			UpdateTextBlock(txtSetupSubHeaterStopDev, "");
			// 설정온도
			UpdateTextBlock(txtSetupTemper, "");
			// Max패턴 하한온도 
			UpdateTextBlock(txtSetupTemperLowerLimit, "");
			// Max패턴 상한온도 
			UpdateTextBlock(txtSetupTemperUpperLimit, "");
			// 온도 Device
			UpdateTextBlock(txtSetupUnTemperDev, "");
			// 밸브정지 대기시간
			UpdateTextBlock(txtSetupValveStopWait, "");
			// 압축기 과부하 
			UpdateTextBlock(txtSetupWarnComp, "");
			// EOCR
			UpdateTextBlock(txtSetupWarnEOCR, "");
			// 히터 Overload
			UpdateTextBlock(txtSetupWarnHeater, "");
			// 고습경보
			UpdateTextBlock(txtSetupWarnHighHumid, "");
			// 고온경보 
			UpdateTextBlock(txtSetupWarnHighTemper, "");
			// 고압 
			UpdateTextBlock(txtSetupWarnHP, "");
			// 인버터 과부하
			UpdateTextBlock(txtSetupWarnInt, "");
			// 저습경보
			UpdateTextBlock(txtSetupWarnLowHumid, "");
			// 저온경보
			UpdateTextBlock(txtSetupWarnLowTemper, "");
			// 저압 
			UpdateTextBlock(txtSetupWarnLP, "");
			// 고압SW 불안정 경보
			UpdateTextBlock(txtSetupWarnLPInSecurity, "");
			// 유압 트립 알람
			UpdateTextBlock(txtSetupWarnOP, "");
			// Remote
			UpdateTextBlock(txtSetupWarnRemote, "");
			// PLC Watch
			UpdateTextBlock(txtSetupWatch, "");

			// AO1 Real Value
			UpdateTextBlock(txtAO1, "");
			// AO2 Real Value
			UpdateTextBlock(txtAO2, "");
			// AO3 Real Value
			UpdateTextBlock(txtAO3, "");
			// AO4 Real Value
			UpdateTextBlock(txtAO4, "");

			// 냉각/Heating output
			SetState(bdCooling, false);
			// Blanking mirrors UpdateUI. LEDs, including the warning ones, are reset through
			// SetLEDForSystem with a zero value and zero mask; texts become empty; and both state
			// borders get the off style. The pause panel, timer, AO titles and graph series are
			// left as they are.
			SetState(bdHeating, false);
			// STATE - Remote Control
			ShowControl(txtStateRemoteStop, false);
		}
		//=================================================================
		// Setup
		//=================================================================

		private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			// The range text is for display only; the numeric bounds -20 and 80 are passed
			// separately. Scale 10 matches UpdateUI's ×0.1 decoding of this word.
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "-20.0~80.0℃");
			SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 311, 10, sfm, -20, 80);
		}

		private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "0.1~10.0℃");
			// Passes 0 with the "unused" label, plus whether recent_data[114] (address 314 minus
			// 200) currently holds 0, mirroring UpdateUI's zero-means-unused display. The flag
			// before the 0 is false here, where the delay handlers pass true.
			SetupControllerValue_SingleMatchedValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 314, 10, sfm, 0.1, 10,
				false, 0, Res2Str("unused"), controller.recent_data[114] == 0);
		}

		private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "0.1~10.0℃");
			SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 315, 10, sfm, 0.1, 10,
				false, 0, Res2Str("unused"), controller.recent_data[115] == 0);
		}

		private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "0~99.9%");
			// Humidity setpoint with no unused option: 0–99.9% at scale 10, written to address
			// 313.
			SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 313, 10, sfm, 0, 99.9);
		}

		private void btnSetupCoolingDevHumid_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "0.1~20.0%");
			SetupControllerValue_SingleMatchedValue(Res2Str("humidifi_dev"), txtSetupCoolingDevHumid.Text, "%", 317, 10, sfm, 0.1, 20,
				false, 0, Res2Str("unused"), controller.recent_data[117] == 0);
		}

		private void btnSetupDevDefrost_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "0.1~20.0%");
			SetupControllerValue_SingleMatchedValue(Res2Str("dehumidifi_dev"), txtSetupDevDefrost.Text, "%", 319, 10, sfm, 0.1, 20,
				false, 0, Res2Str("unused"), controller.recent_data[119] == 0);
		}

		private void btnSetupCoolingDefrostRun_Click(object sender, RoutedEventArgs e)
		{
			// List editor: each key is the raw value written to address 376, and each label is its
			// display text. recent_data[176] supplies the current selection.
			ListValueItems data = new ListValueItems();
			data.Add(0, Res2Str("unused"));
			data.Add(1, Res2Str("used"));
			SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[176], (ushort)376, true, data);
		}

		private void btnSetupDryRun_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems data = new ListValueItems();
			data.Add(0, Res2Str("step_run"));
			data.Add(1, Res2Str("repeat_run"));
			data.Add(2, Res2Str("dry_refrigeration"));
			data.Add(3, Res2Str("dry_start"));
			// Uses the overload that takes the sender instead of a title. The four keys match the
			// labels UpdateUI shows from byte 120.
			SetupControllerListValue(sender, controller.recent_data[58], (ushort)258, false, data);
		}

		private void btnSetupDryStep_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems data = new ListValueItems();
			// Offers steps 1 through 10, keyed by the step number written to address 259.
			for (int step = 1; step <= 10; step++)
			{
				data.Add(step, string.Format("{0}{1}", step, Res2Str("step")));
			}
			SetupControllerListValue2(sender, controller.recent_data[59], (ushort)259, true, data);
		}

		private void btnSetupStep_Click(object sender, RoutedEventArgs e)
		{
			// Opens the step-drive window modally over the main window and gives it this view's
			// controller.
			SetupWindows.DDC470_ColdAirDryer_V52.SetupWnd_ColdAirDryer_V522_StepDrive stepForm = new SetupWindows.DDC470_ColdAirDryer_V52.SetupWnd_ColdAirDryer_V522_StepDrive();
			stepForm.Owner = System.Windows.Application.Current.MainWindow;
			stepForm.controller = controller;
			stepForm.ShowDialog();
		}

		private void btnSetupPowerCutRestore_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~250", Res2Str("sec"));
			// Whole seconds at scale 1, 1–250, with 0 as the unused value. The current-value check
			// reads recent_data[48], the word UpdateUI shows from bytes 99–100.
			SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutRestore.Text, Res2Str("sec"), 248, 1, sfm, 1, 250,
				true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
		}

		private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 249, 1, sfm, 1, 250,
				true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
		}

		private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 250, 1, sfm, 1, 250,
				true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
		}

		private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 251, 1, sfm, 1, 250,
				true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
		}

		private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 252, 1, sfm, 1, 250,
				true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
		}

		private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems data = new ListValueItems();
			data.Add(0, Res2Str("manual"));
			data.Add(1, Res2Str("auto"));
			SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[53], (ushort)253, true, data);
		}

		private void btnSetupCompStep_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems data = new ListValueItems();
			data.Add(1, Res2Str("comp_step1"));
			data.Add(2, Res2Str("comp_step2"));
			// Keys start at 1 here, matching UpdateUI, which labels only 1 and 2 and shows
			// "unknown" otherwise.
			SetupControllerListValue2(Res2Str("comp_step"), controller.recent_data[54], (ushort)254, true, data);
		}

		private void btnSetupAlramRun_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems data = new ListValueItems();
			data.Add(0, Res2Str("stop_whole_system"));
			data.Add(1, Res2Str("indivisual_stop"));
			// Keys 0 and 1 match UpdateUI's two labels for byte 114; any other value is shown
			// there as "unknown".
			SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[55], (ushort)255, true, data);
		}

		private void btnSetupValveStopWait_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~360", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("valve_delay"), txtSetupValveStopWait.Text, Res2Str("sec"), 327, 1, sfm, 1, 360,
				true, 0, Res2Str("unused"), controller.recent_data[127] == 0);
		}

		private void btnSetupChangeTime_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~60", Res2Str("sec"));
			// Changeover time allows 1–60 seconds rather than 250, with 0 as the unused value.
			SetupControllerValue_SingleMatchedValue(Res2Str("switching_time"), txtSetupChangeTime.Text, Res2Str("sec"), 321, 1, sfm, 1, 60,
				true, 0, Res2Str("unused"), controller.recent_data[121] == 0);
		}

		private void btnSetupUnTemperDev_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "0.1~10.0℃");
			SetupControllerValue_SingleMatchedValue(Res2Str("constant_temp_dev"), txtSetupUnTemperDev.Text, "℃", 320, 10, sfm, 0.1, 10,
				true, 0, Res2Str("unused"), controller.recent_data[120] == 0);
		}

		private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems data = new ListValueItems();
			data.Add(0, Res2Str("unused"));
			data.Add(1, Res2Str("used"));
			SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[175], (ushort)375, true, data);
		}

		private void btnSetupSubHeaterRunDev_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "0.1~20.0℃");
			SetupControllerValue_SingleMatchedValue(Res2Str("sub_heater_start_dev"), txtSetupSubHeaterRunDev.Text, "℃", 322, 10, sfm, 0.1, 20,
				true, 0, Res2Str("unused"), controller.recent_data[122] == 0);
		}

		private void btnSetupSubHeaterStopDev_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "0.1~20.0℃");
			SetupControllerValue_SingleMatchedValue(Res2Str("sub_heater_stop_dev"), txtSetupSubHeaterStopDev.Text, "℃", 323, 10, sfm, 0.1, 20,
				true, 0, Res2Str("unused"), controller.recent_data[123] == 0);
		}
		private void btnSetupHeatingCompStopTemper_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "0.0~80.0℃");
			// Passes -1 rather than 0 as the unused value, the same sentinel UpdateUI checks for
			// bytes 407–408.
			SetupControllerValue_SingleMatchedValue(Res2Str("heating_comp_stop_temper"), txtSetupHeatingCompStopTemper.Text, "℃", 402, 10, sfm, 0.0, 80,
				true, -1, Res2Str("unused"), controller.recent_data[202] == -1);
		}

		private void btnSetupHeatingCompReturnDev_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "0.1~20.0℃");
			// No unused option: this overload takes only the title, current text, unit, address,
			// scale, range text and bounds.
			this.ParameterSetupControllerValue(Res2Str("heating_comp_recovery_dev"), txtSetupHeatingCompReturnDev.Text, "℃", 403, 10, sfm, 0.1, 20);
		}
		private void btnSetupSubFanTemper_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "-20.0~80.0℃");
			this.ParameterSetupControllerValue(Res2Str("sub_fan_set_temper"), txtSetupSubFanTemper.Text, "℃", 324, 10, sfm, -20, 80);
		}

		private void btnSetupSubFanTemperDev_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "0.1~30.0℃");
			SetupControllerValue_SingleMatchedValue(Res2Str("sub_fan_temper_dev"), txtSetupSubFanTemperDev.Text, "℃", 325, 10, sfm, 0.1, 30,
				true, 0, Res2Str("unused"), controller.recent_data[125] == 0);
		}

		private void btnSetupSubFanRunType_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems data = new ListValueItems();
			data.Add(0, Res2Str("upper_limit"));
			data.Add(1, Res2Str("lower_limit"));
			SetupControllerListValue(Res2Str("sub_fan_run_type"), controller.recent_data[126], (ushort)326, true, data);
		}

		private void btnSetupDamperHumid_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "0~100.0%");
			this.ParameterSetupControllerValue(Res2Str("damper_output_set_humi"), txtSetupDamperHumid.Text, "%", 328, 10, sfm, 0, 100);
		}

		private void btnSetupDamperDev_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "0.1~20.0%");
			SetupControllerValue_SingleMatchedValue(Res2Str("damper_output_dev"), txtSetupDamperDev.Text, "%", 329, 10, sfm, 0.1, 20,
				true, 0, Res2Str("unused"), controller.recent_data[129] == 0);
		}

		private void btnSetupReturnStep_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems data = new ListValueItems();
			data.Add(-1, Res2Str("suspend_time"));
			data.Add(0, Res2Str("stop_step"));
			// The upper bound is the configured dry-step count in recent_data[59], so the allowed
			// range follows the address 259 setting. -1 and 0 are offered as named values
			// alongside the numbers, and recent_data[247] is the current value.
			SetupControllerValue_MultiMatchedValue(sender, Res2Str("step"), 447, 1, 
				Range2Str("1~" + controller.recent_data[59], Res2Str("step")), 1, controller.recent_data[59],
				true, data, controller.recent_data[247]);
		}

		private void btnSetupDefrostOutType_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems data = new ListValueItems();
			data.Add(0, Res2Str("natural"));
			data.Add(1, Res2Str("heater"));
			// 0 is natural and 1 is heater, matching UpdateUI's byte 264 test, where any nonzero
			// value shows heater.
			SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[130], 330, true, data);
		}

		private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~24", Res2Str("hours"));
			this.ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 331, 1, sfm, 1, 24);
		}

		private void btnSetupDefrostRunTime_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~60", Res2Str("minute"));
			this.ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostRunTime.Text, Res2Str("minute"), 332, 1, sfm, 1, 60);
		}

		private void btnSetupDAAirblowDelay_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay"), txtSetupAirblowDelay.Text, Res2Str("sec"), 333, 1, sfm, 1, 250,
				true, 0, Res2Str("unused"), controller.recent_data[133] == 0);
		}

		private void btnSetupDACoolingDelay_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupDACoolingDelay.Text, Res2Str("sec"), 334, 1, sfm, 1, 250,
				true, 0, Res2Str("unused"), controller.recent_data[134] == 0);
		}
		private void btnSetupDAHighTemperAlram_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~250", Res2Str("minute"));
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemperAlram.Text, Res2Str("minute"), 335, 1, sfm, 1, 250,
				true, 0, Res2Str("unused"), controller.recent_data[135] == 0);
		}


		private void btnSetupWarnAirBlow_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("air_blow_alarm"), txtSetupWarnAirBlow.Text, Res2Str("sec"), 338, 1, sfm, 1, 250,
				true, 0, Res2Str("unused"), controller.recent_data[138] == 0);
		}

		private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~250", Res2Str("sec"));
			// Passes two addresses, 339 and 346, for one setting. The unused test reads
			// recent_data[139], the word for the first address.
			SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 339, 346 }, 1, sfm, 1, 250,
				true, 0, Res2Str("unused"), controller.recent_data[139] == 0);
		}

		private void btnSetupWarnLP_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~250", Res2Str("sec"));
			// Same two-address form for LP (340 and 347). The later warning handlers pair 341/348,
			// 343/350, 342/349 and 344/351 the same way.
			SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 340, 347 }, 1, sfm, 1, 250,
				true, 0, Res2Str("unused"), controller.recent_data[140] == 0);
		}

		private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 341, 348 }, 1, sfm, 1, 250,
				true, 0, Res2Str("unused"), controller.recent_data[141] == 0);
		}

		private void btnSetupWarnHeater_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("heater_alarm"), txtSetupWarnHeater.Text, Res2Str("sec"), 345, 1, sfm, 1, 250,
				true, 0, Res2Str("unused"), controller.recent_data[145] == 0);
		}

		private void btnSetupWarnOP_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 343, 350 }, 1, sfm, 1, 250,
				true, 0, Res2Str("unused"), controller.recent_data[143] == 0);
		}

		private void btnSetupWarnInt_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 342, 349 }, 1, sfm, 1, 250,
				true, 0, Res2Str("unused"), controller.recent_data[142] == 0);
		}

		private void btnSetupWarnEOCR_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 344, 351 }, 1, sfm, 1, 250,
				true, 0, Res2Str("unused"), controller.recent_data[144] == 0);
		}

		private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~250", Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("remote_alarm"), txtSetupWarnRemote.Text, Res2Str("sec"), 355, 1, sfm, 1, 250,
				true, 0, Res2Str("unused"), controller.recent_data[155] == 0);
		}

		private void btnSetupWarnLowTemper_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "-20.0~80.0℃");
			// -201 is both the unused value offered and the sentinel UpdateUI checks. The -20..80
			// bounds at scale 10 keep real settings at raw -200..800.
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupWarnLowTemper.Text, "℃", 377, 10, sfm, -20, 80,
				true, -201, Res2Str("unused"), controller.recent_data[177] == -201);
		}

		private void btnSetupWarnHighTemper_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "-20.0~80.0℃");
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupWarnHighTemper.Text, "℃", 378, 10, sfm, -20, 80,
				true, -201, Res2Str("unused"), controller.recent_data[178] == -201);
		}

		private void btnSetupWarnLowHumid_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "0~100.0%");
			// No sentinel for humidity alarms: 0–100% at scale 10, matching UpdateUI's plain ×0.1
			// display.
			this.ParameterSetupControllerValue(Res2Str("low_humi_alarm"), txtSetupWarnLowHumid.Text, "%", 379, 10, sfm, 0, 100);
		}

		private void btnSetupWarnHighHumid_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "0~100.0%");
			this.ParameterSetupControllerValue(Res2Str("high_humi_alarm"), txtSetupWarnHighHumid.Text, "%", 380, 10, sfm, 0, 100);
		}

		private void btnSetupWarnLPInSecurity_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}{2}", Res2Str("range"), "1~20", Res2Str("count_per_hour"));
			SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable"), txtSetupWarnLPInSecurity.Text, Res2Str("count_per_hour"), 381, 1, sfm, 1, 20,
				true, 0, Res2Str("unused"), controller.recent_data[181] == 0);
		}

		private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems data = new ListValueItems();
			data.Add(0, Res2Str("air_blow"));
			data.Add(1, Res2Str("damper"));
			data.Add(2, Res2Str("temper"));
			data.Add(3, Res2Str("humi"));
			data.Add(4, Res2Str("cooling"));
			data.Add(5, Res2Str("heating"));
			// Title "AO1" is a literal rather than a resource. The six keys match UpdateUI's AO
			// type labels read from bytes 325–326.
			SetupControllerListValue("AO1", controller.recent_data[161], (ushort)361, true, data);
		}

		private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems data = new ListValueItems();
			data.Add(0, Res2Str("air_blow"));
			data.Add(1, Res2Str("damper"));
			data.Add(2, Res2Str("temper"));
			data.Add(3, Res2Str("humi"));
			data.Add(4, Res2Str("cooling"));
			data.Add(5, Res2Str("heating"));
			SetupControllerListValue("AO2", controller.recent_data[162], (ushort)362, true, data);
		}

		private void btnSetuAO3_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems data = new ListValueItems();
			data.Add(0, Res2Str("air_blow"));
			data.Add(1, Res2Str("damper"));
			data.Add(2, Res2Str("temper"));
			data.Add(3, Res2Str("humi"));
			data.Add(4, Res2Str("cooling"));
			data.Add(5, Res2Str("heating"));
			SetupControllerListValue("AO3", controller.recent_data[163], (ushort)363, true, data);
		}

		private void btnSetupAO4_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems data = new ListValueItems();
			data.Add(0, Res2Str("air_blow"));
			data.Add(1, Res2Str("damper"));
			data.Add(2, Res2Str("temper"));
			data.Add(3, Res2Str("humi"));
			data.Add(4, Res2Str("cooling"));
			data.Add(5, Res2Str("heating"));
			SetupControllerListValue("AO4", controller.recent_data[164], (ushort)364, true, data);
		}

		private void btnSetupCalAO1_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "-50~50%");
			// Whole-percent correction at scale 1, -50 to 50, matching the unscaled signed display
			// in UpdateUI.
			this.ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupCalAO1.Text, "%", 365, 1, sfm, -50, 50);
		}

		private void btnSetupCalAO2_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "-50~50%");
			this.ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupCalAO2.Text, "%", 366, 1, sfm, -50, 50);
		}

		private void btnSetupCalAO3_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "-50~50%");
			this.ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupCalAO3.Text, "%", 367, 1, sfm, -50, 50);
		}

		private void btnSetupCalAO4_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "-50~50%");
			this.ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupCalAO4.Text, "%", 368, 1, sfm, -50, 50);
		}

		private void btnSetupTemperUpperLimit_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "-50.0~100.0℃");
			this.ParameterSetupControllerValue(Res2Str("temper_max"), txtSetupTemperUpperLimit.Text, "℃", 372, 10, sfm, -50, 100);
		}

		private void btnSetupTemperLowerLimit_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "-50.0~100.0℃");
			this.ParameterSetupControllerValue(Res2Str("temper_min"), txtSetupTemperLowerLimit.Text, "℃", 371, 10, sfm, -50, 100);
		}

		private void btnSetupCalTemperSensor_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "-9.9~9.9℃");
			// Bounds ±9.9 at scale 10, that is raw -99..99.
			this.ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupCalTemperSensor.Text, "℃", 359, 10, sfm, -9.9, 9.9);
		}

		private void btnSetupCalHumidSensor_Click(object sender, RoutedEventArgs e)
		{
			string sfm = string.Format("{0} : {1}", Res2Str("range"), "-20.0~20.0%");
			this.ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupCalHumidSensor.Text, "%", 360, 10, sfm, -20, 20);
		}

		private void btn_Setup_DriveMode_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems data = new ListValueItems();
			data.Add(0, Res2Str("dry"));
			data.Add(1, Res2Str("refrigeration"));
			// 0 is dry and 1 is refrigeration. After a change, UpdateUI swaps the visible setup
			// group on the next packet.
			SetupControllerListValue2(Res2Str("op_mode"), controller.recent_data[57], (ushort)257, true, data);
		}

		private void btnAlarmrecoveryfan_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 449;
			ushort recoveryvalue = 0x01;
			ushort nomalvalue = 0x01;
			// Fan recovery is bit 0x01 of address 449. The same mask is passed as both values, and
			// the two labels name the set and clear states that UpdateUI shows.
			SettingBitValue3(sender, addr, recoveryvalue, nomalvalue, Res2Str("auto"), Res2Str("manual"));
		}

		private void btnAlarmrecoverycomp_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 449;
			ushort recoveryvalue = 0x02;
			ushort nomalvalue = 0x02;
			SettingBitValue3(sender, addr, recoveryvalue, nomalvalue, Res2Str("auto"), Res2Str("manual"));
		}

		private void btnAlarmrecoverylp_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 449;
			ushort recoveryvalue = 0x04;
			ushort nomalvalue = 0x04;
			SettingBitValue3(sender, addr, recoveryvalue, nomalvalue, Res2Str("auto"), Res2Str("manual"));
		}

		private void btnAlarmrecoveryhp_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 449;
			ushort recoveryvalue = 0x08;
			ushort nomalvalue = 0x08;
			SettingBitValue3(sender, addr, recoveryvalue, nomalvalue, Res2Str("auto"), Res2Str("manual"));
		}

		private void btnAlarmrecoveryint_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 449;
			ushort recoveryvalue = 0x10;
			ushort nomalvalue = 0x10;
			SettingBitValue3(sender, addr, recoveryvalue, nomalvalue, Res2Str("auto"), Res2Str("manual"));
		}

		private void btnAlarmrecoveryop_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 449;
			ushort recoveryvalue = 0x20;
			ushort nomalvalue = 0x20;
			SettingBitValue3(sender, addr, recoveryvalue, nomalvalue, Res2Str("auto"), Res2Str("manual"));
		}

		private void btnAlarmrecoveryeocr_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 449;
			ushort recoveryvalue = 0x40;
			ushort nomalvalue = 0x40;
			SettingBitValue3(sender, addr, recoveryvalue, nomalvalue, Res2Str("auto"), Res2Str("manual"));
		}

		private void btnAlarmrecoveryheater_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 449;
			ushort recoveryvalue = 0x80;
			ushort nomalvalue = 0x80;
			SettingBitValue3(sender, addr, recoveryvalue, nomalvalue, Res2Str("auto"), Res2Str("manual"));
		}

		private void btnSetupWatch_Click(object sender, RoutedEventArgs e)
		{
			ChangeClock();
		}

		private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Without a controller, an error box is shown instead of writing the power value at
			// address 244 from recent_data[44].
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
			}
			else
				this.SetupChangePowerValue((ushort)244, (ushort)controller.recent_data[44], 1);
		}

		private bool ChangeClock()
		{
			bool isChanged = false;
			// 현재 설정된 시간을 TextBox에 입력
			if (this.controller != null)
			{
				// Reads clock words 0–5 of recent_data (hour, minute, second, day, month,
				// two-digit year) to prefill the dialog.
				int year = controller.recent_data[5] + 2000;
				int month = controller.recent_data[4];
				int day = controller.recent_data[3];
				int hour = controller.recent_data[0];
				int minute = controller.recent_data[1];
				int second = controller.recent_data[2];

				SetupWindows.SetupWnd_DateTime dateForm = new SetupWindows.SetupWnd_DateTime();
				dateForm.Owner = System.Windows.Application.Current.MainWindow;
				dateForm.txtYear.Text = year.ToString();
				// Combo indexes are zero-based for month and day (month 5 becomes index 4) but
				// used directly for hour, minute and second.
				dateForm.cmbMonth.SelectedIndex = month - 1;
				dateForm.cmbDay.SelectedIndex = day - 1;
				dateForm.cmbHour.SelectedIndex = hour;
				dateForm.cmbMinute.SelectedIndex = minute;
				dateForm.cmbSecond.SelectedIndex = second;

				try
				{
					// ShowDialog returns bool?, and the cast sits inside the try. A null result,
					// like a non-numeric year in Convert.ToInt32, lands in the catch and is
					// reported.
					if ((bool)dateForm.ShowDialog())
					{
						year = Convert.ToInt32(dateForm.txtYear.Text);
						month = dateForm.cmbMonth.SelectedIndex + 1;
						day = dateForm.cmbDay.SelectedIndex + 1;
						hour = dateForm.cmbHour.SelectedIndex;
						minute = dateForm.cmbMinute.SelectedIndex;
						second = dateForm.cmbSecond.SelectedIndex;

						string sfm = string.Format(Res2Str("current_time_set_message"),
											year, month, day, hour, minute, second);
						// Writes year, month and day, then hour, minute and second, each as its
						// own call. Only the last call carries the confirmation text built above.
						this.SetValueForController((ushort)205, (double)(year - 2000)); // 현재년도
						this.SetValueForController((ushort)204, (double)month); // 월
						this.SetValueForController((ushort)203, (double)day); // 일
						this.SetValueForController((ushort)200, (double)hour); // 시간
						this.SetValueForController((ushort)201, (double)minute); // 분
						this.SetValueForController((ushort)202, (double)second, sfm); // 초

						MessageBox.Show(Res2Str("applied"), Res2Str("confirm"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
						isChanged = true;
					}
				}
				catch (Exception e)
				{
					// Failures are logged with their stack trace, shown in a message box, and
					// reported as false.
					Util.Logging.PrintLog("DV_ColdAirDryerDDC470V522::ChangeClock() : " + e.Message + "\n" + e.StackTrace);
					MessageBox.Show(e.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
					isChanged = false;
				}
			}
			// True only when the dialog was accepted and every write call returned without
			// throwing.
			return isChanged;
		}
	}
}
