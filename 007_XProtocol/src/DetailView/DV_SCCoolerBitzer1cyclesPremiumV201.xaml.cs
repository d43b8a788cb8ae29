/*
 * Shows and edits the state of one refrigeration controller from a raw status frame. UpdateUI
 * takes each received byte array and decodes 16-bit big-endian words and single bytes at fixed
 * offsets. It turns them into LEDs, animations, texts and grid-row visibility, then passes seven
 * sensor readings to UpdateRealtimeGraph. That method moves them onto the plotter's dispatcher,
 * where they are appended to the seven time-trimmed collections that Init bound to the plot. Every
 * click handler that reads a current value from controller.recent_data writes to a setup address
 * exactly 200 higher than that index. While the defrost schedule dialog is open, UpdateUI also
 * feeds it, and edits made in the dialog come back through ChangeDefrostTime.
 */
namespace XProtocol.DetailView
{
	using Facilities;
	using Microsoft.Research.DynamicDataDisplay;
	using Microsoft.Research.DynamicDataDisplay.Charts;
	using Microsoft.Research.DynamicDataDisplay.DataSources;
	using System;
	using System.Collections.ObjectModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;

	public partial class DV_SCCoolerBitzer1cyclesPremiumV201 : BaseDetailView
	{
		#region [멤버변수]
		/// <summary>
		/// Point buffers for the seven plot lines, in the order LP, HP, OP, discharge, control
		/// temperature, oil and MP. Each is bound to the plotter once in Init and is then changed
		/// only by UpdateRealtimeGraphCall on the plotter's dispatcher, so the plot and the
		/// collection always describe the same points.
		/// </summary>
		private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col6;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col7;

		/// <summary>
		/// Non-null only while the defrost schedule dialog is open, between its creation and the
		/// return of ShowDialog in btnSetupDefrostSchedule_Click. UpdateUI tests it for null to
		/// decide whether to push the controller's ten schedule entries into the dialog's chart.
		/// </summary>
		private XProtocol.SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

		/// <summary>
		/// One line color per series: index i colors rtgraph_col(i+1), so reordering this array or
		/// the AddLineGraph calls changes which reading gets which color in the legend.
		/// </summary>
		private System.Windows.Media.Color[] rt_colors = null;
		#endregion

		#region Constructors
		/// <summary>
		/// This constructor never assigns controller. imgPower_MouseUp reports an error while
		/// controller is null, but the other click handlers dereference it directly, so this form
		/// suits only a designer or preview use.
		/// </summary>
		public DV_SCCoolerBitzer1cyclesPremiumV201()
		{
			InitializeComponent();
			// Init has to run after InitializeComponent, because it adds line graphs and moves the
			// legend on realtimePlotter, and the XAML creates that control.
			Init();
		}

		public DV_SCCoolerBitzer1cyclesPremiumV201(Common.Controller ctrl, string controllerName)
		{
			InitializeComponent();
			// The controller is stored before Init runs. Init does not read it, but every click
			// handler reads controller.recent_data, so a view built here is ready to edit settings
			// as soon as it is shown.
			this.controller = ctrl;
			UpdateTextBlock(this.txtDetailController, controllerName);
			Init();
		}
		#endregion

