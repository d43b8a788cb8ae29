/*
 * Decodes a controller's register snapshot into monitor, warning and setup displays, and sends
 * user edits back to the same registers. UpdateUI receives the byte array and locates each
 * register through the base-class address helpers. It formats raw values with their scale and unit
 * and posts every visual change to the UI thread through Dispatcher.BeginInvoke. Its last step
 * feeds four current readings into the realtime plot. Each click handler pairs a register address
 * with limits, list options or a bit mask, reads the current value from controller.recent_data at
 * the address minus 200, and passes both to a base-class setup helper. A background thread blinks
 * the remote-stop label while the remote flag is set, and a modal defrost schedule window receives
 * live times from UpdateUI only while it is open.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Microsoft.Win32;
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Media;

using Microsoft.Research.DynamicDataDisplay.DataSources;
using Common;
using XProtocol.SetupWindows;
using Util;
using static Util.CalAddress;
using System.Windows.Threading;

namespace XProtocol.DetailView
{
	public partial class DV_UC1SycleAverageControl : BaseDetailView
	{
		/// <summary>
		/// Builds the visual tree first because Init reads styles from this.Resources and adds
		/// lines to realtimePlotter, and both exist only after InitializeComponent. This
		/// constructor assigns no controller.
		/// </summary>
		public DV_UC1SycleAverageControl()
		{
			InitializeComponent();

			// Init must follow InitializeComponent in both constructors; called earlier, the
			// resource lookups and the realtimePlotter reference would not yet exist.
			Init();
		}

		/// <summary>
		/// Scale selector for setup limits: GetMulty turns mul0 into a divisor of 1.0 and mul01
		/// into 10.0, so a raw limit of 800 with mul01 appears as 80.0.
		/// </summary>
		enum Emulty : int
		{
			mul0 = 0,
			mul01
		}

		/// <summary>
		/// Unit selector resolved by GetUnit: tem, per and co2 map to fixed symbols, and the others
		/// map to resource strings.
		/// </summary>
		enum Eunit : int
		{
			tem = 0,										// ℃
			per,											// %
			co2,											// ppm
			step,											// 단
			sec,											// 초
			hour,											// 시간
			min,											// 분
			count,											// 회
			hours,											// 시간
		}
		
		/// <summary>
		/// Non-null only while the modal defrost schedule window is open; UpdateUI checks it before
		/// pushing the current time and the nine defrost slots into the chart.
		/// </summary>
		SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

		/// <summary>
		/// Border styles applied by SetHVACStateCall and looked up once in Init; the 'as' casts
		/// leave them null when a resource key does not hold a Style.
		/// </summary>
		Style hvacOnStyle = null;
		Style hvacOffStyle = null;

		/// <summary>
		/// Blink phase: true makes the next pass of RemoteFlicker show the remote-stop label for
		/// 1500 ms, and false makes it hide the label for 500 ms.
		/// </summary>
		bool bFlicker = false;

		/// <summary>
		/// Thread running RemoteFlicker. UpdateUI creates it when the remote flag comes on and none
		/// exists, and replaces it once the old one is no longer alive.
		/// </summary>
		Thread thFlicker = null;
		/// <summary>
		/// Loop condition for RemoteFlicker; clearing it in UpdateUI lets the thread leave its loop
		/// after its current sleep.
		/// </summary>
		bool bthFlicker = false;

		/// <summary>
		/// Point buffers for the four realtime lines, in this order: temperature, humidity, CO₂ and
		/// material temperature. UpdateRealtimeGraphCall appends to all four with one shared
		/// timestamp.
		/// </summary>
		ObservableCollection<RealtimeGraphItem> rtgraph_col1;
		ObservableCollection<RealtimeGraphItem> rtgraph_col2;
		ObservableCollection<RealtimeGraphItem> rtgraph_col3;
		ObservableCollection<RealtimeGraphItem> rtgraph_col4;

		/// <summary>
		/// Sets the controller-name label and the controller before Init runs. Every click handler
		/// reads controller.recent_data, so the handlers depend on the controller this constructor
		/// assigns.
		/// </summary>
		public DV_UC1SycleAverageControl(Common.Controller ctrl, string controllerName)
		{
			InitializeComponent();

			UpdateTextBlock(txtDetailController, controllerName);
			controller = ctrl;

			Init();
		}

		/// <summary>
		/// Prepares the graph once per instance: it looks up the two HVAC styles, creates one
		/// observable collection per series and registers each collection as a line of width 2 with
		/// its colour and legend label.
		/// </summary>
		void Init()
		{
			hvacOnStyle = this.Resources["HVACStateON"] as Style;
			hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

			// Colour order matches the collection order below, so index 1 draws humidity and index
			// 3 draws material temperature.
			Color[] color = new Color[4];
			color[0] = Color.FromRgb(247, 219, 2); // Yellow
			color[1] = Color.FromRgb(195, 0, 16); // Red
			color[2] = Color.FromRgb(146, 0, 51); // Wine
			color[3] = Color.FromRgb(47, 79, 126); // Navy

			// Each collection is created before it is wrapped, because
			// CreateRealtimeGraphDataSource keeps the collection instance that
			// UpdateRealtimeGraphCall later fills.
			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

			// Legend labels come from resource strings, except CO₂, which is a literal.
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), color[0], 2, Res2Str("temper"));
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), color[1], 2, Res2Str("humi"));
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), color[2], 2, "CO₂");
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), color[3], 2, Res2Str("material_temper"));

			realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
		}

		/// <summary>
		/// Wraps a collection as a plot data source. X is the item's Date converted by dateAxis and
		/// Y is its Rate, so each point is placed by its time stamp on the date axis.
		/// </summary>
		protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
		{
			EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
			ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
			ds.SetYMapping(ci => ci.Rate);
			return ds;
		}

		/// <summary>
		/// Signature used to re-enter RemoteVisibility on the UI thread.
		/// </summary>
		delegate void UPdateRemoteVisibility(bool bVal);
		/// <summary>
		/// Shows or hides the remote-stop label. Called from another thread, such as the blink
		/// thread, CheckAccess fails and the method re-posts itself to the label's dispatcher with
		/// the same argument, so the second pass runs on the UI thread.
		/// </summary>
		public void RemoteVisibility(bool bVal)
		{
			if (txtRemoteStop.CheckAccess())
			{
				// Hidden rather than Collapsed keeps the label's layout space, so blinking does
				// not move neighbouring elements.
				if (bVal)
					txtRemoteStop.Visibility = Visibility.Visible;
				else
					txtRemoteStop.Visibility = Visibility.Hidden;
			}
			else
			{
				// BeginInvoke returns at once, so the visibility change happens later on the UI
				// thread, in the order the calls were posted.
				txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), bVal);
			}
		}

		/// <summary>
		/// Blink loop run on thFlicker. Each pass flips bFlicker and sleeps, which gives a
		/// two-second cycle with the label visible for 1.5 s and hidden for 0.5 s. It runs until
		/// bthFlicker is false, and that flag is checked only between passes.
		/// </summary>
		public void RemoteFlicker()
		{
			while (bthFlicker)
			{
				if (bFlicker)
				{
					RemoteVisibility(true);
					bFlicker = false;
					System.Threading.Thread.Sleep(1500);
				}
				else
				{
					RemoteVisibility(false);
					bFlicker = true;
					System.Threading.Thread.Sleep(500);
				}
			}
		}

		delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
		/// <summary>
		/// Always posts asynchronously through the border's dispatcher, even when called on the UI
		/// thread, so UpdateUI never sets the Border's Style directly.
		/// </summary>
		private void SetHVACState(Border bd, bool bHVACState)
		{
			bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
		}

		/// <summary>
		/// Runs on the UI thread: true selects the HVACStateON style and false selects the
		/// HVACStateOFF style, both loaded in Init.
		/// </summary>
		private void SetHVACStateCall(Border bd, bool bHVACState)
		{
			if (bHVACState)
				bd.Style = hvacOnStyle;
			else
				bd.Style = hvacOffStyle;
		}

		/// <summary>
		/// Decodes one register snapshot. Positions come from mGetConverterAddressPos, or from the
		/// typed readers given the register address. For bitfield registers, data[index + 1] holds
		/// bits 0 to 7 and data[index] holds bits 8 to 15; this matches the handler that toggles
		/// mask 0x100 on register 288 against data[index] &amp; 0x01 here. Scaled values are signed
		/// 16-bit raw numbers times 0.1, so raw 235 shows as 23.5℃ and raw -15 shows as -1.5℃.
		/// </summary>
		public override void UpdateUI(byte[] data)
		{
			// A null or empty array leaves every display as it was; the method makes no other
			// length check.
			if (data == null)
				return;

			if (data.Length == 0)
				return;

			byte[] buf = new byte[2];
			short value; // 2byte singed 가 필요한 경우.
			ushort u_value; // 2byte unsigned 가 필요한 경우.
			String strvalue = String.Empty;

			int index;

			/// Monitor-
			index = mGetConverterAddressPos(207);
			// Register 207, low byte: one output LED per bit, from 0x01 for the cooler fan to 0x80
			// for injection.
			SetLEDForSystem(data[index + 1], 0x01, imgOutputColerFan);
			SetLEDForSystem(data[index + 1], 0x02, imgOutputCirculationFan);
			SetLEDForSystem(data[index + 1], 0x04, imgOutputLiquidLineSv);
			SetLEDForSystem(data[index + 1], 0x08, imgOutputComp);
			SetLEDForSystem(data[index + 1], 0x10, imgOutputHeating);
			SetLEDForSystem(data[index + 1], 0x20, imgOutputDefrost);
			SetLEDForSystem(data[index + 1], 0x40, imgOutputHumidify);
			SetLEDForSystem(data[index + 1], 0x80, imgOutputInjection);

			// Register 208, low byte: bits 0x01, 0x02, 0x04 and 0x10 are shown, and bit 0x08 has
			// no LED here.
			index = mGetConverterAddressPos(208);
			SetLEDForSystem(data[index + 1], 0x01, imgOutputHatchOpen);
			SetLEDForSystem(data[index + 1], 0x02, imgOutputHatchClose);
			SetLEDForSystem(data[index + 1], 0x04, imgOutputVentilation);
			SetLEDForSystem(data[index + 1], 0x10, imgOutputDehumi);

			// Register 211 is always shown; registers 212 to 215 below depend on enable bits in
			// register 318.
			value = mGetConverterAddrToInt16(data, 211);
			UpdateTextBlock(txtAI1, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.tem)));

			// index stays on register 318 for the next four checks. Bits 0x02, 0x04, 0x08 and 0x10
			// enable material sensors 1 to 4. A cleared bit shows '-' and skips reading the sensor
			// register, so reassigning index between these blocks would test the wrong byte.
			index = mGetConverterAddressPos(318);
			if ((data[index + 1] & 0x02) > 0)
			{
				strvalue = Res2Str("used");
				value = mGetConverterAddrToInt16(data, 212);
				UpdateTextBlock(txtAI2, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.tem)));
			}
			else
			{
				strvalue = Res2Str("unused");
				UpdateTextBlock(txtAI2, "-");
			}
			UpdateTextBlock(txtSetupMaterialTemper1, strvalue);

			// Bit 0x04 of register 318 gates register 213 and the second material sensor's enable
			// label.
			if ((data[index + 1] & 0x04) > 0)
			{
				strvalue = Res2Str("used");
				value = mGetConverterAddrToInt16(data, 213);
				UpdateTextBlock(txtAI3, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.tem)));
			}
			else
			{
				strvalue = Res2Str("unused");
				UpdateTextBlock(txtAI3, "-");
			}
			UpdateTextBlock(txtSetupMaterialTemper2, strvalue);

			// Bit 0x08 gates register 214 and the third material sensor's enable label.
			if ((data[index + 1] & 0x08) > 0)
			{
				strvalue = Res2Str("used");
				value = mGetConverterAddrToInt16(data, 214);
				UpdateTextBlock(txtAI4, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.tem)));
			}
			else
			{
				strvalue = Res2Str("unused");
				UpdateTextBlock(txtAI4, "-");
			}
			UpdateTextBlock(txtSetupMaterialTemper3, strvalue);

			// Bit 0x10 gates register 215 and the fourth material sensor's enable label.
			if ((data[index + 1] & 0x10) > 0)
			{
				strvalue = Res2Str("used");
				value = mGetConverterAddrToInt16(data, 215);
				UpdateTextBlock(txtAI5, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.tem)));
			}
			else
			{
				strvalue = Res2Str("unused");
				UpdateTextBlock(txtAI5, "-");
			}
			UpdateTextBlock(txtSetupMaterialTemper4, strvalue);

			// Registers 219 to 226 are whole-number percentages with no scaling, so raw 75 shows
			// as 75%.
			value = mGetConverterAddrToInt16(data, 219);
			UpdateTextBlock(txtAO1, string.Format("{0}{1}", value, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 220);
			UpdateTextBlock(txtAO2, string.Format("{0}{1}", value, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 221);
			UpdateTextBlock(txtAO3, string.Format("{0}{1}", value, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 222);
			UpdateTextBlock(txtAO4, string.Format("{0}{1}", value, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 223);
			UpdateTextBlock(txtAO5, string.Format("{0}{1}", value, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 224);
			UpdateTextBlock(txtAO6, string.Format("{0}{1}", value, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 225);
			UpdateTextBlock(txtAO7, string.Format("{0}{1}", value, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 226);
			UpdateTextBlock(txtAO8, string.Format("{0}{1}", value, GetUnit(Eunit.per)));

			// The four current readings are kept as doubles so the same values reach
			// UpdateRealtimeGraph at the end. CO₂ is unscaled, and the other three are in tenths.
			value = mGetConverterAddrToInt16(data, 236);
			double ctemp = value * 0.1;
			UpdateTextBlock(curTemper, string.Format("{0:F1}{1}", ctemp, GetUnit(Eunit.tem)));

			value = mGetConverterAddrToInt16(data, 237);
			double chumi = value * 0.1;
			UpdateTextBlock(curHumi, string.Format("{0:F1}{1}", chumi, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 238);
			double cco2 = value;
			UpdateTextBlock(curCo2, string.Format("{0}{1}", cco2, GetUnit(Eunit.co2)));

			value = mGetConverterAddrToInt16(data, 239);
			double cmatertemper = value * 0.1;
			UpdateTextBlock(curMaterialTemper, string.Format("{0:F1}{1}", cmatertemper, GetUnit(Eunit.tem)));

			// index stays on register 256 through the remote check below. Low-byte bits: 0x02
			// power, 0x04 cooling, 0x08 heating, 0x10 humidify, 0x20 dehumidify and 0x40 forced
			// defrost.
			index = mGetConverterAddressPos(256);
			SetImagePowerButton(imgPower, data[index + 1], 0x02);
			SetImageDefrostButton(imgForcedDefrost, data[index + 1], 0x40);

			if ((data[index + 1] & 0x04) > 0)
				SetHVACState(bdCooing, true);
			else
				SetHVACState(bdCooing, false);

			if ((data[index + 1] & 0x08) > 0)
				SetHVACState(bdHeating, true);
			else
				SetHVACState(bdHeating, false);

			if ((data[index + 1] & 0x10) > 0)
				SetHVACState(bdHumid, true);
			else
				SetHVACState(bdHumid, false);

			if ((data[index + 1] & 0x20) > 0)
				SetHVACState(bdDehumid, true);
			else
				SetHVACState(bdDehumid, false);

			// High-byte bit 0x80 of register 256 drives the blinking remote-stop label. A thread
			// starts only when none exists or the previous one has ended, so repeated snapshots
			// with the flag set reuse the running thread.
			if ((data[index] & 0x80) > 0)
			{
				if (thFlicker == null)
				{
					// Both flags are set before Start, so the thread's first pass shows the label
					// and its loop condition is already true.
					bFlicker = true;
					bthFlicker = true;
					thFlicker = new Thread(RemoteFlicker);
					// IsBackground lets the process exit without waiting for this loop to end.
					thFlicker.IsBackground = true;
					thFlicker.Start();
				}
				else if (!thFlicker.IsAlive)
				{
					bFlicker = true;
					bthFlicker = true;
					thFlicker = new Thread(RemoteFlicker);
					thFlicker.IsBackground = true;
					thFlicker.Start();
				}
			}
			else
			{
				// Flag cleared: the label is hidden, both flags are cleared so the loop ends after
				// its current pass, and the caller waits at most 500 ms for the thread.
				RemoteVisibility(false);
				bFlicker = false;
				bthFlicker = false;

				if (thFlicker != null)
					if (thFlicker.IsAlive)
						thFlicker.Join(500);
			}

			// Register 257 holds warnings in both bytes. The low byte covers discharge temperature
			// and the four material sensors; the high byte covers the STHC-250 sensor and
			// communication, the fans, the compressor, low and high pressure, and oil level.
			index = mGetConverterAddressPos(257);

			//< 경고 상태정보 ->
			SetLEDForWarning(data[index + 1], 0x01, imgWarnDischargeTemp);
			SetLEDForWarning(data[index + 1], 0x02, imgWarnMaterialTemp1);
			SetLEDForWarning(data[index + 1], 0x04, imgWarnMaterialTemp2);
			SetLEDForWarning(data[index + 1], 0x08, imgWarnMaterialTemp3);
			SetLEDForWarning(data[index + 1], 0x10, imgWarnMaterialTemp4);

			SetLEDForWarning(data[index], 0x01, imgWarnSTHC250Sensor);
			SetLEDForWarning(data[index], 0x02, imgWarnSTHC250Comm);
			SetLEDForWarning(data[index], 0x04, imgWarnCoolerFan);
			SetLEDForWarning(data[index], 0x08, imgWarnCirculationFan);
			SetLEDForWarning(data[index], 0x10, imgWarnComp);
			SetLEDForWarning(data[index], 0x20, imgWarnLp);
			SetLEDForWarning(data[index], 0x40, imgWarnHp);
			SetLEDForWarning(data[index], 0x80, imgWarnOilLevel);

			// Register 258 uses its full low byte plus bits 0x01 and 0x02 of the high byte.
			index = mGetConverterAddressPos(258);
			SetLEDForWarning(data[index + 1], 0x01, imgWarnHeater);
			SetLEDForWarning(data[index + 1], 0x02, imgWarnSuperCooling);
			SetLEDForWarning(data[index + 1], 0x04, imgWarnINT);
			SetLEDForWarning(data[index + 1], 0x08, imgWarnRP);
			SetLEDForWarning(data[index + 1], 0x10, imgWarnLowTemp);
			SetLEDForWarning(data[index + 1], 0x20, imgWarnHighTemp);
			SetLEDForWarning(data[index + 1], 0x40, imgWarnLowHumi);
			SetLEDForWarning(data[index + 1], 0x80, imgWarnHighHumi);

			SetLEDForWarning(data[index], 0x01, imgWarnLPUnstable);
			SetLEDForWarning(data[index], 0x02, imgWarnMaterialControlSensor);

			// Registers 261 to 266 are set points and deviations in tenths; registers 267 and 268
			// are whole ppm values.
			value = mGetConverterAddrToInt16(data, 261);
			UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.tem)));

			value = mGetConverterAddrToInt16(data, 262);
			UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.tem)));

			value = mGetConverterAddrToInt16(data, 263);
			UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.tem)));

			value = mGetConverterAddrToInt16(data, 264);
			UpdateTextBlock(txtSetupHumi, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 265);
			UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 266);
			UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 267);
			UpdateTextBlock(txtSetupCO2, string.Format("{0}{1}", value, GetUnit(Eunit.co2)));

			value = mGetConverterAddrToInt16(data, 268);
			UpdateTextBlock(txtSetupCO2Deviation, string.Format("{0}{1}", value, GetUnit(Eunit.co2)));

			// Register 269, low byte: three manual output switches shown as ON or OFF. The
			// matching handlers toggle the same masks.
			index = mGetConverterAddressPos(269);
			// 수동출력(강제출력)-
			strvalue = (data[index + 1] & 0x01) > 0 ? "ON" : "OFF";
			UpdateTextBlock(txtControllCirculationfan, strvalue);
			strvalue = (data[index + 1] & 0x02) > 0 ? "ON" : "OFF";
			UpdateTextBlock(txtManualControllHatchOpen, strvalue);
			strvalue = (data[index + 1] & 0x04) > 0 ? "ON" : "OFF";
			UpdateTextBlock(txtManualControllHatchClose, strvalue);

			// Registers 271 to 278: raw 0 means unused, and any other value is a time in seconds.
			// The setup handlers pass 0 with the unused label as their special value to match.
			u_value = mGetConverterAddrToUInt16(data, 271);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.sec));
			UpdateTextBlock(txtSetupPowerReturn, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 272);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.sec));
			UpdateTextBlock(txtSetupStopDelay, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 273);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.sec));
			UpdateTextBlock(txtSetupCoolingDelay, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 274);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.sec));
			UpdateTextBlock(txtSetupHeatingDelay, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 275);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.sec));
			UpdateTextBlock(txtSetupHumiDelay, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 276);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.sec));
			UpdateTextBlock(txtSetupDehumiDelay, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 277);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.sec));
			UpdateTextBlock(txtSetupCompDelay, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 278);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.sec));
			UpdateTextBlock(txtSetupPumpDown, strvalue);

			// Register 279: 0 selects the STHC-250 sensor, and any other value selects the
			// material sensor.
			u_value = mGetConverterAddrToUInt16(data, 279);
			strvalue = u_value == 0 ? "STHC-250" : Res2Str("material");
			UpdateTextBlock(txtSetupControlSensor, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 280);
			strvalue = u_value == 0 ? Res2Str("manual") : Res2Str("auto");
			UpdateTextBlock(txtSetupCirculationFan, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 281);
			strvalue = u_value == 0 ? Res2Str("manual") : Res2Str("auto");
			UpdateTextBlock(txtSetupHatch, strvalue);

			// Register 282 is shown in hours and register 283 in minutes; both are unsigned and
			// unscaled.
			u_value = mGetConverterAddrToUInt16(data, 282);
			UpdateTextBlock(txtSetupHatchStartCycle, string.Format("{0}{1}", u_value, GetUnit(Eunit.hours)));

			u_value = mGetConverterAddrToUInt16(data, 283);
			UpdateTextBlock(txtSetupHatchRunningTime, string.Format("{0}{1}", u_value, GetUnit(Eunit.min)));

			// Injection output temperature and its deviation are signed tenths of a degree.
			value = mGetConverterAddrToInt16(data, 284);
			UpdateTextBlock(txtSetupInjectionOutputTemp, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.tem)));

			value = mGetConverterAddrToInt16(data, 285);
			UpdateTextBlock(txtSetupInjectionDev, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.tem)));

			// Register 286 chooses between the INT and RP labels. The same text goes to three
			// blocks so the digital-input titles follow the setting.
			u_value = mGetConverterAddrToUInt16(data, 286);
			if (u_value == 0)
			{
				strvalue = "INT";
			}
			else
				strvalue = Res2Str("rp");
			UpdateTextBlock(txtSetupDI11, strvalue);
			UpdateTextBlock(txtSetupDITimeINTorRPTitle, strvalue);
			UpdateTextBlock(txtCPINTorRPTitle, strvalue);

			// Register 287: 0 means cooling, and any other value means the dehumidify output.
			u_value = mGetConverterAddrToUInt16(data, 287);
			strvalue = u_value == 0 ? Res2Str("cooling") : Res2Str("dehumi_output");
			UpdateTextBlock(txtSetupDehumiType, strvalue);

			// Register 288 holds enable bits: the full low byte plus high-byte bits 0x01 (hatch)
			// and 0x02 (ventilation). The click handlers address those two as masks 0x100 and
			// 0x200.
			index = mGetConverterAddressPos(288);
			strvalue = (data[index + 1] & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
			UpdateTextBlock(txtControlCoolerFan, strvalue);
			strvalue = (data[index + 1] & 0x02) > 0 ? Res2Str("used") : Res2Str("unused");
			UpdateTextBlock(txtControlCirculationFan, strvalue);
			strvalue = (data[index + 1] & 0x04) > 0 ? Res2Str("used") : Res2Str("unused");
			UpdateTextBlock(txtControlCooling, strvalue);
			strvalue = (data[index + 1] & 0x08) > 0 ? Res2Str("used") : Res2Str("unused");
			UpdateTextBlock(txtControlHeating, strvalue);
			strvalue = (data[index + 1] & 0x10) > 0 ? Res2Str("used") : Res2Str("unused");
			UpdateTextBlock(txtControlHumidify, strvalue);
			strvalue = (data[index + 1] & 0x20) > 0 ? Res2Str("used") : Res2Str("unused");
			UpdateTextBlock(txtControlDehumi, strvalue);
			strvalue = (data[index + 1] & 0x40) > 0 ? Res2Str("used") : Res2Str("unused");
			UpdateTextBlock(txtControlDefrost, strvalue);
			strvalue = (data[index + 1] & 0x80) > 0 ? Res2Str("used") : Res2Str("unused");
			UpdateTextBlock(txtControlInjection, strvalue);
			strvalue = (data[index] & 0x01) > 0 ? Res2Str("used") : Res2Str("unused");
			UpdateTextBlock(txtControlHatch, strvalue);
			strvalue = (data[index] & 0x02) > 0 ? Res2Str("used") : Res2Str("unused");
			UpdateTextBlock(txtControlVentilation, strvalue);

			// Register 289: 0 means natural, 1 means heater, and any value of 2 or more shows as
			// hot gas.
			u_value = mGetConverterAddrToUInt16(data, 289);
			strvalue = u_value == 0 ? Res2Str("natural") : u_value == 1 ? Res2Str("heater") : Res2Str("hotgas");
			UpdateTextBlock(txtSetupDefrostType, strvalue);

			// Register 290: 0 means cycle, and any other value means input.
			u_value = mGetConverterAddrToUInt16(data, 290);
			strvalue = u_value == 0 ? Res2Str("cycle") : Res2Str("input");
			UpdateTextBlock(txtSetupDefrostRun, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 291);
			UpdateTextBlock(txtSetupDefrostCycle, string.Format("{0}{1}", u_value, GetUnit(Eunit.count)));

			// u_value keeps the register 301 duration through the schedule block below, where it
			// is passed with each of the nine slots, so nothing may reassign it in between.
			u_value = mGetConverterAddrToUInt16(data, 301);
			UpdateTextBlock(txtSetupDefrostTime, string.Format("{0}{1}", u_value, GetUnit(Eunit.min)));
			// Runs only while the schedule window is open. The low bytes of registers 200 and 201
			// go to the chart as the current time. Registers 292 to 300 supply slots 1 to 9 as
			// high byte then low byte, which is the hour-then-minute layout
			// SetDefrostTimeForDWController writes.
			if (defrostScheduleWnd != null)
			{
				defrostScheduleWnd.scheduleChart.SetCurrentTime(mGetConverterAddrToLowByte(data, 200), mGetConverterAddrToLowByte(data, 201));

				index = mGetConverterAddressPos(292);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[index], data[index + 1], u_value);
				index = mGetConverterAddressPos(293);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[index], data[index + 1], u_value);
				index = mGetConverterAddressPos(294);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[index], data[index + 1], u_value);
				index = mGetConverterAddressPos(295);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[index], data[index + 1], u_value);
				index = mGetConverterAddressPos(296);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[index], data[index + 1], u_value);
				index = mGetConverterAddressPos(297);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[index], data[index + 1], u_value);
				index = mGetConverterAddressPos(298);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[index], data[index + 1], u_value);
				index = mGetConverterAddressPos(299);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[index], data[index + 1], u_value);
				index = mGetConverterAddressPos(300);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[index], data[index + 1], u_value);
			}

			// Registers 302 to 309 name the type of each of the eight analog outputs through
			// GetAOType; values above 8 show as unknown.
			u_value = mGetConverterAddrToUInt16(data, 302);
			UpdateTextBlock(txtSetupAO1Type, GetAOType(u_value));

			u_value = mGetConverterAddrToUInt16(data, 303);
			UpdateTextBlock(txtSetupAO2Type, GetAOType(u_value));

			u_value = mGetConverterAddrToUInt16(data, 304);
			UpdateTextBlock(txtSetupAO3Type, GetAOType(u_value));

			u_value = mGetConverterAddrToUInt16(data, 305);
			UpdateTextBlock(txtSetupAO4Type, GetAOType(u_value));

			u_value = mGetConverterAddrToUInt16(data, 306);
			UpdateTextBlock(txtSetupAO5Type, GetAOType(u_value));

			u_value = mGetConverterAddrToUInt16(data, 307);
			UpdateTextBlock(txtSetupAO6Type, GetAOType(u_value));

			u_value = mGetConverterAddrToUInt16(data, 308);
			UpdateTextBlock(txtSetupAO7Type, GetAOType(u_value));

			u_value = mGetConverterAddrToUInt16(data, 309);
			UpdateTextBlock(txtSetupAO8Type, GetAOType(u_value));

			// Registers 310 to 317 are signed whole-percent offsets, editable from -20 to 20 by
			// the AO calibration handlers.
			value = mGetConverterAddrToInt16(data, 310);
			UpdateTextBlock(txtSetupAO1Cal, string.Format("{0}{1}", value, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 311);
			UpdateTextBlock(txtSetupAO2Cal, string.Format("{0}{1}", value, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 312);
			UpdateTextBlock(txtSetupAO3Cal, string.Format("{0}{1}", value, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 313);
			UpdateTextBlock(txtSetupAO4Cal, string.Format("{0}{1}", value, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 314);
			UpdateTextBlock(txtSetupAO5Cal, string.Format("{0}{1}", value, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 315);
			UpdateTextBlock(txtSetupAO6Cal, string.Format("{0}{1}", value, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 316);
			UpdateTextBlock(txtSetupAO7Cal, string.Format("{0}{1}", value, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 317);
			UpdateTextBlock(txtSetupAO8Cal, string.Format("{0}{1}", value, GetUnit(Eunit.per)));

			// Sensor offsets in tenths of a degree: 319 is discharge and 320 to 323 are material
			// sensors 1 to 4. Registers 324 to 326 are not read, and 327 to 329 hold the
			// temperature, humidity and CO₂ offsets.
			value = mGetConverterAddrToInt16(data, 319);
			UpdateTextBlock(txtSetupDischargeTemperCal, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.tem)));

			value = mGetConverterAddrToInt16(data, 320);
			UpdateTextBlock(txtSetupMaterialTemper1Cal, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.tem)));

			value = mGetConverterAddrToInt16(data, 321);
			UpdateTextBlock(txtSetupMaterialTemper2Cal, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.tem)));

			value = mGetConverterAddrToInt16(data, 322);
			UpdateTextBlock(txtSetupMaterialTemper3Cal, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.tem)));

			value = mGetConverterAddrToInt16(data, 323);
			UpdateTextBlock(txtSetupMaterialTemper4Cal, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.tem)));

			value = mGetConverterAddrToInt16(data, 327);
			UpdateTextBlock(txtSetupTemperCal, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.tem)));

			value = mGetConverterAddrToInt16(data, 328);
			UpdateTextBlock(txtSetupHumiCal, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 329);
			UpdateTextBlock(txtSetupCo2Cal, string.Format("{0}{1}", value, GetUnit(Eunit.co2)));

			// Register 330: a set bit shows N.C and a cleared bit shows N.O, across the full low
			// byte and high-byte bits 0x01 to 0x08.
			index = mGetConverterAddressPos(330);
			// 설정 상태 정보-
			strvalue = (data[index + 1] & 0x01) > 0 ? "N.C" : "N.O";
			UpdateTextBlock(txtCPCoolerFan, strvalue);
			strvalue = (data[index + 1] & 0x02) > 0 ? "N.C" : "N.O";
			UpdateTextBlock(txtCPCirculationFan, strvalue);
			strvalue = (data[index + 1] & 0x04) > 0 ? "N.C" : "N.O";
			UpdateTextBlock(txtCPComp, strvalue);
			strvalue = (data[index + 1] & 0x08) > 0 ? "N.C" : "N.O";
			UpdateTextBlock(txtCPLP, strvalue);
			strvalue = (data[index + 1] & 0x10) > 0 ? "N.C" : "N.O";
			UpdateTextBlock(txtCPHP, strvalue);
			strvalue = (data[index + 1] & 0x20) > 0 ? "N.C" : "N.O";
			UpdateTextBlock(txtCPOilLevel, strvalue);
			strvalue = (data[index + 1] & 0x40) > 0 ? "N.C" : "N.O";
			UpdateTextBlock(txtCPDefrostStart, strvalue);
			strvalue = (data[index + 1] & 0x80) > 0 ? "N.C" : "N.O";
			UpdateTextBlock(txtCPHeater, strvalue);
			strvalue = (data[index] & 0x01) > 0 ? "N.C" : "N.O";
			UpdateTextBlock(txtCPDefrostAlarm, strvalue);
			strvalue = (data[index] & 0x02) > 0 ? "N.C" : "N.O";
			UpdateTextBlock(txtCPSuoerCooling, strvalue);
			strvalue = (data[index] & 0x04) > 0 ? "N.C" : "N.O";
			UpdateTextBlock(txtCPINTorRP, strvalue);
			strvalue = (data[index] & 0x08) > 0 ? "N.C" : "N.O";
			UpdateTextBlock(txtCPRemote, strvalue);

			// Registers 331 to 342: raw 0 shows as unused, and any other value as seconds.
			u_value = mGetConverterAddrToUInt16(data, 331);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.sec));
			UpdateTextBlock(txtSetupDITimeCoolerFan, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 332);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.sec));
			UpdateTextBlock(txtSetupDITimeCirculationFan, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 333);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.sec));
			UpdateTextBlock(txtSetupDITimeComp, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 334);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.sec));
			UpdateTextBlock(txtSetupDITimeLP, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 335);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.sec));
			UpdateTextBlock(txtSetupDITimeHP, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 336);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.sec));
			UpdateTextBlock(txtSetupDITimeOilLevel, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 337);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.sec));
			UpdateTextBlock(txtSetupDITimeDefrosting, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 338);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.sec));
			UpdateTextBlock(txtSetupDITimeHeating, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 339);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.sec));
			UpdateTextBlock(txtSetupDITimeDefrostAlarm, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 340);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.sec));
			UpdateTextBlock(txtSetupDITimeSuperCooling, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 341);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.sec));
			UpdateTextBlock(txtSetupDITimeINTorRP, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 342);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.sec));
			UpdateTextBlock(txtSetupDITimeRemoteStop, strvalue);

			// For registers 343 and 344, the unused marker is raw -201, one step below the -200
			// lower limit the setup handlers use. A reading of -20.1℃ therefore always displays as
			// unused. For registers 345 and 346, the marker is 0.
			value = mGetConverterAddrToInt16(data, 343);
			strvalue = value == -201 ? Res2Str("unused") : string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.tem));
			UpdateTextBlock(txtSetupLowTemper, strvalue);

			value = mGetConverterAddrToInt16(data, 344);
			strvalue = value == -201 ? Res2Str("unused") : string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.tem));
			UpdateTextBlock(txtSetupHighTemper, strvalue);

			value = mGetConverterAddrToInt16(data, 345);
			strvalue = value == 0 ? Res2Str("unused") : string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.per));
			UpdateTextBlock(txtSetupLowHumi, strvalue);

			value = mGetConverterAddrToInt16(data, 346);
			strvalue = value == 0 ? Res2Str("unused") : string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.per));
			UpdateTextBlock(txtSetupHighHumi, strvalue);

			// Register 347 is a count where 0 means unused; registers 348 to 354 are accumulated
			// run hours.
			u_value = mGetConverterAddrToUInt16(data, 347);
			strvalue = u_value == 0 ? Res2Str("unused") : string.Format("{0}{1}", u_value, GetUnit(Eunit.count));
			UpdateTextBlock(txtSetuppLPUnstable, strvalue);

			u_value = mGetConverterAddrToUInt16(data, 348);
			UpdateTextBlock(txtCoolerFanAccumTime, string.Format("{0}{1}", u_value, GetUnit(Eunit.hours)));

			u_value = mGetConverterAddrToUInt16(data, 349);
			UpdateTextBlock(txtCirculationFanAccumTime, string.Format("{0}{1}", u_value, GetUnit(Eunit.hours)));

			u_value = mGetConverterAddrToUInt16(data, 350);
			UpdateTextBlock(txtCompAccumTime, string.Format("{0}{1}", u_value, GetUnit(Eunit.hours)));

			u_value = mGetConverterAddrToUInt16(data, 351);
			UpdateTextBlock(txtHeaterAccumTime, string.Format("{0}{1}", u_value, GetUnit(Eunit.hours)));

			u_value = mGetConverterAddrToUInt16(data, 352);
			UpdateTextBlock(txtDefrostAccumTime, string.Format("{0}{1}", u_value, GetUnit(Eunit.hours)));

			u_value = mGetConverterAddrToUInt16(data, 353);
			UpdateTextBlock(txthumiAccumTime, string.Format("{0}{1}", u_value, GetUnit(Eunit.hours)));

			u_value = mGetConverterAddrToUInt16(data, 354);
			UpdateTextBlock(txtDehumiAccumTime, string.Format("{0}{1}", u_value, GetUnit(Eunit.hours)));

			// Register 360: zero collapses rows KeyValue1 to KeyValue3 to height 0, and nonzero
			// restores them to 45. The same register sets the STHC-250 used/unused label.
			u_value = mGetConverterAddrToUInt16(data, 360);
			if (u_value == 0)
			{
				strvalue = Res2Str("unused");
				ValuesVisibilityControlValuesPanel(KeyValue1, false);
				ValuesVisibilityControlValuesPanel(KeyValue2, false);
				ValuesVisibilityControlValuesPanel(KeyValue3, false);
			}
			else
			{
				strvalue = Res2Str("used");
				ValuesVisibilityControlValuesPanel(KeyValue1, true);
				ValuesVisibilityControlValuesPanel(KeyValue2, true);
				ValuesVisibilityControlValuesPanel(KeyValue3, true);
			}

			UpdateTextBlock(txtSetupSTHC250, strvalue);

			// Register 361 selects the control source: 0 is the average and 1 to 4 is a single
			// material sensor. Other values show a literal unknown.
			u_value = mGetConverterAddrToUInt16(data, 361);

			strvalue = u_value == 0 ? Res2Str("avg") :
				u_value == 1 ? Res2Str("material_temper1") :
				u_value == 2 ? Res2Str("material_temper2") :
				u_value == 3 ? Res2Str("material_temper3") :
				u_value == 4 ? Res2Str("material_temper4") : "unknown";

			UpdateTextBlock(txtSetupMaterialProcess, strvalue);

			// Register 362: 0 means always, and any other value means the interlock label.
			u_value = mGetConverterAddrToUInt16(data, 362);
			strvalue = u_value == 0 ? Res2Str("always") : Res2Str("interlock2");

			UpdateTextBlock(txtSetupCoolerFan, strvalue);

			// Recording limits in registers 363 to 366 are tenths; registers 367 and 368 are whole
			// ppm.
			value = mGetConverterAddrToInt16(data, 363);
			UpdateTextBlock(txtSetupRecordTempLowerLimit, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.tem)));

			value = mGetConverterAddrToInt16(data, 364);
			UpdateTextBlock(txtSetupRecordTempUpperLimit, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.tem)));

			value = mGetConverterAddrToInt16(data, 365);
			UpdateTextBlock(txtSetupRecordHumiLowerLimit, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 366);
			UpdateTextBlock(txtSetupRecordHumiUpperLimit, string.Format("{0:F1}{1}", value * 0.1, GetUnit(Eunit.per)));

			value = mGetConverterAddrToInt16(data, 367);
			UpdateTextBlock(txtSetupRecordCo2LowerLimit, string.Format("{0}{1}", value, GetUnit(Eunit.co2)));

			value = mGetConverterAddrToInt16(data, 368);
			UpdateTextBlock(txtSetupRecordCo2UpperLimit, string.Format("{0}{1}", value, GetUnit(Eunit.co2)));

			// The graph update comes last, after every register read, and uses only the readings
			// from registers 236 to 239.
			UpdateRealtimeGraph(ctemp, chumi, cco2, cmatertemper);
		}

		delegate void ShowValuesPanelDelegate(RowDefinition rdef, bool bShow);
		/// <summary>
		/// Posts the height change to the row's dispatcher, so UpdateUI can call this from any
		/// thread.
		/// </summary>
		void ValuesVisibilityControlValuesPanel(RowDefinition rdef, bool bShow)
		{
			rdef.Dispatcher.BeginInvoke(new ShowValuesPanelDelegate(ShowValuesPanel), rdef, bShow);
		}

		/// <summary>
		/// 45 and 0 are heights in device-independent pixels; 0 hides the row's content without
		/// removing the row from the grid.
		/// </summary>
		void ShowValuesPanel(RowDefinition rdef, bool bShow)
		{
			if (bShow)
				rdef.Height = new GridLength(45);
			else
				rdef.Height = new GridLength(0);
		}

		/// <summary>
		/// Handler wired to the schedule chart in btnSetupDefrostSchedule_Click. It unpacks a
		/// buffer of at least 7 bytes: bytes 0 and 1 hold the converter id in BitConverter's
		/// platform byte order, followed by controller id, equipment number, slot count, hour and
		/// minute.
		/// </summary>
		void ChangeDefrostTime(byte[] buffer)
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

			SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
		}

		/// <summary>
		/// Maps slot count 1 to 9 onto registers 292 to 300, so slot 4 writes 295; any other count
		/// leaves addr at 0. Nothing is sent when controller is null, and exceptions are logged,
		/// not rethrown.
		/// </summary>
		public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
		{
			try
			{
				if (this.controller != null)
				{
					UInt16 addr = 0;
					switch (count)
					{
						case 1:
							addr = 292;
							break;
						case 2:
							addr = 293;
							break;
						case 3:
							addr = 294;
							break;
						case 4:
							addr = 295;
							break;
						case 5:
							addr = 296;
							break;
						case 6:
							addr = 297;
							break;
						case 7:
							addr = 298;
							break;
						case 8:
							addr = 299;
							break;
						case 9:
							addr = 300;
							break;
					}

					// Packs hour into buf[1] and minute into buf[0]. On a little-endian platform,
					// ToUInt16 yields hour × 256 + minute, so 06:30 becomes 0x061E (1566): hour in
					// the high byte and minute in the low byte, as UpdateUI reads them back.
					byte[] buf = new byte[2];
					buf[1] = hour;
					buf[0] = minute;

					UInt16 write = System.BitConverter.ToUInt16(buf, 0);
					// The success text, in Korean, carries the slot count and the two-digit hour
					// and minute; it goes to SetValueForController with the address and the packed
					// value.
					string strSuccess = string.Format("{0}회 제상시간을 {1:D2}시{2:D2}분으로 변경했습니다.", count, hour, minute);
					SetValueForController(addr, write, strSuccess);
				}
			}
			catch (Exception ex)
			{
				// The log line carries the class and method name plus the stack trace, so a failed
				// write can be traced without a debugger.
				Util.Logging.PrintLog("DV_UC1SycleAverageControl::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
			}
		}

		delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4);
		/// <summary>
		/// Posts the four readings to the plotter's dispatcher, so the observable collections
		/// behind the plot are changed only on the UI thread.
		/// </summary>
		void UpdateRealtimeGraph(double value1, double value2, double value3, double value4)
		{
			realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4);
		}

		/// <summary>
		/// Trims, then appends. Each series drops points from its front while the oldest point is
		/// more than RealtimeGraphWidth × 60 seconds old; then one point per series is added at the
		/// time captured on entry. With a width of 10, the window is 600 s, so a point 601 s old is
		/// removed. Any exception is caught and ignored.
		/// </summary>
		void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4)
		{
			// dtNow is taken once, so all four new points carry exactly the same time stamp.
			DateTime dtNow = DateTime.Now;
			try
			{
				// Removal only looks at index 0 because points are appended in time order, so the
				// first point still inside the window ends the loop.
				while (true)
				{
					if (rtgraph_col1.Count > 0)
					{
						RealtimeGraphItem itm1 = rtgraph_col1[0];
						// DateTime.Now is read again on each test, so the cut-off moves slightly
						// as the loop runs.
						if ((DateTime.Now - itm1.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
							rtgraph_col1.RemoveAt(0);
						else
							break;
					}
					else break;
				}

				while (true)
				{
					if (rtgraph_col2.Count > 0)
					{
						RealtimeGraphItem itm2 = rtgraph_col2[0];
						if ((DateTime.Now - itm2.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
							rtgraph_col2.RemoveAt(0);
						else
							break;
					}
					else break;
				}

				while (true)
				{
					if (rtgraph_col3.Count > 0)
					{
						RealtimeGraphItem itm3 = rtgraph_col3[0];
						if ((DateTime.Now - itm3.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
							rtgraph_col3.RemoveAt(0);
						else
							break;
					}
					else break;
				}

				while (true)
				{
					if (rtgraph_col4.Count > 0)
					{
						RealtimeGraphItem itm4 = rtgraph_col4[0];
						if ((DateTime.Now - itm4.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
							rtgraph_col4.RemoveAt(0);
						else
							break;
					}
					else break;
				}

				// Only series 1 is checked. If its newest point is not older than dtNow, the
				// method returns without adding to any series, so two updates in the same clock
				// tick produce one point and X stays strictly increasing.
				if (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem tmp = rtgraph_col1[rtgraph_col1.Count - 1];
					if (dtNow <= tmp.Date)
						return;
				}

				// The four series share dtNow, so their points line up in time across the lines.
				rtgraph_col1.Add(new RealtimeGraphItem() { Date = dtNow, Rate = value1 });
				rtgraph_col2.Add(new RealtimeGraphItem() { Date = dtNow, Rate = value2 });
				rtgraph_col3.Add(new RealtimeGraphItem() { Date = dtNow, Rate = value3 });
				rtgraph_col4.Add(new RealtimeGraphItem() { Date = dtNow, Rate = value4 });
			}
			catch (Exception)
			{

			}
		}
		/// <summary>
		/// Power toggle: with no controller, an error box is shown. Otherwise register 256 and its
		/// current value from recent_data[56] (256 - 200) go to SetupChangePowerValue.
		/// </summary>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (this.controller == null)
			{
				System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			UInt16 addr = 256, addr_org = (ushort)this.controller.recent_data[56];
			SetupChangePowerValue(addr, addr_org, 1);
		}

		/// <summary>
		/// Set-point pattern repeated by the handlers below: raw limits plus a scale selector, a
		/// range text from GetRange, and limits divided by GetMulty for the editor. Here -200 to
		/// 800 with mul01 becomes -20.0 to 80.0℃.
		/// </summary>
		private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 261;
			Eunit unit = Eunit.tem;
			Emulty mul = Emulty.mul01;
			int min = -200;
			int max = 800;

			string range = GetRange(min, max, mul, unit);
			// The limits are cast to double before the division, so -200 / 10.0 gives -20.0 rather
			// than an integer result.
			SetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
		}

		/// <summary>
		/// Deviation limits of 1 to 99 raw become 0.1 to 9.9 in the editor.
		/// </summary>
		private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 262;
			Eunit unit = Eunit.tem;
			Emulty mul = Emulty.mul01;
			int min = 1;
			int max = 99;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
		}

		private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 263;
			Eunit unit = Eunit.tem;
			Emulty mul = Emulty.mul01;
			int min = 1;
			int max = 99;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
		}

		/// <summary>
		/// Humidity of 0 to 1000 raw is 0.0 to 100.0%.
		/// </summary>
		private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 264;
			Eunit unit = Eunit.per;
			Emulty mul = Emulty.mul01;
			int min = 0;
			int max = 1000;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
		}

		private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 265;
			Eunit unit = Eunit.per;
			Emulty mul = Emulty.mul01;
			int min = 1;
			int max = 99;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
		}

		private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 266;
			Eunit unit = Eunit.per;
			Emulty mul = Emulty.mul01;
			int min = 1;
			int max = 99;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
		}

		/// <summary>
		/// CO₂ uses mul0, so 1 to 3000 ppm passes through unchanged.
		/// </summary>
		private void btnSetupCO2_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 267;
			Eunit unit = Eunit.co2;
			Emulty mul = Emulty.mul0;
			int min = 1;
			int max = 3000;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
		}

		/// <summary>
		/// CO₂ deviation runs from 1 to 1000 ppm, also unscaled.
		/// </summary>
		private void btnSetupCO2Deviation_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 268;
			Eunit unit = Eunit.co2;
			Emulty mul = Emulty.mul0;
			int min = 1;
			int max = 1000;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
		}

		/// <summary>
		/// Delay pattern: the single-matched-value editor gets 0 with the unused label, which
		/// matches UpdateUI showing 0 as unused. It also gets whether the current raw value in
		/// recent_data[71] is 0.
		/// </summary>
		private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 271;
			Eunit unit = Eunit.sec;
			Emulty mul = Emulty.mul0;
			int min = 0;
			int max = 250;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);
		}

		private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 272;
			Eunit unit = Eunit.sec;
			Emulty mul = Emulty.mul0;
			int min = 0;
			int max = 250;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}

		/// <summary>
		/// The cooling delay allows up to 900 s; the other delays stop at 250 s.
		/// </summary>
		private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 273;
			Eunit unit = Eunit.sec;
			Emulty mul = Emulty.mul0;
			int min = 0;
			int max = 900;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}

		private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 274;
			Eunit unit = Eunit.sec;
			Emulty mul = Emulty.mul0;
			int min = 0;
			int max = 250;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}

		private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 277;
			Eunit unit = Eunit.sec;
			Emulty mul = Emulty.mul0;
			int min = 0;
			int max = 250;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}

		private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 278;
			Eunit unit = Eunit.sec;
			Emulty mul = Emulty.mul0;
			int min = 0;
			int max = 250;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}

		private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 275;
			Eunit unit = Eunit.sec;
			Emulty mul = Emulty.mul0;
			int min = 0;
			int max = 250;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}

		private void btnSetupDehumiDelay_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 276;
			Eunit unit = Eunit.sec;
			Emulty mul = Emulty.mul0;
			int min = 0;
			int max = 250;

			string range = GetRange(min, max, mul, unit);

			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}

		/// <summary>
		/// List pattern: each option maps a stored value to the same label UpdateUI shows for it,
		/// and the current raw value from recent_data[79] is passed along with the address.
		/// </summary>
		private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 279;

			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, "STHC-250");
			listValueItems.Add(1, Res2Str("material"));

			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, listValueItems);
		}

		private void btnSetupCirculationFan_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 280;

			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, Res2Str("manual"));
			listValueItems.Add(1, Res2Str("auto"));

			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, listValueItems);
		}

		/// <summary>
		/// Changing this setting also changes which title UpdateUI writes into the INT/RP rows.
		/// </summary>
		private void btnSetupDI11_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 286;

			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, "INT");
			listValueItems.Add(1, Res2Str("rp"));

			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, listValueItems);
		}

		private void btnSetupDehumiType_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 287;

			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, Res2Str("cooling"));
			listValueItems.Add(1, Res2Str("dehumi_output"));

			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, listValueItems);
		}

		private void btnSetupHatch_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 281;

			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, Res2Str("manual"));
			listValueItems.Add(1, Res2Str("auto"));

			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, listValueItems);
		}

		/// <summary>
		/// Hatch parameters go through ParameterSetupControllerValue rather than
		/// SetupControllerValue; the start cycle is 1 to 24 hours.
		/// </summary>
		private void btnSetupHatchStartCycle_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 282;
			Eunit unit = Eunit.hours;
			Emulty mul = Emulty.mul0;
			int min = 1;
			int max = 24;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul)); // 본래 1hour 단위 설정
		}

		/// <summary>
		/// The hatch running time is 1 to 240 minutes, unscaled.
		/// </summary>
		private void btnSetupHatchRunningTime_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 283;
			Eunit unit = Eunit.min;
			Emulty mul = Emulty.mul0;
			int min = 1;
			int max = 240;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
		}

		/// <summary>
		/// Injection output temperature of 100 to 1500 raw is 10.0 to 150.0℃.
		/// </summary>
		private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 284;
			Eunit unit = Eunit.tem;
			Emulty mul = Emulty.mul01;
			int min = 100;
			int max = 1500;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
		}

		/// <summary>
		/// Injection deviation of 1 to 300 raw is 0.1 to 30.0℃.
		/// </summary>
		private void btnSetupInjectionDev_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 285;
			Eunit unit = Eunit.tem;
			Emulty mul = Emulty.mul01;
			int min = 1;
			int max = 300;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
		}

		/// <summary>
		/// Register 362 options match UpdateUI: 0 means always and 1 means interlock.
		/// </summary>
		private void btnSetupCoolerFan_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 362;

			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, Res2Str("always"));
			listValueItems.Add(1, Res2Str("interlock2"));

			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, listValueItems);
		}

		/// <summary>
		/// Enable-bit pattern: the current state of the mask bit in register 288 is read from
		/// recent_data[88], and its inverse is requested, so each click asks to flip one bit,
		/// labelled used and unused.
		/// </summary>
		private void btnControlCoolerFan_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 288;
			int mask = 0x01;

			// The test is a nonzero check, so any mask, including the high-byte masks 0x100 and
			// 0x200 below, works as long as recent_data holds the whole 16-bit register.
			bool cur = ((this.controller.recent_data[addr - 200] & mask) > 0);

			SetupBitControl(GetBtnTitle(sender), addr, mask, !cur, Res2Str("used"), Res2Str("unused"), true);
		}

		private void btnControlCirculationFan_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 288;
			int mask = 0x02;

			bool cur = ((this.controller.recent_data[addr - 200] & mask) > 0);

			SetupBitControl(GetBtnTitle(sender), addr, mask, !cur, Res2Str("used"), Res2Str("unused"), true);
		}

		private void btnControlCooling_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 288;
			int mask = 0x04;

			bool cur = ((this.controller.recent_data[addr - 200] & mask) > 0);

			SetupBitControl(GetBtnTitle(sender), addr, mask, !cur, Res2Str("used"), Res2Str("unused"), true);
		}

		private void btnControlHeating_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 288;
			int mask = 0x08;

			bool cur = ((this.controller.recent_data[addr - 200] & mask) > 0);

			SetupBitControl(GetBtnTitle(sender), addr, mask, !cur, Res2Str("used"), Res2Str("unused"), true);
		}

		private void btnControlHumidify_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 288;
			int mask = 0x10;

			bool cur = ((this.controller.recent_data[addr - 200] & mask) > 0);

			SetupBitControl(GetBtnTitle(sender), addr, mask, !cur, Res2Str("used"), Res2Str("unused"), true);
		}

		private void btnControlDehumi_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 288;
			int mask = 0x20;

			bool cur = ((this.controller.recent_data[addr - 200] & mask) > 0);

			SetupBitControl(GetBtnTitle(sender), addr, mask, !cur, Res2Str("used"), Res2Str("unused"), true);
		}

		private void btnControlDefrost_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 288;
			int mask = 0x40;

			bool cur = ((this.controller.recent_data[addr - 200] & mask) > 0);

			SetupBitControl(GetBtnTitle(sender), addr, mask, !cur, Res2Str("used"), Res2Str("unused"), true);
		}

		private void btnControlInjection_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 288;
			int mask = 0x80;

			bool cur = ((this.controller.recent_data[addr - 200] & mask) > 0);

			SetupBitControl(GetBtnTitle(sender), addr, mask, !cur, Res2Str("used"), Res2Str("unused"), true);
		}

		/// <summary>
		/// Masks 0x100 and 0x200 reach the high byte of register 288, which UpdateUI reads as
		/// data[index] &amp; 0x01 and &amp; 0x02.
		/// </summary>
		private void btnControlHatch_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 288;
			int mask = 0x100;

			bool cur = ((this.controller.recent_data[addr - 200] & mask) > 0);

			SetupBitControl(GetBtnTitle(sender), addr, mask, !cur, Res2Str("used"), Res2Str("unused"), true);
		}

		private void btnControlVentilation_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 288;
			int mask = 0x200;

			bool cur = ((this.controller.recent_data[addr - 200] & mask) > 0);

			SetupBitControl(GetBtnTitle(sender), addr, mask, !cur, Res2Str("used"), Res2Str("unused"), true);
		}
		/// <summary>
		/// AO type lists are built from GetAOType for 0 to 8, so the option texts match the
		/// display; a stored value above 8 has no matching option.
		/// </summary>
		private void btnSetupAO1Type_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 302;

			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, GetAOType(0));
			listValueItems.Add(1, GetAOType(1));
			listValueItems.Add(2, GetAOType(2));
			listValueItems.Add(3, GetAOType(3));
			listValueItems.Add(4, GetAOType(4));
			listValueItems.Add(5, GetAOType(5));
			listValueItems.Add(6, GetAOType(6));
			listValueItems.Add(7, GetAOType(7));
			listValueItems.Add(8, GetAOType(8));

			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, listValueItems);

		}
		private void btnSetupAO2Type_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 303;

			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, GetAOType(0));
			listValueItems.Add(1, GetAOType(1));
			listValueItems.Add(2, GetAOType(2));
			listValueItems.Add(3, GetAOType(3));
			listValueItems.Add(4, GetAOType(4));
			listValueItems.Add(5, GetAOType(5));
			listValueItems.Add(6, GetAOType(6));
			listValueItems.Add(7, GetAOType(7));
			listValueItems.Add(8, GetAOType(8));

			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, listValueItems);

		}
		private void btnSetupAO3Type_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 304;

			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, GetAOType(0));
			listValueItems.Add(1, GetAOType(1));
			listValueItems.Add(2, GetAOType(2));
			listValueItems.Add(3, GetAOType(3));
			listValueItems.Add(4, GetAOType(4));
			listValueItems.Add(5, GetAOType(5));
			listValueItems.Add(6, GetAOType(6));
			listValueItems.Add(7, GetAOType(7));
			listValueItems.Add(8, GetAOType(8));

			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, listValueItems);

		}
		private void btnSetupAO4Type_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 305;

			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, GetAOType(0));
			listValueItems.Add(1, GetAOType(1));
			listValueItems.Add(2, GetAOType(2));
			listValueItems.Add(3, GetAOType(3));
			listValueItems.Add(4, GetAOType(4));
			listValueItems.Add(5, GetAOType(5));
			listValueItems.Add(6, GetAOType(6));
			listValueItems.Add(7, GetAOType(7));
			listValueItems.Add(8, GetAOType(8));

			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, listValueItems);

		}
		private void btnSetupAO5Type_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 306;

			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, GetAOType(0));
			listValueItems.Add(1, GetAOType(1));
			listValueItems.Add(2, GetAOType(2));
			listValueItems.Add(3, GetAOType(3));
			listValueItems.Add(4, GetAOType(4));
			listValueItems.Add(5, GetAOType(5));
			listValueItems.Add(6, GetAOType(6));
			listValueItems.Add(7, GetAOType(7));
			listValueItems.Add(8, GetAOType(8));

			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, listValueItems);

		}
		private void btnSetupAO6Type_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 307;

			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, GetAOType(0));
			listValueItems.Add(1, GetAOType(1));
			listValueItems.Add(2, GetAOType(2));
			listValueItems.Add(3, GetAOType(3));
			listValueItems.Add(4, GetAOType(4));
			listValueItems.Add(5, GetAOType(5));
			listValueItems.Add(6, GetAOType(6));
			listValueItems.Add(7, GetAOType(7));
			listValueItems.Add(8, GetAOType(8));

			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, listValueItems);

		}
		private void btnSetupAO7Type_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 308;

			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, GetAOType(0));
			listValueItems.Add(1, GetAOType(1));
			listValueItems.Add(2, GetAOType(2));
			listValueItems.Add(3, GetAOType(3));
			listValueItems.Add(4, GetAOType(4));
			listValueItems.Add(5, GetAOType(5));
			listValueItems.Add(6, GetAOType(6));
			listValueItems.Add(7, GetAOType(7));
			listValueItems.Add(8, GetAOType(8));

			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, listValueItems);

		}
		private void btnSetupAO8Type_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 309;

			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, GetAOType(0));
			listValueItems.Add(1, GetAOType(1));
			listValueItems.Add(2, GetAOType(2));
			listValueItems.Add(3, GetAOType(3));
			listValueItems.Add(4, GetAOType(4));
			listValueItems.Add(5, GetAOType(5));
			listValueItems.Add(6, GetAOType(6));
			listValueItems.Add(7, GetAOType(7));
			listValueItems.Add(8, GetAOType(8));

			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, listValueItems);
		}
		/// <summary>
		/// AO calibration is in whole percent from -20 to 20 with mul0; the other seven outputs
		/// repeat this on registers 311 to 317.
		/// </summary>
		private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 310;
			Eunit unit = Eunit.per;
			Emulty mul = Emulty.mul0;
			int min = -20;
			int max = 20;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 311;
			Eunit unit = Eunit.per;
			Emulty mul = Emulty.mul0;
			int min = -20;
			int max = 20;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		private void btnSetupAO3Cal_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 312;
			Eunit unit = Eunit.per;
			Emulty mul = Emulty.mul0;
			int min = -20;
			int max = 20;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		private void btnSetupAO4Cal_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 313;
			Eunit unit = Eunit.per;
			Emulty mul = Emulty.mul0;
			int min = -20;
			int max = 20;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		private void btnSetupAO5Cal_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 314;
			Eunit unit = Eunit.per;
			Emulty mul = Emulty.mul0;
			int min = -20;
			int max = 20;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		private void btnSetupAO6Cal_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 315;
			Eunit unit = Eunit.per;
			Emulty mul = Emulty.mul0;
			int min = -20;
			int max = 20;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		private void btnSetupAO7Cal_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 316;
			Eunit unit = Eunit.per;
			Emulty mul = Emulty.mul0;
			int min = -20;
			int max = 20;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		private void btnSetupAO8Cal_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 317;
			Eunit unit = Eunit.per;
			Emulty mul = Emulty.mul0;
			int min = -20;
			int max = 20;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		/// <summary>
		/// Temperature recording limits: -400 to 1000 raw with mul01 becomes -40.0 to 100.0℃, the
		/// same range for both upper and lower limits.
		/// </summary>
		private void btnSetupRecordTempUpperLimit_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 364;
			Eunit unit = Eunit.tem;
			Emulty mul = Emulty.mul01;
			int min = -400;
			int max = 1000;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		private void btnSetupRecordTempLowerLimit_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 363;
			Eunit unit = Eunit.tem;
			Emulty mul = Emulty.mul01;
			int min = -400;
			int max = 1000;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		/// <summary>
		/// Humidity recording limits run from 0.0 to 100.0%.
		/// </summary>
		private void btnSetupRecordHumiUpperLimit_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 366;
			Eunit unit = Eunit.per;
			Emulty mul = Emulty.mul01;
			int min = 0;
			int max = 1000;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		private void btnSetupRecordHumiLowerLimit_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 365;
			Eunit unit = Eunit.per;
			Emulty mul = Emulty.mul01;
			int min = 0;
			int max = 1000;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		/// <summary>
		/// CO₂ recording limits run from 0 to 3000 ppm, unscaled.
		/// </summary>
		private void btnSetupRecordCo2UpperLimit_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 368;
			Eunit unit = Eunit.co2;
			Emulty mul = Emulty.mul0;
			int min = 0;
			int max = 3000;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		private void btnSetupRecordCo2LowerLimit_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 367;
			Eunit unit = Eunit.co2;
			Emulty mul = Emulty.mul0;
			int min = 0;
			int max = 3000;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		/// <summary>
		/// Material sensor enable bits live in register 318, masks 0x02 to 0x10 for sensors 1 to 4.
		/// UpdateUI uses the same bits to decide whether to read registers 212 to 215.
		/// </summary>
		private void btnSetupMaterialTemper1_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 318;
			int mask = 0x02;

			bool cur = ((this.controller.recent_data[addr - 200] & mask) > 0);

			SetupBitControl(GetBtnTitle(sender), addr, mask, !cur, Res2Str("used"), Res2Str("unused"), true);

		}
		private void btnSetupMaterialTemper2_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 318;
			int mask = 0x04;

			bool cur = ((this.controller.recent_data[addr - 200] & mask) > 0);

			SetupBitControl(GetBtnTitle(sender), addr, mask, !cur, Res2Str("used"), Res2Str("unused"), true);

		}
		private void btnSetupMaterialTemper3_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 318;
			int mask = 0x08;

			bool cur = ((this.controller.recent_data[addr - 200] & mask) > 0);

			SetupBitControl(GetBtnTitle(sender), addr, mask, !cur, Res2Str("used"), Res2Str("unused"), true);
		}
		private void btnSetupMaterialTemper4_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 318;
			int mask = 0x10;

			bool cur = ((this.controller.recent_data[addr - 200] & mask) > 0);

			SetupBitControl(GetBtnTitle(sender), addr, mask, !cur, Res2Str("used"), Res2Str("unused"), true);
		}
		/// <summary>
		/// Sensor offsets of -200 to 200 raw with mul01 become -20.0 to 20.0℃.
		/// </summary>
		private void btnSetupMaterialTemper1Cal_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 320;
			Eunit unit = Eunit.tem;
			Emulty mul = Emulty.mul01;
			int min = -200;
			int max = 200;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		private void btnSetupMaterialTemper2Cal_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 321;
			Eunit unit = Eunit.tem;
			Emulty mul = Emulty.mul01;
			int min = -200;
			int max = 200;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		private void btnSetupMaterialTemper3Cal_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 322;
			Eunit unit = Eunit.tem;
			Emulty mul = Emulty.mul01;
			int min = -200;
			int max = 200;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		private void btnSetupMaterialTemper4Cal_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 323;
			Eunit unit = Eunit.tem;
			Emulty mul = Emulty.mul01;
			int min = -200;
			int max = 200;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 327;
			Eunit unit = Eunit.tem;
			Emulty mul = Emulty.mul01;
			int min = -200;
			int max = 200;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		/// <summary>
		/// The humidity offset has the same raw range, shown as -20.0 to 20.0%.
		/// </summary>
		private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 328;
			Eunit unit = Eunit.per;
			Emulty mul = Emulty.mul01;
			int min = -200;
			int max = 200;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		/// <summary>
		/// The CO₂ offset uses mul0, so the range is -200 to 200 ppm.
		/// </summary>
		private void btnSetupCo2Cal_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 329;
			Eunit unit = Eunit.co2;
			Emulty mul = Emulty.mul0;
			int min = -200;
			int max = 200;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		/// <summary>
		/// 0 means unused and 1 means used; UpdateUI shows or hides the KeyValue rows based on this
		/// register.
		/// </summary>
		private void btnSetupSTHC250_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 360;


			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, Res2Str("unused"));
			listValueItems.Add(1, Res2Str("used"));

			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, listValueItems);

		}
		/// <summary>
		/// Options 0 to 4 match the labels UpdateUI shows for register 361.
		/// </summary>
		private void btnSetupMaterialProcess_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 361;

			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, Res2Str("avg"));
			listValueItems.Add(1, Res2Str("material_temper1"));
			listValueItems.Add(2, Res2Str("material_temper2"));
			listValueItems.Add(3, Res2Str("material_temper3"));
			listValueItems.Add(4, Res2Str("material_temper4"));

			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, listValueItems);

		}
		/// <summary>
		/// The discharge temperature offset uses the same -20.0 to 20.0℃ range as the other sensor
		/// offsets.
		/// </summary>
		private void btnSetupDischargeTemperCal_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 319;
			Eunit unit = Eunit.tem;
			Emulty mul = Emulty.mul01;
			int min = -200;
			int max = 200;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));

		}
		/// <summary>
		/// DI time pattern: 1 to 250 s, with 0 still offered as the unused value to match UpdateUI.
		/// </summary>
		private void btnSetupDITimeCoolerFan_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 331;
			Eunit unit = Eunit.sec;
			Emulty mul = Emulty.mul0;
			int min = 1;
			int max = 250;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}
		private void btnSetupDITimeCirculationFan_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 332;
			Eunit unit = Eunit.sec;
			Emulty mul = Emulty.mul0;
			int min = 1;
			int max = 250;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}
		private void btnSetupDITimeComp_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 333;
			Eunit unit = Eunit.sec;
			Emulty mul = Emulty.mul0;
			int min = 1;
			int max = 250;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}
		private void btnSetupDITimeLP_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 334;
			Eunit unit = Eunit.sec;
			Emulty mul = Emulty.mul0;
			int min = 1;
			int max = 250;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}
		private void btnSetupDITimeHP_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 335;
			Eunit unit = Eunit.sec;
			Emulty mul = Emulty.mul0;
			int min = 1;
			int max = 250;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}
		/// <summary>
		/// Oil level uses 0 as its lower limit, while the other DI times start at 1.
		/// </summary>
		private void btnSetupDITimeOilLevel_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 336;
			Eunit unit = Eunit.sec;
			Emulty mul = Emulty.mul0;
			int min = 0;
			int max = 250;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}
		private void btnSetupDITimeDefrosting_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 337;
			Eunit unit = Eunit.sec;
			Emulty mul = Emulty.mul0;
			int min = 1;
			int max = 250;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}
		private void btnSetupDITimeHeating_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 338;
			Eunit unit = Eunit.sec;
			Emulty mul = Emulty.mul0;
			int min = 1;
			int max = 250;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}
		private void btnSetupDITimeDefrostAlarm_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 339;
			Eunit unit = Eunit.sec;
			Emulty mul = Emulty.mul0;
			int min = 1;
			int max = 250;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}
		private void btnSetupDITimeSuperCooling_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 340;
			Eunit unit = Eunit.sec;
			Emulty mul = Emulty.mul0;
			int min = 1;
			int max = 250;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}
		private void btnSetupDITimeINTorRP_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 341;
			Eunit unit = Eunit.sec;
			Emulty mul = Emulty.mul0;
			int min = 1;
			int max = 250;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}
		private void btnSetupDITimeRemoteStop_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 342;
			Eunit unit = Eunit.sec;
			Emulty mul = Emulty.mul0;
			int min = 1;
			int max = 250;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}
		/// <summary>
		/// A count from 1 to 20, where 0 means unused.
		/// </summary>
		private void btnSetupLPUnstable_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 347;
			Eunit unit = Eunit.count;
			Emulty mul = Emulty.mul0;
			int min = 1;
			int max = 20;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}
		/// <summary>
		/// Humidity alarms run from 0.1 to 100.0%, and 0 means unused, as in UpdateUI.
		/// </summary>
		private void btnSetupHighHumi_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 346;
			Eunit unit = Eunit.per;
			Emulty mul = Emulty.mul01;
			int min = 1;
			int max = 1000;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}
		private void btnSetupLowHumi_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 345;
			Eunit unit = Eunit.per;
			Emulty mul = Emulty.mul01;
			int min = 1;
			int max = 1000;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"),
				controller.recent_data[addr - 200] == 0);

		}
		/// <summary>
		/// Temperature alarms use -201 as the unused value, matching UpdateUI. It lies one raw step
		/// below the -200 to 800 range given to the editor, so it never collides with a real limit.
		/// </summary>
		private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 344;
			Eunit unit = Eunit.tem;
			Emulty mul = Emulty.mul01;
			int min = -200;
			int max = 800;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, -201, Res2Str("unused"),
				controller.recent_data[addr - 200] == -201);

		}
		private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 343;
			Eunit unit = Eunit.tem;
			Emulty mul = Emulty.mul01;
			int min = -200;
			int max = 800;

			string range = GetRange(min, max, mul, unit);
			SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range,
				(double)min / GetMulty(mul), (double)max / GetMulty(mul), true, -201, Res2Str("unused"),
				controller.recent_data[addr - 200] == -201);

		}
		/// <summary>
		/// 0 means natural, 1 heater and 2 hot gas, matching UpdateUI's labels for register 289.
		/// </summary>
		private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 289;

			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, Res2Str("natural"));
			listValueItems.Add(1, Res2Str("heater"));
			listValueItems.Add(2, Res2Str("hotgas"));

			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, listValueItems);

		}
		/// <summary>
		/// 0 means cycle and 1 means input.
		/// </summary>
		private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 290;

			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, Res2Str("cycle"));
			listValueItems.Add(1, Res2Str("input"));

			SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, listValueItems);

		}
		/// <summary>
		/// The defrost cycle passes min and max without dividing by GetMulty; with mul0 the divisor
		/// is 1, so the editor still gets 1 to 9.
		/// </summary>
		private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 291;
			Eunit unit = Eunit.count;
			Emulty mul = Emulty.mul0;
			int min = 1;
			int max = 9;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min, (double)max);
		}
		/// <summary>
		/// Defrost duration is 1 to 60 minutes; UpdateUI passes this value with each schedule slot.
		/// </summary>
		private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 301;
			Eunit unit = Eunit.min;
			Emulty mul = Emulty.mul0;
			int min = 1;
			int max = 60;

			string range = GetRange(min, max, mul, unit);
			ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min, (double)max);

		}
		/// <summary>
		/// Manual outputs in register 269 toggle like the enable bits, but with ON and OFF labels
		/// and false as the last argument.
		/// </summary>
		private void btnControllCirculationfan_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 269;
			int mask = 0x01;

			bool cur = ((this.controller.recent_data[addr - 200] & mask) > 0);

			SetupBitControl(GetBtnTitle(sender), addr, mask, !cur, "ON", "OFF", false);

		}
		private void btnManualControllHatchOpen_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 269;
			int mask = 0x02;

			bool cur = ((this.controller.recent_data[addr - 200] & mask) > 0);

			SetupBitControl(GetBtnTitle(sender), addr, mask, !cur, "ON", "OFF", false);

		}
		private void btnManualControllHatchClose_Click(object sender, RoutedEventArgs e)
		{
			UInt16 addr = 269;
			int mask = 0x04;

			bool cur = ((this.controller.recent_data[addr - 200] & mask) > 0);

			SetupBitControl(GetBtnTitle(sender), addr, mask, !cur, "ON", "OFF", false);
		}

		/// <summary>
		/// Resets the view to a blank state. The power and defrost images get value 0 with mask 0,
		/// every LED gets 0 with mask 0x00, and each text block UpdateUI fills is emptied. The
		/// graph series and the blink thread are left as they are.
		/// </summary>
		public override void InitializeUI()
		{
			SetImagePowerButton(imgPower, 0, 0x00);
			SetImageDefrostButton(imgForcedDefrost, 0, 0x00);

			// Monitor-
			SetLEDForSystem(0, 0x00, imgOutputColerFan);
			// Output LEDs are cleared through the same system LED helper UpdateUI uses, with a
			// zero value so no bit tests true.
			SetLEDForSystem(0, 0x00, imgOutputCirculationFan);
			SetLEDForSystem(0, 0x00, imgOutputVentilation);
			SetLEDForSystem(0, 0x00, imgOutputLiquidLineSv);
			SetLEDForSystem(0, 0x00, imgOutputComp);
			SetLEDForSystem(0, 0x00, imgOutputHeating);
			SetLEDForSystem(0, 0x00, imgOutputDefrost);
			SetLEDForSystem(0, 0x00, imgOutputHumidify);
			SetLEDForSystem(0, 0x00, imgOutputInjection);
			SetLEDForSystem(0, 0x00, imgOutputHatchOpen);
			SetLEDForSystem(0, 0x00, imgOutputHatchClose);
			SetLEDForSystem(0, 0x00, imgOutputDehumi);

			// 경고 상태 정보-
			SetLEDForSystem(0, 0x00, imgWarnDischargeTemp);
			// Warning LEDs are cleared through SetLEDForSystem as well, with the same zero value
			// and mask.
			SetLEDForSystem(0, 0x00, imgWarnMaterialTemp1);
			SetLEDForSystem(0, 0x00, imgWarnMaterialTemp2);
			SetLEDForSystem(0, 0x00, imgWarnMaterialTemp3);
			SetLEDForSystem(0, 0x00, imgWarnMaterialTemp4);
			SetLEDForSystem(0, 0x00, imgWarnSTHC250Sensor);
			SetLEDForSystem(0, 0x00, imgWarnSTHC250Comm);
			SetLEDForSystem(0, 0x00, imgWarnCoolerFan);
			SetLEDForSystem(0, 0x00, imgWarnCirculationFan);
			SetLEDForSystem(0, 0x00, imgWarnComp);
			SetLEDForSystem(0, 0x00, imgWarnLp);
			SetLEDForSystem(0, 0x00, imgWarnHp);
			SetLEDForSystem(0, 0x00, imgWarnOilLevel);
			SetLEDForSystem(0, 0x00, imgWarnHeater);
			SetLEDForSystem(0, 0x00, imgWarnSuperCooling);
			SetLEDForSystem(0, 0x00, imgWarnINT);
			SetLEDForSystem(0, 0x00, imgWarnRP);
			SetLEDForSystem(0, 0x00, imgWarnLowTemp);
			SetLEDForSystem(0, 0x00, imgWarnHighTemp);
			SetLEDForSystem(0, 0x00, imgWarnLowHumi);
			SetLEDForSystem(0, 0x00, imgWarnHighHumi);
			SetLEDForSystem(0, 0x00, imgWarnLPUnstable);
			SetLEDForSystem(0, 0x00, imgWarnMaterialControlSensor);

			UpdateTextBlock(txtCoolerFanAccumTime, "");
			UpdateTextBlock(txtCirculationFanAccumTime, "");
			UpdateTextBlock(txtCompAccumTime, "");
			UpdateTextBlock(txtHeaterAccumTime, "");
			UpdateTextBlock(txtDefrostAccumTime, "");
			UpdateTextBlock(txthumiAccumTime, "");
			UpdateTextBlock(txtDehumiAccumTime, "");

			UpdateTextBlock(txtCPCoolerFan, "");
			UpdateTextBlock(txtCPCirculationFan, "");
			UpdateTextBlock(txtCPComp, "");
			UpdateTextBlock(txtCPLP, "");
			UpdateTextBlock(txtCPHP, "");
			UpdateTextBlock(txtCPOilLevel, "");
			UpdateTextBlock(txtCPDefrostStart, "");
			UpdateTextBlock(txtCPHeater, "");
			UpdateTextBlock(txtCPDefrostAlarm, "");
			UpdateTextBlock(txtCPSuoerCooling, "");
			UpdateTextBlock(txtCPINTorRP, "");
			UpdateTextBlock(txtCPRemote, "");

			// Setup-
			UpdateTextBlock(txtSetupTemper, "");
			UpdateTextBlock(txtSetupHumi, "");
			UpdateTextBlock(txtSetupCoolingDeviation, "");
			UpdateTextBlock(txtSetupHeatingDeviation, "");
			UpdateTextBlock(txtSetupHumidifyDeviation, "");
			UpdateTextBlock(txtSetupDehumidifyDeviation, "");
			UpdateTextBlock(txtSetupCO2, "");
			UpdateTextBlock(txtSetupCO2Deviation, "");
			UpdateTextBlock(txtControllCirculationfan, "");
			UpdateTextBlock(txtManualControllHatchOpen, "");
			UpdateTextBlock(txtManualControllHatchClose, "");
			UpdateTextBlock(txtSetupPowerReturn, "");
			UpdateTextBlock(txtSetupStopDelay, "");
			UpdateTextBlock(txtSetupCoolingDelay, "");
			UpdateTextBlock(txtSetupHeatingDelay, "");
			UpdateTextBlock(txtSetupCompDelay, "");
			UpdateTextBlock(txtSetupPumpDown, "");
			UpdateTextBlock(txtSetupHumiDelay, "");
			UpdateTextBlock(txtSetupDehumiDelay, "");
			UpdateTextBlock(txtSetupControlSensor, "");
			UpdateTextBlock(txtSetupCirculationFan, "");
			UpdateTextBlock(txtSetupDI11, "");
			UpdateTextBlock(txtSetupDehumiType, "");
			UpdateTextBlock(txtSetupHatch, "");
			UpdateTextBlock(txtSetupHatchStartCycle, "");
			UpdateTextBlock(txtSetupHatchRunningTime, "");
			UpdateTextBlock(txtSetupInjectionOutputTemp, "");
			UpdateTextBlock(txtSetupInjectionDev, "");
			UpdateTextBlock(txtSetupCoolerFan, "");

			UpdateTextBlock(txtControlCoolerFan, "");
			UpdateTextBlock(txtControlCirculationFan, "");
			UpdateTextBlock(txtControlCooling, "");
			UpdateTextBlock(txtControlHeating, "");
			UpdateTextBlock(txtControlHumidify, "");
			UpdateTextBlock(txtControlDehumi, "");
			UpdateTextBlock(txtControlDefrost, "");
			UpdateTextBlock(txtControlInjection, "");
			UpdateTextBlock(txtControlHatch, "");
			UpdateTextBlock(txtControlVentilation, "");

			UpdateTextBlock(txtSetupDefrostType, "");
			UpdateTextBlock(txtSetupDefrostRun, "");
			UpdateTextBlock(txtSetupDefrostCycle, "");
			UpdateTextBlock(txtSetupDefrostTime, "");

			UpdateTextBlock(txtSetupAO1Type, "");
			UpdateTextBlock(txtSetupAO2Type, "");
			UpdateTextBlock(txtSetupAO3Type, "");
			UpdateTextBlock(txtSetupAO4Type, "");
			UpdateTextBlock(txtSetupAO5Type, "");
			UpdateTextBlock(txtSetupAO6Type, "");
			UpdateTextBlock(txtSetupAO7Type, "");
			UpdateTextBlock(txtSetupAO8Type, "");

			UpdateTextBlock(txtSetupAO1Cal, "");
			UpdateTextBlock(txtSetupAO2Cal, "");
			UpdateTextBlock(txtSetupAO3Cal, "");
			UpdateTextBlock(txtSetupAO4Cal, "");
			UpdateTextBlock(txtSetupAO5Cal, "");
			UpdateTextBlock(txtSetupAO6Cal, "");
			UpdateTextBlock(txtSetupAO7Cal, "");
			UpdateTextBlock(txtSetupAO8Cal, "");

			UpdateTextBlock(txtSetupRecordTempUpperLimit, "");
			UpdateTextBlock(txtSetupRecordTempLowerLimit, "");
			UpdateTextBlock(txtSetupRecordHumiUpperLimit, "");
			UpdateTextBlock(txtSetupRecordHumiLowerLimit, "");
			UpdateTextBlock(txtSetupRecordCo2UpperLimit, "");
			UpdateTextBlock(txtSetupRecordCo2LowerLimit, "");

			UpdateTextBlock(txtSetupMaterialTemper1, "");
			UpdateTextBlock(txtSetupMaterialTemper2, "");
			UpdateTextBlock(txtSetupMaterialTemper3, "");
			UpdateTextBlock(txtSetupMaterialTemper4, "");

			UpdateTextBlock(txtSetupMaterialTemper1Cal, "");
			UpdateTextBlock(txtSetupMaterialTemper2Cal, "");
			UpdateTextBlock(txtSetupMaterialTemper3Cal, "");
			UpdateTextBlock(txtSetupMaterialTemper4Cal, "");

			UpdateTextBlock(txtSetupTemperCal, "");
			UpdateTextBlock(txtSetupHumiCal, "");
			UpdateTextBlock(txtSetupCo2Cal, "");

			UpdateTextBlock(txtSetupSTHC250, "");
			UpdateTextBlock(txtSetupMaterialProcess, "");
			UpdateTextBlock(txtSetupDischargeTemperCal, "");

			UpdateTextBlock(txtSetupDITimeCoolerFan, "");
			UpdateTextBlock(txtSetupDITimeCirculationFan, "");
			UpdateTextBlock(txtSetupDITimeComp, "");
			UpdateTextBlock(txtSetupDITimeLP, "");
			UpdateTextBlock(txtSetupDITimeHP, "");
			UpdateTextBlock(txtSetupDITimeOilLevel, "");
			UpdateTextBlock(txtSetupDITimeDefrosting, "");
			UpdateTextBlock(txtSetupDITimeHeating, "");
			UpdateTextBlock(txtSetupDITimeDefrostAlarm, "");
			UpdateTextBlock(txtSetupDITimeSuperCooling, "");
			UpdateTextBlock(txtSetupDITimeINTorRP, "");
			UpdateTextBlock(txtSetupDITimeINTorRPTitle, "");
			UpdateTextBlock(txtSetupDITimeRemoteStop, "");
			UpdateTextBlock(txtSetupLowTemper, "");
			UpdateTextBlock(txtSetupHighTemper, "");
			UpdateTextBlock(txtSetupLowHumi, "");
			UpdateTextBlock(txtSetupHighHumi, "");
			UpdateTextBlock(txtSetuppLPUnstable, "");

			// Monitor 2- AI, AO 현재값 
			UpdateTextBlock(curTemper, "");
			UpdateTextBlock(curHumi, "");
			UpdateTextBlock(curCo2, "");
			UpdateTextBlock(curMaterialTemper, "");

			UpdateTextBlock(txtAO1, "");
			UpdateTextBlock(txtAO2, "");
			UpdateTextBlock(txtAO3, "");
			UpdateTextBlock(txtAO4, "");
			UpdateTextBlock(txtAO5, "");
			UpdateTextBlock(txtAO6, "");
			UpdateTextBlock(txtAO7, "");
			UpdateTextBlock(txtAO8, "");

			UpdateTextBlock(txtAI1, "");
			UpdateTextBlock(txtAI2, "");
			UpdateTextBlock(txtAI3, "");
			UpdateTextBlock(txtAI4, "");
			UpdateTextBlock(txtAI5, "");
		}

		/// <summary>
		/// Opens the defrost schedule modally. The chart gets equipment number 0, the controller's
		/// converter and controller IDs and its name, and ChangeDefrostTime as its handler.
		/// ShowDialog blocks until the window closes; until then defrostScheduleWnd is non-null, so
		/// UpdateUI feeds it live data.
		/// </summary>
		private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
		{
			defrostScheduleWnd = new ScheduleChartWnd();
			defrostScheduleWnd.scheduleChart.eqpNo = 0;
			defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
			defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
			defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
			defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
			// Edits made in the chart arrive through this handler as the 7-byte buffer that
			// ChangeDefrostTime unpacks.
			defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
			defrostScheduleWnd.ShowDialog();
			// Clearing the reference after the dialog closes stops UpdateUI from pushing data into
			// a closed window.
			defrostScheduleWnd = null;
		}

		/// <summary>
		/// Maps a unit to its suffix: fixed symbols for temperature, percent and ppm, and resource
		/// strings for the rest. A value not listed returns an empty string.
		/// </summary>
		private string GetUnit(Eunit unit)
		{
			string strUnit = string.Empty;
			switch (unit)
			{
				case Eunit.tem:
					strUnit = "℃";
					break;
				case Eunit.per:
					strUnit = "%";
					break;
				case Eunit.co2:
					strUnit = "ppm";
					break;
				case Eunit.step:
					strUnit = Res2Str("step");
					break;
				case Eunit.sec:
					strUnit = Res2Str("sec");
					break;
				case Eunit.hour:
					strUnit = Res2Str("hour");
					break;
				case Eunit.min:
					strUnit = Res2Str("minute");
					break;
				case Eunit.count:
					strUnit = Res2Str("count");
					break;
				case Eunit.hours:
					strUnit = Res2Str("hours");
					break;
			}
			return strUnit;
		}

		/// <summary>
		/// Names an analog output type: 0 to 8 map to resource strings and anything else to the
		/// literal unknown. UpdateUI and the AO type list handlers share it.
		/// </summary>
		private string GetAOType(uint value)
		{
			string strType = string.Empty;
			switch (value)
			{
				case 0:
					strType = Res2Str("unused");
					break;
				case 1:
					strType = Res2Str("heating_defrost1");
					break;
				case 2:
					strType = Res2Str("temper_record");
					break;
				case 3:
					strType = Res2Str("humi_record");
					break;
				case 4:
					strType = Res2Str("co2_record");
					break;
				case 5:
					strType = Res2Str("heating");
					break;
				case 6:
					strType = Res2Str("defrost");
					break;
				case 7:
					strType = Res2Str("ventilation");
					break;
				case 8:
					strType = Res2Str("humidify");
					break;
				default:
					strType = "unknown";
					break;
			}
			return strType;
		}

		/// <summary>
		/// Builds the range hint. With mul0, the raw limits print as integers; otherwise they are
		/// divided by 10 and printed with one decimal. For example, -200 and 800 with mul01 and tem
		/// give 'range : -20.0 ~ 80.0℃', with the localized range label.
		/// </summary>
		private string GetRange(int min, int max, Emulty mul, Eunit unit)
		{
			string range = string.Empty;
			if (mul == Emulty.mul0)
				range = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, GetUnit(unit));
			else
				range = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), min / GetMulty(mul), max / GetMulty(mul), GetUnit(unit));
			return range;
		}

		/// <summary>
		/// Returns 1.0 for mul0 and 10.0 for mul01; the result scales the limits both for the range
		/// text and for the editor's bounds.
		/// </summary>
		private double GetMulty(Emulty mul)
		{
			return mul == Emulty.mul0 ? 1.0 : 10.0;
		}

		/// <summary>
		/// Reads the title from a button whose content is a StackPanel with at least two children
		/// and a TextBlock first. Colons are removed, so 'Cooler fan:' becomes 'Cooler fan'. Any
		/// other layout returns an empty string.
		/// </summary>
		private string GetBtnTitle(object obj)
		{
			Button btn = obj as Button;
			if (btn == null)
				return string.Empty;

			StackPanel panel = btn.Content as StackPanel;
			if (panel == null)
				return string.Empty;
			// Fewer than two children returns empty, even when the first child is a TextBlock.
			if (panel.Children.Count < 2)
				return string.Empty;

			TextBlock title = panel.Children[0] as TextBlock;
			if (title == null)
				return string.Empty;

			return title.Text.Replace(":", "");
		}
	}
}
