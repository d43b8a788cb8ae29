/*
 * Decodes a raw status frame from an air-conditioning controller into a WPF detail view and sends
 * edited setpoints back to it. UpdateUI takes each frame and turns fixed byte offsets into text
 * blocks with ℃, %, second and hour units. It also drives alarm and output indicator images and
 * named animations from bit flags. The current temperature and humidity are added to two
 * time-stamped collections that feed the realtime plot. The click handlers open value or list
 * editors through base-class helpers, passing a numeric code, a scale factor and a range for each
 * parameter. InitializeUI blanks the whole view again.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Common;
using Facilities;
using Util;
using System.Windows.Threading;
using System.Windows.Input;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_AirCon_C4H1H4HP3_V30.xaml的交互逻辑
	/// </summary>
	public partial class DV_AirCon_C4H1H4HP3_V30 : BaseDetailView
	{
		#region CONSTRUCTIONS
        /// <summary>
        /// Leaves the controller field unset, so imgPower_MouseUp reports an invalid controller
        /// instead of sending anything.
        /// </summary>
        public DV_AirCon_C4H1H4HP3_V30()
            : base()
        {
			this.InitializeComponent();

            Init();
        }

        /// <summary>
        /// Stores ctrl before the view is used, because the setup handlers read
        /// controller.recent_data when clicked.
        /// </summary>
        public DV_AirCon_C4H1H4HP3_V30(Controller ctrl, string controllerName)
        {
            this.InitializeComponent();
            this.controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// These are the plotted series: rtgraph_col1 holds temperature and rtgraph_col2 holds
        /// humidity. UpdateRealtimeGraphCall always adds to and trims both together, so they stay
        /// the same length with matching timestamps.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Init must run after InitializeComponent, because it uses realtimePlotter and dateAxis
        /// from the XAML. Each collection is wrapped in a data source and added as a 2-pixel line
        /// with its own color and a localized legend name. The first line added is temperature and
        /// the second is humidity, matching the argument order of UpdateRealtimeGraph.
        /// </summary>
        private void Init()
        {
            Color[] defaultColors = new Color[2]   {
				Color.FromRgb(255,161,0),	// temper
				Color.FromRgb(75,250,6),	// humi
            };


            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();


            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), defaultColors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), defaultColors[1], 2, Res2Str("humi"));
			realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps the observable collection without copying it, so later Add and RemoveAt calls on
        /// the collection are what the plot draws. X is the item's Date converted through dateAxis
        /// so it lines up with the time axis, and Y is Rate unchanged.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }
		#endregion

		void ShowParameterSetup( byte value, byte compare )
		{
			if ((value & compare) > 0)
			{
                ShowControl(bdParameterPanel, false);
			}
			else
			{
                ShowControl(bdParameterPanel, true);
			}
		}

		/// <summary>
		/// Expects one full status frame. Only null and empty frames are rejected, but the method
		/// reads indices up to 122, so the frame must be at least 123 bytes long. Multi-byte fields
		/// are stored high byte first: each pair is copied into conv with the bytes swapped, so
		/// BitConverter, which reads the host's byte order, gets the right value on a little-endian
		/// host. Values in tenths are multiplied by 0.1 before display.
		/// </summary>
		public override void UpdateUI(byte[] data)
		{
			if (data == null) return;
			if (data.Length == 0) return;

			byte[] conv = new byte[2];

			// 현재 온도 설정치
			conv[0] = data[4]; conv[1] = data[3];
			// The value is read as signed, so setpoints below zero show correctly. For example,
			// data[3]=0x00 and data[4]=0xFA give 250, shown as 25℃. Bytes 0xFF and 0x9C give -100,
			// shown as -10℃.
			short nSetupTemper = BitConverter.ToInt16(conv, 0);
            double dShowValue = nSetupTemper * 0.1d; string strShowValue = dShowValue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, strShowValue);

			// 현재 습도 설정치
			conv[0] = data[6]; conv[1] = data[5];
            // Humidity is read as unsigned and scaled by 0.1, so 0x02 and 0x6C give 620, shown as
            // 62%.
            ushort unSetupHumid = BitConverter.ToUInt16(conv, 0);
			dShowValue = unSetupHumid * 0.1d; strShowValue = dShowValue.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, strShowValue);

			// 정전 복귀시간
			conv[0] = data[8]; conv[1] = data[7];
            ushort unSetupPowerCutReturn = BitConverter.ToUInt16(conv, 0);
			// Whole seconds are shown unscaled. The value goes through a double only to share
			// dShowValue, so 30 prints as "30" followed by the localized seconds suffix.
			dShowValue = unSetupPowerCutReturn; strShowValue = dShowValue.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupPowerCutReturn, strShowValue);

			// 정지 Delay
			conv[0] = data[10]; conv[1] = data[9];
            ushort unSetupStopDelay = BitConverter.ToUInt16(conv, 0);
			dShowValue = unSetupStopDelay; strShowValue = dShowValue.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupStopDelay, strShowValue);

			// 압축기 경보 설정
			conv[0] = data[12]; conv[1] = data[11];
            ushort unSetupCompAlarm = BitConverter.ToUInt16( conv, 0 );
			dShowValue = unSetupCompAlarm; strShowValue = dShowValue.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupCompAlarm, strShowValue);


            // 온도 편차
			SByte nSetupTemperDeviation = (SByte)data[16];
			dShowValue = nSetupTemperDeviation * 0.1d; strShowValue = dShowValue.ToString() + "℃";
			UpdateTextBlock(txtSetupTemperDeviation, strShowValue);

			// 습도 편차
			SByte nSetupHumidDeviation = (SByte)data[18];
			dShowValue = nSetupHumidDeviation * 0.1d; strShowValue = dShowValue.ToString() + "%";
			UpdateTextBlock(txtSetupHumidDeviation, strShowValue);

			// 압축기 Delay
			conv[0] = data[28]; conv[1] = data[27];
            ushort unSetupCompDelay = BitConverter.ToUInt16(conv, 0);
			dShowValue = unSetupCompDelay; strShowValue = dShowValue.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupCompDelay, strShowValue);

			// 가열 Delay
			conv[0] = data[30]; conv[1] = data[29];
            ushort unSetupHeatDelay = BitConverter.ToUInt16(conv, 0);
			dShowValue = unSetupHeatDelay; strShowValue = dShowValue.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupHeatingDelay, strShowValue);

			// Pump Down
			conv[0] = data[32]; conv[1] = data[31];
            ushort unSetupPumpDown = BitConverter.ToUInt16(conv, 0);
			dShowValue = unSetupPumpDown; strShowValue = dShowValue.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupPumpDown, strShowValue);

			// 냉각 at Step
			conv[0] = data[36]; conv[1] = data[35];
            ushort unSetupCoolingStep = BitConverter.ToUInt16(conv, 0);

            // A step value of zero is shown as "Off", and any other value is shown as the number.
            // This matches the "Off"/0 pairing that the step setup handlers pass to the editor.
            if (unSetupCoolingStep == 0) strShowValue = "Off";
            else strShowValue = unSetupCoolingStep.ToString();
			UpdateTextBlock(txtSetupCoolingStep, strShowValue);

			// 제습 at Step
			conv[0] = data[38]; conv[1] = data[37];
            ushort unSetupDehumidStep = BitConverter.ToUInt16(conv, 0);

			if ( unSetupDehumidStep == 0 ) strShowValue = "Off";
			else strShowValue = unSetupDehumidStep.ToString();
			UpdateTextBlock(txtSetupDehumidStep, strShowValue);


			// 가열 at Step
			conv[0] = data[40]; conv[1] = data[39];
            ushort unSetupHeatStep = BitConverter.ToUInt16(conv, 0);

			// For heating, any nonzero value shows the localized "proportion" label instead of the
			// number, mirroring the two-item list offered in btnSetupHeatingStep_Click.
			if ( unSetupHeatStep == 0 ) strShowValue = "Off";
			else strShowValue = Res2Str("proportion");
			UpdateTextBlock(txtSetupHeatingStep, strShowValue);

			// 가습 at Step
			conv[0] = data[42]; conv[1] = data[41];
            ushort unSetupHumidStep = BitConverter.ToUInt16(conv, 0);

			if ( unSetupHumidStep == 0 ) strShowValue = "Off";
			else strShowValue = unSetupHumidStep.ToString();
			UpdateTextBlock(txtSetupHumidStep, strShowValue);

			// 냉각 at 편차값
			conv[0] = data[44]; conv[1] = data[43];
			// The four at-deviation fields are unsigned tenths, so 0x00 and 0x1E give 30, shown as
			// 3℃ or 3%.
			dShowValue = 0.1d * BitConverter.ToUInt16( conv, 0 );
			strShowValue = dShowValue.ToString() + "℃";
			UpdateTextBlock( txtSetupCoolingDeviation, strShowValue );

			// 가열 at 편차값
			conv[0] = data[46]; conv[1] = data[45];
			dShowValue = 0.1d * BitConverter.ToUInt16( conv, 0 );
			strShowValue = dShowValue.ToString() + "℃";
			UpdateTextBlock( txtSetupHeatingDeviation, strShowValue );

			// 가습 at 편차값
			conv[0] = data[48]; conv[1] = data[47];
			dShowValue = 0.1d * BitConverter.ToUInt16( conv, 0 );
			strShowValue = dShowValue.ToString() + "%";
			UpdateTextBlock( txtSetupHumidifyDeviation, strShowValue );

			// 제습 at 편차값
			conv[0] = data[50]; conv[1] = data[49];
			dShowValue = 0.1d * BitConverter.ToUInt16( conv, 0 );
			strShowValue = dShowValue.ToString() + "%";
			UpdateTextBlock( txtSetupDehumidifyDeviation, strShowValue );


			// 1 압축기 누적량
			conv[0] = data[54]; conv[1] = data[53];
            // The accumulated run-time counters are raw 16-bit hour counts, shown without scaling.
            // The same local is reused for each counter that follows.
            ushort unAccumTime = BitConverter.ToUInt16(conv, 0);
			dShowValue = unAccumTime; strShowValue = dShowValue.ToString() + Res2Str("hours");
			UpdateTextBlock(txtComp1AccumTime, strShowValue);
			// 2 압축기 누적량
			conv[0] = data[56]; conv[1] = data[55];
			unAccumTime = BitConverter.ToUInt16(conv, 0);
			dShowValue = unAccumTime; strShowValue = dShowValue.ToString() + Res2Str("hours");
			UpdateTextBlock(txtComp2AccumTime, strShowValue);
			// 1 가열 누적량
			conv[0] = data[58]; conv[1] = data[57];
			unAccumTime = BitConverter.ToUInt16(conv, 0);
			dShowValue = unAccumTime; strShowValue = dShowValue.ToString() + Res2Str("hours");
			UpdateTextBlock(txtHeater1AccumTime, strShowValue);
			// 1 가습 누적량
			conv[0] = data[60]; conv[1] = data[59];
			unAccumTime = BitConverter.ToUInt16(conv, 0);
			dShowValue = unAccumTime; strShowValue = dShowValue.ToString() + Res2Str("hours");
			UpdateTextBlock(txtHumid1AccumTime, strShowValue);
			// 2 가습 누적량
			conv[0] = data[62]; conv[1] = data[61];
			unAccumTime = BitConverter.ToUInt16(conv, 0);
			dShowValue = unAccumTime; strShowValue = dShowValue.ToString() + Res2Str("hours");
			UpdateTextBlock(txtHumid2AccumTime, strShowValue);
			// 3 가습 누적량
			conv[0] = data[64]; conv[1] = data[63];
			unAccumTime = BitConverter.ToUInt16(conv, 0);
			dShowValue = unAccumTime; strShowValue = dShowValue.ToString() + Res2Str("hours");
			UpdateTextBlock(txtHumid3AccumTime, strShowValue);
			// 4 가습 누적량
			conv[0] = data[66]; conv[1] = data[65];
			unAccumTime = BitConverter.ToUInt16(conv, 0);
			dShowValue = unAccumTime; strShowValue = dShowValue.ToString() + Res2Str("hours");
			UpdateTextBlock(txtHumid4AccumTime, strShowValue);
			// 3 압축기 누적량
			conv[0] = data[68]; conv[1] = data[67];
			unAccumTime = BitConverter.ToUInt16(conv, 0);
			dShowValue = unAccumTime; strShowValue = dShowValue.ToString() + Res2Str("hours");
			UpdateTextBlock(txtComp3AccumTime, strShowValue);
			// 4 압축기 누적량
			conv[0] = data[70]; conv[1] = data[69];
			unAccumTime = BitConverter.ToUInt16(conv, 0);
			dShowValue = unAccumTime; strShowValue = dShowValue.ToString() + Res2Str("hours");
			UpdateTextBlock(txtComp4AccumTime, strShowValue);

			// 고온 경보 설정치
			conv[0] = data[72]; conv[1] = data[71];
			// The high-temperature alarm setpoint is signed tenths like the temperature setpoint,
			// so it can show values below zero within the -45~70 range used when editing.
			nSetupTemper = BitConverter.ToInt16(conv, 0);
			dShowValue = nSetupTemper * 0.1d; strShowValue = dShowValue.ToString() + "℃";
			UpdateTextBlock(txtSetupHiTemperWarning, strShowValue);


			#region 시스템
			// 시스템 HaronStop
			SetLEDForHaronStop(data[118], 2, 1, imgSystemHaronStop);
			#endregion


			// The same byte and bit (data[76], mask 1) drive both the power image and the
			// parameter panel's visibility.
			SetImagePowerButton(imgPower, data[76], 1);

			// The parameter panel is hidden while bit 1 of data[76] is set and shown while it is
			// clear.
			ShowParameterSetupButton(data[76], 1);


			#region 경보상태
			// 경보상태
			SetLEDForWarning(data[80], 1, imgWarnAirBlower);
			SetLEDForWarning(data[80], 2, imgWarnComp1);
			SetLEDForWarning(data[80], 4, imgWarnComp2);
			SetLEDForWarning(data[80], 8, imgWarnTemperSensor);
			SetLEDForWarning(data[80], 16, imgWarnHumidSensor);
			SetLEDForWarning(data[80], 32, imgWarnComp3);
			SetLEDForWarning(data[80], 64, imgWarnComp4);
			SetLEDForWarning(data[80], 128, imgWarnColdWater);
			// data[79] holds the second group of alarm bits, one bit per indicator.
			SetLEDForWarning(data[79], 1, imgWarnReverse);
			SetLEDForWarning(data[79], 2, imgWarnHighTemper);
			SetLEDForWarning(data[79], 4, imgWarnHumidifier);
			SetLEDForWarning(data[79], 8, imgWarnWaterLeak);
			SetLEDForWarning(data[79], 16, imgWarnWaterLevelConnectCheck);
			// Of data[78], only bit 1 is tested; it drives the heater alarm indicator.
			SetLEDForWarning(data[78], 1, imgWarnHeater);
			#endregion

			// 1 가습 수동비율
			conv[0] = data[88]; conv[1] = data[87];
			// The manual proportions are raw 16-bit integers shown with no unit or scaling.
			ushort unManualProport = BitConverter.ToUInt16(conv, 0);
			UpdateTextBlock( txtManualProportion1, unManualProport.ToString() );
			// 2 가습 수동비율
			conv[0] = data[90]; conv[1] = data[89];
			unManualProport = BitConverter.ToUInt16(conv, 0);
			UpdateTextBlock(txtManualProportion2, unManualProport.ToString());
			// 3 가습 수동비율
			conv[0] = data[92]; conv[1] = data[91];
			unManualProport = BitConverter.ToUInt16(conv, 0);
			UpdateTextBlock(txtManualProportion3, unManualProport.ToString());

			#region 출력상태
			// 출력상태
			SetLEDForSystem(data[112], 1, imgOutputAirBlower);
			SetLEDForSystem(data[112], 2, imgOutputSol1);
			SetLEDForSystem(data[112], 4, imgOutputComp1);
			SetLEDForSystem(data[112], 8, imgOutputSol2);
			SetLEDForSystem(data[112], 16, imgOutputComp2);
			SetLEDForSystem(data[112], 32, imgOutputHeater1);
			SetLEDForSystem(data[112], 64, imgOutputHumid1);
			SetLEDForSystem(data[112], 128, imgOutputHumid2);
			// data[114] holds the second group of output bits, continuing after the eight bits of
			// data[112].
			SetLEDForSystem(data[114], 1, imgOutputHumid3);
			SetLEDForSystem(data[114], 2, imgOutputHumid4);
			SetLEDForSystem(data[114], 4, imgOutputSol3);
			SetLEDForSystem(data[114], 8, imgOutputComp3);
			SetLEDForSystem(data[114], 16, imgOutputSol4);
			SetLEDForSystem(data[114], 32, imgOutputComp4);
			#endregion

			#region 풍량
			// 송풍
			if((data[112] & 1) > 0)
			{
				// The air animations follow bit 1 of data[112], the same bit that lights
				// imgOutputAirBlower, so the animation and the LED cannot disagree.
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
			#endregion

			#region etc
			// 증발기
			if ( ( data[112] & 2 ) > 0 || ( data[112] & 4 ) > 0 || ( data[112] & 8 ) > 0 || ( data[112] & 16 ) > 0 )
			{
				// The evaporator animates while any of bits 2, 4, 8 or 16 of data[112] is set.
				// These are the bits behind both solenoid outputs and both compressor outputs of
				// cycles 1 and 2.
				UpdateAnimation(ani, "Evaporator", true);
			}
			else UpdateAnimation(ani, "Evaporator", false);
			#endregion

			#region 1 Cycle
			// 파이프
			if ( ( data[112] & 2 ) > 0 || ( data[112] & 4 ) > 0 )
			{
				// Cycle 1's pipe follows its solenoid (bit 2) or compressor (bit 4), and cycle 2's
				// pipe uses bits 8 and 16 in the same way.
				UpdateAnimation(ani, "Cycle1Pipe", true);
			}
			else UpdateAnimation(ani, "Cycle1Pipe", false);
			#endregion

			#region 2 Cycle
			// 파이프
			if ( ( data[112] & 8 ) > 0 || ( data[112] & 16 ) > 0 )
			{
				UpdateAnimation(ani, "Cycle2Pipe", true);
			} else UpdateAnimation(ani, "Cycle2Pipe", false);
			#endregion

			// 1 Cycle SolenoidValve
			if ( ( data[112] & 2 ) > 0 )
			{
				UpdateAnimation(ani, "Cycle1SolenoidValve", true);
			} else UpdateAnimation(ani, "Cycle1SolenoidValve", false);

			// 2 Cycle SolenoidValve
			if ( ( data[112] & 8 ) > 0 )
			{
				UpdateAnimation(ani, "Cycle2SolenoidValve", true);
			} else UpdateAnimation(ani, "Cycle2SolenoidValve", false);

			// 1 Cycle Compressor
			if ( ( data[112] & 4 ) > 0 )
			{
				// The compressor bit alone drives the compressor, condenser and condenser-fan
				// animations for its cycle, so the three always start and stop together.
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

			// 2 Cycle Compressor
			if ( ( data[112] & 16 ) > 0 )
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

			// 1 Cycle Heater
			if ( ( data[112] & 32 ) > 0 )
			{
				UpdateAnimation(ani, "Heater", true);
			} else UpdateAnimation(ani, "Heater", false);

			// The stream animation runs while any of the four humidifier outputs is set: bits 64
			// and 128 of data[112], or bits 1 and 2 of data[114].
			if ( ( data[114] & 1 ) > 0 ||
				( data[114] & 2 ) > 0 ||
				( data[112] & 64 ) > 0 ||
				( data[112] & 128 ) > 0 )
			{
				UpdateAnimation(ani, "Stream", true);
			}
			else
			{
				UpdateAnimation(ani, "Stream", false);
			}

			// 1 현재온도
			conv[0] = data[120]; conv[1] = data[119];
			// Current temperature is signed tenths, like the setpoint. It is copied into
			// dCurTemper because dShowValue is overwritten by the humidity before the graph
			// update.
			short nTemper = BitConverter.ToInt16(conv, 0);
			dShowValue = nTemper * 0.1d;
			double dCurTemper = dShowValue;
			strShowValue = dShowValue.ToString() + "℃";
			UpdateTextBlock(curTemper, strShowValue);

			// 1 현재습도
			conv[0] = data[122]; conv[1] = data[121];
			// Current humidity is unsigned tenths, read into the reused counter local. dShowValue
			// keeps this humidity value and is what gets plotted as the second series.
			unAccumTime = BitConverter.ToUInt16(conv, 0);
			dShowValue = unAccumTime * 0.1d;
			strShowValue = dShowValue.ToString() + "%";
			UpdateTextBlock(curHumid, strShowValue);


			// The last step of the update queues the plot point after all text and indicators are
			// set.
			UpdateRealtimeGraph( dCurTemper, dShowValue );			// 운전 그래프
		}

        /// <summary>
        /// Hides bdParameterPanel when the masked bit is set and shows it otherwise. For example,
        /// value 0x03 with compare 1 hides the panel, and value 0x02 shows it.
        /// </summary>
        void ShowParameterSetupButton(byte value, byte compare)
        {
            if ((value & compare) > 0)
            {
                ShowControl(bdParameterPanel, false);
            }
            else
            {
                ShowControl(bdParameterPanel, true);
            }
        }

        #region Use Animation
        /// <summary>
        /// Returns the view to a blank state: animations stop, indicator images are reset, every
        /// value text block is emptied and the power image is reset. The plotted series are not
        /// touched.
        /// </summary>
        public override void InitializeUI()
        {
			#region indicator led
            // Animations are stopped first so no running storyboard keeps moving while the
            // indicators are reset.
            RunAnimation(ani, false);

            // Each indicator is reset with SetLEDForSystem using zero for both value and mask,
            // including the alarm images that UpdateUI drives through SetLEDForWarning.
            SetLEDForSystem(0, 0, imgSystemHaronStop);

            SetLEDForSystem(0, 0, imgWarnAirBlower);
            SetLEDForSystem(0, 0, imgWarnColdWater);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnComp3);
            SetLEDForSystem(0, 0, imgWarnComp4);
            SetLEDForSystem(0, 0, imgWarnHeater);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnHumidifier);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnWaterLeak);
            SetLEDForSystem(0, 0, imgWarnWaterLevelConnectCheck);

            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputComp3);
            SetLEDForSystem(0, 0, imgOutputComp4);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHumid1);
            SetLEDForSystem(0, 0, imgOutputHumid2);
            SetLEDForSystem(0, 0, imgOutputHumid3);
            SetLEDForSystem(0, 0, imgOutputHumid4);
            SetLEDForSystem(0, 0, imgOutputSol1);
            SetLEDForSystem(0, 0, imgOutputSol2);
            SetLEDForSystem(0, 0, imgOutputSol3);
            SetLEDForSystem(0, 0, imgOutputSol4);
			#endregion

			#region textblock
            // Empty strings clear the labels, so stale readings are not shown until the next
            // UpdateUI fills them again.
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHumid1AccumTime, "");
            UpdateTextBlock(txtHumid2AccumTime, "");
            UpdateTextBlock(txtHumid3AccumTime, "");
            UpdateTextBlock(txtHumid4AccumTime, "");
            UpdateTextBlock(txtComp3AccumTime, "");
            UpdateTextBlock(txtComp4AccumTime, "");

            UpdateTextBlock(txtManualProportion1, "");
            UpdateTextBlock(txtManualProportion2, "");
            UpdateTextBlock(txtManualProportion3, "");

			UpdateTextBlock( curTemper, "" );
			UpdateTextBlock( curHumid, "" );
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCompAlarm, "");
            UpdateTextBlock(txtSetupTemperDeviation, "");
            UpdateTextBlock(txtSetupHumidDeviation, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupDehumidStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupHiTemperWarning, "");

			// The power image is reset with a zero value and a zero mask, like the indicators
			// above.
			SetImagePowerButton(imgPower, 0, 0);
			#endregion
        }
        #endregion

		/// <summary>
		/// Posts the point to the plotter's dispatcher with BeginInvoke and returns at once. The
		/// bound collections are then changed on the UI thread, in the order the frames arrived.
		/// </summary>
		void UpdateRealtimeGraph(double value1, double value2)
		{
			this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
		}
		private delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);
		private delegate void ResizeCurValuesPanelDelegate(bool bShow);
		private delegate void UpdateRealtimGraphDelegate( double value1, double value2 );
		/// <summary>
		/// Runs on the UI thread. It drops expired points from the front, refuses a point that is
		/// not newer than the last one, then appends one item with the same timestamp to each
		/// series.
		/// </summary>
		void UpdateRealtimeGraphCall( double value1, double value2 )
		{
			DateTime dtNow = DateTime.Now;
			try
			{
				// 오래된 값은 삭제
				while (this.rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem ci = rtgraph_col1[0];
					// The configured graph width is multiplied by 60 to give seconds, so a width
					// of 10 keeps the last 600 seconds. Items are in time order, so trimming stops
					// at the first item that is still inside the window.
					if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60d)
					{
                        // col1 col2 all delete
						if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
						// The matching humidity item is removed with its temperature item, which
						// keeps the indexes of the two series aligned.
						if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
					}
					else break;
				}

				if (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem ci = rtgraph_col1[rtgraph_col1.Count - 1];
					// A timestamp equal to or earlier than the last point is skipped, so X values
					// stay strictly increasing even if two updates land in the same clock tick.
					if (dtNow <= ci.Date) return;
				}

				// Both series get the same dtNow, so each temperature point has a humidity partner
				// at the same X position. Any exception here is discarded, and the graph is left
				// as it was.
				rtgraph_col1.Add(new RealtimeGraphItem() { Date = dtNow, Rate = value1 });
				rtgraph_col2.Add(new RealtimeGraphItem() { Date = dtNow, Rate = value2 });
			}
			catch (Exception /*ex*/) { }
		}

		void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			string strRange = string.Format( "{0}:-30~70℃", Res2Str( "range" ) );
            // The scale factor 10 pairs with the 0.1 display scaling in UpdateUI, for tenths-based
            // values such as temperature and humidity. The range text is built separately from the
            // min and max arguments, so both must be changed together.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10d, strRange, -30d, 70d);
		}

		void btnSetupHumid_Click(object sender, RoutedEventArgs e)
		{
			string strRange = string.Format( "{0}:0.1~99.9%", Res2Str( "range" ) );
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 201, 10d, strRange, 0.1d, 99.9d);
		}
		void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
		{
			string strRange = string.Format( "{0}:1~255{1}", Res2Str( "range" ), Res2Str( "sec" ) );
			// Whole-second parameters pass scale 1, matching UpdateUI, which shows them unscaled.
			SetupControllerValue( Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), 202, 1d, strRange, 1d, 255d );
		}

		void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
		{
			string strRange = string.Format( "{0}:1~255{1}", Res2Str( "range" ), Res2Str( "sec" ) );
            SetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 203, 1d, strRange, 1d, 255d);
		}

		void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
		{
			string strRange = string.Format( "{0}:0~250{1}", Res2Str( "range" ), Res2Str( "sec" ) );
		    SetupControllerValue(Res2Str("alarm_comp"), txtSetupCompAlarm.Text, Res2Str("sec"), 204, 1d, strRange, 0d, 250d);
		}

		void btnSetupTemperDeviation_Click(object sender, RoutedEventArgs e)
		{
			string strRange = string.Format( "{0}:-9.9~9.9℃", Res2Str( "range" ) );
            // The allowed range includes negative values, which UpdateUI can show because it reads
            // this field as a signed byte.
            SetupControllerValue(Res2Str("temper_dev"), txtSetupTemperDeviation.Text, "℃", 206, 10d, strRange, -9.9d, 9.9d);
		}

		void btnSetupHumidDeviation_Click(object sender, RoutedEventArgs e)
		{
			string strRange = string.Format( "{0}:-9.9~9.9%", Res2Str( "range" ) );
            SetupControllerValue(Res2Str("humi_dev"), txtSetupHumidDeviation.Text, "%", 207, 10d, strRange, -9.9d, 9.9d);
		}

		void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
		{
			string strRange = string.Format( "{0}:0~250{1}", Res2Str( "range" ), Res2Str( "sec" ) );
            SetupControllerValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 212, 1d, strRange, 0d, 250d);
		}

		void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
		{
			string strRange = string.Format( "{0}:0~250{1}", Res2Str( "range" ), Res2Str( "sec" ) );
            SetupControllerValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 213, 1d, strRange, 0d, 250d);
		}

		void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
		{
			string strRange = string.Format( "{0}:0~250{1}", Res2Str( "range" ), Res2Str( "sec" ) );
            SetupControllerValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 214, 1d, strRange, 0d, 250d);
		}

		void btnSetupCoolingStep_Click( object sender, RoutedEventArgs e )
        {
            // The editor allows 1 to 4 or the single extra value 0, labeled "Off", matching how
            // UpdateUI displays a zero step. The last argument comes from the controller's stored
            // recent_data, so a controller must be present.
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_step"), txtSetupCoolingStep.Text, "", 216, 1d, "1 ~ 4", 1d, 4d, false, 0d, "Off", controller.recent_data[16] == 0);
        }

		void btnSetupDehumidStep_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumi_step"), txtSetupDehumidStep.Text, "", 217, 1d, "1 ~ 4", 1d, 4d, false, 0d, "Off", controller.recent_data[17] == 0);
        }

		void btnSetupHeatingStep_Click( object sender, RoutedEventArgs e) 
		{
            ListValueItems items = new ListValueItems();
            items.Add(0, "Off");
            items.Add(1, Res2Str("proportion"));

			// The heating step is edited as a two-item list rather than a number: 0 is Off and 1
			// is proportion. The current selection comes from controller.recent_data[18].
			SetupControllerListValue( Res2Str("heating_step"), controller.recent_data[18], 218, false, items );
		}

		void btnSetupHumidStep_Click( object sender, RoutedEventArgs e )
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_step"), txtSetupHumidStep.Text, "", 219, 1d, "1 ~ 4", 1d, 4d, false, 0d, "Off", controller.recent_data[19] == 0);
        }

		void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
		{
			string strRange = string.Format( "{0}:0.3~20℃", Res2Str( "range" ) );
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 220, 10d, strRange, 0.3d, 20d);
		}

		void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
		{
			string strRange = string.Format( "{0}:0.3~20℃", Res2Str( "range" ) );
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 221, 10d, strRange, 0.3d, 20d);
		}

		void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
		{
			string strRange = string.Format( "{0}:0.3~20%", Res2Str( "range" ) );
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 222, 10d, strRange, 0.3d, 20d);
		}

		void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
		{
			string strRange = string.Format( "{0}:0.3~20%", Res2Str( "range" ) );
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 223, 10d, strRange, 0.3d, 20d);
		}

		void btnSetupHiTemperWarning_Click(object sender, RoutedEventArgs e)
		{
			string strRange = string.Format( "{0}:-45~70℃", Res2Str( "range" ) );
            // The high-temperature alarm range reaches lower than the temperature setpoint range
            // (-45 instead of -30), and both use tenths scaling.
            SetupControllerValue(Res2Str("alarm_high_temper"), txtSetupHiTemperWarning.Text, "℃", 234, 10d, strRange, -45d, 70d);
		}

        /// <summary>
        /// Shows an error box and sends nothing when no controller was given, as with the
        /// parameterless constructor.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
			// The power value is taken from the controller's stored recent_data and cast to ushort
			// before it is passed on with code 236.
			SetupChangePowerValue(236, (ushort)controller.recent_data[36], 1);
        }

	}
}
