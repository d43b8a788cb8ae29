/*
 * Puts every indicator and text field of this detail view into a blank, inactive starting state.
 * InitializeUI overrides the BaseDetailView method and makes one helper call per named XAML
 * element, each with a neutral value: false for the four HVAC mode indicators and for two status
 * texts, zeros for the power and defrost button images and for every LED, and an empty string for
 * every setpoint, reading, counter and run-time field. Nothing is read from a device here; later
 * code has to write values into these same elements.
 */
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACCO2VentCtrl_DDC470_V150.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACCO2VentCtrl_DDC470_V150 : BaseDetailView
    {
        /// <summary>
        /// Runs straight through with no branches or return value. Each control is touched exactly
        /// once, so a control added to the XAML stays unreset unless a matching call is added to
        /// the right group below.
        /// </summary>
        public override void InitializeUI()
        {
            // All four mode indicators (cooling, heating, humidify, dehumidify) start as off. The
            // state is passed as false, not as a number or bit mask.
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);

            // Both button images get zero for both numeric arguments. This is the same neutral
            // value that the LED calls further down use.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);

            // The two stop messages start hidden through ShowControl rather than by emptying their
            // text, so they take no visible space until shown again.
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            // Main setpoints for temperature, humidity, CO2 and lamp start as empty strings, not
            // "0". An unset field therefore stays apart from a real zero reading.
            UpdateTextBlock(txtSetupTemper, string.Empty);
            UpdateTextBlock(txtSetupHumid, string.Empty);
            UpdateTextBlock(txtSetupCO2, string.Empty);
            UpdateTextBlock(txtSetupLamp, string.Empty);

            // The night block has its own use flag, setpoints and start and stop times, cleared
            // separately from the daytime setpoints above.
            UpdateTextBlock(txtNightSetupUse, string.Empty);
            UpdateTextBlock(txtNightSetupTemper, string.Empty);
            UpdateTextBlock(txtNightSetupHumid, string.Empty);
            UpdateTextBlock(txtNightSetupStartTime, string.Empty);
            UpdateTextBlock(txtNightSetupStopTime, string.Empty);

            // Fan setup covers the mode plus day and night run limits, each limit in its own text
            // block.
            UpdateTextBlock(txtFanPropSetupMode, string.Empty);
            UpdateTextBlock(txtFanPropSetupRunMin, string.Empty);
            UpdateTextBlock(txtFanPropSetupRunMax, string.Empty);
            UpdateTextBlock(txtFanPropSetupRunNightMin, string.Empty);
            UpdateTextBlock(txtFanPropSetupRunNightMax, string.Empty);

            // Deviation values for each control mode and the four damper settings (OA, EA, RA, SA)
            // share this group.
            UpdateTextBlock(txtSetupCoolingDeviation, string.Empty);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Empty);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Empty);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Empty);
            UpdateTextBlock(txtSetupCO2Deviation, string.Empty);
            UpdateTextBlock(txtSetupOADamper, string.Empty);
            UpdateTextBlock(txtSetupEADamper, string.Empty);
            UpdateTextBlock(txtSetupRADamper, string.Empty);
            UpdateTextBlock(txtSetupSADamper, string.Empty);

            // Defrost configuration: mode, operation, cycle, time, three delays and the start
            // value.
            UpdateTextBlock(txtDefrostSetupMode, string.Empty);
            UpdateTextBlock(txtDefrostSetupOperation, string.Empty);
            UpdateTextBlock(txtDefrostSetupCycle, string.Empty);
            UpdateTextBlock(txtDefrostSetupTime, string.Empty);
            UpdateTextBlock(txtDefrostSetupAirBlowDelay, string.Empty);
            UpdateTextBlock(txtDefrostSetupCoolingDelay, string.Empty);
            UpdateTextBlock(txtDefrostSetupAlarmDelay, string.Empty);
            UpdateTextBlock(txtDefrostSetupDefrostStart, string.Empty);

            // Power-return behaviour and the per-function delays, ending with the pump-down and
            // dehumidify stop temperature fields.
            UpdateTextBlock(txtSetupPowerReturn, string.Empty);
            UpdateTextBlock(txtSetupStopDelay, string.Empty);
            UpdateTextBlock(txtSetupCoolingDelay, string.Empty);
            UpdateTextBlock(txtSetupHeatingDelay, string.Empty);
            UpdateTextBlock(txtSetupHumidDelay, string.Empty);
            UpdateTextBlock(txtSetupPumpDown, string.Empty);
            UpdateTextBlock(txtSetupDeHumidStopTemp, string.Empty);

            // Step counts, then alternation settings for each mode, and the cooling-humid field.
            UpdateTextBlock(txtSetupCoolingStep, string.Empty);
            UpdateTextBlock(txtSetupHeatingStep, string.Empty);
            UpdateTextBlock(txtSetupHumidStep, string.Empty);
            UpdateTextBlock(txtSetupCoolingAlternation, string.Empty);
            UpdateTextBlock(txtSetupHeatingAlternation, string.Empty);
            UpdateTextBlock(txtSetupHumidAlternation, string.Empty);
            UpdateTextBlock(txtSetupDehumidAlternation, string.Empty);
            UpdateTextBlock(txtSetupCoolingHumid, string.Empty);

            // Settings for digital output 18 and the air-blow operation mode.
            UpdateTextBlock(txtSetupDO18Output, string.Empty);
            UpdateTextBlock(txtSetupAirBlowOPMode, string.Empty);

            // Alarm configuration, one field per alarm source.
            UpdateTextBlock(txtSetupSFAlarm, string.Empty);
            UpdateTextBlock(txtSetupRFAlarm, string.Empty);
            UpdateTextBlock(txtSetupCompAlarm, string.Empty);
            UpdateTextBlock(txtSetupComp2Alarm, string.Empty);
            UpdateTextBlock(txtSetupComp3Alarm, string.Empty);
            UpdateTextBlock(txtSetupLampAlarm, string.Empty);
            UpdateTextBlock(txtSetupHeatingAlarm, string.Empty);
            UpdateTextBlock(txtSetupHumidAlarm, string.Empty);
            UpdateTextBlock(txtSetupLeakAlarm, string.Empty);
            UpdateTextBlock(txtSetupDPAlarm, string.Empty);

            // Halon, remote and the four temperature and humidity limit alarms.
            // txtSetuplowHumidAlarm keeps its lowercase "l", so the name must be typed that way
            // when it is referenced.
            UpdateTextBlock(txtSetupHalonAlarm, string.Empty);
            UpdateTextBlock(txtSetupRemoteAlarm, string.Empty);
            UpdateTextBlock(txtSetupLowTempAlarm, string.Empty);
            UpdateTextBlock(txtSetupHighTempAlarm, string.Empty);
            UpdateTextBlock(txtSetuplowHumidAlarm, string.Empty);
            UpdateTextBlock(txtSetupHighHumidAlarm, string.Empty);

            // Recording limits for temperature and humidity, upper and lower.
            UpdateTextBlock(txtSetupRecordTempUpperLimit, string.Empty);
            UpdateTextBlock(txtSetupRecordTempLowerLimit, string.Empty);
            UpdateTextBlock(txtSetupRecordHumidUpperLimit, string.Empty);
            UpdateTextBlock(txtSetupRecordHumidLowerLimit, string.Empty);

            // Sensor corrections, sensor selections, the four analog output settings with their
            // corrections, and the CO2 proportional range.
            UpdateTextBlock(txtSetupTempCorrection, string.Empty);
            UpdateTextBlock(txtSetupHumidCorrection, string.Empty);
            UpdateTextBlock(txtSetupOutdoorTempCorrection, string.Empty);
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, string.Empty);
            UpdateTextBlock(txtSetupExhaustTempCorrection, string.Empty);
            UpdateTextBlock(txtSetupExhaustHumidCorrection, string.Empty);
            UpdateTextBlock(txtSetupMixTempCorrection, string.Empty);
            UpdateTextBlock(txtSetupMixHumidCorrection, string.Empty);
            UpdateTextBlock(txtSetupCO2Correction, string.Empty);
            UpdateTextBlock(txtSetupDefrostTemperCorrection, string.Empty);
            UpdateTextBlock(txtSetupOutdoorSensor, string.Empty);
            UpdateTextBlock(txtSetupExhaustSensor, string.Empty);
            UpdateTextBlock(txtSetupMixSensor, string.Empty);
            UpdateTextBlock(txtSetupCO2Sensor, string.Empty);
            UpdateTextBlock(txtSetupAI4Sensor, string.Empty);
            UpdateTextBlock(txtSetupAO1Output, string.Empty);
            UpdateTextBlock(txtSetupAO2Output, string.Empty);
            UpdateTextBlock(txtSetupAO3Output, string.Empty);
            UpdateTextBlock(txtSetupAO4Output, string.Empty);
            UpdateTextBlock(txtSetupAO1Correction, string.Empty);
            UpdateTextBlock(txtSetupAO2Correction, string.Empty);
            UpdateTextBlock(txtSetupAO3Correction, string.Empty);
            UpdateTextBlock(txtSetupAO4Correction, string.Empty);
            UpdateTextBlock(txtSetupCO2PropMin, string.Empty);
            UpdateTextBlock(txtSetupCO2PropMax, string.Empty);

            // Analog input ranges, each as a lower and upper limit, for temperature, humidity and
            // CO2.
            UpdateTextBlock(txtAIRangeSetupTemperLowerLimit, string.Empty);
            UpdateTextBlock(txtAIRangeSetupTemperUpperLimit, string.Empty);
            UpdateTextBlock(txtAIRangeSetupHumiLowerLimit, string.Empty);
            UpdateTextBlock(txtAIRangeSetupHumiUpperLimit, string.Empty);
            UpdateTextBlock(txtAIRangeSetupCO2LowerLimit, string.Empty);
            UpdateTextBlock(txtAIRangeSetupCO2UpperLimit, string.Empty);

            // Live readings: indoor, outdoor, exhaust and mixed air, plus the defrost temperature,
            // all set to empty strings.
            UpdateTextBlock(curTemper, string.Empty);
            UpdateTextBlock(curHumid, string.Empty);
            UpdateTextBlock(curCO2, string.Empty);
            UpdateTextBlock(curOutdoorTemper, string.Empty);
            UpdateTextBlock(curOutdoorHumi, string.Empty);
            UpdateTextBlock(curExhaustTemper, string.Empty);
            UpdateTextBlock(curExhaustHumi, string.Empty);
            UpdateTextBlock(curMixedTemper, string.Empty);
            UpdateTextBlock(curMixedHumi, string.Empty);
            UpdateTextBlock(curDefrostTemper, string.Empty);

            // System output LEDs. The first argument is always 0. The second is a single-bit mask
            // that runs 1, 2, 4 up to 128 and then starts again at 1, so the images form groups of
            // up to eight, one per bit. Here the groups hold eight images (supply fan through
            // Comp3), eight (lamp through HH1) and three (HH2, water leak, water supply). Since 0
            // AND any mask is 0, no bit in any group is set at the start.
            SetLEDForSystem(0, 1, imgOutputSupplyFan);
            SetLEDForSystem(0, 2, imgOutputReturnFan);
            SetLEDForSystem(0, 4, imgOutputSol1);
            SetLEDForSystem(0, 8, imgOutputComp1);
            SetLEDForSystem(0, 16, imgOutputSol2);
            SetLEDForSystem(0, 32, imgOutputComp2);
            SetLEDForSystem(0, 64, imgOutputSol3);
            SetLEDForSystem(0, 128, imgOutputComp3);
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

            // Warning LEDs use the same value and mask pattern as the system LEDs. The first group
            // uses masks 1, 2, 16, 32, 64 and 128, so masks 4 and 8 are not assigned in it.
            SetLEDForWarning(0, 1, imgWarnSupplyFan);
            SetLEDForWarning(0, 2, imgWarnReturnFan);
            SetLEDForWarning(0, 16, imgWarnCO2Sensor);
            SetLEDForWarning(0, 32, imgWarnTemperSensor);
            SetLEDForWarning(0, 64, imgWarnHumiSensor);
            SetLEDForWarning(0, 128, imgWarnComp1);
            // The mask restarts at 1 here, beginning the second warning group, which uses all
            // eight masks from 1 to 128.
            SetLEDForWarning(0, 1, imgWarnComp2);
            SetLEDForWarning(0, 2, imgWarnComp3);
            SetLEDForWarning(0, 4, imgWarnLamp);
            SetLEDForWarning(0, 8, imgWarnHeating);
            SetLEDForWarning(0, 16, imgWarnHumidify);
            SetLEDForWarning(0, 32, imgWarnWaterLeak);
            SetLEDForWarning(0, 64, imgWarnWaterLevelSensor);
            SetLEDForWarning(0, 128, imgWarnLowWaterLevel);
            // A third group begins at mask 1 and runs up to 32 with the differential pressure
            // warning.
            SetLEDForWarning(0, 1, imgWarnLowTemper);
            SetLEDForWarning(0, 2, imgWarnHighTemper);
            SetLEDForWarning(0, 4, imgWarnLowHumi);
            SetLEDForWarning(0, 8, imgWarnHighHumi);
            SetLEDForWarning(0, 16, imgWarnWaterSupply);
            SetLEDForWarning(0, 32, imgWarnDifferentailPressure);
            // The fourth group starts at mask 4, not 1, and ends at 128 with the mixed humidity
            // sensor. Any new warning image must take a mask that fits within its own group.
            SetLEDForWarning(0, 4, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(0, 8, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(0, 16, imgWarnExhaustTemperSensor);
            SetLEDForWarning(0, 32, imgWarnExhaustHumiSensor);
            SetLEDForWarning(0, 64, imgWarnMixedTemperSensor);
            SetLEDForWarning(0, 128, imgWarnMixedHumiSensor);

            // Running outputs: the four analog output values, the current step for each mode, and
            // the defrost time.
            UpdateTextBlock(txtAO1, string.Empty);
            UpdateTextBlock(txtAO2, string.Empty);
            UpdateTextBlock(txtAO3, string.Empty);
            UpdateTextBlock(txtAO4, string.Empty);
            UpdateTextBlock(txtDehumiStep, string.Empty);
            UpdateTextBlock(txtCoolingStep, string.Empty);
            UpdateTextBlock(txtHeatingStep, string.Empty);
            UpdateTextBlock(txtHumiStep, string.Empty);
            UpdateTextBlock(txtDefrostTime, string.Empty);

            // One text block per monitored input (fans, compressors, lamp, RH, HH, leak, DP,
            // halon, remote), following the alarm setup groups.
            UpdateTextBlock(txtCPSF, string.Empty);
            UpdateTextBlock(txtCPRF, string.Empty);
            UpdateTextBlock(txtCPComp1, string.Empty);
            UpdateTextBlock(txtCPComp2, string.Empty);
            UpdateTextBlock(txtCPComp3, string.Empty);
            UpdateTextBlock(txtCPLamp, string.Empty);
            UpdateTextBlock(txtCPRH, string.Empty);
            UpdateTextBlock(txtCPHH, string.Empty);
            UpdateTextBlock(txtCPWaterLeak, string.Empty);
            UpdateTextBlock(txtCPDP, string.Empty);
            UpdateTextBlock(txtCPHalon, string.Empty);
            UpdateTextBlock(txtCPRemote, string.Empty);

            // Accumulated run time for the three compressors, the CO2 fan, two humidifiers and
            // four heaters.
            UpdateTextBlock(txtComp1AccumTime, string.Empty);
            UpdateTextBlock(txtComp2AccumTime, string.Empty);
            UpdateTextBlock(txtComp3AccumTime, string.Empty);
            UpdateTextBlock(txtCO2FanAccumTime, string.Empty);
            UpdateTextBlock(txtHumi1AccumTime, string.Empty);
            UpdateTextBlock(txtHumi2AccumTime, string.Empty);
            UpdateTextBlock(txtHeating1AccumTime, string.Empty);
            UpdateTextBlock(txtHeating2AccumTime, string.Empty);
            UpdateTextBlock(txtHeating3AccumTime, string.Empty);
            UpdateTextBlock(txtHeating4AccumTime, string.Empty);
        }
    }
}
