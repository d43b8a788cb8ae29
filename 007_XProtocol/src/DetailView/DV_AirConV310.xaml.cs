/*
 * Detail view for one air-conditioning controller: it turns each raw register frame into texts,
 * LEDs, border styles and animations, plots room temperature and humidity over time, and sends
 * setting changes back through the base view. UpdateUI is the entry point for data. For each
 * register it maps the address to a byte position with Util.CalAddress.mGetConverterAddressPos,
 * reads a 16-bit word or a single byte, scales and formats it, and passes it to the base view's
 * update helpers. The click handlers take the current raw value from controller.recent_data and
 * open the base class's setup dialogs for the matching register address. State shared between
 * calls is bMode, the two blink timers and the two graph collections; UpdateUI drives all of them,
 * and InitializeUI clears texts, LEDs and styles when power is set.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using Common;

using XProtocol.SetupWindows;


namespace XProtocol.DetailView
{
    public partial class DV_AirConV310 : BaseDetailView
    {
		// 실시간 그래프를 위해 추가된 변수들
		private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
		/// <summary>
		/// Two parallel series filled by UpdateRealtimeGraphCall: col1 holds room temperature and
		/// col2 room humidity, each item pairing a timestamp with a value. Both series receive an
		/// item with the same timestamp on every add, so their points stay in step and pruning
		/// removes the same items from each.
		/// </summary>
		private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        // 스레드 상태값에 대한 Flicker용 타이머
        System.Windows.Threading.DispatcherTimer tFlickerRemoteStop;
        /// <summary>
        /// Both timers tick once a second while UpdateUI sees their stop flag set, and each tick
        /// toggles the matching text's visibility so it blinks. When the flag clears, UpdateUI
        /// switches the timer off and hides the text.
        /// </summary>
        System.Windows.Threading.DispatcherTimer tFlickerHaronStop;

		// 실시간 그래프의 곡선 표시 색상
		private System.Windows.Media.Color[] rt_colors = null;
		// AirCon State에 대한 색상변경을 위한 Style
		private System.Windows.Style AirConOnStyle = null;
		/// <summary>
		/// Looked up from this control's resources in Init and assigned by SetAirConStateCall to
		/// the cooling, heating, humidify and dehumidify borders, so those borders' on and off
		/// looks come from these two styles.
		/// </summary>
		private System.Windows.Style AirConOffStyle = null;

        // Address 보정 변수
        private int nOffset = 0;

        // 가습방식에 대한 변수
        enum MODE { COOLING = 0, HEATING = 1 };
        /// <summary>
        /// Dehumidify method last seen by UpdateUI at register 275: value 1 sets COOLING and 2 sets
        /// HEATING, while 0 or any other value leaves the previous mode in place (COOLING until a
        /// frame says otherwise). btnSetupDehumidStep_Click reads it to decide whether to offer
        /// four or seven step choices.
        /// </summary>
        private MODE bMode = MODE.COOLING;


        #region 생성자
        //--------------------------------------------------------------------------------------
        // 생성자
        //--------------------------------------------------------------------------------------
        public DV_AirConV310(): base()
        {
            // InitializeComponent has to run before Init, because Init reaches realtimePlotter and
            // this.Resources, which are created from the XAML markup.
            InitializeComponent();
            // Builds the same graph, timers and styles as the other constructor, but does not set
            // controller or the controller name text itself.
            Init();
        }

        public DV_AirConV310(Controller ctrl, string controllerName):base()
        {
            InitializeComponent();

            // 상위 Controller
            this.controller = ctrl;

            // Shows the caller's name for the controller in the header; the controller is kept in
            // the base field that imgPower_MouseUp and the setup handlers read recent_data from.
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }
		#endregion
		#region 초기화
		//--------------------------------------------------------------------------------------
		// 초기화
		//--------------------------------------------------------------------------------------
		private void Init()
		{
            #region Power Flicker 초기화
            // One-second timer whose Tick toggles txtRemoteStop. It is created stopped, and only
            // UpdateUI, reading register 276, turns it on.
            tFlickerRemoteStop = new System.Windows.Threading.DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stopping on Unloaded halts the blinking once the view leaves the visual tree.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            // Same one-second blink timer for txtHaronStop, switched by register 277 in UpdateUI.
            tFlickerHaronStop = new System.Windows.Threading.DispatcherTimer();
            tFlickerHaronStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerHaronStop.Tick += new EventHandler(tFlickerHaronStop_Tick);
            Unloaded += (s, e) => tFlickerHaronStop.Stop();
            #endregion

			#region 실시간 그래프 초기화
			// Index 0 colours the temperature curve and index 1 the humidity curve; the order must
			// match the two AddLineGraph calls below.
			rt_colors = new System.Windows.Media.Color[2];
			rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 161, 0);
			rt_colors[1] = System.Windows.Media.Color.FromRgb(75, 250, 6);

			// Start empty; points appear only once UpdateUI has decoded a frame and queued
			// UpdateRealtimeGraphCall.
			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();


			// Each series is wrapped in a data source that maps Date to the date axis and Rate to
			// Y, so adding items to rtgraph_col1 or rtgraph_col2 is all that is needed to extend
			// the lines. The 2 is the line thickness and the last argument the localized legend
			// label.
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));

			// Puts the legend on the right edge of the plot area.
			realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
			#endregion

			// Looked up once here so SetAirConStateCall only swaps references on every frame; the
			// two keys must be defined in this control's XAML resources.
			AirConOnStyle = this.Resources["AirConStateON"] as Style;
			AirConOffStyle = this.Resources["AirConStateOFF"] as Style;
		}

		/// <summary>
		/// 실시간 그래프 데이터 소스 설정
		/// </summary>
		protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
		{
			// The data source is built over the collection passed in, and afterwards only that
			// collection is changed. X comes from dateAxis.ConvertToDouble of each item's Date, so
			// points are placed on the date axis; Y is the item's Rate.
			var r = new EnumerableDataSource<RealtimeGraphItem>(rates);
			r.SetXMapping(x => dateAxis.ConvertToDouble(x.Date));
			r.SetYMapping(y => y.Rate);
			return r;
		}
		#endregion
		#region resizing Current Values Panel
		//--------------------------------------------------------------------------------------
		// Current Values Panel 폭 조절
		//--------------------------------------------------------------------------------------
        private delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Shows or hides the humidifier current row in the current values panel. CheckAccess
        /// decides whether the row can be set directly on this thread or must be queued to its
        /// dispatcher with BeginInvoke, in which case the height changes after this method returns.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            if (HumidCurrentInCurValuesPanel.CheckAccess())
                ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall), bShow);
        }

        private void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            if (bShow)
            {
                // 45 is the row's shown height in device-independent units; a height of 0
                // collapses the row while it stays in the grid.
                HumidCurrentInCurValuesPanel.Height = new GridLength(45.0);
                
            }
            else
            {
                HumidCurrentInCurValuesPanel.Height = new GridLength(0.0);
                
            }
        }
        #endregion

        #region Parameter Setup Control 가시화 설정 함수 타입2
        //--------------------------------------------------------------------------------------
        // Parameter Panel 표시 여부
        //--------------------------------------------------------------------------------------
        private void ShowParameterSetup(byte value, byte compare)
        {
            // Hides bdParameterPanel when any bit of compare is set in value and shows it
            // otherwise. For example value 0x05 with compare 0x04 hides the panel, while the same
            // value with compare 0x02 shows it.
            if ((value & compare) > 0)
            {
                ShowControl(bdParameterPanel, false);
            }
            else
            {
                ShowControl(bdParameterPanel, true);
            }
        }
        #endregion

        #region UI UPDATE
        //--------------------------------------------------------------------------------------
        // 실시간 정보 UPDATE
        //--------------------------------------------------------------------------------------
        public override void UpdateUI(byte[] data)
        {
            // Null or empty frames are ignored and every control keeps its last value; any other
            // frame has to be long enough for every position read below.
            if (data == null) return;
            if (data.Length == 0) return;

            // Two-byte scratch buffer reused by every 16-bit register below:
            // Util.CalAddress.mSet2ByteData fills it from the frame at mPos and BitConverter then
            // decodes it.
            byte[] data128 = new byte[2];
            short temp_short;
            ushort temp_ushort;
            double temp_double;
            string temp_str;

            // Byte position in data of the register being decoded, recomputed from its address for
            // each field.
            int mPos = 0;

			#region Setup Temper
			// Every field adds nOffset, which this class initialises to 0, to a fixed register
			// address before mapping it to a byte position, so changing nOffset shifts the whole
			// register map at once.
			mPos = Util.CalAddress.mGetConverterAddressPos(200 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_short = BitConverter.ToInt16(data128, 0);
			// Signed value in tenths: raw 235 shows 23.5℃ and raw -55 shows -5.5℃, which is why
			// ToInt16 is used rather than ToUInt16.
			temp_double = temp_short * 0.1;
			temp_str = temp_double.ToString() + "℃";
			UpdateTextBlock(txtSetupTemper, temp_str);
			#endregion

			#region Setup Humid
			mPos = Util.CalAddress.mGetConverterAddressPos(201 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			// The humidity set point is read unsigned, still in tenths: raw 505 shows 50.5%.
			temp_ushort = BitConverter.ToUInt16(data128, 0);
			temp_double = temp_ushort * 0.1;
			temp_str = temp_double.ToString() + "%";
			UpdateTextBlock(txtSetupHumid, temp_str);
			#endregion

			#region Setup CoolingDev.
			// One-byte settings read only the byte one past the register's position, the one
			// labelled high. The byte is 0 to 255 in tenths, so 15 shows 1.5℃.
			mPos = Util.CalAddress.mGetConverterAddressPos(202 + nOffset) + 1;		// high
			temp_double = data[mPos] * 0.1;
			temp_str = temp_double.ToString() + "℃";
			UpdateTextBlock(txtSetupCoolingDeviation, temp_str);
			#endregion

			#region Setup heatingDev.
			mPos = Util.CalAddress.mGetConverterAddressPos(203 + nOffset) + 1;		// high
			temp_double = data[mPos] * 0.1;
			temp_str = temp_double.ToString() + "℃";
			UpdateTextBlock(txtSetupHeatingDeviation, temp_str);
			#endregion

			#region Setup humidifyDev.
			// Humidify and dehumidify deviations use the same one-byte tenths encoding, shown in
			// percent.
			mPos = Util.CalAddress.mGetConverterAddressPos(204 + nOffset) + 1;		// high
			temp_double = data[mPos] * 0.1;
			temp_str = temp_double.ToString() + "%";
			UpdateTextBlock(txtSetupHumidifyDeviation, temp_str);
			#endregion

			#region Setup dehumidifyDev
			mPos = Util.CalAddress.mGetConverterAddressPos(205 + nOffset) + 1;		// high
			temp_double = data[mPos] * 0.1;
			temp_str = temp_double.ToString() + "%";
			UpdateTextBlock(txtSetupDehumidifyDeviation, temp_str);
			#endregion

			#region Setup powerOver.
			// For time settings a zero byte means the feature is off and shows the localized
			// unused text; any other byte is a count of seconds, so 30 shows 30 followed by the
			// seconds label. The same rule repeats for registers 207 to 210 and 216 to 223.
			mPos = Util.CalAddress.mGetConverterAddressPos(206 + nOffset) + 1;		// high
			if (data[mPos] == 0) temp_str = Res2Str("unused");
			else temp_str = data[mPos].ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupPowerCutReturn, temp_str);
			#endregion

			#region Setup stopOver.
			mPos = Util.CalAddress.mGetConverterAddressPos(207 + nOffset) + 1;		// high
			if (data[mPos] == 0) temp_str = Res2Str("unused");
			else temp_str = data[mPos].ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupStopDelay, temp_str);
			#endregion

			#region Setup coolingPowerOn
			mPos = Util.CalAddress.mGetConverterAddressPos(208 + nOffset) + 1;		// high
			if (data[mPos] == 0) temp_str = Res2Str("unused");
			else temp_str = data[mPos].ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupCoolingDelay, temp_str);
			#endregion

			#region Setup heatingPowerOn
			mPos = Util.CalAddress.mGetConverterAddressPos(209 + nOffset) + 1;		// high
			if (data[mPos] == 0) temp_str = Res2Str("unused");
			else temp_str = data[mPos].ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupHeatingDelay, temp_str);
			#endregion

			#region Setup pumpDown
			mPos = Util.CalAddress.mGetConverterAddressPos(210 + nOffset) + 1;		// high
			if (data[mPos] == 0) temp_str = Res2Str("unused");
			else temp_str = data[mPos].ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupPumpDown, temp_str);
			#endregion

			#region Setup DeHumid Low Temper
			// Dehumidify low temperature uses the signed tenths encoding of the temperature set
			// point, so it can show values below zero.
			mPos = Util.CalAddress.mGetConverterAddressPos(211 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_short = BitConverter.ToInt16(data128, 0);
			temp_double = temp_short * 0.1;
			temp_str = temp_double.ToString() + "℃";
			UpdateTextBlock(txtSetupDehumidLowTemper, temp_str);
			#endregion


			#region Temper CAL.
			// Calibration offsets 213 to 215 are signed tenths, so a negative correction such as
			// raw -15 shows -1.5 in the field's unit.
			mPos = Util.CalAddress.mGetConverterAddressPos(213+nOffset);		// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_short = BitConverter.ToInt16(data128, 0);
            temp_double = temp_short * 0.1;
			temp_str = temp_double.ToString() + "℃";
			UpdateTextBlock(txtSetupTemperCorrection, temp_str);
			#endregion

			#region Humid CAL.
			mPos = Util.CalAddress.mGetConverterAddressPos(214 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_short = BitConverter.ToInt16(data128, 0);
            temp_double = temp_short * 0.1;
			temp_str = temp_double.ToString() + "%";
			UpdateTextBlock(txtSetupHumidCorrection, temp_str);
			#endregion

			#region Current CAL.
			// Current calibration is in tenths of an ampere: raw 12 shows 1.2A.
			mPos = Util.CalAddress.mGetConverterAddressPos(215 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_short = BitConverter.ToInt16(data128, 0);
            temp_double = temp_short * 0.1;
			temp_str = temp_double.ToString() + "A";
			UpdateTextBlock(txtSetupAmperCorrection, temp_str);
			#endregion

			#region Setup haronStopOver.
			mPos = Util.CalAddress.mGetConverterAddressPos(216 + nOffset)+1;		// high
			if (data[mPos] == 0) temp_str = Res2Str("unused");
			else temp_str = data[mPos].ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupHalonTime, temp_str);
			#endregion

			#region Setup remoteStopOver.
			mPos = Util.CalAddress.mGetConverterAddressPos(217 + nOffset)+1;		// high
			if (data[mPos] == 0) temp_str = Res2Str("unused");
			else temp_str = data[mPos].ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupRemoteTime, temp_str);
			#endregion

			#region Setup fanOver.
			mPos = Util.CalAddress.mGetConverterAddressPos(218 + nOffset)+1;		// high
			if (data[mPos] == 0) temp_str = Res2Str("unused");
			else temp_str = data[mPos].ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupAirblowTime, temp_str);
			#endregion

			#region Setup compOver
			mPos = Util.CalAddress.mGetConverterAddressPos(219 + nOffset)+1;		// high
			if (data[mPos] == 0) temp_str = Res2Str("unused");
			else temp_str = data[mPos].ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupComp1Time, temp_str);
			#endregion

			#region Setup heaterOver
			mPos = Util.CalAddress.mGetConverterAddressPos(220 + nOffset)+1;		// high
			if (data[mPos] == 0) temp_str = Res2Str("unused");
			else temp_str = data[mPos].ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupComp2Time, temp_str);
			#endregion

			#region Setup humidOver
			mPos = Util.CalAddress.mGetConverterAddressPos(221 + nOffset)+1;		// high
			if (data[mPos] == 0) temp_str = Res2Str("unused");
			else temp_str = data[mPos].ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupHeaterTime, temp_str);
			#endregion

			#region Setup WatrOver
			mPos = Util.CalAddress.mGetConverterAddressPos(222 + nOffset)+1;		// high
			if (data[mPos] == 0) temp_str = Res2Str("unused");
			else temp_str = data[mPos].ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupHumidTime, temp_str);
			#endregion

			#region Setup delayLoad
			mPos = Util.CalAddress.mGetConverterAddressPos(223 + nOffset)+1;		// high
			if (data[mPos] == 0) temp_str = Res2Str("unused");
			else temp_str = data[mPos].ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupWaterLeak, temp_str);
			#endregion

			#region Setup power
			// Voltage is a code, not a number: 0, 1 and 2 select 220V, 380V and 440V, the same
			// three entries btnSetupVoltage_Click offers.
			mPos = Util.CalAddress.mGetConverterAddressPos(225 + nOffset)+1;		// high
			if (data[mPos] == 0) temp_str = "220V";
			else if (data[mPos] == 1) temp_str = "380V";
			else if (data[mPos] == 2) temp_str = "440V";
			UpdateTextBlock(txtSetupVoltage, temp_str);

			#endregion

			#region Setup capacity
			// Capacity is shown unscaled in kilograms; btnSetupCapacity_Click limits new values to
			// 2 through 45.
			mPos = Util.CalAddress.mGetConverterAddressPos(226 + nOffset)+1;		// high
			temp_str = data[mPos].ToString() + "Kg";
			UpdateTextBlock(txtSetupCapacity, temp_str);
			#endregion

			#region Setup drainCount
			// Drain pump count is shown as the raw number with the localized count label; its
			// setup range is 7 to 15.
			mPos = Util.CalAddress.mGetConverterAddressPos(227 + nOffset)+1;		// high
			UpdateTextBlock(txtSetupDrainCount, data[mPos].ToString() + Res2Str("count"));
			#endregion

			#region Setup humidifierType
			mPos = Util.CalAddress.mGetConverterAddressPos(228 + nOffset)+1;		// high
			// Only code 1 shows the electrode label; every other code, including 2, shows the heat
			// type label. The setup list offers codes 1 and 2.
			if (data[mPos] == 1)
                temp_str = Res2Str("electrode");
            else
                temp_str = Res2Str("heat_type");
            UpdateTextBlock(txtSetupHumidType, temp_str);
			#endregion

			#region Setup coolingStep
			// Cooling step codes: 0 is unused, 1 and 2 show the number with the step label, 3
			// shows proportional control.
			mPos = Util.CalAddress.mGetConverterAddressPos(229 + nOffset) + 1;		// high
            if (data[mPos] == 0) temp_str = Res2Str("unused");
            else if (data[mPos] > 0 && data[mPos] < 3) temp_str = data[mPos].ToString() + Res2Str("step");
            else if (data[mPos] == 3) temp_str = Res2Str("proportion");
            UpdateTextBlock(txtSetupCoolingStep, temp_str);
			#endregion

			#region Setup controlRoot
			// Register 275 chooses the dehumidify method and decides how register 230 is read: 0
			// shows unused in both texts and leaves bMode alone, 1 selects cooling and 2 heating.
			mPos = Util.CalAddress.mGetConverterAddressPos(275 + nOffset) + 1;		// high
			if (data[mPos] == 0)
			{
				temp_str = Res2Str("unused");
				UpdateTextBlock(txtSetupDehumidType, temp_str);
				UpdateTextBlock(txtSetupDehumidStep, Res2Str("unused"));
			}
			else if (data[mPos] == 1)
			{
                // Object Global Variable bMode 처리
                bMode = MODE.COOLING;
				temp_str = Res2Str("cooling");
				UpdateTextBlock(txtSetupDehumidType, temp_str);

				#region Setup dehumidStep
				// In cooling mode steps 1 and 2 have their own resource texts and code 3 is
				// proportional, matching the four-entry list in btnSetupDehumidStep_Click.
				mPos = Util.CalAddress.mGetConverterAddressPos(230 + nOffset) + 1;		// high
				if (data[mPos] == 0) temp_str = Res2Str("unused");
				else if (data[mPos] == 1) temp_str = Res2Str("step1");
				else if (data[mPos] == 2) temp_str = Res2Str("step2");
				else if (data[mPos] == 3) temp_str = Res2Str("proportion");
				UpdateTextBlock(txtSetupDehumidStep, temp_str);
				#endregion
			}
			else if (data[mPos] == 2)
			{
                // Object Global Variable bMode 처리
				bMode = MODE.HEATING;
				temp_str = Res2Str("heating");
				UpdateTextBlock(txtSetupDehumidType, temp_str);

				#region Setup dehumidStep
				// In heating mode five steps are allowed: codes 1 to 5 show the number followed by
				// the step label, so code 4 shows 4 with the step label, and code 6 shows
				// proportional.
				mPos = Util.CalAddress.mGetConverterAddressPos(230 + nOffset) + 1;		// high
				if (data[mPos] == 0) temp_str = Res2Str("unused");
				else if (data[mPos] > 0 && data[mPos] < 6) temp_str = data[mPos] + Res2Str("step");
				else if (data[mPos] == 6) temp_str = Res2Str("proportion");
				UpdateTextBlock(txtSetupDehumidStep, temp_str);
				#endregion
			}
			#endregion

			#region Setup heatingStep
			// Heating step uses the same coding as heating-mode dehumidify steps, 0 unused, 1 to 5
			// steps, 6 proportional, matching the seven entries in btnSetupHeatingStep_Click.
			mPos = Util.CalAddress.mGetConverterAddressPos(231 + nOffset) + 1;		// high
			if (data[mPos] == 0) temp_str = Res2Str("unused");
            else if (data[mPos] > 0 && data[mPos] < 6) temp_str = data[mPos] + Res2Str("step");
            else if (data[mPos] == 6) temp_str = Res2Str("proportion");
            UpdateTextBlock(txtSetupHeatingStep, temp_str);
			#endregion

			#region Setup humidStep
			// Humidify step follows the four-code cooling pattern: 0 unused, 1 and 2 steps, 3
			// proportional.
			mPos = Util.CalAddress.mGetConverterAddressPos(232 + nOffset) + 1;		// high
            if (data[mPos] == 0) temp_str = Res2Str("unused");
            else if (data[mPos] > 0 && data[mPos] < 3) temp_str = data[mPos].ToString() + Res2Str("step");
            else if (data[mPos] == 3) temp_str = Res2Str("proportion");
            UpdateTextBlock(txtSetupHumidStep, temp_str);
			#endregion

			#region Setup coolingControl
			// Switching method: 0 is sequential shift and 1 integral shift; the same coding is
			// read for heating at 234 and humidify at 252.
			mPos = Util.CalAddress.mGetConverterAddressPos(233 + nOffset) + 1;		// high
            if (data[mPos] == 0) temp_str = Res2Str("seq_shift");
            else if (data[mPos] == 1) temp_str = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCoolingSwitching, temp_str);
			#endregion

			#region Setup heatingControl
			mPos = Util.CalAddress.mGetConverterAddressPos(234 + nOffset) + 1;		// high
            if (data[mPos] == 0) temp_str = Res2Str("seq_shift");
            else if (data[mPos] == 1) temp_str = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingSwitching, temp_str);
			#endregion

			#region Setup AO1
			// Analog output assignments are read as full unsigned 16-bit words, not single bytes;
			// 0, 1 and 2 select cooling, heating or humidity proportional output, the same codes
			// offered by btnSetupAo1_Click to btnSetupAo3_Click.
			mPos = Util.CalAddress.mGetConverterAddressPos(235 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_ushort = BitConverter.ToUInt16(data128, 0);
            if (temp_ushort == 0) temp_str = Res2Str("cooling_prop");
            else if (temp_ushort == 1) temp_str = Res2Str("heating_prop");
            else if (temp_ushort == 2) temp_str = Res2Str("humi_prop");
            UpdateTextBlock(txtSetupAo1, temp_str);
			#endregion

			#region Setup AO2
			mPos = Util.CalAddress.mGetConverterAddressPos(236 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_ushort = BitConverter.ToUInt16(data128, 0);
            if (temp_ushort == 0) temp_str = Res2Str("cooling_prop");
            else if (temp_ushort == 1) temp_str = Res2Str("heating_prop");
            else if (temp_ushort == 2) temp_str = Res2Str("humi_prop");
            UpdateTextBlock(txtSetupAo2, temp_str);
			#endregion

			#region Setup AO3
			mPos = Util.CalAddress.mGetConverterAddressPos(237 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_ushort = BitConverter.ToUInt16(data128, 0);
            if (temp_ushort == 0) temp_str = Res2Str("cooling_prop");
            else if (temp_ushort == 1) temp_str = Res2Str("heating_prop");
            else if (temp_ushort == 2) temp_str = Res2Str("humi_prop");
            UpdateTextBlock(txtSetupAo3, temp_str);
			#endregion

			#region comp1Time Accumulated
			// Accumulated running hours are unsigned 16-bit counts, so the display tops out at
			// 65535 hours. Registers 238 to 246 cover two compressors, five heaters and two
			// humidifiers in that order.
			mPos = Util.CalAddress.mGetConverterAddressPos(238 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_ushort = BitConverter.ToUInt16(data128, 0);
            temp_str = temp_ushort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, temp_str);
			#endregion

			#region comp2Time Accumulated
			mPos = Util.CalAddress.mGetConverterAddressPos(239 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_ushort = BitConverter.ToUInt16(data128, 0);
            temp_str = temp_ushort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, temp_str);
			#endregion

			#region Heater1Time Accumulated
			mPos = Util.CalAddress.mGetConverterAddressPos(240 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_ushort = BitConverter.ToUInt16(data128, 0);
            temp_str = temp_ushort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater1AccumTime, temp_str);
			#endregion

			#region Heater2Time Accumulated
			mPos = Util.CalAddress.mGetConverterAddressPos(241 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_ushort = BitConverter.ToUInt16(data128, 0);
            temp_str = temp_ushort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater2AccumTime, temp_str);
			#endregion

			#region Heater3Time Accumulated
			mPos = Util.CalAddress.mGetConverterAddressPos(242 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_ushort = BitConverter.ToUInt16(data128, 0);
            temp_str = temp_ushort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater3AccumTime, temp_str);
			#endregion

			#region Heater4Time Accumulated
			mPos = Util.CalAddress.mGetConverterAddressPos(243 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_ushort = BitConverter.ToUInt16(data128, 0);
            temp_str = temp_ushort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater4AccumTime, temp_str);
			#endregion

			#region Heater5Time Accumulated
			mPos = Util.CalAddress.mGetConverterAddressPos(244 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_ushort = BitConverter.ToUInt16(data128, 0);
            temp_str = temp_ushort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater5AccumTime, temp_str);
			#endregion

			#region Humid1Time Accumulated
			mPos = Util.CalAddress.mGetConverterAddressPos(245 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_ushort = BitConverter.ToUInt16(data128, 0);
            temp_str = temp_ushort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumid1AccumTime, temp_str);
			#endregion

			#region Humid2Time Accumulated
			mPos = Util.CalAddress.mGetConverterAddressPos(246 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_ushort = BitConverter.ToUInt16(data128, 0);
            temp_str = temp_ushort.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumid2AccumTime, temp_str);
			#endregion

			#region Setup HighTemperAlarm.
			// Temperature alarms treat raw -201, which would be -20.1℃, as the off marker and show
			// the unused text; every other value is shown in tenths. The matching setup handlers
			// use -20.1 as their lower bound, equal to that marker.
			mPos = Util.CalAddress.mGetConverterAddressPos(247 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_short = BitConverter.ToInt16(data128, 0);
			if (temp_short == -201) temp_str = Res2Str("unused");
			else
			{
				temp_double = temp_short * 0.1;
				temp_str = temp_double.ToString() + "℃";
			}
			UpdateTextBlock(txtSetupHighTemper, temp_str);
			#endregion

			#region Setup HighHumidAlarm.
			mPos = Util.CalAddress.mGetConverterAddressPos(248 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_short = BitConverter.ToInt16(data128, 0);
            // Humidity alarms use 0 as their off marker instead, so the smallest shown value is
            // raw 1, displayed as 0.1%.
            if (temp_short == 0) temp_str = Res2Str("unused");
            else
            {
                temp_double = temp_short * 0.1;
                temp_str = temp_double.ToString() + "%";
            }
            UpdateTextBlock(txtSetupHighHumid, temp_str);
			#endregion

			#region Setup LowTemperAlarm.
			mPos = Util.CalAddress.mGetConverterAddressPos(249 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_short = BitConverter.ToInt16(data128, 0);
			if (temp_short == -201) temp_str = Res2Str("unused");
			else
			{
				temp_double = temp_short * 0.1;
				temp_str = temp_double.ToString() + "℃";
			}
			UpdateTextBlock(txtSetupLowTemper, temp_str);
			#endregion

			#region Setup LowHumidAlarm.
			mPos = Util.CalAddress.mGetConverterAddressPos(250 + nOffset);	// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_short = BitConverter.ToInt16(data128, 0);
            if (temp_short == 0) temp_str = Res2Str("unused");
            else
            {
                temp_double = temp_short * 0.1;
                temp_str = temp_double.ToString() + "%";
            }
            UpdateTextBlock(txtSetupLowHumid, temp_str);
			#endregion

			#region Setup coolingHumid
			mPos = Util.CalAddress.mGetConverterAddressPos(251 + nOffset) + 1;		// high
            // This flag reads the other way round from most settings: 0 means used and 1 means
            // unused.
            if (data[mPos] == 0) temp_str = Res2Str("used");
            else if (data[mPos] == 1) temp_str = Res2Str("unused");
            UpdateTextBlock(txtSetupCoolingHumid, temp_str);
			#endregion

			#region Setup humidControl
			mPos = Util.CalAddress.mGetConverterAddressPos(252 + nOffset) + 1;		// high
            if (data[mPos] == 0) temp_str = Res2Str("seq_shift");
            else if (data[mPos] == 1) temp_str = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHumidSwitching, temp_str);
			#endregion

			#region Setup outMinute.
			// Humidifier delay is a full unsigned 16-bit count of seconds with 0 as unused, unlike
			// the one-byte delays above; its setup handler limits new input to 1 through 250.
			mPos = Util.CalAddress.mGetConverterAddressPos(253 + nOffset);		// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_ushort = BitConverter.ToUInt16(data128, 0);
            if (temp_ushort == 0) temp_str = Res2Str("unused");
            else temp_str = temp_ushort.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHumiDelay, temp_str);
			#endregion

            #region Setup Dehumid High Temper
            // Dehumidify high temperature is signed tenths like the low limit at 211.
            mPos = Util.CalAddress.mGetConverterAddressPos(254 + nOffset);      // low
            Util.CalAddress.mSet2ByteData(data, data128, mPos);
            temp_short = BitConverter.ToInt16(data128, 0);
            temp_double = temp_short * 0.1;
            temp_str = temp_double.ToString() + "℃";
            UpdateTextBlock(txtSetupDehumidHighTemper, temp_str);
            #endregion

            #region Power ON/OFF 버튼
            // Register 255 carries the running state: bit 0x01 drives the power button image, and
            // the same byte is read again below for the four mode borders.
            mPos = Util.CalAddress.mGetConverterAddressPos(255 + nOffset) + 1;
			SetImagePowerButton(imgPower, data[mPos], 1);
			#endregion

			#region Cooling, Heating, Humid, DeHumid
			mPos = Util.CalAddress.mGetConverterAddressPos(255 + nOffset) + 1;
			// Bits 0x02, 0x04, 0x08 and 0x10 switch the cooling, heating, humidify and dehumidify
			// borders between the on and off styles; a byte of 0x0B, for example, marks power,
			// cooling and humidify as on.
			if ((data[mPos] & 0x02) > 0) SetAirConState(bdCooing, true);
			else SetAirConState(bdCooing, false);

			if ((data[mPos] & 0x04) > 0) SetAirConState(bdHeating, true);
			else SetAirConState(bdHeating, false);

			if ((data[mPos] & 0x08) > 0) SetAirConState(bdHumid, true);
			else SetAirConState(bdHumid, false);

			if ((data[mPos] & 0x10) > 0) SetAirConState(bdDeHumid, true);
			else SetAirConState(bdDeHumid, false);

			#endregion

			#region Warning
			// LED for warning display 
			// Air Blower, Comp1(Cool1), Comp2(Cool2), Temper Sensor Check Fault, Humidity Sensor Check Fault, WaterLeak Check
			// Low Temperature Alarm, High Temperature Alarm, Low Humidity Alarm, High Humidity 

			mPos = Util.CalAddress.mGetConverterAddressPos(256 + nOffset)+1;		// high
			// Register 256 holds warnings in two bytes. Each of the eight bits of the byte one
			// past its position lights one LED, from 0x01 for the air blower to 0x80 for high
			// temperature.
			SetLEDForWarning(data[mPos], 0x01, imgWarnAirBlower);
			SetLEDForWarning(data[mPos], 0x02, imgWarnComp1);
			SetLEDForWarning(data[mPos], 0x04, imgWarnComp2);
			SetLEDForWarning(data[mPos], 0x08, imgWarnTemperSensor);
			SetLEDForWarning(data[mPos], 0x10, imgWarnHumidSensor);
			SetLEDForWarning(data[mPos], 0x20, imgWarnWaterLeakCheck);
			SetLEDForWarning(data[mPos], 0x40, imgWarnLowTemper);
			SetLEDForWarning(data[mPos], 0x80, imgWarnHighTemper);

			// The other byte of register 256 supplies only bits 0x01 and 0x02, for the low and
			// high humidity warnings.
			mPos = Util.CalAddress.mGetConverterAddressPos(256 + nOffset);		// high
			SetLEDForWarning(data[mPos], 0x01, imgWarnLowHumid);
			SetLEDForWarning(data[mPos], 0x02, imgWarnHighHumid);
			#endregion

			#region Warning
			mPos = Util.CalAddress.mGetConverterAddressPos(257 + nOffset)+1;		// high
			// Register 257 adds eight more warnings, one LED per bit, from the heater at 0x01 to
			// humidifier water at 0x80.
			SetLEDForWarning(data[mPos], 0x01, imgWarnHeater);
			SetLEDForWarning(data[mPos], 0x02, imgWarnAmpereLack);
			SetLEDForWarning(data[mPos], 0x04, imgWarnDrainCheck);
			SetLEDForWarning(data[mPos], 0x08, imgWarnOverAmpereCheck);
			SetLEDForWarning(data[mPos], 0x10, imgWarnWaterSupplyP);
			SetLEDForWarning(data[mPos], 0x20, imgWarnWaterLevelConnectCheck);
			SetLEDForWarning(data[mPos], 0x40, imgWarnWaterSupplyE);
			SetLEDForWarning(data[mPos], 0x80, imgWarnWaterHumid);
			#endregion

			#region System Status
			// Outputs
			mPos = Util.CalAddress.mGetConverterAddressPos(265 + nOffset)+1;		// high
			// Register 265's byte holds the outputs, one bit per LED: 0x01 blower, 0x02 and 0x08
			// solenoids, 0x04 and 0x10 compressors, 0x20 to 0x80 heaters 1 to 3. The same byte
			// also drives the cooling animations below.
			SetLEDForSystem(data[mPos], 0x01, imgOutputAirBlower);
			SetLEDForSystem(data[mPos], 0x02, imgOutputSol1);
			SetLEDForSystem(data[mPos], 0x04, imgOutputComp1);
			SetLEDForSystem(data[mPos], 0x08, imgOutputSol2);
			SetLEDForSystem(data[mPos], 0x10, imgOutputComp2);
			SetLEDForSystem(data[mPos], 0x20, imgOutputHeater1);
			SetLEDForSystem(data[mPos], 0x40, imgOutputHeater2);
			SetLEDForSystem(data[mPos], 0x80, imgOutputHeater3);

			#region 냉방부의 각 부품별
			// A running blower animates the blower, exhaust and intake together, and all three
			// stop together when the bit clears.
			if ((data[mPos] & 0x01) > 0)		// 송풍기 on
			{
				UpdateAnimation(ani, "AirBlower", true);
				UpdateAnimation(ani, "AirExhaust", true);
				UpdateAnimation(ani, "AirIntake", true);
			}
			else
			{
				UpdateAnimation(ani, "AirBlower", false);
				UpdateAnimation(ani, "AirExhaust", false);
				UpdateAnimation(ani, "AirIntake", false);
				
			}

			// The evaporator animates while any solenoid or compressor bit, 0x02, 0x04, 0x08 or
			// 0x10, is set.
			if ((data[mPos] & 0x02) > 0 || (data[mPos] & 0x04) > 0 || (data[mPos] & 0x08) > 0 || (data[mPos] & 0x10) > 0)
				UpdateAnimation(ani, "Evaporator", true);
			else
				UpdateAnimation(ani, "Evaporator", false);

			// Each refrigerant cycle's pipe animation follows its own solenoid and compressor
			// pair: 0x02 or 0x04 for cycle 1, 0x08 or 0x10 for cycle 2.
			if ((data[mPos] & 0x02) > 0 || (data[mPos] & 0x04) > 0)
				UpdateAnimation(ani, "Cycle1Pipe", true);
			else
				UpdateAnimation(ani, "Cycle1Pipe", false);

			if ((data[mPos] & 0x08) > 0 || (data[mPos] & 0x10) > 0)
				UpdateAnimation(ani, "Cycle2Pipe", true);
			else
				UpdateAnimation(ani, "Cycle2Pipe", false);

			// Solenoid valve animations follow only their own bit, 0x02 for cycle 1 and 0x08 for
			// cycle 2.
			if ((data[mPos] & 0x02) > 0)
				UpdateAnimation(ani, "Cycle1SolenoidValve", true);
			else
				UpdateAnimation(ani, "Cycle1SolenoidValve", false);

			if ((data[mPos] & 0x08) > 0)
				UpdateAnimation(ani, "Cycle2SolenoidValve", true);
			else
				UpdateAnimation(ani, "Cycle2SolenoidValve", false);

			// A running compressor, 0x04 or 0x10, also animates its cycle's condenser and
			// condenser fan.
			if ((data[mPos] & 0x04) > 0)
			{
				UpdateAnimation(ani, "Cycle1Compressor", true);
				UpdateAnimation(ani, "Cycle1Condensor", true);
				UpdateAnimation(ani, "Cycle1CondFan", true);
			}
			else
			{
				UpdateAnimation(ani, "Cycle1Compressor", false);
				UpdateAnimation(ani, "Cycle1Condensor", false);
				UpdateAnimation(ani, "Cycle1CondFan", false);
			}

			if ((data[mPos] & 0x10) > 0)
			{
				UpdateAnimation(ani, "Cycle2Compressor", true);
				UpdateAnimation(ani, "Cycle2Condensor", true);
				UpdateAnimation(ani, "Cycle2CondFan", true);
			}
			else
			{
				UpdateAnimation(ani, "Cycle2Compressor", false);
				UpdateAnimation(ani, "Cycle2Condensor", false);
				UpdateAnimation(ani, "Cycle2CondFan", false);
			}

			// The heater animation runs when heaters 1 to 3 (0x20, 0x40, 0x80) are on, or when bit
			// 0x01 or 0x02 is set in the byte two positions further on, the same masks register
			// 266 uses for heaters 4 and 5.
			if ((data[mPos] & 0x20) > 0 || (data[mPos] & 0x40) > 0 || (data[mPos] & 0x80) > 0 || (data[mPos + 2] & 0x01) > 0 || (data[mPos + 2] & 0x02) > 0)
				UpdateAnimation(ani, "Heater", true);
			else
				UpdateAnimation(ani, "Heater", false);
			#endregion

			mPos = Util.CalAddress.mGetConverterAddressPos(266 + nOffset) + 1;      // high
			// Register 266 continues the outputs with heaters 4 and 5, humidifiers 1 and 2, water
			// supply and drain.
			SetLEDForSystem(data[mPos], 0x01, imgOutputHeater4);
			SetLEDForSystem(data[mPos], 0x02, imgOutputHeater5);
			SetLEDForSystem(data[mPos], 0x04, imgOutputHumid1);
			SetLEDForSystem(data[mPos], 0x08, imgOutputHumid2);
			SetLEDForSystem(data[mPos], 0x10, imgOutputWaterSupply);
			SetLEDForSystem(data[mPos], 0x20, imgOutputDrain);

			#region 가습부의 각 부품별
			// Steam animates when either humidifier output, 0x04 or 0x08, is on.
			if ((data[mPos] & 0x04) > 0 || (data[mPos] & 0x08) > 0)
				UpdateAnimation(ani, "Stream", true);
			else
				UpdateAnimation(ani, "Stream", false);
			#endregion
			#endregion

			#region Current Room temp of temper sensor
			// Room temperature in signed tenths, kept in its own variable s because it is also the
			// first graph value at the end of UpdateUI.
			mPos = Util.CalAddress.mGetConverterAddressPos(269 + nOffset);		// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_short = BitConverter.ToInt16(data128, 0);

			double s = temp_short * 0.1;

			temp_str = s.ToString() + "℃";
			UpdateTextBlock(curTemper, temp_str);
			#endregion

			#region Current Room humid
			// Room humidity is read signed, unlike the humidity set point, and kept in v as the
			// second graph value.
			mPos = Util.CalAddress.mGetConverterAddressPos(270 + nOffset);		// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_short = BitConverter.ToInt16(data128, 0);

			double v = temp_short * 0.1;

			temp_str = v.ToString() + "%";
			UpdateTextBlock(curHumid, temp_str);
			#endregion

			#region Current Humid Current
			// Humidifier current in tenths of an ampere: raw 32 shows 3.2A.
			mPos = Util.CalAddress.mGetConverterAddressPos(271 + nOffset);		// high
			Util.CalAddress.mSet2ByteData(data, data128, mPos);
			temp_short = BitConverter.ToInt16(data128, 0);
			temp_double = temp_short * 0.1;
			temp_str = temp_double.ToString() + "A";
			UpdateTextBlock(curHumidCurrent, temp_str);

            #endregion


            #region Current AO1
            // Present analog output levels are single bytes shown directly as percent, with no
            // scaling.
            mPos = Util.CalAddress.mGetConverterAddressPos(272 + nOffset) + 1;      // high
			temp_str = data[mPos].ToString() + "%";
			UpdateTextBlock(txtAO1, temp_str);
			#endregion

			#region Current AO2
			mPos = Util.CalAddress.mGetConverterAddressPos(273 + nOffset) + 1;      // high
			temp_str = data[mPos].ToString() + "%";
			UpdateTextBlock(txtAO2, temp_str);
			#endregion

			#region Current AO3
			mPos = Util.CalAddress.mGetConverterAddressPos(274 + nOffset) + 1;      // high
			temp_str = data[mPos].ToString() + "%";
			UpdateTextBlock(txtAO3, temp_str);
			#endregion

			#region Thread Status
			// High Byte
			mPos = Util.CalAddress.mGetConverterAddressPos(276 + nOffset) + 1;		// high
			// A nonzero remote-stop byte starts the blink timer only when it is not running yet;
			// zero stops it and hides the text, so the text cannot stay visible from its last
			// blink.
			if (data[mPos] > 0)
			{
				if (!tFlickerRemoteStop.IsEnabled)
					tFlickerRemoteStop.IsEnabled = true;
			}
			else
			{
				tFlickerRemoteStop.IsEnabled = false;
				ShowControl(txtRemoteStop, false);
			}


			// Register 277 drives the halon-stop blink in the same way.
			mPos = Util.CalAddress.mGetConverterAddressPos(277 + nOffset) + 1;		// high
			if (data[mPos] > 0)
			{
				if (!tFlickerHaronStop.IsEnabled)
					tFlickerHaronStop.IsEnabled = true;
			}
			else
			{
				tFlickerHaronStop.IsEnabled = false;
				ShowControl(txtHaronStop, false);
			}
			#endregion

			// Plots the room temperature and humidity decoded above; the call only queues the work
			// and returns.
			UpdateRealtimeGraph(s, v);
		}
		#endregion



		private void UpdateRealtimeGraph(double value1, double value2)
		{
			// The graph collections are changed on the plotter's dispatcher through BeginInvoke,
			// so UpdateUI can run on any thread and does not wait for the plot.
			realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
		}

		private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
		private void UpdateRealtimeGraphCall(double value1, double value2)
		{
			// One timestamp is taken for both series so their points line up on the date axis.
			DateTime now = DateTime.Now;

			try
			{
				// Drops points from the front that are older than RealtimeGraphWidth minutes; with
				// a width of 10, anything more than 600 seconds old goes. Items are appended in
				// time order, so the first recent item ends the loop.
				while (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem first = rtgraph_col1[0];
					if ((DateTime.Now - first.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col1.RemoveAt(0);
					else
						break;
				}

				while (rtgraph_col2.Count > 0)
				{
					RealtimeGraphItem first = rtgraph_col2[0];
					if ((DateTime.Now - first.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col2.RemoveAt(0);
					else
						break;
				}

				// A frame whose timestamp is not later than the last point is skipped for both
				// series, keeping the x values strictly increasing; checking col1 alone is enough
				// because both receive the same items.
				if (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem last = rtgraph_col1[rtgraph_col1.Count - 1];
					if (now <= last.Date) return;
				}

				rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
				rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
			}

			catch (Exception e)
			{
				// Any exception while editing the collections is written to the log with its stack
				// trace and that point is dropped, so the exception does not reach the dispatcher.
				Util.Logging.PrintLog("DV_AirConV310::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
			}
		}
		


		
		#region imgPower_MouseUp
		/// <summary>
		/// Clicking the power image sends a change for register 255 with mask 0x01, the bit
		/// UpdateUI reads for the power image. recent_data[55] supplies the current value,
		/// following the handlers' pattern of index equal to register address minus 200. Without a
		/// controller only an error box is shown.
		/// </summary>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// POWER ON OFF 설정
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
			}
			else
				SetupChangePowerValue(255, (ushort)controller.recent_data[55], 0x01);
		}
		#endregion

		#region 설정화면 제어 data set
		//--------------------------------------------------------------------------------------------------
		// Sensor Setup 컨트롤 처리부분
		//--------------------------------------------------------------------------------------------------
		//

		#region Temperature Setup
		private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			// The range string is only the text shown in the dialog; the numeric limits -20.0 and
			// 80 are passed separately, so both must change together. The 10 matches the tenths
			// scale UpdateUI applies to register 200.
			string sRange = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
			SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, sRange, -20.0, 80);
		}
		#endregion

		#region Setup Humidity
		private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
		{
			// Humidity set point accepts 0 to 99.9 with the same tenths scale as UpdateUI's
			// reading of register 201.
			string sRange = string.Format("{0}:0~99.9%", Res2Str("range"));
			SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 201, 10, sRange, 0, 99.9);
		}
		#endregion

		#region Cooling Deviation
		private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
		{
			// UpdateUI shows a one-byte raw 1 to 50 as 0.1 to 5.0, the range allowed here for
			// register 202.
			string sRange = string.Format("{0}:0.1~5.0℃", Res2Str("range"));
			SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 202, 10, sRange, 0.1, 5);
		}
		#endregion

		#region Heating Deviation
		private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:0.1~5.0℃", Res2Str("range"));
			SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 203, 10, sRange, 0.1, 5);
		}
		#endregion

		#region Humidify Deviation
		private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
		{
			// Humidity deviations allow up to 9.9%, that is raw 99 in the one byte UpdateUI reads
			// for register 204.
			string sRange = string.Format("{0}:0.1~9.9%", Res2Str("range"));
			SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 204, 10, sRange, 0.1, 9.9);
		}
		#endregion

		#region Dehumidify Deviation
		private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:0.1~9.9%", Res2Str("range"));
			SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 205, 10, sRange, 0.1, 9.9);
		}
		#endregion

		#region Power Cutoff Recovery
		private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
		{
			// Time settings take 1 to 250 seconds with scale 1. The extra arguments pair raw 0
			// with the unused label, the text UpdateUI shows for 0, and the last one tells whether
			// register 206's current value, recent_data[6], is 0.
			string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 206, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
		}
		#endregion

		#region Stop Interval
		private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 207, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[7] == 0);
		}
		#endregion

		#region Cooling Power-on Delay
		private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), 208, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
		}
		#endregion

		#region Heating Power-on Delay
		private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 209, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[9] == 0);
		}
		#endregion

		#region Humidifier Power-on Delay
		private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
			// Humidifier delay is register 253, so its current value comes from recent_data[53].
			SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumiDelay.Text, Res2Str("sec"), 253, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
		}
		#endregion

		#region Pump Down
		private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 210, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[10] == 0);
		}
		#endregion

		#region DeHumid Low Temper
		private void btnSetupDehumidLowTemper_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
			// Dehumidify temperature limits share the set point's -20.0 to 80 range and tenths
			// scale.
			SetupControllerValue(Res2Str("dehumi_low_temper"), txtSetupDehumidLowTemper.Text, "℃", 211, 10, sRange, -20.0, 80);
		}
		#endregion

		#region Dehumid High Temper
		private void btnSetupDehumidHighTemper_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
			SetupControllerValue(Res2Str("dehumi_high_temper"), txtSetupDehumidHighTemper.Text, "℃", 254, 10, sRange, -20.0, 80);
		}
		#endregion
		#region Humidifier Type
		private void btnSetupHumidType_Click(object sender, RoutedEventArgs e)
		{
			// Humidifier type offers codes 1 and 2; recent_data[28] is register 228's current
			// value.
			ListValueItems mList = new ListValueItems();
			mList.Add(1, Res2Str("electrode"));
			mList.Add(2, Res2Str("heat_type"));
			SetupControllerListValue(Res2Str("humidifier_type"), controller.recent_data[28], 228, true, mList);
		}
		#endregion

		#region CoolingControl Step
		private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
		{
            // These codes must match the texts UpdateUI derives for register 229: 0 unused, 1 and
            // 2 steps, 3 proportional.
            ListValueItems mList = new ListValueItems();
            mList.Add(0, Res2Str("unused"));
            mList.Add(1, Res2Str("step1"));
            mList.Add(2, Res2Str("step2"));
            mList.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[29], 229, true, mList);
		}
		#endregion

		#region HeatingControl Step
		private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
		{
			// Seven heating step codes, 0 through 6, matching UpdateUI's reading of register 231.
			ListValueItems mList = new ListValueItems();
			mList.Add(0, Res2Str("unused"));
            mList.Add(1, Res2Str("step1"));
            mList.Add(2, Res2Str("step2"));
            mList.Add(3, Res2Str("step3"));
            mList.Add(4, Res2Str("step4"));
            mList.Add(5, Res2Str("step5"));
            mList.Add(6, Res2Str("proportion"));
			SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[31], 231, true, mList);
		}
		#endregion

		#region HumiControl Step
		private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems mList = new ListValueItems();
			mList.Add(0, Res2Str("unused"));
			mList.Add(1, Res2Str("step1"));
			mList.Add(2, Res2Str("step2"));
			mList.Add(3, Res2Str("proportion"));
			SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[32], 232, true, mList);
		}
		#endregion

		#region DehumidType Step
		private void btnSetupDehumidType_Click(object sender, RoutedEventArgs e)
		{
			// Dehumidify type codes 0 to 2 match register 275 in UpdateUI; bMode follows a new
			// choice only once the next frame reports it.
			ListValueItems mList = new ListValueItems();
			mList.Add(0, Res2Str("unused"));
			mList.Add(1, Res2Str("cooling_defrost"));
			mList.Add(2, Res2Str("heating_defrost"));
			SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[75], 275, true, mList);
		}
		#endregion

		#region DehumidControl Step
		private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
		{
            // The step list depends on bMode from the last frame: cooling offers codes 0 to 3,
            // heating 0 to 6, and both write register 230. With the type set to unused, bMode
            // keeps the mode last seen.
            if (bMode == MODE.COOLING)
            {
                ListValueItems mList = new ListValueItems();
                mList.Add(0, Res2Str("unused"));
                mList.Add(1, Res2Str("step1"));
                mList.Add(2, Res2Str("step2"));
                mList.Add(3, Res2Str("proportion"));
                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[30], 230, true, mList);
            }
            else if (bMode == MODE.HEATING)
            {
                ListValueItems mList = new ListValueItems();
                mList.Add(0, Res2Str("unused"));
                mList.Add(1, Res2Str("step1"));
                mList.Add(2, Res2Str("step2"));
                mList.Add(3, Res2Str("step3"));
                mList.Add(4, Res2Str("step4"));
                mList.Add(5, Res2Str("step5"));
                mList.Add(6, Res2Str("proportion"));
                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[30], 230, true, mList);
            }
		}
		#endregion

		#region CoolingControl Switching
		private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
		{
			// Codes 0 and 1 match the sequential and integral shift texts UpdateUI shows for
			// register 233.
			ListValueItems mList = new ListValueItems();
			mList.Add(0, Res2Str("seq_shift"));
			mList.Add(1, Res2Str("integral_shift"));
			SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[33], 233, true, mList);
		}
		#endregion

		#region HeatingControl Switching
		private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems mList = new ListValueItems();
			mList.Add(0, Res2Str("seq_shift"));
			mList.Add(1, Res2Str("integral_shift"));
			SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[34], 234, true, mList);
		}
		#endregion

		#region Humidifier Switching
		private void btnSetupHumidSwitching_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems mList = new ListValueItems();
			mList.Add(0, Res2Str("seq_shift"));
			mList.Add(1, Res2Str("integral_shift"));
			SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[52], 252, true, mList);
		}
		#endregion

		#region CoolingControl Humid
		private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
		{
			// Code 0 is used and code 1 unused here, matching UpdateUI's reading of register 251.
			ListValueItems mList = new ListValueItems();
			mList.Add(0, Res2Str("used"));
			mList.Add(1, Res2Str("unused"));
			SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[51], 251, true, mList);
		}
		#endregion

		private void btnSetupProportionOutput_Click(object sender, RoutedEventArgs e)
		{
		}

		#region Halon Monitoring Of Sensor Reacting Time
		private void btnSetupHalonTime_Click(object sender, RoutedEventArgs e)
		{
			// Halon monitoring time is register 216, so its current value is recent_data[16].
			string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonTime.Text, Res2Str("sec"), 216, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[16] == 0);
		}
		#endregion

		#region Remote Monitoring of Sensor Reaction Time
		private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteTime.Text, Res2Str("sec"), 217, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[17] == 0);
		}
		#endregion

		#region Air Blower Critical Monitoring Time
		private void btnSetupAirblowTime_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_air_blower"), txtSetupAirblowTime.Text, Res2Str("sec"), 218, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[18] == 0);
		}
		#endregion

		#region Compressor 1 Monitoring Time
		private void btnSetupComp1Time_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), txtSetupComp1Time.Text, Res2Str("sec"), 219, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
		}
		#endregion

		#region Compressor 2 Monitoring Time
		private void btnSetupComp2Time_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), txtSetupComp2Time.Text, Res2Str("sec"), 220, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[20] == 0);
		}
		#endregion

		#region Heater Critical Monitoring Time
		private void btnSetupHeaterTime_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeaterTime.Text, Res2Str("sec"), 221, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[21] == 0);
		}
		#endregion

		#region Humidifier Critical Monitoring Time
		private void btnSetupHumidTime_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumidTime.Text, Res2Str("sec"), 222, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
		}
		#endregion

		#region Water Leak Monitoring Time
		private void btnSetupWaterLeak_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupWaterLeak.Text, Res2Str("sec"), 223, 1, sRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
		}
		#endregion

		#region Indoor Temperature Set High Alarm Value
		private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
		{
			// The lower bound -20.1 equals the raw -201 that UpdateUI shows as unused for register
			// 247.
			string sRange = string.Format("{0}:-20.1~80.0℃", Res2Str("range"));
			SetupControllerValue(Res2Str("alarm_high_temper"), txtSetupHighTemper.Text, "℃", 247, 10, sRange, -20.1, 80);
		}
		#endregion

		#region Indoor Temperature Set Low Alarm Value
		private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:-20.1~80.0℃", Res2Str("range"));
			SetupControllerValue(Res2Str("alarm_low_temper"), txtSetupLowTemper.Text, "℃", 249, 10, sRange, -20.1, 80);
		}
		#endregion

		#region Indoor Humidity Set High Alarm Value
		private void btnSetupHighHumid_Click(object sender, RoutedEventArgs e)
		{
			// Humidity alarms accept 0.1 to 99.9 in tenths, with raw 0 paired to the unused label
			// to match UpdateUI's off marker; recent_data[48] is register 248's current value.
			string sRange = string.Format("{0}:0.1~99.9%", Res2Str("range"));
			SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumid.Text, "%", 248, 10, sRange, 0.1, 99.9, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
		}
		#endregion

		#region Indoor Humidity Set Low Alarm Value
		private void btnSetupLowHumid_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:0.1~99.9%", Res2Str("range"));
			SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetupLowHumid.Text, "%", 250, 10, sRange, 0.1, 99.9, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
		}
		#endregion



		#region 정격 Volt
		private void btnSetupVoltage_Click(object sender, RoutedEventArgs e)
		{
			// Voltage codes 0 to 2 are the ones UpdateUI turns into 220V, 380V and 440V for
			// register 225.
			ListValueItems mList = new ListValueItems();
			mList.Add(0, "220V");
			mList.Add(1, "380V");
			mList.Add(2, "440V");
			SetupControllerListValue(Res2Str("set_volt"), controller.recent_data[25], 225, true, mList);
		}
		#endregion

		#region Capacity Configuration
		private void btnSetupCapacity_Click(object sender, RoutedEventArgs e)
		{
			// Capacity and drain count go through ParameterSetupControllerValue with scale 1,
			// since UpdateUI shows these bytes unscaled.
			string sRange = string.Format("{0}:2~45Kg", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("set_capacity"), txtSetupCapacity.Text, "Kg", 226, 1, sRange, 2, 45);
		}
		#endregion

		#region Drain Pump Operation Count Setting
		private void btnSetupDrainCount_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:7~15{1}", Res2Str("range"), Res2Str("count"));
			ParameterSetupControllerValue(Res2Str("drain_count"), txtSetupDrainCount.Text, Res2Str("count"), 227, 1, sRange, 7, 15);
		}
		#endregion


		#region Temper Calibration
		private void btnSetupTemperCorrection_Click(object sender, RoutedEventArgs e)
		{
			// Calibration offsets accept -20 to 20 in tenths, so raw values run from -200 to 200
			// in UpdateUI's signed reading.
			string sRange = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCorrection.Text, "℃", 213, 10, sRange, -20, 20);
		}
		#endregion

		#region Humid Calibration
		private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:-20.0~20.0%", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 214, 10, sRange, -20, 20);
		}
		#endregion

		#region Current Calibration
		private void btnSetupAmperCorrection_Click(object sender, RoutedEventArgs e)
		{
			string sRange = string.Format("{0}:-20.0~20.0A", Res2Str("range"));
			ParameterSetupControllerValue(Res2Str("current_cal"), txtSetupAmperCorrection.Text, "A", 215, 10, sRange, -20, 20);
		}
		#endregion

		#region AO1 Select
		private void btnSetupAo1_Click(object sender, RoutedEventArgs e)
		{
			// Analog output assignment codes 0 to 2 match the texts UpdateUI shows for registers
			// 235 to 237.
			ListValueItems mList = new ListValueItems();
			mList.Add(0, Res2Str("cooling_prop"));
			mList.Add(1, Res2Str("heating_prop"));
			mList.Add(2, Res2Str("humi_prop"));
			SetupControllerListValue("AO1", controller.recent_data[35], 235, true, mList);
		}
		#endregion

		#region AO2 Select
		private void btnSetupAo2_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems mList = new ListValueItems();
			mList.Add(0, Res2Str("cooling_prop"));
			mList.Add(1, Res2Str("heating_prop"));
			mList.Add(2, Res2Str("humi_prop"));
			SetupControllerListValue("AO2", controller.recent_data[36], 236, true, mList);
		}
		#endregion

		#region AO3 Select
		private void btnSetupAo3_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems mList = new ListValueItems();
			mList.Add(0, Res2Str("cooling_prop"));
			mList.Add(1, Res2Str("heating_prop"));
			mList.Add(2, Res2Str("humi_prop"));
			SetupControllerListValue("AO3", controller.recent_data[37], 237, true, mList);
		}
		#endregion


		#endregion

		#region SetStateAirCondition - 에어컨 상태를 표시 ----------------------------------------------
		private delegate void SetAirConStateDelegate(Border bd, bool bHVACState);
		private void SetAirConState(Border bd, bool bAirContate)
		{
			// Always queued with BeginInvoke on the border's dispatcher, even from the UI thread,
			// so the style change happens after the caller returns.
			bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(SetAirConStateCall), bd, bAirContate);
		}

		private void SetAirConStateCall(Border bd, bool bAirContate)
		{
			// Assigns one of the two styles loaded in Init; the border's whole look comes from
			// those resources.
			if (bAirContate) {
				bd.Style = AirConOnStyle;
			}
			else {
				bd.Style = AirConOffStyle;
			}
		}

		#endregion
		#region Flicker Thread State
		//
		// Remote Stop, Halon Stop
		//

		// Remote Stop
		private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
		{
			// Each tick flips the visibility, so the one-second interval gives a blink cycle of
			// two seconds.
			if (txtRemoteStop.Visibility == Visibility.Visible)
				ShowControl(txtRemoteStop, false);
			else
				ShowControl(txtRemoteStop, true);
		}

		// Haron Stop
		private void tFlickerHaronStop_Tick(object sender, EventArgs e)
		{
			// Same toggle for the halon-stop text, driven by tFlickerHaronStop.
			if (txtHaronStop.Visibility == Visibility.Visible)
				ShowControl(txtHaronStop, false);
			else
				ShowControl(txtHaronStop, true);
		}
		#endregion

		#region InitializeUI
		//--------------------------------------------------------------------------------------
		// Power 가 SET 되면 실행되는 UI 리셋 루틴
		//--------------------------------------------------------------------------------------
		public override void InitializeUI()
		{
			// Passes false to RunAnimation for the whole animation set before texts and LEDs are
			// cleared; UpdateUI switches individual parts on again as output bits arrive.
			RunAnimation(ani, false);
			
			#region Air Condition State
			// All four mode borders get the off style through the same queued path UpdateUI uses.
			SetAirConState(bdCooing, false);
			SetAirConState(bdHeating, false);
			SetAirConState(bdHumid, false);
			SetAirConState(bdDeHumid, false);
			#endregion

			#region Current state temper
			// Current readings are blanked rather than set to zero so a stale value is not
			// mistaken for a measurement.
			UpdateTextBlock(curTemper, "");
			#endregion

			#region Current state Humid
			UpdateTextBlock(curHumid, "");
			#endregion

			#region Current state Humid Current
			UpdateTextBlock(curHumidCurrent, "");
			#endregion


			#region LED turn off
			// Outputs
			SetLEDForSystem(0, 0, imgOutputComp1);
			// Value 0 with mask 0 leaves no bit set, so each output LED gets its cleared state.
			SetLEDForSystem(0, 0, imgOutputSol1);
			SetLEDForSystem(0, 0, imgOutputComp2);
			SetLEDForSystem(0, 0, imgOutputSol2);
			SetLEDForSystem(0, 0, imgOutputHeater1);
			SetLEDForSystem(0, 0, imgOutputHeater2);
			SetLEDForSystem(0, 0, imgOutputHeater3);
			SetLEDForSystem(0, 0, imgOutputHeater4);
			SetLEDForSystem(0, 0, imgOutputHeater5);
			SetLEDForSystem(0, 0, imgOutputAirBlower);
			SetLEDForSystem(0, 0, imgOutputHumid1);
			SetLEDForSystem(0, 0, imgOutputHumid2);
			SetLEDForSystem(0, 0, imgOutputWaterSupply);
			SetLEDForSystem(0, 0, imgOutputDrain);
			#endregion

			#region accumulated time
			// Accumulated hours are blanked until the next frame supplies registers 238 to 246.
			UpdateTextBlock(txtComp1AccumTime, "");
			UpdateTextBlock(txtComp2AccumTime, "");
			UpdateTextBlock(txtHeater1AccumTime, "");
			UpdateTextBlock(txtHeater2AccumTime, "");
			UpdateTextBlock(txtHeater3AccumTime, "");
			UpdateTextBlock(txtHeater4AccumTime, "");
			UpdateTextBlock(txtHeater5AccumTime, "");
			UpdateTextBlock(txtHumid1AccumTime, "");
			UpdateTextBlock(txtHumid2AccumTime, "");
			#endregion

			#region Setup Information 설정값 초기화
			// Setup Temper
			UpdateTextBlock(txtSetupTemper, "");

			// Setup Humid
			UpdateTextBlock(txtSetupHumid, "");

			// Setup CoolingDev.
			UpdateTextBlock(txtSetupCoolingDeviation, "");

			// Setup heatingDev.
			UpdateTextBlock(txtSetupHeatingDeviation, "");

			// Setup humidifyDev.
			UpdateTextBlock(txtSetupHumidifyDeviation, "");

			// Setup dehumidifyDev
			UpdateTextBlock(txtSetupDehumidifyDeviation, "");

			// Setup powerOver.
			UpdateTextBlock(txtSetupPowerCutReturn, "");

			// Setup stopOver.
			UpdateTextBlock(txtSetupStopDelay, "");

			// Setup coolingPowerOn.
			UpdateTextBlock(txtSetupCoolingDelay, "");

			// Setup heatingPowerOn.
			UpdateTextBlock(txtSetupHeatingDelay, "");

			// Setup acSupply.
			UpdateTextBlock(txtSetupHumiDelay, "");

			// Setup pumpdown.
			UpdateTextBlock(txtSetupPumpDown, "");

			// Setup Dehumid High Temper
			UpdateTextBlock(txtSetupDehumidHighTemper, "");

			// Setup humidifierType
			UpdateTextBlock(txtSetupHumidType, "");

			// Setup coolingStep
			UpdateTextBlock(txtSetupCoolingStep, "");

			// Setup heatingStep
			UpdateTextBlock(txtSetupHeatingStep, "");

			// Setup humidStep
			UpdateTextBlock(txtSetupHumidStep, "");

			// Setup dehumidType
			UpdateTextBlock(txtSetupDehumidType, "");

			// Setup dehumidStep
			UpdateTextBlock(txtSetupDehumidStep, "");

			// Setup coolingControl
			UpdateTextBlock(txtSetupCoolingSwitching, "");


			// Setup heatingControl
			UpdateTextBlock(txtSetupHeatingSwitching, "");

			// Setup humidControl
			UpdateTextBlock(txtSetupHumidSwitching, "");

			// Setup coolingHumid
			UpdateTextBlock(txtSetupCoolingHumid, "");

            // Setup fanOver
            UpdateTextBlock(txtSetupAirblowTime, "");

			// Setup compOver
			UpdateTextBlock(txtSetupComp1Time, "");

			//Setup heaterOver
			UpdateTextBlock(txtSetupComp2Time, "");

			// Setup humidOver
			UpdateTextBlock(txtSetupHeaterTime, "");

			// Setup WatrOver
			UpdateTextBlock(txtSetupHumidTime, "");

			// Setup delayLoad
			UpdateTextBlock(txtSetupWaterLeak, "");

			#region 온도/습도 AlarmValue
			//온도Alarm
			UpdateTextBlock(txtSetupHighTemper, "");
			// Alarm limits are blanked along with the other settings, so no off marker or old
			// value stays on screen.
			UpdateTextBlock(txtSetupLowTemper, "");

			//습도Alarm
			UpdateTextBlock(txtSetupHighHumid, "");
			UpdateTextBlock(txtSetupLowHumid, "");
			#endregion

			#region 온습도 Warnings
			// Warning LEDs are reset through SetLEDForSystem with zero value and mask, while
			// UpdateUI lights them with SetLEDForWarning.
			SetLEDForSystem(0, 0, imgWarnAirBlower);
			SetLEDForSystem(0, 0, imgWarnComp1);
			SetLEDForSystem(0, 0, imgWarnComp2);
			SetLEDForSystem(0, 0, imgWarnTemperSensor);
			SetLEDForSystem(0, 0, imgWarnHumidSensor);
			SetLEDForSystem(0, 0, imgWarnWaterLeakCheck);
			SetLEDForSystem(0, 0, imgWarnLowTemper);
			SetLEDForSystem(0, 0, imgWarnHighTemper);
			SetLEDForSystem(0, 0, imgWarnLowHumid);
			SetLEDForSystem(0, 0, imgWarnHighHumid);
			#endregion

			#region 기타 Warnings 초기화
			SetLEDForSystem(0, 0, imgWarnHeater);
			SetLEDForSystem(0, 0, imgWarnAmpereLack);
			SetLEDForSystem(0, 0, imgWarnDrainCheck);
			SetLEDForSystem(0, 0, imgWarnOverAmpereCheck);
			SetLEDForSystem(0, 0, imgWarnWaterSupplyP);
			SetLEDForSystem(0, 0, imgWarnWaterLevelConnectCheck);
			SetLEDForSystem(0, 0, imgWarnWaterSupplyE);
			SetLEDForSystem(0, 0, imgWarnWaterHumid);
			#endregion

			#region Setup Parameter 정보 초기화
			// Setup voltage
			UpdateTextBlock(txtSetupVoltage, "");

			// Setup capacity
			UpdateTextBlock(txtSetupCapacity, "");

			// Setup drainCount
			UpdateTextBlock(txtSetupDrainCount, "");

			// Setup TemperCalibration
			UpdateTextBlock(txtSetupTemperCorrection, "");

			// Setup HumidCalibration
			UpdateTextBlock(txtSetupHumidCorrection, "");

			// Setup CurrentCalibration
			UpdateTextBlock(txtSetupAmperCorrection, "");

			// Setup AO1
			UpdateTextBlock(txtSetupAo1, "");

			// Setup AO2
			UpdateTextBlock(txtSetupAo2, "");

			// Setup AO3
			UpdateTextBlock(txtSetupAo3, "");
			#endregion

			#region Current AO1
			// Present analog output levels are blanked until the next frame's registers 272 to
			// 274.
			UpdateTextBlock(txtAO1, "");
			#endregion

			#region Current AO2
			UpdateTextBlock(txtAO2, "");
			#endregion

			#region Current AO3
			UpdateTextBlock(txtAO3, "");
			#endregion
			#endregion

			// Power image reset with value 0 and mask 0, so no power bit is set until the next
			// frame's register 255 arrives.
			SetImagePowerButton(imgPower, 0, 0);
		}
		#endregion

	}
}
