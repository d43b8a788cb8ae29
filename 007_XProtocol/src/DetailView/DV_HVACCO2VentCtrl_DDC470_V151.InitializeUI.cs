/*
 * Puts the detail view into a blank, all-off starting state by calling helpers inherited from
 * BaseDetailView on named controls. It passes false to the four mode borders and the two
 * stop-message texts, and 0 to the power and forced-defrost images. It gives an empty string to
 * every setpoint, correction, sensor, reading, step, counter and accumulated-time text block. It
 * passes a value of 0 to every system-output and warning image along with a single-bit mask. The
 * method holds no state of its own, so it gives the same result however often it is run.
 */
using System.Windows.Controls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACCO2VentCtrl_DDC470_V151.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACCO2VentCtrl_DDC470_V151 : BaseDetailView
    {
        /// <summary>
        /// Overrides the base view's InitializeUI; every control it touches must exist on the
        /// partial class, so renaming a control in markup breaks this method at compile time.
        /// </summary>
        public override void InitializeUI()
        {
            // Each of the cooling, heating, humidify and dehumidify borders gets false, so no
            // operating mode is shown before data arrives.
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);

            // The power and forced-defrost images both get 0 for their two numeric arguments, the
            // lowest state these setters are given here.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);

            // The halon-stop and remote-stop texts are hidden with false rather than emptied, so
            // they stay invisible until something shows them again.
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            // The main setpoints for temperature, humidity, CO2 and lamp are cleared with an empty
            // string, so no stale value remains visible.
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCO2, "");
            UpdateTextBlock(txtSetupLamp, "");

            // The night-mode group (use flag, temperature, humidity, start and stop time) is
            // cleared in the same way as the day setpoints.
            UpdateTextBlock(txtNightSetupUse, "");
            UpdateTextBlock(txtNightSetupTemper, "");
            UpdateTextBlock(txtNightSetupHumid, "");
            UpdateTextBlock(txtNightSetupStartTime, "");
            UpdateTextBlock(txtNightSetupStopTime, "");


            // Fan proportional settings cover the mode and the day and night minimum and maximum
            // run values.
            UpdateTextBlock(txtFanPropSetupMode, "");
            UpdateTextBlock(txtFanPropSetupRunMin, "");
            UpdateTextBlock(txtFanPropSetupRunMax, "");
            UpdateTextBlock(txtFanPropSetupRunNightMin, "");
            UpdateTextBlock(txtFanPropSetupRunNightMax, "");

            // One deviation field each for cooling, heating, humidify, dehumidify and CO2.
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupCO2Deviation, "");

            // Damper setpoints for the OA, EA, RA and SA dampers.
            UpdateTextBlock(txtSetupOADamper, "");
            UpdateTextBlock(txtSetupEADamper, "");
            UpdateTextBlock(txtSetupRADamper, "");
            UpdateTextBlock(txtSetupSADamper, "");

            // Eight defrost settings are cleared, covering mode, operation, cycle, time, the three
            // delays and the start value.
            UpdateTextBlock(txtDefrostSetupMode, "");
            UpdateTextBlock(txtDefrostSetupOperation, "");
            UpdateTextBlock(txtDefrostSetupCycle, "");
            UpdateTextBlock(txtDefrostSetupTime, "");
            UpdateTextBlock(txtDefrostSetupAirBlowDelay, "");
            UpdateTextBlock(txtDefrostSetupCoolingDelay, "");
            UpdateTextBlock(txtDefrostSetupAlarmDelay, "");
            UpdateTextBlock(txtDefrostSetupDefrostStart, "");

            // Power-return, stop delay and the per-function start delays are cleared.
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHumidDelay, "");

            // Pump-down and the dehumidify stop temperature are separate single settings.
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupDeHumidStopTemp, "");

            // Step counts and alternation settings follow, and alternation also covers dehumidify.
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHumidStep, "");

            UpdateTextBlock(txtSetupCoolingAlternation, "");
            UpdateTextBlock(txtSetupHeatingAlternation, "");
            UpdateTextBlock(txtSetupHumidAlternation, "");
            UpdateTextBlock(txtSetupDehumidAlternation, "");

            UpdateTextBlock(txtSetupCoolingHumid, "");

            // The DO18 output and the air-blow operating mode are lone settings with no group.
            UpdateTextBlock(txtSetupDO18Output, "");
            UpdateTextBlock(txtSetupAirBlowOPMode, "");

            // Sixteen alarm configuration texts are cleared. The low-humidity field keeps its
            // lowercase spelling, txtSetuplowHumidAlarm, which must match the markup name exactly.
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

            // Upper and lower recording limits for temperature and humidity.
            UpdateTextBlock(txtSetupRecordTempUpperLimit, "");
            UpdateTextBlock(txtSetupRecordTempLowerLimit, "");
            UpdateTextBlock(txtSetupRecordHumidUpperLimit, "");
            UpdateTextBlock(txtSetupRecordHumidLowerLimit, "");




            // Calibration offsets are cleared for each sensed value, including the defrost and
            // three monitoring inputs.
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


            // Sensor type selections for the auxiliary inputs, followed by AO1 to AO4 output
            // settings and their corrections.
            UpdateTextBlock(txtSetupOutdoorSensor, "");
            UpdateTextBlock(txtSetupExhaustSensor, "");
            UpdateTextBlock(txtSetupMixSensor, "");
            UpdateTextBlock(txtSetupAI4Sensor, "");
            UpdateTextBlock(txtSetupMonitoring1Sensor, "");
            UpdateTextBlock(txtSetupMonitoring2Sensor, "");
            UpdateTextBlock(txtSetupMonitoring3Sensor, "");

            UpdateTextBlock(txtSetupAO1Output, "");
            UpdateTextBlock(txtSetupAO2Output, "");
            UpdateTextBlock(txtSetupAO3Output, "");
            UpdateTextBlock(txtSetupAO4Output, "");

            UpdateTextBlock(txtSetupAO1Correction, "");
            UpdateTextBlock(txtSetupAO2Correction, "");
            UpdateTextBlock(txtSetupAO3Correction, "");
            UpdateTextBlock(txtSetupAO4Correction, "");



            // CO2 proportional minimum and maximum, and the CO2 analog input range limits.
            UpdateTextBlock(txtSetupCO2PropMin, "");
            UpdateTextBlock(txtSetupCO2PropMax, "");
            UpdateTextBlock(txtAIRangeSetupCO2LowerLimit, "");
            UpdateTextBlock(txtAIRangeSetupCO2UpperLimit, "");


            // Live readings, both indoor and outdoor, exhaust, mixed and defrost temperatures, and
            // the three monitoring values, start empty.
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
            UpdateTextBlock(txtMonitoring1, "");
            UpdateTextBlock(txtMonitoring2, "");
            UpdateTextBlock(txtMonitoring3, "");


            // Every output LED call passes 0 as the value with a power-of-two mask from 1 to 128.
            // Because the value is 0, no bit can be set whatever the mask, so each image gets its
            // unset state.
            SetLEDForSystem(0, 1, imgOutputSupplyFan);
            SetLEDForSystem(0, 2, imgOutputReturnFan);
            SetLEDForSystem(0, 4, imgOutputSol1);
            SetLEDForSystem(0, 8, imgOutputComp1);
            SetLEDForSystem(0, 16, imgOutputSol2);
            SetLEDForSystem(0, 32, imgOutputComp2);
            SetLEDForSystem(0, 64, imgOutputSol3);
            SetLEDForSystem(0, 128, imgOutputComp3);

            // The mask sequence restarts at 1 here, beginning a new set of eight bit positions for
            // the second output group.
            SetLEDForSystem(0, 1, imgOutputLamp);
            SetLEDForSystem(0, 2, imgOutputDefrost);
            SetLEDForSystem(0, 4, imgOutputRH1);
            SetLEDForSystem(0, 8, imgOutputRH2);
            SetLEDForSystem(0, 16, imgOutputRH3);
            SetLEDForSystem(0, 32, imgOutputRH4);
            SetLEDForSystem(0, 64, imgOutputCO2Fan);
            SetLEDForSystem(0, 128, imgOutputHH1);
            // After 128 the mask wraps to 1 again, so HH2, water leak and water supply use the low
            // positions of a further group.
            SetLEDForSystem(0, 1, imgOutputHH2);
            SetLEDForSystem(0, 2, imgOutputWaterLeak);
            SetLEDForSystem(0, 4, imgOutputWaterSupply);

            // Warning LEDs follow the same zero-value pattern. In this first group the masks jump
            // from 2 to 16.
            SetLEDForWarning(0, 1, imgWarnSupplyFan);
            SetLEDForWarning(0, 2, imgWarnReturnFan);
            SetLEDForWarning(0, 16, imgWarnCO2Sensor);
            SetLEDForWarning(0, 32, imgWarnTemperSensor);
            SetLEDForWarning(0, 64, imgWarnHumiSensor);
            SetLEDForWarning(0, 128, imgWarnComp1);

            // The mask restarts at 1 for the next eight warning positions, running through to 128.
            SetLEDForWarning(0, 1, imgWarnComp2);
            SetLEDForWarning(0, 2, imgWarnComp3);
            SetLEDForWarning(0, 4, imgWarnLamp);
            SetLEDForWarning(0, 8, imgWarnHeating);
            SetLEDForWarning(0, 16, imgWarnHumidify);
            SetLEDForWarning(0, 32, imgWarnWaterLeak);
            SetLEDForWarning(0, 64, imgWarnWaterLevelSensor);
            SetLEDForWarning(0, 128, imgWarnLowWaterLevel);

            // This group uses masks 1 to 32 for the temperature, humidity, water-supply and
            // differential-pressure warnings.
            SetLEDForWarning(0, 1, imgWarnLowTemper);
            SetLEDForWarning(0, 2, imgWarnHighTemper);
            SetLEDForWarning(0, 4, imgWarnLowHumi);
            SetLEDForWarning(0, 8, imgWarnHighHumi);
            SetLEDForWarning(0, 16, imgWarnWaterSupply);
            SetLEDForWarning(0, 32, imgWarnDifferentailPressure);

            // This last warning group starts at mask 4 and covers the outdoor, exhaust and mixed
            // sensor warnings up to 128.
            SetLEDForWarning(0, 4, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(0, 8, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(0, 16, imgWarnExhaustTemperSensor);
            SetLEDForWarning(0, 32, imgWarnExhaustHumiSensor);
            SetLEDForWarning(0, 64, imgWarnMixedTemperSensor);
            SetLEDForWarning(0, 128, imgWarnMixedHumiSensor);


            // Current analog output values AO1 to AO4 are cleared, followed by the running step
            // counts and the defrost time.
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");

            UpdateTextBlock(txtDehumiStep, "");

            UpdateTextBlock(txtCoolingStep, "");
            UpdateTextBlock(txtHeatingStep, "");
            UpdateTextBlock(txtHumiStep, "");

            UpdateTextBlock(txtDefrostTime, "");

            // Per-device texts cover the supply and return fans, the three compressors, lamp, RH,
            // HH, water leak, DP, halon and remote.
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

            // Accumulated run time texts are cleared for the three compressors, the CO2 fan, two
            // humidifiers and four heaters.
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
