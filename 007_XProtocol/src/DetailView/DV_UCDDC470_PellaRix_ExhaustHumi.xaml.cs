/*
 * Shows one controller's live readings and settings and lets the user change them. Init takes the
 * view model from the XAML resources, adds four time-series lines to the plotter and fills the
 * model's command slots with handlers. Each handler opens a setup dialog for one controller
 * register, giving it a unit, a scale, a range and, where needed, the current value taken from
 * controller.recent_data. Each periodic read goes to UpdateUI, which passes the bytes to the model
 * and then queues UpdateChart on the UI thread. UpdateChart drops expired points and appends the
 * model's present values. A one-second timer makes the remote-stop label blink while the model
 * reports a remote stop.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows.Threading;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;


namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_UCDDC470_PellaRix_ExhaustHumi.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_UCDDC470_PellaRix_ExhaustHumi : BaseDetailView
	{
		/// <summary>
		/// Line colours for the four series, in the same order as rtgraph_col1..4 in Init: index 0
		/// goes with col1, and so on.
		/// </summary>
		private Color[] rt_colors = null;
		/// <summary>
		/// Each collection backs one plotter line through CreateRealtimeGraphDataSource. Points are
		/// removed from the front and appended at the end, so each collection stays ordered by
		/// Date, oldest first. The fields must keep the same instances, because a new collection
		/// would not be attached to any line.
		/// </summary>
		private ObservableCollection<RealtimeGraphItem> rtgraph_col1;		// Temperature
		private ObservableCollection<RealtimeGraphItem> rtgraph_col2;		// Humidity
		private ObservableCollection<RealtimeGraphItem> rtgraph_col3;		// OA Temperature
		private ObservableCollection<RealtimeGraphItem> rtgraph_col4;		// OA Humidity

		/// <summary>
		/// Ticks once a second and toggles txtRemoteStop. Created and started in Init, then started
		/// and stopped with the Loaded and Unloaded events.
		/// </summary>
		private DispatcherTimer flickerTimer = null;

		/// <summary>
		/// The same instance that the XAML resources hold under the key "model", so values set on
		/// it reach the bindings and the command slots.
		/// </summary>
		private DV_UCDDC470_PellaRix_ExhaustHumiModel model;

		/// <summary>
		/// 생성자
		/// </summary>
		public DV_UCDDC470_PellaRix_ExhaustHumi()
		{
			// Runs only InitializeComponent and never calls Init, so the controller, the model,
			// the chart series and the commands stay unset with this constructor.
			InitializeComponent();
		}
		public DV_UCDDC470_PellaRix_ExhaustHumi(Controller ctrl)
		{
			InitializeComponent();
			// The controller must be set before Init, because Init reads controller.Name and every
			// setting handler later reads controller.recent_data.
			this.controller = ctrl;
			Init();
		}

		/// <summary>
		/// 생성자에서 호출된 초기화 코드
		/// </summary>
		private void Init()
		{
			// The as-cast gives null if the resource is missing or has another type, and the first
			// use of this.model below would then throw.
			this.model = this.Resources["model"] as DV_UCDDC470_PellaRix_ExhaustHumiModel;
			if (controller != null)
				this.model.ControllerName = controller.Name;

			// Four colours, one per series, in the same order as the CreateLineChart calls below.
			rt_colors = new Color[4];
			rt_colors[0] = Color.FromRgb(0xff, 0x00, 0x00);
			rt_colors[1] = Color.FromRgb(0x00, 0xff, 0x36);
			rt_colors[2] = Color.FromRgb(0xff, 0x03, 0xc7);
			rt_colors[3] = Color.FromRgb(0x03, 0x0f, 0xff);
			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
			// Each call builds a data source over its collection and adds one line with its
			// localized legend name. The order of these calls decides which colour each series
			// gets.
			CreateLineChart(rtgraph_col1, rt_colors[0], Res2Str("temper"));
			CreateLineChart(rtgraph_col2, rt_colors[1], Res2Str("humi"));
			CreateLineChart(rtgraph_col3, rt_colors[2], Res2Str("oa_temper"));
			CreateLineChart(rtgraph_col4, rt_colors[3], Res2Str("oa_humi"));


			// The first argument is the slot index within one of the model's command groups. Every
			// handler is paired with the same CanExecutedCommand predicate and receives the
			// command parameter, which the handlers cast to Button. If an index here is changed,
			// the handler moves to a different slot in the model.
			this.model.SetCommand_Run(0, new Action<object>(Run), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Run(1, new Action<object>(Defrost), new Predicate<object>(CanExecutedCommand));

			// Main set points and their deviations.
			this.model.SetCommand_Setting(0, new Action<object>(Setting_Temp), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting(1, new Action<object>(Setting_CoolingDev), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting(2, new Action<object>(Setting_HeatingDev), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting(3, new Action<object>(Setting_Humi), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting(4, new Action<object>(Setting_HumiDev), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting(5, new Action<object>(Setting_DehumiDev), new Predicate<object>(CanExecutedCommand));

			// Settings for the EH group.
			this.model.SetCommand_SettingEH(0, new Action<object>(SettingEH_Use), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_SettingEH(1, new Action<object>(SettingEH_OpDev), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_SettingEH(2, new Action<object>(SettingEH_HeatingDev), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_SettingEH(3, new Action<object>(SettingEH_StopTempDev), new Predicate<object>(CanExecutedCommand));

			// Delay parameters, each settable from 1 to 250 seconds or set to an "unused" value.
			this.model.SetCommand_Setting_Param(0, new Action<object>(Param_OutageRecovery), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Param(1, new Action<object>(Param_StopDelay), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Param(2, new Action<object>(Param_CoolingDelay), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Param(3, new Action<object>(Param_HeatinDelay), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Param(4, new Action<object>(Param_HumiDelay), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Param(5, new Action<object>(Param_CompDelay), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Param(6, new Action<object>(Param_PumpDown), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Param(7, new Action<object>(Param_HumiOnCooling), new Predicate<object>(CanExecutedCommand));

			// Output-step choices. Each is a list of stored values with localized labels.
			this.model.SetCommand_Setting_OS(0, new Action<object>(OS_CoolingStep), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_OS(1, new Action<object>(OS_HeatingStep), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_OS(2, new Action<object>(OS_HumiStep), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_OS(3, new Action<object>(OS_DehumiStep), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_OS(4, new Action<object>(OS_HeatingSwitching), new Predicate<object>(CanExecutedCommand));

			// Defrost settings: choice lists, plus values in minutes, hours and seconds.
			this.model.SetCommand_Setting_Defrost(0, new Action<object>(SettingDefrost_OpType), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Defrost(1, new Action<object>(SettingDefrost_Runtime), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Defrost(2, new Action<object>(SettingDefrost_RunCondition), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Defrost(3, new Action<object>(SettingDefrost_RunCycle), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Defrost(4, new Action<object>(SettingDefrost_AirblowDelayAfterStop), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Defrost(5, new Action<object>(SettingDefrost_CoolingDelayAfterStop), new Predicate<object>(CanExecutedCommand));

			// Input delays of 1 to 600 seconds. These fourteen handlers use consecutive addresses
			// from 0x11E to 0x12A, and then 0x12F.
			this.model.SetCommand_Setting_DIDelay(0, new Action<object>(DIDelay_Airblow), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_DIDelay(1, new Action<object>(DIDelay_Comp), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_DIDelay(2, new Action<object>(DIDelay_LP), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_DIDelay(3, new Action<object>(DIDelay_HP), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_DIDelay(4, new Action<object>(DIDelay_OP), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_DIDelay(5, new Action<object>(DIDelay_INT), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_DIDelay(6, new Action<object>(DIDelay_Supercooling), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_DIDelay(7, new Action<object>(DIDelay_Heater), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_DIDelay(8, new Action<object>(DIDelay_Door), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_DIDelay(9, new Action<object>(DIDelay_DefrostHeater), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_DIDelay(10, new Action<object>(DIDelay_EH), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_DIDelay(11, new Action<object>(DIDelay_EHHeater), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_DIDelay(12, new Action<object>(DIDelay_RP), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_DIDelay(13, new Action<object>(DIDelay_RemoteStop), new Predicate<object>(CanExecutedCommand));

			// Alarm thresholds. The two temperature alarms use a different "unused" marker from
			// the others.
			this.model.SetCommand_Setting_Alarm(0, new Action<object>(AlarmSetting_LowTemp), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Alarm(1, new Action<object>(AlarmSetting_HighTemp), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Alarm(2, new Action<object>(AlarmSetting_LowHumi), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Alarm(3, new Action<object>(AlarmSetting_HighHumi), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Alarm(4, new Action<object>(AlarmSetting_LPUnstable), new Predicate<object>(CanExecutedCommand));

			// Four analog outputs, each with six settings: function, calibration, direction,
			// acceleration time, lower limit and upper limit. Slots 0–23 are grouped by setting,
			// with the four outputs in order within each group.
			this.model.SetCommand_Setting_Analog(0, new Action<object>(SettingAO_1), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(1, new Action<object>(SettingAO_2), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(2, new Action<object>(SettingAO_3), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(3, new Action<object>(SettingAO_4), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(4, new Action<object>(SettingAO_1Cal), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(5, new Action<object>(SettingAO_2Cal), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(6, new Action<object>(SettingAO_3Cal), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(7, new Action<object>(SettingAO_4Cal), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(8, new Action<object>(SettingAO_1Direction), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(9, new Action<object>(SettingAO_2Direction), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(10, new Action<object>(SettingAO_3Direction), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(11, new Action<object>(SettingAO_4Direction), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(12, new Action<object>(SettingAO_1Acc), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(13, new Action<object>(SettingAO_2Acc), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(14, new Action<object>(SettingAO_3Acc), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(15, new Action<object>(SettingAO_4Acc), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(16, new Action<object>(SettingAO_1LowerLimit), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(17, new Action<object>(SettingAO_2LowerLimit), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(18, new Action<object>(SettingAO_3LowerLimit), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(19, new Action<object>(SettingAO_4LowerLimit), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(20, new Action<object>(SettingAO_1UpperLimit), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(21, new Action<object>(SettingAO_2UpperLimit), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(22, new Action<object>(SettingAO_3UpperLimit), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Analog(23, new Action<object>(SettingAO_4UpperLimit), new Predicate<object>(CanExecutedCommand));

			// Sensor settings: whether the OA sensor is used, and the calibration offsets for each
			// sensor.
			this.model.SetCommand_Setting_Sensor(0, new Action<object>(Sensor_UseOA), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Sensor(1, new Action<object>(Sensor_ControlTempCal), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Sensor(2, new Action<object>(Sensor_ControlHumiCal), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Sensor(3, new Action<object>(Sensor_OATempCal), new Predicate<object>(CanExecutedCommand));
			this.model.SetCommand_Setting_Sensor(4, new Action<object>(Sensor_OAHumiCal), new Predicate<object>(CanExecutedCommand));

			// The timer runs while the view is loaded, independent of data updates. The flashing
			// therefore continues even between reads.
			flickerTimer = new DispatcherTimer();
			flickerTimer.Tick += new EventHandler(flickerTimer_Tick);
			// One tick per second, so while remote stop is active the label spends one second
			// shown and one second hidden, a two-second cycle.
			flickerTimer.Interval = new TimeSpan(0, 0, 1);
			flickerTimer.Start();
			// Starting again on Loaded restores the blinking after a reload. Stopping on Unloaded
			// ends the ticks while the view is out of the visual tree.
			this.Loaded += (s, e) => flickerTimer.Start();
			this.Unloaded += (s, e) => flickerTimer.Stop();
		}

		/// <summary>
		/// While model.System_RemoteStop is true, each tick flips the label between Visible and
		/// Hidden. When the flag is false the label is forced to Hidden, so it cannot stay shown
		/// after a remote stop ends. Hidden keeps the label's layout space, so the surrounding
		/// layout does not shift as it blinks.
		/// </summary>
		private void flickerTimer_Tick(object sender, EventArgs e)
		{
			if(this.model.System_RemoteStop)
			{
				if (txtRemoteStop.Visibility == Visibility.Visible)
					txtRemoteStop.Visibility = Visibility.Hidden;
				else
					txtRemoteStop.Visibility = Visibility.Visible;
			}
			else
			{
				txtRemoteStop.Visibility = Visibility.Hidden;
			}
		}

		/// <summary>
		/// Toggles the box itself and marks the event handled, so the CheckBox's own mouse-down
		/// handling does not run. An indeterminate box stays indeterminate, because negating a null
		/// bool? gives null. If the sender is not a CheckBox, cb is null and the next line throws.
		/// </summary>
		private void CheckBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			CheckBox cb = sender as CheckBox;
			cb.IsChecked = !(sender as CheckBox).IsChecked;
			e.Handled = true;
		}

		private void Run(object obj)
		{
			// Passes register 0xFC and the last value read at index 0x34 to the base power helper.
			// The cast to ushort maps a negative stored value to its 16-bit pattern, so -1 becomes
			// 65535.
			SetupChangePowerValue((ushort)0xFC, (ushort)controller.recent_data[0x34], 0x0002, 0x0001);
		}

		private void Defrost(object obj)
		{
			// Uses the same register 0xFC and the same source word as Run, but different bit
			// values. Run and Defrost therefore both act on one register word.
			SetupChangeDefrostValue((ushort)0xFC, (ushort)controller.recent_data[0x34], 0x0040, 0x1000);
		}


		/// <summary>
		/// LineChart 생성 메서드.
		/// </summary>
		/// <param name="ds"></param>
		/// <param name="color"></param>
		/// <param name="item_name"></param>
		private void CreateLineChart(ObservableCollection<RealtimeGraphItem> ds, Color color, String item_name)
		{
			// Draws the line with thickness 2 and replaces its legend template with the
			// "LineLegendItemContentTemplate" resource. The legend item must be a ContentControl,
			// or the cast gives null and the assignment throws.
			LineGraph graph = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(ds), color, 2, item_name);
			(graph.Description.LegendItem as ContentControl).ContentTemplate = (this.Resources["LineLegendItemContentTemplate"] as DataTemplate);
		}

		/// <summary>
		/// 주어진 데이터로 그래프 DataSource를 생성한다.
		/// </summary>
		/// <param name="rates">그래프를 생성할 데이터 컬렉션</param>
		/// <returns>생성된 그래프 datasource</returns>
		protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
		{
			// X comes from the item's Date, converted by dateAxis to the double the axis plots; Y
			// is the item's Rate. Passing each item through dateAxis keeps the points in line with
			// that axis's date scale.
			EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
			ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
			ds.SetYMapping(ci => ci.Rate);
			return ds;
		}


		/// <summary>
		/// BaseDetailView의 InitializeUI 메서드 구현
		/// UI를 초기화 하는 역할을 담당한다.
		/// </summary>
		public override void InitializeUI()
		{
			// Only resets the model through model.Init. The chart collections are not cleared
			// here, so points already plotted stay until they expire.
			this.model.Init();
		}


		/// <summary>
		/// BaseDetailView의 UpdateUI 메서드 구현
		/// XFrame이 주기적으로 메인보드에서 데이터를 읽어오면 호출된다.
		/// 전달된 데이터를 가지고 UI를 구성해 준다.
		/// </summary>
		/// <param name="data">메인보드에서 읽어온 데이터</param>
		public override void UpdateUI(Byte[] data)
		{
			// The model is updated on the calling thread. BeginInvoke then queues UpdateChart on
			// the view's dispatcher without waiting, so the chart collections are only changed on
			// the UI thread. The model's present values are read when the queued call runs, which
			// can be after a later update has already replaced them.
			this.model.Update(data);
			this.Dispatcher.BeginInvoke(new Action(UpdateChart));
		}

		/// <summary>
		/// 차트의 데이터 아이템을 삭제하는 메서드 
		/// </summary>
		/// <param name="ds"></param>
		private void RemoveOutOfDateChartItem(ObservableCollection<RealtimeGraphItem> ds)
		{
			// Removes points from the front while the oldest one is older than RealtimeGraphWidth
			// × 60 seconds, which makes the width a number of minutes. Example: a width of 10
			// gives 600 s, so a point 601 s old is removed and the loop stops at one 599 s old.
			// This stops at the first recent point, so it relies on the ascending order that
			// UpdateChart keeps. An empty collection exits at once.
			while (true)
			{
				if (ds.Count > 0)
				{
					RealtimeGraphItem t = ds[0];
					if ((DateTime.Now - t.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						ds.RemoveAt(0);
					else
						break;
				}
				else
					break;
			}
		}

		/// <summary>
		/// 그래프 차트를 업데이트 한다.
		/// 데이터가 갱신될 때마다 모델의 현재 값을 참조해서
		/// 데이터를 추가한다.
		/// </summary>
		private void UpdateChart()
		{
			// Read once, so all four series get the same timestamp for this sample.
			DateTime now = DateTime.Now;
			try
			{
				RemoveOutOfDateChartItem(rtgraph_col1);
				RemoveOutOfDateChartItem(rtgraph_col2);
				RemoveOutOfDateChartItem(rtgraph_col3);
				RemoveOutOfDateChartItem(rtgraph_col4);
				// Only col1 is checked, because all four series are appended together with the
				// same time. If now is not later than the last point, for example after two calls
				// in the same clock tick or after the clock moves back, the sample is skipped.
				// This keeps Dates strictly increasing, which the trimming loop relies on.
				if (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem last = rtgraph_col1[rtgraph_col1.Count - 1];
					if (now <= last.Date)
						return;
				}
				rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = model.Present_Temp });
				rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = model.Present_Humi });
				rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = model.Present_OATemp });
				rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = model.Present_OAHumi });
			}
			catch (Exception ex)
			{
				// The exception is logged and not rethrown, so a failing chart update does not
				// propagate through the dispatcher, and the next UpdateUI queues a new attempt.
				Util.Logging.PrintLog("DV_UCDDC470_PellaRix_ExhaustHumi::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
			}
		}



		#region [Setting Parameter]
		/// <summary>
		/// Set-point handlers pass the button, the unit, the register address, a scale, the range
		/// text and the numeric minimum and maximum. In this file the scale is 10 wherever the
		/// range has one decimal place (-45.0~80.0) and 1 wherever it is whole (1~250). The text
		/// given to Range2Str and the numeric bounds must be changed together.
		/// </summary>
		private void Setting_Temp(object obj)
		{
			Button btn = obj as Button;
			// SetupControllerValue is not given a current value from recent_data. The list and
			// single-matched handlers below do pass one.
			SetupControllerValue(btn, "℃", 0xFD, 10, Range2Str("-45.0~80.0", "℃"), -45.0, 80.0);
		}

		private void Setting_CoolingDev(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue(btn, "℃", 0xFE, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}

		private void Setting_HeatingDev(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue(btn, "℃", 0xFF, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}

		private void Setting_Humi(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue(btn, "%", 0x100, 10, Range2Str("5.0~99.0", "%"), 5.0, 99.0);
		}

		private void Setting_HumiDev(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue(btn, "%", 0x101, 10, Range2Str("0.1~20.0", "%"), 0.1, 20.0);
		}

		private void Setting_DehumiDev(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue(btn, "%", 0x102, 10, Range2Str("0.1~20.0", "%"), 0.1, 20.0);
		}
		#endregion

		#region [Setting EH(Electronic heater)]
		/// <summary>
		/// In every handler in this file, the recent_data index equals the register address minus
		/// 0xC8. Example: 0x103 - 0xC8 = 0x3B = 59, the index read here. A new handler needs both
		/// numbers with that same offset.
		/// </summary>
		private void SettingEH_Use(object obj)
		{
			Button btn = obj as Button;
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));
			// The list keys 0 and 1 are the stored values, and the strings are only their labels.
			SetupControllerListValue(btn, controller.recent_data[59], 0x103, true, items);
		}

		private void SettingEH_OpDev(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue(btn, "%", 0x104, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
		}

		private void SettingEH_HeatingDev(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue(btn, "%", 0x105, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
		}

		private void SettingEH_StopTempDev(object obj)
		{
			Button btn = obj as Button;
			// Alongside the 0.1~50.0 range, passes one extra value, 0.0, with the label "unused".
			// The last argument is true when the word last read at 0x3E is 0, which means the
			// setting currently holds that marker. Because 0 lies below the 0.1 minimum, it cannot
			// be confused with a real value.
			SetupControllerValue_SingleMatchedValue(btn, "℃", 0x106, 10, Range2Str("0.1~50.0", "℃"), 0.1, 50.0, true, 0.0, Res2Str("unused"), controller.recent_data[0x3E] == 0);
		}
		#endregion

		#region [Setting Parameter]
		#region [Outage recovery ~ HumiOnCooling]
		private void Param_OutageRecovery(object obj)
		{
			Button btn = obj as Button;
			// Whole seconds (scale 1) from 1 to 250, with 0 as the "unused" marker. Its state is
			// read from recent_data[0x40], the address 0x108 minus 0xC8.
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x108, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[0x40] == 0);
		}

		private void Param_StopDelay(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x109, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[0x41] == 0);
		}

		private void Param_CoolingDelay(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x10A, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[0x42] == 0);
		}

		private void Param_HeatinDelay(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x10B, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[0x43] == 0);
		}

		private void Param_HumiDelay(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x10C, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[0x44] == 0);
		}

		private void Param_CompDelay(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x10D, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[0x45] == 0);
		}

		private void Param_PumpDown(object obj)
		{
			Button btn = obj as Button;
			// The same layout as the other delays, but the 0 marker is labelled with the literal
			// "LP" instead of the localized "unused".
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x10E, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, "LP", controller.recent_data[0x46] == 0);
		}

		private void Param_HumiOnCooling(object obj)
		{
			Button btn = obj as Button;
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));
			// A two-choice list like SettingEH_Use, read from 0x48 and written to 0x110.
			SetupControllerListValue(btn, controller.recent_data[0x48], 0x110, true, items);
		}
		#endregion
		#region [OS_CoolingStep ~ OS_HeatingSwitching]
		private void OS_CoolingStep(object obj)
		{
			Button btn = obj as Button;
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("step1_3"));
			items.Add(2, Res2Str("proportion"));
			// Three choices for the stored values 0–2. Proportion is stored as 2 here but as 4 in
			// OS_HeatingStep, so the lists cannot be shared between settings.
			SetupControllerListValue(btn, controller.recent_data[0x49], 0x111, true, items);
		}

		private void OS_HeatingStep(object obj)
		{
			Button btn = obj as Button;
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("step1_3"));
			items.Add(2, Res2Str("step2_3"));
			items.Add(3, Res2Str("step3_3"));
			items.Add(4, Res2Str("proportion"));
			// Five choices, 0–4: three step counts, then proportion stored as 4.
			SetupControllerListValue(btn, controller.recent_data[0x4A], 0x112, true, items);
		}

		private void OS_HumiStep(object obj)
		{
			Button btn = obj as Button;
			//OnCooling은 cooling과 step1/3, proportion가 동일하므로 그대로 Bind
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("step1_3"));
			items.Add(2, Res2Str("proportion"));
			// The same three stored values as cooling, 0–2, read from 0x4B and written to 0x113.
			SetupControllerListValue(btn, controller.recent_data[0x4B], 0x113, true, items);
		}

		private void OS_DehumiStep(object obj)
		{
			Button btn = obj as Button;
			//OnCooling은 cooling과 step1/3, proportion가 동일하므로 그대로 Bind
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("step1_3"));
			items.Add(2, Res2Str("proportion"));
			// The same three choices, read from 0x4C and written to 0x114.
			SetupControllerListValue(btn, controller.recent_data[0x4C], 0x114, true, items);
		}

		private void OS_HeatingSwitching(object obj)
		{
			Button btn = obj as Button;
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("sequencial_switching"));
			items.Add(1, Res2Str("integral_shift"));
			// Two choices for how heating switches, stored as 0 and 1.
			SetupControllerListValue(btn, controller.recent_data[0x4D], 0x115, true, items);
		}
		#endregion

		#region [DefrostParam ~ CoolingDelayAfterStop]
		private void SettingDefrost_OpType(object obj)
		{
			Button btn = obj as Button;
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("natural"));
			items.Add(2, Res2Str("heater"));
			// Three choices for the defrost type, stored as 0–2.
			SetupControllerListValue(btn, controller.recent_data[0x4E], 0x116, true, items);
		}

		private void SettingDefrost_Runtime(object obj)
		{
			Button btn = obj as Button;
			// Uses ParameterSetupControllerValue. Whole minutes from 1 to 60, with no "unused"
			// marker and no current value read from recent_data.
			ParameterSetupControllerValue(btn, Res2Str("minute"), 0x117, 1, Range2Str("1~60", Res2Str("minute")), 1.0, 60.0);
		}

		private void SettingDefrost_RunCondition(object obj)
		{
			Button btn = obj as Button;
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("cycle"));
			items.Add(1, Res2Str("comp_cycle"));
			// Two choices for what starts a defrost, stored as 0 and 1.
			SetupControllerListValue(btn, controller.recent_data[0x50], 0x118, true, items);
		}

		private void SettingDefrost_RunCycle(object obj)
		{
			Button btn = obj as Button;
			// Whole hours from 1 to 24 through the same parameter helper as the runtime setting.
			ParameterSetupControllerValue(btn, Res2Str("hours"), 0x119, 1, Range2Str("1~24", Res2Str("hours")), 1.0, 24.0);
		}

		private void SettingDefrost_AirblowDelayAfterStop(object obj)
		{
			Button btn = obj as Button;
			// Seconds from 1 to 250, with 0 as "unused", read from 0x52.
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x11A, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[0x52] == 0);
		}

		private void SettingDefrost_CoolingDelayAfterStop(object obj)
		{
			Button btn = obj as Button;
			// Seconds from 1 to 250, with 0 as "unused", read from 0x53.
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x11B, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[0x53] == 0);
		}


		#endregion
		#region [DIDelay_Airflow ~ DIDelay_RemoteStop]
		private void DIDelay_Airblow(object obj)
		{
			Button btn = obj as Button;
			// Input delays allow 1 to 600 seconds, wider than the 1 to 250 range of the parameter
			// delays. 0 is still the "unused" marker.
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x11E, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[0x56] == 0);
		}

		private void DIDelay_Comp(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x11F, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[0x57] == 0);
		}

		private void DIDelay_LP(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x120, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[0x58] == 0);
		}

		private void DIDelay_HP(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x121, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[0x59] == 0);
		}

		private void DIDelay_OP(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x122, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[0x5A] == 0);
		}

		private void DIDelay_INT(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x123, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[0x5B] == 0);
		}


		private void DIDelay_Supercooling(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x124, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[0x5C] == 0);
		}

		private void DIDelay_Heater(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x125, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[0x5D] == 0);
		}

		private void DIDelay_Door(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x126, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[0x5E] == 0);
		}

		private void DIDelay_DefrostHeater(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x127, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[0x5F] == 0);
		}

		private void DIDelay_EH(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x128, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[0x60] == 0);
		}

		private void DIDelay_EHHeater(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x129, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[0x61] == 0);
		}

		private void DIDelay_RP(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x12A, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[0x62] == 0);
		}

		private void DIDelay_RemoteStop(object obj)
		{
			Button btn = obj as Button;
			// Address 0x12F and index 0x67 still differ by 0xC8, even though this address is not
			// next to the others in this group.
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("sec"), 0x12F, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0.0, Res2Str("unused"), controller.recent_data[0x67] == 0);
		}
		#endregion

		#region [Alarm LowTemp ~ LPunstable]
		private void AlarmSetting_LowTemp(object obj)
		{
			Button btn = obj as Button;
			// The "unused" marker here is -201, compared with the word read at 0x68, and not 0.
			// Zero, meaning 0.0 ℃, lies inside the -20.0~80.0 range and so could not mark the
			// alarm as unused.
			SetupControllerValue_SingleMatchedValue(btn, "℃", 0x130, 10, Range2Str("-20.0~80.0", "℃"), -20.0, 80.0, true, -201.0, Res2Str("unused"), controller.recent_data[0x68] == -201);
		}

		private void AlarmSetting_HighTemp(object obj)
		{
			Button btn = obj as Button;
			// Same marker and range as the low-temperature alarm, checked against index 0x69.
			SetupControllerValue_SingleMatchedValue(btn, "℃", 0x131, 10, Range2Str("-20.0~80.0", "℃"), -20.0, 80.0, true, -201.0, Res2Str("unused"), controller.recent_data[0x69] == -201);
		}

		private void AlarmSetting_LowHumi(object obj)
		{
			Button btn = obj as Button;
			// For the humidity alarms the range starts at 0.1, so 0 can mark "unused" again.
			SetupControllerValue_SingleMatchedValue(btn, "%", 0x132, 10, Range2Str("0.1~90.0", "%"), 0.1, 90.0, true, 0.0f, Res2Str("unused"), controller.recent_data[0x6A] == 0);
		}

		private void AlarmSetting_HighHumi(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue_SingleMatchedValue(btn, "%", 0x133, 10, Range2Str("0.1~90.0", "%"), 0.1, 90.0, true, 0.0f, Res2Str("unused"), controller.recent_data[0x6B] == 0);
		}

		private void AlarmSetting_LPUnstable(object obj)
		{
			Button btn = obj as Button;
			// A count from 1 to 32 with scale 1, and 0 as "unused".
			SetupControllerValue_SingleMatchedValue(btn, Res2Str("count"), 0x134, 1, Range2Str("1~32", Res2Str("count")), 1, 32, true, 0.0f, Res2Str("unused"), controller.recent_data[0x6C] == 0);
		}
		#endregion

		#region [SettingAO_1 ~ SettingAO_4Total]
		/// <summary>
		/// Shared by the four analog-output function settings, which use the same four choices. The
		/// controller parameter hides the field of the same name, but every caller passes that
		/// field.
		/// </summary>
		private void SettingAO(Button btn, Controller controller, int recent_value_index, ushort address)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("cooling"));
			items.Add(2, Res2Str("heating"));
			items.Add(3, Res2Str("humidify"));
			SetupControllerListValue(btn, controller.recent_data[recent_value_index], address, true, items);
		}

		private void SettingAO_1(object obj)
		{
			Button btn = obj as Button;
			// Output 1 reads index 0x6D and writes 0x135. Each later output adds 1 to both.
			SettingAO(btn, controller, 0x6D, (ushort)0x135);
		}

		private void SettingAO_2(object obj)
		{
			Button btn = obj as Button;
			SettingAO(btn, controller, 0x6E, (ushort)0x136);
		}

		private void SettingAO_3(object obj)
		{
			Button btn = obj as Button;
			SettingAO(btn, controller, 0x6F, (ushort)0x137);
		}

		private void SettingAO_4(object obj)
		{
			Button btn = obj as Button;
			SettingAO(btn, controller, 0x70, (ushort)0x138);
		}
		#endregion

		#region [VoltageCalibration ~ ZeroCalibration]
		private void SettingAO_1Cal(object obj)
		{
			Button btn = obj as Button;
			// A whole-percent calibration from -10 to 10, through the parameter helper with scale
			// 1.
			ParameterSetupControllerValue(btn, "%", 0x139, 1, Range2Str("-10~10", "%"), -10, 10);
		}

		private void SettingAO_2Cal(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "%", 0x13A, 1, Range2Str("-10~10", "%"), -10, 10);
		}

		private void SettingAO_3Cal(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "%", 0x13B, 1, Range2Str("-10~10", "%"), -10, 10);
		}

		private void SettingAO_4Cal(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "%", 0x13C, 1, Range2Str("-10~10", "%"), -10, 10);
		}
		#endregion


		#region [Signals D/A output direction]
		private void SettingAO_1Direction(object obj)
		{
			Button btn = obj as Button;
			// All four directions share register 0x13D. Each call passes one bit of that word and
			// the 16-bit complement of the bit: 0x0001 with 0xFFFE here, and for output 3, ~0x0004
			// & 0xFFFF = 0xFFFB. A further output would use 0x0010 with 0xFFEF. The two strings
			// label the two states.
			SettingParameterBitValue(btn, 0x13D, 0x0001, 0xFFFE, Res2Str("reverse"), Res2Str("direct"));
		}

		private void SettingAO_2Direction(object obj)
		{
			Button btn = obj as Button;
			// Bit 0x0002 and its complement 0xFFFD in the same register.
			SettingParameterBitValue(btn, 0x13D, 0x0002, 0xFFFD, Res2Str("reverse"), Res2Str("direct"));
		}

		private void SettingAO_3Direction(object obj)
		{
			Button btn = obj as Button;
			SettingParameterBitValue(btn, 0x13D, 0x0004, 0xFFFB, Res2Str("reverse"), Res2Str("direct"));
		}

		private void SettingAO_4Direction(object obj)
		{
			Button btn = obj as Button;
			SettingParameterBitValue(btn, 0x13D, 0x0008, 0xFFF7, Res2Str("reverse"), Res2Str("direct"));
		}
		#endregion

		#region (Acceleration/deceleration ~ LowerLimit)
		private void SettingAO_1Acc(object obj)
		{
			Button btn = obj as Button;
			// An acceleration time from 0 to 20.0 seconds with scale 10, so values have one
			// decimal place. This range starts at 0 and has no "unused" marker.
			ParameterSetupControllerValue(btn, Res2Str("sec"), 0x13E, 10, Range2Str("0~20.0", Res2Str("sec")), 0.0, 20.0);
		}

		private void SettingAO_2Acc(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, Res2Str("sec"), 0x13F, 10, Range2Str("0~20.0", Res2Str("sec")), 0.0, 20.0);
		}

		private void SettingAO_3Acc(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, Res2Str("sec"), 0x140, 10, Range2Str("0~20.0", Res2Str("sec")), 0.0, 20.0);
		}

		private void SettingAO_4Acc(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, Res2Str("sec"), 0x141, 10, Range2Str("0~20.0", Res2Str("sec")), 0.0, 20.0);
		}
		#endregion

		#region (LowerLimit ~ UpperLimit)
		private void SettingAO_1LowerLimit(object obj)
		{
			Button btn = obj as Button;
			// A whole percentage from 0 to 100 with scale 1. Lower limits use addresses
			// 0x142–0x145 for outputs 1–4.
			ParameterSetupControllerValue(btn, "%", 0x142, 1, Range2Str("0~100", "%"), 0.0, 100.0);
		}

		private void SettingAO_2LowerLimit(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "%", 0x143, 1, Range2Str("0~100", "%"), 0.0, 100.0);
		}

		private void SettingAO_3LowerLimit(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "%", 0x144, 1, Range2Str("0~100", "%"), 0.0, 100.0);
		}

		private void SettingAO_4LowerLimit(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "%", 0x145, 1, Range2Str("0~100", "%"), 0.0, 100.0);
		}

		private void SettingAO_1UpperLimit(object obj)
		{
			Button btn = obj as Button;
			// Upper limits use addresses 0x146–0x149 with the same 0~100 range. Each limit is set
			// on its own, and these handlers do not compare a lower limit with its upper limit.
			ParameterSetupControllerValue(btn, "%", 0x146, 1, Range2Str("0~100", "%"), 0.0, 100.0);
		}

		private void SettingAO_2UpperLimit(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "%", 0x147, 1, Range2Str("0~100", "%"), 0.0, 100.0);
		}

		private void SettingAO_3UpperLimit(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "%", 0x148, 1, Range2Str("0~100", "%"), 0.0, 100.0);
		}

		private void SettingAO_4UpperLimit(object obj)
		{
			Button btn = obj as Button;
			ParameterSetupControllerValue(btn, "%", 0x149, 1, Range2Str("0~100", "%"), 0.0, 100.0);
		}
		#endregion

		#region [Use external temperature ~ OA Humi correction]
		private void Sensor_UseOA(object obj)
		{
			Button btn = obj as Button;
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));
			// A two-choice list read from 0x87 and written to 0x14F, which keeps the 0xC8 offset.
			SetupControllerListValue(btn, controller.recent_data[0x87], 0x14F, true, items);
		}

		private void Sensor_ControlTempCal(object obj)
		{
			Button btn = obj as Button;
			// The four sensor calibrations use scale 10 and a range of 0.1 to 9.9, with no
			// "unused" marker and no current value from recent_data.
			SetupControllerValue(btn, "℃", 0x150, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}

		private void Sensor_ControlHumiCal(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue(btn, "%", 0x151, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
		}

		private void Sensor_OATempCal(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue(btn, "℃", 0x152, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}

		private void Sensor_OAHumiCal(object obj)
		{
			Button btn = obj as Button;
			SetupControllerValue(btn, "%", 0x153, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
		}
		#endregion
		#endregion
	}
}
