/*
 * Decodes a chiller status frame into setpoint labels, status and warning LEDs, equipment
 * animations and a rolling temperature graph, and opens setup dialogs to send new values. UpdateUI
 * reads 16-bit big-endian fields; field n sits at bytes 2n+3 and 2n+4. It writes text through
 * UpdateTextBlock and passes the current temperature to UpdateRealtimeGraph, which queues the
 * append onto the plotter's dispatcher. Either constructor must create and bind rtgraph_col1
 * before frames arrive. Click handlers pass the shown text and limits to base-class setup helpers,
 * and InitializeUI blanks the view back to its idle look.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;

using Util;
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using DynamicDataDisplay.Markers.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts.Shapes;

namespace XProtocol.DetailView
{
	public partial class DV_Chiller2CycleV24 : BaseDetailView
	{
        /// <summary>
        /// The single series behind the plotter's line. Items stay in ascending Date order because
        /// UpdateRealtimeGraphCall drops any sample that is not newer than the last one.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;
   
        /// <summary>
        /// Builds the view without a controller, so controller is not assigned here and
        /// imgPower_MouseUp shows its error box instead of sending.
        /// </summary>
        public DV_Chiller2CycleV24()
        {
            InitializeComponent();

            System.Windows.Media.Color[] color = { System.Windows.Media.Color.FromRgb(255, 161, 0) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // The collection is bound here once, and the graph methods only add to or trim this
            // same instance, so it must not be replaced later.
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col1),
                color[0],
                2,
                Res2Str("temper")
            );

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

		/// <summary>
		/// Same graph setup as the parameterless constructor, plus the controller that the setup
		/// handlers read recent_data from and the name shown in txtDetailController.
		/// </summary>
		public DV_Chiller2CycleV24(Common.Controller ctrl, string controllerName)
		{
			this.InitializeComponent();
			this.controller = ctrl;
			UpdateTextBlock(txtDetailController, controllerName);

            System.Windows.Media.Color[] color = { System.Windows.Media.Color.FromRgb(255, 161, 0) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col1),
                color[0],
                2,
                Res2Str("temper")
            );

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
		}
        #region ========== realtime graph ==========
        /// <summary>
        /// The plotter takes X from each item's Date, converted through dateAxis, and Y from Rate,
        /// so the drawn line is whatever the collection currently holds.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> rtso = new EnumerableDataSource<RealtimeGraphItem>(rates);
            rtso.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            rtso.SetYMapping(ci => ci.Rate);

            return rtso;
        }
        #endregion

		/// <summary>
		/// Null or empty frames are ignored and leave the display unchanged; otherwise indices up
		/// to 48 are read, so a frame needs at least 49 bytes.
		/// </summary>
		public override void UpdateUI(byte[] data)
		{
            if (data == null) return;
            if (data.Length == 0) return;

			byte[] tmp_data = new byte[2];

			// Setup Temperature : PV*10
			tmp_data[0] = data[4];
			// The byte swap into tmp_data makes data[3] the high byte on a little-endian host:
			// 0x00,0xFA gives 250, shown as 25.0℃, and 0xFF,0x9C gives -100, shown as -10.0℃.
			tmp_data[1] = data[3];
			Int16 val = BitConverter.ToInt16(tmp_data, 0);
			double dv = (double)val * 0.1;
			string msg = dv.ToString() + "℃";
			UpdateTextBlock(setupTemper, msg);
			UpdateTextBlock(txtSetupTemper, msg);

			// Setup Cooling Tolerance : PV*10
			tmp_data[0] = data[6];
			tmp_data[1] = data[5];
			val = BitConverter.ToInt16(tmp_data, 0);
			dv = (double)val * 0.1;
			msg = dv.ToString() + "℃";
			UpdateTextBlock(txtSetupCoolingTolerance, msg);

			// Setup Compressor Delay Time
			tmp_data[0] = data[10];
			tmp_data[1] = data[9];
			// Durations are read unsigned, so 0xFF,0xFF shows as 65535 rather than -1.
			UInt16 uval = BitConverter.ToUInt16(tmp_data, 0);
			msg = uval.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupCompDelay, msg);

			// Setup Pump Down Time
			tmp_data[0] = data[12];
			tmp_data[1] = data[11];
			uval = BitConverter.ToUInt16(tmp_data, 0);
			msg = uval.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupPumpDownTime, msg);

			// Setup Sensor Calibration
			sbyte sval = (sbyte)data[14];
			dv = (double)sval * 0.1;
			msg = dv.ToString() + "℃";
			UpdateTextBlock(txtSetupSensorCal, msg);

			// Setup Power Cut Return Time
			tmp_data[0] = data[16];
			tmp_data[1] = data[15];
			uval = BitConverter.ToUInt16(tmp_data, 0);
			msg = uval.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupPowerCutReturnTime, msg);

			// Setup Stop Delay Time
			tmp_data[0] = data[18];
			tmp_data[1] = data[17];
			uval = BitConverter.ToUInt16(tmp_data, 0);
			msg = uval.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupStopDelayTime, msg);

			// Setup Warmup Temperature : PV*10
			tmp_data[0] = data[22];
			tmp_data[1] = data[21];
			val = BitConverter.ToInt16(tmp_data, 0);
			dv = (double)val * 0.1;
			msg = dv.ToString() + "℃";
			UpdateTextBlock(txtSetupWarmupTemper, msg);

			// Setup Warmup / Freezing warmup Run
			tmp_data[0] = data[24];
			tmp_data[1] = data[23];
			uval = BitConverter.ToUInt16(tmp_data, 0);
			// Zero shows the warming-up label; any other value shows freeze protection.
			UpdateTextBlock(txtSetupFreezingWarmupRun, (uval==0) ? Res2Str("warmingup") : Res2Str("freeze_protection"));

			// data[26] is the low byte of field 11 and supplies the power bit (mask 1) and five
			// equipment bits. data[25], its high byte, carries the second compressor and second
			// solenoid.
			SetImagePowerButton(imgPower, data[26], 1);

			SetLEDForSystem(data[26], 2, imgSystemPump);
			SetLEDForSystem(data[26], 4, imgSystemComp1);
			SetLEDForSystem(data[26], 8, imgSystemSol1);
			SetLEDForSystem(data[26], 16, imgSystemWaterSupply);
			SetLEDForSystem(data[26], 32, imgSystemHeater);
			SetLEDForSystem(data[25], 1, imgSystemComp2);
			SetLEDForSystem(data[25], 2, imgSystemSol2);

			// Remote stop depends on bit 128 of two separate bytes, data[36] and data[38].
			SetLEDForRemoteStop4(data[36], 128, data[38], 128, imgRemoteStop );

			// Animation
			if ((data[26] & 2) > 0) UpdateAnimation(ani, "Pump", true); else UpdateAnimation(ani, "Pump", false);
			if ((data[26] & 4) > 0) UpdateAnimation(ani, "Compressor1", true); else UpdateAnimation(ani, "Compressor1", false);
			if ((data[25] & 1) > 0) UpdateAnimation(ani, "Compressor2", true); else UpdateAnimation(ani, "Compressor2", false);
			if ((data[26] & 8) > 0) UpdateAnimation(ani, "SolenoidValve1", true); else UpdateAnimation(ani, "SolenoidValve1", false);
			if ((data[25] & 2) > 0) UpdateAnimation(ani, "SolenoidValve2", true); else UpdateAnimation(ani, "SolenoidValve2", false);
			// Pipe1 runs while compressor 1 or solenoid 1 is on (bits 4 or 8 of data[26]). Pipe2
			// follows bits 1 or 2 of data[25] the same way.
			if ((data[26] & 4) > 0 || (data[26] & 8) > 0) UpdateAnimation(ani, "Pipe1", true); else UpdateAnimation(ani, "Pipe1", false);
			if ((data[25] & 1) > 0 || (data[25] & 2) > 0) UpdateAnimation(ani, "Pipe2", true); else UpdateAnimation(ani, "Pipe2", false);
			// Defrost follows bit 32 of data[26], the same bit that lights imgSystemHeater.
			if ((data[26] & 32) > 0) UpdateAnimation(ani, "Defrost", true); else UpdateAnimation(ani, "Defrost", false);


			// data[28] holds eight warning bits, and data[27] holds four more in its low bits.
			SetLEDForWarning(data[28], 1, imgWarnComp2);
			SetLEDForWarning(data[28], 2, imgWarnLP1);
			SetLEDForWarning(data[28], 4, imgWarnPump);
			SetLEDForWarning(data[28], 8, imgWarnComp1);
			SetLEDForWarning(data[28], 16, imgWarnReverse);
			SetLEDForWarning(data[28], 32, imgWarnWaterCircular);
			SetLEDForWarning(data[28], 64, imgWarnSensor);
			SetLEDForWarning(data[28], 128, imgWarnLP2);
			SetLEDForWarning(data[27], 1, imgWarnLowWater);
			SetLEDForWarning(data[27], 2, imgWarnLP1Uncomportable);
			SetLEDForWarning(data[27], 4, imgWarnLP2Uncomportable);
			SetLEDForWarning(data[27], 8, imgWarnSensor2);

			// Current Temperature : PV*10
			tmp_data[0] = data[30];
			tmp_data[1] = data[29];
			val = BitConverter.ToInt16(tmp_data, 0);
			dv = (double)val * 0.1;
			// Saved separately because dv is reused for later fields; this is the value that gets
			// plotted.
			double realtime_rate = dv;
			// F1 always prints one decimal, unlike the setpoint labels, which use plain ToString.
			msg = String.Format("{0:F1}℃", dv);
			UpdateTextBlock(curTemper, msg);

			// Current Real Temperature : PV*10
			tmp_data[0] = data[32];
			tmp_data[1] = data[31];
			val = BitConverter.ToInt16(tmp_data, 0);
			dv = (double)val * 0.1;
            msg = String.Format("{0:F1}℃", dv);
			UpdateTextBlock(curRealTemper, msg);

			// Setup Real Temperature : PV*10
			tmp_data[0] = data[40];
			tmp_data[1] = data[39];
			val = BitConverter.ToInt16(tmp_data, 0);
			dv = (double)val * 0.1;
			msg = dv.ToString() + "℃";
			UpdateTextBlock(txtSetupRealTemper, msg);

			// Setup Real Temperature Tolerance : PV*10
			tmp_data[0] = data[42];
			tmp_data[1] = data[41];
			val = BitConverter.ToInt16(tmp_data, 0);
			dv = (double)val * 0.1;
			msg = dv.ToString() + "℃";
			UpdateTextBlock(txtSetupRealTemperTolerance, msg);

			// Setup System Mode 
			tmp_data[0] = data[44];
			tmp_data[1] = data[43];
			val = BitConverter.ToInt16(tmp_data, 0);
			// Zero shows the chiller label; any nonzero value shows the oil label.
			UpdateTextBlock(txtSetupSystemMode, (val==0) ? Res2Str("chiller") : Res2Str("oil"));

			// Setup Real Temperature Sensor Using
			tmp_data[0] = data[46];
			tmp_data[1] = data[45];
			val = BitConverter.ToInt16(tmp_data, 0);
			UpdateTextBlock(txtSetupRealTemperSensorUsing, (val==0) ? Res2Str("unused") : Res2Str("used") );
            // The panel follows the same flag, so switching the sensor off collapses that row.
            ShowRealTemperPanel((val == 0) ? false : true);

			// Setup Cooling Delay : 0~240초
			tmp_data[0] = data[48];
			tmp_data[1] = data[47];
			val = BitConverter.ToInt16(tmp_data, 0);
			UpdateTextBlock(txtSetupCoolingDelay, val.ToString() + Res2Str("sec"));

            // The graph sample is queued last, after every label has been updated.
            UpdateRealtimeGraph(realtime_rate);
		}
        #region ========== realtime graph ==========
        private void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke queues the append on the plotter's thread and returns at once. This lets
            // UpdateUI run off the UI thread without touching the collection directly.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        delegate void UpdateRealtimGraphDelegate(double value1);
        // RealtimePlotter 에 그래프 업데이트
        private void UpdateRealtimeGraphCall(double value1)
        {
            // If two samples share the same clock reading, the second one is dropped by the check
            // below.
            DateTime now = DateTime.Now;

            try
            {
                // Trims from the front while the oldest item is older than RealtimeGraphWidth
                // minutes; with a width of 10, anything over 600 s old is removed. Because items
                // are oldest-first, the loop can stop at the first one still in range.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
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
                    RealtimeGraphItem last = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Rejects samples that are not strictly newer than the last one, which keeps
                    // the order the trim loop relies on.
                    if (now <= last.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = now,
                    Rate = value1
                });
            }
            catch( Exception e )
            {
                // Any exception from the trim or append is logged and the sample is lost, so the
                // dispatcher callback does not throw.
                Util.Logging.PrintLog("DV_Chiller2CycleV24::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }
        #endregion

        #region ========== Cur values panel height resize ==========
        /// <summary>
        /// Resizes at once on the panel's own thread; otherwise it queues the same call on that
        /// panel's dispatcher.
        /// </summary>
        private void ShowRealTemperPanel( bool bShow )
        {
            if (RealTemperInCurValuesPanel.CheckAccess())
                ShowRealTemperInCurValuesPanelCall(bShow);
            else
                RealTemperInCurValuesPanel.Dispatcher.BeginInvoke(new ShowRealTemperInCurValuesPanelDelegate(ShowRealTemperInCurValuesPanelCall), bShow);
        }

	    private delegate void ResizeCurValuesPanelDelegate(bool bShow);
        private delegate void ShowRealTemperInCurValuesPanelDelegate(bool bShow);

        /// <summary>
        /// 45 is the row height when the panel is shown; 0 collapses the row.
        /// </summary>
        private void ShowRealTemperInCurValuesPanelCall(bool bShow)
        {
            if (bShow)
                RealTemperInCurValuesPanel.Height = new GridLength(45);
            else
                RealTemperInCurValuesPanel.Height = new GridLength(0);
        }
        #endregion		

        #region ========== Setup Event Handlers ==========
		/// <summary>
		/// In every handler, the number (200 here) is 200 plus the index of the field UpdateUI
		/// decodes for the same setting. The multiplier 10 matches that field's tenths decoding,
		/// while fields in seconds pass 1.
		/// </summary>
		private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			string strRange = String.Format("{0} : -35~70℃", Res2Str("range") );

			SetupControllerValue(
				Res2Str("set_temp"),
				txtSetupTemper.Text,
				"℃",
				200,
				10,
				strRange,
				-35, 70);
		}

		/// <summary>
		/// Tolerance limits are 0.1 to 5℃ with multiplier 10, matching the tenths reading of bytes
		/// 5 and 6.
		/// </summary>
		private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
		{
			string strRange = String.Format("{0} : 0.1~5℃", Res2Str("range") );

			SetupControllerValue(
				Res2Str("cooling_dev"),
				txtSetupCoolingTolerance.Text,
				"℃",
				201,
				10,
				strRange,
				0.1,
				5);
		}

		/// <summary>
		/// Delays in seconds use multiplier 1 and the limits 0 to 240, the same as the other timing
		/// handlers below.
		/// </summary>
		private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
		{
			string strRange = String.Format("{0} : 0~240{1}", Res2Str("range"), Res2Str("sec")  );

			ParameterSetupControllerValue(
				Res2Str("comp_delay"),
				txtSetupCompDelay.Text,
				Res2Str("sec"),
				203,
				1,
				strRange,
				0,
				240);
		}

		private void btnSetupPumpDownTime_Click(object sender, RoutedEventArgs e)
		{
			string strRange = String.Format("{0} : 0~240{1}", Res2Str("range"), Res2Str("sec")  );

			ParameterSetupControllerValue(
				Res2Str("pump_down"),
				txtSetupPumpDownTime.Text,
				Res2Str("sec"),
				204,
				1,
				strRange,
				0,
				240);
		}

		/// <summary>
		/// Limits of ±9.9℃ with multiplier 10 give ±99, which fits the signed byte UpdateUI reads
		/// back from data[14].
		/// </summary>
		private void btnSetupSensorCal_Click(object sender, RoutedEventArgs e)
		{
			string strRange = String.Format("{0} : -9.9~9.9℃", Res2Str("range") );

			ParameterSetupControllerValue(
				Res2Str("sensor_cal"),
				txtSetupSensorCal.Text,
				"℃",
				205,
				10,
				strRange,
				-9.9,
				9.9);
		}

		private void btnSetupPowerCutReturnTime_Click(object sender, RoutedEventArgs e)
		{
			string strRange = String.Format("{0} : 0~240{1}", Res2Str("range"), Res2Str("sec")  );

			ParameterSetupControllerValue(
				Res2Str("outage_recovery"),
				txtSetupPowerCutReturnTime.Text,
				Res2Str("sec"),
				206,
				1,
				strRange,
				0,
				240);
		}

		private void btnSetupStopDelayTime_Click(object sender, RoutedEventArgs e)
		{
			string strRange = String.Format("{0} : 0~240{1}", Res2Str("range"), Res2Str("sec")  );

			ParameterSetupControllerValue(
				Res2Str("stop_delay"),
				txtSetupStopDelayTime.Text,
				Res2Str("sec"),
				207,
				1,
				strRange,
				0,
				240);
		}

		private void btnSetupWarmupTemper_Click(object sender, RoutedEventArgs e)
		{
			string strRange = String.Format("{0} : -35~70℃", Res2Str("range") );

			ParameterSetupControllerValue(
				Res2Str("warmingup_temper"),
				txtSetupWarmupTemper.Text,
				"℃",
				209,
				10,
				strRange,
				-35,
				70);
		}

		/// <summary>
		/// The choices 0 and 1 match the labels UpdateUI shows for zero and nonzero. The current
		/// selection comes from recent_data[10], field 10, which pairs with number 210.
		/// </summary>
		private void btnSetupFreezingWarmupRun_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
			item.Add(0, Res2Str("warmingup"));
			item.Add(1, Res2Str("freeze_protection"));

			SetupControllerListValue(
				Res2Str("warmingup_freeze_protect"),
				controller.recent_data[10],
				210,
				true,
				item);
		}

		/// <summary>
		/// Field 18, bytes 39 and 40, uses the same -35 to 70℃ range and tenths multiplier as the
		/// main setpoint.
		/// </summary>
		private void btnSetupRealTemper_Click(object sender, RoutedEventArgs e)
		{
			string strRange = String.Format("{0} : -35~70℃", Res2Str("range") );

			SetupControllerValue(
				Res2Str("room_temp"),
				txtSetupRealTemper.Text,
				"℃",
				218,
				10,
				strRange,
				-35, 70);
		}

		private void btnSetupRealTemperTolerance_Click(object sender, RoutedEventArgs e)
		{
			string strRange = String.Format("{0} : 0.1~5℃", Res2Str("range") );

			SetupControllerValue(
				Res2Str("room_temp_dev"),
				txtSetupRealTemperTolerance.Text,
				"℃",
				219,
				10,
				strRange,
				0.1,
				5);
		}

		/// <summary>
		/// The current choice comes from recent_data[20], the field UpdateUI reads at bytes 43 and
		/// 44.
		/// </summary>
		private void btnSetupSystemMode_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
			item.Add(0, Res2Str("chiller") );
			item.Add(1, Res2Str("oil") );

			SetupControllerListValue(
				Res2Str("system_mode"),
				controller.recent_data[20],
				220,
				true,
				item);
		}

		/// <summary>
		/// Stores 2 rather than 1 for used. UpdateUI treats any nonzero value as used, so this
		/// still shows the label and opens the panel.
		/// </summary>
		private void btnSetupRealTemperSensorUsing_Click(object sender, RoutedEventArgs e)
		{
			SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
			item.Add(0, Res2Str("unused"));
			item.Add(2, Res2Str("used"));

			SetupControllerListValue(
				Res2Str("use_room_temp_sensor"),
				controller.recent_data[21],
				221,
				true,
				item);
		}

		/// <summary>
		/// Field 22, bytes 47 and 48, is the last field UpdateUI reads.
		/// </summary>
		private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
		{
			string strRange = String.Format("{0} : 0~240{1}", Res2Str("range"), Res2Str("sec")  );

			ParameterSetupControllerValue(
				Res2Str("cooling_delay"),
				txtSetupCoolingDelay.Text,
				Res2Str("sec"),
				222,
				1,
				strRange,
				0,
				240);
		}
        #endregion

        #region ========== Power Event Handlers ==========
		/// <summary>
		/// Sends through SetupChangePowerValue using number 211 and stored field 11; the power bit
		/// shown from data[26] is in that field's low byte.
		/// </summary>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (controller == null)
			{
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"),
                    Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			SetupChangePowerValue(211, (ushort)controller.recent_data[11], 1);
		}
        #endregion

		/// <summary>
		/// Returns the view to its idle look: animation stopped, each LED cleared with a zero value
		/// and mask (warning images too, through the system helper), every label blanked and the
		/// power button reset. The graph collection is not cleared here.
		/// </summary>
		public override void InitializeUI()
		{
			RunAnimation(ani, false);

			SetLEDForSystem(0, 0, imgSystemPump);
			SetLEDForSystem(0, 0, imgSystemComp1);
			SetLEDForSystem(0, 0, imgSystemSol1);
			SetLEDForSystem(0, 0, imgSystemWaterSupply);
			SetLEDForSystem(0, 0, imgSystemHeater);
			SetLEDForSystem(0, 0, imgSystemComp2);
			SetLEDForSystem(0, 0, imgSystemSol2);
			SetLEDForSystem(0, 0, imgRemoteStop);

			SetLEDForSystem(0, 0, imgWarnComp2);
			SetLEDForSystem(0, 0, imgWarnLP1);
			SetLEDForSystem(0, 0, imgWarnPump);
			SetLEDForSystem(0, 0, imgWarnComp1);
			SetLEDForSystem(0, 0, imgWarnReverse);
			SetLEDForSystem(0, 0, imgWarnWaterCircular);
			SetLEDForSystem(0, 0, imgWarnSensor);
			SetLEDForSystem(0, 0, imgWarnLP2);
			SetLEDForSystem(0, 0, imgWarnLowWater);
			SetLEDForSystem(0, 0, imgWarnLP1Uncomportable);
			SetLEDForSystem(0, 0, imgWarnLP2Uncomportable);
			SetLEDForSystem(0, 0, imgWarnSensor2);

			UpdateTextBlock(setupTemper, "");
			UpdateTextBlock(curTemper, "");
			UpdateTextBlock(curRealTemper, "");
			UpdateTextBlock(txtSetupTemper, "");
			UpdateTextBlock(txtSetupCoolingTolerance, "");
			UpdateTextBlock(txtSetupCompDelay, "");
			UpdateTextBlock(txtSetupPumpDownTime, "");
			UpdateTextBlock(txtSetupSensorCal, "");
			UpdateTextBlock(txtSetupPowerCutReturnTime, "");
			UpdateTextBlock(txtSetupStopDelayTime, "");			
			UpdateTextBlock(txtSetupWarmupTemper, "");
			UpdateTextBlock(txtSetupFreezingWarmupRun, "");
			UpdateTextBlock(txtSetupRealTemper, "");
			UpdateTextBlock(txtSetupRealTemperTolerance, "");
			UpdateTextBlock(txtSetupSystemMode, "");
			UpdateTextBlock(txtSetupRealTemperSensorUsing, "");
			UpdateTextBlock(txtSetupCoolingDelay, "");

			SetImagePowerButton(imgPower, 0, 0);
		}
	}
}
