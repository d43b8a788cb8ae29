/*
 * Puts this controller's detail view into a blank starting state, showing no readings. The
 * InitializeUI override calls helpers from BaseDetailView in a fixed sequence. It switches off the
 * four HVAC mode indicators, sets the power and forced-defrost images with zero arguments, hides
 * two stop messages, and writes the empty string to every value text block. The output and warning
 * LED images are then each passed a first argument of 0 together with a single-bit value. The
 * method reads no device data and keeps no state of its own; it only writes constants to the named
 * controls.
 */
using System.Windows ;
using System.Windows.Controls ;

namespace XProtocol.DetailView
{
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V110 : BaseDetailView
    {
        /// <summary>
        /// Overrides the base view's hook. Every call below passes only constants, so the result
        /// does not depend on any field, earlier reading or previous call.
        /// </summary>
        public override void InitializeUI ( )
        {
            // The cooling, heating, humidifying and dehumidifying indicators each receive false,
            // so all four modes start in the same off state.
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);
            // The power and forced-defrost images both receive 0 for their two numeric arguments,
            // giving the two buttons the same starting pair.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);
            // These two stop messages are handled through visibility rather than text. The value
            // fields below are instead kept visible and given an empty string.
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);
            // Setpoints, schedule, fan, deviation, damper, defrost, delay, step, alternation,
            // alarm, record-limit, correction and sensor setup fields are all emptied. A field
            // therefore shows nothing at all, rather than a stale or default number, until a value
            // is written to it.
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCO2, "");
            UpdateTextBlock(txtScheduleCurrentStep, "");
            UpdateTextBlock(txtScheduleSetTime, "");
            UpdateTextBlock(txtScheduleRemainTime, "");
            UpdateTextBlock(txtFanPropSetupMode, "");
            UpdateTextBlock(txtFanPropSetupRunMin, "");
            UpdateTextBlock(txtFanPropSetupRunMax, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupCO2Deviation, "");
            UpdateTextBlock(txtSetupOADamper, "");
            UpdateTextBlock(txtSetupEADamper, "");
            UpdateTextBlock(txtSetupRADamper, "");
            UpdateTextBlock(txtSetupSADamper, "");
            UpdateTextBlock(txtDefrostSetupMode, "");
            UpdateTextBlock(txtDefrostSetupOperation, "");
            UpdateTextBlock(txtDefrostSetupCycle, "");
            UpdateTextBlock(txtDefrostSetupTime, "");
            UpdateTextBlock(txtDefrostSetupAirBlowDelay, "");
            UpdateTextBlock(txtDefrostSetupCoolingDelay, "");
            UpdateTextBlock(txtDefrostSetupAlarmDelay, "");
            UpdateTextBlock(txtDefrostSetupDefrostStart, "");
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
            UpdateTextBlock(txtSetupRecordTempUpperLimit, "");
            UpdateTextBlock(txtSetupRecordTempLowerLimit, "");
            UpdateTextBlock(txtSetupRecordHumidUpperLimit, "");
            UpdateTextBlock(txtSetupRecordHumidLowerLimit, "");
            UpdateTextBlock(txtSetupTempCorrection, "");
            UpdateTextBlock(txtSetupHumidCorrection, "");
            UpdateTextBlock(txtSetupMonitoring1TempCor, "");
            UpdateTextBlock(txtSetupMonitoring1HumidCor, "");
            UpdateTextBlock(txtSetupMonitoring2TempCor, "");
            UpdateTextBlock(txtSetupMonitoring2HumidCor, "");
            UpdateTextBlock(txtSetupMonitoring3TempCor, "");
            UpdateTextBlock(txtSetupMonitoring3HumidCor, "");
            UpdateTextBlock(txtSetupCO2Correction, "");
            UpdateTextBlock(txtSetupDefrostTemperCorrection, "");
            UpdateTextBlock(txtSetupMonitoring1, "");
            UpdateTextBlock(txtSetupMonitoring2, "");
            UpdateTextBlock(txtSetupMonitoring1, "");
            UpdateTextBlock(txtSetupAI4Sensor, "");
            UpdateTextBlock(txtSetupAI1, "");
            UpdateTextBlock(txtSetupAI2, "");
            UpdateTextBlock(txtSetupAI3, "");
            // The analog output setup fields and their correction fields are cleared in AO1 to AO4
            // order. This matches the four txtAO live fields that are emptied after the LEDs.
            UpdateTextBlock(txtSetupAO1Output, "");
            UpdateTextBlock(txtSetupAO2Output, "");
            UpdateTextBlock(txtSetupAO3Output, "");
            UpdateTextBlock(txtSetupAO4Output, "");
            UpdateTextBlock(txtSetupAO1Correction, "");
            UpdateTextBlock(txtSetupAO2Correction, "");
            UpdateTextBlock(txtSetupAO3Correction, "");
            UpdateTextBlock(txtSetupAO4Correction, "");
            UpdateTextBlock(txtSetupCO2PropMin, "");
            UpdateTextBlock(txtSetupCO2PropMax, "");
            UpdateTextBlock(txtAIRangeSetupCO2LowerLimit, "");
            UpdateTextBlock(txtAIRangeSetupCO2UpperLimit, "");
            // Live readings are cleared the same way as the setup fields: temperature, humidity,
            // CO2, their current setpoints, the three monitoring sensor pairs and the defrost
            // temperature.
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curCO2, "");
            UpdateTextBlock(curSetTemper, "");
            UpdateTextBlock(curSetHumid, "");
            UpdateTextBlock(curSetCO2, "");
            UpdateTextBlock(curMonitoringTemp1, "");
            UpdateTextBlock(curMonitoringHumi1, "");
            UpdateTextBlock(curMonitoringTemp2, "");
            UpdateTextBlock(curMonitoringHumi2, "");
            UpdateTextBlock(curMonitoringTemp3, "");
            UpdateTextBlock(curMonitoringHumi3, "");
            UpdateTextBlock(curDefrostTemper, "");
            UpdateTextBlock(txtAI1, "");
            UpdateTextBlock(txtAI2, "");
            UpdateTextBlock(txtAI3, "");
            // The lamp, schedule and humidifier output fields finish the first block of text
            // resets, before the LED images.
            UpdateTextBlock(txtLampControl, "");
            UpdateTextBlock(txtLampCycle, "");
            UpdateTextBlock(txtLampOn, "");
            UpdateTextBlock(txtScheduleUse, "");
            UpdateTextBlock(txtScheduleStep, "");
            UpdateTextBlock(txtSetupHumidOutputType, "");
            UpdateTextBlock(txtSetupHumidOutputTime, "");
            UpdateTextBlock(txtSetupHumidOutputCycle, "");


            // 출력
            SetLEDForSystem(0, 1, imgOutputSupplyFan);
            // The output LED calls that start above all take 0 as the first argument. The second
            // argument steps through the single-bit values 1, 2, 4 … 128, so the twenty images
            // fall into runs of eight, eight and four by bit value.
            SetLEDForSystem(0, 2, imgOutputReturnFan);
            SetLEDForSystem(0, 4, imgOutputSol1);
            SetLEDForSystem(0, 8, imgOutputComp1);
            SetLEDForSystem(0, 16, imgOutputSol2);
            SetLEDForSystem(0, 32, imgOutputComp2);
            SetLEDForSystem(0, 64, imgOutputSol3);
            SetLEDForSystem(0, 128, imgOutputComp3);
            // The bit value restarts at 1 here, so imgOutputLamp gets the same second argument as
            // imgOutputSupplyFan. It is told apart from that image only by the image it is given.
            SetLEDForSystem(0, 1, imgOutputLamp);
            SetLEDForSystem(0, 2, imgOutputDefrost);
            SetLEDForSystem(0, 4, imgOutputRH1);
            SetLEDForSystem(0, 8, imgOutputRH2);
            SetLEDForSystem(0, 16, imgOutputRH3);
            SetLEDForSystem(0, 32, imgOutputRH4);
            SetLEDForSystem(0, 64, imgOutputCO2Fan);
            SetLEDForSystem(0, 128, imgOutputHH1);
            // A third run of bit values starts at 1 and stops at 8, covering the last four output
            // images.
            SetLEDForSystem(0, 1, imgOutputHH2);
            SetLEDForSystem(0, 2, imgOutputWaterLeak);
            SetLEDForSystem(0, 4, imgOutputWaterSupply);
            SetLEDForSystem(0, 8, imgOutputAlarm);

            // 경고
            SetLEDForWarning(0, 1, imgWarnSupplyFan);
            // Warning LEDs are reset with the same first argument 0 as the outputs. Each is paired
            // with a power of two between 1 and 128.
            SetLEDForWarning(0, 2, imgWarnReturnFan);
            SetLEDForWarning(0, 16, imgWarnSTHC250comm);
            SetLEDForWarning(0, 128, imgWarnComp1);
            SetLEDForWarning(0, 1, imgWarnComp2);
            SetLEDForWarning(0, 2, imgWarnComp3);
            SetLEDForWarning(0, 4, imgWarnLamp);
            SetLEDForWarning(0, 8, imgWarnHeating);
            SetLEDForWarning(0, 16, imgWarnHumidify);
            SetLEDForWarning(0, 32, imgWarnWaterLeak);
            SetLEDForWarning(0, 64, imgWarnWaterLevelSensor);
            SetLEDForWarning(0, 128, imgWarnNeedWater);
            SetLEDForWarning(0, 128, imgWarnControlTemp);
            SetLEDForWarning(0, 128, imgWarnControlHumi);
            SetLEDForWarning(0, 128, imgWarnControlCo2);
            SetLEDForWarning(0, 128, imgWarnAI4);
            SetLEDForWarning(0, 128, imgWarnAI5);
            SetLEDForWarning(0, 128, imgWarnSTHC250Sensor);
            SetLEDForWarning(0, 128, imgWarnOverCurent);
            SetLEDForWarning(0, 128, imgWarnDran);
            // The low and high temperature, low and high humidity, water supply and
            // differential-pressure images take bit values 1 through 32 in order.
            SetLEDForWarning(0, 1, imgWarnLowTemper);
            SetLEDForWarning(0, 2, imgWarnHighTemper);
            SetLEDForWarning(0, 4, imgWarnLowHumi);
            SetLEDForWarning(0, 8, imgWarnHighHumi);
            SetLEDForWarning(0, 16, imgWarnWaterSupply);
            SetLEDForWarning(0, 32, imgWarnDifferentailPressure);
            // The six monitoring-sensor images take 4 through 128, with temperature and humidity
            // alternating for sensors 1, 2 and 3.
            SetLEDForWarning(0, 4, imgWarnMonitoring1TempSensor);
            SetLEDForWarning(0, 8, imgWarnMonitoring1HumiSensor);
            SetLEDForWarning(0, 16, imgWarnMonitoring2TempSensor);
            SetLEDForWarning(0, 32, imgWarnMonitoring2HumiSensor);
            SetLEDForWarning(0, 64, imgWarnMonitoring3TempSensor);
            SetLEDForWarning(0, 128, imgWarnMonitoring3HumiSensor);

            // After the LEDs, the four analog output values, the defrost time and the
            // txtCP-prefixed fields are emptied.
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
            UpdateTextBlock(txtDefrostTime, "");
            UpdateTextBlock(txtCPSF, "");
            UpdateTextBlock(txtCPRF, "");
            UpdateTextBlock(txtCPComp1, "");
            UpdateTextBlock(txtCPComp2, "");
            UpdateTextBlock(txtCPComp3, "");
            UpdateTextBlock(txtCPLamp, "");
            UpdateTextBlock(txtCPHeater, "");
            UpdateTextBlock(txtCPHumi, "");
            UpdateTextBlock(txtCPWaterLeak, "");
            UpdateTextBlock(txtCPDP, "");
            UpdateTextBlock(txtCPHalon, "");
            UpdateTextBlock(txtCPRemote, "");
            UpdateTextBlock(txtCPWaterLevel1, "");
            UpdateTextBlock(txtCPWaterLevel2, "");
            // Accumulated-time fields for the compressors, the CO2 fan, the humidifiers and the
            // heaters also start empty.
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
            // The electrode and humidifier-type setup fields close the method. Like every text
            // block here they get an empty string, not "0", so a blank field stays distinguishable
            // from a real reading of zero.
            UpdateTextBlock(txtSetupElectrodeVolt, "");
            UpdateTextBlock(txtSetupElectrodeDranCount, "");
            UpdateTextBlock(txtSetupElectrodeCapacity, "");
            UpdateTextBlock(txtSetupHumidifierType, "");
        }
    }
}
