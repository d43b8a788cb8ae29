/*
 * Puts every control of this detail view back into an empty, inactive state. The four HVAC mode
 * indicators are switched off, the power and forced-defrost buttons get zero arguments, and both
 * stop notices are hidden. Every setup, measurement, analog-output, step, alarm-count and
 * accumulated-time text block is set to an empty string. Every output and warning LED gets a zero
 * value with a single-bit mask. Clearing every control in one pass means no text or LED from an
 * earlier reading stays on screen.
 */
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_HVACCO2VentCtrlSylenixNorremexDDC470_V100.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_HVACCO2VentCtrlSylenixNorremexDDC470_V100 : BaseDetailView
	{
		/// <summary>
		/// Overrides the base view's hook and works only through the base helpers SetHVACState,
		/// SetImagePowerButton, SetImageDefrostButton, ShowControl, UpdateTextBlock,
		/// SetLEDForSystem and SetLEDForWarning; it reads no device data.
		/// </summary>
		public override void InitializeUI()
		{
			// Each of the four mode borders (cooling, heating, humidify, dehumidify) is passed
			// false, so none shows as active.
			SetHVACState(bdCooing, false);
			SetHVACState(bdHeating, false);
			SetHVACState(bdHumid, false);
			SetHVACState(bdDehumid, false);
			// The power image gets 0 for both numeric arguments, the same zero values the defrost
			// button receives next.
			SetImagePowerButton(imgPower, 0, 0);
			SetImageDefrostButton(imgForcedDefrost, 0, 0);
			// Both stop notices start hidden through ShowControl with false.
			ShowControl(txtHaronStop, false);
			ShowControl(txtRemoteStop, false);
			// An empty string, not a placeholder such as a dash, is written into each setpoint
			// field, so the blocks show nothing at all.
			UpdateTextBlock(txtSetupTemper, "");
			UpdateTextBlock(txtSetupHumid, "");
			UpdateTextBlock(txtSetupCO2, "");
			UpdateTextBlock(txtSetupLamp, "");
			// The night-setup fields cover use, temperature, humidity, and start and stop time.
			UpdateTextBlock(txtNightSetupUse, "");
			UpdateTextBlock(txtNightSetupTemper, "");
			UpdateTextBlock(txtNightSetupHumid, "");
			UpdateTextBlock(txtNightSetupStartTime, "");
			UpdateTextBlock(txtNightSetupStopTime, "");	
			// The fan-proportional fields come in day and night minimum/maximum pairs.
			UpdateTextBlock(txtFanPropSetupMode, "");
			UpdateTextBlock(txtFanPropSetupRunMin, "");
			UpdateTextBlock(txtFanPropSetupRunMax, "");

			UpdateTextBlock(txtFanPropSetupRunNightMin, "");
			UpdateTextBlock(txtFanPropSetupRunNightMax, "");
			UpdateTextBlock(txtSetupCoolingDeviation, "");
			UpdateTextBlock(txtSetupHeatingDeviation, "");

			UpdateTextBlock(txtSetupHumidifyDeviation, "");
			UpdateTextBlock(txtSetupDehumidifyDeviation, "");
			UpdateTextBlock(txtSetupCO2Deviation, "");
			// The damper setpoints cover the OA, EA, RA and SA names.
			UpdateTextBlock(txtSetupOADamper, "");

			UpdateTextBlock(txtSetupEADamper, "");
			UpdateTextBlock(txtSetupRADamper, "");
			UpdateTextBlock(txtSetupSADamper, "");
			// Defrost setup fields run from mode through the start condition.
			UpdateTextBlock(txtDefrostSetupMode, "");

			UpdateTextBlock(txtDefrostSetupOperation, "");
			UpdateTextBlock(txtDefrostSetupCycle, "");
			UpdateTextBlock(txtDefrostSetupTime, "");

			UpdateTextBlock(txtDefrostSetupAirBlowDelay, "");
			UpdateTextBlock(txtDefrostSetupCoolingDelay, "");
			UpdateTextBlock(txtDefrostSetupAlarmDelay, "");
			UpdateTextBlock(txtDefrostSetupDefrostStart, "");

			// Delay and timing settings follow: power return, stop delay, and per-function delays.
			UpdateTextBlock(txtSetupPowerReturn, "");
			UpdateTextBlock(txtSetupStopDelay, "");
			UpdateTextBlock(txtSetupCoolingDelay, "");

			UpdateTextBlock(txtSetupHeatingDelay, "");
			UpdateTextBlock(txtSetupHumidDelay, "");
			UpdateTextBlock(txtSetupPumpDown, "");

			UpdateTextBlock(txtSetupDeHumidStopTemp, "");
			UpdateTextBlock(txtSetupCoolingStep, "");
			UpdateTextBlock(txtSetupHeatingStep, "");

			UpdateTextBlock(txtSetupHumidStep, "");
			UpdateTextBlock(txtSetupCoolingAlternation, "");
			UpdateTextBlock(txtSetupHeatingAlternation, "");

			UpdateTextBlock(txtSetupHumidAlternation, "");
			UpdateTextBlock(txtSetupDehumidAlternation, "");
			UpdateTextBlock(txtSetupCoolingHumid, "");

			UpdateTextBlock(txtSetupDO18Output, "");
			UpdateTextBlock(txtSetupAirBlowOPMode, "");

			// Alarm setup fields list one entry per alarm source, then the low/high temperature
			// and humidity limits.
			UpdateTextBlock(txtSetupSFAlarm, "");
			UpdateTextBlock(txtSetupRFAlarm, "");
			UpdateTextBlock(txtSetupCompAlarm, "");
			UpdateTextBlock(txtSetupComp2Alarm, "");

			UpdateTextBlock(txtSetupComp3Alarm, "");
			UpdateTextBlock(txtSetupLampAlarm, "");
			UpdateTextBlock(txtSetupHeatingAlarm, "");
			UpdateTextBlock(txtSetupHumidAlarm, "");

			UpdateTextBlock(txtSetupLeakAlarm, "");
			UpdateTextBlock(txtSetupDPAlarm, "");
			UpdateTextBlock(txtSetupHalonAlarm, "");
			UpdateTextBlock(txtSetupRemoteAlarm, "");

			UpdateTextBlock(txtSetupLowTempAlarm, "");
			UpdateTextBlock(txtSetupHighTempAlarm, "");
			UpdateTextBlock(txtSetuplowHumidAlarm, "");
			UpdateTextBlock(txtSetupHighHumidAlarm, "");

			// Recording limits are cleared as lower/upper pairs for temperature, humidity, NH3,
			// VOC and illumination; for NH3 and VOC the lower limit is cleared first.
			UpdateTextBlock(txtSetupRecordTempUpperLimit, "");
			UpdateTextBlock(txtSetupRecordTempLowerLimit, "");
			UpdateTextBlock(txtSetupRecordHumidUpperLimit, "");
			UpdateTextBlock(txtSetupRecordHumidLowerLimit, "");

			UpdateTextBlock(txtSetupRecordNH3LowerLimit, "");
			UpdateTextBlock(txtSetupRecordNH3UpperLimit, "");
			
			UpdateTextBlock(txtSetupRecordVOCLowerLimit, "");
			UpdateTextBlock(txtSetupRecordVOCUpperLimit, "");

			UpdateTextBlock(txtSetupRecordIlluminationLowerLimit, "");
			UpdateTextBlock(txtSetupRecordIlluminationUpperLimit, "");
			// Sensor correction offsets are cleared one per input, including the three monitoring
			// channels.
			UpdateTextBlock(txtSetupTempCorrection, "");

			UpdateTextBlock(txtSetupHumidCorrection, "");
			UpdateTextBlock(txtSetupOutdoorTempCorrection, "");
			UpdateTextBlock(txtSetupOutdoorHumidCorrection, "");

			UpdateTextBlock(txtSetupExhaustTempCorrection, "");
			UpdateTextBlock(txtSetupExhaustHumidCorrection, "");
			UpdateTextBlock(txtSetupMixTempCorrection, "");

			UpdateTextBlock(txtSetupMixHumidCorrection, "");
			UpdateTextBlock(txtSetupCO2Correction, "");
			UpdateTextBlock(txtSetupDefrostTemperCorrection, "");

			UpdateTextBlock(txtSetupMonitoring1Correction, "");
			UpdateTextBlock(txtSetupMonitoring2Correction, "");
			UpdateTextBlock(txtSetupMonitoring3Correction, "");

			// Sensor-assignment fields for the outdoor, exhaust, mix, AI4 and monitoring inputs
			// are emptied.
			UpdateTextBlock(txtSetupOutdoorSensor, "");
			UpdateTextBlock(txtSetupExhaustSensor, "");
			UpdateTextBlock(txtSetupMixSensor, "");

			UpdateTextBlock(txtSetupAI4Sensor, "");
			UpdateTextBlock(txtSetupMonitoring1Sensor, "");
			UpdateTextBlock(txtSetupMonitoring2Sensor, "");

			UpdateTextBlock(txtSetupMonitoring3Sensor, "");
			// Analog output assignments AO1 to AO4 are cleared, followed by their matching
			// corrections.
			UpdateTextBlock(txtSetupAO1Output, "");
			UpdateTextBlock(txtSetupAO2Output, "");

			UpdateTextBlock(txtSetupAO3Output, "");
			UpdateTextBlock(txtSetupAO4Output, "");
			UpdateTextBlock(txtSetupAO1Correction, "");

			UpdateTextBlock(txtSetupAO2Correction, "");
			UpdateTextBlock(txtSetupAO3Correction, "");
			UpdateTextBlock(txtSetupAO4Correction, "");

			// The CO2 proportional band and the CO2 analog-input range limits are emptied.
			UpdateTextBlock(txtSetupCO2PropMin, "");
			UpdateTextBlock(txtSetupCO2PropMax, "");
			UpdateTextBlock(txtAIRangeSetupCO2LowerLimit, "");

			UpdateTextBlock(txtAIRangeSetupCO2UpperLimit, "");
			// Live measurement displays are cleared, from room temperature, humidity and CO2
			// through the NH3, VOC and illumination readings.
			UpdateTextBlock(curTemper, "");
			UpdateTextBlock(curHumid, "");

			UpdateTextBlock(curCO2, "");
			UpdateTextBlock(curOutdoorTemper, "");
			UpdateTextBlock(curOutdoorHumi, "");

			UpdateTextBlock(curExhaustTemper, "");
			UpdateTextBlock(curExhaustHumi, "");
			UpdateTextBlock(curMixedTemper, "");

			UpdateTextBlock(curMixedHumi, "");
			UpdateTextBlock(curDefrostTemper, "");
			UpdateTextBlock(txtNH3, "");

			UpdateTextBlock(txtVOC, "");
			UpdateTextBlock(txtIllumination, "");
			// Every output LED call passes 0 as the value and one bit as the mask, for example 1,
			// 2, 4 up to 128. With a zero value, none of the masked bits can be set.
			SetLEDForSystem(0, 1, imgOutputSupplyFan);

			SetLEDForSystem(0, 2, imgOutputReturnFan);
			SetLEDForSystem(0, 4, imgOutputSol1);
			SetLEDForSystem(0, 8, imgOutputComp1);

			SetLEDForSystem(0, 16, imgOutputSol2);
			SetLEDForSystem(0, 32, imgOutputComp2);

			SetLEDForSystem(0, 64, imgOutputSol3);
			SetLEDForSystem(0, 128, imgOutputComp3);

			// The mask sequence restarts at 1 here and again at the HH2 call, so each run of up to
			// eight LEDs uses the bit positions 1 to 128 once.
			SetLEDForSystem(0, 1, imgOutputLamp);
			SetLEDForSystem(0, 2, imgOutputDefrost);
			SetLEDForSystem(0, 4, imgOutputRH1);

			SetLEDForSystem(0, 8, imgOutputRH2);
			SetLEDForSystem(0, 16, imgOutputRH3);
			SetLEDForSystem(0, 32, imgOutputRH4);

			SetLEDForSystem(0, 64, imgOutputCO2Fan);
			SetLEDForSystem(0, 128, imgOutputHH1);

			SetLEDForSystem(0, 1, imgOutputHH2);
			SetLEDForSystem(0, 2, imgOutputWaterLeak);
			SetLEDForSystem(0, 4, imgOutputWaterSupply);

			// Warning LEDs follow the same zero-value pattern through SetLEDForWarning. This first
			// run uses masks 1, 2, 16, 32, 64 and 128.
			SetLEDForWarning(0, 1, imgWarnSupplyFan);
			SetLEDForWarning(0, 2, imgWarnReturnFan);
			SetLEDForWarning(0, 16, imgWarnCO2Sensor);

			SetLEDForWarning(0, 32, imgWarnTemperSensor);
			SetLEDForWarning(0, 64, imgWarnHumiSensor);
			SetLEDForWarning(0, 128, imgWarnComp1);

			// A new run of warning masks starts at 1 here.
			SetLEDForWarning(0, 1, imgWarnComp2);
			SetLEDForWarning(0, 2, imgWarnComp3);
			SetLEDForWarning(0, 4, imgWarnLamp);

			SetLEDForWarning(0, 8, imgWarnHeating);
			SetLEDForWarning(0, 16, imgWarnHumidify);
			SetLEDForWarning(0, 32, imgWarnWaterLeak);

			SetLEDForWarning(0, 64, imgWarnWaterLevelSensor);
			SetLEDForWarning(0, 128, imgWarnLowWaterLevel);
			// Another run starts at 1 with the low-temperature warning.
			SetLEDForWarning(0, 1, imgWarnLowTemper);

			SetLEDForWarning(0, 2, imgWarnHighTemper);
			SetLEDForWarning(0, 4, imgWarnLowHumi);
			SetLEDForWarning(0, 8, imgWarnHighHumi);

			SetLEDForWarning(0, 16, imgWarnWaterSupply);
			SetLEDForWarning(0, 32, imgWarnDifferentailPressure);
			// The sensor-fault warnings continue with masks 4 through 128.
			SetLEDForWarning(0, 4, imgWarnOutdoorTemperSensor);

			SetLEDForWarning(0, 8, imgWarnOutdoorHumiSensor);
			SetLEDForWarning(0, 16, imgWarnExhaustTemperSensor);
			SetLEDForWarning(0, 32, imgWarnExhaustHumiSensor);

			SetLEDForWarning(0, 64, imgWarnMixedTemperSensor);
			SetLEDForWarning(0, 128, imgWarnMixedHumiSensor);
			// Current analog-output values and the dehumidify, cooling, heating and humidify step
			// counters are emptied.
			UpdateTextBlock(txtAO1, "");
			UpdateTextBlock(txtAO2, "");

			UpdateTextBlock(txtAO3, "");
			UpdateTextBlock(txtAO4, "");
			UpdateTextBlock(txtDehumiStep, "");

			UpdateTextBlock(txtCoolingStep, "");
			UpdateTextBlock(txtHeatingStep, "");
			UpdateTextBlock(txtHumiStep, "");

			UpdateTextBlock(txtDefrostTime, "");
			// The CP-prefixed text blocks are cleared one per device or alarm source.
			UpdateTextBlock(txtCPSF, "");
			UpdateTextBlock(txtCPRF, "");

			UpdateTextBlock(txtCPComp1, "");
			UpdateTextBlock(txtCPComp2, "");
			UpdateTextBlock(txtCPComp3, "");

			UpdateTextBlock(txtCPLamp, "");
			UpdateTextBlock(txtCPRH, "");
			UpdateTextBlock(txtCPHH, "");

			UpdateTextBlock(txtCPWaterLeak, "");
			UpdateTextBlock(txtCPDP, "");
			UpdateTextBlock(txtCPHalon, "");

			UpdateTextBlock(txtCPRemote, "");
			// Accumulated running-time fields are cleared for the compressors, CO2 fan,
			// humidifiers and heaters, ending with the fourth heater.
			UpdateTextBlock(txtComp1AccumTime, "");
			UpdateTextBlock(txtComp2AccumTime, "");

			UpdateTextBlock(txtComp3AccumTime, "");
			UpdateTextBlock(txtCO2FanAccumTime, "");
			UpdateTextBlock(txtHumi1AccumTime, "");

			UpdateTextBlock(txtHumi2AccumTime, "");
			UpdateTextBlock(txtHeating1AccumTime, "");
			UpdateTextBlock(txtHeating2AccumTime, "");

			UpdateTextBlock(txtHeating3AccumTime, "");
			UpdateTextBlock(txtHeating4AccumTime, "");

		}
	}
}