		/// <summary>
		/// Shows or collapses an element from any thread. On the owning thread it sets Visibility
		/// at once; on any other thread it queues itself on the element's dispatcher with the same
		/// arguments and returns before the change happens. Collapsed, unlike Hidden, also gives up
		/// the element's layout space.
		/// </summary>
		public void ShowUI(UIElement el, bool b)
		{
			if (el.CheckAccess())
			{
				if (b) el.Visibility = System.Windows.Visibility.Visible;
				else el.Visibility = System.Windows.Visibility.Collapsed;
			}
			else
			{
				// BeginInvoke does not wait, so a caller on a background thread cannot assume the
				// element is already hidden when this returns.
				el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), el, b);
			}
		}

		private delegate void ShowUIDelegate(UIElement el, bool b);

		/// <summary>
		/// Hides a grid row by setting its height to 0 and shows it with a fixed 45 pixels. After
		/// the first show, 45 is the row's height, whatever the XAML declared. Like ShowUI, it
		/// re-queues itself on the dispatcher when called off the UI thread, so UpdateUI can call
		/// it from whatever thread delivers frames.
		/// </summary>
		private void ShowGrid(RowDefinition control, bool b)
		{
			if (control.CheckAccess())
			{
				// GridLength(45) is an absolute pixel height, not a star or Auto size, so showing
				// a row never stretches it to fill spare space.
				if (b) control.Height = new GridLength(45);
				else control.Height = new GridLength(0);
			}
			else
			{
				control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), control, b);
			}
		}

		private delegate void ShowGridDelegate(RowDefinition control, bool b);

		/// <summary>
		/// Creates the seven point collections and registers one two-pixel line for each. The order
		/// of the AddLineGraph calls fixes the legend order. Each collection's position must match
		/// its bit in bUseBit and its argument position in UpdateRealtimeGraph: col1, bit 0x01 and
		/// value1 are LP, through col7, bit 0x40 and value7 for MP.
		/// </summary>
		private void Init()
		{
			rt_colors = new Color[7];

			rt_colors[0] = System.Windows.Media.Color.FromRgb((byte)255, (byte)0, (byte)0);
			rt_colors[1] = System.Windows.Media.Color.FromRgb((byte)0, (byte)255, (byte)54);
			rt_colors[2] = System.Windows.Media.Color.FromRgb((byte)42, (byte)0, (byte)255);
			rt_colors[3] = System.Windows.Media.Color.FromRgb((byte)167, (byte)150, (byte)255);
			rt_colors[4] = System.Windows.Media.Color.FromRgb((byte)75, (byte)95, (byte)95);
			rt_colors[5] = System.Windows.Media.Color.FromRgb((byte)90, (byte)170, (byte)107);
			rt_colors[6] = System.Windows.Media.Color.FromRgb((byte)255, (byte)186, (byte)0);

			// The collections must exist before CreateRealtimeGraphDataSource wraps them. The data
			// sources keep these same instances, so they are never replaced later, only added to
			// and trimmed.
			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();

			// Five series labels come from Res2Str keys. The OP line (value3) and the
			// control-temperature line (value5) use literal labels instead.
			this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("lp"));
			this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("hp"));
			this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "유압");
			this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("discharge"));
			this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "제어");
			this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("oil"));
			this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("mp"));

			this.realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
		}

		/// <summary>
		/// Wraps one collection as a plot source without copying it. X is the item's Date converted
		/// through dateAxis, so points line up with the plot's date axis. Y is Rate used as is,
		/// already scaled to bar or degrees by UpdateUI. Items that UpdateRealtimeGraphCall adds or
		/// removes later change what this source enumerates.
		/// </summary>
		protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
		{
			EnumerableDataSource<RealtimeGraphItem> dataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
			// Converting through the same dateAxis the plotter shows keeps the X values in that
			// axis's own numeric scale; raw tick counts would not match its labels.
			dataSource.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
			dataSource.SetYMapping(ci => ci.Rate);

			return dataSource;
		}

		/// <summary>
		/// Decodes one status frame. A multi-byte value is a 16-bit big-endian word whose low byte
		/// sits at the even offset index and whose high byte sits at index - 1; single-byte enums
		/// and flags read only data[index]. A setting written to setup address A is read back from
		/// the word ending at data[2 * (A - 200) + 4], and controller.recent_data[k] matches
		/// data[2k + 4]. For example, control type address 263 is data[130], and the first schedule
		/// hour, address 333, is data[270]. The highest offset read is 396, so a non-empty array
		/// shorter than 397 bytes throws IndexOutOfRangeException.
		/// </summary>
		public override void UpdateUI(byte[] data)
		{
			// A null or empty frame returns at once, leaving every control showing the previous
			// frame.
			if (data == null) return;
			if (data.Length == 0) return;

			// Two-byte scratch buffer reused for every word. The frame's bytes are copied in
			// swapped order because BitConverter reads in the machine's byte order, which is
			// little-endian on x86 and x64. Bytes 0x01,0x2C therefore become 300, not 11265.
			byte[] tmpValue = new byte[2];
			short iData;
			ushort uData;
			string str = string.Empty;

			// Sensor readings kept for the graph call at the end. A reading not decoded in this
			// pass, such as MP when data[240] is not 1, stays 0.0. Its series also gets no point,
			// because its bUseBit bit is never set in that case.
			double cur_Temp = 0.0;
			double cur_LP = 0.0;
			double cur_HP = 0.0;
			double cur_OP = 0.0;
			double cur_MP = 0.0;
			double cur_Discharge = 0.0;
			double cur_Oil = 0.0;
			// One bit per plot line, set further down only for sensors the frame marks as used:
			// 0x01 LP, 0x02 HP, 0x04 OP, 0x08 discharge, 0x10 control temperature, 0x20 oil, 0x40
			// MP.
			byte bUseBit = 0;

			ushort index = 3;

			// Output LEDs come from three status bytes, data[18], data[20] and data[22]. Each call
			// passes one whole byte plus one SysLEDFlag mask for one image, and SetLEDForSystem
			// decides the LED from that pair.
			SetLEDForSystem(data[18], (byte)SysLEDFlag.OUTPUT_FAN, imgOutputFan);
			SetLEDForSystem(data[18], (byte)SysLEDFlag.OUTPUT_SV, imgOutputSV);
			SetLEDForSystem(data[18], (byte)SysLEDFlag.OUTPUT_COMP_MAIN, imgOutputCMain);
			SetLEDForSystem(data[18], (byte)SysLEDFlag.OUTPUT_COMP_Y, imgOutputCY);
			SetLEDForSystem(data[18], (byte)SysLEDFlag.OUTPUT_COMP_D, imgOutputCD);
			SetLEDForSystem(data[18], (byte)SysLEDFlag.OUTPUT_1CAPA, imgOutput1);
			SetLEDForSystem(data[18], (byte)SysLEDFlag.OUTPUT_2CAPA, imgOutput2);
			SetLEDForSystem(data[18], (byte)SysLEDFlag.OUTPUT_3CAPA, imgOutput3);
			SetLEDForSystem(data[20], (byte)SysLEDFlag.OUTPUT_4CAPA, imgOutput4);
			SetLEDForSystem(data[20], (byte)SysLEDFlag.OUTPUT_ECO, imgOutputEconomizer);
			SetLEDForSystem(data[20], (byte)SysLEDFlag.OUTPUT_INJECTION, imgOutputInjection);
			SetLEDForSystem(data[20], (byte)SysLEDFlag.OUTPUT_BYPASS, imgOutputBypass);
			SetLEDForSystem(data[20], (byte)SysLEDFlag.OUTPUT_OIL_FAN, imgOutputOilFan);
			SetLEDForSystem(data[20], (byte)SysLEDFlag.OUTPUT_OBCT, imgOutputOBCT);
			SetLEDForSystem(data[20], (byte)SysLEDFlag.OUTPUT_DEFROST, imgOutputDefrost);
			SetLEDForSystem(data[22], (byte)SysLEDFlag.OUTPUT_COND_1FAN, imgOutputCF1);
			SetLEDForSystem(data[22], (byte)SysLEDFlag.OUTPUT_COND_2FAN, imgOutputCF2);
			SetLEDForSystem(data[22], (byte)SysLEDFlag.OUTPUT_COND_3FAN, imgOutputCF3);
			SetLEDForSystem(data[22], (byte)SysLEDFlag.OUTPUT_COND_4FAN, imgOutputCF4);

			// The animations follow the same output bits: defrost from data[20], and evaporator
			// and solenoid valve from data[18]. Each branch passes true or false explicitly, so an
			// animation stops as soon as its bit clears in a later frame.
			if ((data[20] & (byte)SysLEDFlag.OUTPUT_DEFROST) > 0)
				UpdateAnimation(ani, "Defrost", true);
			else UpdateAnimation(ani, "Defrost", false);

			if ((data[18] & (byte)SysLEDFlag.OUTPUT_FAN) > 0)
				UpdateAnimation(ani, "Evaporator", true);
			else UpdateAnimation(ani, "Evaporator", false);

			if ((data[18] & (byte)SysLEDFlag.OUTPUT_SV) > 0)
				UpdateAnimation(ani, "SolenoidValve", true);
			else UpdateAnimation(ani, "SolenoidValve", false);

			// The compressor and pipe animations run if any of the main, Y or D compressor bits in
			// data[18] is set. One of the three is enough; both animations stop only when all
			// three are clear.
			if ((data[18] & (byte)SysLEDFlag.OUTPUT_COMP_MAIN) > 0 || (data[18] & (byte)SysLEDFlag.OUTPUT_COMP_Y) > 0 || (data[18] & (byte)SysLEDFlag.OUTPUT_COMP_D) > 0)
			{
				UpdateAnimation(ani, "Compressor", true);
				UpdateAnimation(ani, "Pipe", true);
			}
			else
			{
				UpdateAnimation(ani, "Compressor", false);
				UpdateAnimation(ani, "Pipe", false);
			}

			// The condenser animation runs while any of the four condenser fan bits in data[22] is
			// set.
			if ((data[22] & (byte)SysLEDFlag.OUTPUT_COND_1FAN) > 0 || (data[22] & (byte)SysLEDFlag.OUTPUT_COND_2FAN) > 0 ||
				(data[22] & (byte)SysLEDFlag.OUTPUT_COND_3FAN) > 0 || (data[22] & (byte)SysLEDFlag.OUTPUT_COND_4FAN) > 0)
			{
				UpdateAnimation(ani, "Condensor", true);
			}
			else UpdateAnimation(ani, "Condensor", false);

			// Analog outputs are shown unscaled as whole percentages. The word at data[29..30]
			// drives txtAO1 and the one at data[31..32] drives txtAO2; bytes 0x00,0x32 display as
			// 50%.
			index = 30;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0}%", iData);
			UpdateTextBlock(this.txtAO1, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0}%", iData);
			UpdateTextBlock(this.txtAO2, str);

			// Live readings are signed tenths. Bytes 0xFF,0x9C at data[37..38] decode to -100 and
			// display as -10.0bar, so readings below zero keep their sign. Each value is also kept
			// in a local for the graph.
			index = 38;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			// Multiplying by 0.1 gives the real unit. F1 formatting then shows exactly one
			// decimal, so raw 123 shows 12.3.
			cur_LP = ((double)iData) * 0.1;
			str = string.Format("{0:F1}bar", cur_LP);
			UpdateTextBlock(this.curLP, str);

			// HP follows in the next word, data[39..40], with the same signed-tenths format.
			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			cur_HP = ((double)iData) * 0.1;
			str = string.Format("{0:F1}bar", cur_HP);
			UpdateTextBlock(this.curHP, str);

			// The offset jumps to 48. OP, discharge, control temperature and oil are consecutive
			// signed-tenths words ending at data[48], 50, 52 and 54. Discharge, control and oil
			// are shown in ℃ and OP in bar.
			index = 48;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			cur_OP = ((double)iData) * 0.1;
			str = string.Format("{0:F1}bar", cur_OP);
			UpdateTextBlock(this.curOP, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			cur_Discharge = ((double)iData) * 0.1;
			str = string.Format("{0:F1}℃", cur_Discharge);
			UpdateTextBlock(this.curDischarge, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			// cur_Temp is the word ending at data[52]. It is plotted as the fifth line, the one
			// gated by the control-sensor flag and bit 0x10.
			cur_Temp = ((double)iData) * 0.1;
			str = string.Format("{0:F1}℃", cur_Temp);
			UpdateTextBlock(this.curTemp, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			cur_Oil = ((double)iData) * 0.1;
			str = string.Format("{0:F1}℃", cur_Oil);
			UpdateTextBlock(this.curOil, str);

			// The MP reading exists only when data[240], the AI7 selection decoded further down,
			// is 1. Its word then follows oil at data[55..56] and its row is shown. Otherwise the
			// row is hidden and cur_MP stays 0.0.
			if (data[240] == 1)
			{
				ShowGrid(this.rdMP, true);

				index += 2;
				tmpValue[0] = data[index];
				tmpValue[1] = data[index - 1];
				iData = BitConverter.ToInt16(tmpValue, 0);
				cur_MP = ((double)iData) * 0.1;
				str = string.Format("{0:F1}bar", cur_MP);
				UpdateTextBlock(this.curMP, str);
			}
			else
			{
				ShowGrid(this.rdMP, false);
			}

			// Timer block. From data[63..64] on, each word is an unsigned count, so values up to
			// 65535 display without a sign. The first two words are joined into one text, defrost
			// remaining minutes then seconds.
			index = 64;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + "분 ";

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			// The seconds part is appended to the minutes text left in str, so these two reads
			// must stay in this order with nothing that assigns str between them.
			str += uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtDefrostRemainTime, str);

			// The next two words, ending at data[68] and data[70], form the defrost-cycle
			// remaining time as hours followed by minutes, joined the same way.
			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + "시간 ";

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str += uData.ToString() + Res2Str("minute");
			UpdateTextBlock(this.txtDefrostCycleRemainTime, str);

			// Eight single countdowns in seconds follow, one word each, ending at data[72] through
			// data[86]: start, steps 1 to 4, restart, stop delay and power return.
			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtStartRemainTime, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txt1StepRemainTime, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txt2StepRemainTime, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txt3StepRemainTime, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txt4StepRemainTime, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtRestartRemainTime, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtStopDelayRemainTime, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtPowerReturnRemainTime, str);

			// data[88] is a flag byte, not a word. Only the remote alarm bit is tested, and the
			// offset still advances by 2 so the next field lands on data[90].
			index += 2;
			SetLEDForWarning(data[index], (byte)AlarmLEDFlag.ALARM_REMOTE, imgSystemRemote);

			// The current stage number is at data[90]. data[148], the screw model decoded later
			// from the same frame, picks the label set. Model 3 uses a set with an extra startup
			// stage and 10%/50% steps; every other model uses 25%, 50%, 75% and 100% steps.
			if (data[148] != 3)
			{
				index += 2;
				if (data[index] == 0) str = "정지단계";
				else if (data[index] == 1) str = "스타트단계";
				else if (data[index] == 2) str = "25%단계";
				else if (data[index] == 3) str = "50%단계";
				else if (data[index] == 4) str = "75%단계";
				else if (data[index] == 5) str = "100%단계";
			}
			else
			{
				index += 2;
				if (data[index] == 0) str = "정지단계";
				else if (data[index] == 1) str = "스타트단계";
				else if (data[index] == 2) str = "기동단계";
				else if (data[index] == 3) str = "10%단계";
				else if (data[index] == 4) str = "50%단계";
				else if (data[index] == 5) str = "100%단계";
			}
			UpdateTextBlock(this.txtCurStep, str);

			// data[92] carries the power, defrost and cooling status bits. SetImagePowerButton
			// gets the whole byte and the POWER mask, so the power image follows one bit of that
			// byte.
			index += 2;
			SetImagePowerButton(this.imgPower, data[index], (byte)SysLEDFlag.POWER);
			SetLEDForSystem(data[index], (byte)SysLEDFlag.DEFROST, imgSystemDefrost);
			SetLEDForSystem(data[index], (byte)SysLEDFlag.COOLING, imgSystemCooling);

			// The first alarm word ends at data[94]. The low byte data[94] and the high byte
			// data[93] each hold their own set of AlarmLEDFlag bits and are tested separately with
			// SetLEDForWarning.
			index += 2;
			SetLEDForWarning(data[index], (byte)AlarmLEDFlag.ALARM_AIRBLOW, imgWarnAirblow);
			SetLEDForWarning(data[index], (byte)AlarmLEDFlag.ALARM_COMP, imgWarnComp);
			SetLEDForWarning(data[index], (byte)AlarmLEDFlag.ALARM_LP_INPUT, imgWarnLPInput);
			SetLEDForWarning(data[index], (byte)AlarmLEDFlag.ALARM_HP_INPUT, imgWarnHPInput);
			SetLEDForWarning(data[index], (byte)AlarmLEDFlag.ALARM_INT, imgWarnINT);
			SetLEDForWarning(data[index], (byte)AlarmLEDFlag.ALARM_OIL_FLOW, imgWarnOilFlow);
			SetLEDForWarning(data[index], (byte)AlarmLEDFlag.ALARM_OIL_LEVEL, imgWarnOilLevel);
			SetLEDForWarning(data[index], (byte)AlarmLEDFlag.ALARM_OIL_DP, imgWarnOilDP);

			SetLEDForWarning(data[index - 1], (byte)AlarmLEDFlag.ALARM_COMP_REVERSE, imgWarnReverse);
			SetLEDForWarning(data[index - 1], (byte)AlarmLEDFlag.ALARM_COND_1FAN, imgWarnCF1);
			SetLEDForWarning(data[index - 1], (byte)AlarmLEDFlag.ALARM_COND_2FAN, imgWarnCF2);
			SetLEDForWarning(data[index - 1], (byte)AlarmLEDFlag.ALARM_COND_3FAN, imgWarnCF3);
			SetLEDForWarning(data[index - 1], (byte)AlarmLEDFlag.ALARM_COND_4FAN, imgWarnCF4);
			SetLEDForWarning(data[index - 1], (byte)AlarmLEDFlag.ALARM_LP_UNSTABLE, imgWarnLPUnstable);
			SetLEDForWarning(data[index - 1], (byte)AlarmLEDFlag.ALARM_HP, imgWarnHP);
			SetLEDForWarning(data[index - 1], (byte)AlarmLEDFlag.ALARM_DP, imgWarnDP);

			// The second alarm word, data[95..96], is split the same way: sensor-fault bits in
			// data[96], and temperature, pressure and other alarm bits in data[95].
			index += 2;
			SetLEDForWarning(data[index], (byte)AlarmLEDFlag.ALARM_LP_SENSOR, imgWarnLPSensor);
			SetLEDForWarning(data[index], (byte)AlarmLEDFlag.ALARM_HP_SENSOR, imgWarnHPSensor);
			SetLEDForWarning(data[index], (byte)AlarmLEDFlag.ALARM_OP_SENSOR, imgWarnOPSensor);
			SetLEDForWarning(data[index], (byte)AlarmLEDFlag.ALARM_DISCHARGE_SENSOR, imgWarnDischargeSensor);
			SetLEDForWarning(data[index], (byte)AlarmLEDFlag.ALARM_CONTROL_SENSOR, imgWarnControlSensor);
			SetLEDForWarning(data[index], (byte)AlarmLEDFlag.ALARM_OIL_SENSOR, imgWarnOilSensor);
			SetLEDForWarning(data[index], (byte)AlarmLEDFlag.ALARM_LP_MP_SENSOR, imgWarnLPorMPSensor);
			SetLEDForWarning(data[index], (byte)AlarmLEDFlag.ALARM_HP_OUTDOOR_SENSOR, imgWarnHPOutdoor);
			SetLEDForWarning(data[index - 1], (byte)AlarmLEDFlag.ALARM_DISCHARGE_HIGH_TEMPER, imgWarnDischargeHighTemp);
			SetLEDForWarning(data[index - 1], (byte)AlarmLEDFlag.ALARM_OIL_FAN, imgWarnOilFan);
			SetLEDForWarning(data[index - 1], (byte)AlarmLEDFlag.ALARM_LOW_TEMPER, imgWarnLowTemp);
			SetLEDForWarning(data[index - 1], (byte)AlarmLEDFlag.ALARM_HIGH_TEMPER, imgWarnHighTemp);
			SetLEDForWarning(data[index - 1], (byte)AlarmLEDFlag.ALARM_MP, imgWarnMP);
			SetLEDForWarning(data[index - 1], (byte)AlarmLEDFlag.ALARM_WATER_FLOW, imgWarnWaterFlow);
			SetLEDForWarning(data[index - 1], (byte)AlarmLEDFlag.ALARM_SUPERCOOLING, imgWarnSuperCooling);
			SetLEDForWarning(data[index - 1], (byte)AlarmLEDFlag.ALARM_WARNING_MVP, imgWarnMVP);

			// Setup section. From data[99..100] on, the words mirror setup addresses 248 upward
			// through data[2 * (A - 200) + 4], so a change made by a click handler appears at its
			// matching offset in a later frame. Delay settings here treat 0 as unused and
			// otherwise show whole seconds.
			index = 100;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);

			// An unused delay shows the unused text rather than a value, so a raw 0 never displays
			// as zero seconds.
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupPowerReturn, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);

			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupStopDelay, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);

			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupCompDelay, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);

			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupCompRestart, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);

			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupCondensorFanDelay, str);

			// The offset skips data[109..110] and reads the ECO setting at data[111..112], address
			// 254. It is signed: -2 shows 100%, -1 shows 75% (50% for screw model 3), 0 shows
			// unused, and any positive value is minutes. btnSetupECOOutput_Click offers the same
			// -1 and -2 choices.
			index = 112;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);

			if (iData == -2) str = "100%";
			else if (iData == -1)
			{
				if (data[148] != 3) str = "75%";
				else str = "50%";
			}
			else if (iData == 0) str = Res2Str("unused");
			else str = iData.ToString() + Res2Str("minute");
			UpdateTextBlock(this.txtSetupECOOutput, str);

			// The temperature setpoint, address 255, is signed tenths and is shown twice, in the
			// setup list and beside the live readings.
			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupTemp, str);
			UpdateTextBlock(this.curSetupTemp, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupTempDev, str);

			// The LP setpoint, address 257, is shown in the same two places.
			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}bar", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupLP, str);
			UpdateTextBlock(this.curSetupLP, str);

			// The five stage thresholds at data[119..128], addresses 258 to 262, share one raw
			// format. data[130], the control type decoded right after them, only chooses the unit:
			// 1 shows ℃ and any other value shows bar, so raw 35 reads 3.5℃ or 3.5bar.
			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			if (data[130] == 1) str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			else str = string.Format("{0:F1}bar", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetup50Run, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			if (data[130] == 1) str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			else str = string.Format("{0:F1}bar", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetup75Stop, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			if (data[130] == 1) str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			else str = string.Format("{0:F1}bar", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetup75Run, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			if (data[130] == 1) str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			else str = string.Format("{0:F1}bar", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetup100Stop, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			if (data[130] == 1) str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			else str = string.Format("{0:F1}bar", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetup100Run, str);

			// The control type at data[130] decides which setpoint buttons appear. 0 leaves only
			// the LP button. 1 leaves only the temperature button and moves it to grid row 1. 2
			// shows temperature, its deviation and LP, with temperature back in row 0.
			index += 2;
			if (data[index] == 0)
			{
				str = "압력";
				ShowControl(this.btnSetupTemp, false);
				ShowControl(this.btnSetupTempDev, false);
				ShowControl(this.btnSetupLP, true);
			}
			else if (data[index] == 1)
			{
				str = Res2Str("temper");
				ShowControl(this.btnSetupTemp, true);
				ShowControl(this.btnSetupTempDev, false);
				ShowControl(this.btnSetupLP, false);
				SetGridRow(this.btnSetupTemp, 1);
			}
			else if (data[index] == 2)
			{
				str = "온도+압력";
				SetGridRow(this.btnSetupTemp, 0);
				ShowControl(this.btnSetupTemp, true);
				ShowControl(this.btnSetupTempDev, true);
				ShowControl(this.btnSetupLP, true);
			}
			UpdateTextBlock(this.txtSetupControlType, str);

			// Single-byte settings read only the low byte of their word: airblow mode at
			// data[132], condenser fan step count at data[134], and fan switching mode at
			// data[136].
			index += 2;
			if (data[index] == 0) str = Res2Str("manual");
			else if (data[index] == 1) str = Res2Str("auto");
			UpdateTextBlock(this.txtSetupAirblowType, str);

			index += 2;
			// A step count of 0 shows the unused text; any other count n shows as n followed by
			// the step suffix.
			if (data[index] == 0) str = Res2Str("unused");
			else str = data[index].ToString() + Res2Str("step");
			UpdateTextBlock(this.txtSetupCondensorFanStep, str);

			index += 2;
			if (data[index] == 0) str = "순차운전";
			else if (data[index] == 1) str = "적산교번";
			UpdateTextBlock(this.txtSetupCondensorFanSwitching, str);

			// The condenser fan HP setpoint, address 267, is signed tenths of bar and is also
			// shown beside the live HP reading. Its deviation follows at data[139..140].
			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}bar", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupCondensorFanHP, str);
			UpdateTextBlock(this.curSetupHP, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}bar", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupCondensorFanHPDev, str);

			// The pressure sources for LP (data[142], address 269) and HP (data[144], address 270)
			// use the same two labels that btnSetupLPPressure_Click and btnSetupHPPressure_Click
			// offer for values 0 and 1.
			index += 2;
			if (data[index] == 0) str = "압력센서";
			else if (data[index] == 1) str = "레코드";
			UpdateTextBlock(this.txtSetupLPPressure, str);

			index += 2;
			if (data[index] == 0) str = "압력센서";
			else if (data[index] == 1) str = "레코드";
			UpdateTextBlock(this.txtSetupHPPressure, str);

			// The run type at data[146] sets its own text and also the title over the first
			// contact-polarity line, so that caption changes with the product selection.
			index += 2;
			if (data[index] == 0)
			{
				UpdateTextBlock(this.txtSetupRunType, "유니트쿨러");
				UpdateTextBlock(this.txtCPFanTitle, "송풍기");
			}
			else if (data[index] == 1)
			{
				UpdateTextBlock(this.txtSetupRunType, "칠러");
				UpdateTextBlock(this.txtCPFanTitle, "펌프");
			}

			// The screw model is at data[148]. The same byte decides the stage labels above, the
			// ECO text, and the hot-gas compressor text below. Model 3 renames the four capacity
			// outputs and the three stage-threshold captions; models 0 to 2 share the other
			// captions.
			index += 2;
			if (data[index] == 0) str = "CSH";
			else if (data[index] == 1) str = "HS64";
			else if (data[index] == 2) str = "HS74";
			else if (data[index] == 3) str = "한벨";

			if (str == "한벨") // 한벨
			{
				UpdateTextBlock(this.txtOutput1, "SV1-NC");
				UpdateTextBlock(this.txtOutput2, "SV2-10%");
				UpdateTextBlock(this.txtOutput3, "SV3-50%");
				UpdateTextBlock(this.txtOutput4, "SV4-100%");
				UpdateTextBlock(this.txtSetup50or10Run, "10%운전");
				UpdateTextBlock(this.txtSetup75or50Stop, "50%정지");
				UpdateTextBlock(this.txtSetup75or50Run, "50%운전");
			}
			else // CSH, HS64, 74
			{
				UpdateTextBlock(this.txtOutput1, "CR1-25%");
				UpdateTextBlock(this.txtOutput2, "CR2-50%");
				UpdateTextBlock(this.txtOutput3, "CR3-75%");
				UpdateTextBlock(this.txtOutput4, "CR4-100%");
				UpdateTextBlock(this.txtSetup50or10Run, "50%운전");
				UpdateTextBlock(this.txtSetup75or50Stop, "75%정지");
				UpdateTextBlock(this.txtSetup75or50Run, "75%운전");
			}
			UpdateTextBlock(this.txtSetupScrewType, str);

			// The compressor start method is at data[150], addresses 273 and 150 in the same
			// mapping.
			index += 2;
			if (data[index] == 0) str = "Y-D방식";
			else if (data[index] == 1) str = "PW방식";
			UpdateTextBlock(this.txtSetupCompType, str);

			// The Y-D switch time is unsigned tenths of a second. Raw 25 shows 2.5 with the
			// seconds suffix, and 0 shows unused. btnSetupYDDelay_Click edits it with factor 10
			// and a range of 0.1 to 30.
			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = string.Format("{0:F1}초", (((double)uData) * 0.1));
			UpdateTextBlock(this.txtSetupYDDelay, str);

			// The step mode at data[154] selects between two label values only, 0 and 1.
			index += 2;
			if (data[index] == 0) str = "1단계";
			else if (data[index] == 1) str = "3단계";
			UpdateTextBlock(this.txtSetupStep, str);

			// Stage run time is in minutes, then four step delays and the start time in seconds,
			// over data[155..166]; each uses 0 as unused.
			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("minute");
			UpdateTextBlock(this.txtSetup50RunTime, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupStartTime, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetup1StepDelay, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetup2StepDelay, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetup3StepDelay, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetup4StepDelay, str);

			// The compressor stop temperature, data[167..168], is signed tenths with 0 as unused.
			// The injection output temperature and stop deviation that follow have no unused case
			// and always show a number.
			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			if (iData == 0) str = Res2Str("unused");
			else str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupCompStop, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupInjectionOutputTemp, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupInjectionStopDev, str);

			// The injection output mode is at data[174] and the injection delay at data[175..176],
			// in seconds with no unused case.
			index += 2;
			if (data[index] == 0) str = Res2Str("unused");
			else if (data[index] == 1) str = Res2Str("hours");
			else if (data[index] == 2) str = Res2Str("temper");
			UpdateTextBlock(this.txtSetupInjectionOutput, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupInjectionDelay, str);

			// The input contact polarity word is at data[177..178]. A set bit shows N.C and a
			// clear bit N.O. Bits 0x01 to 0x80 of data[178] cover the first eight inputs and those
			// of data[177] the next eight; data[178] = 0x05 marks fan and LP as N.C.
			index += 2;
			UpdateTextBlock(this.txtCPFan, (data[index] & 0x01) > 0 ? "N.C" : "N.O");
			UpdateTextBlock(this.txtCPComp, (data[index] & 0x02) > 0 ? "N.C" : "N.O");
			UpdateTextBlock(this.txtCPLP, (data[index] & 0x04) > 0 ? "N.C" : "N.O");
			UpdateTextBlock(this.txtCPHP, (data[index] & 0x08) > 0 ? "N.C" : "N.O");
			UpdateTextBlock(this.txtCPINT, (data[index] & 0x10) > 0 ? "N.C" : "N.O");
			UpdateTextBlock(this.txtCPOilFlow, (data[index] & 0x20) > 0 ? "N.C" : "N.O");
			UpdateTextBlock(this.txtCPOilLevel, (data[index] & 0x40) > 0 ? "N.C" : "N.O");
			UpdateTextBlock(this.txtCPOilDP, (data[index] & 0x80) > 0 ? "N.C" : "N.O");
			UpdateTextBlock(this.txtCPOilFan, (data[index - 1] & 0x01) > 0 ? "N.C" : "N.O");
			UpdateTextBlock(this.txtCPRP, (data[index - 1] & 0x02) > 0 ? "N.C" : "N.O");
			UpdateTextBlock(this.txtCPDefrosting, (data[index - 1] & 0x04) > 0 ? "N.C" : "N.O");
			UpdateTextBlock(this.txtCPRemote, (data[index - 1] & 0x08) > 0 ? "N.C" : "N.O");
			UpdateTextBlock(this.txtCPCF1, (data[index - 1] & 0x10) > 0 ? "N.C" : "N.O");
			UpdateTextBlock(this.txtCPCF2, (data[index - 1] & 0x20) > 0 ? "N.C" : "N.O");
			UpdateTextBlock(this.txtCPCF3, (data[index - 1] & 0x40) > 0 ? "N.C" : "N.O");
			UpdateTextBlock(this.txtCPCF4, (data[index - 1] & 0x80) > 0 ? "N.C" : "N.O");

			// Only the two lowest bits of data[180] are used, for water flow and supercooling. The
			// other six bits of that byte are not shown.
			index += 2;
			UpdateTextBlock(this.txtCPWF, (data[index] & 0x01) > 0 ? "N.C" : "N.O");
			UpdateTextBlock(this.txtCPSuperCooling, (data[index] & 0x02) > 0 ? "N.C" : "N.O");

			// 주의사항
			index = 182;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupWarnAirblow, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupWarnComp, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupWarnLPInput, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupWarnHPInput, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupWarnINT, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupWarnOilFlow, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupWarnOilLevel, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupWarnOilDP, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupWarnOilFan, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupWarnReverse, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupWarnDefrost, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupWarnRemote, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupWarnCondensorFan1, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupWarnCondensorFan2, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupWarnCondensorFan3, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupWarnCondensorFan4, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupWarnWaterFlow, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupWarnSuperCooling, str);

			// The LP instability alarm counts occurrences rather than seconds. It is shown with a
			// count suffix, and 0 means unused.
			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + "회";
			UpdateTextBlock(this.txtSetupWarnLPUnstable, str);

			// The differential pressure alarm, address 308, is signed tenths of bar with 0 as
			// unused. The delay after it has no unused value and always shows seconds.
			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			if (iData == 0) str = Res2Str("unused");
			else str = string.Format("{0:F1}bar", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupWarnDP, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupWarnDPDelay, str);

			// The high and low temperature alarms use -501 as unused instead of 0, because 0 lies
			// inside their -50.0 to 100.0 range. Raw -501 would read -50.1℃, one step below the
			// lowest value the edit dialog accepts.
			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			if (iData == -501) str = Res2Str("unused");
			else str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupWarnHighTemp, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			if (iData == -501) str = Res2Str("unused");
			else str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupWarnLowTemp, str);

			// Sensor-use flags sit at data[228] through data[238]. Each 1 shows the sensor's row
			// and sets its plot bit; 0 hides the row. With LP, HP and oil in use, bUseBit ends as
			// 0x01 | 0x02 | 0x20 = 0x23.
			index += 2;
			if (data[index] == 0)
			{
				str = Res2Str("unused");
				ShowGrid(this.rdLP, false);
			}
			else if (data[index] == 1)
			{
				str = Res2Str("used");
				ShowGrid(this.rdLP, true);
				bUseBit |= 0x01;
			}
			UpdateTextBlock(this.txtSetupLPSensor, str);

			index += 2;
			if (data[index] == 0)
			{
				str = Res2Str("unused");
				ShowGrid(this.rdHP, false);
			}
			else if (data[index] == 1)
			{
				str = Res2Str("used");
				ShowGrid(this.rdHP, true);
				bUseBit |= 0x02;
			}
			UpdateTextBlock(this.txtSetupHPSensor, str);

			index += 2;
			if (data[index] == 0)
			{
				str = Res2Str("unused");
				ShowGrid(this.rdOP, false);
			}
			else if (data[index] == 1)
			{
				str = Res2Str("used");
				ShowGrid(this.rdOP, true);
				bUseBit |= 0x04;
			}
			UpdateTextBlock(this.txtSetupOPSensor, str);

			index += 2;
			if (data[index] == 0)
			{
				str = Res2Str("unused");
				ShowGrid(this.rdDischarge, false);
			}
			else if (data[index] == 1)
			{
				str = Res2Str("used");
				ShowGrid(this.rdDischarge, true);
				bUseBit |= 0x08;
			}
			UpdateTextBlock(this.txtSetupDischargeSensor, str);

			index += 2;
			if (data[index] == 0)
			{
				str = Res2Str("unused");
				ShowGrid(this.rdTemp, false);
			}
			else if (data[index] == 1)
			{
				str = Res2Str("used");
				ShowGrid(this.rdTemp, true);
				bUseBit |= 0x10;
			}
			UpdateTextBlock(this.txtSetupControlSensor, str);

			index += 2;
			if (data[index] == 0)
			{
				str = Res2Str("unused");
				ShowGrid(this.rdOil, false);
			}
			else if (data[index] == 1)
			{
				str = Res2Str("used");
				ShowGrid(this.rdOil, true);
				bUseBit |= 0x20;
			}
			UpdateTextBlock(this.txtSetupOilSensor, str);

			// The AI7 selection is at data[240], address 318. 1 switches the seventh analog input
			// to MP: the MP row is shown, plot bit 0x40 is set and the sensor-alarm caption
			// changes. 0 means LP and hides the MP row. The MP read earlier tests this same byte,
			// so both agree within one frame.
			index += 2;
			if (data[index] == 0)
			{
				str = "LP";
				ShowGrid(this.rdMP, false);

				UpdateTextBlock(this.txtAlarmLPorMP, Res2Str("check_lp_outdoor_sensor"));
			}
			else if (data[index] == 1)
			{
				str = "MP";
				ShowGrid(this.rdMP, true);
				bUseBit |= 0x40;

				UpdateTextBlock(this.txtAlarmLPorMP, Res2Str("check_mp_sensor"));
			}
			UpdateTextBlock(this.txtSetupAI7, str);

			// Sensor calibration offsets sit at data[243..256], addresses 320 to 326, as signed
			// tenths, so raw -5 shows -0.5. The order is LP, HP, OP, discharge, control, oil, MP.
			index = 244;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}bar", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupLPCal, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}bar", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupHPCal, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}bar", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupOPCal, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupDischargeTempCal, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupControlTempCal, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupOilTempCal, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}bar", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupMPCal, str);

			// Defrost settings: mode bytes at data[260] and data[262], then cycle hours, defrost
			// minutes and count as unsigned words ending at 264, 266 and 268. The ten schedule
			// hour bytes (data[270..288]) and minute bytes (data[290..308]) do not appear in any
			// text block; they go only to the schedule dialog.
			index = 260;
			if (data[index] == 0) str = Res2Str("unused");
			else if (data[index] == 1) str = Res2Str("heater");
			else if (data[index] == 2) str = Res2Str("natural");
			else if (data[index] == 3) str = "핫가스";
			UpdateTextBlock(this.txtSetupDefrostType, str);

			index += 2;
			if (data[index] == 0) str = Res2Str("cycle");
			else if (data[index] == 1) str = "입력";
			else if (data[index] == 2) str = "주기횟수";
			else if (data[index] == 3) str = "콤프적산";
			UpdateTextBlock(this.txtSetupDefrostRun, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + Res2Str("hours");
			UpdateTextBlock(this.txtSetupDefrostCycle, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + Res2Str("minute");
			UpdateTextBlock(this.txtSetupDefrostTime, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + "회";
			UpdateTextBlock(this.txtSetupDefrostCount, str);

			// Post-defrost settings and the oil fan and OBCT setpoints sit at data[309..322],
			// addresses 353 to 359. The first two are seconds and the third minutes, each with 0
			// as unused; the four that follow are signed tenths of a degree.
			index = 310;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupAfterAirblowDelay, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupAfterCoolingDelay, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("minute");
			UpdateTextBlock(this.txtSetupAfterHighTemp, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupOilFanTemp, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupOilFanTempDev, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupOBCTTemp, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupOBCTTempDev, str);

			// Run-hour counters for airblow, the compressor and four condenser fans are unsigned
			// words ending at data[332] through data[342]. They are display-only: no click handler
			// writes them.
			index = 332;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + Res2Str("hours");
			UpdateTextBlock(this.txtAccumTimeAirblow, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + Res2Str("hours");
			UpdateTextBlock(this.txtAccumTimeComp, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + Res2Str("hours");
			UpdateTextBlock(this.txtAccumTimeCondensorFan1, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + Res2Str("hours");
			UpdateTextBlock(this.txtAccumTimeCondensorFan2, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + Res2Str("hours");
			UpdateTextBlock(this.txtAccumTimeCondensorFan3, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + Res2Str("hours");
			UpdateTextBlock(this.txtAccumTimeCondensorFan4, str);

			// The AO1 and AO2 source selections are at data[352] and data[354], addresses 374 and
			// 375, with the same three labels the handlers offer.
			index = 352;
			if (data[index] == 0) str = Res2Str("control_temper");
			else if (data[index] == 1) str = "LP";
			else if (data[index] == 2) str = "HP";
			UpdateTextBlock(this.txtSetupAO1, str);

			index += 2;
			if (data[index] == 0) str = Res2Str("control_temper");
			else if (data[index] == 1) str = "LP";
			else if (data[index] == 2) str = "HP";
			UpdateTextBlock(this.txtSetupAO2, str);

			// Record limits sit at data[367..374]: temperature upper, then lower (addresses 382,
			// 383), then pressure lower, then upper (384, 385). Lower comes before upper for
			// pressure, so the text-block order differs from the temperature pair.
			index = 368;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupTempUpperLimit, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}℃", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupTempLowerLimit, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}bar", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupPressureLowerLimit, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}bar", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupPressureUpperLimit, str);

			// data[383..384] holds the HP alarm, address 390, as signed tenths of bar with no
			// unused case.
			index = 384;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			str = string.Format("{0:F1}bar", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupWarnHP, str);

			// The delay for a start after stop, address 391, is in seconds with 0 as unused. The
			// hot-gas LSV flag at data[388] follows.
			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			if (uData == 0) str = Res2Str("unused");
			else str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupStopAfterStart, str);

			index += 2;
			if (data[index] == 0) str = Res2Str("unused");
			else if (data[index] == 1) str = Res2Str("used");
			UpdateTextBlock(this.txtSetupHotGasLSV, str);

			// The hot-gas compressor stage is at data[390]. Values 1 and 2 name 50% and 75%, or
			// 10% and 50% for screw model 3, matching the lists in btnSetupHotGasComp_Click.
			index += 2;
			if (data[148] != 3)
			{
				if (data[index] == 0) str = Res2Str("unused");
				else if (data[index] == 1) str = "50%";
				else if (data[index] == 2) str = "75%";
				else if (data[index] == 3) str = "100%";
			}
			else
			{
				if (data[index] == 0) str = Res2Str("unused");
				else if (data[index] == 1) str = "10%";
				else if (data[index] == 2) str = "50%";
				else if (data[index] == 3) str = "100%";
			}
			UpdateTextBlock(this.txtSetupHotGasComp, str);

			// The MP alarm pressure, address 394, is signed tenths with 0 as unused. Its delay in
			// seconds follows with no unused case.
			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			iData = BitConverter.ToInt16(tmpValue, 0);
			if (iData == 0) str = Res2Str("unused");
			else str = string.Format("{0:F1}bar", (((double)iData) * 0.1));
			UpdateTextBlock(this.txtSetupWarnMP, str);

			index += 2;
			tmpValue[0] = data[index];
			tmpValue[1] = data[index - 1];
			uData = BitConverter.ToUInt16(tmpValue, 0);
			str = uData.ToString() + Res2Str("sec");
			UpdateTextBlock(this.txtSetupWarnMPDelay, str);

			// The DI6 function is at data[396], the highest offset this method reads. 0 labels the
			// input and its alarm as oil flow, and 1 labels both as MVP. btnSetupWarnOilFlow_Click
			// makes the same choice for its dialog title.
			index += 2;
			if (data[index] == 0)
			{
				UpdateTextBlock(this.txtSetupDI6, "OFS");
				UpdateTextBlock(this.txtCPOilFlowTitle, "오일흐름");
				UpdateTextBlock(this.txtSetupWarnOilFlowText, "오일흐름경보");
			}
			else if (data[index] == 1)
			{
				UpdateTextBlock(this.txtSetupDI6, "MVP");
				UpdateTextBlock(this.txtCPOilFlowTitle, "MVP");
				UpdateTextBlock(this.txtSetupWarnOilFlowText, "MVP");
			}

			// 제상시간표
			if (this.defrostScheduleWnd != null)
			{
				// Runs only while the schedule dialog is open. It passes data[4] and data[6] to
				// SetCurrentTime, then sends ten entries. Entry n takes its hour from data[268 +
				// 2n] and its minute from data[288 + 2n]; these are the bytes that
				// SetDefrostTimeForDWController writes through addresses 332 + n and 342 + n.
				this.defrostScheduleWnd.scheduleChart.SetCurrentTime(data[4], data[6]);

				index = 270;
				// Every entry also gets the low byte of the defrost-time word decoded above into
				// txtSetupDefrostTime, so all ten entries share one duration.
				this.defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[index], data[index + 20], (UInt16)data[266]);
				this.defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[index + 2], data[index + 22], (UInt16)data[266]);
				this.defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[index + 4], data[index + 24], (UInt16)data[266]);
				this.defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[index + 6], data[index + 26], (UInt16)data[266]);
				this.defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[index + 8], data[index + 28], (UInt16)data[266]);
				this.defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[index + 10], data[index + 30], (UInt16)data[266]);
				this.defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[index + 12], data[index + 32], (UInt16)data[266]);
				this.defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[index + 14], data[index + 34], (UInt16)data[266]);
				this.defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[index + 16], data[index + 36], (UInt16)data[266]);
				this.defrostScheduleWnd.scheduleChart.SetDefrostTime(10, data[index + 18], data[index + 38], (UInt16)data[266]);
			}

			// The graph update comes last, after every field is decoded, so bUseBit includes every
			// sensor flag of this frame.
			UpdateRealtimeGraph(cur_LP, cur_HP, cur_OP, cur_Discharge, cur_Temp, cur_Oil, cur_MP, bUseBit);
		}

		/// <summary>
		/// Queues the sample on the plotter's dispatcher without waiting, so UpdateUI returns at
		/// once and the bound collections change only on the UI thread. The argument order follows
		/// Init's series order.
		/// </summary>
		private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, 
										double value5, double value6, double value7, byte bUseBit)
		{
			this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
				value1, value2, value3, value4, value5, value6, value7, bUseBit);
		}

		private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4,
												double value5, double value6, double value7, byte bUseBit);

		/// <summary>
		/// Runs on the UI thread. It first drops points older than the graph width from the front
		/// of each collection, then appends one point per used sensor. All new points carry the
		/// same now, so the seven lines stay aligned in time. Any exception is logged and
		/// swallowed, so a failed sample is simply missing from the plot.
		/// </summary>
		private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4,
												double value5, double value6, double value7, byte bUseBit)
		{
			// This timestamp is taken once and used both for the duplicate check and for every new
			// point.
			DateTime now = DateTime.Now;
			try
			{
				// Points are appended in time order, so expired ones are at the front, and the
				// loop stops at the first point still inside the window. RealtimeGraphWidth is in
				// minutes: with 10 the cutoff is 600 s, and a point 601 s old is removed.
				while ((rtgraph_col1.Count > 0))
				{
					RealtimeGraphItem item = rtgraph_col1[0];
					// Age is measured against a fresh DateTime.Now on each pass, not the now
					// captured above, so the check uses the current time even if trimming takes a
					// while.
					if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col1.RemoveAt(0);
					else
					{
						break;
					}
				}

				while ((rtgraph_col2.Count > 0))
				{
					RealtimeGraphItem item = rtgraph_col2[0];
					if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col2.RemoveAt(0);
					else
					{
						break;
					}
				}

				while ((rtgraph_col3.Count > 0))
				{
					RealtimeGraphItem item = rtgraph_col3[0];
					if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col3.RemoveAt(0);
					else
					{
						break;
					}
				}

				while ((rtgraph_col4.Count > 0))
				{
					RealtimeGraphItem item = rtgraph_col4[0];
					if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col4.RemoveAt(0);
					else
					{
						break;
					}
				}

				while ((rtgraph_col5.Count > 0))
				{
					RealtimeGraphItem item = rtgraph_col5[0];
					if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col5.RemoveAt(0);
					else
					{
						break;
					}
				}

				while ((rtgraph_col6.Count > 0))
				{
					RealtimeGraphItem item = rtgraph_col6[0];
					if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col6.RemoveAt(0);
					else
					{
						break;
					}
				}

				while ((rtgraph_col7.Count > 0))
				{
					RealtimeGraphItem item = rtgraph_col7[0];
					if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col7.RemoveAt(0);
					else
					{
						break;
					}
				}

				// A sample whose time is not after col1's newest point is skipped, for example
				// when two queued calls fall in the same clock tick. Only col1 is checked; when LP
				// is unused col1 stays empty and the check does nothing.
				if (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
					if (now <= item.Date) return;
				}

				// Each series gets a point only when its bit is set. A sensor switched off stops
				// receiving points, and its line disappears once its last points age past the
				// width.
				if ((bUseBit & 0x01) > 0) rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
				if ((bUseBit & 0x02) > 0) rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
				if ((bUseBit & 0x04) > 0) rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
				if ((bUseBit & 0x08) > 0) rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = value4 });
				if ((bUseBit & 0x10) > 0) rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = value5 });
				if ((bUseBit & 0x20) > 0) rtgraph_col6.Add(new RealtimeGraphItem() { Date = now, Rate = value6 });
				if ((bUseBit & 0x40) > 0) rtgraph_col7.Add(new RealtimeGraphItem() { Date = now, Rate = value7 });
			}
			catch (System.Exception ex)
			{
				// Both the message and the stack trace go to the log, with the class and method
				// name as a prefix.
				Util.Logging.PrintLog("DV_SCCoolerBitzer1cyclesPremiumV201::UpdateRealtimeGraphCall() : " + ex.Message
					+ "\n" + ex.StackTrace);
			}
		}

		#region [이벤트처리]
		/// <summary>
		/// Toggles power through the base helper. It targets address 244 and passes recent_data[44]
		/// as the current value with the POWER bit as mask. With no controller it shows an error
		/// box and sends nothing.
		/// </summary>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (this.controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			SetupChangePowerValue(244, (ushort)this.controller.recent_data[44], (ushort)(SysLEDFlag.POWER));
		}

		/// <summary>
		/// Only the temperature modes edit this setpoint. Control type 1 caps it one raw step below
		/// recent_data[58], the 50% run threshold: raw 50 gives a 4.9 maximum. Type 2 uses a fixed
		/// -50.0 to 100.0, and pressure-only mode 0 does nothing. Address 255 with factor 10
		/// matches the tenths UpdateUI shows.
		/// </summary>
		private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
		{
			if (controller.recent_data[ 63] == 1) // 온도
			{
				SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemp.Text,
					"℃", 255, 10, "범위:-50.0~" + ((this.controller.recent_data[58] - 1) * 0.1).ToString() + "℃", -50, ((this.controller.recent_data[58] - 1) * 0.1));
			}
			else if (this.controller.recent_data[63] == 2) // 온도+압력
			{
				SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemp.Text,
					"℃", 255, 10, "범위:-50.0~100.0℃", -50, 100);
			}
		}

		/// <summary>
		/// Temperature deviation, address 256, factor 10. The 0.1 to 9.9 range keeps the raw value
		/// between 1 and 99.
		/// </summary>
		private void btnSetupTempDev_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue("온도편차", this.txtSetupTempDev.Text, "℃",
					256, 10, "범위:0.1~9.9℃", 0.1, 9.9);
		}

		/// <summary>
		/// The LP setpoint can be edited in pressure and combined modes. Its upper bound is again
		/// one raw step below the 50% run threshold in recent_data[58], so the setpoint always
		/// stays under the first stage.
		/// </summary>
		private void btnSetupLP_Click(object sender, RoutedEventArgs e)
		{
			if (this.controller.recent_data[63] == 0 || this.controller.recent_data[63] == 2)
			{
				SetupControllerValue("저압설정", this.txtSetupLP.Text,
					"bar", 257, 10, "범위:-1.0~" + ((this.controller.recent_data[58] - 1) * 0.1).ToString() + "bar", -1, ((this.controller.recent_data[58] - 1) * 0.1));
			}
		}

		/// <summary>
		/// The stage thresholds form a chain: base &lt; 50% run ≤ 75% stop &lt; 75% run ≤ 100% stop
		/// &lt; 100% run. Here 50% run must be at least one raw step above the base (LP at [57] in
		/// pressure modes, temperature at [55] in mode 1) and at most 75% stop at [59]. With LP raw
		/// 20 and 75% stop raw 40, the range is 2.1 to 4.0.
		/// </summary>
		private void btnSetup50Run_Click(object sender, RoutedEventArgs e)
		{
			if (this.controller.recent_data[ 63] == 0 || this.controller.recent_data[63] == 2)
			{
				SetupControllerValue("50%운전", this.txtSetup50Run.Text,
					"bar", 258, 10, "범위:" + ((this.controller.recent_data[57] + 1) * 0.1) + "~" + ((this.controller.recent_data[59]) * 0.1) + "bar", ((this.controller.recent_data[57] + 1) * 0.1), ((this.controller.recent_data[59]) * 0.1));
			}
			else if (this.controller.recent_data[ 63] == 1)
			{
				SetupControllerValue("50%운전", this.txtSetup50Run.Text,
					"℃", 258, 10, "범위:" + ((this.controller.recent_data[55] + 1) * 0.1) + "~" + ((this.controller.recent_data[59]) * 0.1) + "℃", ((this.controller.recent_data[55] + 1) * 0.1), ((this.controller.recent_data[59]) * 0.1));
			}
		}

		/// <summary>
		/// 75% stop may equal the 50% run value at [58] and must stay one step below 75% run at
		/// [60].
		/// </summary>
		private void btnSetup75Stop_Click(object sender, RoutedEventArgs e)
		{
			if (this.controller.recent_data[ 63] == 0 || this.controller.recent_data[63] == 2)
			{
				SetupControllerValue("75%정지", this.txtSetup75Stop.Text,
					"bar", 259, 10, "범위:" + ((this.controller.recent_data[58]) * 0.1) + "~" + ((this.controller.recent_data[60] - 1) * 0.1) + "bar", ((this.controller.recent_data[58]) * 0.1), ((this.controller.recent_data[60] - 1) * 0.1));
			}
			else if (this.controller.recent_data[ 63] == 1)
			{
				SetupControllerValue("75%정지", this.txtSetup75Stop.Text,
					"℃", 259, 10, "범위:" + ((this.controller.recent_data[58]) * 0.1) + "~" + ((this.controller.recent_data[60] - 1) * 0.1) + "℃", ((this.controller.recent_data[58]) * 0.1), ((this.controller.recent_data[60] - 1) * 0.1));
			}
		}

		/// <summary>
		/// 75% run goes from one step above 75% stop at [59] up to 100% stop at [61].
		/// </summary>
		private void btnSetup75Run_Click(object sender, RoutedEventArgs e)
		{
			if (this.controller.recent_data[63] == 0 || this.controller.recent_data[63] == 2)
			{
				SetupControllerValue("75%운전", this.txtSetup75Run.Text,
					"bar", 260, 10, "범위:" + ((this.controller.recent_data[59] + 1) * 0.1) + "~" + ((this.controller.recent_data[61]) * 0.1) + "bar", ((this.controller.recent_data[59] + 1) * 0.1), ((this.controller.recent_data[61]) * 0.1));
			}
			else if (this.controller.recent_data[ 63] == 1)
			{
				SetupControllerValue("75%운전", this.txtSetup75Run.Text,
					"℃", 260, 10, "범위:" + ((this.controller.recent_data[59] + 1) * 0.1) + "~" + ((this.controller.recent_data[61]) * 0.1) + "℃", ((this.controller.recent_data[59] + 1) * 0.1), ((this.controller.recent_data[61]) * 0.1));
			}
		}

		/// <summary>
		/// 100% stop goes from 75% run at [60] to one step below 100% run at [62].
		/// </summary>
		private void btnSetup100Stop_Click(object sender, RoutedEventArgs e)
		{
			if (this.controller.recent_data[ 63] == 0 || this.controller.recent_data[63] == 2)
			{
				SetupControllerValue("100%정지", this.txtSetup100Stop.Text,
					"bar", 261, 10, "범위:" + ((this.controller.recent_data[60]) * 0.1) + "~" + ((this.controller.recent_data[62] - 1) * 0.1) + "bar", ((this.controller.recent_data[60]) * 0.1), ((this.controller.recent_data[62] - 1) * 0.1));
			}
			else if (this.controller.recent_data[ 63] == 1)
			{
				SetupControllerValue("100%정지", this.txtSetup100Stop.Text,
					"℃", 261, 10, "범위:" + ((this.controller.recent_data[60]) * 0.1) + "~" + ((this.controller.recent_data[62] - 1) * 0.1) + "℃", ((this.controller.recent_data[60]) * 0.1), ((this.controller.recent_data[62] - 1) * 0.1));
			}
		}

		/// <summary>
		/// 100% run has only a lower link, one step above 100% stop at [61]. Its upper bound is
		/// fixed at 15.0 bar or 100.0℃.
		/// </summary>
		private void btnSetup100Run_Click(object sender, RoutedEventArgs e)
		{
			if (this.controller.recent_data[ 63] == 0 || this.controller.recent_data[63] == 2)
			{
				SetupControllerValue("100%운전", this.txtSetup100Run.Text,
					"bar", 262, 10, "범위:" + ((this.controller.recent_data[61] + 1) * 0.1) + "~15.0bar", ((this.controller.recent_data[61] + 1) * 0.1), 15);
			}
			else if (this.controller.recent_data[ 63] == 1)
			{
				SetupControllerValue("100%운전", this.txtSetup100Run.Text,
					"℃", 262, 10, "범위:" + ((this.controller.recent_data[61] + 1) * 0.1) + "~100.0℃", ((this.controller.recent_data[61] + 1) * 0.1), 100);
			}
		}

		/// <summary>
		/// The delay handlers share one pattern. Here that is address 248 with factor 1 and a range
		/// of 1 to 250, and 0 is offered as the separate unused value. The last argument is true
		/// when the current raw value in recent_data[48] is that 0.
		/// </summary>
		private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), this.txtSetupPowerReturn.Text,
						Res2Str("sec"), 248, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[48] == 0));
		}

		private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), this.txtSetupStopDelay.Text,
						Res2Str("sec"), 249, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[49] == 0));
		}

		private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), this.txtSetupCompDelay.Text,
						Res2Str("sec"), 250, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[50] == 0));
		}

		private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("콤프재기동", this.txtSetupCompRestart.Text,
						Res2Str("sec"), 251, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"), (this.controller.recent_data[51] == 0));
		}

		private void btnSetupCondensorFanDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("응축팬지연", this.txtSetupCondensorFanDelay.Text,
						Res2Str("sec"), 252, 1, "범위:1~252초", 1, 252, true, 0, Res2Str("unused"), (this.controller.recent_data[52] == 0));
		}

		/// <summary>
		/// Offers the same special values UpdateUI decodes at data[112]: 0 unused, -1 the middle
		/// stage and -2 100%, alongside 1 to 60 minutes. When the screw model in recent_data[72] is
		/// 3, the middle stage is named 50% instead of 75%.
		/// </summary>
		private void btnSetupECOOutput_Click(object sender, RoutedEventArgs e)
		{
			if (this.controller.recent_data[72] != 3)
			{
				SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
				items.Add(0, Res2Str("unused"));
				items.Add(-1, "75%");
				items.Add(-2, "100%");

				SetupControllerValue_MultiMatchedValue("ECO출력설정", this.txtSetupECOOutput.Text,
							Res2Str("minute"), 254, 1, "범위:1~60분", 1, 60, true, items, this.controller.recent_data[54]);
			}
			else
			{
				SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
				items.Add(0, Res2Str("unused"));
				items.Add(-1, "50%");
				items.Add(-2, "100%");

				SetupControllerValue_MultiMatchedValue("ECO출력설정", this.txtSetupECOOutput.Text,
							Res2Str("minute"), 254, 1, "범위:1~60분", 1, 60, true, items, this.controller.recent_data[54]);
			}
		}

		/// <summary>
		/// DI6 function, address 396. The choice also renames the oil flow alarm and contact
		/// captions in the next frame.
		/// </summary>
		private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, "OFS");
			items.Add(1, "MVP");
			SetupControllerListValue("DI6", this.controller.recent_data[196], 396, true, items);
		}

		/// <summary>
		/// Control type, address 263. The next frame shows or hides the setpoint buttons and
		/// switches threshold units as decoded at data[130].
		/// </summary>
		private void btnSetupControlType_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, "압력");
			items.Add(1, Res2Str("temper"));
			items.Add(2, "온도+압력");
			SetupControllerListValue("제어방식", this.controller.recent_data[63], 263, true, items);
		}

		private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("manual"));
			items.Add(1, Res2Str("auto"));
			SetupControllerListValue("송풍운전", this.controller.recent_data[64], 264, true, items);
		}

		/// <summary>
		/// Condenser fan step count, address 265, 0 to 4, where 0 is unused.
		/// </summary>
		private void btnSetupCondensorFanStep_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("step1"));
			items.Add(2, Res2Str("step2"));
			items.Add(3, Res2Str("step3"));
			items.Add(4, Res2Str("step4"));
			SetupControllerListValue("응축팬스텝", this.controller.recent_data[65], 265, true, items);
		}

		private void btnSetupCondensorFanSwitching_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("sequencial_switching"));
			items.Add(1, Res2Str("integral_shift"));
			SetupControllerListValue("응축팬교번", this.controller.recent_data[66], 266, true, items);
		}

		/// <summary>
		/// Condenser fan HP setpoint, address 267, factor 10. Its -1.0 to 35.0 range allows a
		/// slightly negative value.
		/// </summary>
		private void btnSetupCondensorFanHP_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue("응축팬고압설정", this.txtSetupCondensorFanHP.Text,
						"bar", 267, 10, "범위:-1.0~35.0bar", -1, 35);
		}

		private void btnSetupCondensorFanHPDev_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue("응축팬고압편차", this.txtSetupCondensorFanHPDev.Text,
						"bar", 268, 10, "범위:0.1~5.0bar", 0.1, 5.0);
		}

		/// <summary>
		/// The LP pressure source goes through the manager's list setup with onPreSetup as
		/// callback, so choosing a value can also change the AI7 address.
		/// </summary>
		private void btnSetupLPPressure_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, "압력센서");
			items.Add(1, "레코드");
			XProtocolManager.Instance().ChangeControllerListValueSetup(this.controller,
				"저압압력설정", this.controller.recent_data[69], 269, items, true, onPreSetup);
		}

		/// <summary>
		/// The AI7 selection uses the same callback, so the LP pressure source and AI7 are kept
		/// consistent from either side.
		/// </summary>
		private void btnSetupAI7_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, "LP");
			items.Add(1, "MP");
			XProtocolManager.Instance().ChangeControllerListValueSetup(this.controller,
				"AI7입력설정", this.controller.recent_data[118], 318, items, true, onPreSetup);
		}

		/// <summary>
		/// Keeps the LP pressure source and AI7 from both being 1. Choosing 1 at address 269 also
		/// writes 0 to 318, putting AI7 back to LP. Choosing 1 at 318, MP, also writes 0 to 269.
		/// Events for any other controller fail the reference check and are ignored.
		/// </summary>
		void onPreSetup(object sender, ControllerSetupArgs e)
		{
			if (this.controller == sender)
			{
				if (e.Address == 269 && e.Value == 1) SetValueForController(318, 0);
				else if (e.Address == 318 && e.Value == 1) SetValueForController(269, 0);
			}
		}

		private void btnSetupHPPressure_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, "압력센서");
			items.Add(1, "레코드");
			SetupControllerListValue("고압압력설정", this.controller.recent_data[70], 270, true, items);
		}

		private void btnSetupRunType_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, "유니트쿨러");
			items.Add(1, "칠러");
			SetupControllerListValue("제품설정", this.controller.recent_data[71], 271, true, items);
		}

		/// <summary>
		/// The screw model chosen here, address 272 and recent_data[72], changes the stage labels,
		/// the ECO choices and the hot-gas choices shown from the next frame on.
		/// </summary>
		private void btnSetupScrewType_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, "CSH");
			items.Add(1, "HS64");
			items.Add(2, "HS74");
			items.Add(3, "한벨");
			SetupControllerListValue("스크류모델", this.controller.recent_data[72], 272, true, items);
		}

		private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, "Y-D방식");
			items.Add(1, "PW방식");
			SetupControllerListValue("콤프운전방식", this.controller.recent_data[73], 273, true, items);
		}

		/// <summary>
		/// The Y-D switch time uses factor 10, so 0.1 to 30.0 s maps to raw 1 to 300, with 0 as
		/// unused.
		/// </summary>
		private void btnSetupYDDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("Y-D전환시간", this.txtSetupYDDelay.Text,
						Res2Str("sec"), 274, 10, "범위:0.1~30.0초", 0.1, 30, true, 0, Res2Str("unused"), (this.controller.recent_data[74] == 0));
		}

		private void btnSetupStep_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, "1단계");
			items.Add(1, "3단계");
			SetupControllerListValue("단계운전설정", this.controller.recent_data[75], 275, true, items);
		}

		/// <summary>
		/// Stage run time, address 276, in minutes from 1 to 240, with 0 as unused.
		/// </summary>
		private void btnSetup50RunTime_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("50%운전설정", this.txtSetup50RunTime.Text,
						Res2Str("minute"), 276, 1, "범위:1~240분", 1, 240, true, 0, Res2Str("unused"), (this.controller.recent_data[76] == 0));
		}

		private void btnSetupStartTime_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("스타트시간", this.txtSetupStartTime.Text,
						Res2Str("sec"), 277, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[77] == 0));
		}

		private void btnSetup1StepDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("1스텝지연시간", this.txtSetup1StepDelay.Text,
						Res2Str("sec"), 278, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[78] == 0));
		}

		private void btnSetup2StepDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("2스텝지연시간", this.txtSetup2StepDelay.Text,
						Res2Str("sec"), 279, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[79] == 0));
		}

		private void btnSetup3StepDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("3스텝지연시간", this.txtSetup3StepDelay.Text,
						Res2Str("sec"), 280, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[80] == 0));
		}

		private void btnSetup4StepDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("4스텝지연시간", this.txtSetup4StepDelay.Text,
						Res2Str("sec"), 281, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[81] == 0));
		}

		/// <summary>
		/// Start output after stop, address 391, 1 to 360 s, with 0 as unused. The current value
		/// comes from recent_data[191].
		/// </summary>
		private void btnSetupStartAfterStop_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("정지후 스타트출력", this.txtSetupStopAfterStart.Text,
						Res2Str("sec"), 391, 1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), (this.controller.recent_data[191] == 0));
		}

		/// <summary>
		/// The alarm delay handlers from here to the supercooling one use addresses 289 to 306 with
		/// factor 1, a range of 1 to 250 s, and 0 as unused. Each reads its current raw value at
		/// its address minus 200.
		/// </summary>
		private void btnSetupWarnAirblow_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("정지후 스타트출력", this.txtSetupWarnAirblow.Text,
						Res2Str("sec"), 289, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[89] == 0));
		}

		private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), this.txtSetupWarnComp.Text,
						Res2Str("sec"), 290, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[90] == 0));
		}

		private void btnSetupWarnLPInput_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("저압입력경보", this.txtSetupWarnLPInput.Text,
						Res2Str("sec"), 291, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[91] == 0));
		}

		private void btnSetupWarnHPInput_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("고압입력경보", this.txtSetupWarnHPInput.Text,
						Res2Str("sec"), 292, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[92] == 0));
		}

		private void btnSetupWarnINT_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("int_alarm"), this.txtSetupWarnINT.Text,
						Res2Str("sec"), 293, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[93] == 0));
		}

		/// <summary>
		/// The title follows DI6 in recent_data[196]. Address 294 and the range stay the same in
		/// both cases.
		/// </summary>
		private void btnSetupWarnOilFlow_Click(object sender, RoutedEventArgs e)
		{
			if (this.controller.recent_data[196] == 0)
			{
				SetupControllerValue_SingleMatchedValue("오일흐름경보", this.txtSetupWarnOilFlow.Text,
							Res2Str("sec"), 294, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[94] == 0));
			}
			else
			{
				SetupControllerValue_SingleMatchedValue("MVP", this.txtSetupWarnOilFlow.Text,
							Res2Str("sec"), 294, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[94] == 0));
			}
		}

		private void btnSetupWarnOilLevel_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("오일레벨경보", this.txtSetupWarnOilLevel.Text,
						Res2Str("sec"), 295, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[95] == 0));
		}

		private void btnSetupWarnOilDP_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("오일차압경보", this.txtSetupWarnOilDP.Text,
						Res2Str("sec"), 296, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[96] == 0));
		}

		private void btnSetupWarnOilFan_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("오일팬 경보", this.txtSetupWarnOilFan.Text,
						Res2Str("sec"), 297, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[97] == 0));
		}

		private void btnSetupWarnReverse_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_rp"), this.txtSetupWarnReverse.Text,
						Res2Str("sec"), 298, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[98] == 0));
		}

		private void btnSetupWarnDefrost_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("제상감지", this.txtSetupWarnDefrost.Text,
						Res2Str("sec"), 299, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[99] == 0));
		}

		private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("리모트감지", this.txtSetupWarnRemote.Text,
						Res2Str("sec"), 300, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[100] == 0));
		}

		private void btnSetupWarnCondensorFan1_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("응축팬1경보", this.txtSetupWarnCondensorFan1.Text,
						Res2Str("sec"), 301, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[101] == 0));
		}

		private void btnSetupWarnCondensorFan2_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("응축팬2경보", this.txtSetupWarnCondensorFan2.Text,
						Res2Str("sec"), 302, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[102] == 0));
		}

		private void btnSetupWarnCondensorFan3_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("응축팬3경보", this.txtSetupWarnCondensorFan3.Text,
						Res2Str("sec"), 303, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[103] == 0));
		}

		private void btnSetupWarnCondensorFan4_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("응축팬4경보", this.txtSetupWarnCondensorFan4.Text,
						Res2Str("sec"), 304, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[104] == 0));
		}

		private void btnSetupWarnWaterFlow_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("물흐름경보", this.txtSetupWarnWaterFlow.Text,
						Res2Str("sec"), 305, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[105] == 0));
		}

		private void btnSetupWarnSuperCooling_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("supercooling_alarm"), this.txtSetupWarnSuperCooling.Text,
						Res2Str("sec"), 306, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[106] == 0));
		}

		/// <summary>
		/// LP instability alarm, address 307, counts 1 to 20 with 0 as unused, matching the count
		/// suffix UpdateUI shows.
		/// </summary>
		private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("저압불안정경보", this.txtSetupWarnLPUnstable.Text,
						"회", 307, 1, "범위:1~20회", 1, 20, true, 0, Res2Str("unused"), (this.controller.recent_data[107] == 0));
		}

		/// <summary>
		/// HP alarm, address 390, factor 10, range -1.1 to 35. This handler has no unused choice.
		/// </summary>
		private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("hp_alarm"), this.txtSetupWarnHP.Text,
						"bar", 390, 10, "범위:-1.1~35.0℃", -1.1, 35);
		}

		/// <summary>
		/// Differential pressure alarm, address 308, 0.1 to 10.0 bar in tenths, with 0 as unused.
		/// </summary>
		private void btnSetupWarnDP_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("차압경보", this.txtSetupWarnDP.Text,
						"bar", 308, 10, "범위:0.1~10.0bar", 0.1, 10, true, 0, Res2Str("unused"), (this.controller.recent_data[108] == 0));
		}

		/// <summary>
		/// The differential pressure alarm delay, address 309, has no unused choice and accepts 1
		/// to 600 s.
		/// </summary>
		private void btnSetupWarnDPDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("dp_alarm_time"), this.txtSetupWarnDPDelay.Text,
						Res2Str("sec"), 309, 1, "범위:1~600초", 1, 600);
		}

		/// <summary>
		/// MP alarm pressure, address 394, factor 10, 0.0 to 10.0 bar. Its delay follows at address
		/// 395.
		/// </summary>
		private void btnSetupWarnMP_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("중압설정", this.txtSetupWarnMP.Text,
						"bar", 394, 10, "범위:0.0~10.0bar", 0, 10);
		}

		private void btnSetupWarnMPDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("중압경보", this.txtSetupWarnMPDelay.Text,
						Res2Str("sec"), 395, 1, "범위:1~600초", 1, 600);
		}

		/// <summary>
		/// High-temperature alarm: -501 is offered as the unused value, matching UpdateUI's
		/// sentinel. The range is -50.0 to 100.0 at factor 10.
		/// </summary>
		private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), this.txtSetupWarnHighTemp.Text,
						"℃", 310, 10, "범위:-50.0~100.0℃", -50, 100, true, -501, Res2Str("unused"), (this.controller.recent_data[110] == -501));
		}

		private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), this.txtSetupWarnLowTemp.Text,
						"℃", 311, 10, "범위:-50.0~100.0℃", -50, 100, true, -501, Res2Str("unused"), (this.controller.recent_data[111] == -501));
		}

		/// <summary>
		/// Sensor-use lists write addresses 312 to 317. Turning a sensor off hides its row and
		/// stops its plot line from the next frame on.
		/// </summary>
		private void btnSetupLPSensor_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));
			SetupControllerListValue("LP센서 사용유무", this.controller.recent_data[112], 312, true, items);
		}

		private void btnSetupHPSensor_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));
			SetupControllerListValue("HP센서 사용유무", this.controller.recent_data[113], 313, true, items);
		}

		private void btnSetupOPSensor_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));
			SetupControllerListValue("OP센서 사용유무", this.controller.recent_data[114], 314, true, items);
		}

		private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));
			SetupControllerListValue("토출센서 사용유무", this.controller.recent_data[115], 315, true, items);
		}

		private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));
			SetupControllerListValue("제어센서 사용유무", this.controller.recent_data[116], 316, true, items);
		}

		private void btnSetupOilSensor_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));
			SetupControllerListValue("오일센서 사용유무", this.controller.recent_data[117], 317, true, items);
		}

		/// <summary>
		/// Calibration offsets, addresses 320 to 326, ±9.9 at factor 10, so raw values run from -99
		/// to 99.
		/// </summary>
		private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("LP센서보정", this.txtSetupLPCal.Text,
						"bar", 320, 10, "범위:-9.9~9.9bar", -9.9, 9.9);
		}

		private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("HP센서보정", this.txtSetupHPCal.Text,
						"bar", 321, 10, "범위:-9.9~9.9bar", -9.9, 9.9);
		}

		private void btnSetupOPCal_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("OP센서보정", this.txtSetupOPCal.Text,
						"bar", 322, 10, "범위:-9.9~9.9bar", -9.9, 9.9);
		}

		private void btnSetupMPCal_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("MP센서보정", this.txtSetupMPCal.Text,
						"bar", 326, 10, "범위:-9.9~9.9bar", -9.9, 9.9);
		}

		private void btnSetupControlTempCal_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("control_temper_cal"), this.txtSetupControlTempCal.Text,
						"℃", 324, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
		}

		private void btnSetupDischargeTempCal_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("토출센서보정", this.txtSetupDischargeTempCal.Text,
						"℃", 323, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
		}

		private void btnSetupOilTempCal_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("토출센서보정", this.txtSetupOilTempCal.Text,
						"℃", 325, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
		}

		/// <summary>
		/// Compressor stop temperature, address 282, 0.1 to 150.0℃ in tenths, with 0 as unused.
		/// </summary>
		private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("콤프정지온도", this.txtSetupCompStop.Text,
						"℃", 282, 10, "범위:0.1~150.0℃", 0.1, 150, true, 0, Res2Str("unused"), (this.controller.recent_data[82] == 0));
		}

		private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("인젝션출력온도", this.txtSetupInjectionOutputTemp.Text,
						"℃", 283, 10, "범위:0.1~150.0℃", 0.1, 150);
		}

		private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("인젝션정지편차", this.txtSetupInjectionStopDev.Text,
						"℃", 284, 10, "범위:0.1~10.0℃", 0.1, 10);
		}

		/// <summary>
		/// Injection output mode, address 285: 0 unused, 1 by time, 2 by temperature.
		/// </summary>
		private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, "시간");
			items.Add(2, Res2Str("temper"));
			SetupControllerListValue("인젝션 출력설정", this.controller.recent_data[85], 285, true, items);
		}

		private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("인젝션지연", this.txtSetupInjectionDelay.Text,
						Res2Str("sec"), 286, 1, "범위:1~250초", 1, 250);
		}

		/// <summary>
		/// AO1 source, address 374. AO2 below uses 375 with the same three options.
		/// </summary>
		private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("control_temper"));
			items.Add(1, "LP");
			items.Add(2, "HP");
			SetupControllerListValue("AO1", this.controller.recent_data[174], 374, true, items);
		}

		private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("control_temper"));
			items.Add(1, "LP");
			items.Add(2, "HP");
			SetupControllerListValue("AO2", this.controller.recent_data[175], 375, true, items);
		}

		/// <summary>
		/// Record temperature limits, addresses 382 and 383, and pressure limits, 385 upper and 384
		/// lower. All are signed tenths at factor 10.
		/// </summary>
		private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("레코드온도상한", this.txtSetupTempUpperLimit.Text,
						"℃", 382, 10, "범위:-50.0~100.0℃", -50, 100);
		}

		private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("레코드온도하한", this.txtSetupTempLowerLimit.Text,
						"℃", 383, 10, "범위:-50.0~100.0℃", -50, 100);
		}

		private void btnSetupPressureUpperLimit_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("압력상한설정", this.txtSetupPressureUpperLimit.Text,
						"bar", 385, 10, "범위:-1.0~35.0bar", -1, 35);
		}

		private void btnSetupPressureLowerLimit_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("압력하한설정", this.txtSetupPressureLowerLimit.Text,
						"bar", 384, 10, "범위:-1.0~35.0bar", -1, 35);
		}

		/// <summary>
		/// Defrost type, address 328, with four options including hot gas.
		/// </summary>
		private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("heater"));
			items.Add(2, Res2Str("natural"));
			items.Add(3, Res2Str("hotgas"));
			SetupControllerListValue(Res2Str("defrost_type"), this.controller.recent_data[128], 328, true, items);
		}

		/// <summary>
		/// Defrost trigger, address 329.
		/// </summary>
		private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("cycle"));
			items.Add(1, "입력");
			items.Add(2, "주기횟수");
			items.Add(3, Res2Str("comp_run_time"));
			SetupControllerListValue(Res2Str("defrosting"), this.controller.recent_data[129], 329, true, items);
		}

		/// <summary>
		/// Defrost cycle, address 330, 1 to 24 hours, with no unused choice.
		/// </summary>
		private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("defrost_cycle"), this.txtSetupDefrostCycle.Text,
						Res2Str("hours"), 330, 1, "범위:1~24시간", 1, 24);
		}

		/// <summary>
		/// Defrost duration, address 331, 1 to 60 minutes. Its low byte is what UpdateUI passes to
		/// every schedule entry.
		/// </summary>
		private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("defrost_time"), this.txtSetupDefrostTime.Text,
						Res2Str("minute"), 331, 1, "범위:1~60분", 1, 60);
		}

		private void btnSetupHotGasLSV_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));
			SetupControllerListValue("핫가스LSV제어", this.controller.recent_data[192], 392, true, items);
		}

		/// <summary>
		/// Hot-gas compressor stage, address 393. The option names depend on the screw model in
		/// recent_data[72], so the labels match what UpdateUI shows for the same raw value.
		/// </summary>
		private void btnSetupHotGasComp_Click(object sender, RoutedEventArgs e)
		{
			if (this.controller.recent_data[72] != 3)
			{
				SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
				items.Add(0, Res2Str("unused"));
				items.Add(1, "50%");
				items.Add(2, "75%");
				items.Add(3, "100%");
				SetupControllerListValue("핫가스콤프", this.controller.recent_data[193], 393, true, items);
			}
			else
			{
				SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
				items.Add(0, Res2Str("unused"));
				items.Add(1, "10%");
				items.Add(2, "50%");
				items.Add(3, "100%");
				SetupControllerListValue("핫가스콤프", this.controller.recent_data[193], 393, true, items);
			}
		}

		/// <summary>
		/// Defrost count, address 332, 1 to 10. Ten is also the number of schedule entries the
		/// dialog has.
		/// </summary>
		private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("제상횟수", this.txtSetupDefrostCount.Text,
						"회", 332, 1, "범위:1~10회", 1, 10);
		}

		/// <summary>
		/// Opens the ten-entry schedule editor as a modal dialog, and refuses while the controller
		/// is running. The chart gets the controller's converter id, id and name, plus a callback
		/// to ChangeDefrostTime. While ShowDialog blocks, defrostScheduleWnd is non-null, so
		/// UpdateUI keeps the chart current.
		/// </summary>
		private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
		{
			if (this.controller.IsRunning)
			{
				MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			// A new window and a new handler subscription are created on every open, so no state
			// carries over from an earlier dialog.
			this.defrostScheduleWnd = new XProtocol.SetupWindows.ScheduleChartWnd();
			defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
			defrostScheduleWnd.scheduleChart.eqpNo = 0;
			defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
			defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;
			defrostScheduleWnd.scheduleChart.SetControllerName(this.controller.Name);
			defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
			defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
			defrostScheduleWnd.ShowDialog();
			// Cleared after the dialog closes so UpdateUI stops touching the closed window.
			defrostScheduleWnd = null;
		}

		/// <summary>
		/// Unpacks the chart's 7-byte message. Bytes 0 and 1 are the converter id, read in the
		/// machine's byte order through BitConverter. Then come the controller id, the equipment
		/// number, the entry number (count), the hour and the minute. The ids are passed on, but
		/// SetDefrostTimeForDWController writes to this view's own controller.
		/// </summary>
		private void ChangeDefrostTime(byte[] buffer)
		{
			UInt16 converter_id = 0;
			byte controller_id = 0;
			byte eqpNo = 0;
			byte count = 0;
			byte hour = 0;
			byte minute = 0;

			converter_id = BitConverter.ToUInt16(buffer, 0);
			controller_id = buffer[2];
			eqpNo = buffer[3];
			count = buffer[4];
			hour = buffer[5];
			minute = buffer[6];

			this.SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
		}

		/// <summary>
		/// Maps schedule entry count 1 to 10 to hour address 332 + count and minute address 342 +
		/// count. Entry 3 writes 335 and 345, which UpdateUI reads back at data[274] and data[294].
		/// The hour is written without a message and the minute with the confirmation text. Without
		/// a controller it does nothing, and exceptions are logged.
		/// </summary>
		public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
		{
			try
			{
				if (this.controller != null)
				{
					ushort adHour = 0;
					ushort adMinute = 0;

					switch (count)
					{
						case 1:
							adHour = 333; adMinute = 343;
							break;
						case 2:
							adHour = 334; adMinute = 344;
							break;
						case 3:
							adHour = 335; adMinute = 345;
							break;
						case 4:
							adHour = 336; adMinute = 346;
							break;
						case 5:
							adHour = 337; adMinute = 347;
							break;
						case 6:
							adHour = 338; adMinute = 348;
							break;
						case 7:
							adHour = 339; adMinute = 349;
							break;
						case 8:
							adHour = 340; adMinute = 350;
							break;
						case 9:
							adHour = 341; adMinute = 351;
							break;
						case 10:
							adHour = 342; adMinute = 352;
							break;
					}

					// The text uses count, hour and minute, the last two padded to two digits as
					// in 07 and 05. eqpNo is passed as {0} but the format never refers to it.
					string str = string.Format("{1}회 제상시간을 {2:D2}시{3:D2}분으로 변경했습니다.", eqpNo, count, hour, minute);
					SetValueForController(adHour, hour);
					SetValueForController(adMinute, minute, str);
				}
			}
			catch (System.Exception ex)
			{
				Util.Logging.PrintLog("DV_SCCoolerBitzer1cyclesPremiumV201::SetDefrostTimeForDWController() : " + ex.Message
					+ "\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Post-defrost delays: airblow, address 353, and cooling, 354, are 1 to 360 s with 0 as
		/// unused.
		/// </summary>
		private void btnSetupAfterAirblowDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), this.txtSetupAfterAirblowDelay.Text,
						Res2Str("sec"), 353, 1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), (this.controller.recent_data[153] == 0));
		}

		private void btnSetupAfterCoolingDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), this.txtSetupAfterCoolingDelay.Text,
						Res2Str("sec"), 354, 1, "범위:1~360초", 1, 360, true, 0, Res2Str("unused"), (this.controller.recent_data[154] == 0));
		}

		/// <summary>
		/// Post-defrost high-temperature alarm, address 355, is in minutes from 1 to 240 with 0 as
		/// unused.
		/// </summary>
		private void btnSetupAfterHighTemp_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("제상후 제상고온경보", this.txtSetupAfterHighTemp.Text,
						Res2Str("minute"), 355, 1, "범위:1~240분", 1, 240, true, 0, Res2Str("unused"), (this.controller.recent_data[155] == 0));
		}

		/// <summary>
		/// Oil fan and OBCT setpoints and deviations, addresses 356 to 359, are all signed tenths
		/// of a degree.
		/// </summary>
		private void btnSetupOilFanTemp_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("오일팬설정", this.txtSetupOilFanTemp.Text,
						"℃", 356, 10, "범위:-50.0~100.0℃", -50, 100);
		}

		private void btnSetupOilFanTempDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("오일팬편차", this.txtSetupOilFanTempDev.Text,
						"℃", 357, 10, "범위:0.1~9.9℃", 0.1, 9.9);
		}

		private void btnSetupOBCTTemp_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("OBCT설정", this.txtSetupOBCTTemp.Text,
						"℃", 358, 10, "범위:-50.0~100.0℃", -50, 100);
		}

		private void btnSetupOBCTTempDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("OBCT편차", this.txtSetupOBCTTempDev.Text,
						"℃", 359, 10, "범위:0.1~9.9℃", 0.1, 9.9);
		}

		#endregion

		#region [UI 초기화]
		/// <summary>
		/// Returns the view to a blank state. It stops the animations, gives every LED a 0 byte
		/// with a 0 mask so no bit test can pass, clears the live and setup texts, and shows the
		/// power button with no bits. It does not touch the plot collections or the grid row
		/// heights, so those keep the last frame's state.
		/// </summary>
		public override void InitializeUI()
		{
			// A single RunAnimation call stops the whole ani set; UpdateUI turns the named parts
			// back on one by one.
			RunAnimation(ani, false);

			SetLEDForSystem(0, 0, imgSystemCooling);
			SetLEDForSystem(0, 0, imgSystemDefrost);
			SetLEDForSystem(0, 0, imgSystemRemote);

			SetLEDForSystem(0, 0, imgOutput1);
			SetLEDForSystem(0, 0, imgOutput2);
			SetLEDForSystem(0, 0, imgOutput3);
			SetLEDForSystem(0, 0, imgOutput4);
			SetLEDForSystem(0, 0, imgOutputBypass);
			SetLEDForSystem(0, 0, imgOutputCD);
			SetLEDForSystem(0, 0, imgOutputCF1);
			SetLEDForSystem(0, 0, imgOutputCF2);
			SetLEDForSystem(0, 0, imgOutputCF3);
			SetLEDForSystem(0, 0, imgOutputCF4);
			SetLEDForSystem(0, 0, imgOutputCMain);
			SetLEDForSystem(0, 0, imgOutputCY);
			SetLEDForSystem(0, 0, imgOutputDefrost);
			SetLEDForSystem(0, 0, imgOutputEconomizer);
			SetLEDForSystem(0, 0, imgOutputFan);
			SetLEDForSystem(0, 0, imgOutputInjection);
			SetLEDForSystem(0, 0, imgOutputOBCT);
			SetLEDForSystem(0, 0, imgOutputOilFan);
			SetLEDForSystem(0, 0, imgOutputSV);

			SetLEDForSystem(0, 0, imgWarnAirblow);
			SetLEDForSystem(0, 0, imgWarnCF1);
			SetLEDForSystem(0, 0, imgWarnCF2);
			SetLEDForSystem(0, 0, imgWarnCF3);
			SetLEDForSystem(0, 0, imgWarnCF4);
			SetLEDForSystem(0, 0, imgWarnComp);
			SetLEDForSystem(0, 0, imgWarnControlSensor);
			SetLEDForSystem(0, 0, imgWarnDischargeHighTemp);
			SetLEDForSystem(0, 0, imgWarnDischargeSensor);
			SetLEDForSystem(0, 0, imgWarnDP);
			SetLEDForSystem(0, 0, imgWarnHighTemp);
			SetLEDForSystem(0, 0, imgWarnHP);
			SetLEDForSystem(0, 0, imgWarnHPInput);
			SetLEDForSystem(0, 0, imgWarnHPOutdoor);
			SetLEDForSystem(0, 0, imgWarnHPSensor);
			SetLEDForSystem(0, 0, imgWarnINT);
			SetLEDForSystem(0, 0, imgWarnLowTemp);
			SetLEDForSystem(0, 0, imgWarnLPInput);
			SetLEDForSystem(0, 0, imgWarnLPorMPSensor);
			SetLEDForSystem(0, 0, imgWarnLPSensor);
			SetLEDForSystem(0, 0, imgWarnLPUnstable);
			SetLEDForSystem(0, 0, imgWarnMP);
			SetLEDForSystem(0, 0, imgWarnMVP);
			SetLEDForSystem(0, 0, imgWarnOilDP);
			SetLEDForSystem(0, 0, imgWarnOilFan);
			SetLEDForSystem(0, 0, imgWarnOilFlow);
			SetLEDForSystem(0, 0, imgWarnOilLevel);
			SetLEDForSystem(0, 0, imgWarnOilSensor);
			SetLEDForSystem(0, 0, imgWarnOPSensor);
			SetLEDForSystem(0, 0, imgWarnReverse);
			SetLEDForSystem(0, 0, imgWarnSuperCooling);
			SetLEDForSystem(0, 0, imgWarnWaterFlow);

			// Empty strings clear each value. The captions that UpdateUI rewrites for the screw
			// model, run type and DI6 are mostly left as they were.
			UpdateTextBlock(this.curDischarge, "");
			UpdateTextBlock(this.curHP, "");
			UpdateTextBlock(this.curLP, "");
			UpdateTextBlock(this.curMP, "");
			UpdateTextBlock(this.curOil, "");
			UpdateTextBlock(this.curOP, "");
			UpdateTextBlock(this.curSetupLP, "");
			UpdateTextBlock(this.curSetupTemp, "");
			UpdateTextBlock(this.curSetupHP, "");
			UpdateTextBlock(this.curTemp, "");

			UpdateTextBlock(this.txt1StepRemainTime, "");
			UpdateTextBlock(this.txt2StepRemainTime, "");
			UpdateTextBlock(this.txt3StepRemainTime, "");
			UpdateTextBlock(this.txt4StepRemainTime, "");

			UpdateTextBlock(this.txtAccumTimeAirblow, "");
			UpdateTextBlock(this.txtAccumTimeComp, "");
			UpdateTextBlock(this.txtAccumTimeCondensorFan1, "");
			UpdateTextBlock(this.txtAccumTimeCondensorFan2, "");
			UpdateTextBlock(this.txtAccumTimeCondensorFan3, "");
			UpdateTextBlock(this.txtAccumTimeCondensorFan4, "");

			UpdateTextBlock(this.txtAO1, "");
			UpdateTextBlock(this.txtAO2, "");
			UpdateTextBlock(this.txtDefrostCycleRemainTime, "");
			UpdateTextBlock(this.txtCurStep, "");
			UpdateTextBlock(this.txtDefrostRemainTime, "");
			UpdateTextBlock(this.txtPowerReturnRemainTime, "");
			UpdateTextBlock(this.txtRestartRemainTime, "");

			UpdateTextBlock(this.txtSetup100Run, "");
			UpdateTextBlock(this.txtSetup100Stop, "");
			UpdateTextBlock(this.txtSetup1StepDelay, "");
			UpdateTextBlock(this.txtSetup2StepDelay, "");
			UpdateTextBlock(this.txtSetup3StepDelay, "");
			UpdateTextBlock(this.txtSetup4StepDelay, "");
			UpdateTextBlock(this.txtSetup50or10Run, "");
			UpdateTextBlock(this.txtSetup50Run, "");
			UpdateTextBlock(this.txtSetup50RunTime, "");
			UpdateTextBlock(this.txtSetup75or50Run, "");
			UpdateTextBlock(this.txtSetup75or50Stop, "");
			UpdateTextBlock(this.txtSetup75Run, "");
			UpdateTextBlock(this.txtSetup75Stop, "");
			UpdateTextBlock(this.txtSetupAfterAirblowDelay, "");
			UpdateTextBlock(this.txtSetupAfterCoolingDelay, "");
			UpdateTextBlock(this.txtSetupAfterHighTemp, "");
			UpdateTextBlock(this.txtSetupAI7, "");
			UpdateTextBlock(this.txtSetupAirblowType, "");
			UpdateTextBlock(this.txtSetupAO1, "");
			UpdateTextBlock(this.txtSetupAO2, "");
			UpdateTextBlock(this.txtSetupCompDelay, "");
			UpdateTextBlock(this.txtSetupCompRestart, "");
			UpdateTextBlock(this.txtSetupCompStop, "");
			UpdateTextBlock(this.txtSetupCompType, "");
			UpdateTextBlock(this.txtSetupCondensorFanDelay, "");
			UpdateTextBlock(this.txtSetupCondensorFanHP, "");
			UpdateTextBlock(this.txtSetupCondensorFanHPDev, "");
			UpdateTextBlock(this.txtSetupCondensorFanStep, "");
			UpdateTextBlock(this.txtSetupCondensorFanSwitching, "");
			UpdateTextBlock(this.txtSetupControlSensor, "");
			UpdateTextBlock(this.txtSetupControlTempCal, "");
			UpdateTextBlock(this.txtSetupControlType, "");
			UpdateTextBlock(this.txtSetupDefrostCount, "");
			UpdateTextBlock(this.txtSetupDefrostCycle, "");
			UpdateTextBlock(this.txtSetupDefrostRun, "");
			UpdateTextBlock(this.txtSetupDefrostTime, "");
			UpdateTextBlock(this.txtSetupDefrostType, "");
			UpdateTextBlock(this.txtSetupDI6, "");
			UpdateTextBlock(this.txtSetupDischargeSensor, "");
			UpdateTextBlock(this.txtSetupDischargeTempCal, "");
			UpdateTextBlock(this.txtSetupECOOutput, "");
			UpdateTextBlock(this.txtSetupHotGasComp, "");
			UpdateTextBlock(this.txtSetupHotGasLSV, "");
			UpdateTextBlock(this.txtSetupHPCal, "");
			UpdateTextBlock(this.txtSetupHPPressure, "");
			UpdateTextBlock(this.txtSetupHPSensor, "");
			UpdateTextBlock(this.txtSetupInjectionDelay, "");
			UpdateTextBlock(this.txtSetupInjectionOutput, "");
			UpdateTextBlock(this.txtSetupInjectionOutputTemp, "");
			UpdateTextBlock(this.txtSetupInjectionStopDev, "");
			UpdateTextBlock(this.txtSetupLP, "");
			UpdateTextBlock(this.txtSetupLPCal, "");
			UpdateTextBlock(this.txtSetupLPPressure, "");
			UpdateTextBlock(this.txtSetupLPSensor, "");
			UpdateTextBlock(this.txtSetupMPCal, "");
			UpdateTextBlock(this.txtSetupOBCTTemp, "");
			UpdateTextBlock(this.txtSetupOBCTTempDev, "");
			UpdateTextBlock(this.txtSetupOilFanTemp, "");
			UpdateTextBlock(this.txtSetupOilFanTempDev, "");
			UpdateTextBlock(this.txtSetupOilSensor, "");
			UpdateTextBlock(this.txtSetupOilTempCal, "");
			UpdateTextBlock(this.txtSetupOPCal, "");
			UpdateTextBlock(this.txtSetupOPSensor, "");
			UpdateTextBlock(this.txtSetupPowerReturn, "");
			UpdateTextBlock(this.txtSetupPressureLowerLimit, "");
			UpdateTextBlock(this.txtSetupPressureUpperLimit, "");
			UpdateTextBlock(this.txtSetupRunType, "");
			UpdateTextBlock(this.txtSetupScrewType, "");
			UpdateTextBlock(this.txtSetupStartTime, "");
			UpdateTextBlock(this.txtSetupStep, "");
			UpdateTextBlock(this.txtSetupStopAfterStart, "");
			UpdateTextBlock(this.txtSetupStopDelay, "");
			UpdateTextBlock(this.txtSetupTemp, "");
			UpdateTextBlock(this.txtSetupTempDev, "");
			UpdateTextBlock(this.txtSetupTempLowerLimit, "");
			UpdateTextBlock(this.txtSetupTempUpperLimit, "");
			UpdateTextBlock(this.txtSetupWarnAirblow, "");
			UpdateTextBlock(this.txtSetupWarnComp, "");
			UpdateTextBlock(this.txtSetupWarnCondensorFan1, "");
			UpdateTextBlock(this.txtSetupWarnCondensorFan2, "");
			UpdateTextBlock(this.txtSetupWarnCondensorFan3, "");
			UpdateTextBlock(this.txtSetupWarnCondensorFan4, "");
			UpdateTextBlock(this.txtSetupWarnDefrost, "");
			UpdateTextBlock(this.txtSetupWarnDP, "");
			UpdateTextBlock(this.txtSetupWarnDPDelay, "");
			UpdateTextBlock(this.txtSetupWarnHighTemp, "");
			UpdateTextBlock(this.txtSetupWarnHP, "");
			UpdateTextBlock(this.txtSetupWarnHPInput, "");
			UpdateTextBlock(this.txtSetupWarnINT, "");
			UpdateTextBlock(this.txtSetupWarnLowTemp, "");
			UpdateTextBlock(this.txtSetupWarnLPInput, "");
			UpdateTextBlock(this.txtSetupWarnLPUnstable, "");
			UpdateTextBlock(this.txtSetupWarnMP, "");
			UpdateTextBlock(this.txtSetupWarnMPDelay, "");
			UpdateTextBlock(this.txtSetupWarnOilDP, "");
			UpdateTextBlock(this.txtSetupWarnOilFan, "");
			UpdateTextBlock(this.txtSetupWarnOilFlow, "");
			UpdateTextBlock(this.txtSetupWarnOilFlowText, "");
			UpdateTextBlock(this.txtSetupWarnOilLevel, "");
			UpdateTextBlock(this.txtSetupWarnRemote, "");
			UpdateTextBlock(this.txtSetupWarnReverse, "");
			UpdateTextBlock(this.txtSetupWarnSuperCooling, "");
			UpdateTextBlock(this.txtSetupWarnWaterFlow, "");
			UpdateTextBlock(this.txtSetupYDDelay, "");

			UpdateTextBlock(this.txtCPFan, "");
			UpdateTextBlock(this.txtCPComp, "");
			UpdateTextBlock(this.txtCPLP, "");
			UpdateTextBlock(this.txtCPHP, "");
			UpdateTextBlock(this.txtCPINT, "");
			UpdateTextBlock(this.txtCPOilFlow, "");
			UpdateTextBlock(this.txtCPOilLevel, "");
			UpdateTextBlock(this.txtCPOilDP, "");
			UpdateTextBlock(this.txtCPOilFan, "");
			UpdateTextBlock(this.txtCPRP, "");
			UpdateTextBlock(this.txtCPDefrosting, "");
			UpdateTextBlock(this.txtCPRemote, "");
			UpdateTextBlock(this.txtCPCF1, "");
			UpdateTextBlock(this.txtCPCF2, "");
			UpdateTextBlock(this.txtCPCF3, "");
			UpdateTextBlock(this.txtCPCF4, "");
			UpdateTextBlock(this.txtCPWF, "");
			UpdateTextBlock(this.txtCPSuperCooling, "");

			// A 0 byte and a 0 mask show the power button with no bits set, as before any frame
			// arrives.
			SetImagePowerButton(this.imgPower, 0, 0);
		}
		#endregion
	}
}
