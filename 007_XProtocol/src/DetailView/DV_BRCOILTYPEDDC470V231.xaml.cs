/*
 * Code-behind for a controller detail view in which nearly every button edits one controller
 * register. A handler picks an address, a unit, limits and a scale factor, a list of allowed
 * codes, or a bit mask, and passes them to a base-view setup helper that prompts the user and
 * writes the value. Where a handler needs the current value, it reads controller.recent_data at
 * index address − 200, so address 243 is element 43 and address 360 is element 160. UpdateUI
 * pushes each incoming packet into the XAML-bound model. While the defrost schedule dialog is
 * open, UpdateUI also copies the clock and twelve start times into the chart. Two modal windows,
 * the 15-step operation editor and the 12-step schedule chart, call back into this class: one with
 * a register address, the other with a packed time record.
 */
using System;
using Common;
using Util;
using Facilities;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.IO.Ports;
using System.Windows.Threading;
using XControls;
using Microsoft.Win32;
using System.Xml.Serialization;

namespace XProtocol.DetailView
{
	/// <summary>
	/// Interaction logic for DV_BRCOILTYPEDDC470V231.xaml
	/// </summary>
	public partial class DV_BRCOILTYPEDDC470V231 : BaseDetailView
	{
		/// <summary>
		/// Bound model taken from the XAML resource dictionary. UpdateUI feeds it raw packets, and
		/// the 15-step switch reads its current step values, so it must be non-null before either
		/// runs.
		/// </summary>
		Models.DV_BRCOILTYPEDDC470V231Model model;

		/// <summary>
		/// Non-null only while the 15-step editor is showing modally. The show handler uses it to
		/// refuse a second instance and clears it once ShowDialog returns.
		/// </summary>
		SetupWindows.SetupWnd15StepForDV_BRCOILTYPEDDC470V20 Setup15step = null;
		/// <summary>
		/// Non-null only while the schedule chart dialog is open. UpdateUI tests it to decide
		/// whether to refresh the chart, so it is set back to null right after ShowDialog returns.
		/// </summary>
		SetupWindows.ScheduleChart12stepWnd defrostScheduleWnd = null;

		/// <summary>
		/// Constructor that takes no controller: controller is left unassigned here. Handlers that
		/// read controller.recent_data rely on the other constructor having set it.
		/// </summary>
		public DV_BRCOILTYPEDDC470V231()
		{
			InitializeComponent();
			Init();
			// The `as` cast yields null if the resource is missing or of another type. UpdateUI
			// and InitializeUI call into model without a check, so they would then throw.
			model = this.Resources["model"] as Models.DV_BRCOILTYPEDDC470V231Model;
		}


		/// <summary>
		/// Main constructor. It shows the controller name, keeps the controller whose recent_data
		/// the handlers read, and then fetches the bound model.
		/// </summary>
		public DV_BRCOILTYPEDDC470V231(Common.Controller ctrl, string controllerName)
		{
			InitializeComponent();

			UpdateTextBlock(txtDetailController, controllerName);
			controller = ctrl;

			model = this.Resources["model"] as Models.DV_BRCOILTYPEDDC470V231Model;
			Init();
		}

		/// <summary>
		/// Has an empty body. The two constructors call it before and after the model lookup, which
		/// makes no difference while it stays empty.
		/// </summary>
		private void Init()
		{

		}

		#region Override Method...

		/// <summary>
		/// 매개변수로 받은 데이터로 UI를 갱신함.
		/// </summary>
		/// <param name="data"></param>
		public override void UpdateUI(byte[] data)
		{
			// Null and zero-length packets are dropped before the model sees them, so the view
			// keeps showing the previous values.
			if (data == null)
				return;
			if (data.Length == 0)
				return;

			model.Update(data);

			// True only while the schedule chart is modal. WPF keeps dispatching during
			// ShowDialog, so packets that arrive then still reach the open chart.
			if (defrostScheduleWnd != null)
			{
				defrostScheduleWnd.scheduleChart.SetCurrentTime((byte)model.Hour, (byte)model.Minute);

				// A 16-bit value read from the packet by the converter address helper at 274. The
				// same value is passed unchanged with all twelve steps below.
				ushort flags = Util.CalAddress.mGetConverterAddrToUInt16(data, 274);

				// Each hour and minute from the model is narrowed to a byte, so only the low eight
				// bits reach the chart. Step numbers 1–12 match the counts that
				// SetDefrostTimeForDWController maps to addresses 383–394.
				defrostScheduleWnd.scheduleChart.SetDefrostTime(1, (byte)model.DefrostSchedule_Step1Start_Hour, (byte)model.DefrostSchedule_Step1Start_Min, flags);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(2, (byte)model.DefrostSchedule_Step2Start_Hour, (byte)model.DefrostSchedule_Step2Start_Min, flags);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(3, (byte)model.DefrostSchedule_Step3Start_Hour, (byte)model.DefrostSchedule_Step3Start_Min, flags);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(4, (byte)model.DefrostSchedule_Step4Start_Hour, (byte)model.DefrostSchedule_Step4Start_Min, flags);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(5, (byte)model.DefrostSchedule_Step5Start_Hour, (byte)model.DefrostSchedule_Step5Start_Min, flags);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(6, (byte)model.DefrostSchedule_Step6Start_Hour, (byte)model.DefrostSchedule_Step6Start_Min, flags);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(7, (byte)model.DefrostSchedule_Step7Start_Hour, (byte)model.DefrostSchedule_Step7Start_Min, flags);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(8, (byte)model.DefrostSchedule_Step8Start_Hour, (byte)model.DefrostSchedule_Step8Start_Min, flags);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(9, (byte)model.DefrostSchedule_Step9Start_Hour, (byte)model.DefrostSchedule_Step9Start_Min, flags);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(10, (byte)model.DefrostSchedule_Step10Start_Hour, (byte)model.DefrostSchedule_Step10Start_Min, flags);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(11, (byte)model.DefrostSchedule_Step11Start_Hour, (byte)model.DefrostSchedule_Step11Start_Min, flags);
				defrostScheduleWnd.scheduleChart.SetDefrostTime(12, (byte)model.DefrostSchedule_Step12Start_Hour, (byte)model.DefrostSchedule_Step12Start_Min, flags);
			}
		}

