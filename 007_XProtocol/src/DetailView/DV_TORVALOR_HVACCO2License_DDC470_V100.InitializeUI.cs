/*
 * Handles three per-step schedule settings and resets the detail view's display. Each setting
 * callback turns a 1-based step number from 1 to 10 into a controller word address and passes it
 * to SetupControllerValue, along with a localized label, the current value, a unit and the allowed
 * range. Every step owns a block of 8 words. Lamp waiting time, humidifier output time and
 * humidifier waiting time sit at offsets 387, 388 and 389, so they are three neighbouring words in
 * each block. InitializeUI sets every status image, LED and text block to a blank or off state.
 */
using System.Windows;
using System.Windows.Controls;
using XControls;

namespace XProtocol.DetailView;

public partial class DV_TORVALOR_HVACCO2License_DDC470_V100 : BaseDetailView
{
    /// <summary>
    /// Schedule callback for one step's lamp waiting time; step is 1-based and current is the value
    /// already shown, passed through unchanged as the starting value.
    /// </summary>
    private void scheduleWnd_OnSettingLampWaitingTime(int step, string current)
    {
        // Steps outside 1..10 return without calling SetupControllerValue. Without this guard,
        // step 0 would give 387 - 8 = 379, an address in front of the first block, and step 11
        // would give 387 + 80 = 467, past the tenth block.
        if (step < 1 || step > 10)
        {
            return;
        }

        // Each step moves the address by 8 words: step 1 gives 387, step 2 gives 395, and step 10
        // gives 387 + 9 * 8 = 459. The largest result fits easily in a ushort, so the cast cannot
        // wrap for any step the guard lets through.
        ushort usWordAddress = (ushort)(387 + (step - 1) * 8);
        // The label joins the step number with localized "step" and field texts. The literal 1 is
        // passed the same way in all three callbacks. The numeric bounds 0 and 9999 must stay in
        // step with the "0~9999" text built by Range2Str, because that text is what the user sees
        // while the numbers are what is passed as the limits.
        SetupControllerValue(
            $"{step}{Res2Str("step")} {Res2Str("lamp_waiting_time")}",
            current,
            Res2Str("sec"),
            usWordAddress,
            1,
            Range2Str("0~9999", Res2Str("sec")),
            0,
            9999);
    }

    /// <summary>
    /// Schedule callback for one step's humidifier output time, using the word right after the lamp
    /// waiting time in the same step block.
    /// </summary>
    private void scheduleWnd_OnSettingHumiOutputTime(int step, string current)
    {
        // Same 1..10 guard as the other step callbacks; anything else is ignored silently.
        if (step < 1 || step > 10)
        {
            return;
        }

        // Base 388 with the same stride of 8: for example, step 4 gives 388 + 3 * 8 = 412, and
        // step 10 gives 460.
        ushort usWordAddress = (ushort)(388 + (step - 1) * 8);
        // Unlike the two waiting times, the lower bound here is 1, so zero is outside the range
        // passed in. The "1~9999" text is kept to match it.
        SetupControllerValue(
            $"{step}{Res2Str("step")} {Res2Str("humi_output_time")}",
            current,
            Res2Str("sec"),
            usWordAddress,
            1,
            Range2Str("1~9999", Res2Str("sec")),
            1,
            9999);
    }

