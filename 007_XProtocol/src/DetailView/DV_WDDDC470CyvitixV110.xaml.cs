/*
 * Shows one controller's live readings, output and warning states and stored settings, decoded
 * from a raw register snapshot, and lets the user change those settings. UpdateUI reads each
 * register through CalAddress and sets text blocks, LED images and the fan animation. It then
 * queues five readings to the plotter's dispatcher, where UpdateRealtimeGraphCall trims old points
 * and appends new ones to the five collections built in Init. Click handlers pass a register
 * address, unit, scale and range to base-class setup helpers, reading current values from
 * controller.recent_data at the register address minus 200 (344 reads index 144). InitializeUI
 * blanks the view.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Common;
using XControls;
using System.Windows.Input;
using Util;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows.Media;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView {
	/// <summary>
	/// DV_WDDDC470CyvitixV110.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_WDDDC470CyvitixV110 : BaseDetailView {
		/// <summary>
		/// One point collection per chart line. UpdateRealtimeGraphCall adds to and removes from
		/// all five together, so index i in every collection holds the same timestamp. In order
		/// they carry control temperature, control humidity, discharge 1, discharge 2 and the fifth
		/// reading.
		/// </summary>
		private ObservableCollection<RealtimeGraphItem> rtgraph_col1, rtgraph_col2, rtgraph_col3, rtgraph_col4,rtgraph_col5;
		/// <summary>
		/// Line colors by series index; Init pairs rt_colors[i] with the i-th collection, so
		/// reordering either array changes which reading gets which color.
		/// </summary>
		private Color[] rt_colors;
		/// <summary>
		/// Fan animation taken from the control's resources in Init; it is started or stopped only
		/// when the fan output bit changes.
		/// </summary>
		private Storyboard sbRunFan;
		/// <summary>
		/// Last seen state of the fan output bit (mask 0x01 of register 207). Comparing against it
		/// keeps UpdateUI from calling Begin on every snapshot, which would restart the animation
		/// each time.
		/// </summary>
		bool bRunFan = false;

		/// <summary>
		/// Typed delegate for Dispatcher.BeginInvoke so the five readings can be passed as separate
		/// arguments; its signature must match UpdateRealtimeGraphCall.
		/// </summary>
		private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5);

		/// <summary>
		/// Leaves controller unset. imgPower_MouseUp checks for that, while the setup and schedule
		/// handlers read controller.recent_data directly.
		/// </summary>
		public DV_WDDDC470CyvitixV110() {
			InitializeComponent();
			Init();
		}

		/// <summary>
		/// InitializeComponent has to run first so txtDetailController and the plotter exist before
		/// the name is written and Init adds the chart lines.
		/// </summary>
		public DV_WDDDC470CyvitixV110(Controller ctrl,string controllerName) {
			InitializeComponent();
			UpdateTextBlock(txtDetailController,controllerName);
			controller = ctrl;
			Init();
		}

		/// <summary>
		/// Builds the chart and caches the fan storyboard; both constructors call it exactly once,
		/// after InitializeComponent.
		/// </summary>
		private void Init() {
			// Five colors, one per series; index 2's red component is the expression 2*0x00+0x2a,
			// which evaluates to 0x2a.
			rt_colors = new System.Windows.Media.Color[5];
			rt_colors[0] = System.Windows.Media.Color.FromRgb(0xff, 0x00, 0x00); 
			rt_colors[1] = System.Windows.Media.Color.FromRgb(0x00, 0xff, 0x36); 
			rt_colors[2] = System.Windows.Media.Color.FromRgb(2*0x00+0x2a, 0x00, 0xff);
			rt_colors[3] = System.Windows.Media.Color.FromRgb(0xa7, 0x96, 0xff);
            rt_colors[4] = System.Windows.Media.Color.FromRgb(0x00, 0x0f, 0x16);

			// Collections are created before AddLineGraph wraps them, because each data source
			// keeps a reference to its collection and plots whatever is added later.
			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();

			// Each call creates one legend entry; the order here fixes which
			// UpdateRealtimeGraphCall argument (value1 to value5) lands on which labelled line.
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1),rt_colors[0], 2, Res2Str("control_temper"));
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2),rt_colors[1], 2, Res2Str("control_humi"));
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3),rt_colors[2], 2, Res2Str("discharge1"));
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4),rt_colors[3], 2, Res2Str("discharge2"));
			// The fifth legend label is a literal string rather than a Res2Str lookup, so it does
			// not follow the resource language.
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5),rt_colors[4], 2, "과냉");
			// Moves the legend to the right edge of the plot area.
			realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

			// The key must exist in this control's resources; UpdateStoryBoard calls CheckAccess
			// on the result, so a missing entry surfaces as a null reference there.
			sbRunFan = (Storyboard)this.Resources["sbRunFan"];
		}

		/// <summary>
		/// Runs the start or stop on the storyboard's own dispatcher thread. If the caller is on
		/// that thread the call is direct; otherwise it is queued asynchronously and this method
		/// returns before the animation changes.
		/// </summary>
		private void UpdateStoryBoard(Storyboard sb, bool b) {
			if (sb.CheckAccess())
				UpdateSotryBoardCall(sb, b);
			else
				sb.Dispatcher.BeginInvoke(new Action<Storyboard,bool>(UpdateSotryBoardCall), sb, b);
		}
		/// <summary>
		/// true calls Begin, which starts the animation from its beginning; false calls Stop.
		/// </summary>
		private void UpdateSotryBoardCall(Storyboard sb,bool b) {
			if (b)
				sb.Begin();
			else
				sb.Stop();
		}
		/// <summary>
		/// Wraps a point collection as a chart data source. X is the point's Date converted through
		/// dateAxis into the axis's numeric scale, and Y is the stored Rate.
		/// </summary>
		protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates) {
			EnumerableDataSource<RealtimeGraphItem> source = new EnumerableDataSource<RealtimeGraphItem>(rates);
			// The lambda captures dateAxis, so the conversion uses the axis as it is when points
			// are drawn, not when the source is created.
			source.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
			source.SetYMapping(ci => ci.Rate);
			return source;
		}
		/// <summary>
		/// Decodes one full register snapshot into the view. Every value is fetched by register
		/// address through CalAddress, so data must be long enough to cover the highest address
		/// read here (365); a shorter array is not checked beyond the null and empty tests.
		/// </summary>
		public override void UpdateUI(byte[] data) {
			// A null or empty snapshot leaves the whole view, chart and fan animation unchanged.
			if (data == null) return;
			if (data.Length == 0) return;
			// convert is not read anywhere in this method.
			byte[] convert = new byte[2];
			Int16 temp_s16;
			UInt16 temp_u16;
			string temp_string;
			// Byte offset into data for bit-field registers, recomputed from a register address
			// before each group of LEDs.
			Int32 index = 0;
			string dateString = string.Empty;

			//- 현재 시간
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 205);
			// The clock is built from six registers: year (205) is printed after the literal "20",
			// then month, day, hour, minute and second. D2 pads each part, so a raw 7 prints as
			// "07".
			dateString = string.Format("20{0:D2}/", temp_u16);
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 204);
			dateString += string.Format("{0:D2}/", temp_u16);
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 203);
			dateString += string.Format("{0:D2} ", temp_u16);
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 200);
			dateString += string.Format("{0:D2}:", temp_u16);
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 201);
			dateString += string.Format("{0:D2}:", temp_u16);
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 202);
			dateString += string.Format("{0:D2}", temp_u16);
			// The clock text is updated before any other field, so it changes even if a later read
			// fails.
			UpdateTextBlock(txtDate,dateString);

			//- 출력
			index = CalAddress.mGetConverterAddressPos(207)+1;
			SetLEDForSystem(data[index], 0x01, imgOutputFan);
			SetLEDForSystem(data[index], 0x02, imgOutputSV);
			SetLEDForSystem(data[index], 0x04, imgOutputComp);
			SetLEDForSystem(data[index], 0x08, imgOutputTemperDamper);
			SetLEDForSystem(data[index], 0x10, imgOutputHumiDamper);
			SetLEDForSystem(data[index], 0x20, imgOutputHumi);
			SetLEDForSystem(data[index], 0x40, imgOutputDehumi);
			SetLEDForSystem(data[index], 0x80, imgOutputInjection1);

			// The fan bit drives both the LED above and the animation; the animation is touched
			// only when the bit differs from bRunFan. For example, the bit going from 0 to 1
			// starts the storyboard once, and further snapshots with the bit still 1 leave it
			// running undisturbed.
			if (bRunFan != ((data[index] & 0x01) > 0)) {
				bRunFan = ((data[index] & 0x01) > 0);
				UpdateStoryBoard(sbRunFan, bRunFan);
			}
			
			// Register 208 carries more output bits; only masks 0x01 and 0x08 are shown here.
			index = CalAddress.mGetConverterAddressPos(208)+1;
			SetLEDForSystem(data[index], 0x01, imgOutputInjection2);
			SetLEDForSystem(data[index], 0x08, imgOutputOverCooling);
			
			//센서 온도 
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 213);
			// Signed tenths: a raw 235 shows as "23.5℃" and a raw -15 as "-1.5℃", because F1
			// rounds to one decimal place.
			UpdateTextBlock(txtTemper1, string.Format("{0:F1}℃", temp_s16 * 0.1));
			//센서 습도
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 214);
			UpdateTextBlock(txtHumi1, string.Format("{0:F1}%", temp_s16 * 0.1));
			//현재 출력
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 215);
			// The four analog output readings are whole percentages with no scaling. Each may be
			// overwritten with "-" further down when its register (318 to 321) selects unused.
			UpdateTextBlock(txtAO1, string.Format("{0}%", temp_s16));

			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 216);
			UpdateTextBlock(txtAO2, string.Format("{0}%", temp_s16));

			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 217);
			UpdateTextBlock(txtAO3, string.Format("{0}%", temp_s16));

			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 218);
			UpdateTextBlock(txtAO4, string.Format("{0}%", temp_s16));

			//- Measure
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 220);
			// The three measured temperatures are kept as doubles because, besides being
			// displayed, they become chart values 3, 4 and 5 at the end of UpdateUI.
			double discharge1 = temp_s16 * 0.1;
			UpdateTextBlock(txtCurDischarge1, string.Format("{0:F1}℃", discharge1));
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 221);
			double discharge2 = temp_s16 * 0.1;
			UpdateTextBlock(txtCurDischarge2, string.Format("{0:F1}℃", discharge2));
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 222);
			double overCool = temp_s16 * 0.1;
			UpdateTextBlock(txtCurOverCool, string.Format("{0:F1}℃", overCool));

			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 226);
			UpdateTextBlock(txtTemper2, string.Format("{0:F1}℃", temp_s16 * 0.1));
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 227);
			UpdateTextBlock(txtHumi2, string.Format("{0:F1}%", temp_s16 * 0.1));
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 228);
			// This temperature and the humidity below become chart values 1 and 2.
			double temper = temp_s16 * 0.1;
			UpdateTextBlock(txtCurTemper, string.Format("{0:F1}℃",temper));

			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 229);
			double humi = temp_s16 * 0.1;
			UpdateTextBlock(txtCurHumi, string.Format("{0:F1}%",humi));
			// Damper positions are unsigned whole percentages.
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 230);
			UpdateTextBlock(txtCurTemperDamper, string.Format("{0}%", temp_u16));
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 231);
			UpdateTextBlock(txtCurHumiDamper, string.Format("{0}%", temp_u16));
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 232);
			// A countdown of 0 hides the whole restart panel; any other value shows it with the
			// seconds, e.g. 45 shows as "45" followed by the localized seconds unit.
			if (temp_u16 == 0)
				ShowControl(stkCompRestart, false);
			else {
				ShowControl(stkCompRestart, true);
				UpdateTextBlock(txtCompRestartTime, string.Format("{0}{1}", temp_u16, Res2Str("sec")));
			}
			//- 전원
			index = CalAddress.mGetConverterAddressPos(244)+1;
			SetImagePowerButton(imgPower, data[index], 0x01);
			//- 경고
			index = CalAddress.mGetConverterAddressPos(245)+1;
			SetLEDForWarning(data[index], 0x01, imgWarnAirblower);
			SetLEDForWarning(data[index], 0x02, imgWarnComp);
			SetLEDForWarning(data[index], 0x04, imgWarnLP);
			SetLEDForWarning(data[index], 0x08, imgWarnHP);
			SetLEDForWarning(data[index], 0x10, imgWarnCompOverheat);
			SetLEDForWarning(data[index], 0x20, imgWarnTemperDamper);
			SetLEDForWarning(data[index], 0x40, imgWarnHumiDamper);
			SetLEDForWarning(data[index], 0x80, imgWarnHumi);
			
			// Steps back one byte to the position returned for register 245 itself, so eight more
			// warning bits are read from that byte.
			index--;
			SetLEDForWarning(data[index], 0x01, imgWarnDehumi);
			SetLEDForWarning(data[index], 0x02, imgWarnLPUnstable);
			SetLEDForWarning(data[index], 0x04, imgWarnLowTemper);
			SetLEDForWarning(data[index], 0x08, imgWarnHighTemper);
			SetLEDForWarning(data[index], 0x10, imgWarnLowHumi);
			SetLEDForWarning(data[index], 0x20, imgWarnHighHumi);
			SetLEDForWarning(data[index], 0x40, imgWarnSensor1Temper);	// 고장 센서1 온도
			SetLEDForWarning(data[index], 0x80, imgWarnSensor1Humi);	// 고장 센서1 습도

			// Third warning byte; masks 0x01 to 0x40 are used, and 0x80 is not read.
			index = CalAddress.mGetConverterAddressPos(246)+1;
			SetLEDForWarning(data[index], 0x01, imgWarnSensor2Temper);	// 고장 센서2 온도
			SetLEDForWarning(data[index], 0x02, imgWarnSensor2Humi);	// 고장 센서2 습도
			SetLEDForWarning(data[index], 0x04, imgWarnDischarge1);	// 고장 토출온도1
			SetLEDForWarning(data[index], 0x08, imgWarnDischarge2);	// 고장 토출온도2
			SetLEDForWarning(data[index], 0x10, imgWarnDischarge1Overheat);	// 토출온도1 과열
			SetLEDForWarning(data[index], 0x20, imgWarnDischarge2Overheat);	// 토출온도2 과열
			SetLEDForWarning(data[index], 0x40, imgWarnOverCool);

			//- 설정
			//정전후 복구(초)
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 248);
			if (temp_u16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0}{1}", temp_u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupOutageRecovery, temp_string);
			//기계 정지 지연시간(초)
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 249);
			if (temp_u16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0}{1}", temp_u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupStopDelay, temp_string);
			//압축기 지연시간(초)
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 250);
			if (temp_u16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0}{1}", temp_u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupCompDelay, temp_string);
			//압축기 재기동 시간(초)
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 251);
			if (temp_u16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0}{1}", temp_u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupCompRestart, temp_string);
			//펌프다운 시간(초)
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 253);
			if (temp_u16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0}{1}", temp_u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupPumpDown, temp_string);
			//고온경보 설정(℃)
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 254);
			// Alarm temperatures are tenths of a degree, and a raw value of -201 (-20.1 ℃) means
			// unused. This is one step below the editable minimum of -20.0, and it matches the
			// -201 passed by the alarm setup handlers.
			if (temp_s16 == -201)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0:F1}℃", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupAlarmHighTemper, temp_string);
			//저온경보 설정(℃)
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 255);
			if (temp_s16 == -201)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0:F1}℃", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupAlarmLowTemper, temp_string);
			//고습경보 설정(%)
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 256);
			// Humidity alarms use a raw value of -1 (-0.1 %) as unused, one step below the 0 %
			// minimum. This matches the -1 passed by the handlers.
			if (temp_s16 == -1)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0:F1}%", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupAlarmHighHumi, temp_string);
			//저습경보 설정(%)
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 257);
			if (temp_s16 == -1)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0:F1}%", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupAlarmLowHumi, temp_string);
			//온도 편차
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 258);
			temp_string = string.Format("{0:F1}℃", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupTemper, temp_string);
			//습도 편차
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 259);
			temp_string = string.Format("{0:F1}%", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupHumi, temp_string);
			//온도 히스테리시스
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 260);
			temp_string = string.Format("{0:F1}℃", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupTemperDev, temp_string);
			//가습 히스테리시스
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 261);
			// Humidification and dehumidification hysteresis treat raw 0 as unused, while
			// temperature hysteresis above does not.
			if (temp_s16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0:F1}%", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupHumiDev, temp_string);
			//제습 히스테리시스
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 262);
			if (temp_s16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0:F1}%", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupDehumiDev, temp_string);

			//- 경고(2)
			//송풍기 경고 지연시간(초)
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 287);
			if (temp_u16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0}{1}", temp_u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupAlarmAirblower, temp_string);
			//LP 경고 지연시간(초)
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 288);
			if(temp_u16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0}{1}", temp_u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupAlarmLP, temp_string);
			//HP 경고 지연시간(초)
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 289);
			if(temp_u16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0}{1}", temp_u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupAlarmHP, temp_string);
			//압축기 경고 지연시간(초)
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 290);
			if(temp_u16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0}{1}", temp_u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupAlarmComp, temp_string);
			//압축기 과열 경고 지연시간(초)
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 291);
			if(temp_u16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0}{1}", temp_u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupAlarmCompOverheat, temp_string);
			//온도 댐퍼 경고 지연시간(초)
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 292);
			if(temp_u16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0}{1}", temp_u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupAlarmTemperDamper, temp_string);
			//습도 댐퍼 경고 지연시간(초)
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 293);
			if(temp_u16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0}{1}", temp_u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupAlarmHumiDamper, temp_string);
			//가습 경고 지연시간(초)
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 294);
			if(temp_u16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0}{1}", temp_u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupAlarmHumi, temp_string);
			//제습 경고 지연시간(초)
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 295);
			if(temp_u16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0}{1}", temp_u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupAlarmDehumi, temp_string);
			//외부입력 경고 지연시간(초)
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 298);
			if(temp_u16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0}{1}", temp_u16, Res2Str("sec"));
			UpdateTextBlock(txtSetupAlarmRemote, temp_string);

			//- 보정
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 305);
			temp_string = string.Format("{0:F1}℃", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupSensor1TemperCal, temp_string);
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 306);
			temp_string = string.Format("{0:F1}%", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupSensor1HumiCal, temp_string);
			//사용시간
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 307);
			temp_string = string.Format("{0}{1}", temp_u16, Res2Str("hours"));
			UpdateTextBlock(txtAccumAirblower, temp_string);
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 308);
			temp_string = string.Format("{0}{1}", temp_u16, Res2Str("hours"));
			UpdateTextBlock(txtAccumComp, temp_string);
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 309);
			temp_string = string.Format("{0}{1}", temp_u16, Res2Str("hours"));
			UpdateTextBlock(txtAccumTemperDamper, temp_string);
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 310);
			temp_string = string.Format("{0}{1}", temp_u16, Res2Str("hours"));
			UpdateTextBlock(txtAccumHumiDamper, temp_string);
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 311);
			temp_string = string.Format("{0}{1}", temp_u16, Res2Str("hours"));
			UpdateTextBlock(txtAccumHumi, temp_string);
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 312);
			temp_string = string.Format("{0}{1}", temp_u16, Res2Str("hours"));
			UpdateTextBlock(txtAccumDehumi, temp_string);

			// Register 318 selects what analog output 1 follows: 0 unused, 1 temperature, 2
			// humidity. The same pattern repeats for 319 to 321.
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 318);
			if (temp_u16 == 0) {
				temp_string = Res2Str("unused");
				// This overwrites the percentage written to txtAO1 earlier in this method. It must
				// come after that write, or the reading would be shown instead of "-".
				UpdateTextBlock(txtAO1, "-");
			}
			else if (temp_u16 == 1)
				temp_string = Res2Str("temper");
			else if (temp_u16 == 0x02)
				temp_string = Res2Str("humi");
			UpdateTextBlock(txtSetupAO1, temp_string);
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 319);
			if (temp_u16 == 0) {
				temp_string = Res2Str("unused");
				UpdateTextBlock(txtAO2, "-");
			}
			else if (temp_u16 == 1)
				temp_string = Res2Str("temper");
			else if (temp_u16 == 0x02)
				temp_string = Res2Str("humi");
			UpdateTextBlock(txtSetupAO2, temp_string);
			
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 320);
			if (temp_u16 == 0) {
				temp_string = Res2Str("unused");
				UpdateTextBlock(txtAO3, "-");
			}
			else if (temp_u16 == 1)
				temp_string = Res2Str("temper");
			else if (temp_u16 == 0x02)
				temp_string = Res2Str("humi");
			UpdateTextBlock(txtSetupAO3, temp_string);
			
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 321);
			if (temp_u16 == 0) {
				temp_string = Res2Str("unused");
				UpdateTextBlock(txtAO4, "-");
			}
			else if (temp_u16 == 1)
				temp_string = Res2Str("temper");
			else if (temp_u16 == 0x02)
				temp_string = Res2Str("humi");
			UpdateTextBlock(txtSetupAO4, temp_string);

			//AO 보정
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 322);
			temp_string = string.Format("{0}%", temp_s16);
			UpdateTextBlock(txtSetupAO1Cal, temp_string);
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 323);
			temp_string = string.Format("{0}%", temp_s16);
			UpdateTextBlock(txtSetupAO2Cal, temp_string);
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 324);
			temp_string = string.Format("{0}%", temp_s16);
			UpdateTextBlock(txtSetupAO3Cal, temp_string);
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 325);
			temp_string = string.Format("{0}%", temp_s16);
			UpdateTextBlock(txtSetupAO4Cal, temp_string);

			//온도 댐퍼하한
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 326);
			// The damper limits are whole percentages; the Upper and Lower handlers use each
			// current limit as the bound for the other.
			temp_string = string.Format("{0}%", temp_s16);
			UpdateTextBlock(txtSetupTemperDamperLower, temp_string);

			//온도 댐퍼상한
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 327);
			temp_string = string.Format("{0}%", temp_s16);
			UpdateTextBlock(txtSetupTemperDamperUpper, temp_string);

			//습도 댐퍼하한
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 328);
			temp_string = string.Format("{0}%", temp_s16);
			UpdateTextBlock(txtSetupHumiDamperLower, temp_string);

			//습도 댐퍼상한
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 329);
			temp_string = string.Format("{0}%", temp_s16);
			UpdateTextBlock(txtSetupHumiDamperUpper, temp_string);

			//온도 댐퍼 기준온도
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 334);
			// The damper reference values are signed tenths, the same scale the TemperDamper and
			// HumiDamper handlers pass.
			temp_string = string.Format("{0:F1}℃", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupTemperDamper, temp_string);

			//온도 댐퍼기준 편차온도
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 335);
			temp_string = string.Format("{0:F1}℃", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupTemperDamperDev, temp_string);
			
			//습도 댐퍼기준
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 336);
			temp_string = string.Format("{0:F1}%", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupHumiDamper, temp_string);
			
			//습도 댐퍼기준 편차
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 337);
			temp_string = string.Format("{0:F1}%", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupHumiDamperDev, temp_string);

			// 센서2 온도 보정
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 342);
			temp_string = string.Format("{0:F1}℃", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupSensor2TemperCal, temp_string);

			// 센서2 습도 보정
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 343);
			temp_string = string.Format("{0:F1}%", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupSensor2HumiCal, temp_string);

			//송풍기 모드
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 344);
			if (temp_u16 == 0)
				temp_string = Res2Str("manual");
			else if (temp_u16 == 1)
				temp_string = Res2Str("auto");
			UpdateTextBlock(txtSetupAirblowType, temp_string);

			//온도 기준센서
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 345);
			// Codes 0 and 1 select sensor 1 or sensor 2; the digit is appended to the localized
			// "sensor" text.
			if (temp_u16 == 0)
				temp_string = Res2Str("sensor")+"1";
			else if (temp_u16 == 1)
				temp_string = Res2Str("sensor")+"2";
			UpdateTextBlock(txtSetupTemperControl, temp_string);
			//습도 기준센서
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 346);
			if (temp_u16 == 0)
				temp_string = Res2Str("sensor")+"1";
			else if (temp_u16 == 1)
				temp_string = Res2Str("sensor")+"2";
			UpdateTextBlock(txtSetupHumiControl, temp_string);

			//압축기 동작 선택
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 347);
			if (temp_u16 == 0)
				temp_string = Res2Str("indivisual");
			else if (temp_u16 == 1)
				temp_string = Res2Str("temper_humi");
			UpdateTextBlock(txtSetupCompStop, temp_string);

			//댐퍼동작선택
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 350);
			// Code 0 shows the literal "ON/OFF", and code 1 shows the localized proportional
			// label.
			if (temp_u16 == 0)
				temp_string = "ON/OFF";
			else if (temp_u16 == 1)
				temp_string = Res2Str("proportion");
			UpdateTextBlock(txtSetupDamperControlType, temp_string);
			//LP 불안정 경보횟수
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 351);
			if (temp_u16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0}{1}", temp_u16, Res2Str("count"));
			UpdateTextBlock(txtSetupAlarmLPUnstable, temp_string);

			//인젝션 출력 조건
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 352);
			if (temp_u16 == 0)
				temp_string = Res2Str("unused");
			else if (temp_u16 == 1)
				temp_string = Res2Str("time");
			else if (temp_u16 == 2)
				temp_string = Res2Str("temper");
			UpdateTextBlock(txtSetupInjectionOutput, temp_string);

			//압축1정지온도
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 353);
			if (temp_s16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0:F1}℃", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupComp1StopTemper, temp_string);
			//인젝션1출력 온도
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 354);
			if (temp_s16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0:F1}℃", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupInjection1OutputTemper, temp_string);
			//인젝션1출력 정지 편차온도
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 355);
			temp_string = string.Format("{0:F1}℃", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupInjection1StopDev, temp_string);
			//압축2정지온도
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 356);
			if (temp_s16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0:F1}℃", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupComp2StopTemper, temp_string);
			//인젝션2출력 온도
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 357);
			if (temp_s16 == 0)
				temp_string = Res2Str("unused");
			else
				temp_string = string.Format("{0:F1}℃", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupInjection2OutputTemper, temp_string);
			//인젝션2출력 정지 편차온도
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 358);
			temp_string = string.Format("{0:F1}℃", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupInjection2StopDev, temp_string);
			//인젝션출력지연
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 359);
			temp_string = string.Format("{0}{1}", temp_u16,Res2Str("sec"));
			UpdateTextBlock(txtSetupInjectionDelay, temp_string);
			
			//센서1 토출온도 보정
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 360);
			// Discharge and subcooling calibrations are signed tenths, matching scale 10 in their
			// click handlers.
			temp_string = string.Format("{0:F1}℃", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupDischarge1Cal, temp_string);
			//센서2 토출온도 보정
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 361);
			temp_string = string.Format("{0:F1}℃", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupDischarge2Cal, temp_string);
			//센서3 과냉보정
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 362);
			temp_string = string.Format("{0:F1}℃", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupOverCoolCal, temp_string);

			//과냉목표온도
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 363);
			// The target temperature and its deviation are signed tenths; the target's handler
			// allows 10.0 to 150.0.
			temp_string = string.Format("{0:F1}℃", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupOverCoolTemp, temp_string);
			//과냉 온도 편차
			temp_s16 = CalAddress.mGetConverterAddrToInt16(data, 364);
			temp_string = string.Format("{0:F1}℃", temp_s16 * 0.1);
			UpdateTextBlock(txtSetupOverCoolDev, temp_string);
			//과냉 재선택
			temp_u16 = CalAddress.mGetConverterAddrToUInt16(data, 365);
			// The labels here are literal strings rather than resource lookups, and any code other
			// than 0 or 1 prints the literal "Unkown".
			if (temp_u16 == 0)
				temp_string = "사용안함";
			else if (temp_u16 == 1)
				temp_string = "사용함";
			else
				temp_string = "Unkown";
			UpdateTextBlock(txtSetupOverCoolControl, temp_string);

			// Passes the five readings in the order of Init's line graphs: temperature, humidity,
			// discharge 1, discharge 2, then the fifth reading from register 222.
			UpdateRealtimeGraph((double)temper, (double)humi,discharge1,discharge2,overCool);
		}

		/// <summary>
		/// Always queues asynchronously on the plotter's dispatcher, so the point collections are
		/// only changed on the thread that owns the chart, whatever thread UpdateUI runs on.
		/// </summary>
		private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5) {
			realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2,value3,value4, value5);
		}
		/// <summary>
		/// Keeps a rolling time window on the chart. It drops the oldest points across all five
		/// series, skips the sample when its time is not newer than the last point, and then
		/// appends one point per series at the same timestamp.
		/// </summary>
		private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5) {
			// One timestamp for all five new points keeps the series aligned by index.
			DateTime now = DateTime.Now;
			try {
				// Removes from the front while the oldest point in series 1 is older than the
				// window. The same index is removed from every series, so they stay the same
				// length.
				while(rtgraph_col1.Count > 0) {
					RealtimeGraphItem tmp = rtgraph_col1[0];
					// RealtimeGraphWidth is multiplied by 60 before it is compared with seconds.
					// With a width of 10 the limit is 600 s, so a point 601 s old is removed and
					// one 599 s old stops the loop.
					if ((DateTime.Now - tmp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth*60) {
						if(rtgraph_col1 != null && rtgraph_col1.Count > 0)
							rtgraph_col1.RemoveAt(0);
						if (rtgraph_col2 != null && rtgraph_col2.Count > 0)
							rtgraph_col2.RemoveAt(0);
						if (rtgraph_col3 != null && rtgraph_col3.Count > 0)
							rtgraph_col3.RemoveAt(0);
						if (rtgraph_col4 != null && rtgraph_col4.Count > 0)
							rtgraph_col4.RemoveAt(0);
						if (rtgraph_col5 != null && rtgraph_col5.Count > 0)
							rtgraph_col5.RemoveAt(0);
					}
					else
						break;
				}
				// Guards against duplicate or backward timestamps: if the newest point is at or
				// after now, nothing is added this time.
				if(rtgraph_col1.Count > 0) {
					RealtimeGraphItem tmp = rtgraph_col1[rtgraph_col1.Count - 1];
					if (now <= tmp.Date)
						return;
				}
				// Runs the same trim keyed on series 2, still removing index 0 from all five
				// collections.
				while(rtgraph_col2.Count > 0) {
					RealtimeGraphItem tmp = rtgraph_col2[0];
					if ((DateTime.Now - tmp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth*60) {
						if (rtgraph_col1 != null && rtgraph_col1.Count > 0)
							rtgraph_col1.RemoveAt(0);
						if (rtgraph_col2 != null && rtgraph_col2.Count > 0)
							rtgraph_col2.RemoveAt(0);
						if (rtgraph_col3 != null && rtgraph_col3.Count > 0)
							rtgraph_col3.RemoveAt(0);
						if (rtgraph_col4 != null && rtgraph_col4.Count > 0)
							rtgraph_col4.RemoveAt(0);
						if (rtgraph_col5 != null && rtgraph_col5.Count > 0)
							rtgraph_col5.RemoveAt(0);
					}
					else
						break;
				}
				// The five Adds happen in the same call, so the collections are never left with
				// different lengths once it returns.
				rtgraph_col1.Add(new RealtimeGraphItem {
					Date = now,
					Rate = value1,
				});
				rtgraph_col2.Add(new RealtimeGraphItem {
					Date = now,
					Rate = value2,
				});
				rtgraph_col3.Add(new RealtimeGraphItem {
					Date = now,
					Rate = value3,
				});
				rtgraph_col4.Add(new RealtimeGraphItem {
					Date = now,
					Rate = value4,
				});
				rtgraph_col5.Add(new RealtimeGraphItem {
					Date = now,
					Rate = value5,
				});
			}
			catch (Exception ex) {
				// Any exception is logged with its stack trace and the sample is dropped; the
				// chart keeps whatever state it had reached.
				Logging.PrintLog("DV_WDDDC470CyvitixV110::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
			}
		}
		/// <summary>
		/// Register 258 is stored in tenths, matching the 0.1 scaling UpdateUI applies, so the
		/// scale argument here is 10. The last two arguments, -20 and 80, are the bounds shown in
		/// the range text.
		/// </summary>
		private void btnSetupTemper_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
			SetupControllerValue(sender, "℃", 258, 10, rangeString, -20, 80);
		}

		private void btnSetupHumi_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:0~100.0%", Res2Str("range"));
			SetupControllerValue(sender, "%", 259, 10, rangeString, 0, 100);
		}

		/// <summary>
		/// This is the temperature hysteresis register (260), although the name says Dev; UpdateUI
		/// shows it in txtSetupTemperDev.
		/// </summary>
		private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:0.1~10.0℃", Res2Str("range"));
			SetupControllerValue(sender, "℃", 260, 10, rangeString, 0.1, 10);
		}

		private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:0.1~10.0%", Res2Str("range"));
			// Unlike the other single-matched handlers, this and the dehumidify handler pass false
			// for the flag argument. They pass 0 with the unused label, matching UpdateUI, which
			// shows raw 0 of register 261 as unused.
			SetupControllerValue_SingleMatchedValue(sender, "%", 261, 10, rangeString, 0.1, 10, false, 0,Res2Str("unused"));
		}

		private void btnSetupDehumiDev_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:0.1~10.0%", Res2Str("range"));
			SetupControllerValue_SingleMatchedValue(sender, "%", 262, 10, rangeString, 0.1, 10, false, 0, Res2Str("unused"));
		}
		/// <summary>
		/// Target register 363, in tenths, with a range of 10.0 to 150.0℃.
		/// </summary>
		private void btnSetupOverCoolTemp_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:10.0~150.0℃", Res2Str("range"));
			SetupControllerValue(sender, "℃", 363, 10, rangeString, 10, 150);
		}

		private void btnSetupOverCoolDev_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:0.1~10.0℃", Res2Str("range"));
			SetupControllerValue(sender, "℃", 364, 10, rangeString, 0.1, 10);
		}
		/// <summary>
		/// The damper reference temperature uses the same -20.0 to 80.0℃ range and tenths scale as
		/// the main temperature setting.
		/// </summary>
		private void btnSetupTemperDamper_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
			SetupControllerValue(sender, "℃", 334, 10, rangeString, -20, 80);
		}

		private void btnSetupTemperDamperDev_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:0.1~10.0℃", Res2Str("range"));
			SetupControllerValue(sender, "℃", 335, 10, rangeString, 0.1, 10);
		}

		private void btnSetupHumiDamper_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:0~100.0%", Res2Str("range"));
			SetupControllerValue(sender, "%", 336, 10, rangeString, 0, 100);
		}

		private void btnSetupHumiDamperDev_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:0.1~10.0%", Res2Str("range"));
			SetupControllerValue(sender, "%", 337, 10, rangeString, 0.1, 10);
		}
		/// <summary>
		/// Whole seconds (scale 1) with a range of 1 to 250. The 0 passed with the unused label is
		/// the raw value UpdateUI shows as unused for register 248.
		/// </summary>
		private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:1~250{1}",Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 248, 1, rangeString, 1, 250,true,0,Res2Str("unused"));
		}

		private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 249, 1, rangeString, 1, 250, true, 0, Res2Str("unused"));
		}

		private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e) {
			string target_unit = Res2Str("sec");
			string rangeString = string.Format("{0}:1~250{1}", Res2Str("range"), target_unit);
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 250, 1, rangeString, 1, 250, true, 0, Res2Str("unused"));
		}

		private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e) {
			string target_unit = Res2Str("sec");
			string rangeString = string.Format("{0}:1~600{1}", Res2Str("range"), target_unit);
			// The compressor restart time is the one delay whose range reaches 600 s instead of
			// 250.
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 251, 1, rangeString, 1,600, true, 0, Res2Str("unused"));
		}

		private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e) {
			string target_unit = Res2Str("sec");
			string rangeString = string.Format("{0}:1~250{1}", Res2Str("range"), target_unit);
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 253, 1, rangeString, 1, 250, true, 0, Res2Str("unused"));
		}

		/// <summary>
		/// The list codes 0 and 1 must match the values UpdateUI decodes for register 344.
		/// </summary>
		private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e) {
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("manual"));
			items.Add(1, Res2Str("auto"));
			// The current selection comes from recent_data[144], the same value as register 344
			// (address minus 200).
			SetupControllerListValue(sender, controller.recent_data[144], 344,true,items);
		}

		/// <summary>
		/// The temperature control sensor is selected by code 0 or 1, written to register 345.
		/// </summary>
		private void btnSetupTemperControl_Click(object sender, RoutedEventArgs e) {
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("sensor")+"1");
			items.Add(1, Res2Str("sensor")+"2");
			SetupControllerListValue(sender, controller.recent_data[145], 345, true, items);
		}

		private void btnSetupHumiControl_Click(object sender, RoutedEventArgs e) {
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("sensor")+"1");
			items.Add(1, Res2Str("sensor")+"2");
			SetupControllerListValue(sender, controller.recent_data[146], 346, true, items);
		}

		/// <summary>
		/// Compressor operation: code 0 individual, 1 temperature and humidity, written to register
		/// 347.
		/// </summary>
		private void btnSetupCompStop_Click(object sender, RoutedEventArgs e) {
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("indivisual"));
			items.Add(1, Res2Str("temper_humi"));
			SetupControllerListValue(sender, controller.recent_data[147], 347, true, items);
		}

		/// <summary>
		/// The damper control type code is written to register 350; the "ON/OFF" label is a
		/// literal, as in UpdateUI.
		/// </summary>
		private void btnSetupDamperControlType_Click(object sender, RoutedEventArgs e) {
			ListValueItems items = new ListValueItems();
			items.Add(0, "ON/OFF");
			items.Add(1, Res2Str("proportion"));
			SetupControllerListValue(sender, controller.recent_data[150], 350, true, items);
		}
		/// <summary>
		/// Literal labels, matching the text UpdateUI prints for codes 0 and 1 of register 365.
		/// </summary>
		private void btnSetupOverCoolControl_Click(object sender, RoutedEventArgs e) {
			ListValueItems items = new ListValueItems();
			items.Add(0, "사용안함");
			items.Add(1, "사용함");
			SetupControllerListValue(sender, controller.recent_data[165], 365, true, items);
		}
		/// <summary>
		/// Each alarm delay handler targets one register from 287 to 298, using whole seconds in
		/// the range 1 to 250 and 0 as unused.
		/// </summary>
		private void btnSetupAlarmAirblower_Click(object sender, RoutedEventArgs e) {
			string target_unit = Res2Str("sec");
			string rangeString = string.Format("{0}:1~250{1}", Res2Str("range"), target_unit);
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 287, 1, rangeString, 1, 250, true, 0, Res2Str("unused"));
		}

		private void btnSetupAlarmLP_Click(object sender, RoutedEventArgs e) {
			string target_unit = Res2Str("sec");
			string rangeString = string.Format("{0}:1~250{1}",Res2Str("range"), target_unit);
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 288, 1, rangeString, 1, 250, true, 0, Res2Str("unused"));
		}

		private void btnSetupAlarmHP_Click(object sender, RoutedEventArgs e) {
			string target_unit =Res2Str("sec");
			string rangeString = string.Format("{0}:1~250{1}", Res2Str("range"), target_unit); 
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 289, 1, rangeString, 1, 250, true, 0, Res2Str("unused"));

		}

		private void btnSetupAlarmComp_Click(object sender, RoutedEventArgs e) {
			string target_unit = Res2Str("sec");
			string rangeString = string.Format("{0}:1~250{1}", Res2Str("range"), target_unit);
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 290, 1, rangeString, 1, 250, true, 0, Res2Str("unused"));
		}

		private void btnSetupAlarmCompOverheat_Click(object sender, RoutedEventArgs e) {
			string target_unit = Res2Str("sec");
			string rangeString = string.Format("{0}:1~250{1}", Res2Str("range"),target_unit); 
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 291, 1, rangeString, 1, 250, true, 0, Res2Str("unused"));
		}

		private void btnSetupAlarmTemperDamper_Click(object sender, RoutedEventArgs e) {
			string target_unit = Res2Str("sec");
			string rangeString = string.Format("{0}:1~250{1}", Res2Str("range"), target_unit);
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 292, 1, rangeString, 1, 250, true, 0, Res2Str("unused"));
		}

		private void btnSetupAlarmHumiDamper_Click(object sender, RoutedEventArgs e) {
			string target_unit = Res2Str("sec");
			string rangeString = string.Format("{0}:1~250{1}", Res2Str("range"), target_unit);
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 293, 1, rangeString, 1, 250, true, 0, Res2Str("unused"));
		}

		private void btnSetupAlarmHumi_Click(object sender, RoutedEventArgs e) {
			string target_unit = Res2Str("sec");
			string rangeString = string.Format("{0}:1~250{1}", Res2Str("range"), target_unit);
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 294, 1, rangeString, 1, 250, true, 0, Res2Str("unused"));
		}

		private void btnSetupAlarmDehumi_Click(object sender, RoutedEventArgs e) {
			string target_unit = Res2Str("sec");
			string rangeString = string.Format("{0}:1~250{1}", Res2Str("range"), target_unit);
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 295, 1, rangeString, 1, 250, true, 0, Res2Str("unused"));
		}
		private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e) {
			string target_unit = Res2Str("sec");
			string rangeString = string.Format("{0}:1~250{1}", Res2Str("range"), target_unit);
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 298, 1, rangeString, 1, 250, true, 0, Res2Str("unused"));
		}
		
		private void btnSetupAlarmHighTemper_Click(object sender, RoutedEventArgs e) {
			string target_unit = "℃";
			string rangeString = string.Format("{0}:-20.0~80.0{1}",Res2Str("range"),target_unit);
			// Unused writes -201 (-20.1 ℃) as is, the marker UpdateUI checks for
			// register 254.
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 254, 10, rangeString, -20, 80, true, -201, Res2Str("unused")); 
		}

		/// <summary>
		/// Uses the same -201 unused marker as the high temperature alarm, for register 255.
		/// </summary>
		private void btnSetupAlarmLowTemper_Click(object sender, RoutedEventArgs e) {
			string target_unit = "℃";
			string rangeString = string.Format("{0}:-20.0~80.0{1}",Res2Str("range"), target_unit);
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 255, 10, rangeString, -20, 80, true, -201, Res2Str("unused"));
		}

		private void btnSetupAlarmHighHumi_Click(object sender, RoutedEventArgs e) {
			string target_unit = "%";
			string rangeString = string.Format("{0}:0~100.0{1}",Res2Str("range"),target_unit);
			// Unused writes -1 (-0.1 %) as is, matching the humidity alarm marker in
			// UpdateUI.
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 256, 10, rangeString, 0, 100, true, -1, Res2Str("unused"));
		}

		/// <summary>
		/// Low humidity alarm, register 257, with the same -1 unused marker as the high humidity
		/// alarm.
		/// </summary>
		private void btnSetupAlarmLowHumi_Click(object sender, RoutedEventArgs e) {
			string target_unit = "%";
			string rangeString = string.Format("{0}:0~100.0{1}", Res2Str("range"), target_unit); 
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 257, 10, rangeString, 0, 100, true, -1, Res2Str("unused"));

		}
		/// <summary>
		/// The unit here is the localized count text, not seconds. The range is 1 to 20, and 0
		/// means unused, as UpdateUI shows for register 351.
		/// </summary>
		private void btnSetupAlarmLPUnstable_Click(object sender, RoutedEventArgs e) {
			string target_unit = Res2Str("count");
			string rangeString = string.Format("{0}:1~20{1}", Res2Str("range"), target_unit);
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 351, 1, rangeString, 1, 20, true, 0, Res2Str("unused"));
		}
		
		/// <summary>
		/// Calibration offsets go through ParameterSetupControllerValue rather than
		/// SetupControllerValue. They take signed tenths from -20.0 to 20.0 and have no unused
		/// value.
		/// </summary>
		private void btnSetupSensor1TemperCal_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:-20.0~20.0℃",Res2Str("range"));
			ParameterSetupControllerValue(sender, "℃", 305, 10, rangeString, -20, 20);
		}

		private void btnSetupSensor1HumiCal_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:-20.0~20.0%", Res2Str("range"));
			ParameterSetupControllerValue(sender, "%", 306, 10, rangeString, -20, 20);
		}

		private void btnSetupSensor2TemperCal_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
			ParameterSetupControllerValue(sender, "℃", 342, 10, rangeString, -20, 20);
		}

		private void btnSetupSensor2HumiCal_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:-20.0~20.0%",Res2Str("range"));
			ParameterSetupControllerValue(sender, "%", 343, 10, rangeString, -20, 20);
		}
		private void btnSetupDischarge1Cal_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
			ParameterSetupControllerValue(sender, "℃", 360, 10, rangeString, -20, 20);
		}

		private void btnSetupDischarge2Cal_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
			ParameterSetupControllerValue(sender, "℃", 361, 10, rangeString, -20, 20);
		}

		private void btnSetupOverCoolCal_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:-20.0~20.0℃",Res2Str("range"));
			ParameterSetupControllerValue(sender, "℃", 362, 10, rangeString, -20, 20);
		}

		private void btnSetupAO1_Click(object sender, RoutedEventArgs e) {
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("temper"));
			items.Add(2, Res2Str("humi"));
			SetupControllerListValue(sender, controller.recent_data[118], 318, true, items);
		}
		private void btnSetupAO2_Click(object sender, RoutedEventArgs e) {
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("temper"));
			items.Add(2, Res2Str("humi"));
			SetupControllerListValue(sender, controller.recent_data[119], 319, true, items);
		}
		private void btnSetupAO3_Click(object sender, RoutedEventArgs e) {
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("temper"));
			items.Add(2, Res2Str("humi"));
			SetupControllerListValue(sender, controller.recent_data[120], 320, true, items);
		}
		private void btnSetupAO4_Click(object sender, RoutedEventArgs e) {
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("temper"));
			items.Add(2, Res2Str("humi"));
			SetupControllerListValue(sender, controller.recent_data[121], 321, true, items);
		}

		/// <summary>
		/// AO calibration uses scale 1 because UpdateUI shows registers 322 to 325 as whole
		/// percentages.
		/// </summary>
		private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:-20~20%",Res2Str("range"));
			ParameterSetupControllerValue(sender, "%", 322, 1, rangeString, -20, 20);
		}

		private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:-20~20%",Res2Str("range"));
			ParameterSetupControllerValue(sender, "%", 323, 1, rangeString, -20, 20);
		}

		private void btnSetupAO3Cal_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:-20~20%",Res2Str("range"));
			ParameterSetupControllerValue(sender, "%", 324, 1, rangeString, -20, 20);
		}

		private void btnSetupAO4Cal_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:-20~20%",Res2Str("range"));
			ParameterSetupControllerValue(sender, "%", 325, 1, rangeString, -20, 20);
		}

		private void btnSetupTemperDamperUpper_Click(object sender, RoutedEventArgs e) {
			// The lower limit (recent_data[126], register 326) becomes the minimum for the upper
			// limit, so the upper limit cannot be set below it. With a lower limit of 20 the range
			// reads "20~100%".
			int temperLower = controller.recent_data[126];
			string rangeString = string.Format("{0}:{1}~100%",Res2Str("range"), temperLower);
			ParameterSetupControllerValue(sender, "%", 327, 1, rangeString, temperLower, 100);
		}

		private void btnSetupTemperDamperLower_Click(object sender, RoutedEventArgs e) {
			// The current upper limit (register 327) caps the lower limit, e.g. an upper limit of
			// 80 gives a range of 0 to 80.
			int temperHigh = controller.recent_data[127];
			string rangeString = string.Format("{0}:0~{1}%", Res2Str("range"), temperHigh);
			ParameterSetupControllerValue(sender, "%", 326, 1, rangeString, 0, temperHigh);
		}

		private void btnSetupHumiDamperUpper_Click(object sender, RoutedEventArgs e) {
			// The humidity damper upper limit is bounded below by the current lower limit at
			// register 328.
			int humiLower = controller.recent_data[128];
			string rangeString = string.Format("{0}:{1}~100%",Res2Str("range"), humiLower);
			ParameterSetupControllerValue(sender, "%", 329, 1, rangeString, humiLower, 100);
		}

		private void btnSetupHumiDamperLower_Click(object sender, RoutedEventArgs e) {
			// The humidity damper lower limit is capped by the current upper limit at register
			// 329.
			int humiHigh = controller.recent_data[129];
			string rangeString = string.Format("{0}:0~{1}%",Res2Str("range"), humiHigh);
			ParameterSetupControllerValue(sender, "%", 328, 1, rangeString, 0, humiHigh);
		}

		private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e) {
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("time"));
			// Code 2 uses a literal label, while UpdateUI shows code 2 of register 352 through
			// Res2Str("temper").
			items.Add(2, "온도");
			SetupControllerListValue(sender, controller.recent_data[152], 352, true, items);
		}

		private void btnSetupComp1StopTemper_Click(object sender, RoutedEventArgs e) {
			string target_unit = "℃";
			string rangeString = string.Format("{0}:0.1~150.0{1}",Res2Str("range"), target_unit); 
			// Scale 10 with a range of 0.1 to 150.0℃, so the smallest settable value is one raw
			// step above 0, the unused marker.
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 353, 10, rangeString, 0.1, 150, true, 0, Res2Str("unused"));
		}

		private void btnSetupInjection1OutputTemper_Click(object sender, RoutedEventArgs e) {
			string target_unit = "℃";
			string rangeString = string.Format("{0}:0.1~150.0{1}",Res2Str("range"), target_unit);
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 354, 10, rangeString, 0.1, 150, true, 0, Res2Str("unused"));
		}

		private void btnSetupInjection1StopDev_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:0.1~10.0℃",Res2Str("range"));
			// The injection stop deviation has no unused value and a range of 0.1 to 10.0℃ in
			// tenths.
			ParameterSetupControllerValue(sender, "℃", 355, 10, rangeString, 0.1, 10);
		}
		private void btnSetupComp2StopTemper_Click(object sender, RoutedEventArgs e) {
			string target_unit = "℃";
			string rangeString = string.Format("{0}:0.1~150.0{1}",Res2Str("range"), target_unit); 
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 356, 10, rangeString, 0.1, 150, true, 0, Res2Str("unused"));
		}

		private void btnSetupInjection2OutputTemper_Click(object sender, RoutedEventArgs e) {
			string target_unit = "℃";
			string rangeString = string.Format("{0}:0.1~150.0{1}",Res2Str("range"), target_unit);
			SetupControllerValue_SingleMatchedValue(sender, target_unit, 357, 10, rangeString, 0.1, 150, true, 0, Res2Str("unused"));
		}

		private void btnSetupInjection2StopDev_Click(object sender, RoutedEventArgs e) {
			string rangeString = string.Format("{0}:0.1~10.0℃",Res2Str("range"));
			ParameterSetupControllerValue(sender, "℃", 358, 10, rangeString, 0.1 ,10);
		}

		private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e) {
			string target_unit = Res2Str("sec");
			string rangeString = string.Format("{0}:1~250{1}", Res2Str("range"), target_unit);
			// The injection delay is set through ParameterSetupControllerValue in whole seconds,
			// from 1 to 250, with no unused value.
			ParameterSetupControllerValue(sender, target_unit, 359, 1, rangeString, 1, 250);
		}

		/// <summary>
		/// Opens the weekly schedule dialog preset from the latest snapshot. It writes back only
		/// the fields the user changed, one register at a time.
		/// </summary>
		private void chkShowSchedule_Click(object sender, RoutedEventArgs e) {
			CheckBox chkBox = sender as CheckBox;
			if (chkBox == null) return;
			// The checkbox is cleared at once, so it acts as a button that opens the dialog rather
			// than holding a state.
			chkBox.IsChecked = false;
			ScheduleWndForMushroomDryerV151 dlg = new ScheduleWndForMushroomDryerV151();

			bool changed = false;
			bool prv_useSchedule = false;
			// Start and end selections seen before the dialog opens, Sunday at index 0 to Saturday
			// at index 6. After OK they are compared with the dialog to decide which registers to
			// write.
			int[] prv_start = new int[7];
			int[] prv_end = new int[7];

			// Any non-zero value at index 136 counts as schedule enabled.
			if (controller.recent_data[136] > 0) {
				dlg.chkUseSchedule.IsChecked = true;
				prv_useSchedule = true;
			}

			//일
			dlg.cmbSundayStartTime.SelectedIndex = controller.recent_data[137];
			// End times are stored one higher than their combo index: a stored 9 selects index 8,
			// and a changed selection of 8 is written back as 9. Start times use the index
			// directly.
			dlg.cmbSundayEndTime.SelectedIndex = controller.recent_data[144] - 1;
			prv_start[0] = dlg.cmbSundayStartTime.SelectedIndex;
			prv_end[0] = dlg.cmbSundayEndTime.SelectedIndex;

			//월
			dlg.cmbMondayStartTime.SelectedIndex = controller.recent_data[138];
			dlg.cmbMondayEndTime.SelectedIndex = controller.recent_data[145] - 1;
			prv_start[1] = dlg.cmbMondayStartTime.SelectedIndex;
			prv_end[1] = dlg.cmbMondayEndTime.SelectedIndex;

			//화
			dlg.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[139];
			dlg.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[146] - 1;
			prv_start[2] = dlg.cmbTuesdayStartTime.SelectedIndex;
			prv_end[2] = dlg.cmbTuesdayEndTime.SelectedIndex;

			//수
			dlg.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[140];
			dlg.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[147] - 1;
			prv_start[3] = dlg.cmbWednsdayStartTime.SelectedIndex;
			prv_end[3] = dlg.cmbWednsdayEndTime.SelectedIndex;

			//목
			dlg.cmbThursdayStartTime.SelectedIndex = controller.recent_data[141];
			dlg.cmbThursdayEndTime.SelectedIndex = controller.recent_data[148] - 1;
			prv_start[4] = dlg.cmbThursdayStartTime.SelectedIndex;
			prv_end[4] = dlg.cmbThursdayEndTime.SelectedIndex;

			//금
			dlg.cmbFridayStartTime.SelectedIndex = controller.recent_data[142];
			dlg.cmbFridayEndTime.SelectedIndex = controller.recent_data[149] - 1;
			prv_start[5] = dlg.cmbFridayStartTime.SelectedIndex;
			prv_end[5] = dlg.cmbFridayEndTime.SelectedIndex;

			//토
			dlg.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[143];
			dlg.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[150] - 1;
			prv_start[6] = dlg.cmbSaturdayStartTime.SelectedIndex;
			prv_end[6] = dlg.cmbSaturdayEndTime.SelectedIndex;

			// Cancelling writes nothing. The permission and running checks below happen only after
			// OK, so edits made in the dialog are lost if either check fails.
			if (dlg.ShowDialog().Value) {
				// Users with NORMAL authority see a notice and nothing is written.
				if (OwnerAuthority == UserAuthority.NORMAL) {
					MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
					return;
				}
				
				// No schedule change is sent while the controller reports it is running.
				if (controller.IsRunning) {
					MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
					return;
				}
			
				ushort v = 0;
				ushort target = 0;
				// Only the first write of this batch passes the title; later writes use the
				// overload without it, tracked by changed.
				string title = Res2Str("changed_schedule");

				//스케줄링미사용/사용함
				if (prv_useSchedule != dlg.chkUseSchedule.IsChecked.Value) {
					// The enable flag is written as 1 or 0 to register 336, but only when it
					// differs from the value read before the dialog opened.
					SetValueForController((ushort)336, (double)(dlg.chkUseSchedule.IsChecked.Value ? 1 : 0), title);
					// Each write is followed by a 100 ms pause on the calling thread. Fifteen
					// changed fields therefore block for about 1.5 s.
					Thread.Sleep(100);
					changed = true;
				}

				//일부터
				target = 337;
				if (prv_start[0] != dlg.cmbSundayStartTime.SelectedIndex) {
					v = (ushort)dlg.cmbSundayStartTime.SelectedIndex;
					// changed is false only before the first write, so this picks the titled
					// overload exactly once per batch.
					if (changed)
						SetValueForController(target, (double)v);
					else
						SetValueForController(target, (double)v, title);
					changed = true;
					Thread.Sleep(100);
				}

				//월
				target = 338;
				if(prv_start[1] != dlg.cmbMondayStartTime.SelectedIndex) {
					v = (ushort)dlg.cmbMondayStartTime.SelectedIndex;
					if (changed)
						SetValueForController(target, (double)v);
					else
						SetValueForController(target, (double)v, title);
					changed = true;
					Thread.Sleep(100);
				}

				//화
				target = 339;
				if (prv_start[2] != dlg.cmbTuesdayStartTime.SelectedIndex) {
					v = (ushort)dlg.cmbTuesdayStartTime.SelectedIndex;
					if (changed)
						SetValueForController(target, (double)v);
					else
						SetValueForController(target, (double)v, title);
					changed = true;
					Thread.Sleep(100);
				}

				//수
				target = 340;
				if (prv_start[3] != dlg.cmbWednsdayStartTime.SelectedIndex) {
					v = (ushort)dlg.cmbWednsdayStartTime.SelectedIndex;
					if (changed)
						SetValueForController(target, (double)v);
					else
						SetValueForController(target, (double)v, title);
					changed = true;
					Thread.Sleep(100);
				}

				//목
				target = 341;
				if (prv_start[4] != dlg.cmbThursdayStartTime.SelectedIndex) {
					v = (ushort)dlg.cmbThursdayStartTime.SelectedIndex;
					if (changed)
						SetValueForController(target, (double)v);
					else
						SetValueForController(target, (double)v, title);
					changed = true;
					Thread.Sleep(100);
				}

				//금
				target = 342;
				if (prv_start[5] != dlg.cmbFridayStartTime.SelectedIndex) {
					v = (ushort)dlg.cmbFridayStartTime.SelectedIndex;
					if (changed)
						SetValueForController(target, (double)v);
					else
						SetValueForController(target, (double)v, title);
					changed = true;
					Thread.Sleep(100);
				}

				//토
				target = 343;
				if (prv_start[6] != dlg.cmbSaturdayStartTime.SelectedIndex) {
					v = (ushort)dlg.cmbSaturdayStartTime.SelectedIndex;
					if (changed)
						SetValueForController(target, (double)v);
					else
						SetValueForController(target, (double)v, title);
					changed = true;
					Thread.Sleep(100);
				}

				//일까지
				target = 344;
				if (prv_end[0] != dlg.cmbSundayEndTime.SelectedIndex) {
					v = (ushort)(dlg.cmbSundayEndTime.SelectedIndex + 1);
					if (changed)
						SetValueForController(target, (double)v);
					else
						SetValueForController(target, (double)v, title);
					changed = true;
					Thread.Sleep(100);
				}

				//월
				target = 345;
				if(prv_end[1] != dlg.cmbMondayEndTime.SelectedIndex) {
					v = (ushort)(dlg.cmbMondayEndTime.SelectedIndex + 1);
					if (changed)
						SetValueForController(target, (double)v);
					else
						SetValueForController(target, (double)v, title);
					changed = true;
					Thread.Sleep(100);
				}

				//화
				target = 346;
				if (prv_end[2] != dlg.cmbTuesdayEndTime.SelectedIndex) {
					v = (ushort)(dlg.cmbTuesdayEndTime.SelectedIndex + 1);
					if (changed)
						SetValueForController(target, (double)v);
					else
						SetValueForController(target, (double)v, title);
					changed = true;
					Thread.Sleep(100);
				}

				//수
				target = 347;
				if (prv_end[3] != dlg.cmbWednsdayEndTime.SelectedIndex) {
					v = (ushort)(dlg.cmbWednsdayEndTime.SelectedIndex + 1);
					if (changed)
						SetValueForController(target, (double)v);
					else
						SetValueForController(target, (double)v, title);
					changed = true;
					Thread.Sleep(100);
				}

				//목
				target = 348;
				if (prv_end[4] != dlg.cmbThursdayEndTime.SelectedIndex) {
					v = (ushort)(dlg.cmbThursdayEndTime.SelectedIndex + 1);
					if (changed)
						SetValueForController(target, (double)v);
					else
						SetValueForController(target, (double)v, title);
					changed = true;
					Thread.Sleep(100);
				}

				//금
				target = 349;
				if (prv_end[5] != dlg.cmbFridayEndTime.SelectedIndex) {
					v = (ushort)(dlg.cmbFridayEndTime.SelectedIndex + 1);
					if (changed)
						SetValueForController(target, (double)v);
					else
						SetValueForController(target, (double)v, title);
					changed = true;
					Thread.Sleep(100);
				}

				//토
				target = 350;
				if (prv_end[6] != dlg.cmbSaturdayEndTime.SelectedIndex) {
					v = (ushort)(dlg.cmbSaturdayEndTime.SelectedIndex + 1);
					if (changed)
						SetValueForController(target, (double)v);
					else
						SetValueForController(target, (double)v, title);
					changed = true;
					Thread.Sleep(100);
				}
			}
		}

		/// <summary>
		/// Toggles power through the base helper, passing register 244, its current value from
		/// recent_data[44] and mask 0x01, the same bit UpdateUI uses for the power image.
		/// </summary>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e) {
			if (controller == null) {
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}
			SetupChangePowerValue(244, (UInt16)controller.recent_data[44], 0x01);
		}
		/// <summary>
		/// Puts the view into a blank state: power image off, fan animation stopped, LEDs cleared
		/// and text fields emptied. The chart collections are not cleared.
		/// </summary>
		public override void InitializeUI() {
			// A value of 0 with mask 0 shows the power button in its off state.
			SetImagePowerButton(imgPower, 0, 0);
			
			// bRunFan is reset along with the animation, so the next UpdateUI with the fan bit set
			// is seen as a change and starts the storyboard again.
			bRunFan = false;
			UpdateStoryBoard(sbRunFan, bRunFan);
			
			// Passing 0 as the data byte makes each mask test false, which switches the named LED
			// off.
			SetLEDForSystem(0, 0x01, imgOutputFan);
			SetLEDForSystem(0, 0x02, imgOutputSV);
			SetLEDForSystem(0, 0x04, imgOutputComp);
			SetLEDForSystem(0, 0x08, imgOutputTemperDamper);
			SetLEDForSystem(0, 0x10, imgOutputHumiDamper);
			SetLEDForSystem(0, 0x20, imgOutputHumi);
			SetLEDForSystem(0, 0x40, imgOutputDehumi);
			SetLEDForSystem(0, 0x80, imgOutputInjection1);
			//- 경고
			SetLEDForWarning(0, 0x01, imgWarnAirblower);
			SetLEDForWarning(0, 0x02, imgWarnComp);
			SetLEDForWarning(0, 0x04, imgWarnLP);
			SetLEDForWarning(0, 0x08, imgWarnHP);
			SetLEDForWarning(0, 0x10, imgWarnCompOverheat);
			SetLEDForWarning(0, 0x20, imgWarnTemperDamper);
			SetLEDForWarning(0, 0x40, imgWarnHumiDamper);
			SetLEDForWarning(0, 0x80, imgWarnHumi);

			SetLEDForWarning(0, 0x01, imgWarnDehumi);
			SetLEDForWarning(0, 0x02, imgWarnLPUnstable);
			SetLEDForWarning(0, 0x04, imgWarnLowTemper);
			SetLEDForWarning(0, 0x08, imgWarnHighTemper);
			SetLEDForWarning(0, 0x10, imgWarnLowHumi);
			SetLEDForWarning(0, 0x20, imgWarnHighHumi);
			SetLEDForWarning(0, 0x40, imgWarnSensor1Temper);
			SetLEDForWarning(0, 0x80, imgWarnSensor1Humi);
			
			SetLEDForWarning(0, 0x01, imgWarnSensor2Temper);	// 고장 센서2 온도
			SetLEDForWarning(0, 0x02, imgWarnSensor2Humi);	// 고장 센서2 습도
			SetLEDForWarning(0, 0x04, imgWarnDischarge1);	// 고장 토출온도1
			SetLEDForWarning(0, 0x08, imgWarnDischarge2);	// 고장 토출온도2
			SetLEDForWarning(0, 0x10, imgWarnDischarge1Overheat);	// 토출온도1 과열
			SetLEDForWarning(0, 0x20, imgWarnDischarge2Overheat);	// 토출온도2 과열

			// Empty strings replace the last decoded values, so no stale readings remain until the
			// next UpdateUI call.
			UpdateTextBlock(txtAccumAirblower,"");
			UpdateTextBlock(txtAccumComp,"");
			UpdateTextBlock(txtAccumDehumi,"");
			UpdateTextBlock(txtAccumHumi,"");
			UpdateTextBlock(txtAccumHumiDamper,"");
			UpdateTextBlock(txtAccumTemperDamper,"");
			UpdateTextBlock(txtCompRestartTime,"");
			UpdateTextBlock(txtCurDischarge1,"");
			UpdateTextBlock(txtCurDischarge2,"");
			UpdateTextBlock(txtCurHumi,"");
			UpdateTextBlock(txtCurHumiDamper,"");
			UpdateTextBlock(txtCurTemper,"");
			UpdateTextBlock(txtCurTemperDamper,"");
			UpdateTextBlock(txtDate,"");
			UpdateTextBlock(txtHumi1,"");
			UpdateTextBlock(txtHumi2,"");
			UpdateTextBlock(txtSetupAirblowType,"");
			UpdateTextBlock(txtSetupAlarmAirblower,"");
			UpdateTextBlock(txtSetupAlarmComp,"");
			UpdateTextBlock(txtSetupAlarmCompOverheat,"");
			UpdateTextBlock(txtSetupAlarmDehumi,"");
			UpdateTextBlock(txtSetupAlarmHighHumi,"");
			UpdateTextBlock(txtSetupAlarmHighTemper,"");
			UpdateTextBlock(txtSetupAlarmHP,"");
			UpdateTextBlock(txtSetupAlarmHumi,"");
			UpdateTextBlock(txtSetupAlarmHumiDamper,"");
			UpdateTextBlock(txtSetupAlarmLowHumi,"");
			UpdateTextBlock(txtSetupAlarmLowTemper,"");
			UpdateTextBlock(txtSetupAlarmLP,"");
			UpdateTextBlock(txtSetupAlarmLPUnstable,"");
			UpdateTextBlock(txtSetupAlarmRemote,"");
			UpdateTextBlock(txtSetupAlarmTemperDamper,"");
			UpdateTextBlock(txtSetupAO1,"");
			UpdateTextBlock(txtSetupAO2,"");
			UpdateTextBlock(txtSetupAO3,"");
			UpdateTextBlock(txtSetupAO4,"");
			UpdateTextBlock(txtSetupAO1Cal,"");
			UpdateTextBlock(txtSetupAO2Cal,"");
			UpdateTextBlock(txtSetupAO3Cal,"");
			UpdateTextBlock(txtSetupAO4Cal,"");
			UpdateTextBlock(txtSetupComp1StopTemper,"");
			UpdateTextBlock(txtSetupComp2StopTemper,"");
			UpdateTextBlock(txtSetupCompDelay,"");
			UpdateTextBlock(txtSetupCompRestart,"");
			UpdateTextBlock(txtSetupCompStop,"");
			UpdateTextBlock(txtSetupDamperControlType,"");
			UpdateTextBlock(txtSetupDehumiDev,"");
			UpdateTextBlock(txtSetupDischarge1Cal,"");
			UpdateTextBlock(txtSetupDischarge2Cal,"");
			UpdateTextBlock(txtSetupHumi,"");
			UpdateTextBlock(txtSetupHumiControl,"");
			UpdateTextBlock(txtSetupHumiDamper,"");
			UpdateTextBlock(txtSetupHumiDamperDev,"");
			UpdateTextBlock(txtSetupHumiDamperLower,"");
			UpdateTextBlock(txtSetupHumiDamperUpper,"");
			UpdateTextBlock(txtSetupHumiDev,"");
			UpdateTextBlock(txtSetupInjection1OutputTemper,"");
			UpdateTextBlock(txtSetupInjection1StopDev,"");
			UpdateTextBlock(txtSetupInjection2OutputTemper,"");
			UpdateTextBlock(txtSetupInjection2StopDev,"");
			UpdateTextBlock(txtSetupInjectionDelay,"");
			UpdateTextBlock(txtSetupInjectionOutput,"");
			UpdateTextBlock(txtSetupOutageRecovery,"");
			UpdateTextBlock(txtSetupPumpDown,"");
			UpdateTextBlock(txtSetupSensor1HumiCal,"");
			UpdateTextBlock(txtSetupSensor1TemperCal,"");
			UpdateTextBlock(txtSetupSensor2HumiCal,"");
			UpdateTextBlock(txtSetupSensor2TemperCal,"");
			UpdateTextBlock(txtSetupStopDelay,"");
			UpdateTextBlock(txtSetupTemper,"");
			UpdateTextBlock(txtSetupTemperControl,"");
			UpdateTextBlock(txtSetupTemperDamper,"");
			UpdateTextBlock(txtSetupTemperDamperDev,"");
			UpdateTextBlock(txtSetupTemperDamperLower,"");
			UpdateTextBlock(txtSetupTemperDamperUpper,"");
			UpdateTextBlock(txtSetupTemperDev,"");
			UpdateTextBlock(txtTemper1,"");

			// txtTemper2 is the last field blanked; InitializeUI does nothing further.
			UpdateTextBlock(txtTemper2,"");
		}
	}
}