		/// <summary>
		/// Delegates entirely to model.Init; the window fields are not touched.
		/// </summary>
		public override void InitializeUI()
		{
			model.Init();
		}

		#endregion


		private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Toggling power needs a live controller because the current flags word comes from its
			// recent_data[43] (address 243). Without a controller the user sees an error box and
			// nothing is sent.
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			// 243-control.flags. Bit onoff (Bit 0) flag.
			SetupChangePowerValue(243 + 0, (ushort)controller.recent_data[43], 1);
		}

		/// <summary>
		/// Set temperature at 248 with factor 10 and limits -90..50 ℃. This handler passes no
		/// current value from recent_data, unlike the address-based handlers below.
		/// </summary>
		private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(sender, "℃", 248, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
		}

		/// <summary>
		/// Cooling step differential at 249, factor 10, 0.2–20 ℃. The same limits are used for the
		/// cascade deviation at 270.
		/// </summary>
		private void btnSetupSetupCoolingStep_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(sender, "℃", 249, 10, Range2Str("0.2~20.0", "℃"), 0.2, 20);
		}


		/// <summary>
		/// Return-power delay at 251 in whole seconds, 1–250. The range text is built from the same
		/// min and max that are passed as limits, giving "&lt;range&gt;:1~250&lt;sec&gt;". Zero is
		/// kept out of the range so it can be offered as the separate 'unused' choice. The last
		/// argument tells the helper whether the register already holds 0.
		/// </summary>
		private void btnParamReturnPower_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 251;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("sec");
			double min = 1;
			double max = 250;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[contentAddr - 200] == 0);
		}

		/// <summary>
		/// Stop delay at 252, same 1–250 s limits, with 0 standing for unused.
		/// </summary>
		private void btnParamStopDelay_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 252;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("sec");
			double min = 1;
			double max = 250;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[contentAddr - 200] == 0);
		}

		/// <summary>
		/// Pump-down time at 253 allows up to 600 s, the widest of the second-based delays in this
		/// view.
		/// </summary>
		private void btnParamPumpDown_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 253;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("sec");
			double min = 1;
			double max = 600;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[contentAddr - 200] == 0);
		}

		/// <summary>
		/// Cooling delay at 254, 1–250 s, 0 as unused.
		/// </summary>
		private void btnParamCoolingDelay_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 254;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("sec");
			double min = 1;
			double max = 250;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[contentAddr - 200] == 0);
		}

		/// <summary>
		/// Low step start delay at 255. It pairs with the high step delay at 256, and both use
		/// 1–250 s with 0 as unused.
		/// </summary>
		private void btnParamLowStepDelay_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 255;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("sec");
			double min = 1;
			double max = 250;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[contentAddr - 200] == 0);
		}

		private void btnParamHighStepDelay_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 256;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("sec");
			double min = 1;
			double max = 250;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[contentAddr - 200] == 0);
		}

		/// <summary>
		/// Restart delay at 257 goes through ParameterSetupControllerValue, which gets no 'unused'
		/// value. Only 1–60 minutes can be entered.
		/// </summary>
		private void btnParamReStartDelay_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 257;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("minute");
			double min = 1;
			double max = 60;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 1, range, min, max);
		}

		/// <summary>
		/// Compressor alarm accumulation at 258 is counted in hours, 1–24. 0 is still accepted as
		/// 'unused'.
		/// </summary>
		private void btnParamCompAlramAccum_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 258;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("hours");
			double min = 1;
			double max = 24;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[contentAddr - 200] == 0);
		}

		/// <summary>
		/// Bypass valve time at 259 allows 1–360 s, with 0 as unused.
		/// </summary>
		private void btnParamBYPASSVV_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 259;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("sec");
			double min = 1;
			double max = 360;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[contentAddr - 200] == 0);
		}

		/// <summary>
		/// Pressure at 356 in kgf/㎠ with factor 10. The F1 format shows the limits as "0.0~50.0"
		/// and follows the current culture's decimal separator.
		/// </summary>
		private void btnParamLowStepPumpDown_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 356;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = 0;
			double max = 50;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		/// <summary>
		/// High step counterpart of 356 at 357, with the same limits and factor.
		/// </summary>
		private void btnParamHighStepPumpDown_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 357;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = 0;
			double max = 50;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		/// <summary>
		/// List setting at 360. The helper gets the current raw value, the target address and the
		/// allowed codes 0 and 1 with their localized labels. List calls made from buttons pass
		/// true as the fourth argument.
		/// </summary>
		private void btnParamRemoteStopType_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 360;

			ushort addr = (ushort)(contentAddr);
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("standard"));
			items.Add(1, Res2Str("pump_down"));

			SetupControllerListValue(sender, controller.recent_data[contentAddr - 200], addr, true, items);
		}

		/// <summary>
		/// Pressure at 363, 0–15 kgf/㎠, factor 10, with no unused option.
		/// </summary>
		private void btnParamWaitPumpDownPressure_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 363;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = 0;
			double max = 15;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		/// <summary>
		/// Deviation at 364. Its lower bound is 0.1 rather than 0, so a zero deviation cannot be
		/// entered.
		/// </summary>
		private void btnParamWaitPumpDownDev_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 364;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = 0.1;
			double max = 10;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		/// <summary>
		/// Relay output choice at 373, codes 0 and 1.
		/// </summary>
		private void btnParamDO7_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 373;

			ushort addr = (ushort)(contentAddr);
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("high_step_pressure"));
			items.Add(1, Res2Str("expansion_tank"));

			SetupControllerListValue(sender, controller.recent_data[contentAddr - 200], addr, true, items);
		}

		/// <summary>
		/// Indoor unit type at 260, codes 0 and 1.
		/// </summary>
		private void btnOSIndoorUnit_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 260;

			ushort addr = (ushort)(contentAddr);
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("unit_cooler"));
			items.Add(1, Res2Str("coil_type"));

			SetupControllerListValue(sender, controller.recent_data[contentAddr - 200], addr, true, items);
		}

		/// <summary>
		/// Operation type at 261, codes 0–2. btnSetup15step_Click builds the same list for the same
		/// address, so the two lists must change together.
		/// </summary>
		private void btnOSRunType_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 261;

			ushort addr = (ushort)(contentAddr);
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("normal"));
			items.Add(1, Res2Str("step_2"));
			items.Add(2, Res2Str("general_operation_after_step"));

			SetupControllerListValue(sender, controller.recent_data[contentAddr - 200], addr, true, items);
		}
		/// <summary>
		/// Air blow mode at 262, codes 0–2.
		/// </summary>
		private void btnOSAirBlowType_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 262;

			ushort addr = (ushort)(contentAddr);
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("manual"));
			items.Add(1, Res2Str("auto"));
			items.Add(2, Res2Str("mixing"));

			SetupControllerListValue(sender, controller.recent_data[contentAddr - 200], addr, true, items);
		}

		/// <summary>
		/// Mixing on time at 263. The minimum here is 0, unlike most minute settings in this view,
		/// whose minimum is 1.
		/// </summary>
		private void btnOSAirBlowMixingStart_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 263;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("minute");
			double min = 0;
			double max = 60;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 1, range, min, max);
		}

		/// <summary>
		/// Mixing off time at 264, same 0–60 minute limits as 263.
		/// </summary>
		private void btnOSAirBlowMixingStop_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 264;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("minute");
			double min = 0;
			double max = 60;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 1, range, min, max);
		}

		/// <summary>
		/// Set value at 265, 0–35 kgf/㎠. It pairs with the deviation at 266, which allows 1–5 with
		/// the same factor 10.
		/// </summary>
		private void btnOSCPTimeCPCSet_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 265;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = 0;
			double max = 35;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		private void btnOSCPTimeCPCDev_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 266;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = 1;
			double max = 5;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		/// <summary>
		/// CFM set value at 271 and deviation at 272 follow the same 0–35 and 1–5 pattern as
		/// 265/266.
		/// </summary>
		private void btnOSCFMSet_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 271;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = 0;
			double max = 35;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		private void btnOSCFMDev_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 272;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = 1;
			double max = 5;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		/// <summary>
		/// CFM2 set value at 361 and deviation at 362 repeat the same limits at addresses outside
		/// the 260s block.
		/// </summary>
		private void btnOSCFM2Set_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 361;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = 0;
			double max = 35;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		private void btnOSCFM2Dev_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 362;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = 1;
			double max = 5;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		/// <summary>
		/// Cascade set value at 269 shares the -90..50 ℃ limits of the main set temperature at 248.
		/// Its deviation at 270 matches the cooling step at 249.
		/// </summary>
		private void btnOSCascadeSet_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 269;

			ushort addr = (ushort)(contentAddr);
			string measure = "℃";
			double min = -90;
			double max = 50;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		private void btnOSCascadeDev_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 270;

			ushort addr = (ushort)(contentAddr);
			string measure = "℃";
			double min = 0.2;
			double max = 20;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		/// <summary>
		/// Expansion valve pressure at 374 has a negative lower bound, which the F1 format prints
		/// as "-1.0".
		/// </summary>
		private void btnOSExpansionValvePressure_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 374;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = -1;
			double max = 50;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		private void btnOSExpansionValveDev_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 375;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = 0.1;
			double max = 10;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		/// <summary>
		/// Defrost run type at 273, codes 0–2, where 0 is labelled unused.
		/// </summary>
		private void btnDefrostRunType_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 273;

			ushort addr = (ushort)(contentAddr);
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("natural"));
			items.Add(2, Res2Str("heater"));

			SetupControllerListValue(sender, controller.recent_data[contentAddr - 200], addr, true, items);
		}

		/// <summary>
		/// Defrost run time at 274, 1–60 minutes, with no unused option.
		/// </summary>
		private void btnDefrostRunTime_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 274;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("minute");
			double min = 1;
			double max = 60;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 1, range, min, max);
		}

		/// <summary>
		/// Defrost start condition at 275, codes 0–2.
		/// </summary>
		private void btnDefrostStartCondition_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 275;

			ushort addr = (ushort)(contentAddr);
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("cycle"));
			items.Add(1, Res2Str("comp_cycle"));
			items.Add(2, Res2Str("time_defrost"));

			SetupControllerListValue(sender, controller.recent_data[contentAddr - 200], addr, true, items);
		}

		/// <summary>
		/// Defrost start cycle at 276, 1–24 hours.
		/// </summary>
		private void btnDefrostStartCycle_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 276;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("hours");
			double min = 1;
			double max = 24;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 1, range, min, max);
		}

		/// <summary>
		/// Address 267 lies numerically among the operation settings but is edited from the defrost
		/// group. Its codes are 0 and 1.
		/// </summary>
		private void btnDefrostDefrosting_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 267;

			ushort addr = (ushort)(contentAddr);
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("defrost_after_stop"));
			items.Add(1, Res2Str("normal_op"));

			SetupControllerListValue(sender, controller.recent_data[contentAddr - 200], addr, true, items);
		}

		/// <summary>
		/// Compressor cycle for defrost start at 277, 1–24 hours.
		/// </summary>
		private void btnDefrostStartCompCycle_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 277;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("hours");
			double min = 1;
			double max = 24;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 1, range, min, max);
		}

		/// <summary>
		/// Builds the range text with Range2Str instead of the local "{0}:" format, so the wording
		/// comes from that helper. 0 is still passed as the unused value for 278.
		/// </summary>
		private void btnDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 278;
			ushort addr = (ushort)contentAddr;
			
			string measure = Res2Str("minute");
			double min = 1;
			double max = 250;
			string range = Range2Str(string.Format("{0}~{1}", min, max), measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[contentAddr - 200] == 0);
		}

		/// <summary>
		/// Register 279 packs sensor-use flags. This button passes mask 1 twice, with 'used' and
		/// 'unused' as the two labels, and the next two buttons use masks 2 and 4 of the same
		/// register, so each button addresses its own bit.
		/// </summary>
		private void btnSensorUseLowStepPressureStr_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 279;

			ushort addr = (ushort)(contentAddr);
			ushort bit = 1;

			this.SettingBitValue3(sender, addr, bit, bit, Res2Str("used"), Res2Str("unused"));
		}

		private void btnSensorUseHighStepPressureStr_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 279;

			ushort addr = (ushort)(contentAddr);
			ushort bit = 2;

			this.SettingBitValue3(sender, addr, bit, bit, Res2Str("used"), Res2Str("unused"));
		}

		private void btnSensorUseOPStr_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 279;

			ushort addr = (ushort)(contentAddr);
			ushort bit = 4;

			this.SettingBitValue3(sender, addr, bit, bit, Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// Evaporator sensor use is a whole register at 281, not a bit of 279. Code 0 means unused
		/// and 1 means used.
		/// </summary>
		private void btnSensorUseEvaporatorStr_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 281;

			ushort addr = (ushort)(contentAddr);

			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, Res2Str("used"));

			SetupControllerListValue(sender, controller.recent_data[contentAddr - 200], addr, true, items);
		}

		/// <summary>
		/// Calibration offsets are symmetric around zero, -9.9..9.9, with factor 10. The control
		/// temperature offset is at 286.
		/// </summary>
		private void btnSensorControlTempCal_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 286;

			ushort addr = (ushort)(contentAddr);
			string measure = "℃";
			double min = -9.9;
			double max = 9.9;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		/// <summary>
		/// Cascade temperature offset at 288. It sits two addresses past the control offset at 286
		/// because 287 holds the evaporator offset.
		/// </summary>
		private void btnSensorCascadeTempCal_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 288;

			ushort addr = (ushort)(contentAddr);
			string measure = "℃";
			double min = -9.9;
			double max = 9.9;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		/// <summary>
		/// Pressure offsets at 292–295 all use the same ±9.9 kgf/㎠ limits, one register per
		/// low/high step and low/high pressure combination.
		/// </summary>
		private void btnSensorLowStepLowPressureCal_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 292;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = -9.9;
			double max = 9.9;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		private void btnSensorLowStepHighPressureCal_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 293;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = -9.9;
			double max = 9.9;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		private void btnSensorHighStepLowPressureCal_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 294;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = -9.9;
			double max = 9.9;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		private void btnSensorHighStepHighPressureCal_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 295;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = -9.9;
			double max = 9.9;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		/// <summary>
		/// OP offsets for the low and high step are at 358 and 359, outside the 292–295 block.
		/// </summary>
		private void btnSensorLowStepOPCal_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 358;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = -9.9;
			double max = 9.9;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		private void btnSensorHighStepOPCal_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 359;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = -9.9;
			double max = 9.9;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		/// <summary>
		/// Evaporator temperature offset at 287.
		/// </summary>
		private void btnSensorEvaporatorTempCal_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 287;

			ushort addr = (ushort)(contentAddr);
			string measure = "℃";
			double min = -9.9;
			double max = 9.9;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		/// <summary>
		/// Analog output 1 use at 296, codes 0–2. Labels 1 and 2 are fixed strings that are not
		/// passed through Res2Str.
		/// </summary>
		private void btnSetupAO01Type_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 296;

			ushort addr = (ushort)(contentAddr);
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, "CFM");
			items.Add(2, "CFM2");

			SetupControllerListValue(sender, controller.recent_data[contentAddr - 200], addr, true, items);
		}

		private void btnSetupAO02Type_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 297;

			ushort addr = (ushort)(contentAddr);
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("unused"));
			items.Add(1, "CFM");
			items.Add(2, "CFM2");

			SetupControllerListValue(sender, controller.recent_data[contentAddr - 200], addr, true, items);
		}

		/// <summary>
		/// Analog output calibration at 300 in whole percent, factor 1. The plain "{1}" format
		/// prints the limits as "-20~20".
		/// </summary>
		private void btnSetupAO01Cal_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 300;

			ushort addr = (ushort)(contentAddr);
			string measure = "%";
			double min = -20;
			double max = 20;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 1, range, min, max);
		}

		private void btnSetupAO02Cal_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 301;

			ushort addr = (ushort)(contentAddr);
			string measure = "%";
			double min = -20;
			double max = 20;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 1, range, min, max);
		}

		/// <summary>
		/// Signal type at 298, codes 0–2, with literal range labels. Output 2 uses 299.
		/// </summary>
		private void btnSetupAO01OutPutType_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 298;

			ushort addr = (ushort)(contentAddr);
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, "4~20mA");
			items.Add(1, "0~5V");
			items.Add(2, "0~10V");

			SetupControllerListValue(sender, controller.recent_data[contentAddr - 200], addr, true, items);
		}

		private void btnSetupAO02OutPutType_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 299;

			ushort addr = (ushort)(contentAddr);
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, "4~20mA");
			items.Add(1, "0~5V");
			items.Add(2, "0~10V");

			SetupControllerListValue(sender, controller.recent_data[contentAddr - 200], addr, true, items);
		}

		/// <summary>
		/// Low temperature warning at 302: -90..80 ℃ with factor 10, and -901 offered as 'unused'.
		/// Scaled by that factor the bounds read -900 and 800, so -901 sits one below the lower
		/// one. The comparison reads the raw register from recent_data[102].
		/// </summary>
		private void btnSetupWarningLowTemp_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 302;

			ushort addr = (ushort)(contentAddr);
			string measure = "℃";
			double min = -90;
			double max = 80;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 10, range, min, max, true, -901, Res2Str("unused"), controller.recent_data[contentAddr - 200] == -901);
		}

		/// <summary>
		/// High temperature warning at 303, same limits and unused marker as 302.
		/// </summary>
		private void btnSetupWarningHighTemp_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 303;

			ushort addr = (ushort)(contentAddr);
			string measure = "℃";
			double min = -90;
			double max = 80;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 10, range, min, max, true, -901, Res2Str("unused"), controller.recent_data[contentAddr - 200] == -901);
		}

		/// <summary>
		/// OP low limit at 365: -1..35 kgf/㎠ with factor 10. The unused marker -11 sits one below
		/// -1 × 10.
		/// </summary>
		private void btnSetupWarningLowStepOPLowLimit_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 365;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = -1;
			double max = 35;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 10, range, min, max, true, -11, Res2Str("unused"), controller.recent_data[contentAddr - 200] == -11);
		}

		private void btnSetupWarningHighStepOPLowLimit_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 366;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = -1;
			double max = 35;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 10, range, min, max, true, -11, Res2Str("unused"), controller.recent_data[contentAddr - 200] == -11);
		}

		/// <summary>
		/// Cascade overcooling warning at 367: -40..40 ℃, with -401 one below -40 × 10 marking
		/// unused.
		/// </summary>
		private void btnSetupWarningCascadeOvercooling_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 367;

			ushort addr = (ushort)(contentAddr);
			string measure = "℃";
			double min = -40;
			double max = 40;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 10, range, min, max, true, -401, Res2Str("unused"), controller.recent_data[contentAddr - 200] == -401);
		}

		/// <summary>
		/// Deviation for 367, stored at 368, with no unused option.
		/// </summary>
		private void btnSetupWarningCascadeOvercoolingDev_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 368;

			ushort addr = (ushort)(contentAddr);
			string measure = "℃";
			double min = 1;
			double max = 10;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		/// <summary>
		/// Register 304 holds one contact-type bit per input. Across the buttons the masks are 1,
		/// 2, 4, 8, 16, 32, 64, 128, 256 and 1024. Every bit is offered with N.C first and N.O
		/// second.
		/// </summary>
		private void btnCPCompLowStep_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 304;

			ushort addr = (ushort)(contentAddr);
			ushort bit = 1;

			this.SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
		}

		private void btnCPCompHighStep_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 304;

			ushort addr = (ushort)(contentAddr);
			ushort bit = 2;

			this.SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
		}

		private void btnCPOPSLowStep_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 304;

			ushort addr = (ushort)(contentAddr);
			ushort bit = 4;

			this.SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
		}

		private void btnCPOPSHighStep_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 304;

			ushort addr = (ushort)(contentAddr);
			ushort bit = 8;

			this.SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
		}

		private void btnCPINTSLowStep_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 304;

			ushort addr = (ushort)(contentAddr);
			ushort bit = 16;

			this.SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
		}

		private void btnCPINTSHighStep_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 304;

			ushort addr = (ushort)(contentAddr);
			ushort bit = 32;

			this.SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
		}

		private void btnCPAirBlowOverCurrnet_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 304;

			ushort addr = (ushort)(contentAddr);
			ushort bit = 64;

			this.SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
		}

		private void btnCPCondenseFanOverCurrnt_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 304;

			ushort addr = (ushort)(contentAddr);
			ushort bit = 128;

			this.SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
		}

		private void btnCPCondenseFan2OverCurrnt_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 304;

			ushort addr = (ushort)(contentAddr);
			ushort bit = 256;

			this.SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
		}

		private void btnCPRemoteStop_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 304;

			ushort addr = (ushort)(contentAddr);
			ushort bit = 1024;

			this.SettingBitValue3(sender, addr, bit, bit, "N.C", "N.O");
		}

		/// <summary>
		/// Input delay registers 305–313 and 315 all take 1–250 s, with 0 as unused. The
		/// current-value check reads recent_data at address − 200, for example recent_data[105] for
		/// 305.
		/// </summary>
		private void btnCPTimeCompLowStep_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 305;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("sec");
			double min = 1;
			double max = 250;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[contentAddr - 200] == 0);
		}

		private void btnCPTimeCompHighStep_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 306;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("sec");
			double min = 1;
			double max = 250;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[contentAddr - 200] == 0);
		}

		private void btnCPTimeOPSLowStep_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 307;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("sec");
			double min = 1;
			double max = 250;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[contentAddr - 200] == 0);
		}

		private void btnCPTimeOPSHighStep_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 308;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("sec");
			double min = 1;
			double max = 250;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[contentAddr - 200] == 0);
		}

		private void btnCPTimeINTSLowStep_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 309;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("sec");
			double min = 1;
			double max = 250;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[contentAddr - 200] == 0);
		}

		private void btnCPTimeINTSHighStep_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 310;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("sec");
			double min = 1;
			double max = 250;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[contentAddr - 200] == 0);
		}

		private void btnCPTimeAirBlowOverCurrnet_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 311;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("sec");
			double min = 1;
			double max = 250;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[contentAddr - 200] == 0);
		}

		private void btnCPTimeCondenseFanOverCurrnt_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 312;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("sec");
			double min = 1;
			double max = 250;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[contentAddr - 200] == 0);
		}

		private void btnCPTimeCondenseFan2OverCurrnt_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 313;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("sec");
			double min = 1;
			double max = 250;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[contentAddr - 200] == 0);
		}

		/// <summary>
		/// Remote stop input time at 315.
		/// </summary>
		private void btnCPTimeRemoteStop_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 315;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("sec");
			double min = 1;
			double max = 250;
			string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[contentAddr - 200] == 0);
		}

		#region Setup15Step...

		/// <summary>
		/// The null check stops a second editor opening. Before showing the window, each step gets
		/// its addresses: temperatures start at 317 and run-times at 318, each rising by 2. With 15
		/// steps they end at 345 and 346, the same values the callback switch handles. Operation
		/// type goes to 261 and the step count to 316. The callback is attached before the modal
		/// ShowDialog, and the field is cleared after it returns.
		/// </summary>
		private void btnSetupWnd15StepOperationShow_Click(object sender, RoutedEventArgs e)
		{
			if (Setup15step == null)
			{
				Setup15step = new SetupWindows.SetupWnd15StepForDV_BRCOILTYPEDDC470V20(model);
				Setup15step.Owner = XProtocolManager.Instance().Owner;

				ushort setTempAddr = 317;
				ushort setRunTimeAddr = 318;

				// Loop length comes from setTempAddr, and setRunTimeAddr is indexed with the same
				// i, so it must be at least as long.
				for (int i = 0; i < Setup15step.setTempAddr.Length; i++)
				{
					Setup15step.setTempAddr[i] = setTempAddr;
					Setup15step.setRunTimeAddr[i] = setRunTimeAddr;

					setTempAddr += 2;
					setRunTimeAddr += 2;
				}
				Setup15step.setTypeAddr = 261;
				Setup15step.setStepAddr = 316;

				// Clicks inside the editor come back as a register address to
				// btnSetup15step_Click.
				Setup15step.SetBtnHandler += new SetupWindows.SetupWnd15StepForDV_BRCOILTYPEDDC470V20.SetBtnClickDelegate(btnSetup15step_Click);
				Setup15step.ShowDialog();
				Setup15step = null;
			}
		}

		/// <summary>
		/// Turns an address sent by the 15-step editor into the matching prompt. The calls pass a
		/// title string instead of a sender and take the current value from the model. Operation
		/// type is the exception: it reads recent_data[61] and passes false. Any address not listed
		/// is ignored.
		/// </summary>
		private void btnSetup15step_Click(System.UInt16 addr)
		{
			switch (addr)
			{
				case 261:
					// 운전 TYPE
					SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
					items.Add(0, Res2Str("normal"));
					items.Add(1, Res2Str("step_2"));
					items.Add(2, Res2Str("general_operation_after_step"));

					SetupControllerListValue(Res2Str("operation_type"), controller.recent_data[addr - 200], addr, false, items);
					break;

				// Step count at 316, 1–15, factor 1.
				case 316:
					SetupControllerValue(Res2Str("run_step"), model.SetRunStep, Res2Str("step_2"), addr, 1, Range2Str("1~15", Res2Str("step_2")), 1, 15);
					break;

				// Odd addresses 317–345 are step temperatures: address = 317 + 2 × (step − 1), so
				// step 8 → 331. Each uses factor 10 and -90..50 ℃.
				case 317:
					SetupControllerValue(Res2Str("step1_2"), model.StepSet01Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 319:
					SetupControllerValue(Res2Str("step2_2"), model.StepSet02Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 321:
					SetupControllerValue(Res2Str("step3_2"), model.StepSet03Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 323:
					SetupControllerValue(Res2Str("step4_2"), model.StepSet04Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 325:
					SetupControllerValue(Res2Str("step5_2"), model.StepSet05Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 327:
					SetupControllerValue(Res2Str("step6_2"), model.StepSet06Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 329:
					SetupControllerValue(Res2Str("step7_2"), model.StepSet07Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 331:
					SetupControllerValue(Res2Str("step8_2"), model.StepSet08Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 333:
					SetupControllerValue(Res2Str("step9_2"), model.StepSet09Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 335:
					SetupControllerValue(Res2Str("step10_2"), model.StepSet10Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 337:
					SetupControllerValue(Res2Str("step11_2"), model.StepSet11Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 339:
					SetupControllerValue(Res2Str("step12_2"), model.StepSet12Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 341:
					SetupControllerValue(Res2Str("step13_2"), model.StepSet13Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 343:
					SetupControllerValue(Res2Str("step14_2"), model.StepSet14Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;
				case 345:
					SetupControllerValue(Res2Str("step15_2"), model.StepSet15Temp, "℃", addr, 10, Range2Str("-90.0~50.0", "℃"), -90, 50);
					break;

				// Even addresses 318–346 are step run-times in hours, 0–999, factor 1. Step 15 →
				// 318 + 2 × 14 = 346.
				case 318:
					SetupControllerValue(Res2Str("step1_2"), model.StepSet01RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 320:
					SetupControllerValue(Res2Str("step2_2"), model.StepSet02RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 322:
					SetupControllerValue(Res2Str("step3_2"), model.StepSet03RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 324:
					SetupControllerValue(Res2Str("step4_2"), model.StepSet04RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 326:
					SetupControllerValue(Res2Str("step5_2"), model.StepSet05RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 328:
					SetupControllerValue(Res2Str("step6_2"), model.StepSet06RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 330:
					SetupControllerValue(Res2Str("step7_2"), model.StepSet07RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 332:
					SetupControllerValue(Res2Str("step8_2"), model.StepSet08RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 334:
					SetupControllerValue(Res2Str("step9_2"), model.StepSet09RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 336:
					SetupControllerValue(Res2Str("step10_2"), model.StepSet10RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 338:
					SetupControllerValue(Res2Str("step11_2"), model.StepSet11RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 340:
					SetupControllerValue(Res2Str("step12_2"), model.StepSet12RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 342:
					SetupControllerValue(Res2Str("step13_2"), model.StepSet13RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 344:
					SetupControllerValue(Res2Str("step14_2"), model.StepSet14RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
				case 346:
					SetupControllerValue(Res2Str("step15_2"), model.StepSet15RunTime, Res2Str("hours"), addr, 1, Range2Str("0~999", Res2Str("hours")), 0, 999);
					break;
			}
		}

		#endregion

		/// <summary>
		/// Pressure low limits at 369–372 share -1..50 kgf/㎠ and the -11 unused marker. Their upper
		/// bound is wider than the 35 used at 365 and 366.
		/// </summary>
		private void btnSetupLowStepLowPressLowLimit_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 369;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = -1;
			double max = 50;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 10, range, min, max, true, -11, Res2Str("unused"), controller.recent_data[contentAddr - 200] == -11);
		}

		private void btnSetupLowStepHighPressLowLimit_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 370;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = -1;
			double max = 50;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 10, range, min, max, true, -11, Res2Str("unused"), controller.recent_data[contentAddr - 200] == -11);
		}

		private void btnSetupHighStepLowPressLowLimit_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 371;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = -1;
			double max = 50;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 10, range, min, max, true, -11, Res2Str("unused"), controller.recent_data[contentAddr - 200] == -11);
		}

		private void btnSetupHighStepHighPressLowLimit_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 372;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = -1;
			double max = 50;
			string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 10, range, min, max, true, -11, Res2Str("unused"), controller.recent_data[contentAddr - 200] == -11);
		}

		private void imgDefrost_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Defrost toggling reads the flags word at 243 and needs a live controller for the
			// same reason as power.
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			// 243-control.flags. Bit onoff (Bit bit 5). flag.
			SetupChangeDefrostValue(243 + 0, (ushort)controller.recent_data[43], 32, 8192);
		}

		/// <summary>
		/// Compressor alarm handling at 376, codes 0 and 1.
		/// </summary>
		private void btnSetupHighStepCompAlarmType_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 376;

			ushort addr = (ushort)(contentAddr);
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("high_step_stop"));
			items.Add(1, Res2Str("low_high_step_stop"));

			SetupControllerListValue(sender, controller.recent_data[contentAddr - 200], addr, true, items);
		}

		/// <summary>
		/// Air blow delay at 377, 1–250 minutes, 0 as unused, with the range text built through
		/// Range2Str.
		/// </summary>
		private void btnDefrostAirBlowDelay_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 377;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("minute");
			double min = 1;
			double max = 250;
			string range = Range2Str(string.Format("{0}~{1}", min, max), measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 1, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[contentAddr - 200] == 0);
		}

		/// <summary>
		/// Defrost finish temperature at 379: -50..150 ℃ with factor 10. The unused marker -501
		/// sits one below -50 × 10.
		/// </summary>
		private void btnDeforstFinishTemp_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 379;

			ushort addr = (ushort)(contentAddr);
			string measure = "℃";
			double min = -50;
			double max = 150;
			string range = Range2Str(string.Format("{0:F1}~{1:F1}", min, max), measure);

			SetupControllerValue_SingleMatchedValue(sender, measure, addr, 10, range, min, max, true, -501, Res2Str("unused"), controller.recent_data[contentAddr - 200] == -501);
		}

		/// <summary>
		/// Low stage compressor run mode at 378, codes 0 and 1.
		/// </summary>
		private void btnOSCompLowRun_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 378;

			ushort addr = (ushort)(contentAddr);
			SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
			items.Add(0, Res2Str("indi_op"));
			items.Add(1, Res2Str("high_step_triggered"));

			SetupControllerListValue(sender, controller.recent_data[contentAddr - 200], addr, true, items);
		}

		/// <summary>
		/// Pump-down pressure deviations at 380 and 381, 0.1–10 kgf/㎠, factor 10.
		/// </summary>
		private void btnParamLowPumpDownPressureDev_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 380;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = 0.1;
			double max = 10;
			string range = Range2Str(string.Format("{0:F1}~{1:F1}", min, max), measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		private void btnParamHighPumpDownPressureDev_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 381;

			ushort addr = (ushort)(contentAddr);
			string measure = "kgf/㎠";
			double min = 0.1;
			double max = 10;
			string range = Range2Str(string.Format("{0:F1}~{1:F1}", min, max), measure);

			ParameterSetupControllerValue(sender, measure, addr, 10, range, min, max);
		}

		#region Setup Schedule

		/// <summary>
		/// Unpacks the 7-byte record sent by the schedule chart. Bytes 0–1 hold the converter id,
		/// read in machine byte order by BitConverter; byte 2 is the controller id, 3 the equipment
		/// number, 4 the step, 5 the hour and 6 the minute. It has no try block, so a shorter
		/// buffer throws back into the chart.
		/// </summary>
		void ChangeDefrostTime(byte[] buffer)
		{
			ushort converter_id = 0;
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
		/// Writes one schedule start time. The step count selects the address, 382 + count, so 1–12
		/// map to 383–394. The converter, controller and equipment ids do not affect the target;
		/// the write goes to this view's controller. Any exception is logged and swallowed.
		/// </summary>
		public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo,
												byte count, byte hour, byte minute)
		{
			try
			{
				// Without a controller nothing is written and no message is shown.
				if (controller != null)
				{
					ushort addr = 0;
					switch (count)
					{
						case 1:
							addr = 383;
							break;

						case 2:
							addr = 384;
							break;

						case 3:
							addr = 385;
							break;

						case 4:
							addr = 386;
							break;

						case 5:
							addr = 387;
							break;

						case 6:
							addr = 388;
							break;

						case 7:
							addr = 389;
							break;

						case 8:
							addr = 390;
							break;

						case 9:
							addr = 391;
							break;

						case 10:
							addr = 392;
							break;

						case 11:
							addr = 393;
							break;

						case 12:
							addr = 394;
							break;
					}

					// The hour goes in bytes[1] and the minute in bytes[0]. On a little-endian
					// machine BitConverter then yields hour × 256 + minute, so 06:30 becomes 6 ×
					// 256 + 30 = 1566.
					byte[] bytes = new byte[2];
					bytes[1] = (byte)hour;
					bytes[0] = (byte)minute;

					ushort value = BitConverter.ToUInt16(bytes, 0);
					// The localized format receives step, hour and minute in that order.
					string msg = String.Format(Res2Str("change_defrost_time"), count, hour, minute);

					SetValueForController(addr, (double)value, msg);
				}
			}
			catch (Exception ex)
			{
				Util.Logging.PrintLog("DV_BRCOILTYPEDDC470V231::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Number of schedule steps at 382, 1–12. This is the same range as the counts mapped to
		/// 383–394.
		/// </summary>
		private void btnDeforstScheduleStep_Click(object sender, RoutedEventArgs e)
		{
			ushort contentAddr = 382;

			ushort addr = (ushort)(contentAddr);
			string measure = Res2Str("step");
			double min = 1;
			double max = 12;
			string range = Range2Str(string.Format("{0}~{1}", min, max), measure);

			ParameterSetupControllerValue(sender, measure, addr, 1, range, min, max);
		}

		/// <summary>
		/// Opens the schedule chart modally for this controller. The chart gets the converter id,
		/// controller id, name and equipment number 0, and its callback routes edits to
		/// ChangeDefrostTime. While the chart is open, UpdateUI keeps its clock and start times
		/// current. Clearing the field after ShowDialog stops those refreshes, and controller must
		/// be set before this runs.
		/// </summary>
		private void btnSetupDefrostSchedule_MouseUp(object sender, RoutedEventArgs e)
		{
			defrostScheduleWnd = new SetupWindows.ScheduleChart12stepWnd();
			defrostScheduleWnd.scheduleChart.eqpNo = 0;
			defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
			defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
			defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);

			defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;

			defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl12step.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
			defrostScheduleWnd.ShowDialog();
			defrostScheduleWnd = null;
		}
		#endregion
	}
}
