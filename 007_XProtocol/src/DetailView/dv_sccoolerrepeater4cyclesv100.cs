/*
 * Shows and edits one controller's state in a WPF detail panel. UpdateUI decodes a raw status
 * frame by fixed byte offsets into text blocks, LEDs, row heights and three live plot series, and
 * the button handlers write single settings back through base-class helpers. Two-byte frame fields
 * are read high byte first, and most are scaled by 0.1. Edit handlers read current settings from
 * controller.recent_data, not from the frame last passed to UpdateUI, and the toggle and reset
 * handlers refuse to act while controller.IsRunning. Plot points reach the three shared
 * collections only through the plotter's dispatcher, and a one-second timer blinks the remote-stop
 * text while the frame flags it.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using XProtocol.SetupWindows;
using Util;
using XLanguage;

namespace XProtocol.DetailView
{
	public partial class DV_SCCoolerRepeater4cyclesV100 : BaseDetailView
	{
		/// <summary>
		/// Signature used to marshal ShowKeyValueCall through Dispatcher.BeginInvoke when
		/// ShowKeyValue is called off the row definition's thread; only the parameter list matters
		/// to the call.
		/// </summary>
		private delegate void ShowTHCurrentInCurValuesPanelDelegate(System.Windows.Controls.RowDefinition rdef, bool bShow);
		/// <summary>
		/// Signature for queuing UpdateRealtimeGraphCall on the plotter's dispatcher; the byte
		/// carries the bUseGraph mask built in UpdateUI, one bit per series.
		/// </summary>
		private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, byte bUseGraph);

		/// <summary>
		/// Point lists behind the three plotted lines, in the order Init adds them: col1 takes the
		/// reading from frame bytes 29–30, col2 from 31–32 and col3 from 33–34. They are only added
		/// to or trimmed inside UpdateRealtimeGraphCall, which runs on the plotter's dispatcher, so
		/// every change to them happens on that one thread.
		/// </summary>
		private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
		/// <summary>
		/// Blinks txtRemoteStop at one-second steps while frame byte 66 is non-zero; UpdateUI
		/// enables and disables it, and the Unloaded handler registered in Init stops it.
		/// </summary>
		private DispatcherTimer tFlickerRemoteStop;

		/// <summary>
		/// Parameterless construction leaves controller unset, so handlers that test controller for
		/// null show the invalid-controller message instead of sending, and the header name is not
		/// filled in.
		/// </summary>
		public DV_SCCoolerRepeater4cyclesV100()
		{
			InitializeComponent();
			Init();
		}

		/// <summary>
		/// Stores the controller that every edit handler reads recent_data from and sends through;
		/// controllerName only fills the header text block and is not kept.
		/// </summary>
		public DV_SCCoolerRepeater4cyclesV100(Common.Controller ctrl, string controllerName)
		{
			InitializeComponent();
			UpdateTextBlock(this.txtDetailController,	controllerName);
			controller = ctrl;

			// Init runs after InitializeComponent because it adds lines to realtimePlotter and
			// wires the timer to txtRemoteStop, both of which exist only once the XAML is loaded.
			Init();
		}

		/// <summary>
		/// Creates the blink timer and the three plot series; each constructor calls it exactly
		/// once, so each panel instance owns one timer and one set of point collections for its
		/// lifetime.
		/// </summary>
		private void Init()
		{
			tFlickerRemoteStop	= new DispatcherTimer();
			// A one-second interval with a toggle on each tick gives one second visible, one
			// second hidden, a two-second blink cycle.
			tFlickerRemoteStop.Interval	= new TimeSpan(0, 0, 1);
			tFlickerRemoteStop.Tick	+= new EventHandler(tFlickerRemoteStop_Tick);
			// Stopping on Unloaded keeps the timer from ticking for a panel that has left the
			// visual tree; a later UpdateUI with byte 66 set starts it again, because IsEnabled is
			// false after Stop.
			Unloaded += (s, e) => tFlickerRemoteStop.Stop();

			System.Windows.Media.Color[]	chColor	= new System.Windows.Media.Color[5];
			chColor[0]	= System.Windows.Media.Color.FromRgb(255, 161, 0);		// Orange_1
			chColor[1]	= System.Windows.Media.Color.FromRgb(75, 250, 6);		// Light_Green
			chColor[2]	= System.Windows.Media.Color.FromRgb(255, 3, 199);		// Mazenda

			rtgraph_col1	= new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col2	= new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col3	= new ObservableCollection<RealtimeGraphItem>();

			// Line order pairs rtgraph_col1 with chColor[0], col2 with chColor[1] and col3 with
			// chColor[2], each drawn 2 wide; the strings are the legend names shown for each line.
			this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), chColor[0], 2, "저압압력");
			this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), chColor[1], 2, "고압압력");
			this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), chColor[2], 2, "흡입온도");
			this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
		}

		/// <summary>
		/// Wraps a point collection for the plotter: X is the item's Date converted through
		/// dateAxis so samples line up with the date axis, and Y is Rate unchanged. Later Add and
		/// RemoveAt calls on the same collection are how the plotted lines change.
		/// </summary>
		protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rates)
		{
			Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> ds = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
			// The lambda captures dateAxis and reads it each time the mapping is invoked, not when
			// SetXMapping is called, so the axis only has to exist by the time points are drawn.
			ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
			ds.SetYMapping(ci => ci.Rate);

			return ds;
		}

		/// <summary>
		/// Flips txtRemoteStop between shown and hidden on every tick; UpdateUI hides it explicitly
		/// when byte 66 returns to zero, so the text cannot be left visible mid-blink.
		/// </summary>
		private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
		{
			if(this.txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
				ShowControl(txtRemoteStop, false);
			else
				ShowControl(txtRemoteStop, true);
		}

		/// <summary>
		/// Decodes one status frame into the panel. It returns at once on null or empty input;
		/// otherwise it reads offsets up to 266, so a frame shorter than 267 bytes throws
		/// IndexOutOfRangeException partway through, after earlier controls were already updated.
		/// Two-byte fields are copied into by with the higher-index byte in by[0], so on a
		/// little-endian host data[n] becomes the high byte and data[n+1] the low byte. The plot
		/// update is queued last.
		/// </summary>
		public override void UpdateUI(byte[] data)
		{
			if (data == null)
				return;
			if (data.Length == 0)
				return;

			// Scratch buffer reused for every two-byte field; each read overwrites both bytes
			// before converting, so no field depends on the one decoded before it.
			byte[]	by		= new byte[2];

			#region 출력상태 표시
			// Byte 18 is a bit mask of outputs: 0x01 to 0x20 drive imgOutputCoolantPump,
			// imgOutputBrinePump and imgOutputSC1Run through imgOutputSC4Run in that order.
			// Example: 0x05 sets bits 0x01 and 0x04, lighting imgOutputCoolantPump and
			// imgOutputSC1Run only.
			SetLEDForSystem(data[18], 1, imgOutputCoolantPump);
			SetLEDForSystem(data[18], 2, imgOutputBrinePump);
			SetLEDForSystem(data[18], 4, imgOutputSC1Run);
			SetLEDForSystem(data[18], 8, imgOutputSC2Run);
			SetLEDForSystem(data[18], 16, imgOutputSC3Run);
			SetLEDForSystem(data[18], 32, imgOutputSC4Run);
			#endregion
			#region 전류값 실시간모니터 표시 및 실시간 그래프

			// fValue0, fValue1 and fValue2 hold the three live readings for the graph and stay 0
			// when their sensor bit is clear; fValue is reused for each later settings field.
			// bUseGraph collects which of the three series receive a point from this frame.
			short	nRcvData;
			double	fValue0			= 0;
			double	fValue			= 0;
			double	fValue1			= 0;
			double	fValue2			= 0;
			byte	bUseGraph		= 0;

			// Bit 0x01 of byte 118 gates the first live reading. When set, bytes 29–30 are a
			// signed 16-bit value in tenths: data[29]=0x01, data[30]=0x2C gives 0x012C = 300,
			// shown as 30.0bar. When clear, txtLowPressure keeps its previous text, its row
			// collapses to height 0 and rtgraph_col1 gets no point.
			if((data[118] & 0x01) > 0)
			{
				//	저압
				by[0]=data[30];
				by[1]=data[29];
				// Because the value is read as Int16, raw words above 0x7FFF come out negative:
				// data[29]=0xFF, data[30]=0xF6 gives -10, shown as -1.0bar.
				nRcvData	= BitConverter.ToInt16(by, 0);
				fValue0	= (double)nRcvData*0.1;
				UpdateTextBlock(this.txtLowPressure,	string.Format("{0:F1}bar", fValue0));

				bUseGraph	|= 0x01;
				ShowKeyValue(this.rdefKey1, true);
			}
			else
			{
				ShowKeyValue(this.rdefKey1, false);
			}

			// Same pattern with bit 0x02 and bytes 31–32, feeding txtHighPressure, row rdefKey2
			// and the second series.
			if((data[118] & 0x02) > 0)
			{
				//	고압
				by[0]=data[32];
				by[1]=data[31];
				nRcvData	= BitConverter.ToInt16(by, 0);
				fValue1	= (double)nRcvData*0.1;
				UpdateTextBlock(this.txtHighPressure,	string.Format("{0:F1}bar", fValue1));

				bUseGraph	|= 0x02;
				ShowKeyValue(this.rdefKey2, true);
			}
			else
			{
				ShowKeyValue(this.rdefKey2, false);
			}

			// Bit 0x04 and bytes 33–34 feed txtSuctionTemper in ℃, row rdefKey3 and the third
			// series; raw 0x00FA (250) shows as 25.0℃.
			if((data[118] & 0x04) > 0)
			{
				//	흡입온도
				by[0]=data[34];
				by[1]=data[33];
				nRcvData	= BitConverter.ToInt16(by, 0);
				fValue2	= (double)nRcvData*0.1;
				UpdateTextBlock(this.txtSuctionTemper,	string.Format("{0:F1}℃", fValue2));

				bUseGraph	|= 0x04;
				ShowKeyValue(this.rdefKey3, true);
			}
			else
			{
				ShowKeyValue(this.rdefKey3, false);
			}

			// Bytes 46, 48 and 50 are shown as raw unsigned percentages with no scaling, 0–255,
			// and byte 64 as a raw step count.
			UpdateTextBlock(this.txtRecordSuctionTemper,	string.Format("{0}%", data[46]));		// 흡입온도 레코드 AO 출력
			UpdateTextBlock(this.txtRecordLowPressure,		string.Format("{0}%", data[48]));		// 저압 레코드 AO 출력
			UpdateTextBlock(this.txtRecordHighPressure,		string.Format("{0}%", data[50]));		// 고압 레코드 AO 출력
			UpdateTextBlock(this.txtETCScrewStep,			string.Format("{0}step", data[64]));	// 스크류 스텝 SET
			// A non-zero byte 66 enables the blink timer only when it is off, so frames arriving
			// every cycle do not keep touching it. Zero disables it and hides txtRemoteStop so the
			// text never stays shown from the middle of a blink.
			if (data[66] > 0)
			{
				if (!this.tFlickerRemoteStop.IsEnabled) this.tFlickerRemoteStop.IsEnabled = true;	// 리모트 정지
			}
			else
			{
				this.tFlickerRemoteStop.IsEnabled = false;
				ShowControl(txtRemoteStop, false);
			}
			// Zero in byte 68 shows a fixed text in place of a count; any other value is printed
			// as that number followed by the step suffix, for example 3 shows 3단계.
			if (data[68] == 0) UpdateTextBlock(this.txtETCCurrentStep, "단계운전 안함");		// 하이드로 단계 SET 
			else UpdateTextBlock(this.txtETCCurrentStep, string.Format("{0}단계", data[68]));

			#endregion
			#region 운전상태 표시
			// Byte 92 drives the power button image, with 1 passed the same way the LED calls pass
			// a mask.
			SetImagePowerButton(this.imgPower, data[92], 1);
			#endregion
			#region 경고상태 표시

			//	상면
			SetLEDForWarning(data[94], 1, imgWarnLowPressureSensor);
			// Byte 94 carries seven warning bits, 0x01 through 0x40: the low-pressure,
			// high-pressure and suction-temperature sensor LEDs, then the four screw
			// current-sensor LEDs; bit 0x80 is not read.
			SetLEDForWarning(data[94], 2, imgWarnHighPressureSensor);
			SetLEDForWarning(data[94], 4, imgWarnSuctionTemperSensor);
			SetLEDForWarning(data[94], 8, imgWarnScrew1CurrentSensor);
			SetLEDForWarning(data[94], 16, imgWarnScrew2CurrentSensor);
			SetLEDForWarning(data[94], 32, imgWarnScrew3CurrentSensor);
			SetLEDForWarning(data[94], 64, imgWarnScrew4CurrentSensor);

			//	좌면
			SetLEDForWarning(data[93], 1, imgWarnCoolingWaterPump);
			// Byte 93 uses 0x01, 0x02 and 0x04, skips 0x08, and puts the four screw run-status
			// LEDs on 0x10 to 0x80. Example: 0x30 lights imgWarnScrew1RunStatus and
			// imgWarnScrew2RunStatus.
			SetLEDForWarning(data[93], 2, imgWarnBrinePump);
			SetLEDForWarning(data[93], 4, imgWarnWaterFlow);
			SetLEDForWarning(data[93], 16, imgWarnScrew1RunStatus);
			SetLEDForWarning(data[93], 32, imgWarnScrew2RunStatus);
			SetLEDForWarning(data[93], 64, imgWarnScrew3RunStatus);
			SetLEDForWarning(data[93], 128, imgWarnScrew4RunStatus);

			//	후면
			SetLEDForWarning(data[96], 1, imgWarnScrew1Input);
			// Byte 96 uses only its low nibble, one bit per screw input LED, 0x01 for unit 1 up to
			// 0x08 for unit 4.
			SetLEDForWarning(data[96], 2, imgWarnScrew2Input);
			SetLEDForWarning(data[96], 4, imgWarnScrew3Input);
			SetLEDForWarning(data[96], 8, imgWarnScrew4Input);
			#endregion

			#region 설정값 표시
			// Bytes 100, 102 and 104 are seconds in one byte each. Zero is shown as the localized
			// unused text rather than 0초, so 0 serves as the off marker; any value 1–255 is
			// printed as is. The matching edit handlers offer 0 as their unused value too.
			if (data[100] == 0) UpdateTextBlock(this.txtSetupPowerCutReturn,	Res2Str("unused"));
			else UpdateTextBlock(this.txtSetupPowerCutReturn,	string.Format("{0}초",	(int)data[100]));		// 전원정전 시 가동복귀(60초)

			if (data[102] == 0) UpdateTextBlock( this.txtSetupStopDelay,				Res2Str("unused"));
			else UpdateTextBlock( this.txtSetupStopDelay,				string.Format("{0}초",	(int)data[102]));		// 정지지연(60초)

			if (data[104] == 0) UpdateTextBlock(this.txtSetupStepDelay,				Res2Str("unused"));
			else UpdateTextBlock(this.txtSetupStepDelay,				string.Format("{0}초",	(int)data[104]));		// 스텝지연(5초)

			by[0]=data[106];
			by[1]=data[105];
			// Bytes 105–106 and 107–108 are the two low-pressure settings in tenths of a bar,
			// decoded like the live values; fValue is overwritten by each field before it is
			// shown.
			nRcvData	= BitConverter.ToInt16(by, 0);
			fValue	= (double)nRcvData*0.1;

			UpdateTextBlock(this.txtSetupLowPressure,   string.Format("{0:F1}bar", fValue));						// 저압설정 

			by[0]=data[108];
			by[1]=data[107];
			nRcvData	= BitConverter.ToInt16(by, 0);
			fValue	= (double)nRcvData*0.1;
			
			UpdateTextBlock(this.txtSetupLowPressureDeviation,	string.Format("{0:F1}bar", fValue));				// 저압편차


			// Byte 114 holds one enable bit per control unit, 0x01 for unit 1 to 0x08 for unit 4.
			// The unit toggle handlers flip the same bit positions, but in
			// controller.recent_data[55].
			if((data[114] & 0x01) > 0)	UpdateTextBlock(this.txtSetupUseControlUnit1, Res2Str("used"));
			else UpdateTextBlock(this.txtSetupUseControlUnit1, Res2Str("unused"));
			if((data[114] & 0x02) > 0)	UpdateTextBlock(this.txtSetupUseControlUnit2, Res2Str("used"));
			else UpdateTextBlock(this.txtSetupUseControlUnit2, Res2Str("unused"));
			if((data[114] & 0x04) > 0)	UpdateTextBlock(this.txtSetupUseControlUnit3, Res2Str("used"));
			else UpdateTextBlock(this.txtSetupUseControlUnit3, Res2Str("unused"));
			if((data[114] & 0x08) > 0)	UpdateTextBlock(this.txtSetupUseControlUnit4, Res2Str("used"));
			else UpdateTextBlock(this.txtSetupUseControlUnit4, Res2Str("unused"));

			// Byte 116 is read as a two-way choice: zero is sequential switching and any non-zero
			// value integral shift, matching list items 0 and 1 offered by
			// btnSetupStepSwitchingType_Click.
			if(data[116] == 0)	UpdateTextBlock(this.txtSetupOSStepSwitchingType, Res2Str("sequencial_switching"));
			else UpdateTextBlock(this.txtSetupOSStepSwitchingType, Res2Str("integral_shift"));	// integral_shift

			#endregion
			#region 센서사용 SET

			// Byte 118 is read again for the setup texts; bits 0x01–0x04 are the same ones that
			// gated the live rows above, so a sensor shown as unused here also has its live row
			// collapsed.
			if((data[118] & 0x01) > 0)	UpdateTextBlock(this.txtSetupLowPressureSensor, Res2Str("used"));
			else UpdateTextBlock(this.txtSetupLowPressureSensor, Res2Str("unused"));
			if((data[118] & 0x02) > 0)	UpdateTextBlock(this.txtSetupHigPressureSensor, Res2Str("used"));
			else UpdateTextBlock(this.txtSetupHigPressureSensor, Res2Str("unused"));
			if((data[118] & 0x04) > 0)	UpdateTextBlock(this.txtSetupSuctionTemperSensor, Res2Str("used"));
			else UpdateTextBlock(this.txtSetupSuctionTemperSensor, Res2Str("unused"));

			// Bits 0x08 to 0x40 are the four screw current-sensor enables, 0x08 for unit 1 and
			// 0x40 for unit 4; the sensor toggle handlers flip these positions in recent_data[57].
			if((data[118] & 0x08) > 0)	UpdateTextBlock(this.txtSetupSensorUseSC1Current, Res2Str("used"));
			else UpdateTextBlock(this.txtSetupSensorUseSC1Current, Res2Str("unused"));
			if((data[118] & 0x10) > 0)	UpdateTextBlock(this.txtSetupSensorUseSC2Current, Res2Str("used"));
			else UpdateTextBlock(this.txtSetupSensorUseSC2Current, Res2Str("unused"));
			if((data[118] & 0x20) > 0)	UpdateTextBlock(this.txtSetupSensorUseSC3Current, Res2Str("used"));
			else UpdateTextBlock(this.txtSetupSensorUseSC3Current, Res2Str("unused"));
			if((data[118] & 0x40) > 0)	UpdateTextBlock(this.txtSetupSensorUseSC4Current, Res2Str("used"));
			else UpdateTextBlock(this.txtSetupSensorUseSC4Current, Res2Str("unused"));
			#endregion
			#region 보정

			by[0]=data[120];
			by[1]=data[119];
			// Calibration offsets at 119–120, 121–122 and 123–124 are signed tenths: bytes
			// 0xFF,0xEC read as -20 and show -2.0bar or -2.0℃.
			nRcvData	= BitConverter.ToInt16(by, 0);
			fValue	= (double)nRcvData*0.1;

			UpdateTextBlock(this.txtSetupLowPressureCal, string.Format("{0:F1}bar", fValue));						// 저압보정

			by[0]=data[122];
			by[1]=data[121];
			nRcvData	= BitConverter.ToInt16(by, 0);
			fValue	= (double)nRcvData*0.1;

			UpdateTextBlock(this.txtSetupHighPressureCal, string.Format("{0:F1}bar", fValue));						// 고압보정

			by[0]=data[124];
			by[1]=data[123];
			nRcvData	= BitConverter.ToInt16(by, 0);
			fValue	= (double)nRcvData*0.1;

			UpdateTextBlock(this.txtSetupSuctionTemperCal, string.Format("{0:F1}℃", fValue));						// 흡입온도보정

			sbyte	nTempData;
			// Current offsets are single signed bytes: casting through sbyte turns 0xF6 into -10
			// and shows -10A, while 0x0A shows 10A. Only the even bytes 126, 128, 130 and 132 are
			// read.
			nTempData = (sbyte)data[126]; 
			UpdateTextBlock(this.txtSetupTemperCalSC1Current,	string.Format("{0}A", nTempData));					// 스크류1호기 전류보정 

			nTempData = (sbyte)data[128]; 
			UpdateTextBlock(this.txtSetupTemperCalSC2Current,	string.Format("{0}A", nTempData));					// 스크류2호기 전류보정 

			nTempData = (sbyte)data[130]; 
			UpdateTextBlock(this.txtSetupTemperCalSC3Current,	string.Format("{0}A", nTempData));					// 스크류3호기 전류보정 

			nTempData = (sbyte)data[132]; 
			UpdateTextBlock(this.txtSetupTemperCalSC4Current,	string.Format("{0}A", nTempData));					// 스크류4호기 전류보정 
			#endregion
			#region 입력감지시간
			// Input sensing times follow the single-byte seconds rule, zero showing unused. The
			// offsets are not in unit order: the unit 4 run-state and warning times come from
			// bytes 158 and 160, after the water-flow byte 156.
			if (data[140] == 0) UpdateTextBlock(this.txtSetupInputSensingCoolantPump,	Res2Str("unused"));
			else UpdateTextBlock(this.txtSetupInputSensingCoolantPump,	string.Format("{0}초", (int)data[140]));			// 냉각수 펌프(10초)

			if (data[142] == 0) UpdateTextBlock(this.txtSetupInputSensingBrinePump,	 Res2Str("unused"));
			else UpdateTextBlock(this.txtSetupInputSensingBrinePump,	string.Format("{0}초", (int)data[142]));			// 브라인 펌프(10초)

			if (data[144] == 0) UpdateTextBlock(this.txtSetupInputSensingSC1RunState,	 Res2Str("unused"));
			else UpdateTextBlock(this.txtSetupInputSensingSC1RunState,	string.Format("{0}초", (int)data[144]));			// 스크류 1호기 운전상태(250초)

			if (data[146] == 0) UpdateTextBlock(this.txtSetupInputSensingSC2RunState,	Res2Str("unused"));
			else UpdateTextBlock(this.txtSetupInputSensingSC2RunState,	string.Format("{0}초", (int)data[146]));			// 스크류 2호기 운전상태(250초)

			if (data[148] == 0) UpdateTextBlock(this.txtSetupInputSensingSC3RunState,	Res2Str("unused"));
			else UpdateTextBlock(this.txtSetupInputSensingSC3RunState,	string.Format("{0}초", (int)data[148]));			// 스크류 3호기 운전상태(250초)

			if (data[158] == 0) UpdateTextBlock(this.txtSetupInputSensingSC4RunState,	Res2Str("unused"));
			else UpdateTextBlock(this.txtSetupInputSensingSC4RunState,	string.Format("{0}초", (int)data[158]));			// 스크류 4호기 운전상태(250초)

			if (data[150] == 0) UpdateTextBlock(this.txtSetupInputSensingSC1WarningIn,	Res2Str("unused"));
			else UpdateTextBlock(this.txtSetupInputSensingSC1WarningIn,	string.Format("{0}초", (int)data[150]));			// 스크류 1호기 경보입력(5초)

			if (data[152] == 0) UpdateTextBlock(this.txtSetupInputSensingSC2WarningIn,	Res2Str("unused"));
			else UpdateTextBlock(this.txtSetupInputSensingSC2WarningIn,	string.Format("{0}초", (int)data[152]));			// 스크류 2호기 경보입력(5초)

			if (data[154] == 0) UpdateTextBlock(this.txtSetupInputSensingSC3WarningIn,	Res2Str("unused"));
			else UpdateTextBlock(this.txtSetupInputSensingSC3WarningIn,	string.Format("{0}초", (int)data[154]));			// 스크류 3호기 경보입력(5초)

			if (data[160] == 0) UpdateTextBlock(this.txtSetupInputSensingSC4WarningIn,	Res2Str("unused"));
			else UpdateTextBlock(this.txtSetupInputSensingSC4WarningIn,	string.Format("{0}초", (int)data[160]));			// 스크류 4호기 경보입력(5초)

			if (data[156] == 0) UpdateTextBlock(this.txtSetupInputSensingWaterFlow,	Res2Str("unused"));
			else UpdateTextBlock(this.txtSetupInputSensingWaterFlow,	string.Format("{0}초", (int)data[156]));			// 물흐름 경보입력(60초)

			if (data[162] == 0) UpdateTextBlock(this.txtSetupInputSensingRemoteIn,	Res2Str("unused"));
			else UpdateTextBlock(this.txtSetupInputSensingRemoteIn,	string.Format("{0}초", (int)data[162]));			// 리모트 입력(1초)

			#endregion
			#region 정보(우하단)


			by[0]=data[164];
			by[1]=data[163];
			// Accumulated hours are unsigned 16-bit, so the full 0–65535 range shows without going
			// negative. Example: data[163]=0x01, data[164]=0x00 gives 256 hours, and 0xFF,0xFF
			// gives 65535.
			UInt16	nRecvData	= BitConverter.ToUInt16(by, 0);
			UpdateTextBlock(this.txtCoolantPumpAccumTime,	string.Format("{0}{1}", nRecvData, Res2Str("hours")));		// 냉각수펌프 적산시간(0시간)

			by[0]=data[166];
			by[1]=data[165];
			nRecvData	= BitConverter.ToUInt16(by, 0);
			UpdateTextBlock(this.txtBrinePumpAccumTime,		string.Format("{0}{1}", nRecvData, Res2Str("hours")));		// 브라인펌프 적산시간(0시간)

			by[0]=data[168];
			by[1]=data[167];
			nRecvData	= BitConverter.ToUInt16(by, 0);
			UpdateTextBlock(this.txtSC1AccumTime,			string.Format("{0}{1}", nRecvData, Res2Str("hours")));		// 스크류 1호기 운전 적산시간(0시간)

			by[0]=data[170];
			by[1]=data[169];
			nRecvData	= BitConverter.ToUInt16(by, 0);
			UpdateTextBlock(this.txtSC2AccumTime,			string.Format("{0}{1}", nRecvData, Res2Str("hours")));		// 스크류 2호기 운전 적산시간(0시간)

			by[0]=data[172];
			by[1]=data[171];
			nRecvData	= BitConverter.ToUInt16(by, 0);
			UpdateTextBlock(this.txtSC3AccumTime,			string.Format("{0}{1}", nRecvData, Res2Str("hours")));		// 스크류 3호기 운전 적산시간(0시간)

			by[0]=data[174];
			by[1]=data[173];
			nRecvData	= BitConverter.ToUInt16(by, 0);
			UpdateTextBlock(this.txtSC4AccumTime,			string.Format("{0}{1}", nRecvData, Res2Str("hours")));		// 스크류 4호기 운전 적산시간(0시간)
			#endregion
			#region 	운전중 이상 발생시 복귀 방식 SET
			// Bits 0x01, 0x02 and 0x04 of byte 184 choose auto when set and manual when clear for
			// the three return modes; the matching handlers flip the same bits in recent_data[90].
			if((data[184] & 0x01) > 0)	UpdateTextBlock(this.txtSetupReturnUrgentCoolingWaterPump, Res2Str("auto"));
			else UpdateTextBlock(this.txtSetupReturnUrgentCoolingWaterPump, Res2Str("manual"));
			if((data[184] & 0x02) > 0)	UpdateTextBlock(this.txtSetupReturnUrgentBrinePump, Res2Str("auto"));
			else UpdateTextBlock(this.txtSetupReturnUrgentBrinePump, Res2Str("manual"));
			if((data[184] & 0x04) > 0)	UpdateTextBlock(this.txtSetupReturnUrgentBrineTank, Res2Str("auto"));
			else UpdateTextBlock(this.txtSetupReturnUrgentBrineTank, Res2Str("manual"));
			#endregion
			#region 레코드 AO 보정
			by[0]=data[186];
			by[1]=data[185];
			// Record output corrections are signed 16-bit whole percents with no 0.1 scaling,
			// unlike the pressure fields: bytes 0xFF,0xFB show -5%.
			nRcvData	= BitConverter.ToInt16(by, 0);

			UpdateTextBlock(this.txtSetupRecordSuctionTemperCal, string.Format("{0}%", nRcvData));					// 흡입온도 레코드 AO보정

			by[0]=data[188];
			by[1]=data[187];
			nRcvData	= BitConverter.ToInt16(by, 0);

			UpdateTextBlock(this.txtSetupRecordLowPressureCal, string.Format("{0}%", nRcvData));					// 저압 레코드 AO보정

			by[0]=data[190];
			by[1]=data[189];
			nRcvData	= BitConverter.ToInt16(by, 0);

			UpdateTextBlock(this.txtSetupRecordHighPressureCal, string.Format("{0}%", nRcvData));					// 고압 레코드 AO보정
			#endregion
			#region 압력온도 레코드 AO 상하하

			by[0]=data[204];
			by[1]=data[203];
			// Pressure and temperature record limits are signed tenths. By offset, 203–204 and
			// 219–220 feed the pressure lower and upper texts, while 201–202 and 217–218 feed the
			// temperature lower and upper texts.
			nRcvData	= BitConverter.ToInt16(by, 0);
			fValue	= (double)nRcvData*0.1;

			UpdateTextBlock(this.txtSetupRecordPressureLowerLimit, string.Format("{0:F1}bar", fValue));				// 압력레코드 AO하한

			by[0]=data[220];
			by[1]=data[219];
			nRcvData	= BitConverter.ToInt16(by, 0);
			fValue	= (double)nRcvData*0.1;

			UpdateTextBlock(this.txtSetupRecordPressureUpperLimit, string.Format("{0:F1}bar", fValue));				// 압력레코드 AO상한

			by[0]=data[202];
			by[1]=data[201];
			nRcvData	= BitConverter.ToInt16(by, 0);
			fValue	= (double)nRcvData*0.1;

			UpdateTextBlock(this.txtSetupTemperRecordAOLower, string.Format("{0:F1}℃", fValue));					// 온도레코드 하한

			by[0]=data[218];
			by[1]=data[217];
			nRcvData	= BitConverter.ToInt16(by, 0);
			fValue	= (double)nRcvData*0.1;

			UpdateTextBlock(this.txtSetupTemperRecordAOUpper, string.Format("{0:F1}℃", fValue));					// 온도레코드 상한
			#endregion

			#region 압력온도 스케줄SET

			by[0]=data[232];
			by[1]=data[231];
			// Raw -11, bytes 0xFF,0xF5, is a sentinel shown as unused; any other value is printed
			// as a whole count with no scaling.
			nRcvData	= BitConverter.ToInt16(by, 0);

			if(nRcvData == -11)	UpdateTextBlock(this.txtSetupUnstableLowPressure, string.Format(Res2Str("unused")));
			else UpdateTextBlock(this.txtSetupUnstableLowPressure, string.Format("{0}{1}", nRcvData, Res2Str("count")));						// 저압 불안정 감지변수값

			by[0]=data[246];
			by[1]=data[245];
			// fValue is computed before the sentinel test but only shown when the raw value is not
			// -11; otherwise -11 would read as -1.1bar.
			nRcvData	= BitConverter.ToInt16(by, 0);
			fValue	= (double)nRcvData*0.1;

			if(nRcvData == -11)	UpdateTextBlock(this.txtSetupLowPressureWarningIn, string.Format(Res2Str("unused")));
			else UpdateTextBlock(this.txtSetupLowPressureWarningIn, string.Format("{0:F1}bar", fValue));						// 저압 경보입력

			by[0]=data[248];
			by[1]=data[247];
			nRcvData	= BitConverter.ToInt16(by, 0);
			fValue	= (double)nRcvData*0.1;

			if(nRcvData == -11)	UpdateTextBlock(this.txtSetupHighPressureWarningIn, string.Format(Res2Str("unused")));
			else UpdateTextBlock(this.txtSetupHighPressureWarningIn, string.Format("{0:F1}bar", fValue));						// 고압 경보입력
			#endregion
			#region 전류입력 상하한

			by[0]=data[264];
			by[1]=data[263];
			// Current input limits are signed whole amperes from bytes 263–264 and 265–266; offset
			// 266 is the highest index this method reads.
			nRcvData	= BitConverter.ToInt16(by, 0);

			UpdateTextBlock(this.txtSetupCurrentInputLowerLimit,	string.Format("{0}A", nRcvData));				// 전류입력하한
			
			by[0]=data[266];
			by[1]=data[265];
			nRcvData	= BitConverter.ToInt16(by, 0);
			
			UpdateTextBlock(this.txtSetupCurrentInputUpperLimit,	string.Format("{0}A", nRcvData));				// 전류입력상한

			#endregion

			// Queued after every text update, carrying the three live readings and the bit mask
			// from this frame; series whose bit is clear receive no point and keep their old
			// points until they age out.
			UpdateRealtimeGraph(fValue0, fValue1, fValue2, bUseGraph);
		}

		/// <summary>
		/// Always posts through BeginInvoke, even when already on the UI thread, so the point is
		/// appended asynchronously after UpdateUI returns and the collections are only touched on
		/// the plotter's dispatcher.
		/// </summary>
		private void UpdateRealtimeGraph(double value1, double value2, double value3, byte bUseGraph)
		{
			this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, bUseGraph);
		}

		/// <summary>
		/// Trims points older than RealtimeGraphWidth minutes and then appends the new sample. Each
		/// series is trimmed by the age of its own oldest point; only rtgraph_col1 is checked for
		/// order. Any exception is logged and swallowed so that one bad frame does not stop the
		/// graph.
		/// </summary>
		private void UpdateRealtimeGraphCall(double value1, double value2, double value3, byte bUseGraph)
		{
			// One timestamp is taken up front so all series added in this call share exactly the
			// same X value.
			DateTime	dt	= System.DateTime.Now;

			try
			{
				// Trimming compares against the current time again, not dt, and removes only from
				// the front while the oldest point is too old: with a width of 5, points older
				// than 300 seconds go. A null collection is skipped, and an empty one stops the
				// loop.
				foreach (ObservableCollection<RealtimeGraphItem> col in new[] { rtgraph_col1, rtgraph_col2, rtgraph_col3 })
				{
					while (col != null && col.Count > 0 && (System.DateTime.Now - col[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) col.RemoveAt(0);
				}

				// When the clock has not moved past col1's last point, the whole sample is
				// dropped, values for col2 and col3 included, so col1's X values never repeat or
				// go backwards. When col1 is empty, for example because its sensor bit is off, no
				// order check happens at all.
				if (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem	item	= rtgraph_col1[rtgraph_col1.Count -1];
					if(dt <= item.Date)
						return;
				}

				// Each series gets the point only if its bit is set; for example bUseGraph 0x05
				// adds to col1 and col3 and leaves col2 unchanged.
				if ((bUseGraph & 0x01) > 0) this.rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
				if ((bUseGraph & 0x02) > 0) this.rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });
				if ((bUseGraph & 0x04) > 0) this.rtgraph_col3.Add(new RealtimeGraphItem() { Date = dt, Rate = value3 });
			}
			catch (Exception ex)
			{
				// Logs the message and stack trace and returns, leaving any trimming already done
				// in place.
				Logging.PrintLog("UpdateRealtimeGraph::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Sets a live row's height from any thread: on the row's own thread the height changes at
		/// once, otherwise the change is queued and may land after UpdateUI has returned.
		/// </summary>
		private void ShowKeyValue(System.Windows.Controls.RowDefinition rdef, bool bShow)
		{
			if (rdef.CheckAccess())
				ShowKeyValueCall(rdef, bShow);
			else
				rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowKeyValueCall), rdef, bShow);
		}

		private void ShowKeyValueCall(System.Windows.Controls.RowDefinition rdef, bool bShow)
		{
			// GridLength(40) is a fixed 40-pixel row and GridLength(0) collapses it completely.
			if (bShow)	rdef.Height	= new System.Windows.GridLength(40);
			else		rdef.Height	= new System.Windows.GridLength(0);
		}

		/// <summary>
		/// Sends a power change with 244 as target, the cached recent_data[44] as the current value
		/// and 1; without a controller it shows the error box and sends nothing.
		/// </summary>
		private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"),
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}
		
			SetupChangePowerValue(244, (UInt16)controller.recent_data[44], 1);
		}

		/// <summary>
		/// Opens the value editor for the low-pressure setting with the shown text, unit, target
		/// 251, 10 and range 0–35; the 10 agrees with the one-decimal range text and the tenths
		/// that UpdateUI decodes for bytes 105–106.
		/// </summary>
		private void btnSetupLowPressure_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("lp_set"), 
				txtSetupLowPressure.Text, "bar", 251, 10, "범위:0.0~35.0bar", 0, 35);
		}

		/// <summary>
		/// Same editor for the low-pressure deviation: target 252, 10 and range 0.1–5.
		/// </summary>
		private void btnSetupLowPressureDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue(Res2Str("lp_dev"), 
				txtSetupLowPressureDeviation.Text, "bar", 252, 10, "범위:0.1~5.0bar", 0.1, 5);
		}

		/// <summary>
		/// Parameter editor with a ℃ unit, target 253, 10 and range -20 to 80.
		/// </summary>
		private void btnSetupMotorDriveValueControlTemper_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue("전동밸브 제어온도", 
				txtSetupPowerCutReturn.Text, "℃", 253, 10, "범위:-20.0~80.0℃", -20, 80);
		}

		/// <summary>
		/// Edits the outage-recovery seconds, target 248, range 1–250, with 0 offered as the
		/// matched value labelled unused; the last argument is true when recent_data[48] is already
		/// 0. controller is dereferenced without a null test, so it must be set before this handler
		/// runs.
		/// </summary>
		private void btnSetupPowerCutReturn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), 
				txtSetupPowerCutReturn.Text, Res2Str("sec"),
				248, 1, "범위:1~250초", 1, 250,
				true, 0, Res2Str("unused"), (controller.recent_data[48] == 0));
		}

		/// <summary>
		/// Stop delay uses the same pattern: target 249, cached value recent_data[49].
		/// </summary>
		private void btnSetupStopDelay_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), 
				txtSetupStopDelay.Text, Res2Str("sec"),
				249, 1, "범위:1~250초", 1, 250,
				true, 0, Res2Str("unused"), (controller.recent_data[49] == 0));
		}

		/// <summary>
		/// Step delay: target 250 and cached value recent_data[50]; zero again means unused, as
		/// UpdateUI shows for byte 104.
		/// </summary>
		private void btnSetupStepDelay_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("스텝지연", 
				txtSetupStepDelay.Text, Res2Str("sec"),
				250, 1, "범위:1~250초", 1, 250,
				true, 0, Res2Str("unused"), (controller.recent_data[50] == 0));
		}

		/// <summary>
		/// Flips one control unit's enable bit. It refuses without a controller or while IsRunning,
		/// reads the whole byte recent_data[55], asks to confirm the opposite state, clears bit
		/// 0x01 with mask 0xFE, sets it again if the new state is on, and writes the whole byte to
		/// target 255 so the other units' bits are kept. Example: 0x0B with unit 1 turned off
		/// becomes 0x0A.
		/// </summary>
		private void btnSetupUseControlUnit1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller == null)
			{
				System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"),
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}

			if (controller.IsRunning)
			{
				System.Windows.MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.",
					  Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			
				return;
			}

			int	nRecv	= controller.recent_data[55];
			bool bUse	= (nRecv & 0x01) > 0;

			System.Windows.MessageBoxResult res;
			if(bUse)	res	= System.Windows.MessageBox.Show("1호기 사용안함으로 변경하시겠습니까?", "제어 1호기 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
			else		res	= System.Windows.MessageBox.Show("1호기 사용하시겠습니까?", "제어 1호기 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

			// Any answer other than No continues, and the cached byte read before the prompt is
			// the one modified.
			if(res == System.Windows.MessageBoxResult.No)	return;

			bUse	= !bUse;

			int nValue	= nRecv & 0xFE;
			if( bUse )	nValue	|= 0x01;

			string str	= string.Format("1호기 사용유무 변경 : {0}", bUse ? "사용함" : Res2Str("unused"));
			// A true result shows the applied message; false shows DisplayErrMsg from
			// XProtocolManager in an error box.
			if( SetValueForController(255, nValue, str) )
			{
				System.Windows.MessageBox.Show(Res2Str("applied"),
					Res2Str("ok"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
			}
			else
			{
				System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			}
		}

		/// <summary>
		/// Unit 2 uses the same steps with bit 0x02, clear mask 0xFD, byte recent_data[55] and
		/// target 255.
		/// </summary>
		private void btnSetupUseControlUnit2_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller == null)
			{
				System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"),
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}
			if (controller.IsRunning)
			{
				System.Windows.MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.",
					  Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			
				return;
			}

			int	nRecv	= controller.recent_data[55];
			bool bUse	= (nRecv & 0x02) > 0;

			System.Windows.MessageBoxResult res;
			if(bUse)	res	= System.Windows.MessageBox.Show("2호기 사용안함으로 변경하시겠습니까?", "제어 2호기 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
			else		res	= System.Windows.MessageBox.Show("2호기 사용하시겠습니까?", "제어 2호기 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

			if(res == System.Windows.MessageBoxResult.No)	return;

			bUse	= !bUse;

			int nValue	= nRecv & 0xFD;
			if( bUse )	nValue	|= 0x02;

			string str	= string.Format("2호기 사용유무 변경 : {0}", bUse ? "사용함" : Res2Str("unused"));
			if( SetValueForController(255, nValue, str) )
			{
				System.Windows.MessageBox.Show(Res2Str("applied"),
					Res2Str("ok"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
			}
			else
			{
				System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			}
		}

		/// <summary>
		/// Unit 3 uses bit 0x04 and clear mask 0xFB on the same byte and target.
		/// </summary>
		private void btnSetupUseControlUnit3_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller == null)
			{
				System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"),
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}

			if (controller.IsRunning)
			{
				System.Windows.MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.",
					  Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			
				return;
			}
			
			int	nRecv	= controller.recent_data[55];
			bool bUse	= (nRecv & 0x04) > 0;

			System.Windows.MessageBoxResult res;
			if(bUse)	res	= System.Windows.MessageBox.Show("3호기 사용안함으로 변경하시겠습니까?", "제어 3호기 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
			else		res	= System.Windows.MessageBox.Show("3호기 사용하시겠습니까?", "제어 3호기 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

			if(res == System.Windows.MessageBoxResult.No)	return;

			bUse	= !bUse;

			// With nRecv 0x03 and unit 3 being turned on, 0x03 & 0xFB stays 0x03 and OR 0x04 gives
			// 0x07.
			int nValue	= nRecv & 0xFB;
			if( bUse )	nValue	|= 0x04;

			string str	= string.Format("3호기 사용유무 변경 : {0}", bUse ? "사용함" : Res2Str("unused"));
			if( SetValueForController(255, nValue, str) )
			{
				System.Windows.MessageBox.Show(Res2Str("applied"),
					Res2Str("ok"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
			}
			else
			{
				System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			}
		}

		/// <summary>
		/// Unit 4 uses bit 0x08 and mask 0xF7; the upper nibble of the cached byte, which none of
		/// these handlers change, is carried through unchanged.
		/// </summary>
		private void btnSetupUseControlUnit4_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller == null)
			{
				System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"),
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}
			if (controller.IsRunning)
			{
				System.Windows.MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.",
					  Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			
				return;
			}

			int	nRecv	= controller.recent_data[55];
			bool bUse	= (nRecv & 0x08) > 0;

			System.Windows.MessageBoxResult res;
			if(bUse)	res	= System.Windows.MessageBox.Show("4호기 사용안함으로 변경하시겠습니까?", "제어 4호기 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
			else		res	= System.Windows.MessageBox.Show("4호기 사용하시겠습니까?", "제어 4호기 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

			if(res == System.Windows.MessageBoxResult.No)	return;

			bUse	= !bUse;

			int nValue	= nRecv & 0xF7;
			if( bUse )	nValue	|= 0x08;

			string str	= string.Format("4호기 사용유무 변경 : {0}", bUse ? "사용함" : Res2Str("unused"));
			if( SetValueForController(255, nValue, str) )
			{
				System.Windows.MessageBox.Show(Res2Str("applied"),
					Res2Str("ok"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
			}
			else
			{
				System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			}
		}

		/// <summary>
		/// Offers two list items, 0 and 1, and passes the cached recent_data[56] as the current
		/// value with target 256.
		/// </summary>
		private void btnSetupStepSwitchingType_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ListValueItems items			= new ListValueItems();
			items.Add(0, Res2Str("sequencial_switching"));
			items.Add(1, Res2Str("integral_shift"));

			SetupControllerListValue("스텝교번방식", controller.recent_data[56], 256, true, items);
		}

		/// <summary>
		/// Sensor-use toggles share byte recent_data[57] and target 257; each flips one bit, here
		/// 0x01 with mask 0xFE, and writes the whole byte so the other sensor bits survive.
		/// </summary>
		private void btnSetupLowPressureSensor_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller == null)
			{
				System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"),
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}

			if (controller.IsRunning)
			{
				System.Windows.MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.",
					  Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			
				return;
			}

			int	nRecv	= controller.recent_data[57];
			bool bUse	= (nRecv & 0x01) > 0;

			System.Windows.MessageBoxResult res;
			if(bUse)	res	= System.Windows.MessageBox.Show("저압센서를 사용안함으로 변경하시겠습니까?", "저압센서 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
			else		res	= System.Windows.MessageBox.Show("저압센서를 사용하시겠습니까?", "저압센서 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

			if(res == System.Windows.MessageBoxResult.No)	return;

			bUse	= !bUse;

			int nValue	= nRecv & 0xFE;
			if( bUse )	nValue	|= 0x01;

			string str	= string.Format("저압센서 사용유무 변경 : {0}", bUse ? "사용함" : Res2Str("unused"));
			if( SetValueForController(257, nValue, str) )
			{
				System.Windows.MessageBox.Show(Res2Str("applied"),
					Res2Str("ok"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
			}
			else
			{
				System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			}
		}

		/// <summary>
		/// High-pressure sensor toggle: bit 0x02, mask 0xFD, otherwise identical.
		/// </summary>
		private void btnSetupHighPressureSensor_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller == null)
			{
				System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"),
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}
			if (controller.IsRunning)
			{
				System.Windows.MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.",
					  Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			
				return;
			}

			int	nRecv	= controller.recent_data[57];
			bool bUse	= (nRecv & 0x02) > 0;

			System.Windows.MessageBoxResult res;
			if(bUse)	res	= System.Windows.MessageBox.Show("고압센서를 사용안함으로 변경하시겠습니까?", "고압 센서 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
			else		res	= System.Windows.MessageBox.Show("고압센서를 사용하시겠습니까?", "고압 센서 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

			if(res == System.Windows.MessageBoxResult.No)	return;

			bUse	= !bUse;

			int nValue	= nRecv & 0xFD;
			if( bUse )	nValue	|= 0x02;

			string str	= string.Format("고압센서 사용유무 변경 : {0}", bUse ? "사용함" : Res2Str("unused"));
			if( SetValueForController(257, nValue, str) )
			{
				System.Windows.MessageBox.Show(Res2Str("applied"),
					Res2Str("ok"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
			}
			else
			{
				System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			}
		}

		/// <summary>
		/// Suction-temperature sensor toggle: bit 0x04, mask 0xFB.
		/// </summary>
		private void btnSetupSuctionTemperSensor_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller == null)
			{
				System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"),
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}
			if (controller.IsRunning)
			{
				System.Windows.MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.",
					  Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			
				return;
			}

			int	nRecv	= controller.recent_data[57];
			bool bUse	= (nRecv & 0x04) > 0;

			System.Windows.MessageBoxResult res;
			if(bUse)	res	= System.Windows.MessageBox.Show("흡입온도센서를 사용안함으로 변경하시겠습니까?", "흡입온도 센서 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
			else		res	= System.Windows.MessageBox.Show("흡입온도센서를 사용하시겠습니까?", "흡입온도 센서 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

			if(res == System.Windows.MessageBoxResult.No)	return;

			bUse	= !bUse;

			int nValue	= nRecv & 0xFB;
			if( bUse )	nValue	|= 0x04;

			string str	= string.Format("흡입온도센서 사용유무 변경 : {0}", bUse ? "사용함" : Res2Str("unused"));
			if( SetValueForController(257, nValue, str) )
			{
				System.Windows.MessageBox.Show(Res2Str("applied"),
					Res2Str("ok"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
			}
			else
			{
				System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			}
		}

		/// <summary>
		/// Screw unit 1 current sensor: bit 0x08, mask 0xF7; these upper bits line up with the
		/// 0x08–0x40 positions UpdateUI reads from frame byte 118.
		/// </summary>
		private void btnSetupSensorUseSC1Current_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller == null)
			{
				System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"),
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}
			if (controller.IsRunning)
			{
				System.Windows.MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.",
					  Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			
				return;
			}

			int	nRecv	= controller.recent_data[57];
			bool bUse	= (nRecv & 0x08) > 0;

			System.Windows.MessageBoxResult res;
			if(bUse)	res	= System.Windows.MessageBox.Show("스크류1호기 전류센서를 사용안함으로 변경하시겠습니까?", "스크류1호기 전류센서 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
			else		res	= System.Windows.MessageBox.Show("스크류1호기 전류센서를 사용하시겠습니까?", "스크류1호기 전류센서 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

			if(res == System.Windows.MessageBoxResult.No)	return;

			bUse	= !bUse;

			int nValue	= nRecv & 0xF7;
			if( bUse )	nValue	|= 0x08;

			string str	= string.Format("스크류1호기 전류센서 사용유무 변경 : {0}", bUse ? "사용함" : Res2Str("unused"));
			if( SetValueForController(257, nValue, str) )
			{
				System.Windows.MessageBox.Show(Res2Str("applied"),
					Res2Str("ok"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
			}
			else
			{
				System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			}
		}

		/// <summary>
		/// Screw unit 2 current sensor: bit 0x10, mask 0xEF.
		/// </summary>
		private void btnSetupSensorUseSC2Current_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller == null)
			{
				System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"),
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}
			if (controller.IsRunning)
			{
				System.Windows.MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.",
					  Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			
				return;
			}

			int	nRecv	= controller.recent_data[57];
			bool bUse	= (nRecv & 0x10) > 0;

			System.Windows.MessageBoxResult res;
			if(bUse)	res	= System.Windows.MessageBox.Show("스크류2호기 전류센서를 사용안함으로 변경하시겠습니까?", "스크류2호기 전류센서 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
			else		res	= System.Windows.MessageBox.Show("스크류2호기 전류센서를 사용하시겠습니까?", "스크류2호기 전류센서 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

			if(res == System.Windows.MessageBoxResult.No)	return;

			bUse	= !bUse;

			int nValue	= nRecv & 0xEF;
			if( bUse )	nValue	|= 0x10;

			string str	= string.Format("스크류2호기 전류센서 사용유무 변경 : {0}", bUse ? "사용함" : Res2Str("unused"));
			if( SetValueForController(257, nValue, str) )
			{
				System.Windows.MessageBox.Show(Res2Str("applied"),
					Res2Str("ok"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
			}
			else
			{
				System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			}
		}

		/// <summary>
		/// Screw unit 3 current sensor: bit 0x20, mask 0xDF.
		/// </summary>
		private void btnSetupSensorUseSC3Current_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller == null)
			{
				System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"),
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}
			if (controller.IsRunning)
			{
				System.Windows.MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.",
					  Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			
				return;
			}

			int	nRecv	= controller.recent_data[57];
			bool bUse	= (nRecv & 0x20) > 0;

			System.Windows.MessageBoxResult res;
			if(bUse)	res	= System.Windows.MessageBox.Show("스크류3호기 전류센서를 사용안함으로 변경하시겠습니까?", "스크류3호기 전류센서 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
			else		res	= System.Windows.MessageBox.Show("스크류3호기 전류센서를 사용하시겠습니까?", "스크류3호기 전류센서 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

			if(res == System.Windows.MessageBoxResult.No)	return;

			bUse	= !bUse;

			int nValue	= nRecv & 0xDF;
			if( bUse )	nValue	|= 0x20;

			string str	= string.Format("스크류3호기 전류센서 사용유무 변경 : {0}", bUse ? "사용함" : Res2Str("unused"));
			if( SetValueForController(257, nValue, str) )
			{
				System.Windows.MessageBox.Show(Res2Str("applied"),
					Res2Str("ok"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
			}
			else
			{
				System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			}
		}

		/// <summary>
		/// Screw unit 4 current sensor: bit 0x40, mask 0xBF; bit 0x80 is never changed by these
		/// handlers and is copied from the cached byte.
		/// </summary>
		private void btnSetupSensorUseSC4Current_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller == null)
			{
				System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"),
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}
			if (controller.IsRunning)
			{
				System.Windows.MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.",
					  Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			
				return;
			}

			int	nRecv	= controller.recent_data[57];
			bool bUse	= (nRecv & 0x40) > 0;

			System.Windows.MessageBoxResult res;
			if(bUse)	res	= System.Windows.MessageBox.Show("스크류4호기 전류센서를 사용안함으로 변경하시겠습니까?", "스크류4호기 전류센서 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
			else		res	= System.Windows.MessageBox.Show("스크류4호기 전류센서를 사용하시겠습니까?", "스크류4호기 전류센서 사용", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

			if(res == System.Windows.MessageBoxResult.No)	return;

			bUse	= !bUse;

			int nValue	= nRecv & 0xBF;
			if( bUse )	nValue	|= 0x40;

			string str	= string.Format("스크류4호기 전류센서 사용유무 변경 : {0}", bUse ? "사용함" : Res2Str("unused"));
			if( SetValueForController(257, nValue, str) )
			{
				System.Windows.MessageBox.Show(Res2Str("applied"),
					Res2Str("ok"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
			}
			else
			{
				System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			}
		}

		/// <summary>
		/// Calibration edits go through ParameterSetupControllerValue with signed ranges; the
		/// pressure and temperature offsets use 10 with one-decimal ranges and targets 258–260.
		/// </summary>
		private void btnSetupLowPressureCal_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue("저압보정", 
				txtSetupLowPressureCal.Text, "bar", 258, 10, "범위:-20.0~20.0bar", -20, 20);
		}

		private void btnSetupHighPressureCal_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue("고압보정", 
				txtSetupHighPressureCal.Text, "bar", 259, 10, "범위:-20.0~20.0bar", -20, 20);
		}

		private void btnSetupSuctionTemperCal_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue("흡입온도보정", 
				txtSetupSuctionTemperCal.Text, "℃", 260, 10, "범위:-20.0~20.0℃", -20, 20);
		}

		/// <summary>
		/// Screw current offsets use 1 and the range -200 to 200A, one target per unit from 261 to
		/// 264.
		/// </summary>
		private void btnSetupTemperCalSC1Current_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue("스크류1호기 전류보정", 
				txtSetupTemperCalSC1Current.Text, "A", 261, 1, "범위:-200~200A", -200, 200);
		}

		private void btnSetupTemperCalSC2Current_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue("스크류2호기 전류보정", 
				txtSetupTemperCalSC2Current.Text, "A", 262, 1, "범위:-200~200A", -200, 200);
		}

		private void btnSetupTemperCalSC3Current_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue("스크류3호기 전류보정", 
				txtSetupTemperCalSC3Current.Text, "A", 263, 1, "범위:-200~200A", -200, 200);
		}

		private void btnSetupTemperCalSC4Current_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue("스크류4호기 전류보정", 
				txtSetupTemperCalSC4Current.Text, "A", 264, 1, "범위:-200~200A", -200, 200);
		}

		/// <summary>
		/// Input-sensing times all use range 1–250 seconds with 0 as the unused value; each handler
		/// reads its own recent_data index and sends to that index plus 200, here index 68 and
		/// target 268.
		/// </summary>
		private void btnSetupInputSensingCoolantPump_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("냉각수펌프 입력감지시간", 
				txtSetupInputSensingCoolantPump.Text, Res2Str("sec"),
				268, 1, "범위:1~250초", 1, 250,
				true, 0, Res2Str("unused"), (controller.recent_data[68] == 0));
		}

		/// <summary>
		/// Brine pump sensing time: index 69, target 269.
		/// </summary>
		private void btnSetupInputSensingBrinePump_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("브라인펌프 입력감지시간", 
				txtSetupInputSensingBrinePump.Text, Res2Str("sec"),
				269, 1, "범위:1~250초", 1, 250,
				true, 0, Res2Str("unused"), (controller.recent_data[69] == 0));
		}

		/// <summary>
		/// Units 1–3 run-state times use indices 70–72 and targets 270–272.
		/// </summary>
		private void btnSetupInputSensingSC1RunState_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("스크류1 운전상태 감지시간", 
				txtSetupInputSensingSC1RunState.Text, Res2Str("sec"),
				270, 1, "범위:1~250초", 1, 250,
				true, 0, Res2Str("unused"), (controller.recent_data[70] == 0));
		}

		private void btnSetupInputSensingSC2RunState_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("스크류2 운전상태 감지시간", 
				txtSetupInputSensingSC2RunState.Text, Res2Str("sec"),
				271, 1, "범위:1~250초", 1, 250,
				true, 0, Res2Str("unused"), (controller.recent_data[71] == 0));
		}

		private void btnSetupInputSensingSC3RunState_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("스크류3 운전상태 감지시간", 
				txtSetupInputSensingSC3RunState.Text, Res2Str("sec"),
				272, 1, "범위:1~250초", 1, 250,
				true, 0, Res2Str("unused"), (controller.recent_data[72] == 0));
		}

		/// <summary>
		/// Unit 4 run state uses index 77 and target 277, outside the 70–72 run of units 1–3, as
		/// its frame offset 158 in UpdateUI also sits apart.
		/// </summary>
		private void btnSetupInputSensingSC4RunState_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("스크류4 운전상태 감지시간", 
				txtSetupInputSensingSC4RunState.Text, Res2Str("sec"),
				277, 1, "범위:1~250초", 1, 250,
				true, 0, Res2Str("unused"), (controller.recent_data[77] == 0));
		}

		/// <summary>
		/// Warning-input times for units 1–3 use indices 73–75 and targets 273–275.
		/// </summary>
		private void btnSetupInputSensingSC1WarningIn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("스크류1 경보입력 감지시간", 
				txtSetupInputSensingSC1WarningIn.Text, Res2Str("sec"),
				273, 1, "범위:1~250초", 1, 250,
				true, 0, Res2Str("unused"), (controller.recent_data[73] == 0));
		}

		private void btnSetupInputSensingSC2WarningIn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("스크류2 경보입력 감지시간", 
				txtSetupInputSensingSC2WarningIn.Text, Res2Str("sec"),
				274, 1, "범위:1~250초", 1, 250,
				true, 0, Res2Str("unused"), (controller.recent_data[74] == 0));
		}

		private void btnSetupInputSensingSC3WarningIn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("스크류3 경보입력 감지시간", 
				txtSetupInputSensingSC3WarningIn.Text, Res2Str("sec"),
				275, 1, "범위:1~250초", 1, 250,
				true, 0, Res2Str("unused"), (controller.recent_data[75] == 0));
		}

		/// <summary>
		/// Unit 4 warning input uses index 78 and target 278.
		/// </summary>
		private void btnSetupInputSensingSC4WarningIn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("스크류4 경보입력 감지시간", 
				txtSetupInputSensingSC4WarningIn.Text, Res2Str("sec"),
				278, 1, "범위:1~250초", 1, 250,
				true, 0, Res2Str("unused"), (controller.recent_data[78] == 0));
		}

		/// <summary>
		/// Water-flow warning time uses index 76 and target 276.
		/// </summary>
		private void btnSetupInputSensingWaterFlow_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("물흐름 경보입력 감지시간", 
				txtSetupInputSensingWaterFlow.Text, Res2Str("sec"),
				276, 1, "범위:1~250초", 1, 250,
				true, 0, Res2Str("unused"), (controller.recent_data[76] == 0));
		}

		/// <summary>
		/// Remote input time uses index 79 and target 279.
		/// </summary>
		private void btnSetupInputSensingRemoteIn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("리모트 입력감지시간", 
				txtSetupInputSensingRemoteIn.Text, Res2Str("sec"),
				279, 1, "범위:1~250초", 1, 250,
				true, 0, Res2Str("unused"), (controller.recent_data[79] == 0));
		}

		/// <summary>
		/// Return-mode toggles flip one bit of recent_data[90] and write the whole byte to target
		/// 290; a set bit means auto, matching how UpdateUI reads frame byte 184. Here bit 0x01
		/// with mask 0xFE.
		/// </summary>
		private void btnSetupReturnUrgentCoolingWaterPump_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller == null)
			{
				System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"),
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}
			if (controller.IsRunning)
			{
				System.Windows.MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.",
					  Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			
				return;
			}

			int	nRecv	= controller.recent_data[90];
			bool bUse	= (nRecv & 0x01) > 0;

			System.Windows.MessageBoxResult res;
			if(bUse)	res	= System.Windows.MessageBox.Show("냉각수 펌프점검 경보복귀 방식을 수동으로 변경하시겠습니까?", "냉각수 펌프점검 경보복귀 방식", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
			else		res	= System.Windows.MessageBox.Show("냉각수 펌프점검 경보복귀 방식을 자동으로 변경하시겠습니까?", "냉각수 펌프점검 경보복귀 방식", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

			if(res == System.Windows.MessageBoxResult.No)	return;

			bUse	= !bUse;

			int nValue	= nRecv & 0xFE;
			if( bUse )	nValue	|= 0x01;

			string str	= string.Format("냉각수 펌프점검 경보복귀방식 변경 : {0}", bUse ? Res2Str("auto") : Res2Str("manual"));
			if( SetValueForController(290, nValue, str) )
			{
				System.Windows.MessageBox.Show(Res2Str("applied"),
					Res2Str("ok"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
			}
			else
			{
				System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			}
		}

		/// <summary>
		/// Bit 0x02 with mask 0xFD on the same byte and target.
		/// </summary>
		private void btnSetupReturnUrgentBrinePump_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller == null)
			{
				System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"),
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}
			if (controller.IsRunning)
			{
				System.Windows.MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.",
					  Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			
				return;
			}

			int	nRecv	= controller.recent_data[90];
			bool bUse	= (nRecv & 0x02) > 0;

			System.Windows.MessageBoxResult res;
			if(bUse)	res	= System.Windows.MessageBox.Show("브라인 펌프점검 경보복귀 방식을 수동으로 변경하시겠습니까?", "브라인 펌프점검 경보복귀 방식", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
			else		res	= System.Windows.MessageBox.Show("브라인 펌프점검 경보복귀 방식을 자동으로 변경하시겠습니까?", "브라인 펌프점검 경보복귀 방식", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

			if(res == System.Windows.MessageBoxResult.No)	return;

			bUse	= !bUse;

			int nValue	= nRecv & 0xFD;
			if( bUse )	nValue	|= 0x02;

			string str	= string.Format("브라인 펌프점검 경보복귀방식 변경 : {0}", bUse ? Res2Str("auto") : Res2Str("manual"));
			if( SetValueForController(290, nValue, str) )
			{
				System.Windows.MessageBox.Show(Res2Str("applied"),
					Res2Str("ok"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
			}
			else
			{
				System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			}
		}

		/// <summary>
		/// Bit 0x04 with mask 0xFB on the same byte and target.
		/// </summary>
		private void btnSetupReturnUrgentBrineTank_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (controller == null)
			{
				System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"),
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}
			if (controller.IsRunning)
			{
				System.Windows.MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.",
					  Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			
				return;
			}

			int	nRecv	= controller.recent_data[90];
			bool bUse	= (nRecv & 0x04) > 0;

			System.Windows.MessageBoxResult res;
			if(bUse)	res	= System.Windows.MessageBox.Show("브라인 탱크센서점검 경보복귀 방식을 수동으로 변경하시겠습니까?", "브라인 탱크센서점검 경보복귀 방식", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
			else		res	= System.Windows.MessageBox.Show("브라인 탱크센서점검 경보복귀 방식을 자동으로 변경하시겠습니까?", "브라인 탱크센서점검 경보복귀 방식", 
					System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

			if(res == System.Windows.MessageBoxResult.No)	return;

			bUse	= !bUse;

			int nValue	= nRecv & 0xFB;
			if( bUse )	nValue	|= 0x04;

			string str	= string.Format("브라인 탱크센서점검 경보복귀방식 변경 : {0}", bUse ? Res2Str("auto") : Res2Str("manual"));
			if( SetValueForController(290, nValue, str) )
			{
				System.Windows.MessageBox.Show(Res2Str("applied"),
					Res2Str("ok"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
			}
			else
			{
				System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
			}
		}

		/// <summary>
		/// Record output corrections are whole percents: 1, range -20 to 20, targets 291–293.
		/// </summary>
		private void btnSetupRecordSuctionTemperCal_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue("흡입온도 레코드 AO보정", 
				txtSetupRecordSuctionTemperCal.Text, "%", 291, 1, "범위:-20~20%", -20, 20);
		}

		private void btnSetupRecordLowPressureCal_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue("저압 레코드 AO보정", 
				txtSetupRecordLowPressureCal.Text, "%", 292, 1, "범위:-20~20%", -20, 20);
		}

		private void btnSetupRecordHighPressureCal_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue("고압 레코드 AO보정", 
				txtSetupRecordHighPressureCal.Text, "%", 293, 1, "범위:-20~20%", -20, 20);
		}

		/// <summary>
		/// Pressure record limits use 10 and -1.0 to 35.0bar; the lower limit is target 300 and the
		/// upper 308.
		/// </summary>
		private void btnSetupRecordPressureLower_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue("압력레코드 AO하한", 
				txtSetupRecordPressureLowerLimit.Text, "bar", 300, 10, "범위:-1.0~35.0bar", -1, 35);
		}

		private void btnSetupRecordPressureUpper_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue("압력레코드 AO상한", 
				txtSetupRecordPressureUpperLimit.Text, "bar", 308, 10, "범위:-1.0~35.0bar", -1, 35);
		}

		/// <summary>
		/// Temperature record limits use 10 and -50 to 150℃; lower is target 299, upper 307.
		/// </summary>
		private void btnSetupTemperRecordAOLower_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue("온도레코드 하한", 
				txtSetupTemperRecordAOLower.Text, "℃", 299, 10, "범위:-50.0~150.0℃", -50, 150);
		}

		private void btnSetupTemperRecordAOUpper_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue("온도레코드 상한", 
				txtSetupTemperRecordAOUpper.Text, "℃", 307, 10, "범위:-50.0~150.0℃", -50, 150);
		}

		/// <summary>
		/// Three list items, 0 to 2, with cached recent_data[114] as the current value and target
		/// 314, the same index and target that btnSetupUnstableLowPressure_Click uses.
		/// </summary>
		private void btnSetupOSControlTemper_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ListValueItems items			= new ListValueItems();
			items.Add(0, "브라인출구");
			items.Add(1, "브라인입구");
			items.Add(2, "브라인탱크");

			SetupControllerListValue(Res2Str("control_temper"), controller.recent_data[114], 314, true, items);
		}

		/// <summary>
		/// Fills the schedule dialog from cached values and, if the user confirms, builds and sends
		/// one 23-byte write. Temperatures are read as tenths (raw 55 becomes 5.5), hours and
		/// minutes as raw numbers, and any non-zero recent_data[129] turns the schedule on.
		/// </summary>
		private void btnSetupScheduleTemper_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			LowPressureScheduleWnd	view	= new LowPressureScheduleWnd();
			// Zero in recent_data[32] shows the unused text; any other value is shown as the
			// number with a step suffix.
			if(controller.recent_data[32] == 0) view.ScheduleStep	= Res2Str("unused");
			else view.ScheduleStep	= string.Format("{0}스텝", controller.recent_data[32]);
			view.Step1Temper		= controller.recent_data[123]*0.1;
			view.Step2Temper		= controller.recent_data[124]*0.1;
			view.Step1Hour			= controller.recent_data[125];
			view.Step1Min			= controller.recent_data[126];
			view.Step2Hour			= controller.recent_data[127];
			view.Step2Min			= controller.recent_data[128];
			view.UseSchedule		= (controller.recent_data[129]>0) ? true : false;

			// Only a true dialog result sends anything; cancelling leaves the controller
			// untouched.
			if( view.ShowDialog().Value )
			{
				byte[]	packet	= new byte[23];
				byte[]	temp	= null;

				// Bytes 0–6 are a fixed header starting with the controller ID; packet[5]=7 and
				// packet[6]=14 agree with the seven two-byte values that follow at offsets 7–20 (7
				// × 2 = 14 bytes).
				packet[0]	= controller.ID;
				packet[1]	= 0x10;
				packet[2]	= 0x01;
				packet[3]	= 0x43;
				packet[4]	= 0;
				packet[5]	= 7;
				packet[6]	= 14;

				int	nPos	= 7;
				// Temperatures go out in tenths: 5.5 becomes 55.0 after ×10 and rounding to one
				// decimal, and the converter's two bytes are stored temp[1] first, then temp[0].
				temp	= Util.DoubleToArrayConverter.DoubleTo2BytesArray((double)System.Math.Round(view.Step1Temper*10.0, 1));
				packet[nPos]	= temp[1];		packet[nPos+1]	= temp[0];	nPos	+= 2;
				temp	= Util.DoubleToArrayConverter.DoubleTo2BytesArray((double)System.Math.Round(view.Step2Temper*10.0, 1));
				packet[nPos]	= temp[1];		packet[nPos+1]	= temp[0];	nPos	+= 2;

				// Hours, minutes and the on/off flag each take a two-byte slot with a zero first
				// byte; the cast to byte keeps only the low 8 bits of each value.
				packet[nPos]	= 0;	packet[nPos+1]	= (byte)view.Step1Hour;		nPos	+= 2;
				packet[nPos]	= 0;	packet[nPos+1]	= (byte)view.Step1Min;		nPos	+= 2;

				packet[nPos]	= 0;	packet[nPos+1]	= (byte)view.Step2Hour;		nPos	+= 2;
				packet[nPos]	= 0;	packet[nPos+1]	= (byte)view.Step2Min;		nPos	+= 2;

				packet[nPos]	= 0;	packet[nPos+1]	= (byte)(view.UseSchedule ? 1 : 0);

				// The CRC covers bytes 0–20 and fills the last two bytes, temp[1] first; on a
				// little-endian host that puts the CRC's high byte at 21 and its low byte at 22.
				UInt16	nCRC	= Util.CRC.GetCRC16(packet, 21);
				temp	= BitConverter.GetBytes(nCRC);
				packet[21]	= temp[1];
				packet[22]	= temp[0];

				// Passes the finished packet, its length 23, 323 and a message text to the
				// base-class sender.
				SetCommandForController(packet, packet.Length, 323, "저압 스케줄을 변경하였습니다.");
			}
		}

		/// <summary>
		/// Resets one accumulated-hours counter by writing 0 to target 280 after an IsRunning
		/// refusal and a Yes/No prompt. Only failure is reported with a box; the text passed in is
		/// the completion wording. IsRunning is read without a null test, so controller must be
		/// set.
		/// </summary>
		private void btnInitCoolantPumpAccumTime_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if(controller.IsRunning)
			{
				System.Windows.MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.",
					  Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}

			System.Windows.MessageBoxResult res = System.Windows.MessageBox.Show("냉각수펌프 적산시간을 초기화하시겠습니까?",
				  "적산시간 초기화",   System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
			if(res == System.Windows.MessageBoxResult.Yes)
				if(!SetValueForController(280, 0, "냉각수펌프 적산시간을 초기화했습니다."))
					System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
		}

		/// <summary>
		/// Brine pump counter, target 281, same steps.
		/// </summary>
		private void btnInitBrinePumpAccumTime_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if(controller.IsRunning)
			{
				System.Windows.MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.",
					  Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}

			System.Windows.MessageBoxResult res = System.Windows.MessageBox.Show("브라인펌프 적산시간을 초기화하시겠습니까?",
				  "적산시간 초기화",   System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
			if(res == System.Windows.MessageBoxResult.Yes)
				if(!SetValueForController(281, 0, "브라인펌프 적산시간을 초기화했습니다."))
					System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
		}

		/// <summary>
		/// Screw unit 1 counter, target 282.
		/// </summary>
		private void btnInitSC1AccumTime_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if(controller.IsRunning)
			{
				System.Windows.MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.",
					  Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}

			System.Windows.MessageBoxResult res = System.Windows.MessageBox.Show("1호기 운전 적산시간을 초기화하시겠습니까?",
				  "적산시간 초기화",   System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
			if(res == System.Windows.MessageBoxResult.Yes)
				if(!SetValueForController(282, 0, "1호기 운전 적산시간을 초기화했습니다."))
					System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
		}

		/// <summary>
		/// Screw unit 2 counter, target 283.
		/// </summary>
		private void btnInitSC2AccumTime_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if(controller.IsRunning)
			{
				System.Windows.MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.",
					  Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}

			System.Windows.MessageBoxResult res = System.Windows.MessageBox.Show("2호기 운전 적산시간을 초기화하시겠습니까?",
				  "적산시간 초기화",   System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
			if(res == System.Windows.MessageBoxResult.Yes)
				if(!SetValueForController(283, 0, "2호기 운전 적산시간을 초기화했습니다."))
					System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
		}

		/// <summary>
		/// Screw unit 3 counter, target 284.
		/// </summary>
		private void btnInitSC3AccumTime_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if(controller.IsRunning)
			{
				System.Windows.MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.",
					  Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}

			System.Windows.MessageBoxResult res = System.Windows.MessageBox.Show("3호기 운전 적산시간을 초기화하시겠습니까?",
				  "적산시간 초기화",   System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
			if(res == System.Windows.MessageBoxResult.Yes)
				if(!SetValueForController(284, 0, "3호기 운전 적산시간을 초기화했습니다."))
					System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
		}

		/// <summary>
		/// Screw unit 4 counter, target 285.
		/// </summary>
		private void btnInitSC4AccumTime_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if(controller.IsRunning)
			{
				System.Windows.MessageBox.Show("운전중에 설정값을 변경할 수 없습니다.",
					  Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
				return;
			}

			System.Windows.MessageBoxResult res = System.Windows.MessageBox.Show("4호기 운전 적산시간을 초기화하시겠습니까?",
				  "적산시간 초기화",   System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
			if(res == System.Windows.MessageBoxResult.Yes)
				if(!SetValueForController(285, 0, "4호기 운전 적산시간을 초기화했습니다."))
					System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
					Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
		}

		/// <summary>
		/// Alarm inputs offer -11 as the matched unused value, the same sentinel UpdateUI checks
		/// for bytes 245–246; range -10 to 350 with 10, target 321 and cached index 121.
		/// </summary>
		private void btnSetupLowPressureWarningIn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm"), 
				txtSetupLowPressureWarningIn.Text, "bar",
				321, 10, "범위:-10~350bar", -10, 350,
				true, -11, Res2Str("unused"), (controller.recent_data[121] == -11));
		}

		/// <summary>
		/// High-pressure alarm input: target 322 and index 122, with the same -11 sentinel.
		/// </summary>
		private void btnSetupHighPressureWarningIn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("hp_alarm"), 
				txtSetupHighPressureWarningIn.Text, "bar",
				322, 10, "범위:-10~350bar", -10, 350,
				true, -11, Res2Str("unused"), (controller.recent_data[122] == -11));
		}

		private void btnSetupUnstableLowPressure_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Builds the range text from localized pieces: the range word, 1~20 and the count
			// unit.
			string	str	= string.Format("{0}:1~20{1}", Res2Str("range"), Res2Str("count"));
			// Counts from 1 to 20 with 1 and 0 as the unused value; target 314 with index 114.
			SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable"), 
				txtSetupUnstableLowPressure.Text, Res2Str("count"),
				314, 1, str, 1, 20,
				true, 0, Res2Str("unused"), (controller.recent_data[114] == 0));
		}

		/// <summary>
		/// Current input limits are whole amperes from 0 to 500; lower is target 330, upper 331.
		/// </summary>
		private void btnSetupCurrentInputLowerLimit_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue("전류입력하한", 
				txtSetupCurrentInputLowerLimit.Text, "A", 330, 1, "범위:0~500A", 0, 500);
		}

		private void btnSetupCurrentInputUpperLimit_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			ParameterSetupControllerValue("전류입력상한", 
				txtSetupCurrentInputUpperLimit.Text, "A", 331, 1, "범위:0~500A", 0, 500);
		}

		/// <summary>
		/// Blanks the panel: the power image and each listed LED are reset with value 0 and mask 0,
		/// and each listed text is set to empty. The plot series, the blink timer, txtRemoteStop
		/// and the live row heights are left as they are.
		/// </summary>
		public override void InitializeUI()
		{
			SetImagePowerButton(this.imgPower, 0, 0);

			UpdateTextBlock(this.txtLowPressure,				"");
			UpdateTextBlock(this.txtHighPressure,				"");
			UpdateTextBlock(this.txtSuctionTemper,				"");
			SetLEDForSystem(0, 0, imgOutputCoolantPump);
			SetLEDForSystem(0, 0, imgOutputBrinePump);
			SetLEDForSystem(0, 0, imgOutputSC1Run);
			SetLEDForSystem(0, 0, imgOutputSC2Run);
			SetLEDForSystem(0, 0, imgOutputSC3Run);
			SetLEDForSystem(0, 0, imgOutputSC4Run);
			// The warning LEDs are cleared here with SetLEDForSystem, while UpdateUI sets them
			// through SetLEDForWarning.
			SetLEDForSystem(0, 0, imgWarnLowPressureSensor);
			SetLEDForSystem(0, 0, imgWarnHighPressureSensor);
			SetLEDForSystem(0, 0, imgWarnSuctionTemperSensor);
			SetLEDForSystem(0, 0, imgWarnScrew1CurrentSensor);
			SetLEDForSystem(0, 0, imgWarnScrew2CurrentSensor);
			SetLEDForSystem(0, 0, imgWarnScrew3CurrentSensor);
			SetLEDForSystem(0, 0, imgWarnScrew4CurrentSensor);

			SetLEDForSystem(0, 0, imgWarnCoolingWaterPump);
			SetLEDForSystem(0, 0, imgWarnBrinePump);
			SetLEDForSystem(0, 0, imgWarnWaterFlow);
			SetLEDForSystem(0, 0, imgWarnScrew1RunStatus);
			SetLEDForSystem(0, 0, imgWarnScrew2RunStatus);
			SetLEDForSystem(0, 0, imgWarnScrew3RunStatus);
			SetLEDForSystem(0, 0, imgWarnScrew4RunStatus);
			SetLEDForSystem(0, 0, imgWarnScrew1Input);
			SetLEDForSystem(0, 0, imgWarnScrew2Input);
			SetLEDForSystem(0, 0, imgWarnScrew3Input);
			SetLEDForSystem(0, 0, imgWarnScrew4Input);

			// Empty strings replace the hour counts until the next UpdateUI writes them again.
			UpdateTextBlock(this.txtCoolantPumpAccumTime,	"");		// 냉각수펌프 적산시간(0시간)
			UpdateTextBlock(this.txtBrinePumpAccumTime,		"");		// 브라인펌프 적산시간(0시간)
			UpdateTextBlock(this.txtSC1AccumTime,			"");		// 스크류 1호기 운전 적산시간(0시간)
			UpdateTextBlock(this.txtSC2AccumTime,			"");		// 스크류 2호기 운전 적산시간(0시간)
			UpdateTextBlock(this.txtSC3AccumTime,			"");		// 스크류 3호기 운전 적산시간(0시간)
			UpdateTextBlock(this.txtSC4AccumTime,			"");		// 스크류 4호기 운전 적산시간(0시간)

			#region 설정값 표시
			// Setting texts stay blank until a frame is decoded; the edit handlers read
			// recent_data, not these texts, for their cached current values except where a text is
			// passed in.
			UpdateTextBlock(this.txtSetupLowPressure,   "");						// 저압설정 

			UpdateTextBlock(this.txtSetupLowPressureDeviation,	"");				// 저압편차
			UpdateTextBlock( this.txtSetupPowerCutReturn,				"");			// 전원정전 시 가동복귀(60초)
			UpdateTextBlock( this.txtSetupStopDelay,				"");			// 정지지연(60초)
			UpdateTextBlock( this.txtSetupStepDelay,				"");			// 스텝지연(5초)

			UpdateTextBlock(this.txtSetupOSStepSwitchingType, "");	// integral_shift
			UpdateTextBlock(this.txtSetupUseControlUnit1, "");
			UpdateTextBlock(this.txtSetupUseControlUnit2, "");
			UpdateTextBlock(this.txtSetupUseControlUnit3, "");
			UpdateTextBlock(this.txtSetupUseControlUnit4, "");

			UpdateTextBlock(this.txtSetupLowPressureSensor, "");
			UpdateTextBlock(this.txtSetupHigPressureSensor,  "");
			UpdateTextBlock(this.txtSetupSuctionTemperSensor, "");

			UpdateTextBlock(this.txtSetupSensorUseSC1Current, "");
			UpdateTextBlock(this.txtSetupSensorUseSC2Current,  "");
			UpdateTextBlock(this.txtSetupSensorUseSC3Current,  "");
			UpdateTextBlock(this.txtSetupSensorUseSC4Current,  "");

			UpdateTextBlock(this.txtSetupLowPressureCal, "");						// 저압보정
			UpdateTextBlock(this.txtSetupHighPressureCal, "");						// 고압보정
			UpdateTextBlock(this.txtSetupSuctionTemperCal, "");						// 흡입온도보정
			UpdateTextBlock(this.txtSetupTemperCalSC1Current,  "");					// 스크류1호기 전류보정 
			UpdateTextBlock(this.txtSetupTemperCalSC2Current, "");					// 스크류2호기 전류보정 
			UpdateTextBlock(this.txtSetupTemperCalSC3Current,  "");					// 스크류3호기 전류보정 
			UpdateTextBlock(this.txtSetupTemperCalSC4Current,  "");					// 스크류4호기 전류보정 

			UpdateTextBlock(this.txtSetupInputSensingCoolantPump,  "");			// 냉각수 펌프(10초)
			UpdateTextBlock(this.txtSetupInputSensingBrinePump,	 "");			// 브라인 펌프(10초)
			UpdateTextBlock(this.txtSetupInputSensingSC1RunState,	 "");			// 스크류 1호기 운전상태(250초)
			UpdateTextBlock(this.txtSetupInputSensingSC2RunState, "");			// 스크류 2호기 운전상태(250초)
			UpdateTextBlock(this.txtSetupInputSensingSC3RunState, "");			// 스크류 3호기 운전상태(250초)
			UpdateTextBlock(this.txtSetupInputSensingSC1WarningIn, "");			// 스크류 1호기 경보입력(5초)
			UpdateTextBlock(this.txtSetupInputSensingSC2WarningIn, "");			// 스크류 2호기 경보입력(5초)
			UpdateTextBlock(this.txtSetupInputSensingSC3WarningIn, "");			// 스크류 3호기 경보입력(5초)
			UpdateTextBlock(this.txtSetupInputSensingWaterFlow, "");			// 물흐름 경보입력(60초)
			UpdateTextBlock(this.txtSetupInputSensingRemoteIn, "");			// 리모트 입력(1초)

			UpdateTextBlock(this.txtSetupReturnUrgentCoolingWaterPump, "");
			UpdateTextBlock(this.txtSetupReturnUrgentBrinePump, "");
			UpdateTextBlock(this.txtSetupReturnUrgentBrineTank, "");

			UpdateTextBlock(this.txtSetupRecordSuctionTemperCal, "");			// 흡입온도 레코드 AO보정
			UpdateTextBlock(this.txtSetupRecordLowPressureCal, "");				// 저압 레코드 AO보정
			UpdateTextBlock(this.txtSetupRecordHighPressureCal, "");			// 고압 레코드 AO보정

			UpdateTextBlock(this.txtSetupRecordPressureLowerLimit, "");			// 압력레코드 AO하한
			UpdateTextBlock(this.txtSetupRecordPressureUpperLimit, "");			// 압력레코드 AO상한
			UpdateTextBlock(this.txtSetupTemperRecordAOLower, "");				// 온도레코드 하한
			UpdateTextBlock(this.txtSetupTemperRecordAOUpper, "");				// 온도레코드 상한

			UpdateTextBlock(this.txtSetupUnstableLowPressure, "");			// 저압 불안정 감지변수값
			UpdateTextBlock(this.txtSetupLowPressureWarningIn, "");			// 저압 경보입력
			UpdateTextBlock(this.txtSetupHighPressureWarningIn, "");			// 고압 경보입력

			UpdateTextBlock(this.txtSetupCurrentInputLowerLimit, "");			// 전류입력하한
			UpdateTextBlock(this.txtSetupCurrentInputUpperLimit, "");			// 전류입력상한
			#endregion
		}
	}
}
