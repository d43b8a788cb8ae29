/*
 * Puts every status indicator, readout and setting field of this detail view into a blank, off
 * state, and handles the schedule window's requests to edit per-step lamp and humidifier timings.
 * InitializeUI only writes fixed values: false, 0 or an empty string. It reads nothing from the
 * device. Each callback checks the step number and works out a controller register address from
 * it. It then passes a localized label, the current text, the unit, the address and the allowed
 * range to SetupControllerValue, which the base view supplies.
 */
using System.Windows;
using System.Windows.Controls;

using System.Windows.Threading;

using Facilities;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TORVALOR_HVACCO2License_DDC470_V105.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V105 : BaseDetailView
    {
        /// <summary>
        /// Overrides the base view's hook and resets each named control with the same helpers the
        /// view uses for live values. Any control added to the XAML that should start blank needs
        /// its own line here; nothing else clears it.
        /// </summary>
        public override void InitializeUI()
        {
            // All four HVAC mode indicators start in the false state, so no mode appears active
            // before data is shown.
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);
            // The power and forced-defrost buttons are given 0 for both arguments, so their images
            // start from the zero case.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrost, 0, 0);
            // The two stop notices are hidden at startup, so they stay hidden until code elsewhere
            // calls ShowControl with true.
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);


            // Each setup field is set to an empty string rather than a placeholder such as 0. This
            // way, a setting that was never read cannot be mistaken for a real zero.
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

            // These are the measured and set-point readouts, plus the lamp, schedule and
            // humidifier output fields, and they are blanked the same way as the setup fields.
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


            // Each output LED gets a single-bit mask 0x01 << n with a value of 0, so the masked
            // bit is never set. The bit positions start again at 0 after every eight outputs:
            // Supply Fan through Comp3, Lamp through HH1, then HH2 through Alarm. A bit number
            // therefore picks a position inside one group, not a global index.
            SetLEDForSystem(0, 0x01 << 0, imgOutputSupplyFan);
            SetLEDForSystem(0, 0x01 << 1, imgOutputReturnFan);
            SetLEDForSystem(0, 0x01 << 2, imgOutputSol1);
            SetLEDForSystem(0, 0x01 << 3, imgOutputComp1);
            SetLEDForSystem(0, 0x01 << 4, imgOutputSol2);
            SetLEDForSystem(0, 0x01 << 5, imgOutputComp2);
            SetLEDForSystem(0, 0x01 << 6, imgOutputSol3);
            SetLEDForSystem(0, 0x01 << 7, imgOutputComp3);
            SetLEDForSystem(0, 0x01 << 0, imgOutputLamp);
            SetLEDForSystem(0, 0x01 << 1, imgOutputDefrost);
            SetLEDForSystem(0, 0x01 << 2, imgOutputRH1);
            SetLEDForSystem(0, 0x01 << 3, imgOutputRH2);
            SetLEDForSystem(0, 0x01 << 4, imgOutputRH3);
            SetLEDForSystem(0, 0x01 << 5, imgOutputRH4);
            SetLEDForSystem(0, 0x01 << 6, imgOutputCO2Fan);
            SetLEDForSystem(0, 0x01 << 7, imgOutputHH1);
            SetLEDForSystem(0, 0x01 << 0, imgOutputHH2);
            SetLEDForSystem(0, 0x01 << 1, imgOutputWaterLeak);
            SetLEDForSystem(0, 0x01 << 2, imgOutputWaterSupply);
            SetLEDForSystem(0, 0x01 << 3, imgOutputAlarm);

            // The warning LEDs follow the same pattern with a value of 0, but their bit positions
            // do not run in one sequence. They jump from 0, 1 and 4 to 7 and then start again at
            // 0, so each mask has to be checked on its own against the line that draws that
            // warning from live data.
            SetLEDForWarning(0, 0x01 << 0, imgWarnSupplyFan);
            SetLEDForWarning(0, 0x01 << 1, imgWarnReturnFan);
            SetLEDForWarning(0, 0x01 << 4, imgWarnCO2Sensor);
            SetLEDForWarning(0, 0x01 << 7, imgWarnComp1);
            SetLEDForWarning(0, 0x01 << 0, imgWarnComp2);
            SetLEDForWarning(0, 0x01 << 1, imgWarnComp3);
            SetLEDForWarning(0, 0x01 << 2, imgWarnLamp);
            SetLEDForWarning(0, 0x01 << 3, imgWarnHeating);
            SetLEDForWarning(0, 0x01 << 4, imgWarnHumidify);
            SetLEDForWarning(0, 0x01 << 5, imgWarnWaterLeak);
            SetLEDForWarning(0, 0x01 << 6, imgWarnWaterLevelSensor);
            SetLEDForWarning(0, 0x01 << 7, imgWarnNeedWater);
            // This run of controls, from AI1 to the drain warning, all pass the bit 7 mask. With a
            // value of 0 the mask makes no difference here, because each one still starts cleared.
            SetLEDForWarning(0, 0x01 << 7, imgWarnAI1);
            SetLEDForWarning(0, 0x01 << 7, imgWarnAI2);
            SetLEDForWarning(0, 0x01 << 7, imgWarnAI3);
            SetLEDForWarning(0, 0x01 << 7, imgWarnAI4);
            SetLEDForWarning(0, 0x01 << 7, imgWarnAI5);
            SetLEDForWarning(0, 0x01 << 7, imgWarnAI6);
            SetLEDForWarning(0, 0x01 << 7, imgWarnOverCurent);
            SetLEDForWarning(0, 0x01 << 7, imgWarnDran);
            SetLEDForWarning(0, 0x01 << 0, imgWarnLowTemper);
            SetLEDForWarning(0, 0x01 << 1, imgWarnHighTemper);
            SetLEDForWarning(0, 0x01 << 2, imgWarnLowHumi);
            SetLEDForWarning(0, 0x01 << 3, imgWarnHighHumi);
            SetLEDForWarning(0, 0x01 << 4, imgWarnWaterSupply);
            SetLEDForWarning(0, 0x01 << 5, imgWarnDifferentailPressure);
            SetLEDForWarning(0, 0x01 << 2, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(0, 0x01 << 3, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(0, 0x01 << 4, imgWarnExhaustTemperSensor);
            SetLEDForWarning(0, 0x01 << 5, imgWarnExhaustHumiSensor);
            SetLEDForWarning(0, 0x01 << 6, imgWarnMixedTemperSensor);
            SetLEDForWarning(0, 0x01 << 7, imgWarnMixedHumiSensor);

            // The AO readouts and the defrost time are blanked on their own, apart from the setup
            // fields.
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");

            UpdateTextBlock(txtDefrostTime, "");

            // The fields in the CP group start empty, one for each fan, compressor, lamp, heater,
            // leak, pressure, halon, remote and water-level input.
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

            // The accumulated-time readouts for the compressors, CO2 fan, humidifiers and heaters
            // are cleared, so figures left over from earlier are not shown.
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


            // The electrode humidifier settings are blanked last. They follow the same
            // empty-string rule as the other setup fields.
            UpdateTextBlock(txtSetupElectrodeVolt, "");
            UpdateTextBlock(txtSetupElectrodeDranCount, "");
            UpdateTextBlock(txtSetupElectrodeCapacity, "");
            UpdateTextBlock(txtSetupHumidifierType, "");
        }

        #region Callback
        /// <summary>
        /// Handles the schedule window's request to edit a step's lamp output time. It receives a
        /// step from 1 to 10 and the value the window currently shows.
        /// </summary>
        void scheduleWnd_OnSettingLampOutputTime(int step, string current)
        {
            // Steps outside 1 to 10 return at once, with no edit prompt and no write. This keeps
            // the address below inside the block of ten steps.
            if (step < 1 || step > 10) return;

            // Each step takes up eight registers, and lamp output time is the first one in the
            // block, at 386. For example, step 1 gives 386, step 3 gives 386 + 2 × 8 = 402, and
            // step 10 gives 386 + 72 = 458.
            ushort addr = (ushort)(386 + (step-1) * 8);
            // The label is the step number, the localized step word, a space and the item name.
            // The value is limited to 1 to 9999 seconds, and the range text shown to the user
            // matches those two limits.
            SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("lamp_output_time")), current, Res2Str("sec"), addr, 1, Range2Str("1~9999", Res2Str("sec")), 1, 9999);
        }

        /// <summary>
        /// Handles the edit of a step's lamp waiting time, using the same ten-step check.
        /// </summary>
        void scheduleWnd_OnSettingLampWaitingTime(int step, string current)
        {
            if (step < 1 || step > 10) return;

            // This is the second register of the step block. For example, step 1 gives 387 and
            // step 10 gives 387 + 72 = 459.
            ushort addr = (ushort)(387 + (step-1) * 8);
            // A waiting time may be 0, so the lower limit is 0. The lamp output time above needs
            // at least 1.
            SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("lamp_waiting_time")), current, Res2Str("sec"), addr, 1, Range2Str("0~9999", Res2Str("sec")), 0, 9999);
        }

        /// <summary>
        /// Handles the edit of a step's humidifier output time for steps 1 to 10.
        /// </summary>
        void scheduleWnd_OnSettingHumiOutputTime(int step, string current)
        {
            if (step < 1 || step > 10) return;

            // This is the third register of the step block. For example, step 2 gives 388 + 8 =
            // 396.
            ushort addr = (ushort)(388 + (step-1) * 8);
            // As with the lamp, a humidifier output time runs from 1 to 9999 seconds, and the
            // range text matches the numeric limits passed after it.
            SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("humi_output_time")), current, Res2Str("sec"), addr, 1, Range2Str("1~9999", Res2Str("sec")), 1, 9999);
        }

        /// <summary>
        /// Handles the edit of a step's humidifier waiting time for steps 1 to 10.
        /// </summary>
        void scheduleWnd_OnSettingHumiWaitingTime(int step, string current)
        {
            if (step < 1 || step > 10) return;

            // This is the fourth register of the step block. Step 10 gives 389 + 72 = 461, which
            // is the highest address the four callbacks can produce.
            ushort addr = (ushort)(389 + (step-1) * 8);
            // A humidifier waiting time of 0 is allowed, which matches the lamp waiting time at
            // the 0 to 9999 second range.
            SetupControllerValue(string.Format("{0}{1} {2}", step, Res2Str("step"), Res2Str("humi_waiting_time")), current, Res2Str("sec"), addr, 1, Range2Str("0~9999", Res2Str("sec")), 0, 9999);
        }

        #endregion
    }
}