    /// <summary>
    /// Schedule callback for one step's humidifier waiting time, the third of the three
    /// neighbouring words per step.
    /// </summary>
    private void scheduleWnd_OnSettingHumiWaitingTime(int step, string current)
    {
        // Same 1..10 guard; out-of-range steps make no call.
        if (step < 1 || step > 10)
        {
            return;
        }

        // Base 389: step 1 gives 389 and step 10 gives 389 + 72 = 461. The three callbacks cover
        // offsets 0 to 2 of each 8-word block starting at 387; the other five words of each block
        // are not addressed here.
        ushort usWordAddress = (ushort)(389 + (step - 1) * 8);
        // Waiting time allows 0 like the lamp waiting time, with the same 0~9999 seconds range.
        SetupControllerValue(
            $"{step}{Res2Str("step")} {Res2Str("humi_waiting_time")}",
            current,
            Res2Str("sec"),
            usWordAddress,
            1,
            Range2Str("0~9999", Res2Str("sec")),
            0,
            9999);
    }
    /// <summary>
    /// Overrides the base view's initializer to put every control in a neutral state: mode
    /// indicators off, power and defrost images given zero state values, stop notices hidden, every
    /// text block emptied, and every LED given a status value of 0.
    /// </summary>
    public override void InitializeUI()
    {
        // All four HVAC mode indicators (cooling, heating, humidify, dehumidify) start in the
        // false state.
        SetHVACState(bdCooing, false);
        SetHVACState(bdHeating, false);
        SetHVACState(bdHumid, false);
        SetHVACState(bdDehumid, false);

        // Both image buttons get 0 for both state arguments, the same as having no status data.
        SetImagePowerButton(imgPower, 0, 0);
        SetImageDefrostButton(imgForcedDefrost, 0, 0);

        // The halon and remote stop notices are hidden until status data says otherwise.
        ShowControl(txtHaronStop, false);
        ShowControl(txtRemoteStop, false);

        // Set-point texts are cleared to empty strings, so no earlier value stays on screen before
        // new readings arrive.
        UpdateTextBlock(txtSetupTemper, "");
        UpdateTextBlock(txtSetupHumid, "");
        UpdateTextBlock(txtSetupCO2, "");

        // Schedule progress fields: current step, set time and remaining time.
        UpdateTextBlock(txtScheduleCurrentStep, "");
        UpdateTextBlock(txtScheduleSetTime, "");
        UpdateTextBlock(txtScheduleRemainTime, "");
        
        // Setup-page values for fan, deviations, dampers, defrost, delays, alarms, corrections,
        // sensors and analog outputs are all blanked.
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

        // Measured and set readings for the room, outdoor, exhaust, mixed and defrost sensors
        // start empty.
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

        // Lamp, schedule and humidifier output summary fields are cleared as well.
        UpdateTextBlock(txtLampControl, "");
        UpdateTextBlock(txtLampCycle, "");
        UpdateTextBlock(txtLampOn, "");

        UpdateTextBlock(txtScheduleUse, "");
        UpdateTextBlock(txtScheduleStep, "");

        UpdateTextBlock(txtSetupHumidOutputType, "");
        UpdateTextBlock(txtSetupHumidOutputTime, "");
        UpdateTextBlock(txtSetupHumidOutputCycle, "");

        // Each call passes a status value of 0 with the single-bit mask of one output, so none of
        // the tested bits is set. The masks start again at 1 for the lamp and for Hh 2, so the
        // same mask value is reused by different images across the twenty outputs.
        SetLEDForSystem(0, 1, imgOutputSupplyFan); // Bit0 0x0001 Supply Fan
        SetLEDForSystem(0, 2, imgOutputReturnFan); // Bit1 0x0002 Return Fan
        SetLEDForSystem(0, 4, imgOutputSol1); // Bit2 0x0004 Sol 1
        SetLEDForSystem(0, 8, imgOutputComp1); // Bit3 0x0008 Compressor 1
        SetLEDForSystem(0, 16, imgOutputSol2); // Bit4 0x0010 Sol 2
        SetLEDForSystem(0, 32, imgOutputComp2); // Bit5 0x0020 Compressor 2
        SetLEDForSystem(0, 64, imgOutputSol3); // Bit6 0x0040 Sol 3
        SetLEDForSystem(0, 128, imgOutputComp3); // Bit7 0x0080 Compressor 3
        SetLEDForSystem(0, 1, imgOutputLamp); // Bit0 0x0001 Lamp
        SetLEDForSystem(0, 2, imgOutputDefrost); // Bit1 0x0002 Defrost
        SetLEDForSystem(0, 4, imgOutputRH1); // Bit2 0x0004 Rh 1
        SetLEDForSystem(0, 8, imgOutputRH2); // Bit3 0x0008 Rh 2
        SetLEDForSystem(0, 16, imgOutputRH3); // Bit4 0x0010 Rh 3
        SetLEDForSystem(0, 32, imgOutputRH4); // Bit5 0x0020 Rh 4
        SetLEDForSystem(0, 64, imgOutputCO2Fan); // Bit6 0x0040 CO2 Fan
        SetLEDForSystem(0, 128, imgOutputHH1); // Bit7 0x0080 Hh 1
        SetLEDForSystem(0, 1, imgOutputHH2); // Bit0 0x0001 Hh 2
        SetLEDForSystem(0, 2, imgOutputWaterLeak); // Bit1 0x0002 Water Leak
        SetLEDForSystem(0, 4, imgOutputWaterSupply); // Bit2 0x0004 Water Supply
        SetLEDForSystem(0, 8, imgOutputAlarm); // Bit3 0x0008 Alarm

        // Warning LEDs follow the same pattern as the system LEDs: value 0 with each image's own
        // bit mask.
        SetLEDForWarning(0, 1, imgWarnSupplyFan); // Bit0 0x0001 Supply Fan Failure
        SetLEDForWarning(0, 2, imgWarnReturnFan); // Bit1 0x0002 Return Fan Failure
        SetLEDForWarning(0, 16, imgWarnCO2Sensor); // Bit4 0x0010 CO2 Sensor Failure
        SetLEDForWarning(0, 128, imgWarnComp1); // Bit7 0x0080 Compressor 1
        SetLEDForWarning(0, 1, imgWarnComp2); // Bit0 0x0001 Compressor 2
        SetLEDForWarning(0, 2, imgWarnComp3); // Bit1 0x0002 Compressor 3
        SetLEDForWarning(0, 4, imgWarnLamp); // Bit2 0x0004 Lamp Failure
        SetLEDForWarning(0, 8, imgWarnHeating); // Bit3 0x0008 Heating Failure
        SetLEDForWarning(0, 16, imgWarnHumidify); // Bit4 0x0010 Humidify Failure
        SetLEDForWarning(0, 32, imgWarnWaterLeak); // Bit5 0x0020 Water Leak
        SetLEDForWarning(0, 64, imgWarnWaterLevelSensor); // Bit6 0x0040 Water level Sensor Failure
        SetLEDForWarning(0, 128, imgWarnNeedWater); // Bit7 0x0080 Need Water

        // All eight of these images use the same mask 128. With a value of 0, they all receive the
        // same cleared state.
        SetLEDForWarning(0, 128, imgWarnAI1); // Bit7 0x0080 AI1 Warning
        SetLEDForWarning(0, 128, imgWarnAI2); // Bit7 0x0080 AI2 Warning
        SetLEDForWarning(0, 128, imgWarnAI3); // Bit7 0x0080 AI3 Warning
        SetLEDForWarning(0, 128, imgWarnAI4); // Bit7 0x0080 AI4 Warning
        SetLEDForWarning(0, 128, imgWarnAI5); // Bit7 0x0080 AI5 Warning
        SetLEDForWarning(0, 128, imgWarnAI6); // Bit7 0x0080 AI6 Warning
        SetLEDForWarning(0, 128, imgWarnOverCurent); // Bit7 0x0080 Over Curent Warning
        SetLEDForWarning(0, 128, imgWarnDran); // Bit7 0x0080 Warning Dran contact

        // Temperature, humidity, water supply and differential pressure warnings use bits 0 to 5
        // of their mask.
        SetLEDForWarning(0, 1, imgWarnLowTemper); // Bit0 0x0001 Low Temper
        SetLEDForWarning(0, 2, imgWarnHighTemper); // Bit1 0x0002 High Temper
        SetLEDForWarning(0, 4, imgWarnLowHumi); // Bit2 0x0004 Low Humi
        SetLEDForWarning(0, 8, imgWarnHighHumi); // Bit3 0x0008 High Humi
        SetLEDForWarning(0, 16, imgWarnWaterSupply); // Bit4 0x0010 Water Supply
        SetLEDForWarning(0, 32, imgWarnDifferentailPressure); // Bit5 0x0020 Differential Pressure

        // Sensor failure warnings for outdoor, exhaust and mixed air use bits 2 to 7.
        SetLEDForWarning(0, 4, imgWarnOutdoorTemperSensor); // Bit2 0x0004 outdoor temper sensor
        SetLEDForWarning(0, 8, imgWarnOutdoorHumiSensor); // Bit3 0x0008 outdoor humi sensor
        SetLEDForWarning(0, 16, imgWarnExhaustTemperSensor); // Bit4 0x0010 exhaust temper sensor
        SetLEDForWarning(0, 32, imgWarnExhaustHumiSensor); // Bit5 0x0020 exhaust humi sensor
        SetLEDForWarning(0, 64, imgWarnMixedTemperSensor); // Bit6 0x0040 mixed temper sensor
        SetLEDForWarning(0, 128, imgWarnMixedHumiSensor); // Bit7 0x0080 mixed humi sensor

        // Analog output readouts start blank.
        UpdateTextBlock(txtAO1, "");
        UpdateTextBlock(txtAO2, "");
        UpdateTextBlock(txtAO3, "");
        UpdateTextBlock(txtAO4, "");

        // Defrost time readout is cleared.
        UpdateTextBlock(txtDefrostTime, "");

        // The txtCP group of readouts, one per fan, compressor, lamp, humidifier, leak, pressure,
        // halon, remote and water level item, is emptied.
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

        // Accumulated run-time counters for compressors, the CO2 fan, humidifiers and heaters
        // start blank.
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

        // Humidifier electrode setup fields are the last ones cleared; new fields added to the
        // view need a matching reset here.
        UpdateTextBlock(txtSetupElectrodeVolt, "");
        UpdateTextBlock(txtSetupElectrodeDranCount, "");
        UpdateTextBlock(txtSetupElectrodeCapacity, "");
        UpdateTextBlock(txtSetupHumidifierType, "");
    }
}
