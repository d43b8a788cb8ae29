/*
 * Resets a controller detail view to an empty, all-off state and handles three per-step schedule
 * settings. Each schedule handler checks that the step lies in 1..10. It then turns the step into
 * a register address: a fixed base plus eight registers per step. It passes a localized title, the
 * current text, a unit, that address and an allowed range to SetupControllerValue from the base
 * view. InitializeUI empties the value text blocks, gives the HVAC and button images their zero
 * state, hides the two stop notices and passes zero to each output and warning indicator.
 */
namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_TORVALOR_HVACCO2License_DDC470_V104.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_TORVALOR_HVACCO2License_DDC470_V104 : BaseDetailView
    {
        //====================================================================================
        // 스케줄
        //====================================================================================
        private void scheduleWnd_OnSettingLampWaitingTime(int step, string current)
        {
            // Steps outside 1..10 are ignored without any prompt. This also keeps the address
            // arithmetic below inside the ten-step table; step 0 would otherwise give 379, eight
            // registers before the first step.
            if ((step < 1) || (step > 10))
                return;

            // Each step owns eight consecutive registers, and the lamp waiting time is the first
            // of them. Step 1 gives 387, step 3 gives 387 + 2*8 = 403, and step 10 gives 387 + 9*8
            // = 459. The step check keeps the result well inside ushort range.
            ushort addr = (ushort)((387) + ((step - 1) * 8));    //Lamp 대기시간;
            // The title is the step number followed by the localized step label and item name. The
            // numeric bounds 0 and 9999 match the range text shown to the user, so the two must be
            // changed together.
            SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("lamp_waiting_time")), current, Res2Str("sec"), addr, 1, Range2Str("0~9999", Res2Str("sec")), 0, 9999);
        }

        /// <summary>
        /// Same pattern as the lamp handler, using the next register of each step's block.
        /// </summary>
        private void scheduleWnd_OnSettingHumiOutputTime(int step, string current)
        {
            // Same 1..10 guard as the other handlers, so an out-of-range step opens no prompt.
            if ((step < 1) || (step > 10))
                return;

            // Offset 1 within the step block: step 1 gives 388, and step 4 gives 388 + 3*8 = 412.
            ushort addr = (ushort)((388) + ((step - 1) * 8));    //가습 분무시간;
            // Unlike the two waiting times, the spray time has a lower bound of 1, both in the
            // range text and in the numeric minimum.
            SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("humi_output_time")), current, Res2Str("sec"), addr, 1, Range2Str("1~9999", Res2Str("sec")), 1, 9999);
        }

        /// <summary>
        /// Same pattern again, using the third register of each step's block.
        /// </summary>
        private void scheduleWnd_OnSettingHumiWaitingTime(int step, string current)
        {
            if ((step < 1) || (step > 10))
                return;

            // Offset 2 within the step block: step 1 gives 389, and step 10 gives 389 + 9*8 = 461.
            // None of these handlers writes offsets 3 to 7 of a block.
            ushort addr = (ushort)((389) + ((step - 1) * 8));    //가습 대기시간;
            // The waiting time allows 0, like the lamp waiting time, with an upper bound of 9999
            // seconds.
            SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("humi_waiting_time")), current, Res2Str("sec"), addr, 1, Range2Str("0~9999", Res2Str("sec")), 0, 9999);
        }

        /// <summary>
        /// Overrides the base view's InitializeUI and works only through the base helpers, giving
        /// each control an off, zero or empty value.
        /// </summary>
        public override void InitializeUI()
        {
            // The four HVAC mode indicators start inactive: cooling, heating, humidifying and
            // dehumidifying.
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);
            // The power and forced-defrost buttons get 0 for both state arguments.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);
            // The halon and remote stop notices are hidden rather than emptied like the value
            // fields.
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            // Setpoints, schedule status, fan, deviation, damper, defrost, delay, alarm,
            // correction, sensor, analog output and CO2 range settings are set to an empty string
            // rather than a number. An unread setting therefore shows nothing instead of looking
            // like a real 0.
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
            UpdateTextBlock(txtSetupCO2PropMin, "");
            UpdateTextBlock(txtSetupCO2PropMax, "");
            UpdateTextBlock(txtAIRangeSetupCO2LowerLimit, "");
            UpdateTextBlock(txtAIRangeSetupCO2UpperLimit, "");
            // Live readings and the monitoring channels are blanked the same way, followed by the
            // lamp, schedule and humidifier output settings.
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curCO2, "");
            UpdateTextBlock(curSetTemper, "");
            UpdateTextBlock(curSetHumid, "");
            UpdateTextBlock(curSetCO2, "");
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
            UpdateTextBlock(txtLampControl, "");
            UpdateTextBlock(txtLampCycle, "");
            UpdateTextBlock(txtLampOn, "");
            UpdateTextBlock(txtScheduleUse, "");
            UpdateTextBlock(txtScheduleStep, "");
            UpdateTextBlock(txtSetupHumidOutputType, "");
            UpdateTextBlock(txtSetupHumidOutputTime, "");
            UpdateTextBlock(txtSetupHumidOutputCycle, "");

            // Each output indicator gets a value of 0 and its own bit mask. The masks run from
            // 0x0001 to 0x0080 and then start over at the lamp and again at HH2, so several
            // indicators share a mask value. Because the value here is 0, every call receives the
            // same zero value whatever its mask.
            SetLEDForSystem(0, 0x0001, imgOutputSupplyFan);
            SetLEDForSystem(0, 0x0002, imgOutputReturnFan);
            SetLEDForSystem(0, 0x0004, imgOutputSol1);
            SetLEDForSystem(0, 0x0008, imgOutputComp1);
            SetLEDForSystem(0, 0x0010, imgOutputSol2);
            SetLEDForSystem(0, 0x0020, imgOutputComp2);
            SetLEDForSystem(0, 0x0040, imgOutputSol3);
            SetLEDForSystem(0, 0x0080, imgOutputComp3);
            // Second run of masks from 0x0001, covering the lamp through HH1.
            SetLEDForSystem(0, 0x0001, imgOutputLamp);
            SetLEDForSystem(0, 0x0002, imgOutputDefrost);
            SetLEDForSystem(0, 0x0004, imgOutputRH1);
            SetLEDForSystem(0, 0x0008, imgOutputRH2);
            SetLEDForSystem(0, 0x0010, imgOutputRH3);
            SetLEDForSystem(0, 0x0020, imgOutputRH4);
            SetLEDForSystem(0, 0x0040, imgOutputCO2Fan);
            SetLEDForSystem(0, 0x0080, imgOutputHH1);
            // Third run of masks, covering HH2 through the alarm output.
            SetLEDForSystem(0, 0x0001, imgOutputHH2);
            SetLEDForSystem(0, 0x0002, imgOutputWaterLeak);
            SetLEDForSystem(0, 0x0004, imgOutputWaterSupply);
            SetLEDForSystem(0, 0x0008, imgOutputAlarm);

            // Warning indicators are reset the same way through SetLEDForWarning, each with a
            // value of 0 and a mask that repeats across groups.
            SetLEDForWarning(0, 0x0001, imgWarnSupplyFan);
            SetLEDForWarning(0, 0x0002, imgWarnReturnFan);
            SetLEDForWarning(0, 0x0010, imgWarnCO2Sensor);            
            SetLEDForWarning(0, 0x0080, imgWarnComp1);
            SetLEDForWarning(0, 0x0001, imgWarnComp2);            
            SetLEDForWarning(0, 0x0002, imgWarnComp3);
            SetLEDForWarning(0, 0x0004, imgWarnLamp);
            SetLEDForWarning(0, 0x0008, imgWarnHeating);
            SetLEDForWarning(0, 0x0010, imgWarnHumidify);
            SetLEDForWarning(0, 0x0020, imgWarnWaterLeak);
            SetLEDForWarning(0, 0x0040, imgWarnWaterLevelSensor);
            SetLEDForWarning(0, 0x0080, imgWarnNeedWater);           
            // The six analog input warnings, over-current and drain use mask 0x0080, the same mask
            // as the need-water warning above.
            SetLEDForWarning(0, 0x0080, imgWarnAI1);
            SetLEDForWarning(0, 0x0080, imgWarnAI2);
            SetLEDForWarning(0, 0x0080, imgWarnAI3);
            SetLEDForWarning(0, 0x0080, imgWarnAI4);
            SetLEDForWarning(0, 0x0080, imgWarnAI5);
            SetLEDForWarning(0, 0x0080, imgWarnAI6);
            SetLEDForWarning(0, 0x0080, imgWarnOverCurent);
            SetLEDForWarning(0, 0x0080, imgWarnDran);
            // The low and high temperature and humidity warnings, water supply and differential
            // pressure start a new run of masks at 0x0001.
            SetLEDForWarning(0, 0x0001, imgWarnLowTemper);
            SetLEDForWarning(0, 0x0002, imgWarnHighTemper);
            SetLEDForWarning(0, 0x0004, imgWarnLowHumi);
            SetLEDForWarning(0, 0x0008, imgWarnHighHumi);
            SetLEDForWarning(0, 0x0010, imgWarnWaterSupply);
            SetLEDForWarning(0, 0x0020, imgWarnDifferentailPressure);
            // The outdoor, exhaust and mixed sensor warnings take masks from 0x0004 to 0x0080.
            SetLEDForWarning(0, 0x0004, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(0, 0x0008, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(0, 0x0010, imgWarnExhaustTemperSensor);
            SetLEDForWarning(0, 0x0020, imgWarnExhaustHumiSensor);
            SetLEDForWarning(0, 0x0040, imgWarnMixedTemperSensor);
            SetLEDForWarning(0, 0x0080, imgWarnMixedHumiSensor);

            // Analog output values, the defrost time and the txtCP status fields are emptied.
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
            UpdateTextBlock(txtCPRH, "");
            UpdateTextBlock(txtCPHH, "");
            UpdateTextBlock(txtCPWaterLeak, "");
            UpdateTextBlock(txtCPDP, "");
            UpdateTextBlock(txtCPHalon, "");
            UpdateTextBlock(txtCPRemote, "");
            UpdateTextBlock(txtCPWaterLevel1, "");
            UpdateTextBlock(txtCPWaterLevel2, "");
            // Accumulated run times for the compressors, CO2 fan, humidifiers and heaters are
            // blanked.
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
            // The electrode voltage, drain count, capacity and humidifier type settings are the
            // last fields emptied.
            UpdateTextBlock(txtSetupElectrodeVolt, "");
            UpdateTextBlock(txtSetupElectrodeDranCount, "");
            UpdateTextBlock(txtSetupElectrodeCapacity, "");
            UpdateTextBlock(txtSetupHumidifierType, "");
        }

    }
}
