/*
 * Code-behind for a WPF detail view of one controller. It mirrors received register frames into a
 * shared model and turns button clicks into calls to the base view's setup helpers. UpdateUI hands
 * each non-empty frame to the model. While the defrost-schedule dialog is open, it also copies the
 * controller clock and the twelve defrost start times into that dialog's chart. Most click
 * handlers fix a register address, a scale of 1 or 10, a unit, a range text and limits, and read
 * the current raw value from controller.recent_data at index addr - 200. The defrost-schedule and
 * 15-step dialogs are modal, their fields hold a window only while it is shown, and their
 * callbacks route edits back through ChangeDefrostTime and btnSetup15step_Click.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using XControls;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_BRCOILTYPEDDC470V232.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_BRCOILTYPEDDC470V232 : BaseDetailView
	{
		/// <summary>
		/// The object stored under the "model" resource key. UpdateUI refreshes it from each frame,
		/// InitializeUI resets it, and the 15-step dialog and its callback read its step
		/// properties, so all of them see one instance.
		/// </summary>
		DV_BRCOILTYPEDDC470V232Model model;

		// 15단운전설정
		SetupWnd15StepForDV_BRCOILTYPEDDC470V20 Setup15step = null;

        // 제상스케줄차트
        ScheduleChart12stepWnd defrostScheduleWnd = null;

		#region 생성자

		/// <summary>
		/// Used when no controller is supplied. This constructor never assigns controller, which is
		/// why the two image handlers check it for null before use.
		/// </summary>
		public DV_BRCOILTYPEDDC470V232()
		{
			// Builds the visual tree and fills this.Resources from the XAML; the "model" lookup
			// below only finds the resource after this call.
			InitializeComponent();
			Init();

			// The as cast yields null if the resource is missing or of another type, and later
			// model calls would then fail.
			model = this.Resources["model"] as DV_BRCOILTYPEDDC470V232Model;
		}


		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="ctrl"></param>
		public DV_BRCOILTYPEDDC470V232(Common.Controller ctrl, string controllerName)
		{

            // Must run first: it creates txtDetailController and loads the "model" resource, both
            // used in the next lines.
            InitializeComponent();
			
			model = this.Resources["model"] as DV_BRCOILTYPEDDC470V232Model;

			// The header shows controllerName exactly as passed; it is not read from ctrl.
			UpdateTextBlock(txtDetailController, controllerName);

			// Every click handler that indexes controller.recent_data depends on this assignment,
			// so a view built this way has data to read from.
			controller = ctrl;

			Init();

		}

		#endregion



		/// <summary>
		/// 초기화
		/// </summary>
		void Init()
		{
		}


		/// <summary>
		/// 통신 데이터 수신
		/// </summary>
		/// <param name="data">수신 데이터</param>
		/// 제상 스케줄 차트 값 갱신
		public override void UpdateUI(byte[] data)
		{
			// Null or zero-length frames return before the model sees them, so the model and any
			// open chart keep their previous values.
			if (data == null) return;
			if (data.Length == 0) return;

             // The model parses the whole frame here; the chart updates below read its already
             // parsed hour, minute and schedule properties, so this call must come first.
             model.Update(data);

            
            // defrostScheduleWnd is non-null only between its creation in
            // btnSetupDefrostSchedule_MouseUp and the return of ShowDialog, so the chart is
            // refreshed only while that dialog is open.
            if (defrostScheduleWnd != null)
            {
                 // Each value is cast to byte, keeping its low 8 bits; a clock of 13:45 reaches
                 // the chart as 13 and 45.
                 defrostScheduleWnd.scheduleChart.SetCurrentTime((byte)model.Hour, (byte)model.Minute);

                 // The converter id is taken directly from the raw frame at the CONVERTER_ID_W
                 // offset, not from the model, and the same value goes with each of the twelve
                 // steps.
                 ushort converterID = Util.CalAddress.mGetConverterAddrToUInt16(data, (ushort)DV_BRCOILTYPEDDC470V20Address.CONVERTER_ID_W);

                 // Step numbers 1 to 12 here match the count values that
                 // SetDefrostTimeForDWController maps back to the DEFROST_SCHEDULE_STEPn_START
                 // addresses.
                 defrostScheduleWnd.scheduleChart.SetDefrostTime(1, (byte)model.DefrostSchedule_Step1Start_Hour, (byte)model.DefrostSchedule_Step1Start_Min, converterID);
                 defrostScheduleWnd.scheduleChart.SetDefrostTime(2, (byte)model.DefrostSchedule_Step2Start_Hour, (byte)model.DefrostSchedule_Step2Start_Min, converterID);
                 defrostScheduleWnd.scheduleChart.SetDefrostTime(3, (byte)model.DefrostSchedule_Step3Start_Hour, (byte)model.DefrostSchedule_Step3Start_Min, converterID);
                 defrostScheduleWnd.scheduleChart.SetDefrostTime(4, (byte)model.DefrostSchedule_Step4Start_Hour, (byte)model.DefrostSchedule_Step4Start_Min, converterID);
                 defrostScheduleWnd.scheduleChart.SetDefrostTime(5, (byte)model.DefrostSchedule_Step5Start_Hour, (byte)model.DefrostSchedule_Step5Start_Min, converterID);
                 defrostScheduleWnd.scheduleChart.SetDefrostTime(6, (byte)model.DefrostSchedule_Step6Start_Hour, (byte)model.DefrostSchedule_Step6Start_Min, converterID);
                 defrostScheduleWnd.scheduleChart.SetDefrostTime(7, (byte)model.DefrostSchedule_Step7Start_Hour, (byte)model.DefrostSchedule_Step7Start_Min, converterID);
                 defrostScheduleWnd.scheduleChart.SetDefrostTime(8, (byte)model.DefrostSchedule_Step8Start_Hour, (byte)model.DefrostSchedule_Step8Start_Min, converterID);
                 defrostScheduleWnd.scheduleChart.SetDefrostTime(9, (byte)model.DefrostSchedule_Step9Start_Hour, (byte)model.DefrostSchedule_Step9Start_Min, converterID);
                 defrostScheduleWnd.scheduleChart.SetDefrostTime(10, (byte)model.DefrostSchedule_Step10Start_Hour, (byte)model.DefrostSchedule_Step10Start_Min, converterID);
                 defrostScheduleWnd.scheduleChart.SetDefrostTime(11, (byte)model.DefrostSchedule_Step11Start_Hour, (byte)model.DefrostSchedule_Step11Start_Min, converterID);
                 defrostScheduleWnd.scheduleChart.SetDefrostTime(12, (byte)model.DefrostSchedule_Step12Start_Hour, (byte)model.DefrostSchedule_Step12Start_Min, converterID);
            }
		}


		/// <summary>
		/// DefaultView 중심으로 디폴트 값으로 초기화
		/// </summary>
		public override void InitializeUI()
		{
			// Only the model is reset; an open schedule or 15-step dialog is not touched here.
			model.Init();
		}

		#region RUN1 action events

		/// <summary>
		/// 전원 On/Off 클릭 이벤트
		/// </summary>
		/// <param name="sender">이벤트를 발생시킨 객체</param>
		/// <param name="e">이벤트 정보</param>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// Without a controller the click shows an error and stops, rather than reading
			// recent_data from a null reference.
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
			}

			// SetupChangePowerValue receives the CENTER_SET_01 address, element 43 of recent_data
			// as the current value, and the POWER_ON constant.
			SetupChangePowerValue((ushort)DV_BRCOILTYPEDDC470V20Address.CENTER_SET_01, (ushort)(controller.recent_data[43]), (ushort)DVO_BRCOILTYPEDDC470_V20.POWER_ON);
		}

		#endregion

		#region RUN2 action events

		/// <summary>
		/// Set temperature at address 248, scale 10 with limits -90.0 to 50.0 ℃; this overload is
		/// given the sender, not a current value.
		/// </summary>
		private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue(sender, "℃", 248, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
		}

		/// <summary>
		/// Same shape as the set temperature: address 249, scale 10, limits 0.2 to 20.0 ℃.
		/// </summary>
		private void btnSetupSetupCoolingStep_Click(object sender, RoutedEventArgs e)
		{
			this.SetupControllerValue(sender, "℃", 249, 10, Range2Str("0.2~20.0", "℃"), 0.2, 20.0);
		}

		#endregion

		#region PARAMETER 설정 events

		/// <summary>
		/// Settings with an 'unused' choice: the user may enter 1 to 250 s or pick the single
		/// matched value 0, labelled 'unused'. The last argument is true when recent_data[51] (251
		/// - 200) equals 0.
		/// </summary>
		private void btnParamReturnPower_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 251;
			double min = 1.0;
			double max = 250.0;
			string unit = Res2Str("sec");

			// With min 1, max 250 and the sec label, this yields "<range label>:1~250<sec label>";
			// the default number format prints 250.0 as 250.
			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// Address 252 reads recent_data[52]; limits and the 0 'unused' value match the handler
		/// above.
		/// </summary>
		private void btnParamStopDelay_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 252;
			double min = 1.0;
			double max = 250.0;
			string unit = Res2Str("sec");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// Address 253 allows up to 600 s, wider than the 250 s of its neighbours; 0 still means
		/// 'unused'.
		/// </summary>
		private void btnParamPumpDown_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 253;
			double min = 1.0;
			double max = 600.0;
			string unit = Res2Str("sec");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// Address 254, 1 to 250 s, with 0 as the 'unused' value checked against recent_data[54].
		/// </summary>
		private void btnParamCoolingDelay_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 254;
			double min = 1.0;
			double max = 250.0;
			string unit = Res2Str("sec");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// Address 255, 1 to 250 s, 0 as 'unused'.
		/// </summary>
		private void btnParamLowStepDelay_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 255;
			double min = 1.0;
			double max = 250.0;
			string unit = Res2Str("sec");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// Address 256, 1 to 250 s, 0 as 'unused'.
		/// </summary>
		private void btnParamHighStepDelay_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 256;
			double min = 1.0;
			double max = 250.0;
			string unit = Res2Str("sec");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// Address 257 has no 'unused' choice, so it goes through ParameterSetupControllerValue
		/// with plain 1 to 60 minute limits.
		/// </summary>
		private void btnParamReStartDelay_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 257;
			double min = 1.0;
			double max = 60.0;
			string unit = Res2Str("minute");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 1, range, min, max);
		}

		/// <summary>
		/// Address 258 takes 1 to 24 hours; 0 is offered as 'unused'.
		/// </summary>
		private void btnParamCompAlramAccum_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 258;
			double min = 1.0;
			double max = 24.0;
			string unit = Res2Str("hours");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// Address 259 allows up to 360 s, with 0 as 'unused' checked against recent_data[59].
		/// </summary>
		private void btnParamBYPASSVV_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 259;
			double min = 1.0;
			double max = 360.0;
			string unit = Res2Str("sec");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// Pressures use scale 10 and F1 formatting, so min 0 and max 50 print as "0.0~50.0".
		/// Address 356 reads recent_data[156].
		/// </summary>
		private void btnParamLowStepPumpDown_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 356;
			double min = 0;
			double max = 50.0;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		/// <summary>
		/// Same limits as address 356, one register up at 357.
		/// </summary>
		private void btnParamHighStepPumpDown_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 357;
			double min = 0;
			double max = 50.0;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		/// <summary>
		/// A list setting: stored values 0 and 1 map to their labels, and the current raw value
		/// recent_data[160] is passed along with them.
		/// </summary>
		private void btnParamRemoteStopType_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 360;
			ListValueItems items = new ListValueItems();

			items.Add(0, Res2Str("standard"));
			items.Add(1, Res2Str("pump_down"));

			this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
		}

		/// <summary>
		/// Address 363 takes 0.0 to 15.0 kgf/㎠ at scale 10.
		/// </summary>
		private void btnParamWaitPumpDownPressure_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 363;
			double min = 0;
			double max = 15.0;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		/// <summary>
		/// Deviation at 364 starts at 0.1, so zero cannot be entered; F1 prints the range as
		/// "0.1~10.0".
		/// </summary>
		private void btnParamWaitPumpDownDev_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 364;
			double min = 0.1;
			double max = 10.0;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		/// <summary>
		/// Address 373 chooses between two stored values, 0 and 1, for the labels shown.
		/// </summary>
		private void btnParamDO7_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 373;
			ListValueItems items = new ListValueItems();

			items.Add(0, Res2Str("high_step_pressure"));
			items.Add(1, Res2Str("expansion_tank"));

			this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
		}
		#endregion

		#region OPERATION SETTING events

		/// <summary>
		/// Operation settings begin at address 260, read from recent_data[60].
		/// </summary>
		private void btnOSIndoorUnit_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 260;
			ListValueItems items = new ListValueItems();

			items.Add(0, Res2Str("unit_cooler"));
			items.Add(1, Res2Str("coil_type"));

			this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
		}

		/// <summary>
		/// Three stored values 0 to 2 with the same labels the OPERATION_TYPE case of
		/// btnSetup15step_Click offers.
		/// </summary>
		private void btnOSRunType_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 261;
			ListValueItems items = new ListValueItems();

			items.Add(0, Res2Str("normal"));
			items.Add(1, Res2Str("step_2"));
			items.Add(2, Res2Str("general_operation_after_step"));
			this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
		}

		/// <summary>
		/// Three stored values: 0 manual, 1 auto, 2 mixing.
		/// </summary>
		private void btnOSAirBlowType_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 262;
			ListValueItems items = new ListValueItems();

			items.Add(0, Res2Str("manual"));
			items.Add(1, Res2Str("auto"));

			items.Add(2, Res2Str("mixing"));
			this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr,true, items);
		}

		/// <summary>
		/// Minutes 0 to 60 at scale 1; unlike address 257, 0 is a valid entry here and is not
		/// labelled 'unused'.
		/// </summary>
		private void btnOSAirBlowMixingStart_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 263;
			double min = 0.0;
			double max = 60.0;
			string unit = Res2Str("minute");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 1, range, min, max);
		}

		/// <summary>
		/// Same 0 to 60 minute limits one register up at 264.
		/// </summary>
		private void btnOSAirBlowMixingStop_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 264;
			double min = 0.0;
			double max = 60.0;
			string unit = Res2Str("minute");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 1, range, min, max);
		}

		/// <summary>
		/// Pressure 0.0 to 35.0 kgf/㎠ at scale 10.
		/// </summary>
		private void btnOSCPTimeCPCSet_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 265;
			double min = 0;
			double max = 35.0;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		/// <summary>
		/// The minimum deviation is 1; F1 still prints the range as "1.0~5.0".
		/// </summary>
		private void btnOSCPTimeCPCDev_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 266;
			double min = 1;
			double max = 5.0;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		/// <summary>
		/// Address 271 repeats the 0.0 to 35.0 pressure limits; its deviation is at 272.
		/// </summary>
		private void btnOSCFMSet_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 271;
			double min = 0;
			double max = 35.0;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		/// <summary>
		/// Deviation 1.0 to 5.0 kgf/㎠, read at recent_data[72].
		/// </summary>
		private void btnOSCFMDev_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 272;
			double min = 1;
			double max = 5.0;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		/// <summary>
		/// Second set of the same pair, at addresses 361 and 362.
		/// </summary>
		private void btnOSCFM2Set_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 361;
			double min = 0;
			double max = 35.0;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		/// <summary>
		/// Deviation 1.0 to 5.0 kgf/㎠ at address 362.
		/// </summary>
		private void btnOSCFM2Dev_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 362;
			double min = 1;
			double max = 5.0;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		/// <summary>
		/// Temperature at address 269 with the same -90.0 to 50.0 ℃ limits and scale 10 as the set
		/// temperature.
		/// </summary>
		private void btnOSCascadeSet_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 269;
			double min = -90;
			double max = 50.0;
			string unit = "℃";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		/// <summary>
		/// Deviation 0.2 to 20.0 ℃ at scale 10, matching the cooling-step deviation limits.
		/// </summary>
		private void btnOSCascadeDev_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 270;
			double min = 0.2;
			double max = 20.0;
			string unit = "℃";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		/// <summary>
		/// This pressure allows a negative minimum of -1.0; F1 prints "-1.0~50.0".
		/// </summary>
		private void btnOSExpansionValvePressure_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 374;
			double min = -1.0;
			double max = 50.0;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		/// <summary>
		/// Deviation 0.1 to 10.0 kgf/㎠ at address 375.
		/// </summary>
		private void btnOSExpansionValveDev_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 375;
			double min = 0.1;
			double max = 10.0;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		#endregion

		#region DEFROST SETTING
		/// <summary>
		/// Three stored values, with 0 meaning 'unused'.
		/// </summary>
		private void btnDefrostRunType_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 273;
			ListValueItems items = new ListValueItems();

			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("natural"));
			items.Add(2, Res2Str("heater"));
			this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
		}

		/// <summary>
		/// Whole minutes 1 to 60 at scale 1.
		/// </summary>
		private void btnDefrostRunTime_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 274;
			double min = 1.0;
			double max = 60.0;
			string unit = Res2Str("minute");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 1, range, min, max);
		}

		/// <summary>
		/// Stored values 0 to 2 select cycle, comp_cycle or time_defrost; the hour limits for the
		/// first two sit at 276 and 277.
		/// </summary>
		private void btnDefrostStartCondition_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 275;
			ListValueItems items = new ListValueItems();

			items.Add(0, Res2Str("cycle"));
			items.Add(1, Res2Str("comp_cycle"));
			items.Add(2, Res2Str("time_defrost"));

			this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr,true, items);
		}

		/// <summary>
		/// Hours 1 to 24 at scale 1, address 276.
		/// </summary>
		private void btnDefrostStartCycle_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 276;
			double min = 1.0;
			double max = 24.0;
			string unit = Res2Str("hours");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 1, range, min, max);
		}

		/// <summary>
		/// Address 267 is read from recent_data[67] even though it sits in the defrost group.
		/// </summary>
		private void btnDefrostDefrosting_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 267;
			ListValueItems items = new ListValueItems();

			items.Add(0, Res2Str("defrost_after_stop"));
			items.Add(1, Res2Str("normal_op"));

			this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
		}

		/// <summary>
		/// Hours 1 to 24 at address 277.
		/// </summary>
		private void btnDefrostStartCompCycle_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 277;
			double min = 1.0;
			double max = 24.0;
			string unit = Res2Str("hours");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 1, range, min, max);
		}
		/// <summary>
		/// The range text comes from Range2Str with "1~250" and the unit, not the inline "{0}:..."
		/// pattern; 0 again stands for 'unused'.
		/// </summary>
		private void btnDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 278;
			double min = 1d;
			double max = 250d;

			string unit = Res2Str("minute");
			string range = Range2Str(String.Format("{0}~{1}", min, max), unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		#endregion

		#region SENSOR SETTING
		/// <summary>
		/// Register 279 packs three flags, one bit each: 0x1, 0x2 and 0x4 across these handlers.
		/// The same bit is passed twice, followed by the 'used' and 'unused' labels.
		/// </summary>
		private void btnSensorUseLowStepPressureStr_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 279;
			ushort bit = 0x1;

			SettingBitValue3(sender, addr, bit, bit, Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// Second flag of register 279, bit 0x2.
		/// </summary>
		private void btnSensorUseHighStepPressureStr_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 279;
			ushort bit = 0x2;

			SettingBitValue3(sender, addr, bit, bit, Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// Third flag of register 279, bit 0x4.
		/// </summary>
		private void btnSensorUseOPStr_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 279;
			ushort bit = 0x4;

			SettingBitValue3(sender, addr, bit, bit, Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// Unlike the flags above, address 281 is a whole-register list: 0 is 'unused', 1 is
		/// 'used'.
		/// </summary>
		private void btnSensorUseEvaporatorStr_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 281;
			ListValueItems items = new ListValueItems();

			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));

			this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
		}
		
		/// <summary>
		/// Calibration offsets run from -9.9 to 9.9 at scale 10, symmetric around zero; F1 prints
		/// "-9.9~9.9".
		/// </summary>
		private void btnSensorControlTempCal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 286;
			double min = -9.9;
			double max = 9.9;
			string unit = "℃";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		/// <summary>
		/// Same offset limits at address 288.
		/// </summary>
		private void btnSensorCascadeTempCal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 288;
			double min = -9.9;
			double max = 9.9;
			string unit = "℃";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		/// <summary>
		/// Pressure offsets use addresses 292 to 295, then 358 and 359, each with ±9.9 at scale 10.
		/// </summary>
		private void btnSensorLowStepLowPressureCal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 292;
			double min = -9.9;
			double max = 9.9;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		private void btnSensorLowStepHighPressureCal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 293;
			double min = -9.9;
			double max = 9.9;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		private void btnSensorHighStepLowPressureCal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 294;
			double min = -9.9;
			double max = 9.9;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		private void btnSensorHighStepHighPressureCal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 295;
			double min = -9.9;
			double max = 9.9;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		/// <summary>
		/// Address 358 reads recent_data[158].
		/// </summary>
		private void btnSensorLowStepOPCal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 358;
			double min = -9.9;
			double max = 9.9;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		private void btnSensorHighStepOPCal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 359;
			double min = -9.9;
			double max = 9.9;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		/// <summary>
		/// Address 287 sits between the two temperature offsets at 286 and 288.
		/// </summary>
		private void btnSensorEvaporatorTempCal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 287;
			double min = -9.9;
			double max = 9.9;
			string unit = "℃";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}
		#endregion

		#region AO SETTING
		/// <summary>
		/// Stored values 0 to 2; the labels for 1 and 2 are literal text, not resources.
		/// </summary>
		private void btnSetupAO01Type_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 296;
			ListValueItems items = new ListValueItems();

			items.Add(0, Res2Str("unused"));
			items.Add(1, "CFM");
			items.Add(2, "CFM2");
			this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
		}

		/// <summary>
		/// Same three choices for the second output at address 297.
		/// </summary>
		private void btnSetupAO02Type_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 297;
			ListValueItems items = new ListValueItems();

			items.Add(0, Res2Str("unused"));
			items.Add(1, "CFM");
			items.Add(2, "CFM2");
			this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
		}

		/// <summary>
		/// Percent offset -20 to 20 at scale 1; default formatting prints "-20~20" with no
		/// decimals.
		/// </summary>
		private void btnSetupAO01Cal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 300;
			double min = -20.0;
			double max = 20.0;
			string unit = "%";

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 1, range, min, max);
		}

		/// <summary>
		/// Same limits for the second output at address 301.
		/// </summary>
		private void btnSetupAO02Cal_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 301;
			double min = -20.0;
			double max = 20.0;
			string unit = "%";

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 1, range, min, max);
		}

		/// <summary>
		/// Stored values 0 to 2 name the output signal ranges; the labels are literal text.
		/// </summary>
		private void btnSetupAO01OutPutType_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 298;
			ListValueItems items = new ListValueItems();

			items.Add(0, "4~20mA");
			items.Add(1, "0~5V");
			items.Add(2, "0~10V");
			this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
		}

		/// <summary>
		/// Same three choices at address 299.
		/// </summary>
		private void btnSetupAO02OutPutType_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 299;
			ListValueItems items = new ListValueItems();

			items.Add(0, "4~20mA");
			items.Add(1, "0~5V");
			items.Add(2, "0~10V");
			this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr,  true, items);
		}
		#endregion

		#region WARNING SETTING

		/// <summary>
		/// The 'unused' value is -901. With scale 10 and min -90, -90 × 10 = -900, so -901 lies one
		/// below the lowest valid entry. The flag compares recent_data[102] with -901.
		/// </summary>
		private void btnSetupWarningLowTemp_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 302;
			double min = -90;
			double max = 80.0;
			string unit = "℃";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, range, min, max, true, -901, Res2Str("unused"), controller.recent_data[addr - 200] == -901);
		}

		/// <summary>
		/// Same -901 'unused' rule at address 303.
		/// </summary>
		private void btnSetupWarningHighTemp_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 303;
			double min = -90;
			double max = 80.0;
			string unit = "℃";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, range, min, max, true, -901, Res2Str("unused"), controller.recent_data[addr - 200] == -901);
		}

		/// <summary>
		/// Here 0 is both the minimum and the 'unused' value, so entering 0 and choosing 'unused'
		/// give the same stored value.
		/// </summary>
		private void btnSetupWarningLowStepOPLowLimit_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 365;
			double min = 0;
			double max = 10.0;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// Same 0-as-'unused' overlap at address 366.
		/// </summary>
		private void btnSetupWarningHighStepOPLowLimit_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 366;
			double min = 0;
			double max = 10.0;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// 'Unused' is -401, one below -40 × 10 = -400.
		/// </summary>
		private void btnSetupWarningCascadeOvercooling_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 367;
			double min = -40;
			double max = 40.0;
			string unit = "℃";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, range, min, max, true, -401, Res2Str("unused"), controller.recent_data[addr - 200] == -401);
		}

		/// <summary>
		/// No 'unused' choice; deviation 1.0 to 10.0 ℃.
		/// </summary>
		private void btnSetupWarningCascadeOvercoolingDev_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 368;
			double min = 1;
			double max = 10.0;
			string unit = "℃";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		/// <summary>
		/// 'Unused' is -11, one below -1 × 10 = -10; the same rule covers addresses 369 to 372.
		/// </summary>
		private void btnSetupLowStepLowPressLowLimit_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 369;
			double min = -1;
			double max = 50.0;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, range, min, max, true, -11, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
		}

		private void btnSetupLowStepHighPressLowLimit_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 370;
			double min = -1;
			double max = 50.0;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, range, min, max, true, -11, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
		}

		private void btnSetupHighStepLowPressLowLimit_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 371;
			double min = -1;
			double max = 50.0;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, range, min, max, true, -11, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
		}

		private void btnSetupHighStepHighPressLowLimit_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 372;
			double min = -1;
			double max = 50.0;
			string unit = "kgf/㎠";

			string range = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, range, min, max, true, -11, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
		}

		#endregion

		#region CP SETTING
		/// <summary>
		/// Register 304 holds contact types, one bit per handler: 0x1 to 0x100, then 0x400, across
		/// ten handlers, each labelled "N.C" or "N.O".
		/// </summary>
		private void btnCPCompLowStep_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 304;
			ushort bit = 0x1;

			SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
		}

		private void btnCPCompHighStep_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 304;
			ushort bit = 0x2;

			SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
		}

		private void btnCPOPSLowStep_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 304;
			ushort bit = 0x4;

			SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
		}

		private void btnCPOPSHighStep_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 304;
			ushort bit = 0x8;

			SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
		}

		private void btnCPINTSLowStep_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 304;
			ushort bit = 0x10;

			SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
		}

		private void btnCPINTSHighStep_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 304;
			ushort bit = 0x20;

			SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
		}

		private void btnCPAirBlowOverCurrnet_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 304;
			ushort bit = 0x40;

			SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
		}

		private void btnCPCondenseFanOverCurrnt_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 304;
			ushort bit = 0x80;

			SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
		}

		private void btnCPCondenseFan2OverCurrnt_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 304;
			ushort bit = 0x100;

			SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
		}

		/// <summary>
		/// This handler uses bit 0x400 of register 304.
		/// </summary>
		private void btnCPRemoteStop_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 304;
			ushort bit = 0x400;

			SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
		}

		/// <summary>
		/// Times at 305 to 313 and 315 take 1 to 250 s with 0 as 'unused'; address 305 reads
		/// recent_data[105].
		/// </summary>
		private void btnCPTimeCompLowStep_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 305;
			double min = 1.0;
			double max = 250.0;
			string unit = Res2Str("sec");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		private void btnCPTimeCompHighStep_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 306;
			double min = 1.0;
			double max = 250.0;
			string unit = Res2Str("sec");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		private void btnCPTimeOPSLowStep_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 307;
			double min = 1.0;
			double max = 250.0;
			string unit = Res2Str("sec");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		private void btnCPTimeOPSHighStep_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 308;
			double min = 1.0;
			double max = 250.0;
			string unit = Res2Str("sec");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		private void btnCPTimeINTSLowStep_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 309;
			double min = 1.0;
			double max = 250.0;
			string unit = Res2Str("sec");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		private void btnCPTimeINTSHighStep_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 310;
			double min = 1.0;
			double max = 250.0;
			string unit = Res2Str("sec");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		private void btnCPTimeAirBlowOverCurrnet_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 311;
			double min = 1.0;
			double max = 250.0;
			string unit = Res2Str("sec");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		private void btnCPTimeCondenseFanOverCurrnt_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 312;
			double min = 1.0;
			double max = 250.0;
			string unit = Res2Str("sec");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		private void btnCPTimeCondenseFan2OverCurrnt_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 313;
			double min = 1.0;
			double max = 250.0;
			string unit = Res2Str("sec");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// Address 315 reads recent_data[115].
		/// </summary>
		private void btnCPTimeRemoteStop_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 315;
			double min = 1.0;
			double max = 250.0;
			string unit = Res2Str("sec");

			string range = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// Same null guard as the power image, for the same reason.
		/// </summary>
		private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
			}

			// Like the power toggle, element 43 is the current value; two constants choose the
			// manual-defrost command and its on state.
			SetupChangeDefrostValue((ushort)DV_BRCOILTYPEDDC470V20Address.CENTER_SET_01, (ushort)(controller.recent_data[43]), (ushort)DVO_BRCOILTYPEDDC470_V20.MANUAL_DEFROST_ON_USER_INPUT, (ushort)DVO_BRCOILTYPEDDC470_V20.ON_USER_INPUT);
		}

		/// <summary>
		/// Two stored values, 0 and 1, at address 376.
		/// </summary>
		private void btnSetupHighStepCompAlarmType_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 376;
			ListValueItems items = new ListValueItems();

			items.Add(0, Res2Str("high_step_stop"));
			items.Add(1, Res2Str("low_high_step_stop"));

			this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
		}

		/// <summary>
		/// Minutes 1 to 250 with 0 as 'unused', range text built through Range2Str.
		/// </summary>
		private void btnDefrostAirBlowDelay_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 377;
			double min = 1d;
			double max = 250d;

			string unit = Res2Str("minute");
			string range = Range2Str(String.Format("{0}~{1}", min, max), unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
		}

		/// <summary>
		/// Range -50.0 to 150.0 ℃ at scale 10; -501 is one below -50 × 10 = -500 and is the
		/// 'unused' value.
		/// </summary>
		private void btnDeforstFinishTemp_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 379;
			double min = -50.0;
			double max = 150.0;
			string unit = "℃";
			string range = Range2Str(String.Format("{0:F1}~{1:F1}", min, max), unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10, range, min, max, true, -501, Res2Str("unused"), controller.recent_data[addr - 200] == -501);
		}

		/// <summary>
		/// Two stored values at address 378.
		/// </summary>
		private void btnOSCompLowRun_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 378;
			ListValueItems items = new ListValueItems();

			items.Add(0, Res2Str("indi_op"));
			items.Add(1, Res2Str("high_step_triggered"));
			this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
		}

		/// <summary>
		/// Deviation 0.1 to 10.0 kgf/㎠; Range2Str receives "0.1~10.0".
		/// </summary>
		private void btnParamLowPumpDownPressureDev_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 380;
			double min = 0.1;
			double max = 10.0;
			string unit = "kgf/㎠";

			string range = Range2Str(String.Format("{0:F1}~{1:F1}", min, max), unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		/// <summary>
		/// Same limits one register up at 381.
		/// </summary>
		private void btnParamHighPumpDownPressureDev_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 381;
			double min = 0.1;
			double max = 10.0;
			string unit = "kgf/㎠";

			string range = Range2Str(String.Format("{0:F1}~{1:F1}", min, max), unit);

			ParameterSetupControllerValue(sender, unit, addr, 10, range, min, max);
		}

		/// <summary>
		/// Builds a new chart window on each click, tags it with equipment number 0 and this
		/// controller's ids, and subscribes ChangeDefrostTime so edits in the chart come back here.
		/// </summary>
		private void btnSetupDefrostSchedule_MouseUp(object sender, RoutedEventArgs e)
		{
			// Assigned before ShowDialog so UpdateUI can feed live times into the chart while it
			// is open.
			defrostScheduleWnd = new ScheduleChart12stepWnd();
			defrostScheduleWnd.scheduleChart.eqpNo = 0;
			defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
			defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;

			defrostScheduleWnd.scheduleChart.SetControllerName(this.controller.Name);

			defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;

			// The chart raises this with a packed byte buffer that ChangeDefrostTime unpacks.
			defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl12step.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);

			// Blocks until the dialog closes.
			defrostScheduleWnd.ShowDialog();

			// Cleared after closing so UpdateUI stops writing into the closed window.
			defrostScheduleWnd = null;
		}

		/// <summary>
		/// Unpacks the chart's 7-byte message: bytes 0–1 converter id, byte 2 controller id, byte 3
		/// equipment number, byte 4 step, bytes 5 and 6 hour and minute. A buffer shorter than 7
		/// bytes makes the indexing throw.
		/// </summary>
		private void ChangeDefrostTime(byte[] buffer)
		{
			ushort converter_id = 0;
			byte controller_id = 0;
			byte eqpNo = 0;
			byte count = 0;
			byte hour = 0;
			byte minute = 0;

			// BitConverter uses machine byte order; on a little-endian machine bytes 0x05, 0x00
			// give 5.
			converter_id = BitConverter.ToUInt16(buffer, 0);
			controller_id = buffer[2];
			eqpNo = buffer[3];
			count = buffer[4];
			hour = buffer[5];
			minute = buffer[6];

			// 데이터 표출
			SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
		}

		/// <summary>
		/// 제상스케줄 데이터설정 메서드
		/// </summary>
		/// <param name="converter_id"></param>
		/// <param name="controller_id"></param>
		/// <param name="eqpNo"></param>
		/// <param name="count"></param>
		/// <param name="hour"></param>
		/// <param name="minute"></param>
		public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
		{
			// Any exception from the switch or the write is logged below and not rethrown, so it
			// does not reach the chart callback.
			try
			{
				// Without a controller nothing is written.
				if (this.controller != null)
				{
					ushort addr = 0;

					// count is the schedule step, 1 to 12, and chooses that step's start-time
					// register.
					switch (count)
					{
						case 1:
							addr = (ushort)DV_BRCOILTYPEDDC470V20Address.DEFROST_SCHEDULE_STEP1_START;	// 1단 제상 스케줄
							break;
						case 2:
							addr = (ushort)DV_BRCOILTYPEDDC470V20Address.DEFROST_SCHEDULE_STEP2_START;	// 2단 제상 스케줄
							break;
						case 3:
							addr = (ushort)DV_BRCOILTYPEDDC470V20Address.DEFROST_SCHEDULE_STEP3_START;	// 3단 제상 스케줄
							break;
						case 4:
							addr = (ushort)DV_BRCOILTYPEDDC470V20Address.DEFROST_SCHEDULE_STEP4_START;	// 4단 제상 스케줄
							break;
						case 5:
							addr = (ushort)DV_BRCOILTYPEDDC470V20Address.DEFROST_SCHEDULE_STEP5_START;	// 5단 제상 스케줄
							break;
						case 6:
							addr = (ushort)DV_BRCOILTYPEDDC470V20Address.DEFROST_SCHEDULE_STEP6_START;	// 6단 제상 스케줄
							break;
						case 7:
							addr = (ushort)DV_BRCOILTYPEDDC470V20Address.DEFROST_SCHEDULE_STEP7_START;	// 7단 제상 스케줄
							break;
						case 8:
							addr = (ushort)DV_BRCOILTYPEDDC470V20Address.DEFROST_SCHEDULE_STEP8_START;	// 8단 제상 스케줄
							break;
						case 9:
							addr = (ushort)DV_BRCOILTYPEDDC470V20Address.DEFROST_SCHEDULE_STEP9_START;	// 9단 제상 스케줄
							break;
						case 10:
							addr = (ushort)DV_BRCOILTYPEDDC470V20Address.DEFROST_SCHEDULE_STEP10_START;	// 10단 제상 스케줄
							break;
						case 11:
							addr = (ushort)DV_BRCOILTYPEDDC470V20Address.DEFROST_SCHEDULE_STEP11_START;	// 11단 제상 스케줄
							break;
						case 12:
							addr = (ushort)DV_BRCOILTYPEDDC470V20Address.DEFROST_SCHEDULE_STEP12_START;	// 12단 제상 스케줄
							break;
					}

					// Hour goes in buffer[1] and minute in buffer[0]. On a little-endian machine
					// that gives hour × 256 + minute, so 13:45 packs to 13 × 256 + 45 = 3373
					// (0x0D2D).
					byte[] buffer = new byte[2];
					buffer[1] = hour;
					buffer[0] = minute;

					ushort val = BitConverter.ToUInt16(buffer, 0);

					// The change_defrost_time resource is filled with count, hour and minute as
					// arguments 0, 1 and 2.
					string desc = String.Format(Res2Str("change_defrost_time"), count, hour, minute);
					// Writes the packed time to the chosen step register, with desc as the
					// description of the change.
					SetValueForController(addr, val, desc);
				}

			}
			catch (Exception ex)
			{
				// Logs the message and stack trace; the method then returns normally.
				Util.Logging.PrintLog("DV_BRCOILTYPEDDC470V231::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
			}

		}

		/// <summary>
		/// Steps 1 to 12, matching the twelve start-time registers handled in
		/// SetDefrostTimeForDWController.
		/// </summary>
		private void btnDeforstScheduleStep_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 382;
			double min = 1.0;
			double max = 12.0;
			string unit = Res2Str("step");

			string range = Range2Str(String.Format("{0}~{1}", min, max), unit);

			ParameterSetupControllerValue(sender, unit, addr, 1, range, min, max);
		}
		

		#region 15단운전설정

		/// <summary>
		///  15단운전설정 Popup Show
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupWnd15StepOperationShow_Click(object sender, RoutedEventArgs e)
		{
			// Opens only when no 15-step dialog is held; the field is reset after ShowDialog
			// returns.
			if (Setup15step == null)
			{
				// Receives this view's model, so the dialog reads the same instance UpdateUI
				// refreshes.
				Setup15step = new SetupWnd15StepForDV_BRCOILTYPEDDC470V20(model);

				Setup15step.Owner = XProtocolManager.Instance().Owner;

				// Step addresses lie two apart: element i gets STEP_SET_01_TEMP + 2 × i and
				// STEP_SET_01_RUN_TIME + 2 × i, so the third step is base + 4.
				ushort setTempAddr = (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_01_TEMP;
				ushort setRunTimeAddr = (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_01_RUN_TIME;

				// The loop bound comes from setTempAddr alone, so setRunTimeAddr must be at least
				// as long.
				for (int i = 0; i < Setup15step.setTempAddr.Length; i++)
				{
					Setup15step.setTempAddr[i] = setTempAddr;
					Setup15step.setRunTimeAddr[i] = setRunTimeAddr;

					setTempAddr += 2;
					setRunTimeAddr += 2;
				}

				Setup15step.setTypeAddr = (ushort)DV_BRCOILTYPEDDC470V20Address.OPERATION_TYPE;
				Setup15step.setStepAddr = (ushort)DV_BRCOILTYPEDDC470V20Address.RUN_STEP;

				// The dialog calls btnSetup15step_Click with the address of the setting the user
				// chose.
				Setup15step.SetBtnHandler += new SetupWnd15StepForDV_BRCOILTYPEDDC470V20.SetBtnClickDelegate(btnSetup15step_Click);

				Setup15step.ShowDialog();

				// Released after the modal dialog closes, so the next click can open a new one.
				Setup15step = null;
			}
		}

		/// <summary>
		/// 15단 운전설정 설정버튼 이벤트 핸들러
		/// </summary>
		/// <param name="addr"></param>
		private void btnSetup15step_Click(ushort addr)
		{
			// The switch chooses label, current value, unit, scale and limits for the given
			// address; an address with no case does nothing.
			switch (addr)
			{
				// The one list setting here.
				case (ushort)DV_BRCOILTYPEDDC470V20Address.OPERATION_TYPE: // 운전모드
					{
						ListValueItems items = new ListValueItems();

						items.Add(0, Res2Str("normal"));
						items.Add(1, Res2Str("step_2"));
						items.Add(2, Res2Str("general_operation_after_step"));

						// A label string replaces the sender, and false is passed where the
						// main-view list handlers pass true; the current value still comes from
						// recent_data[addr - 200].
						this.SetupControllerListValue(Res2Str("operation_type"),
							controller.recent_data[addr - 200], addr, false, items);
						break;
					}
				case (ushort)DV_BRCOILTYPEDDC470V20Address.RUN_STEP: // 운전(RUN) 단
					// Steps 1 to 15 at scale 1; the current value comes from model.SetRunStep, not
					// recent_data.
					SetupControllerValue(Res2Str("run_step"), model.SetRunStep, Res2Str("step_2"), addr, 1, Range2Str("1~15", Res2Str("step_2")), 1, 15);
					break;


				// All fifteen step temperatures share scale 10 and -90.0 to 50.0 ℃; only the label
				// and model property change.
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_01_TEMP:	// 온도 1단 운전온도
					SetupControllerValue(Res2Str("step1_2"), model.StepSet01Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_02_TEMP:	// 온도 2단 운전온도
					SetupControllerValue(Res2Str("step2_2"), model.StepSet02Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_03_TEMP:	// 온도 3단 운전온도
					SetupControllerValue(Res2Str("step3_2"), model.StepSet03Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_04_TEMP:	// 온도 4단 운전온도
					SetupControllerValue(Res2Str("step4_2"), model.StepSet04Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_05_TEMP:	// 온도 5단 운전온도
					SetupControllerValue(Res2Str("step5_2"), model.StepSet05Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_06_TEMP:	// 온도 6단 운전온도
					SetupControllerValue(Res2Str("step6_2"), model.StepSet06Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_07_TEMP:	// 온도 7단 운전온도
					SetupControllerValue(Res2Str("step7_2"), model.StepSet07Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_08_TEMP:	// 온도 8단 운전온도
					SetupControllerValue(Res2Str("step8_2"), model.StepSet08Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_09_TEMP:	// 온도 9단 운전온도
					SetupControllerValue(Res2Str("step9_2"), model.StepSet09Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_10_TEMP:	// 온도 10단 운전온도
					SetupControllerValue(Res2Str("step10_2"), model.StepSet10Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_11_TEMP:	// 온도 11단 운전온도
					SetupControllerValue(Res2Str("step11_2"), model.StepSet11Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_12_TEMP:	// 온도 12단 운전온도
					SetupControllerValue(Res2Str("step12_2"), model.StepSet12Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_13_TEMP:	// 온도 13단 운전온도
					SetupControllerValue(Res2Str("step13_2"), model.StepSet13Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_14_TEMP:	// 온도 14단 운전온도
					SetupControllerValue(Res2Str("step14_2"), model.StepSet14Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_15_TEMP:	// 온도 15단 운전온도
					SetupControllerValue(Res2Str("step15_2"), model.StepSet15Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
					break;


				// Run times are whole hours 0 to 999 at scale 1, so 0 is a valid entry for each of
				// the fifteen steps.
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_01_RUN_TIME:	// 시간 1단 운전시간
					SetupControllerValue(Res2Str("step1_2"), model.StepSet01RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_02_RUN_TIME:	// 시간 2단 운전시간
					SetupControllerValue(Res2Str("step2_2"), model.StepSet02RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_03_RUN_TIME:	// 시간 3단 운전시간
					SetupControllerValue(Res2Str("step3_2"), model.StepSet03RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_04_RUN_TIME:	// 시간 4단 운전시간
					SetupControllerValue(Res2Str("step4_2"), model.StepSet04RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_05_RUN_TIME:	// 시간 5단 운전시간
					SetupControllerValue(Res2Str("step5_2"), model.StepSet05RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_06_RUN_TIME:	// 시간 6단 운전시간
					SetupControllerValue(Res2Str("step6_2"), model.StepSet06RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_07_RUN_TIME:	// 시간 7단 운전시간
					SetupControllerValue(Res2Str("step7_2"), model.StepSet07RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_08_RUN_TIME:	// 시간 8단 운전시간
					SetupControllerValue(Res2Str("step8_2"), model.StepSet08RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_09_RUN_TIME:	// 시간 9단 운전시간
					SetupControllerValue(Res2Str("step9_2"), model.StepSet09RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_10_RUN_TIME:	// 시간 10단 운전시간
					SetupControllerValue(Res2Str("step10_2"), model.StepSet10RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_11_RUN_TIME:	// 시간 11단 운전시간
					SetupControllerValue(Res2Str("step11_2"), model.StepSet11RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_12_RUN_TIME:	// 시간 12단 운전시간
					SetupControllerValue(Res2Str("step12_2"), model.StepSet12RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_13_RUN_TIME:	// 시간 13단 운전시간
					SetupControllerValue(Res2Str("step13_2"), model.StepSet13RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_14_RUN_TIME:	// 시간 14단 운전시간
					SetupControllerValue(Res2Str("step14_2"), model.StepSet14RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case (ushort)DV_BRCOILTYPEDDC470V20Address.STEP_SET_15_RUN_TIME:	// 시간 15단 운전시간
					SetupControllerValue(Res2Str("step15_2"), model.StepSet15RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
			}
		}
		#endregion
		#endregion

	}
}
