// XProtocol/XProtocol/DetailView/DV_SCCoolerBitzer4cyclesMultiV133.xaml.cs

using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xaml;

using XLanguage;

namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_SCCoolerBitzer4cyclesMultiV133.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_SCCoolerBitzer4cyclesMultiV133 : BaseDetailView
	{
		/// <summary>
		/// Drives a WPF detail panel for four compressor units, whose variables and controls run in
		/// sets numbered 1 to 4. It shows live outputs, sensor readings and recipe setpoints, and
		/// writes operator-entered setpoints back through MainControl. SetMain must run first,
		/// because it stores the MainControl instance, the window index and the recipe, and every
		/// later step dereferences MainCon. On the first Loaded event, InitDetail registers
		/// recipe-display callbacks with Status.Send, and the load handler then registers
		/// live-value callbacks with Status.Monitor. Each button Click handler parses one text box
		/// and writes one recipe index through MainControl.WriteBit, and it does nothing when
		/// parsing fails.
		/// </summary>
		private bool _windowload = false;
		/// <summary>
		/// Holds the window index taken from the second element of the SetMain array.
		/// imgPower_MouseUp sets it to 0 before passing it to PageChangedSingleWindow, so the index
		/// that SetMain stored is lost once the power image is clicked.
		/// </summary>
		int gWinIndex = 0;

		/// <summary>
		/// Only builds the XAML-declared controls here. There is no MainControl yet, so nothing
		/// that touches MainCon can run in the constructor; that work waits for SetMain and then
		/// for the Loaded event.
		/// </summary>
		public DV_SCCoolerBitzer4cyclesMultiV133()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// Expects exactly two elements: index 0 is the MainControl and index 1 is a boxed int
		/// window index. An array of any other length returns at once and sets nothing, which
		/// leaves MainCon null, so any later step that dereferences it would throw
		/// NullReferenceException.
		/// </summary>
		public override void SetMain(object[] arr)
		{
			if ( !(arr.Length == 2) )
				return;

			// The as cast yields null rather than throwing when element 0 is not a MainControl,
			// and the null only surfaces later, when MainCon is dereferenced.
			this.MainCon = arr[0] as MainControl;

			// This is an unboxing cast, so it throws InvalidCastException when element 1 is not
			// exactly a boxed int; a boxed long or a string such as "1" fails here.
			gWinIndex = (int)arr[1];

			// The base class receives the same two-element array after both fields are set. RECIPE
			// is read from _curunit only after this call returns, so moving that read above the
			// call changes which state it sees.
			base.SetMain(arr);

			RECIPE = _curunit.GetUnitRcp();
			// Sets the starting flow-animation rate as the recipe's ValueToRate times 5.0; a
			// ValueToRate of 1.5 gives 7.5. StopLoad later assigns FluctuationRateX again from the
			// compressor frequency, so this value only holds until StopLoad first runs.
			Ani_Flow.FluctuationRateX = RECIPE.DisFanAO_ctrl.ValueToRate * 5.0;

			// Both subscriptions are removed with -= in Dispose. Each successful SetMain call adds
			// one more pair of subscriptions.
			MainCon.Connect += MainCon_Connect;
			MainCon.Disconnect += MainCon_Disconnect;
		}
		/// <summary>
		/// Returns the stored MainControl. The result is null before SetMain has accepted an array
		/// and again after Dispose has run.
		/// </summary>
		public override object GetMainUnit()
		{
			return MainCon;
		}
		private void MainCon_Connect()
		{

		}
		private void MainCon_Disconnect()
		{

		}

		/// <summary>
		/// Unsubscribes both handlers before disposing the MainControl, so the disposed object
		/// keeps no delegates that point back at this view. Setting MainCon to null makes a second
		/// Dispose call skip the whole block. base.Dispose runs in every case, including when
		/// MainCon was never set.
		/// </summary>
		public override void Dispose()
		{
			if (MainCon != null)
			{
				MainCon.Connect -= MainCon_Connect;
				MainCon.Disconnect -= MainCon_Disconnect;

				MainCon.Dispose();
				MainCon = null;
			}

			base.Dispose();
		}

		private void InitProcess()
		{

		}

		/// <summary>
		/// Works in two phases. First it gives every setup button the shared CommonFunction
		/// template; then it registers one Status.Send entry per recipe button, each pairing
		/// SetupChanged with a lambda that formats one recipe value for that button. It runs only
		/// from the first Loaded event, after SetMain, because MainCon.Status must already exist.
		/// </summary>
		private void InitDetail()
		{
			// btnComunicationerror gets the template here but has no Status.Send registration
			// below, so its caption is not fed from the recipe the way most of the other buttons
			// are.
			btnComunicationerror.ContentTemplate = CommonFunction.m_dtmCommonTemplete;

			btnmaneuverdev.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnStopdec.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnIncreasedev.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnReductiondev.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnCtrldev.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupLP.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupTemp.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupTempDev.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupPowerReturn.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupStopDelay.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupCompDelay.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupCompRestart.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupCondensorFanDelay.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnUNITdelay.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupControlType.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupAirblowType.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupCondensorFanStep.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupCondensorFanSwitching.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupCondensorFanHP.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupCondensorFanHPDev.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupRunType.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnDI16.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupDI6.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnUNIT2used.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnUNIT3used.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnUNIT4used.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupunitshift.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSensorDisplay.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnAlarmsensing.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupCompType.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupYDDelay.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnStartLSV.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnPartWindingDelay.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnCapacityincreaseRun.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnCapacityincreaseStop.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnCapacityreductionRun.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnCapacityreductionStop.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnCapacityincreaseDelay.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnCapacityStop.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnStarttime.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnStartoperationRun.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnMediumElectvariableRun.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnDecreaseElectvariableRun.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnAirblow.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnComp.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnLPInput.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnHPInput.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnINT.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnOilFlow.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnOilLevel.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnOilDP.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnOilFan.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnReverse.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnCondensorFan1.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnCondensorFan2.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnCondensorFan3.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnCondensorFan4.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnWaterFlow.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnLPUnstable.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnHP.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnDP.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnDPDelay.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnHighTemp.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnLowTemp.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnOilHighTemper.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnOilHighTemperDev.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnLP.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnLPtime.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupWarnLPDev.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupCompStop.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupInjectionOutput.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupInjectionOutputTemp.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupInjectionStopDev.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupInjectionDelay.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			// The AO output, AO calibration, AI calibration, limit, oil-fan, OBCT and sensor-use
			// buttons in this block only receive the template; none of them gets a recipe-display
			// registration in the second phase.
			btn1UnitAO1Out.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn1UnitAO2Out.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn1unitAO1Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn1unitAO2Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn2UnitAO1Out.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn2UnitAO2Out.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn2unitAO1Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn2unitAO2Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn3UnitAO1Out.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn3UnitAO2Out.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn3unitAO1Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn3unitAO2Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn4UnitAO2Out.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn4UnitAO1Out.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn4unitAO1Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn4unitAO2Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupTempUpperLimit.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupTempLowerLimit.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupPressureUpperLimit.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupPressureLowerLimit.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupCurrentUpperLimit.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupCurrentLowerLimit.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupOilFanTemp.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupOilFanTempDev.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupOBCTTemp.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupOBCTTempDev.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn1UnitSensor1Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn1UnitSensor2Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn1UnitSensor3Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn1UnitSensor4Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn1UnitSensor5Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn1UnitSensor6Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn1UnitSensor7Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn1UnitSensor8Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn2UnitSensor1Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn2UnitSensor2Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn2UnitSensor3Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn2UnitSensor4Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn2UnitSensor5Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn2UnitSensor6Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn2UnitSensor7Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn2UnitSensor8Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn3UnitSensor1Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn3UnitSensor2Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn3UnitSensor3Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn3UnitSensor4Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn3UnitSensor5Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn3UnitSensor6Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn3UnitSensor7Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn3UnitSensor8Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn4UnitSensor1Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn4UnitSensor2Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn4UnitSensor3Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn4UnitSensor4Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn4UnitSensor5Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn4UnitSensor6Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn4UnitSensor7Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn4UnitSensor8Use.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn1UnitA1Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn1UnitA2Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn1UnitA3Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn1UnitA4Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn1UnitA5Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn1UnitA6Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn1UnitA7Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn1UnitA8Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn2UnitA1Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn2UnitA2Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn2UnitA3Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn2UnitA4Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn2UnitA5Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn2UnitA6Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn2UnitA7Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn2UnitA8Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn3UnitA1Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn3UnitA2Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn3UnitA3Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn3UnitA4Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn3UnitA5Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn3UnitA6Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn3UnitA7Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn3UnitA8Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn4UnitA1Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn4UnitA2Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn4UnitA3Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn4UnitA4Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn4UnitA5Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn4UnitA6Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn4UnitA7Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btn4UnitA8Cal.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupInjectionStopDev.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupInjectionOutput.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupInjectionOutputTemp.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnSetupInjectionDelay.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnFreezingpre_run.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnFreezingPreTemp.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnFreezingPreDev.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnFreezingPrePump.ContentTemplate = CommonFunction.m_dtmCommonTemplete;
			btnFreezPumpStoptime.ContentTemplate = CommonFunction.m_dtmCommonTemplete;


			// Every display lambda reads the static MainControl.Recipe rather than MainCon or
			// RECIPE. "N1" gives one decimal place plus culture group separators: 12.34 shows as
			// "12.3", and 1234.56 shows as "1,234.6" under a culture that groups with commas.
			MainCon.Status.Send.Add(SetupChanged, btnmaneuverdev, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Maneuver).ToString("N1")));
			MainCon.Status.Send.Add(SetupChanged, btnStopdec, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Stop_Deviation).ToString("N1")));
			MainCon.Status.Send.Add(SetupChanged, btnIncreasedev, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Increase_Deviation).ToString("N1")));
			MainCon.Status.Send.Add(SetupChanged, btnReductiondev, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Reduction_Deviation).ToString("N1")));
			MainCon.Status.Send.Add(SetupChanged, btnCtrldev, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Control_Deviation).ToString("N1")));
			// "N3" keeps three decimal places, so an LP setpoint of 0.4567 shows as "0.457". This
			// matches the "N3" text that btnSetupLP_Click writes.
			MainCon.Status.Send.Add(SetupChanged, btnSetupLP, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.LP_Need_Data).ToString("N3")));
			MainCon.Status.Send.Add(SetupChanged, btnSetupTemp, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Temp_Need_Data).ToString("N1")));
			MainCon.Status.Send.Add(SetupChanged, btnSetupTempDev, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Temp_Deviation_Data).ToString("N1")));
			// The parameterless ToString prints the value in its default form without rounding.
			// This is the format used by every time and flag entry from here down, except the ones
			// that pass an explicit format.
			MainCon.Status.Send.Add(SetupChanged, btnSetupPowerReturn, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Stop_Return_Need_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupStopDelay, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Stop_Delay_Use_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupCompDelay, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Comp_Delay_Use).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupCompRestart, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Comp_Restart_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupCondensorFanDelay, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Condensor_Fan_Delay).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnUNITdelay, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.UnitDelayTime).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupControlType, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Control_type).ToString("1:OutTemp | 2:InTemp | 3:LP")));
			MainCon.Status.Send.Add(SetupChanged, btnSetupAirblowType, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Airblow_Use_Type).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupCondensorFanStep, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Condensor_Fan_Step).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupCondensorFanSwitching, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Condensor_Fan_Switching_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupCondensorFanHP, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Condensor_Fan_HP_Need_Data).ToString("N3")));
			MainCon.Status.Send.Add(SetupChanged, btnSetupCondensorFanHPDev, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Condensor_Fan_HP_Deviation).ToString("N3")));
			MainCon.Status.Send.Add(SetupChanged, btnSetupRunType, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Pumpdown_Run).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnDI16, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Use_DI6).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupDI6, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Use_DI7).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnUNIT2used, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.UNIT2_Use).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnUNIT3used, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.UNIT3_Use).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnUNIT4used, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.UNIT4_Use).ToString()));
			// The custom "0" format prints no decimals. If the value is fractional it is rounded,
			// so 2.6 would show as "3"; a whole number prints unchanged.
			MainCon.Status.Send.Add(SetupChanged, btnSetupunitshift, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Priority_UnitShift).ToString("0")));
			// The test compares text, not a number. Only a value whose default string is exactly
			// "0" picks the first localized label; 1, 2 or 0.5 all pick the second label from
			// CommonFunction.dicLanguage.
			MainCon.Status.Send.Add(SetupChanged, btnSensorDisplay, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Sensor_Display).ToString() == "0" ? CommonFunction.dicLanguage["gLaEco_정지중"] : CommonFunction.dicLanguage["gLaEco_먼지"]));
			// Same text comparison as the entry above. A value of exactly "0" selects the first of
			// the two dicLanguage labels, and any other value selects the second.
			MainCon.Status.Send.Add(SetupChanged, btnAlarmsensing, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Alarm_Sensing).ToString() == "0" ? CommonFunction.dicLanguage["이상감지기능-사용안함"] : CommonFunction.dicLanguage["이상감지기능-사용함"]));
			MainCon.Status.Send.Add(SetupChanged, btnSetupCompType, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.CompType).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupYDDelay, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Star_Delta_Delay).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnStartLSV, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Start_SV_Out).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnPartWindingDelay, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Part_Winding_Start).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnCapacityincreaseRun, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Capa_Inc_Reset_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnCapacityincreaseStop, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Capa_Inc_Stop_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnCapacityreductionRun, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Capa_Red_Reset_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnCapacityreductionStop, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Capa_Red_Stop_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnCapacityincreaseDelay, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Capa_Inc_Red_Delay).ToString()));
			// Also uses the "0" format, so this capacity-stop value shows with no decimal part.
			MainCon.Status.Send.Add(SetupChanged, btnCapacityStop, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Comp_Capacity_Stop_Operation).ToString("0")));
			MainCon.Status.Send.Add(SetupChanged, btnStarttime, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Start_Operation_Check_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnStartoperationRun, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Start_Operation_Run).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnMediumElectvariableRun, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Medium_Elect_Volume_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnDecreaseElectvariableRun, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Decrease_Elect_Valume_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnAirblow, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Airblow_DI_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnComp, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Comp_DI_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnLPInput, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Pressure_Low_DI_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnHPInput, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Pressure_High_DI_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnINT, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Protector_DI_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnOilFlow, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Oil_MPV_DI_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnOilLevel, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Oil_Level_DI_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnOilDP, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Oil_DP_DI_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnOilFan, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Oil_FAN_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnReverse, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Oil_Reverse_DI_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnCondensorFan1, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Condensor_Fan_DI1_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnCondensorFan2, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Condensor_Fan_DI2_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnCondensorFan3, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Condensor_Fan_DI3_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnCondensorFan4, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Condensor_Fan_DI4_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnWaterFlow, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Water_Flow_DI_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnLPUnstable, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Pressure_LOW_Instable_DI_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnHP, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Pressure_HIGH_Instable_DI_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnDP, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Pressure_Diffient_High_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnDPDelay, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Pressure_Dif_Alarm_After_Restart_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnHighTemp, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Temp_High_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnLowTemp, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Temp_Low_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnOilHighTemper, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Oil_Tempie_High_Alarm_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnOilHighTemperDev, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Oil_Parature_Target_Deviation).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnLP, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.LP_alarm_time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnLPtime, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.LP_alarm_start_time).ToString()));
			// The LP alarm deviation is the only alarm setting shown with "N3". Its write handler
			// also formats with "N3", so a value such as 0.0504 round-trips as "0.050".
			MainCon.Status.Send.Add(SetupChanged, btnSetupWarnLPDev, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.LP_alarm_deviation).ToString("N3")));
			MainCon.Status.Send.Add(SetupChanged, btnSetupCompStop, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Comp_Stop_Operation_Time).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupInjectionOutput, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Injection_EEV_Step).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupInjectionOutputTemp, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Injection_Temp).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupInjectionStopDev, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Injection_Diviation).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnSetupInjectionDelay, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.Injection_Remuse_Time).ToString()));
			// The five freezing-run entries use default formatting. Their write handlers parse
			// Double, so a value such as 2.5 can be stored and shown as "2.5".
			MainCon.Status.Send.Add(SetupChanged, btnFreezingpre_run, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.ProRun_Freezing).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnFreezingPreTemp, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.ProRun_Freezing_Temperature).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnFreezingPreDev, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.ProRun_Freezing_Deviation).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnFreezingPrePump, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.ProRun_Freezing_Pump).ToString()));
			MainCon.Status.Send.Add(SetupChanged, btnFreezPumpStoptime, e => e.SetValue(MainControl.Recipe.GetRecipe(CommonEnum.RecipeIndex.ProRun_Freezing_Pump_StopTime).ToString()));
		}

		/// <summary>
		/// 로드 이벤트
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void UserControl_Loaded(object sender, RoutedEventArgs args)
		{
			// WPF raises Loaded again whenever the control re-enters the visual tree, for example
			// after being removed and re-added. The flag limits registration to the first Loaded
			// of this instance; without it, every reload would add another full set of Send and
			// Monitor registrations for the same controls.
			if (_windowload)
				return;
			_windowload = true;

			InitProcess();

			// InitDetail dereferences MainCon, so this line throws if SetMain did not accept its
			// array before the control loaded.
			InitDetail();

			// Each Monitor entry pairs a handler, a target control and a lambda that reads one
			// live value with MainControl.GetType<T>, keyed by an enum entry. For an Image,
			// ResetTask turns the lambda's boolean into the ON or Off picture; for other controls
			// it only runs the lambda, whose SetValue call applies the value itself.
			MainCon.Status.Monitor.Add(ResetTask, imgOutputFan, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_Fan)));
			// Registered with a null control, because StopLoad never touches a control argument
			// and works directly on Ani_Flow.
			MainCon.Status.Monitor.Add(StopLoad, null, e => Ani_Flow.Stop = !MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_Fan));
			// ResetTask chooses its path by the runtime type of ani.ani1: the image swap applies
			// only if ani.ani1 is an Image. Either way the element follows the same O_Fan signal
			// as imgOutputFan.
			MainCon.Status.Monitor.Add(ResetTask, ani.ani1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_Fan)));
			// Unit 1 block: thirteen output images, from SV through UnitAlarm, each bound to one
			// output flag. The start, liquid and desuper injection SV keys have no unit suffix for
			// unit 1, while units 2 to 4 below add 2, 3 or 4 to the same key names.
			MainCon.Status.Monitor.Add(ResetTask, imgOutputSV1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_SV1)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCMain1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CompMain1)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCY1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CompYSV1)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCD1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CompDSV1)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputStartSV, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_BlastPumpStartSV)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputInSV, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_LiquidInjectionSV)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputDeSV, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_DesuperInjectionSV)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputEconomizer1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_EEV)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputInjection1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_DesuperEEV)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputBypass1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_BypassEEV)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputOilFan1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_OilFan)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputOBCT1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_OBCT)));
			MainCon.Status.Monitor.Add(ResetTask, imgUnitAlarm1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_UnitAlarm)));
			// Unit 2 block, mirroring unit 1 control for control, with each key carrying the
			// suffix 2.
			MainCon.Status.Monitor.Add(ResetTask, imgOutputSV2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_SV2)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCMain2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CompMain2)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCY2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CompYSV2)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCD2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CompDSV2)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputStartSV2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_BlastPumpStartSV2)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputInSV2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_LiquidInjectionSV2)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputDeSV2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_DesuperInjectionSV2)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputEconomizer2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_EEV2)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputInjection2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_DesuperEEV2)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputBypass2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_BypassEEV2)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputOilFan2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_OilFan2)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputOBCT2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_OBCT2)));
			MainCon.Status.Monitor.Add(ResetTask, imgUnitAlarm2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_UnitAlarm2)));
			// Unit 3 block, with each key carrying the suffix 3.
			MainCon.Status.Monitor.Add(ResetTask, imgOutputSV3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_SV3)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCMain3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CompMain3)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCY3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CompYSV3)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCD3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CompDSV3)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputStartSV3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_BlastPumpStartSV3)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputInSV3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_LiquidInjectionSV3)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputDeSV3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_DesuperInjectionSV3)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputEconomizer3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_EEV3)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputInjection3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_DesuperEEV3)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputBypass3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_BypassEEV3)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputOilFan3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_OilFan3)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputOBCT3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_OBCT3)));
			MainCon.Status.Monitor.Add(ResetTask, imgUnitAlarm3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_UnitAlarm3)));
			// Unit 4 block, with each key carrying the suffix 4.
			MainCon.Status.Monitor.Add(ResetTask, imgOutputSV4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_SV4)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCMain4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CompMain4)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCY4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CompYSV4)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCD4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CompDSV4)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputStartSV4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_BlastPumpStartSV4)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputInSV4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_LiquidInjectionSV4)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputDeSV4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_DesuperInjectionSV4)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputEconomizer4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_EEV4)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputInjection4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_DesuperEEV4)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputBypass4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_BypassEEV4)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputOilFan4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_OilFan4)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputOBCT4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_OBCT4)));
			MainCon.Status.Monitor.Add(ResetTask, imgUnitAlarm4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_UnitAlarm4)));
			// The four condenser fan images are registered once each, with no per-unit copies.
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCF1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CondenserFan1)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCF2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CondenserFan2)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCF3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CondenserFan3)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCF4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CondenserFan4)));

			// Each image from here down was already registered above with a different signal.
			// Because ResetTask sets Source outright on every call, such an image shows whichever
			// of its two conditions ran last. The oil fan images get no second registration, so
			// they follow only O_OilFan through O_OilFan4.
			MainCon.Status.Monitor.Add(ResetTask, imgOutputSV1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_ECO1off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCMain1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_Comp1off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCY1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CompYSV1off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCD1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CompDSV1off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputStartSV, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_BlastPumpStartSV1off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputInSV, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_LiquidInjectionSV1off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputDeSV, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_DesuperInjectionSV1off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputEconomizer1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_EEV1off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputInjection1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_DesuperEEV1off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputBypass1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_BypassEEV1off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputOBCT1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_OBCT1off)));
			// The unit alarm image is also paired with the unit's compressor stop-alarm flag, in
			// addition to the UnitAlarm flag registered above.
			MainCon.Status.Monitor.Add(ResetTask, imgUnitAlarm1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_Comp1stopalarm)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputSV2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_ECO2off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCMain2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_Comp2off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCY2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CompYSV2off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCD2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CompDSV2off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputStartSV2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_BlastPumpStartSV2off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputInSV2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_LiquidInjectionSV2off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputDeSV2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_DesuperInjectionSV2off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputEconomizer2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_EEV2off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputInjection2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_DesuperEEV2off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputBypass2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_BypassEEV2off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputOBCT2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_OBCT2off)));
			MainCon.Status.Monitor.Add(ResetTask, imgUnitAlarm2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_Comp2stopalarm)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputSV3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_ECO3off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCMain3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_Comp3off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCY3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CompYSV3off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCD3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CompDSV3off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputStartSV3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_BlastPumpStartSV3off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputInSV3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_LiquidInjectionSV3off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputDeSV3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_DesuperInjectionSV3off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputEconomizer3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_EEV3off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputInjection3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_DesuperEEV3off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputBypass3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_BypassEEV3off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputOBCT3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_OBCT3off)));
			MainCon.Status.Monitor.Add(ResetTask, imgUnitAlarm3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_Comp3stopalarm)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputSV4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_ECO4off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCMain4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_Comp4off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCY4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CompYSV4off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputCD4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_CompDSV4off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputStartSV4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_BlastPumpStartSV4off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputInSV4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_LiquidInjectionSV4off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputDeSV4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_DesuperInjectionSV4off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputEconomizer4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_EEV4off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputInjection4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_DesuperEEV4off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputBypass4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_BypassEEV4off)));
			MainCon.Status.Monitor.Add(ResetTask, imgOutputOBCT4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_OBCT4off)));
			MainCon.Status.Monitor.Add(ResetTask, imgUnitAlarm4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_Comp4stopalarm)));
			// The AO readouts are read as Int32 from LocalVariableScript entries, two per unit,
			// and are not converted to a boolean.
			MainCon.Status.Monitor.Add(ResetTask, txt1AO1, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.AO1LDCT)));
			MainCon.Status.Monitor.Add(ResetTask, txt1AO2, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.AO2LDCT)));
			MainCon.Status.Monitor.Add(ResetTask, txt2AO1, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.AO1LDCT2)));
			MainCon.Status.Monitor.Add(ResetTask, txt2AO2, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.AO2LDCT2)));
			MainCon.Status.Monitor.Add(ResetTask, txt3AO1, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.AO1LDCT3)));
			MainCon.Status.Monitor.Add(ResetTask, txt3AO2, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.AO2LDCT3)));
			MainCon.Status.Monitor.Add(ResetTask, txt4AO1, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.AO1LDCT4)));
			MainCon.Status.Monitor.Add(ResetTask, txt4AO2, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.AO2LDCT4)));
			// These two texts read the same AI3_LP and AI1_HP values that txt1AI3 and txt1AI1
			// display further down.
			MainCon.Status.Monitor.Add(ResetTask, txtLPSensor, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI3_LP)));
			MainCon.Status.Monitor.Add(ResetTask, txtHPSensor, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI1_HP)));
			MainCon.Status.Monitor.Add(ResetTask, txt1Stopcondition, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.Stopcondition)));
			MainCon.Status.Monitor.Add(ResetTask, txt1reductioncondition, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.reductioncondition)));
			MainCon.Status.Monitor.Add(ResetTask, txt1Increasecondition, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.Increasecondition)));
			MainCon.Status.Monitor.Add(ResetTask, txt1maneuvercondition, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.maneuvercondition)));
			MainCon.Status.Monitor.Add(ResetTask, txt2Stopcondition, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.Stopcondition)));
			MainCon.Status.Monitor.Add(ResetTask, txt2reductioncondition, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.reductioncondition)));
			MainCon.Status.Monitor.Add(ResetTask, txt2Increasecondition, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.Increasecondition)));
			MainCon.Status.Monitor.Add(ResetTask, txt2maneuvercondition, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.maneuvercondition)));
			MainCon.Status.Monitor.Add(ResetTask, txt3Stopcondition, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.Stopcondition)));
			MainCon.Status.Monitor.Add(ResetTask, txt3reductioncondition, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.reductioncondition)));
			MainCon.Status.Monitor.Add(ResetTask, txt3Increasecondition, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.Increasecondition)));
			MainCon.Status.Monitor.Add(ResetTask, txt3maneuvercondition, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.maneuvercondition)));
			MainCon.Status.Monitor.Add(ResetTask, txt4Stopcondition, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.Stopcondition)));
			MainCon.Status.Monitor.Add(ResetTask, txt4reductioncondition, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.reductioncondition)));
			MainCon.Status.Monitor.Add(ResetTask, txt4Increasecondition, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.Increasecondition)));
			MainCon.Status.Monitor.Add(ResetTask, txt4maneuvercondition, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.maneuvercondition)));
			MainCon.Status.Monitor.Add(ResetTask, txtCurStep, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.SendTransferComputerDataVariable.curstep)));
			MainCon.Status.Monitor.Add(ResetTask, txtCurStep2, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.SendTransferComputerDataVariable.curstep)));
			MainCon.Status.Monitor.Add(ResetTask, txtCurStep3, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.SendTransferComputerDataVariable.curstep)));
			MainCon.Status.Monitor.Add(ResetTask, txtCurStep4, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.SendTransferComputerDataVariable.curstep)));
			// Both remaining-time texts read their timers as Int32 here, while the restarting
			// indicators below read the same keys as UInt32.
			MainCon.Status.Monitor.Add(ResetTask, txtStopDelayRemainTime, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.COMP_STOP_DELAY_TIMER)));
			MainCon.Status.Monitor.Add(ResetTask, txtPowerReturnRemainTime, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.LocalVariableScript.POWER_RETURN_TIMER)));
			// The accumulated run times come from TransferComputerData rather than
			// SendTransferComputerDataVariable. There is one compressor time per unit and one time
			// per condenser fan.
			MainCon.Status.Monitor.Add(ResetTask, txtAccumTimeAirblow, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.TransferComputerData.I_BlastPump_Accum_Time)));
			MainCon.Status.Monitor.Add(ResetTask, txtAccumTimeComp, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.TransferComputerData.I_Comp_Accum_Time)));
			MainCon.Status.Monitor.Add(ResetTask, txtAccumTimeCondensorFan1, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.TransferComputerData.I_Fan1_Accum_Time)));
			MainCon.Status.Monitor.Add(ResetTask, txtAccumTimeCondensorFan2, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.TransferComputerData.I_Fan2_Accum_Time)));
			MainCon.Status.Monitor.Add(ResetTask, txtAccumTimeCondensorFan3, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.TransferComputerData.I_Fan3_Accum_Time)));
			MainCon.Status.Monitor.Add(ResetTask, txtAccumTimeCondensorFan4, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.TransferComputerData.I_Fan4_Accum_Time)));
			MainCon.Status.Monitor.Add(ResetTask, txtAccumTimeComp2, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.TransferComputerData.I_Comp2_Accum_Time)));
			MainCon.Status.Monitor.Add(ResetTask, txtAccumTimeComp3, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.TransferComputerData.I_Comp3_Accum_Time)));
			MainCon.Status.Monitor.Add(ResetTask, txtAccumTimeComp4, e => e.SetValue(MainControl.GetType<Int32>(CommonEnum.TransferComputerData.I_Comp4_Accum_Time)));
			// Analog inputs 1 to 8 for each unit are read as Double. Unit 1 keys have no suffix,
			// and units 2 to 4 append _2, _3 or _4 to the same key names.
			MainCon.Status.Monitor.Add(ResetTask, txt1AI1, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI1_HP)));
			MainCon.Status.Monitor.Add(ResetTask, txt1AI2, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI2_Hyd)));
			MainCon.Status.Monitor.Add(ResetTask, txt1AI3, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI3_LP)));
			MainCon.Status.Monitor.Add(ResetTask, txt1AI4, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI4_Dis)));
			MainCon.Status.Monitor.Add(ResetTask, txt1AI5, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI5_Ctrl)));
			MainCon.Status.Monitor.Add(ResetTask, txt1AI6, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI6_Oil)));
			MainCon.Status.Monitor.Add(ResetTask, txt1AI7, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI7_Inhal)));
			MainCon.Status.Monitor.Add(ResetTask, txt1AI8, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI8_CT)));
			MainCon.Status.Monitor.Add(ResetTask, txt2AI1, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI1_HP_2)));
			MainCon.Status.Monitor.Add(ResetTask, txt2AI2, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI2_Hyd_2)));
			MainCon.Status.Monitor.Add(ResetTask, txt2AI3, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI3_LP_2)));
			MainCon.Status.Monitor.Add(ResetTask, txt2AI4, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI4_Dis_2)));
			MainCon.Status.Monitor.Add(ResetTask, txt2AI5, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI5_Ctrl_2)));
			MainCon.Status.Monitor.Add(ResetTask, txt2AI6, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI6_Oil_2)));
			MainCon.Status.Monitor.Add(ResetTask, txt2AI7, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI7_Inhal_2)));
			MainCon.Status.Monitor.Add(ResetTask, txt2AI8, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI8_CT_2)));
			MainCon.Status.Monitor.Add(ResetTask, txt3AI1, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI1_HP_3)));
			MainCon.Status.Monitor.Add(ResetTask, txt3AI2, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI2_Hyd_3)));
			MainCon.Status.Monitor.Add(ResetTask, txt3AI3, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI3_LP_3)));
			MainCon.Status.Monitor.Add(ResetTask, txt3AI4, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI4_Dis_3)));
			MainCon.Status.Monitor.Add(ResetTask, txt3AI5, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI5_Ctrl_3)));
			MainCon.Status.Monitor.Add(ResetTask, txt3AI6, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI6_Oil_3)));
			MainCon.Status.Monitor.Add(ResetTask, txt3AI7, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI7_Inhal_3)));
			MainCon.Status.Monitor.Add(ResetTask, txt3AI8, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI8_CT_3)));
			MainCon.Status.Monitor.Add(ResetTask, txt4AI1, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI1_HP_4)));
			MainCon.Status.Monitor.Add(ResetTask, txt4AI2, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI2_Hyd_4)));
			MainCon.Status.Monitor.Add(ResetTask, txt4AI3, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI3_LP_4)));
			MainCon.Status.Monitor.Add(ResetTask, txt4AI4, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI4_Dis_4)));
			MainCon.Status.Monitor.Add(ResetTask, txt4AI5, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI5_Ctrl_4)));
			MainCon.Status.Monitor.Add(ResetTask, txt4AI6, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI6_Oil_4)));
			MainCon.Status.Monitor.Add(ResetTask, txt4AI7, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI7_Inhal_4)));
			MainCon.Status.Monitor.Add(ResetTask, txt4AI8, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI8_CT_4)));
			MainCon.Status.Monitor.Add(ResetTask, txtCPFanTitle, e => e.SetValue(MainControl.GetType<Double>(CommonEnum.SendTransferComputerDataVariable.AI1_HP)));
			// The title text switches on DI6: when DI6 is true it takes the dicLanguage entry for
			// the first key, otherwise the entry for the second. The colour entry for txtCPOilFlow
			// below keys off the same input.
			MainCon.Status.Monitor.Add(ResetTask, txtCPOilFlowTitle, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI6) ? CommonFunction.dicLanguage["CP_사용안함"] : CommonFunction.dicLanguage["CP_오일유량"]));
			// For DI1 to DI5 and DI7 and DI8 a true input paints Red and false paints LimeGreen;
			// for example, DI2 true turns txtCPComp red.
			MainCon.Status.Monitor.Add(ResetTask, txtCPFan, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI1) ? Brushes.Red : Brushes.LimeGreen));
			MainCon.Status.Monitor.Add(ResetTask, txtCPComp, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI2) ? Brushes.Red : Brushes.LimeGreen));
			MainCon.Status.Monitor.Add(ResetTask, txtCPLP, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI3) ? Brushes.Red : Brushes.LimeGreen));
			MainCon.Status.Monitor.Add(ResetTask, txtCPHP, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI4) ? Brushes.Red : Brushes.LimeGreen));
			MainCon.Status.Monitor.Add(ResetTask, txtCPINT, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI5) ? Brushes.Red : Brushes.LimeGreen));
			// Tracing the nested condition: DI6 true gives Transparent. When DI6 is false the
			// inner test reads DI6 again, and a false reading gives LimeGreen, so this entry
			// normally shows Transparent or LimeGreen.
			MainCon.Status.Monitor.Add(ResetTask, txtCPOilFlow, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI6) ? Brushes.Transparent : MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI6) ? Brushes.Red : Brushes.LimeGreen));
			MainCon.Status.Monitor.Add(ResetTask, txtCPOilLevel, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI7) ? Brushes.Red : Brushes.LimeGreen));
			MainCon.Status.Monitor.Add(ResetTask, txtCPOilDP, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI8) ? Brushes.Red : Brushes.LimeGreen));
			// From DI9 through DI15 the colours are reversed: a true input paints LimeGreen and
			// false paints Red, so a DI10 input of false turns txtCPCF1 red.
			MainCon.Status.Monitor.Add(ResetTask, txtCPOilFan, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI9) ? Brushes.LimeGreen : Brushes.Red));
			MainCon.Status.Monitor.Add(ResetTask, txtCPCF1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI10) ? Brushes.LimeGreen : Brushes.Red));
			MainCon.Status.Monitor.Add(ResetTask, txtCPCF2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI11) ? Brushes.LimeGreen : Brushes.Red));
			MainCon.Status.Monitor.Add(ResetTask, txtCPCF3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI12) ? Brushes.LimeGreen : Brushes.Red));
			MainCon.Status.Monitor.Add(ResetTask, txtCPCF4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI13) ? Brushes.LimeGreen : Brushes.Red));
			MainCon.Status.Monitor.Add(ResetTask, txtCPRP, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI14) ? Brushes.LimeGreen : Brushes.Red));
			MainCon.Status.Monitor.Add(ResetTask, txtCPWF, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI15) ? Brushes.LimeGreen : Brushes.Red));
			// Unit 1 reads its maneuver-complete flag from LocalVariableScript, while units 2 to 4
			// read the I2_, I3_ and I4_ versions of the same flags from TransferComputerData.
			MainCon.Status.Monitor.Add(ResetTask, txtSRT1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.LocalVariableScript.MANEUVER_COMPLETE) ? Brushes.LimeGreen : Brushes.Transparent));
			// Lit when any one of three things holds: the restart-delay flag is set, the
			// power-return timer is above 0, or the stop-delay timer is above 0. For example,
			// false, 0 and 12 gives LimeGreen; false, 0 and 0 gives Transparent.
			MainCon.Status.Monitor.Add(ResetTask, txtRestarting1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.LocalVariableScript.COMP_RESTART_DELAY) || MainControl.GetType<UInt32>(CommonEnum.LocalVariableScript.POWER_RETURN_TIMER) > 0 || MainControl.GetType<UInt32>(CommonEnum.LocalVariableScript.COMP_STOP_DELAY_TIMER) > 0 ? Brushes.LimeGreen : Brushes.Transparent));
			// The step colour is read directly as a Brush from the script variables, so no
			// bool-to-colour mapping happens in this view.
			MainCon.Status.Monitor.Add(ResetTask, txtUnit1CurStep, e => e.SetValue(MainControl.GetType<Brush>(CommonEnum.LocalVariableScript.Unit1curstepColor)));
			// Because == binds tighter than &&, this reads as Complete && DI3 && (DI4 == false).
			// Complete true, DI3 true and DI4 false gives LimeGreen; a true DI4 gives Transparent.
			MainCon.Status.Monitor.Add(ResetTask, txtCD1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.Unit1Complete) && MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI3) && MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI4) == false ? Brushes.LimeGreen : Brushes.Transparent));
			MainCon.Status.Monitor.Add(ResetTask, txtSRT2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.TransferComputerData.I2_MANEUVER_COMPLETE) ? Brushes.LimeGreen : Brushes.Transparent));
			MainCon.Status.Monitor.Add(ResetTask, txtRestarting2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.TransferComputerData.I2_COMP_RESTART_DELAY) || MainControl.GetType<UInt32>(CommonEnum.TransferComputerData.I2_POWER_RETURN_TIMER) > 0 || MainControl.GetType<UInt32>(CommonEnum.TransferComputerData.I2_COMP_STOP_DELAY_TIMER) > 0 ? Brushes.LimeGreen : Brushes.Transparent));
			MainCon.Status.Monitor.Add(ResetTask, txtUnit2CurStep, e => e.SetValue(MainControl.GetType<Brush>(CommonEnum.LocalVariableScript.Unit2curstepColor)));
			// Units 2 to 4 apply the same three-part test, using I2_Complete and the DI3_2 and
			// DI4_2 inputs, and likewise for units 3 and 4.
			MainCon.Status.Monitor.Add(ResetTask, txtCD2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.TransferComputerData.I2_Complete) && MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI3_2) && MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI4_2) == false ? Brushes.LimeGreen : Brushes.Transparent));
			MainCon.Status.Monitor.Add(ResetTask, txtSRT3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.TransferComputerData.I3_MANEUVER_COMPLETE) ? Brushes.LimeGreen : Brushes.Transparent));
			MainCon.Status.Monitor.Add(ResetTask, txtRestarting3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.TransferComputerData.I3_COMP_RESTART_DELAY) || MainControl.GetType<UInt32>(CommonEnum.TransferComputerData.I3_POWER_RETURN_TIMER) > 0 || MainControl.GetType<UInt32>(CommonEnum.TransferComputerData.I3_COMP_STOP_DELAY_TIMER) > 0 ? Brushes.LimeGreen : Brushes.Transparent));
			MainCon.Status.Monitor.Add(ResetTask, txtUnit3CurStep, e => e.SetValue(MainControl.GetType<Brush>(CommonEnum.LocalVariableScript.Unit3curstepColor)));
			MainCon.Status.Monitor.Add(ResetTask, txtCD3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.TransferComputerData.I3_Complete) && MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI3_3) && MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI4_3) == false ? Brushes.LimeGreen : Brushes.Transparent));
			MainCon.Status.Monitor.Add(ResetTask, txtSRT4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.TransferComputerData.I4_MANEUVER_COMPLETE) ? Brushes.LimeGreen : Brushes.Transparent));
			MainCon.Status.Monitor.Add(ResetTask, txtRestarting4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.TransferComputerData.I4_COMP_RESTART_DELAY) || MainControl.GetType<UInt32>(CommonEnum.TransferComputerData.I4_POWER_RETURN_TIMER) > 0 || MainControl.GetType<UInt32>(CommonEnum.TransferComputerData.I4_COMP_STOP_DELAY_TIMER) > 0 ? Brushes.LimeGreen : Brushes.Transparent));
			MainCon.Status.Monitor.Add(ResetTask, txtUnit4CurStep, e => e.SetValue(MainControl.GetType<Brush>(CommonEnum.LocalVariableScript.Unit4curstepColor)));
			MainCon.Status.Monitor.Add(ResetTask, txtCD4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.TransferComputerData.I4_Complete) && MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI3_4) && MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.DI4_4) == false ? Brushes.LimeGreen : Brushes.Transparent));
			// Tracing the nested condition: a true flag gives Transparent. A false flag makes the
			// inner == false test true, which gives Red, so the effective mapping is true to
			// Transparent and false to Red.
			MainCon.Status.Monitor.Add(ResetTask, rdoff1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_Compover1) ? Brushes.Transparent : MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_Compover1) == false ? Brushes.Red : Brushes.Transparent));
			MainCon.Status.Monitor.Add(ResetTask, rdoff2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_Compover2_2) ? Brushes.Transparent : MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_Compover2_2) == false ? Brushes.Red : Brushes.Transparent));
			MainCon.Status.Monitor.Add(ResetTask, rdoff3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_Compover3_3) ? Brushes.Transparent : MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_Compover3_3) == false ? Brushes.Red : Brushes.Transparent));
			MainCon.Status.Monitor.Add(ResetTask, rdoff4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_Compover4_4) ? Brushes.Transparent : MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_Compover4_4) == false ? Brushes.Red : Brushes.Transparent));
			// A true high-limit flag gives Transparent and false gives Tomato; unlike the rdoff
			// entries there is no inner test.
			MainCon.Status.Monitor.Add(ResetTask, rdoffC1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.SendTransferComputerDataVariable.O_Compover_high_Limit1) ? Brushes.Transparent : Brushes.Tomato));
			MainCon.Status.Monitor.Add(ResetTask, rdoffC2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.TransferComputerData.I3_Compover_high_Limit2) ? Brushes.Transparent : Brushes.Tomato));
			MainCon.Status.Monitor.Add(ResetTask, rdoffC3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.TransferComputerData.I3_Compover_high_Limit3) ? Brushes.Transparent : Brushes.Tomato));
			MainCon.Status.Monitor.Add(ResetTask, rdoffC4, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.TransferComputerData.I3_Compover_high_Limit4) ? Brushes.Transparent : Brushes.Tomato));
			// A true over-alarm flag lights the element LimeGreen, and false leaves it
			// Transparent.
			MainCon.Status.Monitor.Add(ResetTask, rdoffD1, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.LocalVariableScript.Compoveralarm1) ? Brushes.LimeGreen : Brushes.Transparent));
			MainCon.Status.Monitor.Add(ResetTask, rdoffD2, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.LocalVariableScript.Compoveralarm1_2) ? Brushes.LimeGreen : Brushes.Transparent));
			MainCon.Status.Monitor.Add(ResetTask, rdoffD3, e => e.SetValue(MainControl.GetType<Boolean>(CommonEnum.LocalVariableScript.Compoveralarm1_3) ? Brushes.LimeGreen : Brushes.Transparent));
		}

		/// <summary>
		/// 감시/처리 작업 리셋
		/// </summary>
		/// <param name="add"></param>
		/// <param name="control"></param>
		/// <param name="condition"></param>
		private void ResetTask(ArrayList add, UIElement control, ConditionLink condition)
		{
			// The image branch evaluates the condition exactly once and uses its boolean to pick
			// the ON or Off entry from dicImageResource. The two keys differ in letter case and
			// are used exactly as written.
			if (control is Image)
			{
				if (condition(control))
					(control as Image).Source = CommonFunction.dicImageResource["ON"];
				else
					(control as Image).Source = CommonFunction.dicImageResource["Off"];
			}
			else
			{
				// Any other element runs the condition only for its side effect, and the returned
				// value is discarded. The lambda's own SetValue call is what updates the text or
				// brush.
				condition(control);
			}
		}

		/// <summary>
		/// 유니트선택 멈추기
		/// </summary>
		/// <param name="add"></param>
		/// <param name="control"></param>
		/// <param name="condition"></param>
		private void StopLoad(ArrayList add, UIElement control, ConditionLink condition)
		{
			// Reads the compressor frequency as a short, so the usable range is -32768 to 32767.
			short AnalogInCompFrequency = MainControl.GetType<short>(CommonEnum.SendTransferComputerDataVariable.AI_CompFrequency);
			// Scales the frequency by 10/500, which is 0.02.
			double RATIO = 10.0 / 500.0;
			// A frequency of 250 gives a rate of 5.0 and 500 gives 10.0; a negative reading gives
			// a negative rate. This replaces the starting rate set in SetMain.
			Ani_Flow.FluctuationRateX = RATIO * (double)AnalogInCompFrequency;
		}

		/// <summary>
		/// 이 창을 포커스로 하여 일반 보기로 전환
		/// (네비게이션 리스트 선택 창에서 4개 화면일 경우 1개로 보여주고 일반 화면으로 전환)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// Forces the index to 0 before raising the event, so the single-window switch always
			// targets index 0 rather than the index that SetMain stored. The null check means the
			// click does nothing when no handler is attached.
			gWinIndex = 0;

			// 네비게이션에서 보기 선택 하는 이벤트
			if (PageChangedSingleWindow != null)
				PageChangedSingleWindow(gWinIndex);
		}

		/// <summary>
		/// 멀티 뷰의 인덱스변경 (I/L -> 공통)
		/// </summary>
		/// <param name="index"></param>
		public override void SetDashBoardIndex(int index)
		{
			// Writes the static MenuControlView.gWinIndex, not this view's own gWinIndex field,
			// which keeps the value set by SetMain.
			MenuControlView.gWinIndex = index;
		}

		/// <summary>
		/// Every Click handler follows this shape. It parses its text box, returns with no write
		/// and no message on failure, and otherwise passes the re-formatted value to WriteBit with
		/// the address type and size looked up by the same RecipeIndex, plus 0 and 1. Here
		/// ToString() writes the full parsed value, so 21.74 is sent as "21.74" although the button
		/// shows it as "21.7".
		/// </summary>
		private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			// Double.TryParse uses the current culture and allows group separators. Under a
			// culture with period decimals and comma grouping, "21,5" parses as 215 rather than
			// 21.5.
			if (Double.TryParse(txtSetupTemp.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Temp_Need_Data), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Temp_Need_Data), 0, 1);
		}

		/// <summary>
		/// Writes the temperature deviation the same way as the setpoint above: the full double
		/// text, which the button later shows rounded to one decimal.
		/// </summary>
		private void btnSetupTempDev_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txtSetupTempDev.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Temp_Deviation_Data), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Temp_Deviation_Data), 0, 1);
		}

		/// <summary>
		/// Int16 parsing accepts only whole numbers from -32768 to 32767, so "3.0" and "40000" both
		/// fail and nothing is written. The button shows the value with the "0" format.
		/// </summary>
		private void btnSetupunitshift_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupUNITshift.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Priority_UnitShift), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Priority_UnitShift), 0, 1);
		}

		/// <summary>
		/// UInt32 parsing rejects negative input such as "-1" and accepts up to 4294967295. The
		/// integer style also rejects group separators, so "1,000" fails.
		/// </summary>
		private void btnCapacityincreaseRun_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtCapacityincreaseRun.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Capa_Inc_Reset_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Capa_Inc_Reset_Time), 0, 1);
		}

		/// <summary>
		/// Same UInt32 path for Capa_Inc_Stop_Time, read from txtCapacityincreaseStop.
		/// </summary>
		private void btnCapacityincreaseStop_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtCapacityincreaseStop.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Capa_Inc_Stop_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Capa_Inc_Stop_Time), 0, 1);
		}

		/// <summary>
		/// Writes Capa_Red_Reset_Time from txtCapacityreductionRun, using the UInt32 rules above.
		/// </summary>
		private void btnCapacityreductionRun_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtCapacityreductionRun.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Capa_Red_Reset_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Capa_Red_Reset_Time), 0, 1);
		}

		/// <summary>
		/// Writes Capa_Red_Stop_Time from txtCapacityreductionStop, using the UInt32 rules above.
		/// </summary>
		private void btnCapacityreductionStop_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtCapacityreductionStop.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Capa_Red_Stop_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Capa_Red_Stop_Time), 0, 1);
		}

		/// <summary>
		/// This delay uses Int16 instead of UInt32, so negative values down to -32768 pass the
		/// parse while anything above 32767 fails.
		/// </summary>
		private void btnCapacityincreaseDelay_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtCapacityincreaseDelay.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Capa_Inc_Red_Delay), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Capa_Inc_Red_Delay), 0, 1);
		}

		/// <summary>
		/// Int16 value for Comp_Capacity_Stop_Operation, which the button shows with the "0"
		/// format.
		/// </summary>
		private void btnCapacityStop_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtCapacityStop.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Comp_Capacity_Stop_Operation), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Comp_Capacity_Stop_Operation), 0, 1);
		}

		/// <summary>
		/// Start_Operation_Check_Time comes from txtStarttime as a UInt32.
		/// </summary>
		private void btnStarttime_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtStarttime.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Start_Operation_Check_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Start_Operation_Check_Time), 0, 1);
		}

		/// <summary>
		/// Start_Operation_Run comes from txtStartoperationRun as a UInt32.
		/// </summary>
		private void btnStartoperationRun_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtStartoperationRun.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Start_Operation_Run), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Start_Operation_Run), 0, 1);
		}

		/// <summary>
		/// Reads the text box spelled txtmediumElectvariableRun, with a lowercase m, and writes
		/// Medium_Elect_Volume_Time as a UInt32.
		/// </summary>
		private void btnMediumElectvariableRun_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtmediumElectvariableRun.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Medium_Elect_Volume_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Medium_Elect_Volume_Time), 0, 1);
		}

		/// <summary>
		/// Decrease_Elect_Valume_Time, with the index spelled as it stands, comes from
		/// txtDecreaseElectvariableRun as a UInt32.
		/// </summary>
		private void btnDecreaseElectvariableRun_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtDecreaseElectvariableRun.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Decrease_Elect_Valume_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Decrease_Elect_Valume_Time), 0, 1);
		}

		/// <summary>
		/// The alarm-time handlers from here through the temperature alarms share the UInt32 path;
		/// this one writes Airblow_DI_Alarm_Time.
		/// </summary>
		private void btnSetupWarnAirblow_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnAirblow.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Airblow_DI_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Airblow_DI_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// Writes Comp_DI_Alarm_Time from txtSetupWarnComp.
		/// </summary>
		private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnComp.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Comp_DI_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Comp_DI_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// Writes Pressure_Low_DI_Alarm_Time from txtSetupWarnLPInput.
		/// </summary>
		private void btnSetupWarnLPInput_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnLPInput.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Pressure_Low_DI_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Pressure_Low_DI_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// Writes Pressure_High_DI_Alarm_Time from txtSetupWarnHPInput.
		/// </summary>
		private void btnSetupWarnHPInput_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnHPInput.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Pressure_High_DI_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Pressure_High_DI_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// Writes Protector_DI_Alarm_Time from txtSetupWarnINT.
		/// </summary>
		private void btnSetupWarnINT_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if(UInt32.TryParse(txtSetupWarnINT.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Protector_DI_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Protector_DI_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// Writes Oil_MPV_DI_Alarm_Time from txtSetupWarnOilFlow.
		/// </summary>
		private void btnSetupWarnOilFlow_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnOilFlow.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Oil_MPV_DI_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Oil_MPV_DI_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// Writes Oil_Level_DI_Alarm_Time from txtSetupWarnOilLevel.
		/// </summary>
		private void btnSetupWarnOilLevel_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if( UInt32.TryParse(txtSetupWarnOilLevel.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Oil_Level_DI_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Oil_Level_DI_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// Writes Oil_DP_DI_Alarm_Time from txtSetupWarnOilDP.
		/// </summary>
		private void btnSetupWarnOilDP_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnOilDP.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Oil_DP_DI_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Oil_DP_DI_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// Writes Oil_FAN_Alarm_Time from txtSetupWarnOilFan.
		/// </summary>
		private void btnSetupWarnOilFan_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnOilFan.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Oil_FAN_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Oil_FAN_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// Writes Oil_Reverse_DI_Alarm_Time from txtSetupWarnReverse.
		/// </summary>
		private void btnSetupWarnReverse_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnReverse.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Oil_Reverse_DI_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Oil_Reverse_DI_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// Condenser fan 1 alarm time. The four fan handlers differ only in text box and in the DI1
		/// to DI4 recipe index.
		/// </summary>
		private void btnSetupWarnCondensorFan1_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnCondensorFan1.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Condensor_Fan_DI1_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Condensor_Fan_DI1_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// Condenser fan 2 alarm time, written to Condensor_Fan_DI2_Alarm_Time.
		/// </summary>
		private void btnSetupWarnCondensorFan2_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnCondensorFan2.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Condensor_Fan_DI2_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Condensor_Fan_DI2_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// Condenser fan 3 alarm time, written to Condensor_Fan_DI3_Alarm_Time.
		/// </summary>
		private void btnSetupWarnCondensorFan3_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnCondensorFan3.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Condensor_Fan_DI3_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Condensor_Fan_DI3_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// Condenser fan 4 alarm time, written to Condensor_Fan_DI4_Alarm_Time.
		/// </summary>
		private void btnSetupWarnCondensorFan4_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if ( UInt32.TryParse(txtSetupWarnCondensorFan4.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Condensor_Fan_DI4_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Condensor_Fan_DI4_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// Writes Water_Flow_DI_Alarm_Time from txtSetupWarnWaterFlow.
		/// </summary>
		private void btnSetupWarnWaterFlow_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnWaterFlow.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Water_Flow_DI_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Water_Flow_DI_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// Writes Pressure_LOW_Instable_DI_Alarm_Time from txtSetupWarnLPUnstable.
		/// </summary>
		private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnLPUnstable.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Pressure_LOW_Instable_DI_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Pressure_LOW_Instable_DI_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// Despite the button name, this writes Pressure_HIGH_Instable_DI_Alarm_Time.
		/// </summary>
		private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnHP.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Pressure_HIGH_Instable_DI_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Pressure_HIGH_Instable_DI_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// Writes Pressure_Diffient_High_Alarm_Time from txtSetupWarnDP.
		/// </summary>
		private void btnSetupWarnDP_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnDP.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Pressure_Diffient_High_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Pressure_Diffient_High_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// The after-restart pressure-difference delay is parsed as Int16, unlike the UInt32 alarm
		/// times around it, so values above 32767 are rejected.
		/// </summary>
		private void btnSetupWarnDPDelay_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupWarnDPDelay.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Pressure_Dif_Alarm_After_Restart_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Pressure_Dif_Alarm_After_Restart_Time), 0, 1);
		}

		/// <summary>
		/// Writes Temp_High_Alarm_Time from txtSetupWarnHighTemp.
		/// </summary>
		private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnHighTemp.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Temp_High_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Temp_High_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// Writes Temp_Low_Alarm_Time from txtSetupWarnLowTemp.
		/// </summary>
		private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnLowTemp.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Temp_Low_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Temp_Low_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// Writes Oil_Tempie_High_Alarm_Time, with the index named as it stands.
		/// </summary>
		private void btnSetupWarnOilHighTemper_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnOilHighTemper.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Oil_Tempie_High_Alarm_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Oil_Tempie_High_Alarm_Time), 0, 1);
		}

		/// <summary>
		/// The oil temperature deviation is parsed as UInt32, so a fractional entry such as "2.5"
		/// fails and nothing is written.
		/// </summary>
		private void btnSetupWarnOilHighTemperDev_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnOilHighTemperDev.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Oil_Parature_Target_Deviation), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Oil_Parature_Target_Deviation), 0, 1);
		}

		/// <summary>
		/// Writes LP_alarm_time from txtSetupWarnLP.
		/// </summary>
		private void btnSetupWarnLP_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnLP.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.LP_alarm_time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.LP_alarm_time), 0, 1);
		}

		/// <summary>
		/// Writes LP_alarm_start_time from txtSetupWarnLPtime.
		/// </summary>
		private void btnSetupWarnLPtime_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupWarnLPtime.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.LP_alarm_start_time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.LP_alarm_start_time), 0, 1);
		}

		/// <summary>
		/// Parses a Double and writes it with "N3", so 0.12345 is sent as "0.123" and values of
		/// 1000 or more carry a culture group separator, such as "1,000.000".
		/// </summary>
		private void btnSetupWarnLPDev_Click(object sender, RoutedEventArgs e)
		{
			Double value = 0;
			if (Double.TryParse(txtSetupWarnLPDev.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.LP_alarm_deviation), value.ToString("N3"), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.LP_alarm_deviation), 0, 1);
		}

		/// <summary>
		/// Comp_Stop_Operation_Time is parsed as Int16.
		/// </summary>
		private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupCompStop.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Comp_Stop_Operation_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Comp_Stop_Operation_Time), 0, 1);
		}

		/// <summary>
		/// The four injection settings use Int16 parsing; this one writes Injection_EEV_Step.
		/// </summary>
		private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupInjectionOutput.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Injection_EEV_Step), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Injection_EEV_Step), 0, 1);
		}

		/// <summary>
		/// Writes Injection_Temp as a whole number, so an entry such as "45.5" fails to parse.
		/// </summary>
		private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupInjectionOutputTemp.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Injection_Temp), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Injection_Temp), 0, 1);
		}

		/// <summary>
		/// Writes Injection_Diviation, with the index spelled as it stands, from
		/// txtSetupInjectionStopDev.
		/// </summary>
		private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupInjectionStopDev.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Injection_Diviation), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Injection_Diviation), 0, 1);
		}

		/// <summary>
		/// Writes Injection_Remuse_Time, with the index named as it stands, from
		/// txtSetupInjectionDelay.
		/// </summary>
		private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupInjectionDelay.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Injection_Remuse_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Injection_Remuse_Time), 0, 1);
		}

		/// <summary>
		/// The unit 1 AI calibration handlers write MAIN_AI1 through MAIN_AI8 correction values
		/// from txt1UnitA1Cal through txt1UnitA8Cal. Each sends the full double text, so -0.25 is
		/// sent as "-0.25".
		/// </summary>
		private void btn1UnitA1Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt1UnitA1Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.MAIN_AI1_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.MAIN_AI1_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the MAIN_AI2 correction from txt1UnitA2Cal.
		/// </summary>
		private void btn1UnitA2Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt1UnitA2Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.MAIN_AI2_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.MAIN_AI2_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the MAIN_AI3 correction from txt1UnitA3Cal.
		/// </summary>
		private void btn1UnitA3Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt1UnitA3Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.MAIN_AI3_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.MAIN_AI3_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the MAIN_AI4 correction from txt1UnitA4Cal.
		/// </summary>
		private void btn1UnitA4Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt1UnitA4Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.MAIN_AI4_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.MAIN_AI4_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the MAIN_AI5 correction from txt1UnitA5Cal.
		/// </summary>
		private void btn1UnitA5Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt1UnitA5Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.MAIN_AI5_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.MAIN_AI5_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the MAIN_AI6 correction from txt1UnitA6Cal.
		/// </summary>
		private void btn1UnitA6Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt1UnitA6Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.MAIN_AI6_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.MAIN_AI6_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the MAIN_AI7 correction from txt1UnitA7Cal.
		/// </summary>
		private void btn1UnitA7Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt1UnitA7Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.MAIN_AI7_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.MAIN_AI7_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the MAIN_AI8 correction from txt1UnitA8Cal.
		/// </summary>
		private void btn1UnitA8Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt1UnitA8Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.MAIN_AI8_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.MAIN_AI8_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Unit 2 calibration handlers switch to the No2_ recipe indexes but keep the same Double
		/// path.
		/// </summary>
		private void btn2UnitA1Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt2UnitA1Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No2_AI1_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No2_AI1_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No2_AI2 correction from txt2UnitA2Cal.
		/// </summary>
		private void btn2UnitA2Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt2UnitA2Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No2_AI2_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No2_AI2_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No2_AI3 correction from txt2UnitA3Cal.
		/// </summary>
		private void btn2UnitA3Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt2UnitA3Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No2_AI3_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No2_AI3_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No2_AI4 correction from txt2UnitA4Cal.
		/// </summary>
		private void btn2UnitA4Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt2UnitA4Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No2_AI4_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No2_AI4_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No2_AI5 correction from txt2UnitA5Cal.
		/// </summary>
		private void btn2UnitA5Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt2UnitA5Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No2_AI5_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No2_AI5_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No2_AI6 correction from txt2UnitA6Cal.
		/// </summary>
		private void btn2UnitA6Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt2UnitA6Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No2_AI6_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No2_AI6_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No2_AI7 correction from txt2UnitA7Cal.
		/// </summary>
		private void btn2UnitA7Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt2UnitA7Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No2_AI7_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No2_AI7_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No2_AI8 correction from txt2UnitA8Cal.
		/// </summary>
		private void btn2UnitA8Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt2UnitA8Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No2_AI8_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No2_AI8_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Unit 3 calibration handlers use the No3_ indexes.
		/// </summary>
		private void btn3UnitA1Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt3UnitA1Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No3_AI1_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No3_AI1_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No3_AI2 correction from txt3UnitA2Cal.
		/// </summary>
		private void btn3UnitA2Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt3UnitA2Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No3_AI2_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No3_AI2_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No3_AI3 correction from txt3UnitA3Cal.
		/// </summary>
		private void btn3UnitA3Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt3UnitA3Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No3_AI3_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No3_AI3_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No3_AI4 correction from txt3UnitA4Cal.
		/// </summary>
		private void btn3UnitA4Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt3UnitA4Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No3_AI4_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No3_AI4_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No3_AI5 correction from txt3UnitA5Cal.
		/// </summary>
		private void btn3UnitA5Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt3UnitA5Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No3_AI5_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No3_AI5_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No3_AI6 correction from txt3UnitA6Cal.
		/// </summary>
		private void btn3UnitA6Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt3UnitA6Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No3_AI6_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No3_AI6_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No3_AI7 correction from txt3UnitA7Cal.
		/// </summary>
		private void btn3UnitA7Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt3UnitA7Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No3_AI7_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No3_AI7_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No3_AI8 correction from txt3UnitA8Cal.
		/// </summary>
		private void btn3UnitA8Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt3UnitA8Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No3_AI8_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No3_AI8_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Unit 4 calibration handlers use the No4_ indexes.
		/// </summary>
		private void btn4UnitA1Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt4UnitA1Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No4_AI1_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No4_AI1_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No4_AI2 correction from txt4UnitA2Cal.
		/// </summary>
		private void btn4UnitA2Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt4UnitA2Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No4_AI2_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No4_AI2_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No4_AI3 correction from txt4UnitA3Cal.
		/// </summary>
		private void btn4UnitA3Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt4UnitA3Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No4_AI3_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No4_AI3_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No4_AI4 correction from txt4UnitA4Cal.
		/// </summary>
		private void btn4UnitA4Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt4UnitA4Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No4_AI4_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No4_AI4_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No4_AI5 correction from txt4UnitA5Cal.
		/// </summary>
		private void btn4UnitA5Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt4UnitA5Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No4_AI5_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No4_AI5_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No4_AI6 correction from txt4UnitA6Cal.
		/// </summary>
		private void btn4UnitA6Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt4UnitA6Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No4_AI6_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No4_AI6_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No4_AI7 correction from txt4UnitA7Cal.
		/// </summary>
		private void btn4UnitA7Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt4UnitA7Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No4_AI7_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No4_AI7_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No4_AI8 correction from txt4UnitA8Cal.
		/// </summary>
		private void btn4UnitA8Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txt4UnitA8Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No4_AI8_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No4_AI8_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes Error_Count from txtSetupErrorcount as a UInt32. This button has no
		/// recipe-display registration, so its caption does not reflect the stored value.
		/// </summary>
		private void btnComunicationerror_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupErrorcount.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Error_Count), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Error_Count), 0, 1);
		}

		/// <summary>
		/// The freezing handlers parse Double even for pump and time settings. Exponent input is
		/// accepted, so "1e2" parses as 100 and is sent as "100".
		/// </summary>
		private void btnFreezingpre_run_Click(object sender, RoutedEventArgs e)
		{
			Double value = 0;
			if (Double.TryParse(txtFreezingPreRun.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.ProRun_Freezing), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.ProRun_Freezing), 0, 1);
		}

		/// <summary>
		/// Writes ProRun_Freezing_Temperature as full double text.
		/// </summary>
		private void btnFreezingPreTemp_Click(object sender, RoutedEventArgs e)
		{
			Double value = 0;
			if (Double.TryParse(txtFreezingPreTemp.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.ProRun_Freezing_Temperature), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.ProRun_Freezing_Temperature), 0, 1);
		}

		/// <summary>
		/// Writes ProRun_Freezing_Deviation as full double text.
		/// </summary>
		private void btnFreezingPreDev_Click(object sender, RoutedEventArgs e)
		{
			Double value = 0;
			if (Double.TryParse(txtFreezingPreDev.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.ProRun_Freezing_Deviation), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.ProRun_Freezing_Deviation), 0, 1);
		}

		/// <summary>
		/// Writes ProRun_Freezing_Pump; a fractional entry such as 0.5 passes the parse and is sent
		/// as "0.5".
		/// </summary>
		private void btnFreezingPrePump_Click(object sender, RoutedEventArgs e)
		{
			Double value = 0;
			if (Double.TryParse(txtFreezingPrePump.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.ProRun_Freezing_Pump), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.ProRun_Freezing_Pump), 0, 1);
		}

		/// <summary>
		/// Writes ProRun_Freezing_Pump_StopTime from txtFreezPumpStoptime.
		/// </summary>
		private void btnFreezPumpStoptime_Click(object sender, RoutedEventArgs e)
		{
			Double value = 0;
			if (Double.TryParse(txtFreezPumpStoptime.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.ProRun_Freezing_Pump_StopTime), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.ProRun_Freezing_Pump_StopTime), 0, 1);
		}

		/// <summary>
		/// The five deviation handlers format with "N1", matching their display. 2.46 is sent as
		/// "2.5", and 1234.5 is sent as "1,234.5" under a comma-grouping culture, with the comma
		/// kept in the text passed to WriteBit.
		/// </summary>
		private void btnmaneuverdev_Click(object sender, RoutedEventArgs e)
		{
			Double value = 0;
			if (Double.TryParse(txtstartupdeviation.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Maneuver), value.ToString("N1"), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Maneuver), 0, 1);
		}

		/// <summary>
		/// Stop_Deviation from txtStopdeviation, rounded to one decimal.
		/// </summary>
		private void btnStopdec_Click(object sender, RoutedEventArgs e)
		{
			Double value = 0;
			if (Double.TryParse(txtStopdeviation.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Stop_Deviation), value.ToString("N1"), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Stop_Deviation), 0, 1);
		}

		/// <summary>
		/// Increase_Deviation from txtIncreasingdeviation, rounded to one decimal.
		/// </summary>
		private void btnIncreasedev_Click(object sender, RoutedEventArgs e)
		{
			Double value = 0;
			if (Double.TryParse(txtIncreasingdeviation.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Increase_Deviation), value.ToString("N1"), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Increase_Deviation), 0, 1);
		}

		/// <summary>
		/// Reduction_Deviation from txtDecreaseddeviation, rounded to one decimal.
		/// </summary>
		private void btnReductiondev_Click(object sender, RoutedEventArgs e)
		{
			Double value = 0;
			if (Double.TryParse(txtDecreaseddeviation.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Reduction_Deviation), value.ToString("N1"), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Reduction_Deviation), 0, 1);
		}

		/// <summary>
		/// Control_Deviation comes from txtUnitControl, not from a text box named after the
		/// deviation.
		/// </summary>
		private void btnCtrldev_Click(object sender, RoutedEventArgs e)
		{
			Double value = 0;
			if (Double.TryParse(txtUnitControl.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Control_Deviation), value.ToString("N1"), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Control_Deviation), 0, 1);
		}

		/// <summary>
		/// The LP setpoint is written with "N3", so 1.23456 is sent as "1.235".
		/// </summary>
		private void btnSetupLP_Click(object sender, RoutedEventArgs e)
		{
			Double value = 0;
			if (Double.TryParse(txtSetupLP.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.LP_Need_Data), value.ToString("N3"), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.LP_Need_Data), 0, 1);
		}

		/// <summary>
		/// The delay and timing handlers from here through UNITdelay parse UInt32; this one writes
		/// Stop_Return_Need_Time.
		/// </summary>
		private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupPowerReturn.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Stop_Return_Need_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Stop_Return_Need_Time), 0, 1);
		}

		/// <summary>
		/// Writes Stop_Delay_Use_Time from txtSetupStopDelay.
		/// </summary>
		private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupStopDelay.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Stop_Delay_Use_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Stop_Delay_Use_Time), 0, 1);
		}

		/// <summary>
		/// Writes Comp_Delay_Use from txtSetupCompDelay.
		/// </summary>
		private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupCompDelay.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Comp_Delay_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Comp_Delay_Use), 0, 1);
		}

		/// <summary>
		/// Writes Comp_Restart_Time from txtSetupCompRestart.
		/// </summary>
		private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupCompRestart.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Comp_Restart_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Comp_Restart_Time), 0, 1);
		}

		/// <summary>
		/// Writes Condensor_Fan_Delay from txtSetupCondensorFanDelay.
		/// </summary>
		private void btnSetupCondensorFanDelay_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupCondensorFanDelay.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Condensor_Fan_Delay), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Condensor_Fan_Delay), 0, 1);
		}

		/// <summary>
		/// Writes UnitDelayTime from txtSetupUNITdelay.
		/// </summary>
		private void btnUNITdelay_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupUNITdelay.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.UnitDelayTime), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.UnitDelayTime), 0, 1);
		}

		/// <summary>
		/// The control type is parsed as Int16 and written as plain integer text such as "2".
		/// </summary>
		private void btnSetupControlType_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupControlType.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Control_type), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Control_type), 0, 1);
		}

		/// <summary>
		/// The air-blow use type is parsed as Int16 from txtSetupAirblowType.
		/// </summary>
		private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupAirblowType.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Airblow_Use_Type), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Airblow_Use_Type), 0, 1);
		}

		/// <summary>
		/// The condenser fan step is parsed as Int16 from txtSetupCondensorFanStep.
		/// </summary>
		private void btnSetupCondensorFanStep_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupCondensorFanStep.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Condensor_Fan_Step), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Condensor_Fan_Step), 0, 1);
		}

		/// <summary>
		/// The fan switching time is parsed as UInt32, unlike the Int16 fan step just above.
		/// </summary>
		private void btnSetupCondensorFanSwitching_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupCondensorFanSwitching.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Condensor_Fan_Switching_Time), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Condensor_Fan_Switching_Time), 0, 1);
		}

		/// <summary>
		/// The condenser fan HP setpoint uses "N3" on both write and display, so 15.5 is sent as
		/// "15.500".
		/// </summary>
		private void btnSetupCondensorFanHP_Click(object sender, RoutedEventArgs e)
		{
			Double value = 0;
			if (Double.TryParse(txtSetupCondensorFanHP.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Condensor_Fan_HP_Need_Data), value.ToString("N3"), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Condensor_Fan_HP_Need_Data), 0, 1);
		}

		/// <summary>
		/// The HP deviation also uses "N3"; for example 0.2 is sent as "0.200".
		/// </summary>
		private void btnSetupCondensorFanHPDev_Click(object sender, RoutedEventArgs e)
		{
			Double value = 0;
			if (Double.TryParse(txtSetupCondensorFanHPDev.Text, out value) == false)
				return;

			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Condensor_Fan_HP_Deviation), value.ToString("N3"), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Condensor_Fan_HP_Deviation), 0, 1);
		}

		/// <summary>
		/// Writes Pumpdown_Run from txtSetupRunType as an Int16.
		/// </summary>
		private void btnSetupRunType_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupRunType.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Pumpdown_Run), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Pumpdown_Run), 0, 1);
		}

		/// <summary>
		/// Reads txtSetupDI18 and writes Use_DI6, with names used as they stand.
		/// </summary>
		private void btnDI16_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupDI18.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Use_DI6), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Use_DI6), 0, 1);
		}

		/// <summary>
		/// Reads txtSetupDI8 and writes Use_DI7.
		/// </summary>
		private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupDI8.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Use_DI7), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Use_DI7), 0, 1);
		}

		/// <summary>
		/// Writes UNIT2_Use from txtUNIT2 as an Int16; unit 1 has no equivalent handler.
		/// </summary>
		private void btnUNIT2used_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtUNIT2.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.UNIT2_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.UNIT2_Use), 0, 1);
		}

		/// <summary>
		/// Writes UNIT3_Use from txtUNIT3.
		/// </summary>
		private void btnUNIT3used_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtUNIT3.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.UNIT3_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.UNIT3_Use), 0, 1);
		}

		/// <summary>
		/// Writes UNIT4_Use from txtUNIT4.
		/// </summary>
		private void btnUNIT4used_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtUNIT4.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.UNIT4_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.UNIT4_Use), 0, 1);
		}

		/// <summary>
		/// Writes CompType from txtSetupCompType as an Int16.
		/// </summary>
		private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupCompType.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.CompType), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.CompType), 0, 1);
		}

		/// <summary>
		/// Writes Star_Delta_Delay from txtSetupYDDelay as a UInt32.
		/// </summary>
		private void btnSetupYDDelay_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupYDDelay.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Star_Delta_Delay), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Star_Delta_Delay), 0, 1);
		}

		/// <summary>
		/// Writes Start_SV_Out from txtStartLSV as a UInt32.
		/// </summary>
		private void btnStartLSV_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtStartLSV.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Start_SV_Out), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Start_SV_Out), 0, 1);
		}

		/// <summary>
		/// Writes Part_Winding_Start from txtSetupPartWindingDelay as a UInt32.
		/// </summary>
		private void btnPartWindingDelay_Click(object sender, RoutedEventArgs e)
		{
			UInt32 value = 0;
			if (UInt32.TryParse(txtSetupPartWindingDelay.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Part_Winding_Start), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Part_Winding_Start), 0, 1);
		}

		/// <summary>
		/// The AO output handlers parse Int32, with a range of -2147483648 to 2147483647; this one
		/// writes AO_Ctrl_Valve for unit 1.
		/// </summary>
		private void btn1UnitAO1Out_Click(object sender, RoutedEventArgs e)
		{
			Int32 value = 0;
			if (Int32.TryParse(txtSetupAO1.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.AO_Ctrl_Valve), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.AO_Ctrl_Valve), 0, 1);
		}

		/// <summary>
		/// Unit 1 second AO output, written to AO_EEV.
		/// </summary>
		private void btn1UnitAO2Out_Click(object sender, RoutedEventArgs e)
		{
			Int32 value = 0;
			if (Int32.TryParse(txtSetupAO2.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.AO_EEV), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.AO_EEV), 0, 1);
		}

		/// <summary>
		/// The AO calibration handlers parse Double; this one writes AO1_Correction_Value from
		/// txtSetupAO1Cal.
		/// </summary>
		private void btn1unitAO1Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txtSetupAO1Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.AO1_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.AO1_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes AO2_Correction_Value from txtSetupAO2Cal.
		/// </summary>
		private void btn1unitAO2Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txtSetupAO2Cal.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.AO2_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.AO2_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Unit 2 AO control-valve output, written to No2_AO_Ctrl_Valve as an Int32.
		/// </summary>
		private void btn2UnitAO1Out_Click(object sender, RoutedEventArgs e)
		{
			Int32 value = 0;
			if (Int32.TryParse(txtSetup2AO1.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No2_AO_Ctrl_Valve), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No2_AO_Ctrl_Valve), 0, 1);
		}

		/// <summary>
		/// Unit 2 EEV output, written to No2_AO_EEV.
		/// </summary>
		private void btn2UnitAO2Out_Click(object sender, RoutedEventArgs e)
		{
			Int32 value = 0;
			if (Int32.TryParse(txtSetup2AO2.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No2_AO_EEV), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No2_AO_EEV), 0, 1);
		}

		/// <summary>
		/// Writes the No2_AO1 correction from txtSetupAO1Cal2.
		/// </summary>
		private void btn2unitAO1Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txtSetupAO1Cal2.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No2_AO1_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No2_AO1_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Same Double path as the other calibrations; only the local variable name differs.
		/// </summary>
		private void btn2unitAO2Cal_Click(object sender, RoutedEventArgs e)
		{
			double TempAO = 0;
			if (Double.TryParse(txtSetupAO2Cal2.Text, out TempAO) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No2_AO2_Correction_Value), TempAO.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No2_AO2_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Unit 3 control-valve output, written to No3_AO_Ctrl_Valve.
		/// </summary>
		private void btn3UnitAO1Out_Click(object sender, RoutedEventArgs e)
		{
			Int32 value = 0;
			if (Int32.TryParse(txtSetup3AO1.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No3_AO_Ctrl_Valve), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No3_AO_Ctrl_Valve), 0, 1);
		}

		/// <summary>
		/// Unit 3 EEV output, written to No3_AO_EEV.
		/// </summary>
		private void btn3UnitAO2Out_Click(object sender, RoutedEventArgs e)
		{
			Int32 value = 0;
			if (Int32.TryParse(txtSetup3AO2.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No3_AO_EEV), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No3_AO_EEV), 0, 1);
		}

		/// <summary>
		/// Writes the No3_AO1 correction from txtSetupAO1Cal3.
		/// </summary>
		private void btn3unitAO1Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txtSetupAO1Cal3.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No3_AO1_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No3_AO1_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No3_AO2 correction from txtSetupAO2Cal3.
		/// </summary>
		private void btn3unitAO2Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txtSetupAO2Cal3.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No3_AO2_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No3_AO2_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Unit 4 control-valve output, written to No4_AO_Ctrl_Valve.
		/// </summary>
		private void btn4UnitAO1Out_Click(object sender, RoutedEventArgs e)
		{
			Int32 value = 0;
			if (Int32.TryParse(txtSetup4AO1.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No4_AO_Ctrl_Valve), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No4_AO_Ctrl_Valve), 0, 1);
		}

		/// <summary>
		/// Unit 4 EEV output, written to No4_AO_EEV.
		/// </summary>
		private void btn4UnitAO2Out_Click(object sender, RoutedEventArgs e)
		{
			Int32 value = 0;
			if (Int32.TryParse(txtSetup4AO2.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No4_AO_EEV), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No4_AO_EEV), 0, 1);
		}

		/// <summary>
		/// Writes the No4_AO1 correction from txtSetupAO1Cal4.
		/// </summary>
		private void btn4unitAO1Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txtSetupAO1Cal4.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No4_AO1_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No4_AO1_Correction_Value), 0, 1);
		}

		/// <summary>
		/// Writes the No4_AO2 correction from txtSetupAO2Cal4.
		/// </summary>
		private void btn4unitAO2Cal_Click(object sender, RoutedEventArgs e)
		{
			double value = 0;
			if (Double.TryParse(txtSetupAO2Cal4.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No4_AO2_Correction_Value), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No4_AO2_Correction_Value), 0, 1);
		}

		/// <summary>
		/// The limit handlers parse Int32, so decimal entries such as "80.5" fail. Nothing compares
		/// an upper limit with its lower limit before writing.
		/// </summary>
		private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
		{
			Int32 value = 0;
			if (Int32.TryParse(txtSetupTempUpperLimit.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.TEMP_Upper_Limit), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.TEMP_Upper_Limit), 0, 1);
		}

		/// <summary>
		/// Writes TEMP_Lower_Limit from txtSetupTempLowerLimit.
		/// </summary>
		private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
		{
			Int32 value = 0;
			if (Int32.TryParse(txtSetupTempLowerLimit.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.TEMP_Lower_Limit), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.TEMP_Lower_Limit), 0, 1);
		}

		/// <summary>
		/// Writes Pressure_Upper_Limit from txtSetupPressureUpperLimit.
		/// </summary>
		private void btnSetupPressureUpperLimit_Click(object sender, RoutedEventArgs e)
		{
			Int32 value = 0;
			if (Int32.TryParse(txtSetupPressureUpperLimit.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Pressure_Upper_Limit), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Pressure_Upper_Limit), 0, 1);
		}

		/// <summary>
		/// Writes Pressure_Lower_Limit from txtSetupPressureLowerLimit.
		/// </summary>
		private void btnSetupPressureLowerLimit_Click(object sender, RoutedEventArgs e)
		{
			Int32 value = 0;
			if (Int32.TryParse(txtSetupPressureLowerLimit.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Pressure_Lower_Limit), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Pressure_Lower_Limit), 0, 1);
		}

		/// <summary>
		/// Reads the text box spelled txtSetupUpwerCur and writes Current_Upper_Limit.
		/// </summary>
		private void btnSetupCurrentUpperLimit_Click(object sender, RoutedEventArgs e)
		{
			Int32 value = 0;
			if (Int32.TryParse(txtSetupUpwerCur.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Current_Upper_Limit), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Current_Upper_Limit), 0, 1);
		}

		/// <summary>
		/// Reads txtSetupLowerCur and writes Current_Lower_Limit.
		/// </summary>
		private void btnSetupCurrentLowerLimit_Click(object sender, RoutedEventArgs e)
		{
			Int32 value = 0;
			if (Int32.TryParse(txtSetupLowerCur.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Current_Lower_Limit), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Current_Lower_Limit), 0, 1);
		}

		/// <summary>
		/// The oil fan temperature is written to Oil_Temperature as an Int32.
		/// </summary>
		private void btnSetupOilFanTemp_Click(object sender, RoutedEventArgs e)
		{
			Int32 value = 0;
			if (Int32.TryParse(txtSetupOilFanTemp.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Oil_Temperature), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Oil_Temperature), 0, 1);
		}

		/// <summary>
		/// The oil fan deviation is written to Oil_Temperature_Deviation.
		/// </summary>
		private void btnSetupOilFanTempDev_Click(object sender, RoutedEventArgs e)
		{
			Int32 value = 0;
			if (Int32.TryParse(txtSetupOilFanTempDev.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Oil_Temperature_Deviation), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Oil_Temperature_Deviation), 0, 1);
		}

		/// <summary>
		/// The OBCT temperature is written to the OilHiTemperature index.
		/// </summary>
		private void btnSetupOBCTTemp_Click(object sender, RoutedEventArgs e)
		{
			Int32 value = 0;
			if (Int32.TryParse(txtSetupOBCTTemp.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.OilHiTemperature), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.OilHiTemperature), 0, 1);
		}

		/// <summary>
		/// The OBCT deviation is written to OilTemperature_Deviation.
		/// </summary>
		private void btnSetupOBCTTempDev_Click(object sender, RoutedEventArgs e)
		{
			Int32 value = 0;
			if (Int32.TryParse(txtSetupOBCTTempDev.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.OilTemperature_Deviation), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.OilTemperature_Deviation), 0, 1);
		}

		/// <summary>
		/// The sensor-use handlers parse Int16 and write one flag per sensor. Unit 1 uses the
		/// un-prefixed indexes; this one writes LP_Sensor_Use from txtSetupLowPS.
		/// </summary>
		private void btn1UnitSensor1Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupLowPS.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.LP_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.LP_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes HP_Sensor_Use from txtSetupHighPS.
		/// </summary>
		private void btn1UnitSensor2Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupHighPS.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.HP_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.HP_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes Hyd_Sensor_Use from txtSetupHydPS.
		/// </summary>
		private void btn1UnitSensor3Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupHydPS.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Hyd_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Hyd_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes Discharge_Sensor_Use from txtSetupDisPS.
		/// </summary>
		private void btn1UnitSensor4Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupDisPS.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Discharge_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Discharge_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes Ctrl_Sensor_Use from txtSetupControlPS.
		/// </summary>
		private void btn1UnitSensor5Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupControlPS.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Ctrl_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Ctrl_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes Oil_Sensor_Use from txtSetupOilPS.
		/// </summary>
		private void btn1UnitSensor6Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupOilPS.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Oil_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Oil_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes Inhal_Sensor_Use from txtSetupInhalationPS.
		/// </summary>
		private void btn1UnitSensor7Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupInhalationPS.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Inhal_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Inhal_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes Current_Sensor_Use from txtSetupCurPS.
		/// </summary>
		private void btn1UnitSensor8Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupCurPS.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Current_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Current_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// The unit 2 sensor flags use text boxes suffixed 2 and the No2_ indexes.
		/// </summary>
		private void btn2UnitSensor1Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupLowPS2.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No2_LP_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No2_LP_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No2_HP_Sensor_Use.
		/// </summary>
		private void btn2UnitSensor2Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupHighPS2.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No2_HP_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No2_HP_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No2_Hyd_Sensor_Use.
		/// </summary>
		private void btn2UnitSensor3Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupHydPS2.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No2_Hyd_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No2_Hyd_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No2_Discharge_Sensor_Use.
		/// </summary>
		private void btn2UnitSensor4Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupDisPS2.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No2_Discharge_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No2_Discharge_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No2_Ctrl_Sensor_Use.
		/// </summary>
		private void btn2UnitSensor5Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupControlPS2.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No2_Ctrl_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No2_Ctrl_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No2_Oil_Sensor_Use.
		/// </summary>
		private void btn2UnitSensor6Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupOilPS2.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No2_Oil_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No2_Oil_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No2_Inhal_Sensor_Use.
		/// </summary>
		private void btn2UnitSensor7Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupInhalationPS2.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No2_Inhal_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No2_Inhal_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No2_Current_Sensor_Use.
		/// </summary>
		private void btn2UnitSensor8Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupCurPS2.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No2_Current_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No2_Current_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// The unit 3 sensor flags use text boxes suffixed 3 and the No3_ indexes.
		/// </summary>
		private void btn3UnitSensor1Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupLowPS3.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No3_LP_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No3_LP_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No3_HP_Sensor_Use.
		/// </summary>
		private void btn3UnitSensor2Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupHighPS3.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No3_HP_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No3_HP_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No3_Hyd_Sensor_Use.
		/// </summary>
		private void btn3UnitSensor3Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupHydPS3.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No3_Hyd_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No3_Hyd_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No3_Discharge_Sensor_Use.
		/// </summary>
		private void btn3UnitSensor4Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupDisPS3.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No3_Discharge_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No3_Discharge_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No3_Ctrl_Sensor_Use.
		/// </summary>
		private void btn3UnitSensor5Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupControlPS3.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No3_Ctrl_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No3_Ctrl_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No3_Oil_Sensor_Use.
		/// </summary>
		private void btn3UnitSensor6Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupOilPS3.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No3_Oil_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No3_Oil_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No3_Inhal_Sensor_Use.
		/// </summary>
		private void btn3UnitSensor7Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupInhalationPS3.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No3_Inhal_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No3_Inhal_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No3_Current_Sensor_Use.
		/// </summary>
		private void btn3UnitSensor8Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupCurPS3.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No3_Current_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No3_Current_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// The unit 4 sensor flags use text boxes suffixed 4 and the No4_ indexes.
		/// </summary>
		private void btn4UnitSensor1Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupLowPS4.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No4_LP_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No4_LP_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No4_HP_Sensor_Use.
		/// </summary>
		private void btn4UnitSensor2Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupHighPS4.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No4_HP_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No4_HP_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No4_Hyd_Sensor_Use.
		/// </summary>
		private void btn4UnitSensor3Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupHydPS4.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No4_Hyd_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No4_Hyd_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No4_Discharge_Sensor_Use.
		/// </summary>
		private void btn4UnitSensor4Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupDisPS4.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No4_Discharge_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No4_Discharge_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No4_Ctrl_Sensor_Use.
		/// </summary>
		private void btn4UnitSensor5Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupControlPS4.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No4_Ctrl_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No4_Ctrl_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No4_Oil_Sensor_Use.
		/// </summary>
		private void btn4UnitSensor6Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupOilPS4.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No4_Oil_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No4_Oil_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No4_Inhal_Sensor_Use.
		/// </summary>
		private void btn4UnitSensor7Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupInhalationPS4.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No4_Inhal_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No4_Inhal_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Writes No4_Current_Sensor_Use.
		/// </summary>
		private void btn4UnitSensor8Use_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSetupCurPS4.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.No4_Current_Sensor_Use), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.No4_Current_Sensor_Use), 0, 1);
		}

		/// <summary>
		/// Any Int16 is accepted here, but the button shows the first label only for a stored "0",
		/// so writing 1, 2 or -1 all produce the second label.
		/// </summary>
		private void btnSensorDisplay_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtSensorDisplay.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Sensor_Display), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Sensor_Display), 0, 1);
		}

		/// <summary>
		/// Same rule for Alarm_Sensing: a stored 0 selects the first of the two dicLanguage labels,
		/// and any other whole number selects the second.
		/// </summary>
		private void btnAlarmsensing_Click(object sender, RoutedEventArgs e)
		{
			Int16 value = 0;
			if (Int16.TryParse(txtAlarmsensing.Text, out value) == false)
				return;
			MainControl.WriteBit(MainControl.GetRecipeAddressType(CommonEnum.RecipeIndex.Alarm_Sensing), value.ToString(), MainControl.GetRecipeAddressTypeSize(CommonEnum.RecipeIndex.Alarm_Sensing), 0, 1);
		}

	}
}
